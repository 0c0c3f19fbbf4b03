/*
 * End-to-end tests that drive Thorium's main window for the document jobs. Each test logs in
 * through QueryTests, stores its documents either through the Document API or through the UI, and
 * then checks the results list, the viewer's page counter and page size, or the history list.
 * Handlers for forms and common dialogs are always registered before the click that shows them,
 * and what they see is asserted only after that click returns. Every test uses its own customer
 * number, from K300 to K305, so Find can rely on exactly one match. All page images are written
 * into one temporary folder shared by the whole run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Platform.Core.Imaging;
using Platform.Core.Objects;
using Platform.Core.Presenter;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.Core.UIResources;
using Platform.WinFormsUIControls.Controls.ViewerControl;
using Thorium.Controls;
using Thorium.DockContents;
using Thorium.Forms;
using Xunit;

namespace Thorium.Tests
{
    /// <summary>
    /// The document jobs: add, open with the file choice, page, change the properties, print and scan.
    /// The column IDs are the fixture's: 1 customer number, 2 customer, 3 amount.
    /// </summary>
    [Collection("Thorium")]
    public class DocumentTests
    {
        /// <summary>
        /// Static, so every test in the run shares one folder. The GUID in "N" format is 32 hex
        /// digits without hyphens, which keeps each run apart from folders left by earlier runs.
        /// </summary>
        private static readonly string s_strFolder = Path.Combine(Path.GetTempPath(), "thoriumdocs" + Guid.NewGuid().ToString("N"));

        public DocumentTests(ThoriumFixture fixture)
        {
            // CreateDirectory does nothing when the folder already exists, so each test instance's
            // constructor can call it safely.
            Directory.CreateDirectory(s_strFolder);
        }

        #region Input and helpers
        /// <summary>
        /// A page image of the given size with a black bar, saved as PNG.
        /// </summary>
        private static Bitmap Page(int width, int height)
        {
            // The caller owns the returned bitmap and must dispose it.
            Bitmap bmpPage = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bmpPage))
            {
                g.Clear(Color.White);
                // The bar is half the page wide and 20 pixels high, placed at (10,10). A 400 x 300
                // page, for example, gets a 200 x 20 bar, so the pages are not blank.
                g.FillRectangle(Brushes.Black, 10, 10, width / 2, 20);
            }
            return bmpPage;
        }

        private static string PngFile(string strName, int width, int height)
        {
            string strFile = Path.Combine(s_strFolder, strName);
            // The bitmap is only needed until it has been saved, so it is disposed here and only
            // the path is returned.
            using (Bitmap bmpPage = Page(width, height))
                bmpPage.Save(strFile, ImageFormat.Png);
            return strFile;
        }

        /// <summary>
        /// A TIFF of two pages, 400 x 300 and then 300 x 400.
        /// </summary>
        private static string TwoPageTiff(string strName)
        {
            string strFile = Path.Combine(s_strFolder, strName);
            // The page order in the list is the order in the file, so the viewer tests expect 400
            // x 300 on page 1. CCITT Group 4 is a black-and-white encoding, which suits these
            // white pages with a black bar.
            TiffManager.JoinTiffImages(new List<Image> { Page(400, 300), Page(300, 400) }, strFile, EncoderValue.CompressionCCITT4);
            return strFile;
        }

        /// <summary>
        /// Stores a document with the given customer number and files, as Thorium's client does.
        /// </summary>
        private static void AddDocument(string strCustomerNo, string strAmount, params string[] arrFiles)
        {
            Document doc = new Document();
            // Only columns 1 and 3 are set. The Customer column stays empty, so the history test
            // can add it through the UI.
            doc.AddCustomDataEX(new CustomDataEX(1, strCustomerNo));
            doc.AddCustomDataEX(new CustomDataEX(3, strAmount));
            foreach (string strFile in arrFiles)
                doc.AddFile(new FileInformation(strFile));
            doc.Save();
        }

        private static ListBox ResultList(frmMain main)
        {
            // The list box is looked up inside the result list control, not directly on the main
            // form.
            return ThoriumRunner.Find<ListBox>(ThoriumRunner.Find<DocumentResultListControl>(main, "resultList1"), "lstResultListbox");
        }

        /// <summary>
        /// Queries the customer number and waits for its one document.
        /// </summary>
        private static Document Find(frmMain main, string strCustomerNo)
        {
            QueryTests.StandardQuery(main, strCustomerNo);
            Document doc = null;
            // The lambda assigns doc as a side effect, so when WaitFor's condition holds, doc
            // already holds the match. Any custom data value may match, not only column 1.
            // SingleOrDefault throws if two listed documents carry the value, which is why each
            // test uses a distinct number.
            ThoriumRunner.WaitFor(() => (doc = ResultList(main).Items.Cast<Document>().SingleOrDefault(d => d.CustomDataEXs.Any(c => c.Value == strCustomerNo))) != null);
            return doc;
        }

        private static void DoubleClick(Control control)
        {
            // OnDoubleClick is protected on Control, so reflection calls it to raise the
            // DoubleClick event without any mouse input. DoEvents then pumps the messages that the
            // handlers queued.
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        /// <summary>
        /// Opens the document found by the customer number with a double click in the results.
        /// </summary>
        private static DockWindowDocumentViewer Open(MainTask task, frmMain main, string strCustomerNo)
        {
            ListBox lstResults = ResultList(main);
            // The selection is the very object taken from the list's Items, so the list can select
            // it by reference.
            lstResults.SelectedItem = Find(main, strCustomerNo);
            DoubleClick(lstResults);
            // The viewer is fetched by its view name from the navigator once the double click has
            // opened it.
            return (DockWindowDocumentViewer)task.Navigator.ViewsManager.GetView("DocumentView");
        }

        /// <summary>
        /// The viewer's page counter and the size of the page it shows.
        /// </summary>
        private static string PageOfPage(DockWindowDocumentViewer viewer)
        {
            // OfType also returns subclasses of ToolStripLabel, so the exact-type check keeps only
            // plain labels. Single asserts that the page counter is the only one.
            return ViewerToolStrip(viewer).Items.OfType<ToolStripLabel>().Single(i => i.GetType() == typeof(ToolStripLabel)).Text;
        }

        internal static Size PageSize(Control viewer)
        {
            // Single checks that the viewer holds exactly one PictureBox at any depth. Its image's
            // pixel size identifies the shown page, for example 400 x 300 for page 1 of
            // TwoPageTiff.
            return Descendants(ThoriumRunner.Find<Viewer>(viewer, "viewer1")).OfType<PictureBox>().Single().Image.Size;
        }

        private static ToolStrip ViewerToolStrip(DockWindowDocumentViewer viewer)
        {
            return ThoriumRunner.Find<Viewer>(viewer, "viewer1").Controls.OfType<ToolStrip>().Single();
        }

        private static IEnumerable<Control> Descendants(Control parent)
        {
            // Depth-first pre-order: each child is yielded before its whole subtree.
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in Descendants(child))
                    yield return grandChild;
            }
        }

        private static string[] History(DockWindowDocumentViewer viewer)
        {
            // The third column of each history row holds the message text that the tests compare
            // against formatted resource strings.
            return ThoriumRunner.Find<ListView>(viewer, "lstHistory").Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text).ToArray();
        }

        /// <summary>
        /// Answers the next of Mono's own modal dialogs (file, print) once it is shown.
        /// </summary>
        private static void AnswerCommonDialog(Action<Form> answer)
        {
            // A Windows Forms timer ticks on the UI thread. The polling therefore keeps running
            // while the modal dialog's message loop runs, and every 100 ms it checks whether the
            // dialog has appeared.
            System.Windows.Forms.Timer objTimer = new System.Windows.Forms.Timer { Interval = 100 };
            objTimer.Tick += delegate
            {
                // A form is taken as the dialog when it is visible and its type comes from the
                // Windows Forms assembly itself, which leaves out all of Thorium's forms. The
                // print preview is skipped because ThoriumRunner.Answer handles it in the print
                // test.
                Form objForm = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Assembly == typeof(Form).Assembly && !(f is PrintPreviewDialog));
                if (objForm == null)
                    return;
                // Disposing the timer before answering means the handler runs once only, even if
                // the dialog stays open for a while.
                objTimer.Dispose();
                answer(objForm);
            };
            objTimer.Start();
        }

        #endregion

        [Fact]
        public void ANewDocumentWithTwoFilesIsStoredAndFound()
        {
            ThoriumRunner.Run(task =>
            {
                frmMain objMain = QueryTests.LogIn();
                // One single-page PNG and one two-page TIFF, so the document holds files of both
                // kinds.
                List<string> lstFiles = new List<string> { PngFile("new1.png", 300, 200), TwoPageTiff("new2.tif") };
                Rectangle[] arrOverlaps = null;
                Control[] arrOutside = null;
                ThoriumRunner.Answer<AddNewDocumentForm>(form =>
                {
                    Control objPanel = ThoriumRunner.Find<Control>(form, "xpGradientPanel1");
                    Control[] arrButtons = { ThoriumRunner.Find<Control>(form, "btnOK"), ThoriumRunner.Find<Control>(form, "btnCancel") };
                    // Layout check: any control in the panel whose bottom lies below the panel's
                    // client area would be cut off.
                    arrOutside = objPanel.Controls.Cast<Control>().Where(c => c.Bottom > objPanel.ClientSize.Height).ToArray();
                    // A second layout check collects every other control whose bounds intersect
                    // the OK or Cancel button. Both arrays are filled inside the answer because
                    // the form exists only while it is shown.
                    arrOverlaps = objPanel.Controls.Cast<Control>().Except(arrButtons)
                        .Where(c => arrButtons.Any(b => b.Bounds.IntersectsWith(c.Bounds))).Select(c => c.Bounds).ToArray();
                    ThoriumRunner.Find<TextBox>(form, "CustomerNo").Text = "K300";
                    ThoriumRunner.Find<TextBox>(form, "Amount").Text = "75";
                    ((IAddNewDocumentView)form).DocumentFiles = lstFiles;
                    // The single multiline text box in the panel is taken as the note field, as
                    // the later check on doc.Notes expects.
                    objPanel.Controls.OfType<TextBox>().Single(t => t.Multiline).Text = "Two files";
                    ThoriumRunner.Find<Button>(form, "btnOK").PerformClick();
                });
                ThoriumRunner.ClickMenu(objMain, "mnuFileNewDocument");

                Assert.Empty(arrOutside);
                Assert.Empty(arrOverlaps);
                Document doc = Find(objMain, "K300");
                // Sorting by name makes the check independent of the order in which the files were
                // stored.
                Assert.Equal(new[] { "new1.png", "new2.tif" }, doc.Files.Select(f => f.FileName).OrderBy(n => n));
                Assert.Equal("Two files", doc.Notes.Single().NoteText);
            });
        }

        [Fact]
        public void OpeningADocumentAsksForTheFileAndPagesThroughATiff()
        {
            ThoriumRunner.Run(task =>
            {
                frmMain objMain = QueryTests.LogIn();
                AddDocument("K301", "1", PngFile("open1.png", 200, 200), TwoPageTiff("open2.tif"));
                string[] arrChoices = null;
                ThoriumRunner.Answer<FileToViewSelectionForm>(dialog =>
                {
                    ListView lstFiles = ThoriumRunner.Find<ListView>(dialog, "lstRows");
                    arrChoices = lstFiles.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                    // The TIFF is chosen so the viewer has two pages to move through. arrChoices,
                    // read first, proves that both files were offered.
                    lstFiles.Items.Cast<ListViewItem>().Single(i => i.Text == "open2.tif").Selected = true;
                    ThoriumRunner.Find<Button>(dialog, "btnOK").PerformClick();
                });
                DockWindowDocumentViewer objViewer = Open(task, objMain, "K301");

                Assert.Equal(new[] { "open1.png", "open2.tif" }, arrChoices.OrderBy(n => n));
                // The expected counter is built from the same resource format as the viewer's,
                // with 1 of 2.
                Assert.Equal(string.Format(UIStringResources.Viewer_PageOfPageText, 1, 2), PageOfPage(objViewer));
                Assert.Equal(new Size(400, 300), PageSize(objViewer));
                // The next-page button is found by its tooltip, because its name is not used here.
                ViewerToolStrip(objViewer).Items.Cast<ToolStripItem>().Single(i => i.ToolTipText == UIStringResources.Viewer_NextPageText).PerformClick();
                Assert.Equal(string.Format(UIStringResources.Viewer_PageOfPageText, 2, 2), PageOfPage(objViewer));
                // Page 2 of the TIFF is 300 x 400, so the size change shows that the viewer
                // actually moved on.
                Assert.Equal(new Size(300, 400), PageSize(objViewer));
            });
        }

        [Fact]
        public void ChangesToTheCustomDataNotesAndFilesShowInTheHistory()
        {
            ThoriumRunner.Run(task =>
            {
                frmMain objMain = QueryTests.LogIn();
                AddDocument("K302", "7302", PngFile("props1.png", 200, 200));
                // K305 shares the amount 7302 but has no files, so the cross-reference at the end
                // must return exactly two documents.
                AddDocument("K305", "7302");
                DockWindowDocumentViewer objViewer = Open(task, objMain, "K302");

                // custom data: add a customer, then change it in the value's editor
                CustomDataEXControl objCustomData = ThoriumRunner.Find<CustomDataEXControl>(objViewer, "customDataEXControl1");
                ThoriumRunner.Answer<AddEditCustomDataEXForm>(form =>
                {
                    ComboBox cboColumn = ThoriumRunner.Find<ComboBox>(form, "cboColumn");
                    // The column is picked by its name from the combo's CustomDataEXInfo items,
                    // not by its position.
                    cboColumn.SelectedItem = cboColumn.Items.Cast<CustomDataEXInfo>().Single(c => c.ColumnName == "Customer");
                    ThoriumRunner.Find<TextBox>(form, "txtValue").Text = "Delta";
                    ThoriumRunner.Find<Button>(form, "btnOK").PerformClick();
                });
                ThoriumRunner.Find<ToolStrip>(objCustomData, "toolStripTopStrip").Items["btnAdd"].PerformClick();
                ThoriumRunner.WaitFor(() => History(objViewer).Contains(string.Format(UIStringResources.CustomDataAdded, "Customer", "Delta")));

                DataGridView dgvCustomData = ThoriumRunner.Find<DataGridView>(objCustomData, "dgvCustomItems");
                // Finds a grid row through the CustomDataEX kept in its Tag, by its column label.
                // Single asserts that the label appears once.
                Func<string, DataGridViewRow> row = strLabel => dgvCustomData.Rows.Cast<DataGridViewRow>().Single(r => ((CustomDataEX)r.Tag).ColumnLabel == strLabel);
                // Only the value is changed, because the editor is expected to open with the row's
                // column already set.
                ThoriumRunner.Answer<AddEditCustomDataEXForm>(form =>
                {
                    ThoriumRunner.Find<TextBox>(form, "txtValue").Text = "Epsilon";
                    ThoriumRunner.Find<Button>(form, "btnOK").PerformClick();
                });
                // The current cell is the value cell (index 1). A double click there opens the
                // editor, whereas the name cell (index 0) is used for the cross-reference below.
                dgvCustomData.CurrentCell = row("Customer").Cells[1];
                DoubleClick(dgvCustomData);
                ThoriumRunner.WaitFor(() => History(objViewer).Contains(string.Format(UIStringResources.CustomDataChanged, "Customer", "Delta", "Epsilon")));

                // notes: add, change, delete
                NotesControl objNotes = ThoriumRunner.Find<NotesControl>(objViewer, "documentNotesControl1");
                ListView lstNotes = ThoriumRunner.Find<ListView>(objNotes, "lstNotes");
                ThoriumRunner.Find<TextBox>(objNotes, "txtNote").Text = "First note";
                ThoriumRunner.Find<Button>(objNotes, "btnAdd").PerformClick();
                // Waiting for both the list count and the history entry makes sure the add has
                // been stored, not only shown.
                ThoriumRunner.WaitFor(() => lstNotes.Items.Count == 1 && History(objViewer).Contains(UIStringResources.NoteAdded));
                lstNotes.Items[0].Selected = true;
                ThoriumRunner.Find<TextBox>(objNotes, "txtNote").Text = "Second note";
                ThoriumRunner.Find<Button>(objNotes, "btnOK").PerformClick();
                // The expected message puts a newline before each note, and one after the old
                // note, as the format arguments show.
                string strChanged = string.Format(UIStringResources.NoteChanged, Environment.NewLine + "First note" + Environment.NewLine, Environment.NewLine + "Second note");
                ThoriumRunner.WaitFor(() => History(objViewer).Contains(strChanged));
                // The note is selected again before delete, so that btnDelete acts on it.
                lstNotes.Items[0].Selected = true;
                ThoriumRunner.Find<Button>(objNotes, "btnDelete").PerformClick();
                ThoriumRunner.WaitFor(() => lstNotes.Items.Count == 0 && History(objViewer).Contains(string.Format(UIStringResources.NoteRemoved, Environment.NewLine + "Second note")));

                // files: add one through the file dialog, then delete it after the question
                FileInfoControl objFiles = ThoriumRunner.Find<FileInfoControl>(objViewer, "fileInfoControl1");
                ListView lstFiles = ThoriumRunner.Find<ListView>(objFiles, "lstFiles");
                string strAdded = PngFile("props2.png", 100, 100);
                AnswerCommonDialog(dialog =>
                {
                    // The only combo box with DropDown style is taken as the dialog's editable
                    // file name box. The full path is typed in, so no folder needs browsing.
                    Descendants(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = strAdded;
                    ((Button)dialog.AcceptButton).PerformClick();
                });
                ThoriumRunner.Find<Button>(objFiles, "btnAdd").PerformClick();
                ThoriumRunner.WaitFor(() => lstFiles.Items.Count == 2 && History(objViewer).Contains(string.Format(UIStringResources.FileAdded, "props2.png")));
                // The answer for the question is registered before btnDelete, which shows the
                // NotificationForm. OK confirms the removal.
                ThoriumRunner.Answer<NotificationForm>(form => ThoriumRunner.Find<Button>(form, "btnOK").PerformClick());
                lstFiles.Items.Cast<ListViewItem>().Single(i => i.Text == "props2.png").Selected = true;
                ThoriumRunner.Find<Button>(objFiles, "btnDelete").PerformClick();
                ThoriumRunner.WaitFor(() => lstFiles.Items.Count == 1 && History(objViewer).Contains(string.Format(UIStringResources.FileRemoved, "props2.png")));

                // cross-reference: a double click on the amount's name finds the documents with that amount
                dgvCustomData.CurrentCell = row("Amount").Cells[0];
                DoubleClick(dgvCustomData);
                ThoriumRunner.WaitFor(() => ResultList(objMain).Items.Count == 2);
                // Column 3 is the amount. Both listed documents, K302 and K305, carry 7302.
                Assert.Equal(new[] { "7302", "7302" }, ResultList(objMain).Items.Cast<Document>().Select(d => d.CustomDataEXs.Single(c => c.ColumnID == 3).Value));
            });
        }

        [Fact]
        public void PrintPreviewShowsThePagesAndPrintingWritesThemToAPdf()
        {
            ThoriumRunner.Run(task =>
            {
                frmMain objMain = QueryTests.LogIn();
                AddDocument("K303", "1", TwoPageTiff("print.tif"));
                DockWindowDocumentViewer objViewer = Open(task, objMain, "K303");
                // The viewer is activated before the File menu's print commands are used.
                objViewer.Activate();
                List<int> lstPages = new List<int>();
                ((IDocumentView)objViewer).PagePrinted += (sender, e) => lstPages.Add(e.CurrentPageNumber);

                ThoriumRunner.Answer<PrintPreviewDialog>(dialog =>
                {
                    // The preview is closed only once both pages have been rendered, so the later
                    // assertion sees 1 and 2.
                    ThoriumRunner.WaitFor(() => lstPages.Count >= 2);
                    dialog.Close();
                });
                ThoriumRunner.ClickMenu(objMain, "mnuFilePrintPreview");
                Assert.Equal(new[] { 1, 2 }, lstPages);

                // the PDF printer writes each job as a new PDF into ~/PDF
                string strPdfFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
                // Returns an empty array while the PDF folder does not exist yet.
                Func<string[]> pdfs = () => Directory.Exists(strPdfFolder) ? Directory.GetFiles(strPdfFolder, "*.pdf") : new string[0];
                // A snapshot taken before printing, so the job's output is the one file that is
                // new afterwards.
                string[] arrOldPdfs = pdfs();
                // The preview's pages are cleared, so the next check counts only the real print.
                lstPages.Clear();
                // The print dialog is answered with its accept button, which uses the default
                // printer.
                AnswerCommonDialog(dialog => ((Button)dialog.AcceptButton).PerformClick());
                ThoriumRunner.ClickMenu(objMain, "mnuFilePrintDocument");
                Assert.Equal(new[] { 1, 2 }, lstPages);
                string strPdf = null;
                // Waits until exactly one new PDF has appeared. SingleOrDefault would throw if two
                // did.
                ThoriumRunner.WaitFor(() => (strPdf = pdfs().Except(arrOldPdfs).SingleOrDefault()) != null);
                // ISO-8859-1 maps each byte to one character, so binary PDF content decodes
                // without error. "/Type /Page" followed by a character other than "s" counts the
                // page objects but not the "/Pages" tree node. Two matches means two pages. The
                // wait covers a file that is still being written.
                ThoriumRunner.WaitFor(() => Regex.Matches(Encoding.GetEncoding("ISO-8859-1").GetString(File.ReadAllBytes(strPdf)), @"/Type\s*/Page[^s]").Count == 2);
            });
        }

        [Fact]
        public void AScanOfTwoPagesIsStoredAsOneTwoPageFile()
        {
            ThoriumRunner.Run(task =>
            {
                frmMain objMain = QueryTests.LogIn();
                // Points the platform's data folder at the test folder. The two PNGs in its
                // scanner subfolder are the pages the assertions below expect the scan to deliver.
                Environment.SetEnvironmentVariable("PLATFORM_DATA", s_strFolder);
                Directory.CreateDirectory(Path.Combine(s_strFolder, "scanner"));
                using (Bitmap bmpPage = Page(400, 300))
                    bmpPage.Save(Path.Combine(s_strFolder, "scanner", "page1.png"), ImageFormat.Png);
                using (Bitmap bmpPage = Page(300, 400))
                    bmpPage.Save(Path.Combine(s_strFolder, "scanner", "page2.png"), ImageFormat.Png);

                ThoriumRunner.Answer<ScanDocumentForm>(form =>
                {
                    // Scan is clicked before the customer number is entered and OK is pressed, so
                    // the pages are already in place when the document is stored.
                    ThoriumRunner.Find<Button>(form, "btnScan").PerformClick();
                    ThoriumRunner.Find<TextBox>(form, "CustomerNo").Text = "K304";
                    ThoriumRunner.Find<Button>(form, "btnOK").PerformClick();
                });
                ThoriumRunner.ClickMenu(objMain, "mnuFileScanDocument");

                DockWindowDocumentViewer objViewer = Open(task, objMain, "K304");
                // Both scanned pages are in one file: the viewer counts 1 of 2 without any file
                // choice, and page 1 is the 400 x 300 image.
                Assert.Equal(string.Format(UIStringResources.Viewer_PageOfPageText, 1, 2), PageOfPage(objViewer));
                Assert.Equal(new Size(400, 300), PageSize(objViewer));
            });
        }
    }
}
