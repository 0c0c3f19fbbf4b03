/*
 * A user control that loads an image document from a file or from bytes and shows one page at a
 * time in a scrolling panel. The user can page, zoom, fit, rotate, flip, print and save it.
 * ViewDocument decodes the bytes through a MemoryStream that stays open with the image, counts the
 * frames, and calls ShowPage. ShowPage renders the current frame with its recorded transforms into
 * the picture box, then runs LayoutPage and UpdateToolbar. Zoom and fit state is shared by
 * SetZoom, SetFit and LayoutPage, and each page's rotate and flip steps are replayed whenever that
 * page is rendered, on screen or on paper. Printing uses one PrintDocument whose BeginPrint and
 * PrintPage handlers walk the page range set by Print or PrintPreviewDocument.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace Platform.WinFormsUIControls.Controls.ViewerControl
{
    /// <summary>
    /// Shows an image file (multi-page TIFF included) with a tool bar to page, zoom, fit, rotate, flip, print and save it.
    /// </summary>
    public class Viewer : UserControl
    {
        #region Enums
        /// <summary>
        /// None keeps m_dblZoom as set. Page, Width and Height make LayoutPage recompute it from
        /// the view size on every layout.
        /// </summary>
        private enum FitMode { None, Page, Width, Height }
        #endregion

        #region Members
        private readonly System.Windows.Forms.ToolStrip m_tspToolbar = new System.Windows.Forms.ToolStrip();
        private readonly ToolStripButton m_btnFirstPage = new ToolStripButton();
        private readonly ToolStripButton m_btnPreviousPage = new ToolStripButton();
        private readonly ToolStripLabel m_lblPageOfPage = new ToolStripLabel();
        private readonly ToolStripButton m_btnNextPage = new ToolStripButton();
        private readonly ToolStripButton m_btnLastPage = new ToolStripButton();
        private readonly ToolStripButton m_btnZoomIn = new ToolStripButton();
        private readonly ToolStripButton m_btnZoomOut = new ToolStripButton();
        private readonly ToolStripDropDownButton m_ddbZoomSpecial = new ToolStripDropDownButton();
        private readonly ToolStripSplitButton m_spbFitPage = new ToolStripSplitButton();
        private readonly ToolStripMenuItem m_mnuFitHeight = new ToolStripMenuItem();
        private readonly ToolStripMenuItem m_mnuFitWidth = new ToolStripMenuItem();
        private readonly ToolStripMenuItem m_mnuFitFullPage = new ToolStripMenuItem();
        private readonly ToolStripSplitButton m_spbRotate = new ToolStripSplitButton();
        private readonly ToolStripMenuItem m_mnuRotateLeft = new ToolStripMenuItem();
        private readonly ToolStripMenuItem m_mnuRotateRight = new ToolStripMenuItem();
        private readonly ToolStripSplitButton m_spbFlip = new ToolStripSplitButton();
        private readonly ToolStripMenuItem m_mnuFlipPage = new ToolStripMenuItem();
        private readonly ToolStripMenuItem m_mnuMirrorPage = new ToolStripMenuItem();
        private readonly ToolStripSplitButton m_spbPrint = new ToolStripSplitButton();
        private readonly ToolStripMenuItem m_mnuPrintPage = new ToolStripMenuItem();
        private readonly ToolStripMenuItem m_mnuPrintDocument = new ToolStripMenuItem();
        private readonly ToolStripMenuItem m_mnuPrintPreview = new ToolStripMenuItem();
        private readonly ToolStripMenuItem m_mnuPageSetup = new ToolStripMenuItem();
        private readonly ToolStripButton m_btnSaveDocument = new ToolStripButton();
        private readonly Panel m_pnlView = new Panel();
        private readonly PictureBox m_picPage = new PictureBox();
        private readonly Label m_lblMessage = new Label();
        private readonly PrintDocument m_objPrintDocument = new PrintDocument();

        /// <summary>
        /// Format string used by UpdateToolbar: {0} is the one-based current page and {1} the page
        /// count.
        /// </summary>
        private string m_strPageOfPageText = "{0} / {1}";
        /// <summary>
        /// These are the bytes as given. SaveDocument writes them unchanged, so rotations and flips
        /// never reach the saved file.
        /// </summary>
        private byte[] m_bytDocument = null;
        private string m_strFileName = string.Empty;
        /// <summary>
        /// Kept open for as long as m_imgDocument lives, because an image created by
        /// Image.FromStream needs its stream for its lifetime. CloseDocument disposes both.
        /// </summary>
        private MemoryStream m_stmDocument = null;
        private Image m_imgDocument = null;
        private int m_intPageCount = 0;
        /// <summary>
        /// Zero-based index of the page shown.
        /// </summary>
        private int m_intCurrentPage = 0;
        /// <summary>
        /// For each zero-based page, the rotate and flip steps in the order the user applied them.
        /// They are replayed on a fresh copy of the frame each time, and the decoded document
        /// itself is never changed.
        /// </summary>
        private readonly Dictionary<int, List<RotateFlipType>> m_dicPageTransforms = new Dictionary<int, List<RotateFlipType>>();
        /// <summary>
        /// Scale factor, where 1.0 means 100%. Fit modes overwrite it in LayoutPage.
        /// </summary>
        private double m_dblZoom = 1.0;
        private FitMode m_enmFitMode = FitMode.Page;
        /// <summary>
        /// Zero-based, inclusive range to print, and the next page to print. BeginPrint resets
        /// m_intPrintPage to m_intPrintFirst, so a preview and a later print each start at the
        /// first page of the range.
        /// </summary>
        private int m_intPrintFirst = 0;
        private int m_intPrintLast = 0;
        private int m_intPrintPage = 0;
        #endregion

        #region Events
        /// <summary>Raised before a page is printed.</summary>
        public event EventHandler<PagePrintEventArgs> PagePrinting;

        /// <summary>Raised after a page is printed.</summary>
        public event EventHandler<PagePrintEventArgs> PagePrinted;
        #endregion

        #region Constructor
        public Viewer()
        {
            m_spbFitPage.DropDownItems.AddRange(new ToolStripItem[] { m_mnuFitHeight, m_mnuFitWidth, m_mnuFitFullPage });
            m_spbRotate.DropDownItems.AddRange(new ToolStripItem[] { m_mnuRotateLeft, m_mnuRotateRight });
            m_spbFlip.DropDownItems.AddRange(new ToolStripItem[] { m_mnuFlipPage, m_mnuMirrorPage });
            m_spbPrint.DropDownItems.AddRange(new ToolStripItem[] { m_mnuPrintPage, m_mnuPrintDocument, m_mnuPrintPreview, m_mnuPageSetup });
            // Each menu item captures its own dblZoom, declared inside the loop body, so each item
            // applies its own percentage; for example, 150 gives 1.5.
            foreach (int intPercent in new int[] { 25, 50, 75, 100, 150, 200, 400 })
            {
                double dblZoom = intPercent / 100.0;
                m_ddbZoomSpecial.DropDownItems.Add(intPercent + "%", null, delegate { SetZoom(dblZoom); });
            }
            // The order of this array is the order of the items on the toolbar.
            m_tspToolbar.Items.AddRange(new ToolStripItem[] { m_btnFirstPage, m_btnPreviousPage, m_lblPageOfPage, m_btnNextPage, m_btnLastPage, new ToolStripSeparator(),
                m_btnZoomIn, m_btnZoomOut, m_ddbZoomSpecial, m_spbFitPage, new ToolStripSeparator(), m_spbRotate, m_spbFlip, new ToolStripSeparator(), m_spbPrint, m_btnSaveDocument });
            m_tspToolbar.Dock = DockStyle.Top;
            m_tspToolbar.GripStyle = ToolStripGripStyle.Hidden;
            m_btnFirstPage.Text = "|<";
            m_btnPreviousPage.Text = "<";
            m_btnNextPage.Text = ">";
            m_btnLastPage.Text = ">|";
            m_btnZoomIn.Text = "+";
            m_btnZoomOut.Text = "-";
            m_ddbZoomSpecial.Text = "Zoom";
            m_spbFitPage.Text = "Fit";
            m_spbRotate.Text = "Rotate";
            m_spbFlip.Text = "Flip";
            m_spbPrint.Text = "Print";
            m_btnSaveDocument.Text = "Save";

            m_btnFirstPage.Click += delegate { ShowPage(0); };
            // ShowPage ignores an out-of-range page, and UpdateToolbar also disables these buttons
            // at either end.
            m_btnPreviousPage.Click += delegate { ShowPage(m_intCurrentPage - 1); };
            m_btnNextPage.Click += delegate { ShowPage(m_intCurrentPage + 1); };
            m_btnLastPage.Click += delegate { ShowPage(m_intPageCount - 1); };
            // Each step scales by 1.25, for example 1.0 to 1.25 to 1.5625. SetZoom also leaves any
            // fit mode, so the next resize no longer refits.
            m_btnZoomIn.Click += delegate { SetZoom(m_dblZoom * 1.25); };
            m_btnZoomOut.Click += delegate { SetZoom(m_dblZoom / 1.25); };
            m_spbFitPage.ButtonClick += delegate { SetFit(FitMode.Page); };
            m_mnuFitFullPage.Click += delegate { SetFit(FitMode.Page); };
            m_mnuFitHeight.Click += delegate { SetFit(FitMode.Height); };
            m_mnuFitWidth.Click += delegate { SetFit(FitMode.Width); };
            // Rotate90FlipNone turns clockwise and Rotate270FlipNone counter-clockwise; the main
            // part of the split button rotates clockwise.
            m_spbRotate.ButtonClick += delegate { TransformPage(RotateFlipType.Rotate90FlipNone); };
            m_mnuRotateRight.Click += delegate { TransformPage(RotateFlipType.Rotate90FlipNone); };
            m_mnuRotateLeft.Click += delegate { TransformPage(RotateFlipType.Rotate270FlipNone); };
            // FlipY turns the page upside down and FlipX mirrors it left to right; the main part
            // of the split button flips vertically.
            m_spbFlip.ButtonClick += delegate { TransformPage(RotateFlipType.RotateNoneFlipY); };
            m_mnuFlipPage.Click += delegate { TransformPage(RotateFlipType.RotateNoneFlipY); };
            m_mnuMirrorPage.Click += delegate { TransformPage(RotateFlipType.RotateNoneFlipX); };
            m_spbPrint.ButtonClick += delegate { PrintDocument(); };
            m_mnuPrintDocument.Click += delegate { PrintDocument(); };
            m_mnuPrintPage.Click += delegate { PrintPage(); };
            m_mnuPrintPreview.Click += delegate { PrintPreviewDocument(); };
            m_mnuPageSetup.Click += delegate { PrintPageSetup(); };
            m_btnSaveDocument.Click += delegate { SaveDocument(); };

            m_pnlView.Dock = DockStyle.Fill;
            m_pnlView.AutoScroll = true;
            m_pnlView.BackColor = SystemColors.AppWorkspace;
            // Relaying out on resize keeps the fit modes tracking the view size and keeps a small
            // page centred.
            m_pnlView.Resize += delegate { LayoutPage(); };
            // StretchImage makes the bounds set in LayoutPage act as the zoom.
            m_picPage.SizeMode = PictureBoxSizeMode.StretchImage;
            m_picPage.BackColor = Color.White;
            m_lblMessage.Dock = DockStyle.Fill;
            m_lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            m_lblMessage.Visible = false;
            m_pnlView.Controls.Add(m_picPage);
            // The message label fills the panel and is shown only when the bytes could not be
            // decoded as an image.
            m_pnlView.Controls.Add(m_lblMessage);
            Controls.Add(m_pnlView);
            // The toolbar is added after the panel, so docking places it along the top first and
            // the Fill panel takes the remaining area.
            Controls.Add(m_tspToolbar);

            m_objPrintDocument.BeginPrint += delegate { m_intPrintPage = m_intPrintFirst; };
            m_objPrintDocument.PrintPage += PrintDocument_PrintPage;
            // With no document loaded, this disables the page buttons, the view and print items,
            // and Save.
            UpdateToolbar();
        }
        #endregion

        #region Text properties
        /// <summary>The page counter's format: {0} current page, {1} page count.</summary>
        public string PageOfPageText { get { return m_strPageOfPageText; } set { m_strPageOfPageText = value; UpdateToolbar(); } }
        public string NextPageText { get { return m_btnNextPage.ToolTipText; } set { m_btnNextPage.ToolTipText = value; } }
        public string PreviousPageText { get { return m_btnPreviousPage.ToolTipText; } set { m_btnPreviousPage.ToolTipText = value; } }
        public string FirstPageText { get { return m_btnFirstPage.ToolTipText; } set { m_btnFirstPage.ToolTipText = value; } }
        public string LastPageText { get { return m_btnLastPage.ToolTipText; } set { m_btnLastPage.ToolTipText = value; } }
        public string ZoomInText { get { return m_btnZoomIn.ToolTipText; } set { m_btnZoomIn.ToolTipText = value; } }
        public string ZoomOutText { get { return m_btnZoomOut.ToolTipText; } set { m_btnZoomOut.ToolTipText = value; } }
        public string ZoomSpecialText { get { return m_ddbZoomSpecial.Text; } set { m_ddbZoomSpecial.Text = value; } }
        public string FitPageText { get { return m_spbFitPage.Text; } set { m_spbFitPage.Text = value; } }
        public string FitHeightText { get { return m_mnuFitHeight.Text; } set { m_mnuFitHeight.Text = value; } }
        public string FitWidthText { get { return m_mnuFitWidth.Text; } set { m_mnuFitWidth.Text = value; } }
        public string FitFullPageText { get { return m_mnuFitFullPage.Text; } set { m_mnuFitFullPage.Text = value; } }
        public string RotateText { get { return m_spbRotate.Text; } set { m_spbRotate.Text = value; } }
        public string RotateLeftText { get { return m_mnuRotateLeft.Text; } set { m_mnuRotateLeft.Text = value; } }
        public string RotateRightText { get { return m_mnuRotateRight.Text; } set { m_mnuRotateRight.Text = value; } }
        /// <summary>
        /// Setting this also renames the Flip split button itself, unlike RotateText, which is set
        /// separately.
        /// </summary>
        public string FlipPageText { get { return m_mnuFlipPage.Text; } set { m_mnuFlipPage.Text = value; m_spbFlip.Text = value; } }
        public string MirrorPageText { get { return m_mnuMirrorPage.Text; } set { m_mnuMirrorPage.Text = value; } }
        public string PrintText { get { return m_spbPrint.Text; } set { m_spbPrint.Text = value; } }
        public string PrintPageText { get { return m_mnuPrintPage.Text; } set { m_mnuPrintPage.Text = value; } }
        public string PrintDocumentText { get { return m_mnuPrintDocument.Text; } set { m_mnuPrintDocument.Text = value; } }
        public string PrintPreviewText { get { return m_mnuPrintPreview.Text; } set { m_mnuPrintPreview.Text = value; } }
        public string PageSetupText { get { return m_mnuPageSetup.Text; } set { m_mnuPageSetup.Text = value; } }
        public string SaveDocumentText { get { return m_btnSaveDocument.Text; } set { m_btnSaveDocument.Text = value; } }
        #endregion

        #region Viewing
        /// <summary>
        /// Shows the document in a file.
        /// </summary>
        public void ViewDocument(string documentFile)
        {
            // File.ReadAllBytes loads the whole file into memory, and only the name part of the
            // path is kept as the suggested save name.
            ViewDocument(File.ReadAllBytes(documentFile), Path.GetFileName(documentFile));
        }

        /// <summary>
        /// Shows a document given as bytes; fileName is the name it is saved under.
        /// </summary>
        public void ViewDocument(byte[] documentBytes, string fileName)
        {
            // The previous image, stream and transforms are released before the new bytes are
            // stored.
            CloseDocument();
            // The bytes are stored even if decoding fails, so Save stays available for a file that
            // cannot be shown.
            m_bytDocument = documentBytes;
            m_strFileName = fileName ?? string.Empty;
            try
            {
                m_stmDocument = new MemoryStream(documentBytes);
                m_imgDocument = Image.FromStream(m_stmDocument);
                // Frames are counted along the image's first frame dimension, for example the
                // pages of a multi-page TIFF. An image that reports no dimensions counts as one
                // page.
                m_intPageCount = m_imgDocument.FrameDimensionsList.Length > 0 ? m_imgDocument.GetFrameCount(new FrameDimension(m_imgDocument.FrameDimensionsList[0])) : 1;
                m_lblMessage.Visible = false;
            }
            catch (ArgumentException)
            {
                m_imgDocument = null;
                m_intPageCount = 0;
                m_lblMessage.Text = m_strFileName;
                m_lblMessage.Visible = true;
            }
            // ShowPage runs even after a failure, so that it hides the picture box and refreshes
            // the toolbar.
            ShowPage(0);
        }

        private void CloseDocument()
        {
            // The displayed page is cleared before the decoded image and its stream are disposed.
            m_picPage.Image = null;
            if (m_imgDocument != null)
                m_imgDocument.Dispose();
            if (m_stmDocument != null)
                m_stmDocument.Dispose();
            m_imgDocument = null;
            m_stmDocument = null;
            // Transforms belong to one document and are dropped along with it.
            m_dicPageTransforms.Clear();
            m_intPageCount = 0;
            m_intCurrentPage = 0;
        }

        /// <summary>
        /// The given page (from 0) as a bitmap, turned as the user turned it.
        /// </summary>
        private Bitmap GetPageImage(int page)
        {
            // SelectActiveFrame switches the current frame of the shared document image. The new
            // Bitmap copies that frame, so transforms on it never touch the document.
            m_imgDocument.SelectActiveFrame(new FrameDimension(m_imgDocument.FrameDimensionsList[0]), page);
            Bitmap bmpPage = new Bitmap(m_imgDocument);
            List<RotateFlipType> lstTransforms;
            // Steps are replayed in order on the copy; for example, two Rotate90FlipNone steps
            // turn the page 180 degrees.
            if (m_dicPageTransforms.TryGetValue(page, out lstTransforms))
                foreach (RotateFlipType enmTransform in lstTransforms)
                    bmpPage.RotateFlip(enmTransform);
            return bmpPage;
        }

        private void ShowPage(int page)
        {
            // An out-of-range request, such as Previous on page 0, leaves the current page as it
            // is but still refreshes the layout and toolbar.
            if (m_imgDocument != null && page >= 0 && page < m_intPageCount)
            {
                m_intCurrentPage = page;
                // The old page bitmap is disposed only after the new one has been assigned, so the
                // picture box never holds a disposed image.
                Image imgOld = m_picPage.Image;
                m_picPage.Image = GetPageImage(page);
                if (imgOld != null)
                    imgOld.Dispose();
            }
            m_picPage.Visible = m_imgDocument != null;
            LayoutPage();
            UpdateToolbar();
        }

        /// <summary>
        /// The step is appended to the current page's list, and ShowPage then re-renders the page
        /// from the original frame.
        /// </summary>
        private void TransformPage(RotateFlipType transform)
        {
            if (m_imgDocument == null)
                return;
            if (!m_dicPageTransforms.ContainsKey(m_intCurrentPage))
                m_dicPageTransforms[m_intCurrentPage] = new List<RotateFlipType>();
            m_dicPageTransforms[m_intCurrentPage].Add(transform);
            ShowPage(m_intCurrentPage);
        }

        private void SetZoom(double zoom)
        {
            m_enmFitMode = FitMode.None;
            // Zoom is clamped to between 5% and 1600%; for example, zooming in from 15.0 gives
            // 18.75, which is stored as 16.0.
            m_dblZoom = Math.Max(0.05, Math.Min(16.0, zoom));
            LayoutPage();
        }

        private void SetFit(FitMode fitMode)
        {
            m_enmFitMode = fitMode;
            LayoutPage();
        }

        /// <summary>
        /// Sizes the page to the zoom (or the fit) and centres it when it is smaller than the view.
        /// </summary>
        private void LayoutPage()
        {
            Image imgPage = m_picPage.Image;
            if (imgPage == null)
                return;
            Size sizView = m_pnlView.ClientSize;
            // These are the scales at which the page exactly fits the view less a 4-pixel margin,
            // and Max keeps them positive in a tiny view. For example, an 800x1000 page in a
            // 404x504 view gives 0.5 for both.
            double dblWidth = Math.Max(1, sizView.Width - 4) / (double)imgPage.Width;
            double dblHeight = Math.Max(1, sizView.Height - 4) / (double)imgPage.Height;
            // Fit modes write their result into m_dblZoom, so a later zoom step starts from the
            // fitted scale.
            if (m_enmFitMode == FitMode.Page)
                m_dblZoom = Math.Min(dblWidth, dblHeight);
            else if (m_enmFitMode == FitMode.Width)
                m_dblZoom = dblWidth;
            else if (m_enmFitMode == FitMode.Height)
                m_dblZoom = dblHeight;
            // The page is never sized below 1x1 pixels.
            Size sizPage = new Size(Math.Max(1, (int)(imgPage.Width * m_dblZoom)), Math.Max(1, (int)(imgPage.Height * m_dblZoom)));
            Point ptScroll = m_pnlView.AutoScrollPosition;
            // A page smaller than the view is centred, and a larger one starts at 0.
            // AutoScrollPosition is negative once the panel is scrolled, so adding it keeps the
            // page at its scrolled place in client coordinates.
            m_picPage.Bounds = new Rectangle(Math.Max(0, (sizView.Width - sizPage.Width) / 2) + ptScroll.X, Math.Max(0, (sizView.Height - sizPage.Height) / 2) + ptScroll.Y, sizPage.Width, sizPage.Height);
        }

        private void UpdateToolbar()
        {
            // Shows 0 pages when nothing is loaded, otherwise the one-based page; for example,
            // index 2 of 5 pages with the default format gives "3 / 5".
            m_lblPageOfPage.Text = string.Format(m_strPageOfPageText, m_intPageCount == 0 ? 0 : m_intCurrentPage + 1, m_intPageCount);
            m_btnFirstPage.Enabled = m_btnPreviousPage.Enabled = m_intCurrentPage > 0;
            // With 0 or 1 pages, Next and Last stay disabled, because index 0 is not below a page
            // count minus one of -1 or 0.
            m_btnNextPage.Enabled = m_btnLastPage.Enabled = m_intCurrentPage < m_intPageCount - 1;
            foreach (ToolStripItem objItem in new ToolStripItem[] { m_btnZoomIn, m_btnZoomOut, m_ddbZoomSpecial, m_spbFitPage, m_spbRotate, m_spbFlip, m_spbPrint })
                objItem.Enabled = m_imgDocument != null;
            // Save depends on having bytes, not on a decoded image.
            m_btnSaveDocument.Enabled = m_bytDocument != null;
        }

        private void SaveDocument()
        {
            using (SaveFileDialog dlgSave = new SaveFileDialog())
            {
                // The suggested file name is the one stored by ViewDocument.
                dlgSave.FileName = m_strFileName;
                if (dlgSave.ShowDialog(this) == DialogResult.OK)
                    File.WriteAllBytes(dlgSave.FileName, m_bytDocument);
            }
        }
        #endregion

        #region Printing
        /// <summary>
        /// Prints all pages, after the print dialog.
        /// </summary>
        public void PrintDocument()
        {
            // Passes the zero-based, inclusive range 0 to count-1; Print returns at once when no
            // document is loaded.
            Print(0, m_intPageCount - 1);
        }

        /// <summary>
        /// Prints the page shown, after the print dialog.
        /// </summary>
        public void PrintPage()
        {
            // The range covers only the page shown.
            Print(m_intCurrentPage, m_intCurrentPage);
        }

        public void PrintPageSetup()
        {
            using (PageSetupDialog dlgSetup = new PageSetupDialog())
            {
                // Settings chosen here stay on the shared PrintDocument and apply to later prints
                // and previews.
                dlgSetup.Document = m_objPrintDocument;
                dlgSetup.ShowDialog(this);
            }
        }

        public void PrintPreviewDocument()
        {
            if (m_imgDocument == null)
                return;
            // The preview always covers every page.
            m_intPrintFirst = 0;
            m_intPrintLast = m_intPageCount - 1;
            PrintController objController = m_objPrintDocument.PrintController;
            using (PrintPreviewDialog dlgPreview = new PrintPreviewDialog())
            {
                dlgPreview.Document = m_objPrintDocument;
                dlgPreview.ShowDialog(this);
            }
            // Mono's preview leaves its own print controller on the document; printing needs the printer's again.
            m_objPrintDocument.PrintController = objController;
        }

        private void Print(int firstPage, int lastPage)
        {
            if (m_imgDocument == null)
                return;
            using (PrintDialog dlgPrint = new PrintDialog())
            {
                dlgPrint.Document = m_objPrintDocument;
                dlgPrint.AllowSomePages = true;
                // Pre-fills the dialog's range with the requested pages, converted to one-based
                // numbers.
                m_objPrintDocument.PrinterSettings.FromPage = firstPage + 1;
                m_objPrintDocument.PrinterSettings.ToPage = lastPage + 1;
                if (dlgPrint.ShowDialog(this) != DialogResult.OK)
                    return;
                // Only a Pages choice replaces the requested range, which is then clamped to the
                // document; for example, 0-99 on a 5-page document becomes indexes 0 to 4. Any
                // other choice prints the requested range as passed in.
                if (m_objPrintDocument.PrinterSettings.PrintRange == PrintRange.SomePages)
                {
                    firstPage = Math.Max(0, m_objPrintDocument.PrinterSettings.FromPage - 1);
                    lastPage = Math.Min(m_intPageCount - 1, m_objPrintDocument.PrinterSettings.ToPage - 1);
                }
            }
            // Stored for the BeginPrint and PrintPage handlers, which run during Print.
            m_intPrintFirst = firstPage;
            m_intPrintLast = lastPage;
            m_objPrintDocument.DocumentName = m_strFileName;
            // Print raises BeginPrint, then PrintPage once per page until HasMorePages is false.
            m_objPrintDocument.Print();
        }

        /// <summary>
        /// Prints one page fitted into the margins, between PagePrinting and PagePrinted.
        /// </summary>
        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Page numbers in the event args are one-based. Handlers receive the graphics and
            // bounds of the page and can set Cancel.
            PagePrintEventArgs objArgs = new PagePrintEventArgs(e.Graphics, e.MarginBounds, e.PageBounds, e.PageSettings, m_intPrintPage + 1, m_intPageCount);
            if (PagePrinting != null)
                PagePrinting(this, objArgs);
            if (!objArgs.Cancel)
            {
                using (Bitmap bmpPage = GetPageImage(m_intPrintPage))
                {
                    Rectangle rctMargins = e.MarginBounds;
                    // A uniform scale fits the whole page inside the margins. For example, a
                    // 1000x2000 bitmap in 500x500 margins scales by 0.25 to 250x500, centred
                    // horizontally and placed at the top margin.
                    double dblScale = Math.Min(rctMargins.Width / (double)bmpPage.Width, rctMargins.Height / (double)bmpPage.Height);
                    Size sizPage = new Size((int)(bmpPage.Width * dblScale), (int)(bmpPage.Height * dblScale));
                    e.Graphics.DrawImage(bmpPage, new Rectangle(rctMargins.X + (rctMargins.Width - sizPage.Width) / 2, rctMargins.Y, sizPage.Width, sizPage.Height));
                }
                if (PagePrinted != null)
                    PagePrinted(this, objArgs);
            }
            // A Cancel set by either handler cancels the print job and ends the page loop.
            e.Cancel = objArgs.Cancel;
            // The counter advances even for a cancelled page. More pages follow while it stays
            // within the inclusive last index.
            m_intPrintPage++;
            e.HasMorePages = !e.Cancel && m_intPrintPage <= m_intPrintLast;
        }
        #endregion
    }
}
