/*
 * Drives a case through its workflow in the desktop client and checks each step in the stored
 * case. The class is in the "Server" collection, so it shares ServerFixture with the other classes
 * there and does not run in parallel with them. Because the server applies changes on its own
 * threads, steps that change stored state are followed by WaitForStored, which polls until the
 * stored case meets a condition.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Platform.Core.Objects;
using Platform.Core.Tests;
using Platform.Core.UIResources;
using Platform.WinFormsUIControls.Controls.DropDownCheckBox;
using Thorium.DockContents;
using Thorium.Forms;
using Thorium.Panels;
using Thorium.Tests;
using Xunit;

namespace Platform.Server.Tests
{
    /// <summary>
    /// The workflow of a case in Thorium, connected to the server program: the viewer checks the case
    /// out when it opens and in when it closes; its buttons change the status and complete it.
    /// </summary>
    [Collection("Server")]
    public class CaseWorkflowTests : CaseTestBase
    {
        public CaseWorkflowTests(ServerFixture fixture)
            : base(fixture)
        {
        }

        /// <summary>
        /// Waits until the stored case satisfies the condition (the workflow runs on the server's threads).
        /// </summary>
        private WFItem WaitForStored(int intID, Func<WFItem, bool> condition)
        {
            WFItem objCase = null;
            // Each poll keeps the case it read, so the value returned is the copy that met the
            // condition when WaitFor stopped.
            ThoriumRunner.WaitFor(() => condition(objCase = Stored(intID)));
            return objCase;
        }

        [Fact]
        public void ACaseIsCheckedOutNotedChangedInStatusCheckedInAndCompleted()
        {
            int intID = AddCase("Workflow case").ID;
            ThoriumRunner.Run(task =>
            {
                frmMain objMain = LogIn();
                DockWindowWFItemViewer objViewer = OpenCase(objMain, "Workflow case");
                // Opening the viewer checks the case out under the logged-on user.
                Assert.Equal(AuthenticationFixture.UserName, WaitForStored(intID, c => c.CheckedOut).CheckedOutBy);

                WFItemInfoPanel2 objPanel = ThoriumRunner.Find<WFItemInfoPanel2>(objViewer, "wfItemInfoPanel21");
                ThoriumRunner.Find<TextBox>(objPanel.wfItemNotesControl1, "txtNote").Text = "Asked for the receipt";
                ClickFolded(ThoriumRunner.Find<Button>(objPanel.wfItemNotesControl1, "btnAdd"));
                // The answer is registered before the click that opens the note dialog, so the
                // modal dialog gets filled and closed.
                ThoriumRunner.Answer<SimpleNoteForm>(dialog =>
                {
                    ThoriumRunner.Find<TextBox>(dialog, "txtNote").Text = "Urgent";
                    ThoriumRunner.Find<Button>(dialog, "btnClose").PerformClick();
                });
                ThoriumRunner.Find<Button>(objViewer, "btnSimpleNote").PerformClick();
                // Notes from the panel go to the Notes list, while the simple note dialog sets the
                // single Note field.
                WFItem objCase = Stored(intID);
                Assert.Equal(new[] { "Asked for the receipt" }, objCase.Notes.Select(n => n.NoteText));
                Assert.Equal("Urgent", objCase.Note);

                ThoriumRunner.Find<Button>(objViewer, "btnReview").PerformClick();
                WaitForStored(intID, c => c.ItemStatus == WFItemStatus.Started);
                ThoriumRunner.Find<Button>(objViewer, "btnClose").PerformClick();
                // Closing the viewer checks the case in.
                WaitForStored(intID, c => !c.CheckedOut);

                objViewer = OpenCase(objMain, "Workflow case");
                WaitForStored(intID, c => c.CheckedOut);
                // The notification that appears is dismissed with OK.
                ThoriumRunner.Answer<NotificationForm>(notification => ThoriumRunner.Find<Button>(notification, "btnOK").PerformClick());
                ThoriumRunner.Find<Button>(objViewer, "btnComplete").PerformClick();
                objCase = WaitForStored(intID, c => c.Completed);
                Assert.Equal(AuthenticationFixture.UserName, objCase.CompletedBy);
                Assert.NotEqual(DateTime.MinValue, objCase.DateCompleted);

                // The Completed box of the status filter is checked so that the refreshed inbox
                // includes completed cases.
                ThoriumRunner.Find<DropDownCheckBox>(Inbox(objMain), "drpchkWFItemStatusCheckboxes").CheckBoxItems[UIStringResources.WFItemListFilter_Completed].Checked = true;
                Assert.Contains("Workflow case", RefreshInbox(objMain).Keys);
            });
        }
    }
}
