/*
 * A WinForms user control that lists query-result work items in a single column and turns user
 * actions into events carrying the chosen item's ID. Callers push data and captions in through
 * setter-only properties, and CurrentResults binds the items on the UI thread. Selection,
 * double-click, the delete button and the right-click menu all record the picked item in
 * m_currentWFItem before raising their events. Several interface members are accepted but ignored.
 * The constructor must create the designer controls before it wires handlers and column getters.
 */
using System.Collections.Generic;
using Platform.Core;
using Platform.Core.MVP.Core.Configuration.Views;
using Platform.Core.MVP.WinForms;
using Platform.Core.Objects;
using Platform.Core.Presenter;
using Platform.Core.Presenter.ViewInterfaces;
using Thorium.Utilities;
using Platform.WinFormsUIControls.Controls.ListControls;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Platform.WinFormsUIControls;
using Platform.WinFormsUIControls.DockControls;
using Platform.WinFormsUIControls.Controls;

namespace Thorium.Controls {
  [View(typeof(MainTask), "QueryResultsWFItemView")]
  public partial class WFItemResultListControl : WinUserControlView, IQueryResultsView {
    /// <summary>
    /// Last work item taken from the list selection, which the context menu's open entry reads;
    /// OpenSelectedWFItem resets it to null afterwards.
    /// </summary>
    Platform.Core.Objects.WFItem m_currentWFItem;

    #region [  Events  ]

    public event EventHandler AddNew;
    public event EventHandler<SelectedItemEventArgs> SelectedItemChanged;
    public event EventHandler<SelectedItemEventArgs> ViewSelectedItem;
    public event EventHandler<SelectedItemEventArgs> DeleteSelectedItem;
    public event EventHandler<SelectedItemEventArgs> ViewWFItemForSelectedDocument;
    public event EventHandler WFItemSetOwner;
    public event EventHandler ClearResults;
    public event EventHandler MoveDocument;

    #endregion

    #region [  Properties  ]

    public string Title {
      // Sets the parent's caption, not this control's, and is ignored while the control has no
      // parent.
      set { if(Parent != null) Parent.Text = value; }
    }
    public string ButtonAddText {
      set {
        btnAdd.Text = value;
      }
    }

    public string ButtonDeleteText {
      set {
        btnDelete.Text = value;
      }
    }

    public string ButtonClearQueryResultsText {
      set {
        btnClearResults.Text = value;
      }
    }

    public string ButtonShowQueryResultsTreeText {
      set {
      }
    }

    /// <summary>
    /// Walks up the parent chain to the first DockContent and sets both its tab text and caption;
    /// nothing changes if no ancestor is a DockContent.
    /// </summary>
    public string ParentControlText {
      set {
        if(Parent != null) {
          Control p = Parent;
          while(p != null) {
            if(p is DockContent) {
              ((DockContent)p).TabText = value;
              p.Text = value;
              break;
            }
            p = p.Parent;
          }
        }
      }
    }

    public List<string> DragDropFilenames { get; private set; }

    public int ExpandTreeNodes {
      set { }
    }

    public string AddDocumentToWFItemCaption {
      set {
      }
    }

    /// <summary>
    /// A null result is ignored, so the list keeps showing its previous rows.
    /// </summary>
    public IQueryResult CurrentResults {
      set {
        if(value != null)
          DataBindList(value);
      }
    }
    private void DataBindList(object iqueryResult) {
      // The setter may be called off the UI thread; Invoke re-enters this method synchronously on
      // the UI thread, where it takes the else branch.
      if(InvokeRequired) {
        Invoke((MethodInvoker)delegate()
        {
          DataBindList(iqueryResult);
        });
      }
      else {
        Cursor = Cursors.WaitCursor;
        // Replaces all rows with the result's WFItems, under a wait cursor.
        lstResultListbox.SetObjects(((IQueryResult)iqueryResult).WFItems);
        Cursor = Cursors.Default;
      }
    }

    public DataSet CurrentResultsDataset { set { } }
    public List<CustomDataEX> SelectedItemsCustomData { get; private set; }
    public string QueryResultsHeader {
      set { lblResultsHeader.Text = value; }
    }
    public Color DocumentsPanelColor1 { set { } }
    public Color DocumentsPanelColor2 { set { } }
    public Color DocumentsPanelColor3 { set { } }
    public Color WFItemPanelColor1 {
      set {
        // Acts only when the direct parent is an XPanderPanel; otherwise the colour is dropped.
        if(Parent is XPanderPanel) ((XPanderPanel)Parent).ColorCaptionGradientBegin = value;
      }
    }
    public Color WFItemPanelColor2 {
      set {
        if(Parent is XPanderPanel) ((XPanderPanel)Parent).ColorCaptionGradientEnd = value;
      }
    }
    public Color WFItemPanelColor3 {
      set {
        if(Parent is XPanderPanel) ((XPanderPanel)Parent).CaptionForeColor = value;
      }
    }
    public ApplicationModules ApplicationMode {
      set {
        // Hides the control and its parent unless the Worker flag is set in the bitmask. A mode
        // containing Worker, alone or with other flags, leaves visibility unchanged, and nothing
        // here makes the control visible again.
        if((value & ApplicationModules.Worker) != ApplicationModules.Worker) {
          Visible = false;
          if(Parent != null) 
            Parent.Visible = false;
        }
      }
    }
    #endregion

