/*
 * Shows the documents of a query result both as a flat list box and as a data-bound tree, and
 * turns user actions on either one into events that carry an item type and an ID. Callers push
 * data, captions and colours in through write-only properties. CurrentResults rebinds both views,
 * moving onto the UI thread when needed, then reapplies the expansion mode last set through
 * ExpandTreeNodes. The folders button picks which view is shown, and Delete and RemoveSelectedNode
 * read the selection from that view. Dropping files on the tree stores the file names and the
 * target document's custom data, then raises AddNew so listeners can read them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using Platform.WinFormsUIControls;
using Platform.WinFormsUIControls.Controls;
using Platform.WinFormsUIControls.Common;
using Platform.WinFormsUIControls.DockControls;
using Platform.Core.Objects;
using Platform.Core;
using Platform.Core.MVP.Core;
using Platform.Core.Presenter;
using Platform.Core.MVP.Core.Configuration.Views;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.Core.MVP.WinForms;
using Platform.Core.Presenter.Workflow;
using Platform.Core.MVP.Core.Services;
using Platform.Core.MVP;

namespace Thorium.Controls
{
    [View(typeof(MainTask), "QueryResultsDocumentView")]
    public class DocumentResultListControl : WinUserControlView, IQueryResultsView
    {
        /// <summary>
        /// Expansion mode last given to ExpandTreeNodes, kept so every rebind can apply it again.
        /// The default 0 matches neither 1 nor 2, so new trees stay as bound.
        /// </summary>
        int m_intTreeViewExpansionMode;
        /// <summary>
        /// Document picked by the last right-click on a document node. The open-workflow menu item
        /// reads it and then resets it to null.
        /// </summary>
        Document m_docCurrentDoc = null;

        /// <summary>
        /// Custom data of the document that files were last dropped on, or null when the drop hit
        /// no document node.
        /// </summary>
        List<Platform.Core.Objects.CustomDataEX> m_lstSelectedItemsCustomData = null;
        private List<string> m_lstDragDropFilenames = null;

        /// <summary>
        /// Each event is raised only when it has subscribers. The SelectedItemEventArgs ones carry
        /// ItemType.Document or ItemType.WFItem together with the item's ID.
        /// </summary>
        public event EventHandler AddNew;
        public event EventHandler<SelectedItemEventArgs> SelectedItemChanged;
        public event EventHandler<SelectedItemEventArgs> ViewSelectedItem;
        public event EventHandler<SelectedItemEventArgs> DeleteSelectedItem;
        public event EventHandler<SelectedItemEventArgs> ViewWFItemForSelectedDocument;
        public event EventHandler WFItemSetOwner;
        public event EventHandler MoveDocument;
        public event EventHandler ClearResults;
        private System.Windows.Forms.ListBox lstResultListbox;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private Platform.WinFormsUIControls.Controls.ToolStrip.VistaToolStrip toolStripTopStrip;
        private System.Windows.Forms.ToolStripLabel lblResultsHeader;
        private System.Windows.Forms.ToolStripDropDownButton btnAdd;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripButton btnClearResults;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnFolders;
        private BindableTreeView trvDocumentsTree;
        private System.Windows.Forms.ImageList treeNodeImageList;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ctmnuOpenWFItem;
        private System.Windows.Forms.ToolStripMenuItem ctmnuAddToWFItem;
        private System.ComponentModel.IContainer components = null;

        public DocumentResultListControl()
        {
            // Handlers are wired after InitializeComponent because the controls they attach to
            // exist only from that point.
            InitializeComponent();
            CreateEventHandlers();
        }

        private void CreateEventHandlers()
        {
            this.lstResultListbox.SelectedIndexChanged += new EventHandler(lstResultListbox_SelectedIndexChanged);
            this.lstResultListbox.DoubleClick +=new EventHandler(lstResultListbox_DoubleClick);
            this.btnAdd.Click += new EventHandler((e,g)=>{if (this.AddNew != null)  this.AddNew(this,EventArgs.Empty);});
            this.btnDelete.Click +=new EventHandler(btnDelete_Click);
            this.btnClearResults.Click += new EventHandler((e, g) => { if (this.ClearResults != null) this.ClearResults(this, EventArgs.Empty); });
            // Toggles between the tree and the list, which share the same fill-docked area. While
            // the button is checked the tree is visible and the bottom tool strip panel is hidden,
            // and the reverse when it is unchecked.
            this.btnFolders.Click += new EventHandler((e, g) =>
                                                            { this.btnFolders.Checked = !this.btnFolders.Checked;
                                                              this.trvDocumentsTree.Visible = this.btnFolders.Checked;
                                                              this.toolStripContainer1.BottomToolStripPanel.Visible = !this.btnFolders.Checked;
                                                            });
            this.trvDocumentsTree.DoubleClick +=new EventHandler(trvDocuments_DoubleClick);
            this.trvDocumentsTree.AfterSelect +=new TreeViewEventHandler(trvDocuments_AfterSelect);
            // Uses MouseUp, not MouseClick, so that a right-click selects the node under the
            // cursor before the context menu opens.
            this.trvDocumentsTree.MouseUp += new MouseEventHandler(trvDocumentsTree_MouseClick);
            this.trvDocumentsTree.DragEnter += new DragEventHandler(trvDocumentsTree_DragEnter);
            this.trvDocumentsTree.DragDrop += new DragEventHandler(trvDocumentsTree_DragDrop);
            
            // Raises the event only for a document that is in a workflow. m_docCurrentDoc is then
            // cleared in every case, so another right-click is needed before the next use.
            this.ctmnuOpenWFItem.MouseUp += new MouseEventHandler((e,g) => 
                { if (m_docCurrentDoc != null && m_docCurrentDoc.IsInWorkFlow)
                  {
                    SelectedItemEventArgs ev = new SelectedItemEventArgs(ItemType.Document, m_docCurrentDoc.ID);
                    if (this.ViewWFItemForSelectedDocument != null)
                       this.ViewWFItemForSelectedDocument(this, ev);
                  }
                  m_docCurrentDoc = null;
                });

            this.ctmnuAddToWFItem.MouseUp += new MouseEventHandler((e, g) =>
                                                                {
                                                                    if (this.MoveDocument != null)
                                                                        this.MoveDocument(this, null);
                                                                });

        }
        void trvDocumentsTree_DragDrop(object sender, DragEventArgs e)
        {
            // Sets DragDropFilenames before AddNew is raised below, so AddNew handlers can read
            // it. The values persist until the next drop.
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            this.DragDropFilenames = new List<string>(files);

            Point p = new Point(e.X, e.Y);
            // DragEventArgs gives screen coordinates, so they are converted to tree-client
            // coordinates before the hit test.
            p = trvDocumentsTree.PointToClient(p);
            TreeNodeEX node = (TreeNodeEX)trvDocumentsTree.GetNodeAt(p);
            // A drop on empty space or on a node that is not a document gives null custom data.
            // The files are still passed on through AddNew.
            if (node != null && node.NodeObject is Document)
            {
                this.SelectedItemsCustomData = ((Document)node.Tag).CustomDataEXs;
            }
            else
                this.SelectedItemsCustomData = null;

            if (this.AddNew != null)
            this.AddNew(this, EventArgs.Empty);
        }
        void trvDocumentsTree_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops get an effect. Any other data keeps the default effect, so the drop
            // is refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false) == true)
                e.Effect = DragDropEffects.All;
            // Focuses the tree so the drag feedback and the selection show on this control.
            this.trvDocumentsTree.Focus();
        }

        private void trvDocumentsTree_MouseClick(object sender, MouseEventArgs e)
        {
            // Runs for every button. GetNodeAt returns null over empty space, which clears the
            // selection. Any change of node fires AfterSelect, which raises SelectedItemChanged.
            this.trvDocumentsTree.SelectedNode = trvDocumentsTree.GetNodeAt(e.X, e.Y);
            if (e.Button == MouseButtons.Right)
            {
                TreeNodeEX node = (TreeNodeEX)trvDocumentsTree.SelectedNode;
                if (node != null && node.NodeObject is Document)
                {
                    this.m_docCurrentDoc = (Document)node.Tag;
                    // The item is looked up by its Name. Opening the active workflow item is
                    // offered only when the document is in a workflow.
                    contextMenuStrip1.Items[ctmnuOpenWFItem.Name].Enabled = this.m_docCurrentDoc.IsInWorkFlow;
                    contextMenuStrip1.Show(trvDocumentsTree, e.X, e.Y);
                }
            }
        }
        

        /// <summary>
        /// Maps the selected node to an event: document nodes give ItemType.Document, WFItem nodes
        /// give ItemType.WFItem, and any other node object raises nothing.
        /// </summary>
        private void trvDocuments_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (this.trvDocumentsTree.SelectedNode != null)
            {
                TreeNodeEX node = (TreeNodeEX)trvDocumentsTree.SelectedNode;
                if (node.NodeObject is Document)
                {
                    int intID = ((Document)node.NodeObject).ID;
                    SelectedItemEventArgs ev = new SelectedItemEventArgs(ItemType.Document,intID);
                    if (this.SelectedItemChanged != null)
                        this.SelectedItemChanged(this, ev);
                }
                else if (node.NodeObject is WFItem)
                {
                    int intID = ((WFItem)node.NodeObject).ID;
                    SelectedItemEventArgs ev = new SelectedItemEventArgs(ItemType.WFItem, intID);
                    if (this.SelectedItemChanged != null)
                        this.SelectedItemChanged(this, ev);
                }
            }

        }
        private void trvDocuments_DoubleClick(object sender, EventArgs e)
        {
            // Relies on MouseUp having already moved the selection to the clicked node, so a
            // double-click over empty space finds null and does nothing.
            TreeNodeEX node = (TreeNodeEX)trvDocumentsTree.SelectedNode;
            if (node == null)
                return;

            if (node.NodeObject is Document)
            {
                int intID = ((Document)node.NodeObject).ID;
                SelectedItemEventArgs ev = new SelectedItemEventArgs(ItemType.Document, intID);
                if (this.ViewSelectedItem != null)
                    this.ViewSelectedItem(this, ev);
            }
            else if (node.NodeObject is WFItem)
            {
                int intID = ((WFItem)node.NodeObject).ID;
                SelectedItemEventArgs ev = new SelectedItemEventArgs(ItemType.WFItem, intID);
                if (this.ViewSelectedItem != null)
                    this.ViewSelectedItem(this, ev);
            }

        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // The list's selection counts only while the list shows, that is while the folder tree is off.
            if (!this.btnFolders.Checked && this.lstResultListbox.SelectedItem is Document)
            {
                int intID = ((Document)this.lstResultListbox.SelectedItem).ID;
                SelectedItemEventArgs ev = new SelectedItemEventArgs(ItemType.Document, intID);
                if (this.DeleteSelectedItem != null)
                    this.DeleteSelectedItem(this, ev);
            }
            else if (this.trvDocumentsTree.SelectedNode != null)
            {
                TreeNodeEX node = (TreeNodeEX)trvDocumentsTree.SelectedNode;
                if (node.NodeObject is Document)
                {
                    int intID = ((Document)node.NodeObject).ID;
                    SelectedItemEventArgs ev = new SelectedItemEventArgs(ItemType.Document, intID);
                    if (this.DeleteSelectedItem != null)
                        this.DeleteSelectedItem(this, ev);
                }
            }
        }

        /// <summary>
        /// Only Document entries raise events. The list holds nothing else because DataBindItems
        /// adds only documents.
        /// </summary>
        private void lstResultListbox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lstResultListbox.SelectedItem is Document)
            {
                int intID = ((Document)this.lstResultListbox.SelectedItem).ID;
                SelectedItemEventArgs ev = new SelectedItemEventArgs(ItemType.Document, intID);
                if (this.SelectedItemChanged != null)
                    this.SelectedItemChanged(this, ev);
            }
        }

        private void lstResultListbox_DoubleClick(object sender, EventArgs e)
        {
            if (this.lstResultListbox.SelectedItem is Document)
            {
                int intID = ((Document)this.lstResultListbox.SelectedItem).ID;
                SelectedItemEventArgs ev = new SelectedItemEventArgs(ItemType.Document, intID);
                if (this.ViewSelectedItem != null)
                    this.ViewSelectedItem(this,ev);
            }
        }

        #region Properties
        public string Title
        {
            set
            {
                // Sets only the immediate parent's text. With no parent the value is dropped.
                if (this.Parent != null)
                    this.Parent.Text = value;
            }
        }

        public string ParentControlText
        {
            set
            {
                if (this.Parent != null)
                {
                    Control ctrl = this.Parent;
                    // Walks up the parent chain to the first DockContent and sets both its tab
                    // text and its text. If no ancestor is a DockContent, nothing changes.
                    do
                    {
                        if (ctrl is DockContent)
                        {
                            ((DockContent)ctrl).TabText = value;
                            ctrl.Text = value;
                            break;
                        }
                        else
                            ctrl = ctrl.Parent;
                    } while (ctrl != null);
                }
            }
        }
        public string ButtonAddText
        {
            set
            {
                this.btnAdd.Text = value;
            }
        }
        public string ButtonDeleteText
        {
            set
            {
                this.btnDelete.Text = value;
            }
        }
        public string ButtonClearQueryResultsText
        {
            set
            {
                this.btnClearResults.Text = value;
            }
        }
        public string ButtonShowQueryResultsTreeText
        {
            set
            {
                this.btnFolders.Text = value;
            }
        }
        public string OpenActiveWFItemForDocumentCaption
        {
            set
            {
                this.ctmnuOpenWFItem.Text = value;
            }
        }
        public string AddDocumentToWFItemCaption
        {
            set
            {
                this.ctmnuAddToWFItem.Text = value;
            }
        }
        public Platform.Core.Objects.IQueryResult CurrentResults
        {
            set
            {
                DataBindItems(value);
            }
        }
        /// <summary>
        /// Takes object so that the same value can be passed back through the Invoke lambda. Every
        /// use casts it to IQueryResult.
        /// </summary>
        private void DataBindItems(object iqueryResult)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks until the UI thread has run the rebind, so the setter returns only
                // after both views are updated.
                this.Invoke(new MethodInvoker( () => { DataBindItems(iqueryResult); }));
            }
            else
            {
                this.lstResultListbox.SuspendLayout();
                this.trvDocumentsTree.SuspendLayout();
                // The list is cleared on every call. The tree is reset either by binding to the
                // new documents or by setting its DataSource to null below, so the two views never
                // show different result sets.
                this.lstResultListbox.Items.Clear();
                if (iqueryResult != null && ((Platform.Core.Objects.IQueryResult)iqueryResult).Documents != null)
                {
                    foreach (Document document in ((Platform.Core.Objects.IQueryResult)iqueryResult).Documents)
                    {
                        this.lstResultListbox.Items.Add(document);
                    }
                    this.trvDocumentsTree.DataSource = ((Platform.Core.Objects.IQueryResult)iqueryResult).Documents;
                    this.trvDocumentsTree.Sort();
                    // Setting Sorted after the items are added makes the list box sort the items
                    // already present.
                    this.lstResultListbox.Sorted = true;
                }
                else
                    this.trvDocumentsTree.DataSource = null;
                // Rebinding replaces the tree's nodes, so the stored expansion mode is applied
                // again to the new ones.
                SetTreeViewExpansion(m_intTreeViewExpansionMode);
                this.lstResultListbox.ResumeLayout(true);
                this.trvDocumentsTree.ResumeLayout(true);
            }
        }

        public DataSet CurrentResultsDataset
        {
            set
            {
                if (value != null)
                {
                }
            }
        }

        /// <summary>
        /// The setters are private, so only the drag-drop handler fills these two properties.
        /// </summary>
        public List<CustomDataEX> SelectedItemsCustomData
        {
            get { return m_lstSelectedItemsCustomData; }
            private set { m_lstSelectedItemsCustomData = value; }
        }
        public List<string> DragDropFilenames
        {
            get { return m_lstDragDropFilenames; }
            private set { m_lstDragDropFilenames = value; }
        }
        public int ExpandTreeNodes
        {
            set
            {
                m_intTreeViewExpansionMode = value;
                SetTreeViewExpansion(value);
            }
        }
        private void SetTreeViewExpansion(int value)
        {
            // 1 calls the tree's Expand and 2 its ExpandAll. Any other value leaves the current
            // expansion untouched and does not collapse anything.
            if (value == 1)
                this.trvDocumentsTree.Expand();
            if (value == 2)
                this.trvDocumentsTree.ExpandAll();
        }

        public string QueryResultsHeader
        {
            set
            {
                this.lblResultsHeader.Text = value;
            }
        }

        public Color DocumentsPanelColor1
        {
            set
            {
                // The three DocumentsPanelColor setters take effect only when the direct parent is
                // an XPanderPanel. Otherwise the colour is ignored.
                if (this.Parent is XPanderPanel)
                {
                    ((XPanderPanel)this.Parent).ColorCaptionGradientBegin = value;
                }
            }
        }
        public Color DocumentsPanelColor2
        {
            set
            {
                if (this.Parent is XPanderPanel)
                {
                    ((XPanderPanel)this.Parent).ColorCaptionGradientEnd = value;
                }
            }
        }
        public Color DocumentsPanelColor3
        {
            set
            {
                if (this.Parent is XPanderPanel)
                {
                    ((XPanderPanel)this.Parent).CaptionForeColor = value;
                }
            }
        }
        public Color WFItemPanelColor1
        {
            set
            {

            }
        }
        public Color WFItemPanelColor2
        {
            set
            {

            }
        }
        public Color WFItemPanelColor3
        {
            set
            {

            }
        }

        public Platform.Core.ApplicationModules ApplicationMode
        {
            set
            {
                // Family and Dossier both disable the context menu and hide its two items. Any
                // other value changes nothing, so switching away from those modes keeps the menu
                // off.
                switch (value)
                {
                    case ApplicationModules.Family:
                        this.contextMenuStrip1.Enabled = false;
                        this.ctmnuAddToWFItem.Visible = false;
                        this.ctmnuOpenWFItem.Visible = false;
                        break;
                    case ApplicationModules.Dossier:
                        this.contextMenuStrip1.Enabled = false;
                        this.ctmnuAddToWFItem.Visible = false;
                        this.ctmnuOpenWFItem.Visible = false;
                        break;
                }
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Removes the selected document from the view, choosing the list or the tree by the same
        /// test as btnDelete_Click. It touches only the visible view.
        /// </summary>
        public void RemoveSelectedNode()
        {
            // While the list shows, the document deleted is the list's selection, as in btnDelete_Click.
            if (!this.btnFolders.Checked && this.lstResultListbox.SelectedItem is Document)
            {
                this.lstResultListbox.Items.Remove(this.lstResultListbox.SelectedItem);
                return;
            }
            // Tree nodes are removed only when they hold a document. WFItem or other nodes stay.
            TreeNodeEX delSelectedNode = (TreeNodeEX)trvDocumentsTree.SelectedNode;
            if (delSelectedNode != null && delSelectedNode.NodeObject is Document)
            {
                delSelectedNode.Remove();
            }
        }
        #endregion


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the image list and the context menu created with it, so disposing
            // it releases them together with the control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentResultListControl));
            this.lstResultListbox = new System.Windows.Forms.ListBox();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.trvDocumentsTree = new Platform.WinFormsUIControls.Controls.BindableTreeView();
            this.treeNodeImageList = new System.Windows.Forms.ImageList(this.components);
            this.toolStripTopStrip = new Platform.WinFormsUIControls.Controls.ToolStrip.VistaToolStrip();
            this.lblResultsHeader = new System.Windows.Forms.ToolStripLabel();
            this.btnAdd = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.btnClearResults = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnFolders = new System.Windows.Forms.ToolStripButton();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctmnuOpenWFItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmnuAddToWFItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripContainer1.ContentPanel.SuspendLayout();
            toolStripContainer1.TopToolStripPanel.SuspendLayout();
            toolStripContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trvDocumentsTree)).BeginInit();
            this.toolStripTopStrip.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstResultListbox
            // 
            this.lstResultListbox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstResultListbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstResultListbox.Font = new System.Drawing.Font("Verdana", 10F);
            this.lstResultListbox.FormattingEnabled = true;
            this.lstResultListbox.ItemHeight = 16;
            this.lstResultListbox.Location = new System.Drawing.Point(0, 0);
            this.lstResultListbox.Name = "lstResultListbox";
            this.lstResultListbox.Size = new System.Drawing.Size(386, 480);
            this.lstResultListbox.TabIndex = 5;
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.AutoScroll = true;
            this.toolStripContainer1.ContentPanel.Controls.Add(this.trvDocumentsTree);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.lstResultListbox);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(386, 491);
            this.toolStripContainer1.Dock = DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);                        
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(386, 522);
            this.toolStripContainer1.TabIndex = 6;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStripTopStrip);
            // 
            // trvDocumentsTree
            // 
            this.trvDocumentsTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.trvDocumentsTree.DataBindingInfos = ((System.Collections.Generic.List<Platform.WinFormsUIControls.Controls.DataBindingInfo>)(resources.GetObject("trvDocumentsTree.DataBindingInfos")));
            this.trvDocumentsTree.Dock = DockStyle.Fill;
            this.trvDocumentsTree.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.trvDocumentsTree.AllowDrop = true;
            this.trvDocumentsTree.HideSelection = false;
            this.trvDocumentsTree.ImageIndex = 0;
            this.trvDocumentsTree.ImageList = this.treeNodeImageList;
            this.trvDocumentsTree.Location = new System.Drawing.Point(0, 0);            
            this.trvDocumentsTree.Name = "trvDocumentsTree";
            this.trvDocumentsTree.SelectedImageIndex = 0;
            this.trvDocumentsTree.SelectedNodeFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.trvDocumentsTree.ShowNodeToolTips = true;
            this.trvDocumentsTree.Size = new System.Drawing.Size(386, 491);
            this.trvDocumentsTree.TabIndex = 6;
            // 
            // treeNodeImageList
            // 
            this.treeNodeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("treeNodeImageList.ImageStream")));
            this.treeNodeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.treeNodeImageList.Images.SetKeyName(0, "DossierYellow.ico");
            this.treeNodeImageList.Images.SetKeyName(1, "DossierGreen.ico");
            this.treeNodeImageList.Images.SetKeyName(2, "DossierBlack.ico");
            this.treeNodeImageList.Images.SetKeyName(3, "DossierBleu Documents.ico");
            this.treeNodeImageList.Images.SetKeyName(4, "DossierYellow.ico");
            this.treeNodeImageList.Images.SetKeyName(5, "DossierBlue.ico");
            // 
            // toolStripTopStrip
            // 
            this.toolStripTopStrip.Dock = DockStyle.None;
            this.toolStripTopStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripTopStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStripTopStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblResultsHeader,
            this.btnAdd,
            this.btnDelete,
            this.btnClearResults,
            this.toolStripSeparator1,
            this.btnFolders});
            this.toolStripTopStrip.Location = new System.Drawing.Point(3, 0);            
            this.toolStripTopStrip.Name = "toolStripTopStrip";
            this.toolStripTopStrip.Size = new System.Drawing.Size(239, 31);
            this.toolStripTopStrip.Stretch = true;
            this.toolStripTopStrip.TabIndex = 0;
            // 
            // lblResultsHeader
            // 
            this.lblResultsHeader.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResultsHeader.Name = "lblResultsHeader";
            this.lblResultsHeader.Size = new System.Drawing.Size(109, 28);
            this.lblResultsHeader.Text = "Query Results";
            // 
            // btnAdd
            // 
            this.btnAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(37, 28);
            this.btnAdd.Text = "Add";
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(28, 28);
            this.btnDelete.Text = "Delete";
            // 
            // btnClearResults
            // 
            this.btnClearResults.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnClearResults.Image = ((System.Drawing.Image)(resources.GetObject("btnClearResults.Image")));
            this.btnClearResults.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClearResults.Name = "btnClearResults";
            this.btnClearResults.Size = new System.Drawing.Size(28, 28);
            this.btnClearResults.Text = "Clear Results";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // btnFolders
            // 
            this.btnFolders.Checked = true;
            this.btnFolders.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btnFolders.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnFolders.Image = ((System.Drawing.Image)(resources.GetObject("btnFolders.Image")));
            this.btnFolders.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFolders.Name = "btnFolders";
            this.btnFolders.Size = new System.Drawing.Size(28, 28);
            this.btnFolders.Text = "Show TreeFolders";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.BackColor = System.Drawing.Color.Blue;
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctmnuOpenWFItem,this.ctmnuAddToWFItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.contextMenuStrip1.ShowImageMargin = false;
            this.contextMenuStrip1.Size = new System.Drawing.Size(180, 26);
            // 
            // ctmnuOpenWFItem
            // 
            this.ctmnuOpenWFItem.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctmnuOpenWFItem.ForeColor = System.Drawing.Color.White;
            this.ctmnuOpenWFItem.Name = "ctmnuOpenWFItem";
            this.ctmnuOpenWFItem.Size = new System.Drawing.Size(179, 22);
            this.ctmnuOpenWFItem.Text = "Open Active case";
            // 
            // ctmnuAddToWFItem
            // 
            this.ctmnuAddToWFItem.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctmnuAddToWFItem.ForeColor = System.Drawing.Color.White;
            this.ctmnuAddToWFItem.Name = "ctmnuAddToWFItem";
            this.ctmnuAddToWFItem.Size = new System.Drawing.Size(255, 22);
            this.ctmnuAddToWFItem.Text = "Add To Workflow";
            // 
            // DocumentResultListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.toolStripContainer1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(200, 200);
            this.Name = "DocumentResultListControl";
            this.Size = new System.Drawing.Size(386, 522);
            toolStripContainer1.ContentPanel.ResumeLayout(false);
            toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            toolStripContainer1.TopToolStripPanel.PerformLayout();
            toolStripContainer1.ResumeLayout(false);
            toolStripContainer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trvDocumentsTree)).EndInit();
            this.toolStripTopStrip.ResumeLayout(false);
            this.toolStripTopStrip.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion


    }
}
