/*
 * Turns each menu item's Click into a public event that a presenter subscribes to, and lets the
 * presenter replace item captions through write-only text properties. The constructor builds the
 * items, attaches the click forwarders, reads the view name from the class's own ViewAttribute,
 * and then disables or hides the items that start out unavailable. Setting ApplicationMode
 * afterwards hides more items for the running module. Nothing in this class sets Visible back to
 * true, so a mode can only narrow what the constructor left. The strip hands itself out as its own
 * ViewControl.
 */
using System;
using System.Windows.Forms;
using Platform.Core;
using Platform.Core.MVP.Core;
using Platform.Core.MVP.Core.Configuration.Views;
using Platform.Core.MVP.Core.Views;
using Platform.Core.MVP.WinForms;
using Platform.Core.Presenter;
using Platform.Core.Presenter.ViewInterfaces;

namespace Thorium.Controls
{
    [View(typeof(MainTask), "MainMenuView")]
    public partial class MainFormMenu : MenuStrip, IMainMenuView, IWinControlView<MenuStrip>, IView
    {
        public MainFormMenu()
        {
            InitializeComponent();
            // The menu item fields are created by InitializeComponent, so it must run first;
            // attaching Click handlers before it would dereference null fields.
            this.CreateEventHandlers();

            this.SetupView();

            // Runs after the forwarders are attached. A disabled item raises no Click, so its
            // forwarder stays attached but is not reached while the item is disabled.
            this.DisabelUnusedItems();
        }

        /// <summary>
        /// Two kinds of removal: disabled items stay on screen greyed out, while hidden items
        /// vanish.
        /// </summary>
        private void DisabelUnusedItems()
        {
            mnuFileNewEnvelope.Enabled = false;
            mnuFileOpenEnvelope.Enabled = false;
            mnuFileSaveEnvelope.Enabled = false;

            // Hiding a top-level item hides its whole drop-down, so none of the Edit, Tools or
            // Help commands can be reached from the bar, although their forwarders stay wired.
            mnuEdit.Visible = false;
            mnuTools.Visible = false;
            mnuHelp.Visible = false;

            mnuViewDocumentViewer.Enabled = false;
            mnuViewWFItemList.Enabled = false; 

        }

        /// <summary>
        /// Scans this type's attributes, including inherited ones, and copies ViewName from the
        /// first ViewAttribute found, then stops. If there is none, ViewName keeps its previous
        /// value, which is null on a fresh instance.
        /// </summary>
        public void SetupView()
        {
            object[] objs = this.GetType().GetCustomAttributes(true);
            for (int i = 0; i < objs.Length; i++)
            {
                // The exact type comparison means an attribute class derived from ViewAttribute
                // would not match; only ViewAttribute itself does.
                if (objs[i].GetType() == typeof(ViewAttribute))
                {
                    ViewName = ((ViewAttribute)objs[i]).ViewName;
                    return;
                }
            }
        }

        /// <summary>
        /// Called once from the constructor. Calling it a second time would attach every forwarder
        /// again, so each click would raise its event twice.
        /// </summary>
        private void CreateEventHandlers()
        {
            FileMenuEventHandlers();
            EditMenuEventHandlers();
            ToolsMenuEventHandlers();
            ViewMenuEventHandlers();
            WindowMenuEventHandlers();
            HelpMenuEventHandlers();
        }

