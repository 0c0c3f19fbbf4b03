/*
 * Runs queries from the main window against the fixture's data and reads back the document and
 * work-item result lists. The data is Invoice 1 (customer number K100, customer Acme, amount 120),
 * which Case 1 holds, and Invoice 2 (customer number Acme, customer Beta, amount 300). The tests
 * cover a plain text query, the column choice asked for when a value fits several columns,
 * advanced value and range queries, and a delete that must act on the document chosen in the view
 * being shown. The helpers find controls by name with ThoriumRunner.Find and poll results with
 * WaitFor, since the lists fill only after events are handled.
 */
using System.Linq;
using System.Windows.Forms;
using Platform.Core.Objects;
using Platform.Core.Tests;
using Platform.WinFormsUIControls.Controls;
using Thorium.Controls;
using Thorium.Forms;
using Xunit;

namespace Thorium.Tests
{
    [Collection("Thorium")]
    public class QueryTests
    {
        /// <summary>
        /// The shared fixture is accepted but not kept; the tests reach its data only through the
        /// running program.
        /// </summary>
        public QueryTests(ThoriumFixture fixture)
        {
        }

        /// <summary>
        /// Logs in as the fixture's shared user and returns the main window as soon as it exists,
        /// without waiting for it to be visible.
        /// </summary>
        internal static frmMain LogIn()
        {
            ThoriumRunner.LogIn(AuthenticationFixture.UserName, AuthenticationFixture.Password);
            frmMain objMain = null;
            ThoriumRunner.WaitFor(() => (objMain = ThoriumRunner.Window<frmMain>()) != null);
            return objMain;
        }

        private static string[] ResultDocuments(frmMain main)
        {
            ListBox objList = ThoriumRunner.Find<ListBox>(ThoriumRunner.Find<DocumentResultListControl>(main, "resultList1"), "lstResultListbox");
            // Each item is cast to Document and the names are sorted, so assertions do not depend
            // on display order. Any other item type would throw.
            return objList.Items.Cast<Document>().Select(d => d.DocumentName).OrderBy(n => n).ToArray();
        }

        /// <summary>
        /// The titles in the work-item result list, which shows only for users with the Worker module.
        /// </summary>
        private static string[] ResultWorkItems(frmMain main)
        {
            // The Visible assertion fails the calling test if the work-item list is hidden.
            WFItemResultListControl objControl = ThoriumRunner.Find<WFItemResultListControl>(main, "wfItemResultListControl1");
            Assert.True(objControl.Visible);
            // Each row's Tag holds its WFItem, and the titles stay in display order.
            return ThoriumRunner.Find<ListView>(objControl, "lstResultListbox").Items.Cast<ListViewItem>().Select(i => ((WFItem)i.Tag).ItemTitle).ToArray();
        }

        internal static void StandardQuery(frmMain main, string strText)
        {
            // Unlike Find, this filters the recursive search by type and then requires exactly one
            // QueryControl with that name.
            QueryControl objQuery = main.Controls.Find("queryControl1", true).OfType<QueryControl>().Single();
            ThoriumRunner.Find<TextBox>(objQuery, "txtQueryString").Text = strText;
            ThoriumRunner.Find<Button>(objQuery, "btnPerformQuery").PerformClick();
        }

        [Fact]
        public void AStandardQueryShowsTheDocumentsAndWorkItemsFound()
        {
            ThoriumRunner.Run(task =>
            {
                frmMain objMain = LogIn();
                // K100 is only Invoice 1's customer number, and Case 1 holds Invoice 1, so each
                // list should show one entry.
                StandardQuery(objMain, "K100");
                ThoriumRunner.WaitFor(() => ResultDocuments(objMain).Length > 0);
                Assert.Equal(new[] { "Invoice 1" }, ResultDocuments(objMain));
                Assert.Equal(new[] { "Case 1" }, ResultWorkItems(objMain));

                // The Folders view files the document under a folder named by its date added.
                DocumentResultListControl objResults = ThoriumRunner.Find<DocumentResultListControl>(objMain, "resultList1");
                ThoriumRunner.Find<ToolStrip>(objResults, "toolStripTopStrip").Items["btnFolders"].PerformClick();
                // There is one document, so there is a single folder node, whose text is that
                // document's date added as a short date.
                TreeNode objFolder = ThoriumRunner.Find<TreeView>(objResults, "trvDocumentsTree").Nodes.Cast<TreeNode>().Single();
                Document objDocument = (Document)((TreeNodeEX)objFolder.Nodes.Cast<TreeNode>().Single()).NodeObject;
                Assert.Equal("Invoice 1", objDocument.DocumentName);
                Assert.Equal(objDocument.DateAdded.ToShortDateString(), objFolder.Text);
            });
        }

        [Fact]
        public void AValueFoundInSeveralColumnsAsksForTheColumn()
        {
            ThoriumRunner.Run(task =>
            {
                frmMain objMain = LogIn();
                string[] arrColumns = null;
                // The dialog is modal and would block StandardQuery, so the answer is registered
                // first. Its timer acts once the dialog is visible.
                ThoriumRunner.Answer<CustomDataEXSelectionForm>(dialog =>
                {
                    ListView objColumns = ThoriumRunner.Find<ListView>(dialog, "lstRows");
                    // The first row is left out of the recorded names, which are sorted for the
                    // assertion.
                    arrColumns = objColumns.Items.Cast<ListViewItem>().Skip(1).Select(i => i.Text).OrderBy(t => t).ToArray();
                    // Choosing Customer limits the search to that column. Acme is the customer
                    // only of Invoice 1, since for Invoice 2 it is the customer number.
                    objColumns.Items.Cast<ListViewItem>().Single(i => i.Text == "Customer").Selected = true;
                    ThoriumRunner.Find<Button>(dialog, "btnOK").PerformClick();
                });
                StandardQuery(objMain, "Acme");
                ThoriumRunner.WaitFor(() => arrColumns != null && ResultDocuments(objMain).Length > 0);
                // Acme appears both as a customer (Invoice 1) and as a customer number (Invoice
                // 2), so both columns are offered.
                Assert.Equal(new[] { "Customer", "Customer number" }, arrColumns);
                Assert.Equal(new[] { "Invoice 1" }, ResultDocuments(objMain));
            });
        }

