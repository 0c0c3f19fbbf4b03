namespace Platform.Core.Presenter.ViewInterfaces
{
    using Platform.Core.Objects;

    public interface IDocumentCustomDataView
    {
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        string Title { set;}
        /// <summary>
        /// Sets the selected document.
        /// </summary>
        /// <value>The selected document.</value>
        IDocument SelectedDocument { set;}
    }
}