        private void FileMenuEventHandlers()
        {
            // Each forwarder checks the event for null before invoking it, so a click with no
            // subscriber does nothing. The sender passed on is the clicked menu item, not this
            // strip.
            mnuFile.Click += delegate(object sender, EventArgs e) { if (this.MenuFile != null) this.MenuFile(sender, e); };
            mnuFileNewDocument.Click += delegate(object sender, EventArgs e) { if (this.NewDocument != null) this.NewDocument(sender, e); };
            mnuFileScanDocument.Click += delegate(object sender, EventArgs e) { if (this.ScanDocument != null) this.ScanDocument(sender, e); };
            mnuFileNewWFItem.Click += delegate(object sender, EventArgs e) { if (this.NewWFItem != null) this.NewWFItem(sender, e); };
            mnuFileNewEnvelope.Click += delegate(object sender, EventArgs e) { if (this.NewEnvelope != null) this.NewEnvelope(sender, e); };
            mnuFileOpenEnvelope.Click += delegate(object sender, EventArgs e) { if (this.OpenEnvelope != null) this.OpenEnvelope(sender, e); };
            mnuFileSaveEnvelope.Click += delegate(object sender, EventArgs e) { if (this.SaveEnvelope != null) this.SaveEnvelope(sender, e); };
            mnuFilePrint.Click += delegate(object sender, EventArgs e) { if (this.PrintPage != null) this.PrintPage(sender, e); };
            mnuFilePrintDocument.Click += delegate(object sender, EventArgs e) { if (this.PrintDocument != null) this.PrintDocument(sender, e); };
            mnuFilePrintPreview.Click += delegate(object sender, EventArgs e) { if (this.PrintPreview != null) this.PrintPreview(sender, e); };
            mnuFilePrintPageSetup.Click += delegate(object sender, EventArgs e) { if (this.PrintPageSetup != null) this.PrintPageSetup(sender, e); };
            // Subscribers to ExitApplication run first, then Application.Exit is called whether or
            // not anyone subscribed. An exception thrown by a subscriber propagates out before
            // Application.Exit is reached.
            mnuFileExit.Click += delegate(object Sender, EventArgs e) { if (this.ExitApplication != null) this.ExitApplication(Sender,e); Application.Exit(); };
        }

        private void EditMenuEventHandlers()
        {
            mnuEdit.Click += delegate(object Sender, EventArgs e) { if (this.MenuEdit != null) this.MenuEdit(Sender, e); };
            mnuEditUndo.Click += delegate(object Sender, EventArgs e) { if (this.Undo != null) this.Undo(Sender, e); };
            mnuEditRedo.Click += delegate(object Sender, EventArgs e) { if (this.Redo != null) this.Redo(Sender, e); };
            mnuEditCut.Click += delegate(object Sender, EventArgs e) { if (this.Cut != null) this.Cut(Sender, e); };
            mnuEditCopy.Click += delegate(object Sender, EventArgs e) { if (this.Copy != null) this.Copy(Sender, e); };
            mnuEditPaste.Click += delegate(object Sender, EventArgs e) { if (this.Paste != null) this.Paste(Sender, e); };
            mnuEditSelectAll.Click += delegate(object Sender, EventArgs e) { if (this.SelectAll != null) this.SelectAll(Sender, e); };
        }

        private void ToolsMenuEventHandlers()
        {
            mnuTools.Click += delegate(object Sender, EventArgs e) { if (this.MenuTools != null) this.MenuTools(Sender, e); };
            mnuToolsCustomize.Click += delegate(object Sender, EventArgs e) { if (this.Customize != null) this.Customize(Sender, e); };
            mnuToolsOptions.Click += delegate(object Sender, EventArgs e) { if (this.Options != null) this.Options(Sender, e); };
        }

        private void ViewMenuEventHandlers()
        {
            // The designer sets CheckOnClick on the advanced query item, and ToolStripMenuItem
            // toggles Checked before raising Click. A handler that casts sender to
            // ToolStripMenuItem therefore already sees the new checked state.
            mnuView.Click += delegate(object sender, EventArgs e) { if (this.MenuView != null) this.MenuView(sender, e); };
            mnuViewAdvancedQuery.Click += delegate(object sender, EventArgs e) { if (this.ViewAdvancedQuery != null) this.ViewAdvancedQuery(sender, e); };
            mnuViewDocumentViewer.Click += delegate(object sender, EventArgs e) { if (this.ViewDocumentViewer != null) this.ViewDocumentViewer(sender, e); };
            mnuViewWFItemList.Click += delegate(object sender, EventArgs e) { if (this.ViewWFItemList != null) this.ViewWFItemList(sender, e); };
        }

