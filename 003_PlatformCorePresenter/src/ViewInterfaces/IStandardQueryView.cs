namespace Platform.Core.Presenter.ViewInterfaces
{
    using System;

    public interface IStandardQueryView
    {
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        string Title { set;}

        /// <summary>
        /// Gets or sets the parent control text.
        /// </summary>
        /// <value>The parent control text.</value>
        string ParentControlText { set;}

        /// <summary>
        /// Sets the query header text.
        /// </summary>
        /// <value>The query header text.</value>
        string QueryHeaderText { set;}

        /// <summary>
        /// Sets the query button text.
        /// </summary>
        /// <value>The query button text.</value>
        string QueryButtonText { set;}

        /// <summary>
        /// Sets the clear query button text.
        /// </summary>
        /// <value>The clear query button text.</value>
        string ClearQueryButtonText { set;}

        /// <summary>
        /// Sets the cancel query button text.
        /// </summary>
        /// <value>The cancel query button text.</value>
        string CancelQueryButtonText { set;}

        /// <summary>
        /// Gets or sets the query string.
        /// </summary>
        /// <value>The query string.</value>
        string QueryString { get; set;}

        /// <summary>
        /// Queries the started.
        /// </summary>
        void QueryStarted();
        /// <summary>
        /// Queries the completed.
        /// </summary>
        void QueryCompleted();
        /// <summary>
        /// Queries the cleared.
        /// </summary>
        void QueryCleared();
        /// <summary>
        /// Occurs when [perform query].
        /// </summary>
        event EventHandler PerformQuery;

        /// <summary>
        /// Occurs when [clear results].
        /// </summary>
        event EventHandler ClearResults;

        /// <summary>
        /// Occurs when [cancel query].
        /// </summary>
        event EventHandler CancelQuery;
    }
}
