using System;
using Platform.Core.Objects;
using Platform.WinFormsUIControls.Forms;
using Platform.Core.Security;
using Platform.Core.Communication;
using Platform.Core.Authentication;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.Core.MVP.Core.Configuration;

namespace Platform.Core.Presenter.Presenters
{
    public class UserLoginPresenter : MVP.Core.PresenterBase<MainTask, ILoginUserView>
    {
        private const int MAXLOGINATTEMPTS = 3;
        private static int m_intLoginAttemps;

        #region Public Properties

        public override ILoginUserView View
        {
            get { return base.View; }
            set
            {
                base.View = value;
                CreateEventHandlers();
                SetDefaultProperties();
            }
        }
        #endregion

        #region Private Methods
        private void CreateEventHandlers()
        {
            try
            {
                // Add event handler when a username is provided and Login button is clicked
                View.Login += View_Login;
                View.FormLoaded += View_FormLoaded;
                View.ApplicationClosed += View_ApplicationClosed;
            }
            catch (NullReferenceException)
            {
            }
        }

        private void SetDefaultProperties()
        {
            // Set default values for the view
            View.MainApplicationIcon = UIResources.UIImageResources.SmartFlow;
            View.ApplicationName = UIResources.UIStringResources.ApplicationName;
            View.CopyrightInfo = UIResources.UIStringResources.CopyrightInfo;
            View.CompanyWebSite = UIResources.UIStringResources.CompanyWebSite;
            View.LabelUserText = UIResources.UIStringResources.Login_UsernameLabel;
            View.LabelPasswordText = UIResources.UIStringResources.Login_PasswordLabel;
            View.LoginButtonText = UIResources.UIStringResources.Login_LoginButtonText;
            View.OptionsButtonText = UIResources.UIStringResources.Login_OptionsButtonText;
            View.LoginHeaderText = UIResources.UIStringResources.Login_InformationText;
            View.CloseButtonText = UIResources.UIStringResources.Button_Close_Text;

            View.LoginHeaderText = UIResources.UIStringResources.Login_InformationText;

            //Fill username and password if saved on the current machine
            if (UITask.AppSettings.SaveUserNameOnMachine)
                View.Username = UITask.AppSettings.LoginUserName;

            if (UITask.AppSettings.SavePassword)
            {
                View.Password = Encryption.Decrypt(UITask.AppSettings.LoginPassword, Network.NetworkInterfaceMACAddress);
            }
        }

        void View_Login(object sender, EventArgs e)
        {
            Login();
        }

        private void View_FormLoaded(object sender, EventArgs e)
        {
            //Check if a automatic login should be performed when the login view opens!
            //Login closes the view itself when it succeeds
            if (UITask.AppSettings.AutoLogin)
                Login();
        }

        private void View_ApplicationClosed(object sender, EventArgs e)
        {
            UITask.AppSettings.LoginUserName = !UITask.AppSettings.SaveUserNameOnMachine ? string.Empty : View.Username;
            if (!UITask.AppSettings.SavePassword)
                UITask.AppSettings.LoginPassword = string.Empty;
            else
                UITask.AppSettings.LoginPassword = Encryption.Encrypt(View.Password, Network.NetworkInterfaceMACAddress);
            UITask.AppSettings.SaveSettings();
        }

        /// <summary>
        /// Performes the actual login in SmartFlow
        /// Initializes user and DatabaseInfo classes
        /// </summary>
        private void Login()
        {
            // Try to load the username and password from the view
            string username = View.Username;
            string password = View.Password;

            m_intLoginAttemps++;

            if (username != null && password != null)
            {
                //Log on to SmartFlow
                User user = new User(username, password);
                user.Login();

                // If the login succeeded save the settings
                // Open the main view and close the current
                if (user.Loginresult == LoginResult.LOGIN_OK)
                {
                    // save current user and DBInfos
                    Session.CurrentUser = user;
                    Session.CurrentDatabaseInfo = (DBInfo)Session.CurrentUser.DatabaseInfos[0];

                    // Initializes all queries and other query information used in the software!
                    Session.CurrentDatabaseInfo.Initialize();
                    View.CloseView();

                    m_intLoginAttemps = 0;

                    // The username and password only should be remembered if the check boxes is marked for use
                    UITask.AppSettings.LoginUserName = UITask.AppSettings.SaveUserNameOnMachine ? username : string.Empty;
                    if (UITask.AppSettings.SavePassword)
                        UITask.AppSettings.LoginPassword = Encryption.Encrypt(
                            password, Network.NetworkInterfaceMACAddress);
                    else
                        UITask.AppSettings.LoginPassword = string.Empty;
                    
                    SplashScreenEX.SetCommentaryString("Starting application...");
                    
                    UITask.Navigator.ActivateView(MainTask.MainView);

                    //Should the workflow items be loaded at startup?
                    if (UITask.AppSettings.LoadWorkFlowItemsAtStartup)
                    {
                        SplashScreenEX.SetCommentaryString("Loading worfklow...");
                        LoadWorkFlowItems();
                    }
                }
                else if (user.Loginresult == LoginResult.LOGIN_BAD_PASSWORD)
                {
                    View.LoginHeaderText = UIResources.UIStringResources.Login_BadPasswordText;
                    View.BadPassWord();
                }
                else if (user.Loginresult == LoginResult.LOGIN_USER_DOESNT_EXIST)
                {
                    View.LoginHeaderText = UIResources.UIStringResources.Login_BadUsernameText;
                    View.UserDoesNotExist();
                }
                else if (user.Loginresult == LoginResult.LOGIN_USER_ACCOUNT_INACTIVE)
                {
                    View.LoginHeaderText = UIResources.UIStringResources.Login_AccountLockedText;
                    View.UserAccountInactive();
                }
                else if (user.Loginresult == LoginResult.SERVER_ERROR || user.Loginresult == LoginResult.LOGIN_ERROR)
                {
                    View.LoginHeaderText = UIResources.UIStringResources.Login_ServerError;
                    View.ServerError();
                }
            }

            if (m_intLoginAttemps < MAXLOGINATTEMPTS) return;
            // After 3 failed attempts in a row the user account will be locked
            var user2 = new User(username, password);

            if (!user2.LockAccount())
                return;

            View.LoginHeaderText = UIResources.UIStringResources.Login_AccountLockedText;
            View.UserAccountInactive();
            m_intLoginAttemps = 0;
        }

        /// <summary>
        /// Loads workflow items into workflow list window
        /// </summary>
        private void LoadWorkFlowItems()
        {
            var presenter = UITask.Navigator.GetPresenter(
                MainTask.WFItemListView) as WFItemListPresenter;

            if (presenter != null)
                presenter.LoadWFItems();
        }
        #endregion
    }
}
