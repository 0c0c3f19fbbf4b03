namespace Platform.Core.Presenter.ViewInterfaces
{
    /// <summary>
    /// Query results overview view interface
    /// </summary>
    public interface IQueryResultsOverviewView
    {
        #region Properties

        /// <summary>
        /// Gets or sets the total documents found.
        /// </summary>
        /// <value>The total documents found.</value>
        string TotalDocumentsFound { set;}

        /// <summary>
        /// Gets or sets the total WF items found.
        /// </summary>
        /// <value>The total WF items found.</value>
        string TotalWFItemsFound { set;}

        /// <summary>
        /// Gets or sets the hidden documents found.
        /// </summary>
        /// <value>The hidden documents found.</value>
        string HiddenDocumentsFound { set;}

        /// <summary>
        /// Gets or sets the hidden WF items found.
        /// </summary>
        /// <value>The hidden WF items found.</value>
        string HiddenWFItemsFound { set;}

        #endregion
    }
}
