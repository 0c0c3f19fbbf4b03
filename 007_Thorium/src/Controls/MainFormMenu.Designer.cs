namespace Thorium.Controls
{
    partial class MainFormMenu
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileNewWFItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileNewDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileNewEnvelope = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator0 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileScanDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileOpenEnvelope = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSaveEnvelope = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFilePrint = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFilePrintDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFilePrintPageSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFilePrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEditCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEditSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsCustomize = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuView = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewAdvancedQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewWFItemList = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewDocumentViewer = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWindowClose = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWindowCloseAllOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuWindowLockWindowLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWindowResetWindowLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpContents = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpIndex = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.SuspendLayout();
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileNewWFItem,
            this.mnuFileNewDocument,
            this.mnuFileNewEnvelope,
            this.toolStripSeparator0,
            this.mnuFileScanDocument,
            this.toolStripSeparator,
            this.mnuFileOpenEnvelope,
            this.mnuFileSaveEnvelope,
            this.toolStripSeparator1,
            this.mnuFilePrint,
            this.mnuFilePrintDocument,
            this.mnuFilePrintPageSetup,
            this.mnuFilePrintPreview,
            this.toolStripSeparator2,
            this.mnuFileExit});
            this.mnuFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Padding = new System.Windows.Forms.Padding(5);
            this.mnuFile.Size = new System.Drawing.Size(40, 16);
            this.mnuFile.Text = "&File";
            // 
            // mnuFileNewWFItem
            // 
            this.mnuFileNewWFItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuFileNewWFItem.Name = "mnuFileNewWFItem";
            this.mnuFileNewWFItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W;
            this.mnuFileNewWFItem.Size = new System.Drawing.Size(246, 22);
            this.mnuFileNewWFItem.Text = "&New Workflow Item...";
            // 
            // mnuFileNewDocument
            // 
            this.mnuFileNewDocument.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuFileNewDocument.Name = "mnuFileNewDocument";
            this.mnuFileNewDocument.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N;
            this.mnuFileNewDocument.Size = new System.Drawing.Size(246, 22);
            this.mnuFileNewDocument.Text = "New &Document...";
            // 
            // mnuFileNewEnvelope
            // 
            this.mnuFileNewEnvelope.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuFileNewEnvelope.Name = "mnuFileNewEnvelope";
            this.mnuFileNewEnvelope.Size = new System.Drawing.Size(246, 22);
            this.mnuFileNewEnvelope.Text = "New &Envelope...";
            // 
            // toolStripSeparator0
            // 
            this.toolStripSeparator0.Name = "toolStripSeparator0";
            this.toolStripSeparator0.Size = new System.Drawing.Size(243, 6);
            // 
            // mnuFileScanDocument
            // 
            this.mnuFileScanDocument.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuFileScanDocument.Name = "mnuFileScanDocument";
            this.mnuFileScanDocument.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G;
            this.mnuFileScanDocument.Size = new System.Drawing.Size(246, 22);
            this.mnuFileScanDocument.Text = "Scan Document...";
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(243, 6);
            // 
            // mnuFileOpenEnvelope
            // 
            this.mnuFileOpenEnvelope.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuFileOpenEnvelope.Name = "mnuFileOpenEnvelope";
            this.mnuFileOpenEnvelope.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
            this.mnuFileOpenEnvelope.Size = new System.Drawing.Size(246, 22);
            this.mnuFileOpenEnvelope.Text = "&Open Envelope";
            // 
            // mnuFileSaveEnvelope
            // 
            this.mnuFileSaveEnvelope.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuFileSaveEnvelope.Name = "mnuFileSaveEnvelope";
            this.mnuFileSaveEnvelope.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
            this.mnuFileSaveEnvelope.Size = new System.Drawing.Size(246, 22);
            this.mnuFileSaveEnvelope.Text = "&Save Envelope";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(243, 6);
            // 
            // mnuFilePrint
            // 
            this.mnuFilePrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuFilePrint.Name = "mnuFilePrint";
            this.mnuFilePrint.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P;
            this.mnuFilePrint.Size = new System.Drawing.Size(246, 22);
            this.mnuFilePrint.Text = "&Print";
            // 
            // mnuFilePrintDocument
            // 
            this.mnuFilePrintDocument.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuFilePrintDocument.Name = "mnuFilePrintDocument";
            this.mnuFilePrintDocument.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D;
            this.mnuFilePrintDocument.Size = new System.Drawing.Size(246, 22);
            this.mnuFilePrintDocument.Text = "Print &Document...";
            // 
            // mnuFilePrintPageSetup
            // 
            this.mnuFilePrintPageSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuFilePrintPageSetup.Name = "mnuFilePrintPageSetup";
            this.mnuFilePrintPageSetup.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T;
            this.mnuFilePrintPageSetup.Size = new System.Drawing.Size(246, 22);
            this.mnuFilePrintPageSetup.Text = "Se&tup Page...";
            // 
            // mnuFilePrintPreview
            // 
            this.mnuFilePrintPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuFilePrintPreview.Name = "mnuFilePrintPreview";
            this.mnuFilePrintPreview.Size = new System.Drawing.Size(246, 22);
            this.mnuFilePrintPreview.Text = "Print Pre&view";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(243, 6);
            // 
            // mnuFileExit
            // 
            this.mnuFileExit.Name = "mnuFileExit";
            this.mnuFileExit.Size = new System.Drawing.Size(246, 22);
            this.mnuFileExit.Text = "E&xit";
            // 
            // mnuEdit
            // 
            this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEditUndo,
            this.mnuEditRedo,
            this.toolStripSeparator3,
            this.mnuEditCut,
            this.mnuEditCopy,
            this.mnuEditPaste,
            this.toolStripSeparator4,
            this.mnuEditSelectAll});
            this.mnuEdit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Padding = new System.Windows.Forms.Padding(5);
            this.mnuEdit.Size = new System.Drawing.Size(42, 16);
            this.mnuEdit.Text = "&Edit";
            // 
            // mnuEditUndo
            // 
            this.mnuEditUndo.Name = "mnuEditUndo";
            this.mnuEditUndo.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z;
            this.mnuEditUndo.Size = new System.Drawing.Size(150, 22);
            this.mnuEditUndo.Text = "&Undo";
            // 
            // mnuEditRedo
            // 
            this.mnuEditRedo.Name = "mnuEditRedo";
            this.mnuEditRedo.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y;
            this.mnuEditRedo.Size = new System.Drawing.Size(150, 22);
            this.mnuEditRedo.Text = "&Redo";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(147, 6);
            // 
            // mnuEditCut
            // 
            this.mnuEditCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuEditCut.Name = "mnuEditCut";
            this.mnuEditCut.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X;
            this.mnuEditCut.Size = new System.Drawing.Size(150, 22);
            this.mnuEditCut.Text = "Cu&t";
            // 
            // mnuEditCopy
            // 
            this.mnuEditCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuEditCopy.Name = "mnuEditCopy";
            this.mnuEditCopy.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C;
            this.mnuEditCopy.Size = new System.Drawing.Size(150, 22);
            this.mnuEditCopy.Text = "&Copy";
            // 
            // mnuEditPaste
            // 
            this.mnuEditPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuEditPaste.Name = "mnuEditPaste";
            this.mnuEditPaste.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V;
            this.mnuEditPaste.Size = new System.Drawing.Size(150, 22);
            this.mnuEditPaste.Text = "Paste";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(147, 6);
            // 
            // mnuEditSelectAll
            // 
            this.mnuEditSelectAll.Name = "mnuEditSelectAll";
            this.mnuEditSelectAll.Size = new System.Drawing.Size(150, 22);
            this.mnuEditSelectAll.Text = "Select &All";
            // 
            // mnuTools
            // 
            this.mnuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuToolsCustomize,
            this.mnuToolsOptions});
            this.mnuTools.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mnuTools.Name = "mnuTools";
            this.mnuTools.Padding = new System.Windows.Forms.Padding(5);
            this.mnuTools.Size = new System.Drawing.Size(51, 16);
            this.mnuTools.Text = "&Tools";
            // 
            // mnuToolsCustomize
            // 
            this.mnuToolsCustomize.Name = "mnuToolsCustomize";
            this.mnuToolsCustomize.Size = new System.Drawing.Size(134, 22);
            this.mnuToolsCustomize.Text = "&Customize";
            // 
            // mnuToolsOptions
            // 
            this.mnuToolsOptions.Name = "mnuToolsOptions";
            this.mnuToolsOptions.Size = new System.Drawing.Size(134, 22);
            this.mnuToolsOptions.Text = "&Options";
            // 
            // mnuView
            // 
            this.mnuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuViewAdvancedQuery,
            this.mnuViewWFItemList,
            this.mnuViewDocumentViewer});
            this.mnuView.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mnuView.Name = "mnuView";
            this.mnuView.Padding = new System.Windows.Forms.Padding(5);
            this.mnuView.Size = new System.Drawing.Size(48, 16);
            this.mnuView.Text = "&View";
            // 
            // mnuViewAdvancedQuery
            // 
            this.mnuViewAdvancedQuery.CheckOnClick = true;
            this.mnuViewAdvancedQuery.Name = "mnuViewAdvancedQuery";
            this.mnuViewAdvancedQuery.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q;
            this.mnuViewAdvancedQuery.Size = new System.Drawing.Size(211, 22);
            this.mnuViewAdvancedQuery.Text = "AdvancedQuery";
            // 
            // mnuViewWFItemList
            // 
            this.mnuViewWFItemList.Name = "mnuViewWFItemList";
            this.mnuViewWFItemList.Size = new System.Drawing.Size(211, 22);
            this.mnuViewWFItemList.Text = "Case List";
            // 
            // mnuViewDocumentViewer
            // 
            this.mnuViewDocumentViewer.Name = "mnuViewDocumentViewer";
            this.mnuViewDocumentViewer.Size = new System.Drawing.Size(211, 22);
            this.mnuViewDocumentViewer.Text = "Document Viewer";
            // 
            // mnuWindow
            // 
            this.mnuWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuWindowClose,
            this.mnuWindowCloseAllOpen,
            this.toolStripSeparator6,
            this.mnuWindowLockWindowLayout,
            this.mnuWindowResetWindowLayout});
            this.mnuWindow.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mnuWindow.Name = "mnuWindow";
            this.mnuWindow.Padding = new System.Windows.Forms.Padding(5);
            this.mnuWindow.Size = new System.Drawing.Size(65, 16);
            this.mnuWindow.Text = "&Window";
            // 
            // mnuWindowClose
            // 
            this.mnuWindowClose.Name = "mnuWindowClose";
            this.mnuWindowClose.Size = new System.Drawing.Size(196, 22);
            this.mnuWindowClose.Text = "&Reset Window Layout";
            // 
            // mnuWindowCloseAllOpen
            // 
            this.mnuWindowCloseAllOpen.Name = "mnuWindowCloseAllOpen";
            this.mnuWindowCloseAllOpen.Size = new System.Drawing.Size(196, 22);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(193, 6);
            // 
            // mnuWindowLockWindowLayout
            // 
            this.mnuWindowLockWindowLayout.Name = "mnuWindowLockWindowLayout";
            this.mnuWindowLockWindowLayout.Size = new System.Drawing.Size(196, 22);
            // 
            // mnuWindowResetWindowLayout
            // 
            this.mnuWindowResetWindowLayout.Name = "mnuWindowResetWindowLayout";
            this.mnuWindowResetWindowLayout.Size = new System.Drawing.Size(196, 22);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelpContents,
            this.mnuHelpIndex,
            this.mnuHelpSearch,
            this.toolStripSeparator5,
            this.mnuHelpAbout});
            this.mnuHelp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Padding = new System.Windows.Forms.Padding(5);
            this.mnuHelp.Size = new System.Drawing.Size(46, 16);
            this.mnuHelp.Text = "&Help";
            // 
            // mnuHelpContents
            // 
            this.mnuHelpContents.Name = "mnuHelpContents";
            this.mnuHelpContents.Size = new System.Drawing.Size(125, 22);
            this.mnuHelpContents.Text = "&Contents";
            // 
            // mnuHelpIndex
            // 
            this.mnuHelpIndex.Name = "mnuHelpIndex";
            this.mnuHelpIndex.Size = new System.Drawing.Size(125, 22);
            this.mnuHelpIndex.Text = "&Index";
            // 
            // mnuHelpSearch
            // 
            this.mnuHelpSearch.Name = "mnuHelpSearch";
            this.mnuHelpSearch.Size = new System.Drawing.Size(125, 22);
            this.mnuHelpSearch.Text = "&Search";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(122, 6);
            // 
            // mnuHelpAbout
            // 
            this.mnuHelpAbout.Name = "mnuHelpAbout";
            this.mnuHelpAbout.Size = new System.Drawing.Size(125, 22);
            this.mnuHelpAbout.Text = "&About...";
            // 
            // MainFormMenu
            // 
            this.AutoSize = false;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Font = new System.Drawing.Font("Verdana", 8F);
            this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuEdit,
            this.mnuTools,
            this.mnuView,
            this.mnuWindow,
            this.mnuHelp});
            this.Name = "MainFormMenuStrip";
            this.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.Size = new System.Drawing.Size(1008, 20);
            this.TabIndex = 17;
            this.Text = "MainFormMenuStrip";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuFileNewDocument;
        private System.Windows.Forms.ToolStripMenuItem mnuFileNewWFItem;
        private System.Windows.Forms.ToolStripMenuItem mnuFileNewEnvelope;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator0;
        private System.Windows.Forms.ToolStripMenuItem mnuFileScanDocument;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem mnuFileOpenEnvelope;
        private System.Windows.Forms.ToolStripMenuItem mnuFileSaveEnvelope;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuFilePrint;
        private System.Windows.Forms.ToolStripMenuItem mnuFilePrintPreview;
        private System.Windows.Forms.ToolStripMenuItem mnuFilePrintDocument;
        private System.Windows.Forms.ToolStripMenuItem mnuFilePrintPageSetup;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuFileExit;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuEditUndo;
        private System.Windows.Forms.ToolStripMenuItem mnuEditRedo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mnuEditCut;
        private System.Windows.Forms.ToolStripMenuItem mnuEditCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuEditPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem mnuEditSelectAll;
        private System.Windows.Forms.ToolStripMenuItem mnuTools;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsCustomize;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsOptions;
        private System.Windows.Forms.ToolStripMenuItem mnuView;
        private System.Windows.Forms.ToolStripMenuItem mnuViewAdvancedQuery;
        private System.Windows.Forms.ToolStripMenuItem mnuViewWFItemList;
        private System.Windows.Forms.ToolStripMenuItem mnuViewDocumentViewer;
        private System.Windows.Forms.ToolStripMenuItem mnuWindow;
        private System.Windows.Forms.ToolStripMenuItem mnuWindowClose;
        private System.Windows.Forms.ToolStripMenuItem mnuWindowCloseAllOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem mnuWindowResetWindowLayout;
        private System.Windows.Forms.ToolStripMenuItem mnuWindowLockWindowLayout;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpContents;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpIndex;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpSearch;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpAbout;
    }
}