        private void WindowMenuEventHandlers()
        {
            mnuWindow.Click += delegate(object sender, EventArgs e) { if (this.MenuWindow != null) this.MenuWindow(sender, e); };
            mnuWindowClose.Click += delegate(object sender, EventArgs e) { if (this.CloseWindow != null) this.CloseWindow(sender, e); };
            mnuWindowCloseAllOpen.Click += delegate(object sender, EventArgs e) { if (this.CloseAllOpenWindows != null) this.CloseAllOpenWindows(sender, e); };
            mnuWindowLockWindowLayout.Click += delegate(object sender, EventArgs e) { if (this.LockWindowLayout != null) this.LockWindowLayout(sender, e); };
            mnuWindowResetWindowLayout.Click += delegate(object sender, EventArgs e) { if (this.ResetWindowLayout != null) this.ResetWindowLayout(sender, e); };
        }

        private void HelpMenuEventHandlers()
        {
            mnuHelp.Click += delegate(object Sender, EventArgs e) { if (this.MenuHelp != null) this.MenuHelp(Sender, e); };
            mnuHelpContents.Click += delegate(object Sender, EventArgs e) { if (this.Contents != null) this.Contents(Sender, e); };
            mnuHelpIndex.Click += delegate(object Sender, EventArgs e) { if (this.Index != null) this.Index(Sender, e); };
            mnuHelpSearch.Click += delegate(object Sender, EventArgs e) { if (this.Search != null) this.Search(Sender, e); };
            mnuHelpAbout.Click += delegate(object Sender, EventArgs e) { if (this.About != null) this.About(Sender, e); };
        }

        /// <summary>
        /// Write-only. Each assignment only hides items on top of what earlier assignments and the
        /// constructor hid. Assigning None after SmartArchive leaves the SmartArchive hiding in
        /// place.
        /// </summary>
        public ApplicationModules ApplicationMode
        {
            set
            {
                ShowHideMenuItemsBasedOnMode(value);
            }
        }

        /// <summary>
        /// These events are raised by the forwarders attached in the constructor, with the clicked
        /// menu item as sender and the item's EventArgs passed through unchanged.
        /// </summary>
        public event EventHandler MenuFile;
        public event EventHandler NewDocument;
        public event EventHandler ScanDocument;
        public event EventHandler NewWFItem;
        public event EventHandler NewEnvelope;
        public event EventHandler OpenEnvelope;
        public event EventHandler SaveEnvelope;

        public event EventHandler PrintPage;
        public event EventHandler PrintDocument;
        public event EventHandler PrintPageSetup;
        public event EventHandler PrintPreview;

        public event EventHandler ExitApplication;

        public event EventHandler MenuEdit;
        public event EventHandler Undo;
        public event EventHandler Redo;
        public event EventHandler Cut;
        public event EventHandler Copy;
        public event EventHandler Paste;
        public event EventHandler SelectAll;

        public event EventHandler MenuTools;
        public event EventHandler Customize;
        public event EventHandler Options;

        public event EventHandler MenuView;
        public event EventHandler ViewAdvancedQuery;
        public event EventHandler ViewWFItemList;
        public event EventHandler ViewDocumentViewer;

        public event EventHandler MenuWindow;
        public event EventHandler CloseAllOpenWindows;
        public event EventHandler CloseWindow;
        public event EventHandler ResetWindowLayout;
        public event EventHandler LockWindowLayout;

        public event EventHandler MenuHelp;
        public event EventHandler Contents;
        public event EventHandler Index;
        public event EventHandler Search;
        public event EventHandler About;

        #region OnGetters en OnSetter properties

        /// <summary>
        /// These write-only setters let the presenter push localized captions. An ampersand in the
        /// value marks the next character as the Alt mnemonic, as in the designer default
        /// "&amp;File".
        /// </summary>
        public string MenuFileText
        {
            set
            {
                mnuFile.Text = value;
            }
        }

        public string MenuFileScanDocumentText
        {
            set
            {
                mnuFileScanDocument.Text = value;
            }
        }

