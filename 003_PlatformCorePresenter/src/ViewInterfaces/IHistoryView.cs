namespace Platform.Core.Presenter.ViewInterfaces
{
    using System.Collections.Generic;
    using Platform.Core.Objects;

    /// <summary>
    /// History view interface
    /// </summary>
    public interface IHistoryView
    {
        #region Properties

        /// <summary>
        /// Sets the histories.
        /// </summary>
        /// <value>The histories.</value>
        List<History> Histories { set;}

        /// <summary>
        /// Sets the title.
        /// </summary>
        /// <value>The title.</value>
        string Title { set;}

        #endregion
    }
}
