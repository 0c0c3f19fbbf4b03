/*
 * Builds the application's main window: a dock panel that hosts the query, query results, advanced
 * query, document viewer, scan and work item list windows, plus a fixed set of ten pooled work
 * item viewers. The constructor creates every dock window and registers it in a dictionary keyed
 * by type name or viewer name. The panel is then laid out from code, and form events are wired.
 * Setting ApplicationMode later decides which windows are shown and hands the viewers to a shared
 * object pool. ShowWFItemViewer takes viewers from that pool, and the hide, release and active
 * document handlers report viewer changes through the form's events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;

using Microsoft.Win32;

//CHANGE FOR APPLICATION
using Thorium.DockContents;
using Thorium.Controls;

using Platform.Core.Presenter.ViewInterfaces;
using Platform.Core;
using Platform.Core.MVP.WinForms;
using Platform.Core.MVP.Core.Configuration.Views;
using Platform.WinFormsUIControls.DockControls;
using WeifenLuo.WinFormsUI.Docking;
using DockPanel = Platform.WinFormsUIControls.DockControls.DockPanel;
using Platform.WinFormsUIControls.Forms;
using Platform.Core.Collections;
using Platform.Core.Objects;
using Platform.Core.MVP.Core.Events;
using Platform.Core.Objects.Interfaces;
using Platform.Core.Extensions;

namespace Thorium.Forms
{
    /// <summary>
    /// The main view registered for MainTask under the name "MainView"; it talks to its presenter
    /// only through the IMainView properties and the four events declared below.
    /// </summary>
    [View(typeof(Platform.Core.Presenter.MainTask), "MainView")]
    public class frmMain : WinFormsView, IMainView
    {
        /* ********************************
         * EVENT HANLDERS
         * ******************************** */
        #region Events
        /// <summary>Are triggered when this form is about to close.</summary>
        public event System.EventHandler ApplicationClosed;
        /// <summary>Are triggered when a WFItemViewer is opened.</summary>
        public event System.EventHandler<ViewerEventArgs> WFItemViewerOpened;
        /// <summary>Are triggered when a WFItemViewer is closed.</summary>
        public event EventHandler<ViewerEventArgs> WFItemViewerClosed;
        /// <summary>Are triggered when focus shifts from one viewer to another.</summary>
        public event System.EventHandler<ViewerEventArgs> ActiveViewerChanged;
        #endregion

        /* ********************************
         * PROPERTIES
         * ******************************** */
        #region Properties
        public System.Drawing.Icon MainApplicationIcon { set { this.Icon = value; } }

        /// <summary>
        /// Writes the title bar text; like the other write-only properties it keeps no copy, so the
        /// value cannot be read back.
        /// </summary>
        public string ApplicationName { set { Text = value; } }


        public string DatabaseName { set { lblDatabaseName.Text = value; } }

        public string Username { set { lblUsername.Text = value; } }

        public int ActiveViewerNumber
        {
            get
            {
                return m_intActiveViewerNumber;
            }
            private set
            {
                m_intActiveViewerNumber = value;
            }
        }
        public ViewerType ActiveViewerType
        {
            get
            {
                return m_viewerType;
            }
            private set
            {
                m_viewerType = value;
            }
        }

        public FormWindowState WindowStateMode
        {
            get { return this.WindowState; }
            set { this.WindowState = value; }
        }

        /// <summary>
        /// Inverted on purpose: locking the layout turns off end-user docking on the panel, so true
        /// means windows can no longer be dragged or re-docked.
        /// </summary>
        public bool WindowLayoutLocked
        {
            set { dockPanel1.AllowEndUserDocking = !value; }
        }

        public System.Windows.Forms.FormStartPosition WindowStartPosition
        {
            get { return this.StartPosition; }
            set { this.StartPosition = value; }
        }

        public System.Drawing.Point WindowLocation
        {
            get { return this.Location; }
            set { this.Location = value; }
        }

        public System.Drawing.Size WindowSize
        {
            get { return this.Size; }
            set { this.Size = value; }
        }

        /// <summary>
        /// Shows or hides the advanced query window; because its HideOnClose is true, hiding keeps
        /// the same instance for the next Show.
        /// </summary>
        public bool AdvancedQueryViewerVisible
        {
            set
            {
                if (value)
                    dckAdvancedQuery.Show();
                else
                    dckAdvancedQuery.Hide();
            }
        }



        /// <summary>
        /// Write-only; every assignment replaces the stored flags and redoes the window visibility
        /// below, so the presenter is expected to set it once the enabled modules are known.
        /// </summary>
        public ApplicationModules ApplicationMode
        {
            
            set
            {
                // Stored before any HasModule call, because HasModule reads this field rather than
                // the incoming value.
                m_applicationMode = value;
                // the case viewers can only be set up once the modules are known
                if (HasModule(ApplicationModules.WORKFLOW))
                    SetupWFItemViewers();
                // turning all windows off
                dckScanDocument.Hide();
                dckWFItemList.Hide();
                dckViewer.Hide();
                // turning them on based on the module flags
                if (HasModule(ApplicationModules.RETRIEVAL) || HasModule(ApplicationModules.WORKFLOW))
                    dckViewer.Show();
                // With SCAN, the scan window is split above the query window's pane with
                // proportion 0.17 and the results below with 0.72, the same placement used in
                // LoadPanelSettingsFromCode.
                if (HasModule(ApplicationModules.SCAN))
                {
                    dckScanDocument.Show(dckQueryWindow.Pane, DockAlignment.Top, 0.17);
                    dckQueryResults.Show(dckQueryWindow.Pane, DockAlignment.Bottom, .72);
                }
                if (HasModule(ApplicationModules.WORKFLOW))
                    dckWFItemList.Show();
            }
        }
        #endregion
        /* ****************************************
         * PRIVATE/PROTECTED MEMBER VARIABLES
         * **************************************** */
        #region INTERNAL/PRIVATE Member
        private static readonly string m_StrPanelSettingsFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "PanelSettings.config");
        /// <summary>
        /// Viewer numbers run from START up to but not including COUNT, giving ten viewers numbered
        /// 1 to 10 stored at list indexes 0 to 9.
        /// </summary>
        private const int WFITEM_VIEWERS_COUNT = 11;
        private const int WFITEM_VIEWERS_START = 1;
        private ApplicationModules m_applicationMode = default(ApplicationModules);
        /// <summary>
        /// Filled once in InitilaizeAllDockContentWindows and later handed to the object pool; the
        /// list itself is never replaced.
        /// </summary>
        private readonly List<DockWindowWFItemViewer> m_lstWFItemViewerWindows = new List<DockWindowWFItemViewer>();
        /// <summary>
        /// Stays 0 until a viewer is shown or the active document changes to a work item viewer.
        /// </summary>
        private int m_intActiveViewerNumber;
        private ViewerType m_viewerType;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblDatabaseName;
        private System.Windows.Forms.ToolStripStatusLabel lblUsername;
        private System.Windows.Forms.ToolStripStatusLabel toolStripSplitButton1;
        private MainFormMenu mainFormMenu1;
        private DockWindowQuery dckQueryWindow;
        private DockWindowDocumentViewer dckViewer;
        private DockWindowWFItemsList dckWFItemList;
        private DockWindowQueryResults dckQueryResults;
        private DockWindowAdvancedQuery dckAdvancedQuery;
        private DockWindowDocumentScan dckScanDocument;
        /// <summary>
        /// Holds every dock window; the fixed windows are keyed by their full type name and the
        /// work item viewers by ObjectName. Dictionary.Add throws on a repeated key, so those names
        /// must stay distinct.
        /// </summary>
        private Dictionary<string, object> dictDockContentWindows;
        private DockPanel dockPanel1;
        #endregion
        /* ****************************************
         * CONSTRUCTORS
         * **************************************** */
        #region Constructors
        public frmMain()
        {
            // Must run first because it creates dockPanel1, which SetupApplicationUI fills and
            // CreateEventHandlers subscribes to.
            InitializeComponent();
            // initialize the docking panels
            SetupApplicationUI();
            // set the events
            CreateEventHandlers();
        }

        /// <summary>
        /// Wires the form's lifetime events; it relies on the dock windows already existing, since
        /// several handlers touch dckQueryWindow and dckWFItemList.
        /// </summary>
        private void CreateEventHandlers()
        {
            // setup the key preview to allow for keyed commands (such as CTL + F for Find)
            Load += (e, g) => {
                // KeyPreview lets the form's KeyDown handler see keystrokes before the focused
                // child control, which the Ctrl+F shortcut below depends on.
                KeyPreview = true;
                SplashScreenEX.SetCommentaryString("Almost done...");
            };
            dockPanel1.ActiveDocumentChanged += dockPanel1_ActiveDocumentChanged;
            // The shutdown order matters: viewers are hidden first, so their hide handlers can
            // still raise WFItemViewerClosed before ApplicationClosed is raised and the
            // application exits.
            FormClosed += (e, g) =>
            {
                // Hides all ten viewers whether or not they were visible.
                CloseAllWFItemViewers();
                SavePanelSettingsToFile();

                // invoke the event handler
                if (ApplicationClosed != null)
                    ApplicationClosed(this, EventArgs.Empty);
                
                // Ends the whole message loop, not just this form, so any other open forms close
                // too.
                Application.Exit();
            };
            // Shown fires after the first paint, so the splash screen is closed only once the main
            // window is actually visible.
            Shown += (e, g) =>
            {
                SplashScreenEX.EndDisplay();
                // Puts the work item list tab in front at startup when the workflow module is
                // enabled.
                if (HasModule ( ApplicationModules.WORKFLOW)   )
                    dckWFItemList.Activate();
            };
            // Only Ctrl+F is handled; it compares the key's name to "F" and brings the query
            // window to the front.
            KeyDown += (object sender, KeyEventArgs e) =>
            {
                if (e.Control)
                {
                    if (e.KeyCode.ToString() == "F")
                    {
                        dckQueryWindow.Activate();
                    }
                }
            };
        }
        #endregion

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblDatabaseName = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblUsername = new System.Windows.Forms.ToolStripStatusLabel();
            this.dockPanel1 = new Platform.WinFormsUIControls.DockControls.DockPanel();
            this.mainFormMenu1 = new Thorium.Controls.MainFormMenu();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblDatabaseName,
            this.toolStripSplitButton1,
            this.lblUsername});
            this.statusStrip1.Location = new System.Drawing.Point(0, 710);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 16, 0);
            this.statusStrip1.Size = new System.Drawing.Size(1176, 22);
            this.statusStrip1.TabIndex = 8;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblDatabaseName
            // 
            this.lblDatabaseName.Name = "lblDatabaseName";
            this.lblDatabaseName.Size = new System.Drawing.Size(100, 17);
            this.lblDatabaseName.Text = "lblDatabaseName";
            // 
            // toolStripSplitButton1
            // 
            this.toolStripSplitButton1.Enabled = false;
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            this.toolStripSplitButton1.Size = new System.Drawing.Size(986, 17);
            this.toolStripSplitButton1.Spring = true;
            this.toolStripSplitButton1.Text = "    ";
            // 
            // lblUsername
            // 
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(73, 17);
            this.lblUsername.Text = "lblUsername";
            // 
            // dockPanel1
            // 
            this.dockPanel1.ActiveAutoHideContent = null;
            this.dockPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel1.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
            this.dockPanel1.Location = new System.Drawing.Point(0, 20);
            this.dockPanel1.Name = "dockPanel1";
            this.dockPanel1.Size = new System.Drawing.Size(1176, 690);
            this.dockPanel1.TabIndex = 28;
            // 
            // mainFormMenu1
            // 
            this.mainFormMenu1.AutoSize = false;
            this.mainFormMenu1.BackColor = System.Drawing.SystemColors.Control;
            this.mainFormMenu1.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.mainFormMenu1.Location = new System.Drawing.Point(0, 0);
            this.mainFormMenu1.Name = "mainFormMenu1";
            this.mainFormMenu1.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.mainFormMenu1.Presenter = null;
            this.mainFormMenu1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.mainFormMenu1.Size = new System.Drawing.Size(1176, 20);
            this.mainFormMenu1.TabIndex = 17;
            this.mainFormMenu1.Text = "mainFormMenu1";
            this.mainFormMenu1.ViewName = "MainMenuView";
            this.mainFormMenu1.ViewNumber = 0;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1176, 732);
            this.Controls.Add(this.dockPanel1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.mainFormMenu1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.MinimumSize = new System.Drawing.Size(1192, 768);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "MainForm";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /* ****************************************
         * HELPER FUNCTIONS
         * **************************************** */
        #region Helpers
        private void SetupApplicationUI()
        {
            // Creates the dock window instances and the lookup dictionary; this must happen before
            // the layout step assigns them to the panel.
            InitilaizeAllDockContentWindows();
            // Layout is suspended while many contents are attached, then resumed once with a full
            // layout pass.
            dockPanel1.SuspendLayout(true);
            dockPanel1.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;

            // Lays out from code; the loader that reads the saved XML file is a separate method
            // that this path does not call.
            LoadPanelSettingsFromCode();
            dockPanel1.ResumeLayout(true, true);
        }

        /// <summary>
        /// Creates each dock window exactly once per form; the same instances are reused for the
        /// life of the form because every window hides instead of closing.
        /// </summary>
        private void InitilaizeAllDockContentWindows()
        {
            dckQueryWindow = new DockWindowQuery();
            dckViewer = new DockWindowDocumentViewer();
            dckWFItemList = new DockWindowWFItemsList();
            dckQueryResults = new DockWindowQueryResults();
            dckAdvancedQuery = new DockWindowAdvancedQuery();
            dckScanDocument = new DockWindowDocumentScan();
            dictDockContentWindows = new Dictionary<string, object>();

            dictDockContentWindows.Add(dckQueryWindow.GetType().ToString(), dckQueryWindow );
            dictDockContentWindows.Add(dckQueryResults.GetType().ToString(), dckQueryResults);
            dictDockContentWindows.Add(dckAdvancedQuery.GetType().ToString(), dckAdvancedQuery);
            dictDockContentWindows.Add(dckViewer.GetType().ToString(), dckViewer);
            dictDockContentWindows.Add(dckWFItemList.GetType().ToString(), dckWFItemList);
            dictDockContentWindows.Add(dckScanDocument.GetType().ToString(), dckScanDocument);

            // For i = 1 to 10, viewer i gets view number i and lands at list index i - 1, which is
            // why the dictionary line reads index i - 1.
            for (int i = WFITEM_VIEWERS_START; i < WFITEM_VIEWERS_COUNT; ++i)
            {
                DockWindowWFItemViewer viewer = new DockWindowWFItemViewer();
                viewer.SetViewNumber(i);
                m_lstWFItemViewerWindows.Add(viewer);
                // ObjectName of a viewer is used as its key, so viewers can be found by name when
                // a saved layout is restored.
                dictDockContentWindows.Add(m_lstWFItemViewerWindows[i - 1].ObjectName, m_lstWFItemViewerWindows[i - 1]);
            }
        }

        private void SavePanelSettingsToFile()
        {
        }
        private void LoadPanelSettingsFromFile()
        {
            // Restores a saved layout; for each entry in the file the dock panel calls
            // GetContentFromPersistString to map its persist string back to a window.
            dockPanel1.LoadFromXml(m_StrPanelSettingsFile, GetContentFromPersistString);
        }

        /// <summary>
        /// Gives each fixed window its dock rules, attaches it to dockPanel1, then shows them in an
        /// order where the query window comes first.
        /// </summary>
        private void LoadPanelSettingsFromCode()
        {
            // setup each dockcontent to the panel
            dckScanDocument.AutoHidePortion = 0.2;
            dckScanDocument.CloseButton = false;
            dckScanDocument.DockAreas = DockAreas.Document | DockAreas.DockBottom | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop;
            // HideOnClose turns a close into a hide, so the instance stored in the dictionary
            // stays usable.
            dckScanDocument.HideOnClose = true;
            dckScanDocument.ShowHint = DockState.DockLeft; // DOCK POSITION
            dckScanDocument.TabText = dckScanDocument.Text;
            dckScanDocument.ShowInTaskbar = false;
            // Assigning DockPanel registers the content with the panel; it is not visible until
            // Show is called.
            dckScanDocument.DockPanel = dockPanel1;

            dckQueryWindow.AutoHidePortion = 0.2;
            dckQueryWindow.CloseButton = false;
            dckQueryWindow.DockAreas = DockAreas.Document | DockAreas.DockBottom | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop;
            dckQueryWindow.HideOnClose = true;
            dckQueryWindow.ShowHint = DockState.DockLeft; // TAB LOCATION
            dckQueryWindow.TabText = dckQueryWindow.Text;
            dckQueryWindow.ShowInTaskbar = false;
            dckQueryWindow.DockPanel = dockPanel1;

            dckAdvancedQuery.AutoHidePortion = 0.2;
            dckAdvancedQuery.CloseButton = true;
            dckAdvancedQuery.DockAreas = DockAreas.Float | DockAreas.Document | DockAreas.DockBottom | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop;
            dckAdvancedQuery.HideOnClose = true;
            dckAdvancedQuery.ShowHint = DockState.Document;
            dckAdvancedQuery.TabText = dckAdvancedQuery.Text;
            dckAdvancedQuery.ShowInTaskbar = false;
            dckAdvancedQuery.DockPanel = dockPanel1;

            dckQueryResults.AutoHidePortion = 0.2;
            dckQueryResults.CloseButton = false;
            dckQueryResults.DockAreas = DockAreas.Document | DockAreas.DockBottom | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop;
            dckQueryResults.HideOnClose = true;
            dckQueryResults.ShowHint = DockState.DockBottom;
            dckQueryResults.TabText = dckQueryResults.Text;
            dckQueryResults.ShowInTaskbar = false;
            dckQueryResults.DockPanel = dockPanel1;

            dckWFItemList.AutoHidePortion = 0.2;
            dckWFItemList.CloseButton = false;
            dckWFItemList.DockAreas = DockAreas.Document | DockAreas.DockBottom | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop;
            dckWFItemList.HideOnClose = true;
            dckWFItemList.ShowHint = DockState.Document;
            dckWFItemList.TabText = dckWFItemList.Text;
            dckWFItemList.ShowInTaskbar = false;
            dckWFItemList.DockPanel = dockPanel1;

            dckViewer.AutoHidePortion = 0.2;
            dckViewer.CloseButton = false;
            dckViewer.DockAreas = DockAreas.Float | DockAreas.Document | DockAreas.DockBottom | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop;
            dckViewer.HideOnClose = true;
            dckViewer.ShowHint = DockState.Document;
            dckViewer.TabText = dckViewer.Text;
            dckViewer.ShowInTaskbar = false;
            dckViewer.DockPanel = dockPanel1;

            if (HasModule(ApplicationModules.WORKFLOW))
                SetupWFItemViewers();

            // Shown first because the scan and results windows are placed relative to
            // dckQueryWindow.Pane, which exists only after this call.
            dckQueryWindow.Show();
            
            if (HasModule(ApplicationModules.SCAN))
                dckScanDocument.Show(dckQueryWindow.Pane, DockAlignment.Top, 0.17);
            // Placed below the query window's pane with proportion 0.72, whatever the module flags
            // are.
            dckQueryResults.Show(dckQueryWindow.Pane, DockAlignment.Bottom, 0.72);
            if (HasModule(ApplicationModules.WORKFLOW))
                dckWFItemList.Show();
            dckViewer.Show();
            dckAdvancedQuery.Show();

        } // END setup panel from code

        /// <summary>
        /// Bit-flag test: true only when every bit of the requested value is set in the current
        /// mode. For example, with mode RETRIEVAL|WORKFLOW, checking WORKFLOW is true and checking
        /// SCAN is false. During construction the mode still has its default value, so the checks
        /// in LoadPanelSettingsFromCode see that value.
        /// </summary>
        private bool HasModule(ApplicationModules moduleToCheckFor)
        {
            return ((m_applicationMode & moduleToCheckFor  ) == moduleToCheckFor);
        }

        /// <summary>
        /// Configures all ten pooled viewers and passes them to the shared pool singleton, which is
        /// also used by ShowWFItemViewer.
        /// </summary>
        private void SetupWFItemViewers()
        {
            // COUNT - 1 is 10 iterations, covering list indexes 0 to 9, so it matches exactly the
            // ten viewers created earlier.
            for (int i = 0; i < WFITEM_VIEWERS_COUNT - 1; ++i)
            {
                m_lstWFItemViewerWindows[i].AutoHidePortion = 0.2;
                m_lstWFItemViewerWindows[i].CloseButton = true;
                m_lstWFItemViewerWindows[i].DockAreas = DockAreas.Document | DockAreas.DockBottom | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop;
                m_lstWFItemViewerWindows[i].HideOnClose = true;
                m_lstWFItemViewerWindows[i].ShowHint = DockState.Document;
                m_lstWFItemViewerWindows[i].ShowInTaskbar = false;
                m_lstWFItemViewerWindows[i].DockPanel = dockPanel1;
                // Show followed by Hide places each viewer in the panel's document area without
                // leaving it visible, so later Show calls only bring it back.
                m_lstWFItemViewerWindows[i].Show();
                m_lstWFItemViewerWindows[i].Hide();
            }

            // The pool receives the list of viewers; ShowWFItemViewer draws from it and releases
            // are reported back through the event subscribed below.
            Singleton<ObjectPool<DockWindowWFItemViewer>>.Instance().InitializePool(m_lstWFItemViewerWindows);
            // Subscribed each time this method runs, that is, on every ApplicationMode assignment
            // that includes WORKFLOW.
            Singleton<ObjectPool<DockWindowWFItemViewer>>.Instance().ObjectPoolObjectReleased += ObjectPool_ObjectPoolObjectReleased;
            
        }

        //This funcion is responsible for the load of the docking panel
        private IDockContent GetContentFromPersistString(string persistString)
        {

            // A persist string that matches a key returns the existing instance. Any other string
            // is taken as a type name, looked up with throwOnError off and ignoreCase on, and
            // built with its parameterless constructor.
            if (dictDockContentWindows.ContainsKey(persistString))
                return dictDockContentWindows[persistString] as IDockContent;
            else
                return Type.GetType(persistString, false, true).GetConstructor(Type.EmptyTypes).Invoke(null) as IDockContent;
        }
        #endregion

        /* ********************************
         * PUBLIC METHODS
         * ******************************** */
        #region Methods
        /// <summary>
        /// Opens a view for (you guessed it) viewing an item of type WFItem
        /// </summary>
        /// <param name="wfitemToView"></param>
        public void ShowWFItemViewer(IWFItem wfitemToView)
        {
            int id = wfitemToView.ID;
            // The pool decides which of the ten viewers is reused; the form does not check whether
            // that viewer was already showing another item.
            DockWindowWFItemViewer viewer = Singleton<ObjectPool<DockWindowWFItemViewer>>.Instance().GetObjectFromPool();
            // Removing the handler before adding it leaves exactly one subscription, even when the
            // same pooled viewer is handed out many times.
            viewer.DockContentHidden -= viewer_DockContentHidden;
            viewer.DockContentHidden += viewer_DockContentHidden;
            // The item ID is boxed into Tag and read back with Convert.ToInt32 by the hide and
            // release handlers, which skip viewers whose Tag is still null.
            viewer.Tag = id; // store the ID of the object being viewed
            viewer.Show();
            String viewName = viewer.ViewName;
            // Active state is updated before the events are raised, so handlers that read
            // ActiveViewerNumber or ActiveViewerType see the new viewer.
            ActiveViewerNumber = viewer.ID;
            ActiveViewerType = Platform.Core.Objects.ViewerType.WFItemViewer;
            // invoke the event handler
            if (ActiveViewerChanged != null)
                ActiveViewerChanged(this, new ViewerEventArgs(ItemType.WFItem, id, wfitemToView, ActiveViewerNumber, viewName, ViewerType.WFItemViewer));
            
            if (WFItemViewerOpened != null)
                WFItemViewerOpened(this, new ViewerEventArgs(ItemType.WFItem, id, wfitemToView, ActiveViewerNumber, viewer.ViewName));
        }

        /// <summary>
        /// Hides the active viewer (referenced as "WFItemView#" )
        /// </summary>
        public void CloseCurrentWFItemViewer()
        {
            DockWindowWFItemViewer dockVIEWER;
            // Scans the dictionary for viewer windows and hides only the first one that reports
            // IsActivated; the break stops after one, so at most one viewer is hidden.
            foreach (KeyValuePair<String, Object> item in dictDockContentWindows)
            {
                if (item.Value is DockWindowWFItemViewer)
                {
                    dockVIEWER = (DockWindowWFItemViewer)item.Value;
                    if (dockVIEWER.IsActivated)
                    {
                        dockVIEWER.Hide ();
                        break;
                    }
                }
            }
        }



        /// <summary>
        /// Hides every viewer in the dictionary, including ones already hidden; it is also called
        /// during FormClosed.
        /// </summary>
        public void CloseAllWFItemViewers()
        {
            DockWindowWFItemViewer dockVIEWER;
            foreach (KeyValuePair<String, Object> item in dictDockContentWindows)
            {
                if (item.Value is DockWindowWFItemViewer)
                {
                    dockVIEWER = (DockWindowWFItemViewer)item.Value;
                    dockVIEWER.Hide ();
                }
            }
        }

        /// <summary>
        /// Runs when the pool releases a viewer. It finds the viewer whose ViewNumber equals the
        /// released object's ID and, if that viewer ever held an item, raises WFItemViewerClosed
        /// with the pool as sender.
        /// </summary>
        void ObjectPool_ObjectPoolObjectReleased(object sender, ObjectPoolEventArgs e)
        {
            DockWindowWFItemViewer currentViewer;//viewer that is currently up
            int currentViewerID;
            foreach (KeyValuePair<String, Object> item in dictDockContentWindows)
            {
                if (item.Value is DockWindowWFItemViewer)
                {
                    currentViewer = (DockWindowWFItemViewer)item.Value;
                    // View numbers are 1 to 10 and unique, so at most one viewer matches even
                    // though the loop does not break.
                    if (currentViewer.ViewNumber == e.ObjectID)
                    {
                        // A viewer never shown through ShowWFItemViewer has a null Tag, so its
                        // release raises no event.
                        if (currentViewer.Tag != null)
                        {
                            currentViewerID = Convert.ToInt32(currentViewer.Tag);
                            if (WFItemViewerClosed != null)
                                WFItemViewerClosed(sender , new ViewerEventArgs(ItemType.WFItem, currentViewerID, currentViewer.ID , currentViewer.ViewName));

                        }

                    }
                }
            }
            
            
        }

        /// <summary>
        /// Subscribed per viewer in ShowWFItemViewer; it reports the hidden viewer's item ID,
        /// viewer ID and view name through WFItemViewerClosed.
        /// </summary>
        private void viewer_DockContentHidden(object sender, EventArgs e)
        {
            // the viewer is automatically closed when another document becomes active
            DockWindowWFItemViewer currentViewer = (DockWindowWFItemViewer)sender;
            // Tag is null only for viewers that were never given an item, and those produce no
            // event.
            if (currentViewer.Tag != null)
            {
                int currentViewerID = Convert.ToInt32(currentViewer.Tag);
                // invoke the event handler
                if (WFItemViewerClosed != null)
                    WFItemViewerClosed(sender, new ViewerEventArgs(ItemType.WFItem, currentViewerID, currentViewer.ID, currentViewer.ViewName));
            }
        }


        



        /* Switches the state of the active view */
        private void dockPanel1_ActiveDocumentChanged(object sender, EventArgs e)
        {
            ViewerEventArgs args;
            // Only work item viewers and the document viewer raise ActiveViewerChanged; switching
            // to any other document returns early. If no viewer has been shown yet,
            // ActiveViewerNumber 0 is bumped to 1, so a switch reports viewer 1 with item ID 0 and
            // a null item.
            if (dockPanel1.ActiveDocument is DockWindowWFItemViewer)
            {
                // this is a WFItem Viewer
                if (ActiveViewerNumber == 0)
                    ActiveViewerNumber = 1;
                // Item ID 0, a null item and an empty view name are sent here; the event carries
                // only the viewer type and number, not which item is shown.
                args = new ViewerEventArgs(ItemType.WFItem, 0, null, ActiveViewerNumber, string.Empty, Platform.Core.Objects.ViewerType.WFItemViewer);
            }
            else if (dockPanel1.ActiveDocument is DockWindowDocumentViewer)
                args = new ViewerEventArgs(ItemType.Document, 0, null, 0, string.Empty, Platform.Core.Objects.ViewerType.DocumentViewer);
            else
                return;
            // invoke the event handler
            if (ActiveViewerChanged != null)
                ActiveViewerChanged(this, args);
            
            
        }
        #endregion
    }
}