        public string MenuFileNewDocumentText
        {
            set
            {
                mnuFileNewDocument.Text = value;
            }
        }

        public string MenuFileNewWFItemText
        {
            set
            {
                mnuFileNewWFItem.Text = value;
            }
        }

        public string MenuFileNewEnvelopeText
        {
            set
            {
                mnuFileNewEnvelope.Text = value;
            }
        }

        public string MenuFileOpenEnvelopeText
        {
            set
            {
                mnuFileOpenEnvelope.Text = value;
            }
        }

        public string MenuFileSaveEnvelopeText
        {
            set
            {
                mnuFileSaveEnvelope.Text = value;
            }
        }

        /// <summary>
        /// Although the property name differs, it sets the caption of the item whose click raises
        /// PrintPage.
        /// </summary>
        public string MenuFilePrintPageText
        {
            set
            {
                mnuFilePrint.Text = value;
            }
        }

        public string MenuFilePrintDocumentText
        {
            set
            {
                mnuFilePrintDocument.Text = value;
            }
        }

        /// <summary>
        /// Sets the caption of the item whose click raises PrintPageSetup.
        /// </summary>
        public string MenuFilePageSetupText
        {
            set
            {
                mnuFilePrintPageSetup.Text = value;
            }
        }

        public string MenuFilePrintPreviewText
        {
            set
            {
                mnuFilePrintPreview.Text = value;
            }
        }

        public string MenuFileExitText
        {
            set
            {
                mnuFileExit.Text = value;
            }
        }

        public string MenuEditText
        {
            set
            {
                mnuEdit.Text = value;
            }
        }

        public string MenuEditUndoText
        {
            set
            {
                mnuEditUndo.Text = value;
            }
        }

        public string MenuEditRedoText
        {
            set
            {
                mnuEditRedo.Text = value;
            }
        }

        public string MenuEditCutText
        {
            set
            {
                mnuEditCut.Text = value;
            }
        }

        public string MenuEditCopyText
        {
            set
            {
                mnuEditCopy.Text = value;
            }
        }

        public string MenuEditPasteText
        {
            set
            {
                mnuEditPaste.Text = value;
            }
        }

        public string MenuEditSelectAllText
        {
            set
            {
                mnuEditSelectAll.Text = value;
            }
        }

        public string MenuToolsText
        {
            set
            {
                mnuTools.Text = value;
            }
        }

        public string MenuToolsCustomizeText
        {
            set
            {
                mnuToolsCustomize.Text = value;
            }
        }

        public string MenuToolsOptionsText
        {
            set
            {
                mnuToolsOptions.Text = value;
            }
        }

        public string MenuViewText
        {
            set
            {
                mnuView.Text = value;
            }
        }

        public string MenuViewAdvancedQueryText
        {
            set
            {
                mnuViewAdvancedQuery.Text = value;
            }
        }

        public string MenuViewWFItemListText
        {
            set
            {
                mnuViewWFItemList.Text = value;
            }
        }

        public string MenuViewDocumentViewerText
        {
            set
            {
                mnuViewDocumentViewer.Text = value;
            }
        }

        public string MenuWindowText
        {
            set
            {
                mnuWindow.Text = value;
            }
        }

        /// <summary>
        /// The designer gives this item no caption, so it shows blank until this setter runs. The
        /// same holds for the lock and reset layout items below.
        /// </summary>
        public string MenuWindowCloseAllOpenText
        {
            set
            {
                mnuWindowCloseAllOpen.Text = value;
            }
        }

        public string MenuWindowCloseText
        {
            set
            {
                mnuWindowClose.Text = value;
            }
        }

        public string MenuWindowLockWindowLayoutText
        {
            set
            {
                mnuWindowLockWindowLayout.Text = value;
            }
        }

        public string MenuWindowResetWindowLayoutText
        {
            set
            {
                mnuWindowResetWindowLayout.Text = value;
            }
        }

        public string MenuHelpText
        {
            set
            {
                mnuHelp.Text = value;
            }
        }

