/*
 * Drives the change-password dialog. When a view is assigned, the presenter subscribes to its
 * ChangePassword event and fills the labels from string resources. It also prefills the username
 * and current password from the login presenter. When the event fires, the entered values are
 * checked and passed to the ClientSide singleton, and the view is told the outcome through
 * PasswordChanged or ErrorChangingPassword.
 */
using System;
using Platform.Core.MVP.Core;
using Platform.Core.Objects;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.Core.UIResources;
using Platform.Core.Client;

namespace Platform.Core.Presenter.Presenters
{
    public class ChangePasswordPresenter :PresenterBase<MainTask, IChangePasswordView>
    {
        #region View
        public override IChangePasswordView View
        {
            get
            {
                return base.View;
            }
            set
            {
                base.View = value;
                // Handlers are wired before SetupPresenter, and each new view assignment
                // subscribes View_ChangePassword to that view.
                CreateEventhHandlers();
                SetupPresenter();
            }
        }
        #endregion

        #region Methods

        private void SetupPresenter()
        {
            View.Title = UIStringResources.ChangePassword_HeaderText;
            View.ChangePasswordButtonText = UIStringResources.ChangePassword_ButtonText;
            View.UsernameLabelText= UIStringResources. Login_UsernameLabel;
            View.PasswordLabelText=UIStringResources.Login_PasswordLabel;
            View.NewPasswordLabelText= UIStringResources.ChangePassword_NewPasswordLabel;
            View.RetypeNewPasswordLabelText = UIStringResources.ChangePassword_RetypeNewPasswordLabel;

            // Copies the credentials already typed into the login view, found through the
            // navigator key "UserLoginView"; the cast requires the presenter under that key to be
            // a UserLoginPresenter.
            View.Username=((UserLoginPresenter)UITask.Navigator.GetPresenter("UserLoginView")).View.Username;
            View.Password=((UserLoginPresenter)UITask.Navigator.GetPresenter("UserLoginView")).View.Password;

        }

        private void CreateEventhHandlers()
        {
            View.ChangePassword += new EventHandler(View_ChangePassword);
        }

        #endregion

        #region Event Handler

        void View_ChangePassword(object sender, EventArgs e)
        {
            //First get the values entered into the text boxes in the dialog and store
            //them in the appropriate variable.
            string strUserName = View.Username;
            string strPassword = View.Password;
            string strNewPassword = View.NewPassword;
            string strRetypePassword = View.RetypedPassword;

            // A blank username, current password or new password ends the handler silently with no
            // message. The retyped password is not tested here, so an empty retype is only caught
            // by the match test below.
            if (strUserName == string.Empty | strPassword == string.Empty || strNewPassword == string.Empty)
                return;
            //verify that the newPassword and retyped newpassword match, there is no
            //reason to continue if we don't have matching passwords.
            if (!strNewPassword.Equals(strRetypePassword))
            {
                View.ErrorChangingPassword(UIStringResources.ChangePassword_PasswordDontMatchText);
                return;
            }

            //get the clientside object reference.
            ClientSide objClientSide = Singleton<ClientSide>.Instance();

            //call the changePassword method and pass in the username, password, and newpassword
            if (objClientSide.ChangePassword(strUserName, strPassword, strNewPassword))
            {
                // The presenter only receives a bool from ClientSide.ChangePassword, so every
                // failure shows the same generic failure text.
                View.PasswordChanged(UIStringResources.ChangePassword_PasswordChangeSuccessfull);
            }
            else
                View.ErrorChangingPassword(UIStringResources.ChangePassword_PasswordChangeFailed);

   
        }

        #endregion

    }
}
