namespace Platform.Core.Presenter.ViewInterfaces
{
    using Platform.Core.Objects;
    /// <summary>
    /// Document info view interface
    /// </summary>
    public interface IDocumentInfoView
    {
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        string Title { set;}
        /// <summary>
        /// Gets or sets the current document.
        /// </summary>
        /// <value>The current document.</value>
        IDocument CurrentDocument { set;}
        /// <summary>
        /// Gets or sets the title of the current document.
        /// </summary>
        /// <value>The title of the current document.</value>
        string CurrentDocumentTitle { set;}
        
    }
}