        public string MenuHelpContentsText
        {
            set
            {
                mnuHelpContents.Text = value;
            }
        }

        public string MenuHelpIndexText
        {
            set
            {
                mnuHelpIndex.Text = value;
            }
        }

        public string MenuHelpSearchText
        {
            set
            {
                mnuHelpSearch.Text = value;
            }
        }

        public string MenuHelpAboutText
        {
            set
            {
                mnuHelpAbout.Text = value;
            }
        }

        #endregion

        #region Methods that search and show/highlight buttons and menues on different modes

        /// <summary>
        /// None and SmartDirect change nothing. SmartArchive and Standalone hide items through the
        /// helpers below. Any other enum value falls past every case and also leaves the menu as it
        /// is.
        /// </summary>
        private void ShowHideMenuItemsBasedOnMode(ApplicationModules value)
        {
            switch (value)
            {
                case Platform.Core.ApplicationModules.None:
                    break;

                case Platform.Core.ApplicationModules.SmartArchive:
                    ShowSmartArchiveMenusOnly();
                    break;

                case Platform.Core.ApplicationModules.SmartDirect:
                    break;

                case Platform.Core.ApplicationModules.Standalone:
                    ShowSmartDirectMenusOnly();
                    break;
            }
        }

        /// <summary>
        /// Applies the SmartArchive hiding first, then also removes the View menu. Example after
        /// Standalone plus the constructor: Edit, Tools and Help were hidden at construction, and
        /// View and Window are hidden here, so File is the only top-level menu left. File then
        /// shows New Document, Scan Document, the four print items and Exit.
        /// </summary>
        private void ShowSmartDirectMenusOnly()
        {
            ShowSmartArchiveMenusOnly();
            // Already hidden by ShowSmartArchiveMenusOnly; setting it again has no further effect.
            this.mnuWindow.Visible = false;  // window menu
            this.mnuView.Visible = false;
            this.mnuViewAdvancedQuery.Visible = false;
            this.mnuViewWFItemList.Visible = false;
        }

        /// <summary>
        /// Hides the Window menu and every envelope and workflow item. Example after SmartArchive
        /// plus the constructor: File and View remain on the bar, and View offers Advanced Query
        /// and a greyed Document Viewer.
        /// </summary>
        private void ShowSmartArchiveMenusOnly()
        {
            this.mnuWindow.Visible = false;
            this.mnuViewWFItemList.Visible = false;
            this.mnuFileNewEnvelope.Visible = false;
            this.mnuFileNewWFItem.Visible = false;
            this.mnuFileOpenEnvelope.Visible = false;
            this.mnuFileSaveEnvelope.Visible = false;
        }

        #endregion

        #region IView Implementation

        /// <summary>
        /// Get's the current presenter.
        /// </summary>
        public virtual IPresenter Presenter { get; set; }

        /// <summary>
        /// Gets the name of the view.
        /// </summary>
        /// <value>The name of the view.</value>
        public virtual string ViewName { get; set; }

        /// <summary>
        /// Gets a number to differentiate multiple objects.
        /// </summary>
        public virtual int ViewNumber { get; set; }

        #endregion

        #region Private variables and properties

        /// <summary>
        /// DefaultValue(true) matches the field initializer below, so the designer only writes this
        /// property into serialized code when it is set to false. Description and Category place it
        /// in the property grid. Nothing in this class reads it.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Description("Use this view in the MVP engine")]
        [System.ComponentModel.Category("MVP")]
        public bool UseInMVP
        {
            get
            {
                return m_blnUseInMVP;
            }
            set
            {
                m_blnUseInMVP = value;
            }
        }
        private bool m_blnUseInMVP = true;

        #endregion

        #region IWinControlView<System.Windows.Forms.MenuStrip> Members

        /// <summary>
        /// The view is itself the MenuStrip, so callers that add ViewControl to a form get this
        /// same instance rather than a wrapper.
        /// </summary>
        public System.Windows.Forms.MenuStrip ViewControl
        {
            get { return this; }
        }

        #endregion
    }
}
