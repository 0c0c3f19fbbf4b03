/*
 * Pushes a caption, the selected document and its title into the document-info view. Each setter
 * stores the value and forwards it to the view at once, so the view mirrors the presenter's state.
 */
using Platform.Core.Objects;
using Platform.Core.Presenter.ViewInterfaces;

namespace Platform.Core.Presenter.Presenters
{
    public class DocumentInfoPresenter : MVP.Core.PresenterBase<MainTask, IDocumentInfoView>
    {
        private IDocument m_currentDocument;
        private string m_strCurrentDocTitle;

        #region Public Properties
        /// <summary>
        /// Assigning the view also sets its title. The view must be assigned before CurrentDocument
        /// or CurrentDocumentTitle is set, because those setters write straight to it.
        /// </summary>
        public override IDocumentInfoView View
        {
            get { return base.View; }
            set
            {
                base.View = value;
                SetDefaultProperties();
            }
        }
        #endregion

        #region Private Methods
        private void SetDefaultProperties()
        {
            // Set default values for the view
            View.Title = UIResources.UIStringResources.Document_DocInfoCaption;
        }
        #endregion

        #region Public Properties
        public IDocument CurrentDocument
        {
            get { return m_currentDocument; }
            set
            {
                m_currentDocument = value;
                View.CurrentDocument = value;
            }
        }

        public string CurrentDocumentTitle
        {
            get { return m_strCurrentDocTitle; }
            set
            {
                m_strCurrentDocTitle = value;
                View.CurrentDocumentTitle = value;
            }
        }    
        #endregion
    }
}
