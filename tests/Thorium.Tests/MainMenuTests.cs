/*
 * Checks Window and File menu commands of the main window. Resetting the layout moves the window
 * and leaves the advanced query window free to float, locking pins it, and the lock and the window
 * location survive File > Exit and a restart. Window > Close closes only the active case viewer
 * and checks the case in, except for a case another user holds. CaseTestBase's helpers log in, add
 * and open cases and read their stored state. Floats tests whether the dock layout still lets the
 * query window float.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Platform.Core.Objects;
using Platform.Core.Presenter;
using Thorium.Controls;
using Thorium.DockContents;
using Thorium.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace Thorium.Tests
{
    [Collection("Thorium")]
    public class MainMenuTests : CaseTestBase
    {
        public MainMenuTests(ThoriumFixture fixture)
            : base(fixture)
        {
        }

        [Fact]
        public void WindowResetAndLockAndExitSaveTheLayout()
        {
            ThoriumRunner.Run(task =>
            {
                frmMain objMain = LogIn();
                // Opens the advanced query window that Floats works on.
                ThoriumRunner.ClickMenu(objMain, "mnuViewAdvancedQuery");
                // Saving window state is turned on and the window moved to (200,150), so the
                // effect of the reset can be seen in both the live and the saved location.
                task.AppSettings.SaveWindowStateMode = true;
                objMain.WindowState = FormWindowState.Normal;
                objMain.Location = new Point(200, 150);

                // After the reset the window is at (1,1) and the layout is unlocked, so a caption
                // double-click floats the query window.
                ThoriumRunner.ClickMenu(objMain, "mnuWindowResetWindowLayout");
                Assert.Equal(new Point(1, 1), objMain.Location);
                Assert.True(Floats(objMain));
                ThoriumRunner.ClickMenu(objMain, "mnuWindowLockWindowLayout");
                Assert.True(task.AppSettings.LockWindowLayout);
                Assert.False(Floats(objMain));

                // Exit disposes the main window and writes the settings. A new ApplicationSettings
                // loaded under the same application name reads back the lock and (1,1), not
                // (200,150).
                ThoriumRunner.ClickMenu(objMain, "mnuFileExit");
                ApplicationSettings objSaved = new ApplicationSettings(Platform.Core.UIResources.UIStringResources.ApplicationName);
                objSaved.LoadSettings();
                Assert.True(objSaved.LockWindowLayout);
                Assert.Equal(new[] { 1, 1 }, new[] { objSaved.MainWindowLocationX, objSaved.MainWindowLocationY });
                Assert.True(objMain.IsDisposed);
            });

            // After a restart the layout is still locked; unlocking lets the windows float again.
            ThoriumRunner.Run(task =>
            {
                frmMain objMain = LogIn();
                ThoriumRunner.ClickMenu(objMain, "mnuViewAdvancedQuery");
                // The lock is still on after the restart, and a second click on the same menu item
                // turns it off.
                Assert.False(Floats(objMain));
                ThoriumRunner.ClickMenu(objMain, "mnuWindowLockWindowLayout");
                Assert.True(Floats(objMain));
                ThoriumRunner.ClickMenu(objMain, "mnuFileExit");
            });
        }

        [Fact]
        public void WindowCloseClosesTheChosenCaseViewerAndChecksTheCaseIn()
        {
            // Both cases are added before the run starts, so they exist when the main window
            // opens.
            int intFirstID = AddCase("Close first").ID, intSecondID = AddCase("Close second").ID;
            ThoriumRunner.Run(task =>
            {
                frmMain objMain = LogIn();
                DockWindowWFItemViewer objFirst = OpenCase(objMain, "Close first");
                DockWindowWFItemViewer objSecond = OpenCase(objMain, "Close second");
                // Window > Close acts on the active document, so the second viewer is made active
                // and the wait lasts until the dock panel reports it. Opening a case has checked
                // it out.
                objSecond.Activate();
                ThoriumRunner.WaitFor(() => objSecond.DockPanel.ActiveDocument == objSecond);
                Assert.True(Stored(intSecondID).CheckedOut);

                ThoriumRunner.ClickMenu(objMain, "mnuWindowClose");
                // The check-in is read back from storage by polling. Afterwards the first viewer
                // is still visible and its case still checked out.
                ThoriumRunner.WaitFor(() => !Stored(intSecondID).CheckedOut);
                Assert.False(objSecond.Visible);
                Assert.True(objFirst.Visible && Stored(intFirstID).CheckedOut);

                // With the second viewer gone, the first is the active document, so the same
                // command closes it.
                ThoriumRunner.ClickMenu(objMain, "mnuWindowClose");
                ThoriumRunner.WaitFor(() => !Stored(intFirstID).CheckedOut);
                Assert.False(objFirst.Visible);

                // A case that another user has checked out opens read-only and stays theirs when closed.
                WFItem objTheirsCase = AddCase("Close theirs");
                int intTheirsID = objTheirsCase.ID;
                // The case is put into a workflow and checked out as "bo" directly through the
                // server, before this user opens it.
                Server.AddWFItemToWorkFlow(m_strConnection, objTheirsCase.InstanceGUID, intTheirsID, "bo");
                Server.CheckOutWFItemWorkFlow(m_strConnection, objTheirsCase.InstanceGUID, intTheirsID, "bo");
                DockWindowWFItemViewer objTheirs = OpenCase(objMain, "Close theirs");
                ThoriumRunner.WaitFor(() => objTheirs.DockPanel.ActiveDocument == objTheirs);
                ThoriumRunner.ClickMenu(objMain, "mnuWindowClose");
                ThoriumRunner.WaitFor(() => !objTheirs.Visible);
                // Closing the viewer leaves the case checked out, and still by "bo".
                Assert.True(Stored(intTheirsID).CheckedOut);
                Assert.Equal("bo", Stored(intTheirsID).CheckedOutBy);
            });
        }

        /// <summary>
        /// Double-clicks the caption of the advanced query window (one that may float), as the user does to
        /// float it: true when it floats (it is then docked again).
        /// </summary>
        private static bool Floats(frmMain main)
        {
            // The advanced query control is found by name, and the form containing it is the dock
            // content.
            Control objQuery = ThoriumRunner.Find<Control>(main, "advancedQueryControl1");
            IDockContent objContent = (IDockContent)objQuery.FindForm();
            // Single throws unless the pane holds exactly one caption control.
            DockPaneCaptionBase objCaption = objContent.DockHandler.Pane.Controls.OfType<DockPaneCaptionBase>().Single();
            // WndProc is protected, so it is called through reflection to hand the message
            // straight to the caption without real mouse input.
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(objCaption, new object[] { Message.Create(objCaption.Handle, 0x0203, IntPtr.Zero, IntPtr.Zero) });
            // Pumping events lets the docking code react before IsFloat is read.
            Application.DoEvents();
            bool blnFloats = objContent.DockHandler.IsFloat;
            // Docking it again means every call starts from a docked window, while the value read
            // before is still returned.
            objContent.DockHandler.IsFloat = false;
            return blnFloats;
        }
    }
}
