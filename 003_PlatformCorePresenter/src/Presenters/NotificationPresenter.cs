namespace Platform.Core.Presenter.Presenters
{
    using Platform.Core.MVP.Core;
    using Platform.Core.Presenter.ViewInterfaces;
    using Platform.Core.UIResources;
    /// <summary>
    /// Serves as the models NotificationPresenter and provides the necessary logic to control the views
    /// that implement the INotificationView interface.
    /// </summary>
    public class NotificationPresenter : PresenterBase<MainTask, INotificationView>
    {
        #region Properties

        /// <summary>
        /// Gets or sets the current View
        /// </summary>
        public override INotificationView View
        {
            get
            {
                return base.View;
            }
            set
            {
                base.View = value;
                this.SetupView();
            }
        }
        #endregion
        #region Support Routines
        /// <summary>
        /// Sets up the view.
        /// </summary>
        private void SetupView()
        {
            View.ButtonOKText = UIStringResources.Button_OK_Text;
            View.ButtonCancelText = UIStringResources.Button_Cancel_Text;
            View.Buttons = System.Windows.Forms.MessageBoxButtons.OKCancel;
            View.FormOpacity = 1d;
        }
        #endregion
    }    
}