    #region [  IQueryResultsView  ]
    public void RemoveSelectedNode() {
    }
    public string OpenActiveWFItemForDocumentCaption {
      set {
      }
    }
    #endregion

    /// <summary>
    /// InitializeComponent must run first, because the next two calls use the controls it creates.
    /// </summary>
    public WFItemResultListControl() {
      InitializeComponent();
      CreateEventHandlers();
      SetupListView();
    }
    private void SetupListView() {
      // The single column shows each row's title, coloured by item status; both getters cast the
      // row object to WFItem.
      colItemID.ColorGetter = delegate(object wfitem) { return ((WFItem)wfitem).ItemStatusColors; };
      colItemID.AspectGetter = delegate(object wfitem) { return ((WFItem)wfitem).ItemTitle; };
    }
    void CreateEventHandlers() {
      lstResultListbox.DoubleClick += lstResultListbox_DoubleClick;
      lstResultListbox.SelectedIndexChanged += lstResultListbox_SelectedIndexChanged;
      btnAdd.Click += delegate { if(AddNew != null) AddNew(this, EventArgs.Empty); };
      btnDelete.Click += btnDelete_Click;
      btnClearResults.Click += delegate { if(ClearResults != null) ClearResults(this, EventArgs.Empty); };
      lstResultListbox.MouseClick += lstResultListbox_MouseClick;

      ctmnuOpenWFItem.MouseUp += OpenSelectedWFItem;
      ctmnuWFItemOwner.MouseUp += ChangeWFItemOwner;
    }
    /// <summary>
    /// Runs from the context menu's open entry. It clears the remembered item afterwards, so the
    /// menu needs a fresh click before it can open an item again.
    /// </summary>
    void OpenSelectedWFItem(object sender, MouseEventArgs e) {
      if(m_currentWFItem != null) {
        SelectedItemEventArgs q = new SelectedItemEventArgs(ItemType.WFItem, m_currentWFItem.ID);
        if(ViewSelectedItem != null) ViewSelectedItem(this, q);
      }
      m_currentWFItem = null;
    }
    void ChangeWFItemOwner(object sender, MouseEventArgs e) {
      // Passes the menu item as sender and no item ID, unlike the other item events.
      if(WFItemSetOwner != null) WFItemSetOwner(sender, EventArgs.Empty);
    }

    #region [  Events  ]

    void lstResultListbox_MouseClick(object sender, MouseEventArgs e) {
      if(lstResultListbox.SelectedObject is WFItem)
        m_currentWFItem = (WFItem)lstResultListbox.SelectedObject;
      // Shows the menu at the click point only for a right click once an item is known; with
      // nothing selected or remembered, no menu appears.
      if(e.Button == MouseButtons.Right && m_currentWFItem != null) {
        contextMenuStrip1.Show(lstResultListbox, e.X, e.Y);
      }
    }
    /// <summary>
    /// Does nothing when no WFItem is selected.
    /// </summary>
    void btnDelete_Click(object sender, EventArgs e) {
      if(lstResultListbox.SelectedObject is WFItem) {
        m_currentWFItem = (WFItem)lstResultListbox.SelectedObject;
        SelectedItemEventArgs q = new SelectedItemEventArgs(ItemType.WFItem, m_currentWFItem.ID);
        if(DeleteSelectedItem != null) DeleteSelectedItem(this, q);
      }
    }
    void lstResultListbox_SelectedIndexChanged(object sender, EventArgs e) {
      if(lstResultListbox.SelectedObject is WFItem) {
        m_currentWFItem = (WFItem)lstResultListbox.SelectedObject;
        SelectedItemEventArgs q = new SelectedItemEventArgs(ItemType.WFItem, m_currentWFItem.ID);
        if(SelectedItemChanged != null) SelectedItemChanged(this, q);
      }
    }
    /// <summary>
    /// Double-click raises the same ViewSelectedItem event as the context menu's open entry.
    /// </summary>
    void lstResultListbox_DoubleClick(object sender, EventArgs e) {
      if(lstResultListbox.SelectedObject is WFItem) {
        m_currentWFItem = (WFItem)lstResultListbox.SelectedObject;
        SelectedItemEventArgs q = new SelectedItemEventArgs(ItemType.WFItem, m_currentWFItem.ID);
        if(ViewSelectedItem != null) ViewSelectedItem(this, q);
      }
    }

    #endregion
  } // class
} // namespace
