namespace Platform.Core.Presenter.Presenters
{
    using Platform.Core.MVP.Core;
    using Platform.Core.Presenter.ViewInterfaces;
    using Platform.Core.UIResources;
    /// <summary>
    /// Serves as the models ScanDocumentButtonView and provides the necessary logic to control the views
    /// that implement the IScanDocumentButtonView interface.
    /// </summary>
    public class ScanDocumentButtonPresenter : PresenterBase<MainTask, IScanDocumentButtonView>
    {
        #region ScanDocumentButtonPresenter Properties

        /// <summary>
        /// Gets or sets the current View
        /// </summary>
        public override IScanDocumentButtonView View
        {
            get
            {
                return base.View;
            }
            set
            {
                base.View = value;
                this.SetupView();
                this.CreateEventHandlers();
            }
        }

        #endregion
        #region Support Routines
        /// <summary>
        /// Sets up the view.
        /// </summary>
        private void SetupView()
        {
            View.ButtonScanText = UIStringResources.Button_ScanDocument_Text;
            View.Title = UIStringResources.MenuFileScanDocumentText;
        }

        private void CreateEventHandlers()
        {
            View.ScanDocument += delegate 
            {
                this.UITask.Navigator.ActivateView("ScanDocumentView");
            };
        }
        #endregion
    }
}
