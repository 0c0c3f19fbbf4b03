namespace Platform.Core.Presenter.ViewInterfaces
{
    using System;

    public interface IMoveDocToWFItemView
    {
        #region Properties

        /// <summary>
        /// Sets the title.
        /// </summary>
        /// <value>The title.</value>
        string Title { set;}

        /// <summary>
        /// Sets the button ok text.
        /// </summary>
        /// <value>The button ok text.</value>
        string ButtonOKText { set;}

        /// <summary>
        /// Sets the button cancel text.
        /// </summary>
        /// <value>The button cancel text.</value>
        string ButtonCancelText { set;}

        /// <summary>
        /// Sets the WF item title header.
        /// </summary>
        /// <value>The WF item title header.</value>
        string WFItemTitleHeader { set; }

        /// <summary>
        /// Gets the title of the WF item.
        /// </summary>
        /// <value>The title of the WF item.</value>
        string WFItemTitle { get;}
        #endregion

        #region Events

        /// <summary>
        /// Occurs when [move document].
        /// </summary>
        event EventHandler MoveDocument;
        #endregion
    }
}
