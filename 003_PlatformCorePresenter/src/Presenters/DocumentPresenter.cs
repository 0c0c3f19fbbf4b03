/*
 * Shows a document's file in a viewer view and forwards print commands to that view. Assigning
 * View loads all toolbar and menu captions. Assigning CurrentDocument then flags whether the
 * document has notes, picks the file to display and passes the document to the document-properties
 * presenter when that view is registered. A document with several files first goes through the
 * file-to-view selection view. The print and page-setup methods do nothing while no View is set.
 */
namespace Platform.Core.Presenter.Presenters
{
    using System;
    using Platform.Core.MVP.Core;
    using Platform.Core.Objects;
    using Platform.Core.Presenter.ViewInterfaces;
    using Platform.Core.UIResources;

    /// <summary>
    /// Serves as the model DocumentPresenter and provides the necessary logic to control the views
    /// that implement the IDocumentView interface.
    /// </summary>
    public class DocumentPresenter : PresenterBase<MainTask, IDocumentView>
    {
        /// <summary>
        /// Backing field for CurrentDocument; ViewDocument and ViewDocumentProperties read it
        /// directly rather than through the property.
        /// </summary>
        private Document m_docCurrentDocument;
        #region DocumentPresenter Properties
        /// <summary>
        /// Gets or sets the current View
        /// </summary>
        public override IDocumentView View 
        {
            get
            {
                return base.View; 
            }
            set 
            {
                base.View = value;
                // Captions are set on every View assignment, so each newly attached view receives
                // the full set.
                this.SetDefaultProperties();
            }
        }
        #endregion
        #region Support Routines
        /// <summary>
        /// Sets the default window properties.
        /// </summary>
        private void SetDefaultProperties()
        {
            View.ParentControlText = UIStringResources.WindowCaption_DocumentPresenterInformation;
            View.PageOfPageText = UIStringResources.Viewer_PageOfPageText;
            View.NextPageText = UIStringResources.Viewer_NextPageText;
            View.PreviousPageText = UIStringResources.Viewer_PreviousPageText;
            View.FirstPageText = UIStringResources.Viewer_FirstPageText;
            View.LastPageText = UIStringResources.Viewer_LastPageText;
            View.ZoomInText = UIStringResources.Viewer_ZoomInText;
            View.ZoomOutText = UIStringResources.Viewer_ZoomOutText;
            View.ZoomSpecialText = UIStringResources.Viewer_ZoomSpecialText;
            View.FitPageText = UIStringResources.Viewer_FitPageText;
            View.FitHeightText = UIStringResources.Viewer_FitHeightText;
            View.FitWidthText = UIStringResources.Viewer_FitWidthText;
            View.FitFullPageText = UIStringResources.Viewer_FitFullPageText;
            View.RotateText = UIStringResources.Viewer_RotateText;
            View.RotateLeftText = UIStringResources.Viewer_RotateLeftText;
            View.RotateRightText = UIStringResources.Viewer_RotateRightText;
            View.FlipPageText = UIStringResources.Viewer_FlipPageText;
            View.MirrorPageText = UIStringResources.Viewer_MirrorPageText;
            View.PrintText = UIStringResources.Viewer_PrintText;
            View.PrintPageText = UIStringResources.Viewer_PrintCurrentPageText;
            View.PrintDocumentText = UIStringResources.Viewer_PrintDocumentText;
            View.PrintPreviewText = UIStringResources.Viewer_PrintPreviewText;
            View.PrintPageSetupText = UIStringResources.Viewer_PageSetupText;
            View.SaveDocumentText = UIStringResources.Viewer_SaveDocumentText;
        }

        /// <summary>
        /// Gets or sets the current document.
        /// </summary>
        /// <value>The current document.</value>
        public Document CurrentDocument
        {
            get
            {
                return this.m_docCurrentDocument;
            }
            set
            {
                this.m_docCurrentDocument = value;
                // View must already be assigned when a non-null document is set, because
                // DocumentHasNotes is written without a View check. For example, a document with 2
                // notes sets it to true, and one with none sets it to false.
                if (this.m_docCurrentDocument != null)
                    View.DocumentHasNotes = (this.m_docCurrentDocument.Notes.Count > 0) ? true : false;
                // The file is displayed before the properties presenter is updated. Both calls run
                // even for a null document, in which case ViewDocument clears the viewer with null
                // bytes and an empty name.
                this.ViewDocument();
                this.ViewDocumentProperties();
            }
        }

        private void ViewDocumentProperties()
        {
            DocumentViewerPropertiesPresenter docViewerPropertiesPresenter = null;
            // The properties presenter is fetched only when its view is registered, so documents
            // still display in setups without that view.
            if (this.UITask.Navigator.ViewsManager.GetView("DocumentViewerPropertiesView") != null)
                docViewerPropertiesPresenter = (DocumentViewerPropertiesPresenter)this.UITask.Navigator.GetPresenter("DocumentViewerPropertiesView");

            if (docViewerPropertiesPresenter != null && this.m_docCurrentDocument != null)
                docViewerPropertiesPresenter.CurrentDocument = this.m_docCurrentDocument;

        }

        private void ViewDocument()
        {
            // The viewer is loaded only when there is a View, a document and at least one file;
            // otherwise, if a View exists, it is cleared.
            if (View != null && this.m_docCurrentDocument != null && this.m_docCurrentDocument.Files != null && this.m_docCurrentDocument.Files.Count > 0)
            {
                // Example: a single file is shown directly, while with 3 files the selection view
                // gets a message formatted with 3 and is offered the whole list.
                if (this.m_docCurrentDocument.Files.Count == 1)
                {
                    this.ViewFile(this.m_docCurrentDocument.Files[0]);
                }
                else
                {
                    IFileToViewSelectionView fileSelectionView = (IFileToViewSelectionView)this.UITask.Navigator.ViewsManager.GetView("FileToViewSelectionView");
                    fileSelectionView.Message = string.Format(UIStringResources.FileToViewSelection_Message, this.m_docCurrentDocument.Files.Count);
                    fileSelectionView.PossibleFiles = this.m_docCurrentDocument.Files;
                    this.UITask.Navigator.ActivateView("FileToViewSelectionView");
                    // SelectedFile is read right after ActivateView returns; if it is null,
                    // ViewFile shows nothing and the viewer keeps its previous content.
                    this.ViewFile(fileSelectionView.SelectedFile);
                }
            }
            else if (View != null)
                View.ViewDocument(null, string.Empty);
        }

        /// <summary>
        /// Views the file.
        /// </summary>
        public void ViewFile(IFileInformation fileInfo)
        {
            if (fileInfo != null && View != null)
            {
                // The whole file is read into memory through GetFileBytes and handed to the view
                // together with its file name.
                View.ViewDocument(fileInfo.GetFileBytes(), fileInfo.FileName);
            }
        }

        /// <summary>
        /// Print's the current document.
        /// </summary>
        public void PrintDocument()
        {
            // Like the other print commands below, this does nothing until a View has been
            // assigned.
            if (View != null)
                View.PrintDocument();
        }

        /// <summary>
        /// Prints the preview document.
        /// </summary>
        public void PrintPreviewDocument()
        {
            if (View != null)
                View.PrintPreviewDocument();
        }

        /// <summary>
        /// Prints the current page.
        /// </summary>
        public void PrintPage()
        {
            if (View != null)
                View.PrintPage();
        }

        /// <summary>
        /// Display's the page setup dialog.
        /// </summary>
        public void PageSetup()
        {
            if (View != null)
                View.PrintPageSetup();
        }

        #endregion
    }
}
