/*
 * Exercises Thorium's case handling end to end: the inbox and its filters, the case viewer, and
 * the owner, date, group, type, note, document and file dialogs. Each test first makes its own
 * cases through ServerSide, and sometimes with direct SQL on the fixture's database. It then
 * drives the UI inside ThoriumRunner.Run, using the helpers of CaseTestBase. Dialogs are answered
 * by registering ThoriumRunner.Answer before the click that opens them. Finally the test reads the
 * stored case back with Stored to check what the UI saved.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Platform.Core.ImportExport;
using Platform.Core.Objects;
using Platform.Core.Tests;
using Platform.Core.UIResources;
using Platform.WinFormsUIControls.Controls.DropDownCheckBox;
using Thorium.Controls;
using Thorium.DockContents;
using Thorium.Forms;
using Xunit;

namespace Thorium.Tests
{
    /// <summary>
    /// Cases in Thorium: the inbox, the case viewer and the dialogs they open. Each test makes its own
    /// cases in the fixture's database.
    /// </summary>
    [Collection("Thorium")]
    public class CaseTests : CaseTestBase
    {
        /// <summary>
        /// The fixture only supplies the connection string that the base class keeps for the case
        /// helpers.
        /// </summary>
        public CaseTests(ThoriumFixture fixture)
            : base(fixture)
        {
        }

        [Fact]
        public void ASimpleNoteIsAddedAndDeletedInTheViewer()
        {
            ThoriumRunner.Run(task =>
            {
                frmMain objMain = LogIn();
                WFItem objCase = AddCase("Note case");
                DockWindowWFItemViewer objViewer = OpenCase(objMain, "Note case");

                // The answer is registered before the click below opens the note dialog. That
                // click only returns once the dialog has been handled.
                ThoriumRunner.Answer<SimpleNoteForm>(dialog =>
                {
                    ThoriumRunner.Find<TextBox>(dialog, "txtNote").Text = "Call the customer";
                    ThoriumRunner.Find<Button>(dialog, "btnClose").PerformClick();
                });
                ThoriumRunner.Find<Button>(objViewer, "btnSimpleNote").PerformClick();
                Assert.Equal("Call the customer", Stored(objCase.ID).Note);
                // Once the case has a note, the viewer shows the note indicator button. This
                // button is used below to reopen the note.
                Assert.True(ThoriumRunner.Find<Control>(objViewer, "btnWFItemHasSimpleNote").Visible);

                string strShown = null;
                // strShown captures the text that the reopened dialog loaded, which proves the
                // saved note came back.
                ThoriumRunner.Answer<SimpleNoteForm>(dialog =>
                {
                    strShown = ThoriumRunner.Find<TextBox>(dialog, "txtNote").Text;
                    ThoriumRunner.Find<Button>(dialog, "btnDelete").PerformClick();
                });
                ThoriumRunner.Find<Button>(objViewer, "btnWFItemHasSimpleNote").PerformClick();
                Assert.Equal("Call the customer", strShown);
                // Deleting stores an empty string, not null, and hides the indicator again.
                Assert.Equal(string.Empty, Stored(objCase.ID).Note);
                Assert.False(ThoriumRunner.Find<Control>(objViewer, "btnWFItemHasSimpleNote").Visible);
            });
        }

        [Fact]
        public void ACaseIsCreatedWithOwnerDueDateGroupAndTypeChosenInTheirDialogs()
        {
            ThoriumRunner.Run(task =>
            {
                frmMain objMain = LogIn();
                DateTime datDue = DateTime.Today.AddDays(30);
                string strOwner = null, strGroup = null, strType = null;
                ThoriumRunner.Answer<CreateNewWFItemForm>(dialog =>
                {
                    // Each link opens one selector dialog, which the helper answers before
                    // clicking that link: owner, then due date, then group, then type.
                    ChooseOwnerDueDateGroupAndType(datDue, "Claims", "Claim", () => ClickLink(dialog, "lblHeaderOwner"), () => ClickLink(dialog, "lblHeaderDueDate"),
                        () => ClickLink(dialog, "lblHeaderGroup"), () => ClickLink(dialog, "lblHeaderType"));
                    // The labels are read before OK closes the dialog, to check that the chosen
                    // values were shown.
                    strOwner = ThoriumRunner.Find<Label>(dialog, "lblOwner").Text;
                    strGroup = ThoriumRunner.Find<Label>(dialog, "lblGroup").Text;
                    strType = ThoriumRunner.Find<Label>(dialog, "lblType").Text;
                    ClickOK(dialog);
                });
                // The case created from the menu is expected to get the next ID. For example, if
                // "Before create" is stored as 41, the new case is read back as 42.
                int intLastID = AddCase("Before create").ID;
                ThoriumRunner.ClickMenu(objMain, "mnuFileNewWFItem");

                Assert.Equal(new[] { AuthenticationFixture.UserName, "Claims", "Claim" }, new[] { strOwner, strGroup, strType });
                AssertStored(intLastID + 1, AuthenticationFixture.UserName, datDue, "Claims", "Claim");
            });
        }

        [Fact]
        public void TheInboxFiltersByGroupTypeStatusAndDateRangeAndShowsTypeAndGroup()
        {
            AddGroupWithType("Appeals", "Appeal");
            AddCase("Inbox claim");
            AddCase("Inbox appeal", "Appeals", "Appeal");
            // Five cases cover the filters: one plain claim, one in another group, one completed,
            // one made 40 days old, and one marked deleted.
            Server.WFItemComplete(m_strConnection, AddCase("Inbox done").ID, AuthenticationFixture.UserName);
            int intOldID = AddCase("Inbox old").ID;
            using (SqlConnection connection = new SqlConnection(m_strConnection))
            {
                connection.Open();
                // The creation date is moved back with SQL because the UI offers no way to set it.
                SqlCommand command = new SqlCommand("UPDATE tbl_WFITEMINFO SET DateCreated = @DateCreated WHERE ID = @ID", connection);
                command.Parameters.AddWithValue("@DateCreated", DateTime.Today.AddDays(-40));
                command.Parameters.AddWithValue("@ID", intOldID);
                command.ExecuteNonQuery();
                // No job of Thorium deletes a case: the row is marked as the server's data would be.
                command = new SqlCommand("UPDATE tbl_WFITEMINFO SET Deleted = 1 WHERE ID = @ID", connection);
                command.Parameters.AddWithValue("@ID", AddCase("Inbox deleted").ID);
                command.ExecuteNonQuery();
            }
            // Shown reports which of these titles the refreshed inbox lists, in this order.
            string[] arrCases = { "Inbox claim", "Inbox appeal", "Inbox done", "Inbox old", "Inbox deleted" };
            ThoriumRunner.Run(task =>
            {
                frmMain objMain = LogIn();
                // With the two-month range on and completed cases off, the 40-day-old case is
                // listed but the completed one is not, and the deleted one stays hidden.
                CheckFilter(objMain, "drpchkWFItemDatesCheckboxes", UIStringResources.WFItemListFilter_Last2Months, true);
                CheckFilter(objMain, "drpchkWFItemStatusCheckboxes", UIStringResources.WFItemListFilter_Completed, false);
                ListViewItem objAppeal = RefreshInbox(objMain)["Inbox appeal"];
                // The type and group columns show the names of the case's type and group.
                Assert.Equal(new[] { "Appeal", "Appeals" }, new[] { objAppeal.SubItems[COLUMN_TYPE].Text, objAppeal.SubItems[COLUMN_GROUP].Text });
                Assert.Equal(new[] { "Inbox claim", "Inbox appeal", "Inbox old" }, Shown(objMain, arrCases));

                // With completed cases back on and the one-month range checked, the 40-day-old
                // case drops out and the completed case returns.
                CheckFilter(objMain, "drpchkWFItemStatusCheckboxes", UIStringResources.WFItemListFilter_Completed, true);
                CheckFilter(objMain, "drpchkWFItemDatesCheckboxes", UIStringResources.WFItemListFilter_LastMonth, true);
                Assert.Equal(new[] { "Inbox claim", "Inbox appeal", "Inbox done" }, Shown(objMain, arrCases));

                // The group filter alone leaves only the case of that group.
                ChooseFilter(objMain, "cbxGroups", "Appeals");
                Assert.Equal(new[] { "Inbox appeal" }, Shown(objMain, arrCases));
                // After the type filter is set, switching the group combo to its last entry leaves
                // the type choice in place, so both claims are shown.
                ChooseFilter(objMain, "cbxGroups", "Claims");
                ChooseFilter(objMain, "cbxItemTypes", "Claim");
                ChooseFilter(objMain, "cbxGroups", "Alla");
                Assert.Equal("Claim", ThoriumRunner.Find<ComboBox>(Inbox(objMain), "cbxItemTypes").Text);
                Assert.Equal(new[] { "Inbox claim", "Inbox done" }, Shown(objMain, arrCases));

                // These filters go through the popup, as a user would use it, which also checks
                // the layout of the popup.
                ClickInDropDown(objMain, "drpchkWFItemStatusCheckboxes", UIStringResources.WFItemListFilter_Deleted);
                Assert.Equal(new[] { "Inbox claim", "Inbox done", "Inbox deleted" }, Shown(objMain, arrCases));
                // Choosing a custom range enables both date pickers.
                ClickInDropDown(objMain, "drpchkWFItemDatesCheckboxes", UIStringResources.WFItemListFilter_CustomDateRange);
                DateTimePicker objFrom = ThoriumRunner.Find<DateTimePicker>(Inbox(objMain), "datDateFrom");
                DateTimePicker objTo = ThoriumRunner.Find<DateTimePicker>(Inbox(objMain), "datDateTo");
                Assert.True(objFrom.Enabled && objTo.Enabled);
                // A window from 41 to 39 days ago holds only the case dated 40 days ago.
                objFrom.Value = DateTime.Today.AddDays(-41);
                objTo.Value = DateTime.Today.AddDays(-39);
                Assert.Equal(new[] { "Inbox old" }, Shown(objMain, arrCases));
            });
        }

        /// <summary>
        /// Opens the drop-down as the user does, checks that each of its check boxes is shown whole in the
        /// popup, and clicks the one with the given text.
        /// </summary>
        private static void ClickInDropDown(frmMain main, string strDropDown, string strText)
        {
            DropDownCheckBox objDropDown = ThoriumRunner.Find<DropDownCheckBox>(Inbox(main), strDropDown);
            // OnDropDown opens the popup just as clicking the control does.
            Invoke(objDropDown, "OnDropDown", EventArgs.Empty);
            CheckBox objChosen = objDropDown.CheckBoxItems[strText];
            ToolStripDropDown objPopup = null;
            // The check boxes sit in a panel hosted by the popup, so the popup is the check box's
            // grandparent once it is shown.
            ThoriumRunner.WaitFor(() => (objPopup = objChosen.Parent.Parent as ToolStripDropDown) != null && objPopup.Visible);
            // Lets the popup lay out its panel before any bounds are measured.
            Application.DoEvents();
            Control objPanel = objChosen.Parent;
            Rectangle rctPopup = objPopup.RectangleToScreen(objPopup.ClientRectangle), rctPanel = objPanel.RectangleToScreen(objPanel.ClientRectangle);
            foreach (CheckBox objCheckBox in objDropDown.CheckBoxItems)
            {
                Rectangle rctCheckBox = objPanel.RectangleToScreen(objCheckBox.Bounds);
                // Every check box must lie wholly inside both the popup and the panel on screen.
                // Its text is passed as the failure message.
                Assert.True(rctPopup.Contains(rctCheckBox) && rctPanel.Contains(rctCheckBox), objCheckBox.Text);
            }
            Invoke(objChosen, "OnClick", EventArgs.Empty);
            // Closing the popup ensures a later drop-down does not find this one still open.
            objPopup.Close();
        }

        [Fact]
        public void OwnerDueDateGroupAndTypeOfSeveralCasesAreChangedFromTheInboxContextMenu()
        {
            AddGroupWithType("Appeals", "Appeal");
            // The two cases are selected together, so each context-menu change must reach both of
            // them.
            int[] arrIDs = { AddCase("Inbox change 1").ID, AddCase("Inbox change 2").ID };
            DateTime datDue = DateTime.Today.AddDays(20);
            ThoriumRunner.Run(task =>
            {
                frmMain objMain = LogIn();
                SelectInInbox(objMain, "Inbox change 1", "Inbox change 2");
                ChooseOwnerDueDateGroupAndType(datDue, "Appeals", "Appeal", () => ClickContextMenu(objMain, "ctmnuWFItemOwner"), () => ClickContextMenu(objMain, "ctmnuDueDate"),
                    () => ClickContextMenu(objMain, "ctmnuItemGroup"), () => ClickContextMenu(objMain, "ctmnuItemType"));
            });
            // The stored values are checked after Run returns, once the UI has finished.
            foreach (int intID in arrIDs)
                AssertStored(intID, AuthenticationFixture.UserName, datDue, "Appeals", "Appeal");
        }

        [Fact]
        public void OwnerDueDateGroupAndTypeAreChangedFromTheViewerHeader()
        {
            AddGroupWithType("Appeals", "Appeal");
            int intID = AddCase("Viewer change").ID;
            DateTime datDue = DateTime.Today.AddDays(21);
            ThoriumRunner.Run(task =>
            {
                frmMain objMain = LogIn();
                // The header is the info control inside the viewer of the opened case.
                WFItemInfoControl2 objHeader = ThoriumRunner.Find<WFItemInfoControl2>(OpenCase(objMain, "Viewer change"), "wfItemInfoControl21");
                ChooseOwnerDueDateGroupAndType(datDue, "Appeals", "Appeal", () => ClickLink(objHeader, "lblHeaderWFItemOwner"), () => ClickLink(objHeader, "lblHeaderWFItemDueDate"),
                    () => ClickLink(objHeader, "lblHeaderWFItemGroup"), () => ClickLink(objHeader, "lblHeaderWFItemType"));
                // The header's text boxes must show the new values, with the due date formatted as
                // a short date.
                Assert.Equal(new[] { AuthenticationFixture.UserName, datDue.ToShortDateString(), "Appeals", "Appeal" },
                    new[] { "txtWFItemOwner", "txtWFItemDueDate", "txtWFItemGroup", "txtWFItemType" }.Select(n => ThoriumRunner.Find<Control>(objHeader, n).Text));
            });
            AssertStored(intID, AuthenticationFixture.UserName, datDue, "Appeals", "Appeal");
        }

        [Fact]
        public void ADocumentIsMovedFromTheResultsToACase()
        {
            int intCaseID = AddCase("Move target").ID;
            int intDocumentID = ThoriumFixture.AddDocument(m_strConnection, "Move me", "K500", "Gamma", "50");
            ThoriumRunner.Run(task =>
            {
                frmMain objMain = LogIn();
                // Only the document created above carries K500, so exactly one result is expected.
                QueryTests.StandardQuery(objMain, "K500");
                DocumentResultListControl objResults = ThoriumRunner.Find<DocumentResultListControl>(objMain, "resultList1");
                ListBox objList = ThoriumRunner.Find<ListBox>(objResults, "lstResultListbox");
                ThoriumRunner.WaitFor(() => objList.Items.Count == 1);
                objList.SelectedIndex = 0;
                ThoriumRunner.Answer<MoveDocToWFItemForm>(dialog =>
                {
                    ThoriumRunner.Find<TextBox>(dialog, "txtWFItemTitle").Text = "Move target";
                    // The nested answer is registered before OK, so the notification that OK may
                    // raise is confirmed.
                    ThoriumRunner.Answer<NotificationForm>(question => ThoriumRunner.Find<Button>(question, "btnOK").PerformClick());
                    ClickOK(dialog);
                });
                // The result list's context menu is a private field, so reflection reaches it.
                // OnMouseUp on its item then acts as a click.
                ContextMenuStrip objMenu = (ContextMenuStrip)typeof(DocumentResultListControl).GetField("contextMenuStrip1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(objResults);
                objMenu.Show(objResults, 5, 5);
                Invoke(objMenu.Items["ctmnuAddToWFItem"], "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            });
            // The case must end up with just the moved document.
            Assert.Equal(new[] { intDocumentID }, Stored(intCaseID).Documents.Select(d => d.ID));
        }

        [Fact]
        public void AMissingDocumentIsMatchedByAnImportAndTheMatchAcceptedOrDeclined()
        {
            int intAcceptingID = AddCase("Missing accept").ID, intDecliningID = AddCase("Missing decline").ID;
            // The declining case is given its missing document through the server. The accepting
            // case gets its missing document through the viewer below.
            Server.AddMissingDocumentToWFItem(m_strConnection, intDecliningID, new Document { DocumentName = "Receipt K700",
                CustomDataEXs = new List<CustomDataEX> { new CustomDataEX(1, "K700") } }, AuthenticationFixture.UserName);
            string strFolder = Path.Combine(ThoriumFixture.SettingsFolder, "import");
            Directory.CreateDirectory(strFolder);
            string strFile = Path.Combine(strFolder, "import.txt");
            // The first line is a header that the importer skips. The single data row carries
            // K700, which both missing documents expect.
            File.WriteAllText(strFile, "CustomerNo;Customer;Amount\r\nK700;Delta;70\r\n");
            ThoriumRunner.Run(task =>
            {
                frmMain objMain = LogIn();
                DockWindowWFItemViewer objViewer = OpenCase(objMain, "Missing accept");
                ThoriumRunner.Answer<AddEditMissingDocumentForm>(dialog =>
                {
                    ThoriumRunner.Find<TextBox>(dialog, "CustomerNo").Text = "K700";
                    ClickOK(dialog);
                });
                // This button opens the dialog for adding a missing document, which the answer
                // above fills with K700.
                ThoriumRunner.Find<Button>(objViewer, "btnIncomplete").PerformClick();
                Assert.Equal("K700", Stored(intAcceptingID).MissingDocuments.Single().CustomDataEXs.Single(c => c.ColumnID == 1).Value);

                ItemImporterEX objImporter = new ItemImporterEX(m_strConnection, ImportFileType.Text) { ImportFileFullName = strFile, ImportFiles = false, SkipFirstLine = true };
                bool blnFinished = false;
                // The import runs without blocking, and its FinishedProcessing event is the signal
                // to continue.
                objImporter.FinishedProcessing += e => blnFinished = true;
                objImporter.StartImporting();
                ThoriumRunner.WaitFor(() => blnFinished);
                ListViewItem objRow = RefreshInbox(objMain)["Missing decline"];
                // After the import, the declining case's inbox row shows both its notification and
                // its match.
                Assert.Equal(new[] { "Saknar: Receipt K700", "Matchning" }, new[] { objRow.SubItems[COLUMN_NOTIFICATION].Text, objRow.SubItems[COLUMN_MATCHES].Text });

                objViewer = OpenCase(objMain, "Missing accept");
                SelectDocument(objViewer, "K700");
                // Accepting the match on one case and declining it on the other leaves opposite
                // results in the database.
                ThoriumRunner.Find<Button>(ThoriumRunner.Find<AcceptDeclineMatchControl>(objViewer, "acceptDeclineMatchControl1"), "btnAccept").PerformClick();
                objViewer = OpenCase(objMain, "Missing decline");
                SelectDocument(objViewer, "K700");
                ThoriumRunner.Find<Button>(ThoriumRunner.Find<AcceptDeclineMatchControl>(objViewer, "acceptDeclineMatchControl1"), "btnDecline").PerformClick();
            });
            WFItem objAccepting = Stored(intAcceptingID), objDeclining = Stored(intDecliningID);
            // The accepted case holds the imported document and has no missing document left. The
            // declined case keeps its missing document and gets no document.
            Assert.Equal(new[] { "K700" }, objAccepting.Documents.Select(d => d.DocumentName));
            Assert.Empty(objAccepting.MissingDocuments);
            Assert.Empty(objDeclining.Documents);
            Assert.Single(objDeclining.MissingDocuments);
        }

        [Fact]
        public void ExternalDataIsGotIntoADocumentOfACase()
        {
            string strScript = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExternalData.sql"));
            // The script is run against master, so it can create the database it needs.
            using (SqlConnection connection = new SqlConnection(new SqlConnectionStringBuilder(m_strConnection) { InitialCatalog = "master" }.ConnectionString))
            {
                connection.Open();
                // GO is a batch separator that SqlCommand does not understand. The script is split
                // on lines holding only GO, and empty batches are skipped.
                foreach (string strBatch in Regex.Split(strScript, @"^\s*GO\s*$", RegexOptions.Multiline).Where(b => b.Trim().Length > 0))
                    new SqlCommand(strBatch, connection).ExecuteNonQuery();
            }
            int intDocumentID = ThoriumFixture.AddDocument(m_strConnection, "External doc", "K200", string.Empty, string.Empty);
            AddCase("External case", intDocumentID);
            // This case's document has a customer number for which the external data is expected
            // to have no row.
            AddCase("External unknown", ThoriumFixture.AddDocument(m_strConnection, "Unknown doc", "K999", string.Empty, string.Empty));
            string strMessage = null;
            ThoriumRunner.Run(task =>
            {
                frmMain objMain = LogIn();
                ThoriumRunner.Find<Button>(OpenCase(objMain, "External case"), "btnGetExternalCustomDataForDoc").PerformClick();
                // The answer is registered after the first click and before the second, so it
                // catches the notification raised for the unknown document.
                ThoriumRunner.Answer<NotificationForm>(notification =>
                {
                    strMessage = ThoriumRunner.Find<Label>(notification, "lblMessage").Text;
                    ThoriumRunner.Find<Button>(notification, "btnOK").PerformClick();
                });
                ThoriumRunner.Find<Button>(OpenCase(objMain, "External unknown"), "btnGetExternalCustomDataForDoc").PerformClick();
            });
            Document objDocument = Server.GetDocumentByID(m_strConnection, intDocumentID);
            // The values are ordered by column ID before comparison, so the filled document is
            // checked column by column.
            Assert.Equal(new[] { "K200", "Nordic AB", "450" }, objDocument.CustomDataEXs.OrderBy(c => c.ColumnID).Select(c => c.Value));
            Assert.Contains("K999", strMessage);
        }

        [Fact]
        public void OpeningACaseWhoseDocumentHasTwoFilesAsksForTheFile()
        {
            string[] arrFiles = { Path.Combine(ThoriumFixture.SettingsFolder, "case1.png"), Path.Combine(ThoriumFixture.SettingsFolder, "case2.png") };
            // Two images of different shapes, 200 by 100 and 100 by 200, make the displayed page
            // show which file was chosen.
            using (Bitmap bmpWide = new Bitmap(200, 100))
                bmpWide.Save(arrFiles[0], ImageFormat.Png);
            using (Bitmap bmpTall = new Bitmap(100, 200))
                bmpTall.Save(arrFiles[1], ImageFormat.Png);
            ThoriumRunner.Run(task =>
            {
                frmMain objMain = LogIn();
                Document objDocument = new Document { DocumentName = "Two files" };
                objDocument.AddCustomDataEX(new CustomDataEX(1, "K800"));
                foreach (string strFile in arrFiles)
                    objDocument.AddFile(new FileInformation(strFile));
                objDocument.Save();
                AddCase("Two files case", objDocument.ID);
                string[] arrChoices = null;
                ThoriumRunner.Answer<FileToViewSelectionForm>(dialog =>
                {
                    ListView lstFiles = ThoriumRunner.Find<ListView>(dialog, "lstRows");
                    // The choices are sorted by name so the check does not depend on the list's
                    // order.
                    arrChoices = lstFiles.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(n => n).ToArray();
                    lstFiles.Items.Cast<ListViewItem>().Single(i => i.Text == "case2.png").Selected = true;
                    ClickOK(dialog);
                });
                DockWindowWFItemViewer objViewer = OpenCase(objMain, "Two files case");
                Assert.Equal(new[] { "case1.png", "case2.png" }, arrChoices);
                // A page of 100 by 200 shows that the viewer displays the file chosen in the
                // dialog, case2.png.
                Assert.Equal(new Size(100, 200), DocumentTests.PageSize(objViewer));
            });
        }
    }
}
