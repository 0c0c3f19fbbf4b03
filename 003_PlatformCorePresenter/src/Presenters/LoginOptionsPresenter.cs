/*
 * Shows the three login options from the shared application settings and copies them back whenever
 * the view reports a change.
 */
using System;
using System.Windows.Forms;
using Platform.Core.Presenter.ViewInterfaces;

namespace Platform.Core.Presenter.Presenters
{
    class LoginOptionsPresenter : MVP.Core.PresenterBase<MainTask, ILoginOptionsView>
    {
        #region Public Properties
        /// <summary>
        /// SetupPresenter runs before ValuesChanged is subscribed. Any change event the view raises
        /// while its initial values are being filled in is therefore not copied back into the
        /// settings.
        /// </summary>
        public override ILoginOptionsView View
        {
            get { return base.View; }
            set
            {
                base.View = value;
                SetupPresenter();
                CreateEventHandlers();
            }
        }
        #endregion

        #region Private Methods
        private void SetupPresenter()
        {
            View.Title = UIResources.UIStringResources.LoginOptions_Caption;
            View.SaveUserNameLabelText = UIResources.UIStringResources.LoginOptions_SaveUserNameText;
            View.SavePassWordLabelText = UIResources.UIStringResources.LoginOptions_SavePasswordText;
            View.AutoLoginLabelText = UIResources.UIStringResources.LoginOptions_AutoLoginText;
            View.SaveUserNameOnCurrentMachine = UITask.AppSettings.SaveUserNameOnMachine;
            this.View.SavePassWord = UITask.AppSettings.SavePassword;
            View.AutoLogin = UITask.AppSettings.AutoLogin;
        }

        private void CreateEventHandlers()
        {
            View.ValuesChanged += View_ValuesChanged;
        }

        //Save the values to memory - not to disk yet!
        //They will be saved when the application closes!
        void View_ValuesChanged(object sender, EventArgs e)
        {
            // All three values are copied on every change, whichever one the user altered.
            // UserLoginPresenter later reads these flags when it keeps or clears the stored
            // username and password.
            UITask.AppSettings.SaveUserNameOnMachine = View.SaveUserNameOnCurrentMachine; ;
            UITask.AppSettings.SavePassword = View.SavePassWord;
            UITask.AppSettings.AutoLogin = View.AutoLogin;
        }
        #endregion
    }
}
