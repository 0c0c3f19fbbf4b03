/*
 * Drives Thorium's login window from start to finish on the runner's single UI thread. It covers
 * the right and wrong passwords, an account locked after failed attempts, login options kept
 * across two program runs, and a password change. Tests that lock a user, save its credentials or
 * change its password first create a user of their own. The tests in the "Thorium" collection
 * share one ThoriumFixture, and the assembly turns off test parallelization, so they run one at a
 * time against the same database.
 */
using System.IO;
using System.Windows.Forms;
using Platform.Core.Presenter;
using Platform.Core.Tests;
using Platform.Core.UIResources;
using Thorium.Forms;
using Xunit;

namespace Thorium.Tests
{
    [Collection("Thorium")]
    public class LoginTests
    {
        /// <summary>
        /// The shared fixture, whose User gives the display name the status bar is expected to
        /// show.
        /// </summary>
        private readonly ThoriumFixture m_objFixture;

        public LoginTests(ThoriumFixture fixture)
        {
            m_objFixture = fixture;
        }

        [Fact]
        public void TheRightPasswordOpensTheMainWindowWithDatabaseAndUser()
        {
            // Run queues the lambda on the runner's STA thread and starts a fresh MainTask. It
            // blocks until the lambda ends, disposes every open form and then rethrows any failure
            // on the test thread.
            ThoriumRunner.Run(task =>
            {
                ThoriumRunner.LogIn(AuthenticationFixture.UserName, AuthenticationFixture.Password);

                frmMain objMain = null;
                // objMain is assigned inside the condition so the window found is kept. WaitFor
                // polls for up to 20 seconds and fails the test if the window never becomes
                // visible.
                ThoriumRunner.WaitFor(() => (objMain = ThoriumRunner.Window<frmMain>()) != null && objMain.Visible);
                // Window returns null when no such form is open, so this asserts that the login
                // window closed once the main window appeared.
                Assert.Null(ThoriumRunner.Window<LoginForm>());
                StatusStrip objStatus = ThoriumRunner.Find<StatusStrip>(objMain, "statusStrip1");
                // The expected text is the resource format filled with the name from the current
                // session's database info.
                Assert.Equal(string.Format(UIStringResources.Database_CaptionText, Session.CurrentDatabaseInfo.DatabaseName), objStatus.Items["lblDatabaseName"].Text);
                Assert.Equal(string.Format(UIStringResources.User_CaptionText, m_objFixture.User.DisplayName), objStatus.Items["lblUsername"].Text);
            });
        }

        [Fact]
        public void AWrongPasswordShowsItsMessage()
        {
            ThoriumRunner.Run(task =>
            {
                // There is no WaitFor here: a failed attempt leaves the login window open, and
                // LogIn has already pumped events once so the message is set.
                ThoriumRunner.LogIn(AuthenticationFixture.UserName, "wrong");

                LoginForm objLogin = ThoriumRunner.Window<LoginForm>();
                Assert.Equal(UIStringResources.Login_BadPasswordText, ThoriumRunner.Find<Label>(objLogin, "lblLoginInformation").Text);
                Assert.Null(ThoriumRunner.Window<frmMain>());
            });
        }

        [Fact]
        public void ThreeFailuresLockTheAccount()
        {
            // This user is not the shared one, so locking it leaves the other tests able to log
            // in.
            m_objFixture.CreateUser("lars", "lars-pw", true);
            ThoriumRunner.Run(task =>
            {
                for (int i = 0; i < 3; i++)
                    ThoriumRunner.LogIn("lars", "wrong");
                LoginForm objLogin = ThoriumRunner.Window<LoginForm>();
                Assert.Equal(UIStringResources.Login_AccountLockedText, ThoriumRunner.Find<Label>(objLogin, "lblLoginInformation").Text);

                // Even the correct password is refused once the account is locked: the label keeps
                // the locked text and no main window opens.
                ThoriumRunner.LogIn("lars", "lars-pw");
                Assert.Equal(UIStringResources.Login_AccountLockedText, ThoriumRunner.Find<Label>(objLogin, "lblLoginInformation").Text);
                Assert.Null(ThoriumRunner.Window<frmMain>());
            });
        }

        [Fact]
        public void LoginOptionsAreKeptAfterARestart()
        {
            // This user gets the platform database, and its name and password are the ones the
            // settings end up keeping.
            m_objFixture.CreateUserWithDatabase("maja", "maja-pw");
            ThoriumRunner.Run(task =>
            {
                LoginForm objLogin = ThoriumRunner.Window<LoginForm>();
                ThoriumRunner.Find<CheckBox>(objLogin, "chkAutoLogin").Checked = true;
                ThoriumRunner.LogIn("maja", "maja-pw");
                ThoriumRunner.WaitFor(() => ThoriumRunner.Window<frmMain>() != null);
                // Closing the main window ends the first run; the second run relies only on what
                // that run kept.
                ThoriumRunner.Window<frmMain>().Close();
            });

            try
            {
                // The second run never calls LogIn, so the main window can appear only through
                // auto-login.
                ThoriumRunner.Run(task =>
                {
                    // auto-login with the kept user name and password
                    ThoriumRunner.WaitFor(() => ThoriumRunner.Window<frmMain>() != null);
                    // The settings here are the ones loaded by the new MainTask, so all three
                    // flags and the user name must have been kept.
                    Assert.True(task.AppSettings.AutoLogin && task.AppSettings.SavePassword && task.AppSettings.SaveUserNameOnMachine);
                    Assert.Equal("maja", task.AppSettings.LoginUserName);
                });
            }
            finally
            {
                // Deleting the application's .ini in the fixture's settings folder, even when an
                // assertion fails, makes later tests start at the login window instead of logging
                // in automatically.
                File.Delete(Path.Combine(ThoriumFixture.SettingsFolder, UIStringResources.ApplicationName + ".ini"));
            }
        }

        [Fact]
        public void ChangingThePasswordMakesTheNewOneWork()
        {
            // This is a separate user because its password is changed for good.
            m_objFixture.CreateUserWithDatabase("nils", "nils-pw");
            ThoriumRunner.Run(task =>
            {
                LoginForm objLogin = ThoriumRunner.Window<LoginForm>();
                objLogin.Username = "nils";
                objLogin.Password = "nils-pw";
                // btnOptions is clicked before the change-password control is found and filled in
                // by name.
                ThoriumRunner.Find<Button>(objLogin, "btnOptions").PerformClick();
                Controls.ChangePasswordControl objChange = ThoriumRunner.Find<Controls.ChangePasswordControl>(objLogin, "changePasswordControl1");
                objChange.Username = "nils";
                objChange.Password = "nils-pw";
                objChange.NewPassword = "nils-new";
                objChange.RetypedPassword = "nils-new";
                ThoriumRunner.Find<Button>(objChange, "btnChangePassword").PerformClick();
                // The success message on the control's own label confirms the change before any
                // login is tried.
                Assert.Equal(UIStringResources.ChangePassword_PasswordChangeSuccessfull, ThoriumRunner.Find<Label>(objChange, "lblMessage").Text);

                // The old password now gets the bad-password message, and only the new one opens
                // the main window.
                ThoriumRunner.LogIn("nils", "nils-pw");
                Assert.Equal(UIStringResources.Login_BadPasswordText, ThoriumRunner.Find<Label>(objLogin, "lblLoginInformation").Text);
                ThoriumRunner.LogIn("nils", "nils-new");
                ThoriumRunner.WaitFor(() => ThoriumRunner.Window<frmMain>() != null);
            });
        }
    }
}