        [Fact]
        public void AnAdvancedQueryFindsAValueAndARange()
        {
            ThoriumRunner.Run(task =>
            {
                frmMain objMain = LogIn();
                ThoriumRunner.ClickMenu(objMain, "mnuViewAdvancedQuery");
                AdvancedQueryControl objQuery = null;
                ThoriumRunner.WaitFor(() => (objQuery = objMain.Controls.Find("advancedQueryControl1", true).OfType<AdvancedQueryControl>().SingleOrDefault()) != null && objQuery.Visible);

                // Only a Customer value of Beta is given, which matches Invoice 2 alone. No work
                // item holds Invoice 2, so the work-item list is empty.
                ThoriumRunner.Find<TextBox>(objQuery, "Customer_FROM").Text = "Beta";
                ThoriumRunner.Find<Button>(objQuery, "btnPerformQuery").PerformClick();
                ThoriumRunner.WaitFor(() => ResultDocuments(objMain).SequenceEqual(new[] { "Invoice 2" }));
                Assert.Empty(ResultWorkItems(objMain));

                // With the customer cleared, only the amount range applies: 120 lies within
                // 100–200 and 300 does not.
                ThoriumRunner.Find<TextBox>(objQuery, "Customer_FROM").Text = string.Empty;
                ThoriumRunner.Find<TextBox>(objQuery, "Amount_FROM").Text = "100";
                ThoriumRunner.Find<TextBox>(objQuery, "Amount_TO").Text = "200";
                ThoriumRunner.Find<Button>(objQuery, "btnPerformQuery").PerformClick();
                // SequenceEqual is used because the list still holds the previous result until the
                // new query's results arrive.
                ThoriumRunner.WaitFor(() => ResultDocuments(objMain).SequenceEqual(new[] { "Invoice 1" }));
                Assert.Equal(new[] { "Case 1" }, ResultWorkItems(objMain));
            });
        }

        [Fact]
        public void DeleteAsksAboutTheDocumentChosenInTheViewShown()
        {
            ThoriumRunner.Run(task =>
            {
                frmMain objMain = LogIn();
                ThoriumRunner.ClickMenu(objMain, "mnuViewAdvancedQuery");
                AdvancedQueryControl objQuery = null;
                ThoriumRunner.WaitFor(() => (objQuery = objMain.Controls.Find("advancedQueryControl1", true).OfType<AdvancedQueryControl>().SingleOrDefault()) != null && objQuery.Visible);
                ThoriumRunner.Find<TextBox>(objQuery, "Amount_FROM").Text = "100";
                // The range 100–400 covers 120 and 300, so both invoices are found.
                ThoriumRunner.Find<TextBox>(objQuery, "Amount_TO").Text = "400";
                ThoriumRunner.Find<Button>(objQuery, "btnPerformQuery").PerformClick();
                ThoriumRunner.WaitFor(() => ResultDocuments(objMain).Length == 2);

                // Invoice 2 is chosen in the list, then the folder tree is shown again and Invoice 1 chosen there.
                DocumentResultListControl objResults = ThoriumRunner.Find<DocumentResultListControl>(objMain, "resultList1");
                ToolStrip objStrip = ThoriumRunner.Find<ToolStrip>(objResults, "toolStripTopStrip");
                objStrip.Items["btnFolders"].PerformClick();
                ListBox objList = ThoriumRunner.Find<ListBox>(objResults, "lstResultListbox");
                objList.SelectedItem = objList.Items.Cast<Document>().Single(d => d.DocumentName == "Invoice 2");
                objStrip.Items["btnFolders"].PerformClick();
                TreeView objTree = ThoriumRunner.Find<TreeView>(objResults, "trvDocumentsTree");
                // Document nodes sit under the folder nodes, so the children are flattened before
                // Invoice 1 is picked.
                objTree.SelectedNode = objTree.Nodes.Cast<TreeNode>().SelectMany(f => f.Nodes.Cast<TreeNode>())
                    .Single(n => ((Document)((TreeNodeEX)n).NodeObject).DocumentName == "Invoice 1");

                string strQuestion = null;
                // The confirmation is modal, so it is answered by a timer registered before the
                // delete click. Cancel keeps both invoices for later tests.
                ThoriumRunner.Answer<NotificationForm>(question =>
                {
                    strQuestion = ThoriumRunner.Find<Label>(question, "lblMessage").Text;
                    ThoriumRunner.Find<Button>(question, "btnCancel").PerformClick();
                });
                objStrip.Items["btnDelete"].PerformClick();
                ThoriumRunner.WaitFor(() => strQuestion != null);
                // The question must name Invoice 1, chosen in the tree being shown, and not
                // Invoice 2, chosen in the hidden list.
                Assert.Contains("Invoice 1", strQuestion);
            });
        }
    }
}
