using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Platform.Core.Presenter;
using Platform.Core.Tests;
using Thorium.Controls;
using Thorium.Forms;
using Xunit;

namespace Thorium.Tests
{
    [Collection("Thorium")]
    public class MainMenuTests
    {
        public MainMenuTests(ThoriumFixture fixture)
        {
        }

        [Fact]
        public void WindowResetAndLockAndExitSaveTheLayout()
        {
            ThoriumRunner.Run(task =>
            {
                ThoriumRunner.LogIn(AuthenticationFixture.UserName, AuthenticationFixture.Password);
                frmMain objMain = null;
                ThoriumRunner.WaitFor(() => (objMain = ThoriumRunner.Window<frmMain>()) != null);
                task.AppSettings.SaveWindowStateMode = true;
                objMain.WindowState = FormWindowState.Normal;
                objMain.Location = new Point(200, 150);

                ThoriumRunner.ClickMenu(objMain, "mnuWindowResetWindowLayout");
                Assert.Equal(new Point(1, 1), objMain.Location);
                bool blnLocked = task.AppSettings.LockWindowLayout;
                ThoriumRunner.ClickMenu(objMain, "mnuWindowLockWindowLayout");
                Assert.Equal(!blnLocked, task.AppSettings.LockWindowLayout);

                ThoriumRunner.ClickMenu(objMain, "mnuFileExit");
                ApplicationSettings objSaved = new ApplicationSettings(Platform.Core.UIResources.UIStringResources.ApplicationName);
                objSaved.LoadSettings();
                Assert.Equal(!blnLocked, objSaved.LockWindowLayout);
                Assert.Equal(new[] { 1, 1 }, new[] { objSaved.MainWindowLocationX, objSaved.MainWindowLocationY });
                Assert.True(objMain.IsDisposed);
            });
        }
    }
}
