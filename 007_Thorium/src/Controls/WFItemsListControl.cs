/*
 * Shows workflow items in an ObjectListView and keeps a shared WFItemQueryFilter in step with a
 * bar of group and type combos, status and date-range checkbox dropdowns and two date pickers.
 * Data only comes in through write-only properties set by the owner, and user actions go back out
 * as events, with the filter attached to the refresh and group-change events. Set the status and
 * date-range texts and the valid group and type lists before SelectedWFItemFiltering, because that
 * setter fills the dropdowns from those texts and looks up groups and types in those lists. Set
 * ItemCountText and TotalWFItemsInSystem before CurrentWFItems, since binding is when the count
 * label is formatted. Tile view is drawn by the nested TiledItemsRenderer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Platform.Core.MVP.Core.Configuration.Views;
using Platform.Core.Presenter;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.Core.MVP.WinForms;
using Platform.WinFormsUIControls.Controls.ListControls;
using Platform.WinFormsUIControls.Controls.DropDownCheckBox;
using Platform.Core.Objects;
using System.Drawing;
using System.Drawing.Drawing2D;
using Platform.WinFormsUIControls.Controls;
using Platform.WinFormsUIControls.DockControls;

namespace Thorium.Controls
{
    [View(typeof(MainTask), "WFItemListView")]
    public partial class WFItemsListControl : WinUserControlView, IWFItemListView
    {
        #region constants
        const string STR_OneDoc = "OneDoc";
        const string STR_NoDocs = "NoDocs";
        const string STR_ManyDocuments = "ManyDocuments";
        #endregion
        #region privateVariables
        /// <summary>
        /// Composite format for the count label: {0} gets the number of bound items and {1} gets
        /// m_lngTotalWFItemsInSystem. An empty template makes the label empty after the next bind.
        /// </summary>
        private string m_strItemCountTextTemplate = string.Empty;
        /// <summary>
        /// Each status text is shown as a checkbox caption and is also the key used to read that
        /// checkbox back from CheckBoxItems, so the five texts must be distinct. An empty "new"
        /// text stops the status dropdown from being filled at all.
        /// </summary>
        private string m_strWFItemFilterNewText = string.Empty;
        private string m_strWFItemFilterCheckedOutText = string.Empty;
        private string m_strWFItemFilterIncompleteText = string.Empty;
        private string m_strWFItemFilterCompletedText = string.Empty;
        private string m_strWFItemFilterDeletedText = string.Empty;
        private string m_strWFItemFilterExportedText = string.Empty;
        /// <summary>
        /// The date-range texts work the same way as the status texts: they are captions and lookup
        /// keys. An empty week text stops the date dropdown from being filled.
        /// </summary>
        private string m_strWFItemFilterDateRangeWeekText = string.Empty;
        private string m_strWFItemFilterDateRange2WeeksText = string.Empty;
        private string m_strWFItemFilterDateRangeMonthText = string.Empty;
        private string m_strWFItemFilterDateRange2MonthsText = string.Empty;
        private string m_strWFItemFilterDateRangeCustomText = string.Empty;
        /// <summary>
        /// Holds the item picked by the last mouse click. It is not cleared when a click lands on
        /// empty space, so the context menu can still open for an item picked earlier.
        /// </summary>
        private WFItem m_currentWFItem;
        /// <summary>
        /// Only used as the second argument of the count label format.
        /// </summary>
        private Int64 m_lngTotalWFItemsInSystem;
        /// <summary>
        /// Kept so the SelectedWFItemFiltering setter can find the combo entry whose ID matches the
        /// filter.
        /// </summary>
        private List<WFItemType> m_lstValidWFItemTypes;
        private List<WFItemGroup> m_lstValidWFItemGroups;
        /// <summary>
        /// The single filter the handlers write into. RefreshList and WFItemGroupFilterChanged
        /// carry it out, and SelectedWFItemFiltering can replace it.
        /// </summary>
        private WFItemQueryFilter m_objCurrentWFtemFilter;
        #endregion
        #region delgates
        /// <summary>
        /// Static getters that all cast the row object to WFItem, so any other type bound to the
        /// list throws InvalidCastException. This one supplies the cell colour for the ID column.
        /// </summary>
        private static ColorGetterDelegate CellColorGetter = delegate(object wfitem) { return ((WFItem)wfitem).ItemStatusColors; };
        private static AspectGetterDelegate WFItemIDAspectGetter = delegate(object wfitem) { return ((WFItem)wfitem).ItemTitle; };
        /// <summary>
        /// The fixed-width year, month, day digits make string order match date order, which the
        /// descending sort on column 1 depends on.
        /// </summary>
        private static AspectGetterDelegate WFItemCreationDateAspectGetter = delegate(object wfitem) { return ((WFItem)wfitem).DateCreated.ToString("yyyyMMdd"); };
        private static AspectGetterDelegate WFItemTypeAspectGetter = delegate(object wfitem) { return ((WFItem)wfitem).ItemTypeName; };
        /// <summary>
        /// Shows whoever has the item checked out. If that is empty it falls back to the owner, and
        /// if both are empty it shows an empty cell.
        /// </summary>
        private static AspectGetterDelegate WFItemCheckedOutByAspectGetter = delegate(object wfitem)
        {
            WFItem item = (WFItem)wfitem;
            if (item.CheckedOutBy != string.Empty) return item.CheckedOutBy;
            else if (item.OwnedBy != string.Empty) return item.OwnedBy; //ärendet innehålls av
            else return string.Empty;
        };
        private static AspectGetterDelegate WFItemGroupAspectGetter = delegate(object wfitem) { return ((WFItem)wfitem).ItemGroupName; };
        /// <summary>
        /// Prefixes the missing-documents text so the column reads as a note. An item with nothing
        /// missing gives an empty cell.
        /// </summary>
        private static AspectGetterDelegate WFItemNotificationAspectGetter = delegate(object wfitem)
        {
            string item = ((WFItem)wfitem).MissedDocuments;//visas om saknas bilagor                
            if (item != string.Empty) return "Saknar: " + item;
            else return string.Empty;
        };
        /// <summary>
        /// The returned text must stay equal to the key given to the MappedImageRenderer in
        /// SetupListView, which turns it into an icon.
        /// </summary>
        private static AspectGetterDelegate WFItemHasMatchingAspectGetter = delegate(object wfitem)
        {
            if (((WFItem)wfitem).HasPossibleMatches) return "Matchning";
            else return string.Empty;
        };
        #endregion
        #region Constructors
        public WFItemsListControl()
        {
            // The filter must exist before the handlers are attached because they write into it.
            // InitializeComponent must run before CreateEventHandlers, because the handlers and
            // the key-preview walk need the designer controls.
            m_objCurrentWFtemFilter = new WFItemQueryFilter();            
            InitializeComponent();
            CreateEventHandlers();
            SetupListView();
        }
        #endregion
        #region private methods
        /// <summary>
        /// Adds every visible column as a sort choice, displayed by its header text. It is called
        /// from ListColumnHeaders so the entries carry the real captions, and each call adds the
        /// columns again without clearing the combo.
        /// </summary>
        private void LoadComboBoxes()
        {
            foreach (OLVColumn column in lstWFItems.AllColumns)
            {
                if (column.IsVisible)
                {
                    cbxColumnSorting.DisplayMember = "Text";
                    cbxColumnSorting.Items.Add(column);
                }
            }
        }
        /// <summary>
        /// Skapa events för oljektlistan
        /// </summary>
        private void CreateEventHandlers()
        {
            lstWFItems.DoubleClick += lstWFItems_DoubleClick;
            lstWFItems.SelectedIndexChanged += new EventHandler(lstWFItems_SelectedIndexChanged);
            lstWFItems.MouseClick += new MouseEventHandler(lstWFItems_MouseClick);
            btnSortOrder.Click += new EventHandler(btnSortOrder_Click);
            cbxListStyle.SelectedIndexChanged += new EventHandler(cbxListStyle_SelectedIndexChanged);
            cbxGroups.SelectedIndexChanged += new EventHandler(cbxGroups_SelectedIndexChanged);
            cbxItemTypes.SelectedIndexChanged += new EventHandler(cbxItemTypes_SelectedIndexChanged);
            cbxColumnSorting.SelectedIndexChanged += new EventHandler(cbxColumnSorting_SelectedIndexChanged);
            // Writes the picked date straight into the filter. Assigning Value in code also raises
            // this event, so the date-range handler and the filter setter feed their values back
            // through here.
            datDateFrom.ValueChanged += (EventHandler)delegate(object e, EventArgs g)
            {
                m_objCurrentWFtemFilter.DateRangeFrom = datDateFrom.Value;
            };
            datDateTo.ValueChanged += (EventHandler)delegate(object e, EventArgs g)
            {
                m_objCurrentWFtemFilter.DateRangeTo = datDateTo.Value;
            };
            // Does nothing if no one listens. Otherwise it shows the wait cursor, which
            // DataBindList resets once the new result is bound.
            btnRefresh.Click += (EventHandler)delegate(object e, EventArgs g)
            {
                if (RefreshList != null)
                {
                    this.Cursor = Cursors.WaitCursor;
                    RefreshList(this, new WFItemFilterEventArgs(m_objCurrentWFtemFilter));
                }
            };
            drpchkWFItemStatusCheckboxes.CheckBoxCheckedChanged += new EventHandler(drpchkWFItemStatusCheckboxes_CheckBoxCheckedChanged);
            drpchkWFItemDatesCheckboxes.CheckBoxCheckedChanged += new EventHandler(drpchkWFItemDatesCheckboxes_CheckBoxCheckedChanged);
            // The menu items answer MouseUp rather than Click, and pass EventArgs.Empty. A handler
            // for OpenSelectedItem therefore gets either this or the SelectedItemEventArgs sent by
            // a double-click, and must handle both.
            ctmnuOpenWFItem.MouseUp += (MouseEventHandler)delegate(object e, MouseEventArgs g)
            {   
                if (OpenSelectedItem != null)
                    OpenSelectedItem(this, EventArgs.Empty);        
            };
            ctmnuWFItemOwner.MouseUp += (MouseEventHandler)delegate(object e, MouseEventArgs g)
            {
                if (WFItemSetOwner != null)                    
                    WFItemSetOwner(this, EventArgs.Empty);   
            };
            ctmnuDueDate.MouseUp += (MouseEventHandler)delegate(object e, MouseEventArgs g)
            {
                if (WFItemSetDueDate != null)
                    WFItemSetDueDate(this, EventArgs.Empty);   
            };
            ctmnuItemGroup.MouseUp += (MouseEventHandler)delegate(object e, MouseEventArgs g)
            {
                if (WFItemSetGroup != null)
                    WFItemSetGroup(this, EventArgs.Empty);    
            };
            ctmnuItemType.MouseUp += (MouseEventHandler)delegate(object e, MouseEventArgs g)
            {
                if (WFItemSetType != null)
                    WFItemSetType(this, EventArgs.Empty);    
            };
            ctmnuCreateWFItem.MouseUp += (MouseEventHandler)delegate(object e, MouseEventArgs g)
            {
                if (WFItemCreateNew != null)
                    WFItemCreateNew(this, EventArgs.Empty);
            };
			// Moving focus to the list whenever the control gets focus or the mouse enters the
			// list lets arrow keys and Return act on the list without a click first.
			this.GotFocus += (EventHandler)delegate(object e, EventArgs g)
			{
				lstWFItems.Focus();
			};
			lstWFItems.MouseEnter += (EventHandler)delegate(object e, EventArgs g)
			{
				lstWFItems.Focus();
			};
            lstWFItems.Focus();
			// Must run after InitializeComponent, because only the controls present at this point
			// get the key handlers.
			CreateKeyPreViewEvents(this); //rekursivt loopa igenom formulärets alla controls
        }
        /// <summary>
        /// Walks the control tree depth first and attaches the shortcut handler to every
        /// descendant, so F5 and Return work whichever child has focus.
        /// </summary>
        private void CreateKeyPreViewEvents(Control control)
        {//skapaar eventhanterare för alla controller på kontrollen usercontrol WFItemListControll
            foreach (Control ctrl in control.Controls)
            {
                ctrl.PreviewKeyDown += new PreviewKeyDownEventHandler(delegate(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
                {
                    // F5 goes through PerformClick, so it takes the same path as the refresh
                    // button, including the null check and the wait cursor.
                    if (e.KeyCode == Keys.F5) btnRefresh.PerformClick();
                    // Return opens the selected item the same way a double-click does.
                    if (e.KeyCode == Keys.Return) lstWFItems_DoubleClick(this, EventArgs.Empty);
                });
                // The recursion only descends into controls that already have children, which
                // limits it to containers.
                if (ctrl.HasChildren) CreateKeyPreViewEvents(ctrl); //bara containers och liknande har detta sant
            }
        }
        void lstWFItems_MouseClick(object sender, MouseEventArgs e)
        {
            // Updates the remembered item only when the click actually selected a WFItem.
            if (lstWFItems.SelectedObject is WFItem) m_currentWFItem = (WFItem)lstWFItems.SelectedObject;
            // A right-click opens the context menu at the mouse position in list coordinates, but
            // only once some item has been remembered.
            if (e.Button == MouseButtons.Right && m_currentWFItem != null)
                contextMenuStrip1.Show(lstWFItems, e.X, e.Y);
        }
        void drpchkWFItemStatusCheckboxes_CheckBoxCheckedChanged(object sender, EventArgs e)
        {   //status för filtreringen
            // Reads all five checkboxes back on every change, so the filter always matches the
            // dropdown as a whole. A text that was never added as an item makes the lookup fail.
            m_objCurrentWFtemFilter.IncludeNew = ((CheckBox)drpchkWFItemStatusCheckboxes.CheckBoxItems[m_strWFItemFilterNewText]).Checked;
            m_objCurrentWFtemFilter.IncludeCheckedOut = ((CheckBox)drpchkWFItemStatusCheckboxes.CheckBoxItems[m_strWFItemFilterCheckedOutText]).Checked;
            m_objCurrentWFtemFilter.IncludeInProgress = ((CheckBox)drpchkWFItemStatusCheckboxes.CheckBoxItems[m_strWFItemFilterIncompleteText]).Checked;
            m_objCurrentWFtemFilter.IncludeCompleted = ((CheckBox)drpchkWFItemStatusCheckboxes.CheckBoxItems[m_strWFItemFilterCompletedText]).Checked;
            m_objCurrentWFtemFilter.IncludeDeleted = ((CheckBox)drpchkWFItemStatusCheckboxes.CheckBoxItems[m_strWFItemFilterDeletedText]).Checked;
        }
        void drpchkWFItemDatesCheckboxes_CheckBoxCheckedChanged(object sender, EventArgs e)
        {   //tiden som listan ska visa dokument för
            // Both pickers are locked first and unlocked only in the custom branch, so preset
            // ranges cannot be edited by hand.
            datDateFrom.Enabled = false; //disablea ändring avdatum om det inte är custom
            datDateTo.Enabled = false;
            // The first checked entry wins, in the order week, two weeks, month, two months,
            // custom; the designer turns off multiple checks for this dropdown. If nothing is
            // checked, SelectedDateRange keeps its old value.
            if (((CheckBox)drpchkWFItemDatesCheckboxes.CheckBoxItems[m_strWFItemFilterDateRangeWeekText]).Checked)
                m_objCurrentWFtemFilter.SelectedDateRange = WFItemQueryFilter.DateRangeSelection.LastWeek;
            else if (((CheckBox)drpchkWFItemDatesCheckboxes.CheckBoxItems[m_strWFItemFilterDateRange2WeeksText]).Checked)
                m_objCurrentWFtemFilter.SelectedDateRange = WFItemQueryFilter.DateRangeSelection.Last2Weeks;
            else if (((CheckBox)drpchkWFItemDatesCheckboxes.CheckBoxItems[m_strWFItemFilterDateRangeMonthText]).Checked)
                m_objCurrentWFtemFilter.SelectedDateRange = WFItemQueryFilter.DateRangeSelection.LastMonth;
            else if (((CheckBox)drpchkWFItemDatesCheckboxes.CheckBoxItems[m_strWFItemFilterDateRange2MonthsText]).Checked)
                m_objCurrentWFtemFilter.SelectedDateRange = WFItemQueryFilter.DateRangeSelection.Last2Months;
            else if (((CheckBox)drpchkWFItemDatesCheckboxes.CheckBoxItems[m_strWFItemFilterDateRangeCustomText]).Checked)
            {
                m_objCurrentWFtemFilter.SelectedDateRange = WFItemQueryFilter.DateRangeSelection.Custom;
                datDateFrom.Enabled = true;
                datDateTo.Enabled = true;
            }
            // Reloads the pickers from the filter, so the pickers show whatever dates the filter
            // reports for the chosen range. These assignments also trigger the ValueChanged
            // handlers, which write the same dates back.
            datDateFrom.Value = m_objCurrentWFtemFilter.DateRangeFrom;
            datDateTo.Value = m_objCurrentWFtemFilter.DateRangeTo;
        }
        private void cbxColumnSorting_SelectedIndexChanged(object sender, EventArgs e)
        {            
            OLVColumn sortcolumn = (OLVColumn)cbxColumnSorting.SelectedItem;
            // Regroups the list by the chosen column. The SelectedItem cast assumes only OLVColumn
            // objects were added, which LoadComboBoxes ensures.
            lstWFItems.BuildGroups(sortcolumn);
        }
        private void cbxItemTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 means no type filter and is stored as -1. Any other entry that is not a
            // WFItemType leaves ItemTypeID as it was.
            if (cbxItemTypes.SelectedIndex == 0) m_objCurrentWFtemFilter.ItemTypeID = -1;            
            else if (cbxItemTypes.SelectedItem is WFItemType) m_objCurrentWFtemFilter.ItemTypeID = ((WFItemType)cbxItemTypes.SelectedItem).ID;                      
        }
        private void cbxGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same mapping as the type combo. A SelectedIndex of -1 matches neither branch, so
            // GroupID stays unchanged, but the event below is still raised.
            if (cbxGroups.SelectedIndex == 0) m_objCurrentWFtemFilter.GroupID = -1;
            else if (cbxGroups.SelectedItem is WFItemGroup) m_objCurrentWFtemFilter.GroupID = ((WFItemGroup)cbxGroups.SelectedItem).ID;
            // Notifies listeners on every group change, including changes made in code by the
            // filter and list setters, not just user picks.
            if (WFItemGroupFilterChanged != null)
            {
                WFItemFilterEventArgs e2 = new WFItemFilterEventArgs(m_objCurrentWFtemFilter);
                e2.ItemQueryFilter.GroupID = m_objCurrentWFtemFilter.GroupID;
                WFItemGroupFilterChanged(this, e2);
            }
        }
        private void cbxListStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0, the "Details" entry, gives Details view; every other index gives Tile view,
            // which TiledItemsRenderer draws.
            lstWFItems.View = (cbxListStyle.SelectedIndex == 0) ? View.Details : View.Tile;
		}
        private void btnSortOrder_Click(object sender, EventArgs e)
        {
            // Toggles between the two orders. Any order other than Ascending, including None,
            // switches to Ascending.
            if (lstWFItems.Sorting == SortOrder.Ascending)
            {
                lstWFItems.Sorting = SortOrder.Descending;
                btnSortOrder.Image = WFItemListResources.Up1;
            }
            else
            {
                lstWFItems.Sorting = SortOrder.Ascending;
                btnSortOrder.Image = WFItemListResources.Down1;
            }
        }        
        private void lstWFItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Fires only while something is selected, so clearing the selection sends no event.
            // All selected objects are passed, not just the first.
            if (SelectedItemChanged != null && lstWFItems.SelectedItems.Count > 0)
            {
                SelectedItemEventArgs evt = new SelectedItemEventArgs(ItemType.WFItem, lstWFItems.SelectedObjects);
                SelectedItemChanged(this, evt);                
            }
        }
        private void lstWFItems_DoubleClick(object sender, EventArgs e)
        {
            if (lstWFItems.SelectedObject is WFItem) 
            {
                // Only the item ID goes out with the event, wrapped as a WFItem selection.
                int lngID = ((WFItem)lstWFItems.SelectedObject).ID;
                SelectedItemEventArgs evt = new SelectedItemEventArgs(ItemType.WFItem,lngID);
                if (OpenSelectedItem != null) OpenSelectedItem(this, evt);//öppnar handläggningsörnstern för valt ärende
            }            
        }
        private void SetupItemStatusFiltering()
        {
            // The status dropdown is filled only once the "new" text has been set. Otherwise the
            // list stays empty and the status handler never runs.
            if (m_strWFItemFilterNewText != string.Empty)
            {
                drpchkWFItemStatusCheckboxes.Items.Add(m_strWFItemFilterNewText);
                drpchkWFItemStatusCheckboxes.Items.Add(m_strWFItemFilterCheckedOutText);
                drpchkWFItemStatusCheckboxes.Items.Add(m_strWFItemFilterIncompleteText);
                drpchkWFItemStatusCheckboxes.Items.Add(m_strWFItemFilterCompletedText);
                drpchkWFItemStatusCheckboxes.Items.Add(m_strWFItemFilterDeletedText);
                // The change handler is detached while the checkboxes are set. Otherwise setting
                // the first box would run the handler, which reads the still-unset boxes and
                // writes false into the other four Include flags before they are applied.
                drpchkWFItemStatusCheckboxes.CheckBoxCheckedChanged -= new EventHandler(drpchkWFItemStatusCheckboxes_CheckBoxCheckedChanged);
                ((CheckBox)drpchkWFItemStatusCheckboxes.CheckBoxItems[m_strWFItemFilterNewText]).Checked = m_objCurrentWFtemFilter.IncludeNew;
                ((CheckBox)drpchkWFItemStatusCheckboxes.CheckBoxItems[m_strWFItemFilterCheckedOutText]).Checked = m_objCurrentWFtemFilter.IncludeCheckedOut;
                ((CheckBox)drpchkWFItemStatusCheckboxes.CheckBoxItems[m_strWFItemFilterIncompleteText]).Checked = m_objCurrentWFtemFilter.IncludeInProgress;
                ((CheckBox)drpchkWFItemStatusCheckboxes.CheckBoxItems[m_strWFItemFilterCompletedText]).Checked = m_objCurrentWFtemFilter.IncludeCompleted;
                ((CheckBox)drpchkWFItemStatusCheckboxes.CheckBoxItems[m_strWFItemFilterDeletedText]).Checked = m_objCurrentWFtemFilter.IncludeDeleted;
                drpchkWFItemStatusCheckboxes.CheckBoxCheckedChanged += new EventHandler(drpchkWFItemStatusCheckboxes_CheckBoxCheckedChanged);
            }
        }
        private void SetupItemDateRangeFiltering()
        {
            // Gated on the week text, like the status dropdown. The handler stays attached here,
            // so checking the matching entry runs it, which sets the picker state and dates for
            // that range.
            if (m_strWFItemFilterDateRangeWeekText != string.Empty)
            {
                drpchkWFItemDatesCheckboxes.Items.Add(m_strWFItemFilterDateRangeWeekText);
                drpchkWFItemDatesCheckboxes.Items.Add(m_strWFItemFilterDateRange2WeeksText);
                drpchkWFItemDatesCheckboxes.Items.Add(m_strWFItemFilterDateRangeMonthText);
                drpchkWFItemDatesCheckboxes.Items.Add(m_strWFItemFilterDateRange2MonthsText);
                drpchkWFItemDatesCheckboxes.Items.Add(m_strWFItemFilterDateRangeCustomText);
                // Values not listed in the cases leave every entry unchecked.
                switch (m_objCurrentWFtemFilter.SelectedDateRange)
                {
                    case WFItemQueryFilter.DateRangeSelection.LastWeek:
                        ((CheckBox)drpchkWFItemDatesCheckboxes.CheckBoxItems[m_strWFItemFilterDateRangeWeekText]).Checked = true;
                        break;
                    case WFItemQueryFilter.DateRangeSelection.Last2Weeks:
                        ((CheckBox)drpchkWFItemDatesCheckboxes.CheckBoxItems[m_strWFItemFilterDateRange2WeeksText]).Checked = true;
                        break;
                    case WFItemQueryFilter.DateRangeSelection.LastMonth:
                        ((CheckBox)drpchkWFItemDatesCheckboxes.CheckBoxItems[m_strWFItemFilterDateRangeMonthText]).Checked = true;
                        break;
                    case WFItemQueryFilter.DateRangeSelection.Last2Months:
                        ((CheckBox)drpchkWFItemDatesCheckboxes.CheckBoxItems[m_strWFItemFilterDateRange2MonthsText]).Checked = true;
                        break;
                    case WFItemQueryFilter.DateRangeSelection.Custom:
                        ((CheckBox)drpchkWFItemDatesCheckboxes.CheckBoxItems[m_strWFItemFilterDateRangeCustomText]).Checked = true;
                        break;
                    default:
                        break;
                }                
            }
        }       
        private void SetupListView()
        {            
            // Binds each column to its static getter. Only the ID column gets the status colour
            // and the tile renderer.
            colItemID.ColorGetter = (ColorGetterDelegate)CellColorGetter;
            colItemID.AspectGetter = (AspectGetterDelegate)WFItemIDAspectGetter;
            colItemDate.AspectGetter = (AspectGetterDelegate)WFItemCreationDateAspectGetter;
            colItemType.AspectGetter = (AspectGetterDelegate)WFItemTypeAspectGetter;
            colItemOwner.AspectGetter = (AspectGetterDelegate)WFItemCheckedOutByAspectGetter;
            colItemGroup.AspectGetter = (AspectGetterDelegate)WFItemGroupAspectGetter;
            colNotification.AspectGetter = (AspectGetterDelegate)WFItemNotificationAspectGetter;
            colHasPossibleMatches.AspectGetter = (AspectGetterDelegate)WFItemHasMatchingAspectGetter;                       
            // Rows whose aspect equals "Matchning" show the add icon; an empty aspect shows no
            // image.
            colHasPossibleMatches.Renderer = new MappedImageRenderer("Matchning", ImageResources.Add16, string.Empty, null);
            colItemID.Renderer = new TiledItemsRenderer();
            lstWFItems.Sorting = SortOrder.Descending;
            // Column index 1 is the date column, so the list opens newest first.
            lstWFItems.Sort(1);            
        }
        #endregion
        #region IWFItemListView Members
        public string HeaderText
        {
            set
            {
                // Sets only the immediate parent's text. ParentControlText instead climbs to the
                // hosting dock tab.
                if (Parent != null)
                    Parent.Text = value;
            }
        }
        /// <summary>
        /// Sätter texten i taben eller fönstret som innehåller kontrollen
        /// </summary>
        public string ParentControlText
        {
            set
            {
                if (Parent != null)
                {
                    Control ctrl = Parent;
                    // Climbs ancestors until the first DockContent, sets both its tab text and
                    // caption, then stops. If there is no DockContent, nothing changes.
                    while (ctrl != null)
                    {
                        if (ctrl is DockContent)
                        {
                            ((DockContent)ctrl).TabText = value;
                            ctrl.Text = value;
                            break;
                        }
                        ctrl = ctrl.Parent;
                    }
                }
            }
        }
        /// <summary>
        /// Sätter texten på uppdateringsknappen
        /// </summary>
        public string ButtonRefreshText
        {
            set
            {
                btnRefresh.Text = value;
            }
        }
        /// <summary>
        /// Sätter texten på ctm för forfläggare, förfallodatum, ärendegrupp och ärendetyp
        /// </summary>
        public string ItemDueDateHeader
        {
            set
            {
                ctmnuDueDate.Text = value;
            }
        }
        /// <summary>
        /// Sätter texten på ctm för forfläggare, förfallodatum, ärendegrupp och ärendetyp
        /// </summary>
        public string ItemOwnerHeader
        {
            set
            {
                ctmnuWFItemOwner.Text = value;
            }

        }
        /// <summary>
        /// Sätter texten på ctm för forfläggare, förfallodatum, ärendegrupp och ärendetyp
        /// </summary>
        public string ItemTypeHeader
        {
            set
            {
                ctmnuItemType.Text = value;
            }

        }
        /// <summary>
        /// Sätter texten på ctm för forfläggare, förfallodatum, ärendegrupp och ärendetyp
        /// </summary>
        public string ItemGroupHeader
        {
            set
            {
                ctmnuItemGroup.Text = value;
            }
        }
        /// <summary>
        /// Sätter texten på menyvalet i context menu för öppna Workflow ärednde
        /// </summary>
        public string OpenWFItemText
        {
            set
            {
                ctmnuOpenWFItem.Text = value;
            }
        }
        /// <summary>
        /// Sätter texten på menyvalet i context menu för skapa nytt ärednde
        /// </summary>
        public string CreateNewWFItemText
        {
            set
            {
                ctmnuCreateWFItem.Text = value;
            }
        }
        public string ItemCountText
        {
            set
            {
                // Only stored; the label picks it up on the next CurrentWFItems bind.
                m_strItemCountTextTemplate = value;
            }
        }

        public long TotalWFItemsInSystem
        {
            set
            {
                // Only stored; the label is not redrawn until the next bind.
                m_lngTotalWFItemsInSystem = value;
            }
        }
        /// <summary>
        /// Sätter texten på nedrullningslistans etikett för ärendegrupp
        /// </summary>
        public string WFItemGroupFilterCaption
        {
            set
            {
                lblWFItemGroup.Text = value;
            }
        }
        /// <summary>
        /// Sätter texten på nedrullningslistans etikett för ärendetyp
        /// </summary>
        public string WFItemTypeFilterCaption
        {
            set
            {
                lblWFItemType.Text = value;
            }
        }
        /// <summary>
        /// Sätter texten på checkboxlistans etikett för ärendestatusar
        /// </summary>
        public string WFItemStatusFilterCaption
        {
            set
            {
                lblWFItemStatus.Text = value;
            }
        }
        /// <summary>
        /// Sätter texten på checkboxlistans etikett för datumintervall
        /// </summary>
        public string WFItemDateRangeFilterCaption
        {
            set
            {
                lblWFItemDateRange.Text = value;                
            }
        }
        /// <summary>
        /// Sätter texten på ärendestatus Ny
        /// </summary>
        public string WFItemFilterNewText
        {
            // Status and date-range texts are only stored. They take effect when
            // SelectedWFItemFiltering is next set, which fills the dropdowns from them.
            set { m_strWFItemFilterNewText = value; }
        }
        /// <summary>
        /// Sätter texten på ärendestatus Övertagen
        /// </summary>
        public string WFItemFilterCheckedOutText
        {
            set { m_strWFItemFilterCheckedOutText = value; }
        }
        /// <summary>
        /// Sätter texten på ärendestatus Aktiv
        /// </summary>
        public string WFItemFilterIncompleteText
        {
            set { m_strWFItemFilterIncompleteText = value;}
        }
        /// <summary>
        /// Sätter texten på ärendestatus Avslutad
        /// </summary>
        public string WFItemFilterCompletedText
        {
            set { m_strWFItemFilterCompletedText = value; }
        }
        /// <summary>
        /// Sätter texten på ärendestatus Raderad
        /// </summary>
        public string WFItemFilterDeletedText
        {
            set { m_strWFItemFilterDeletedText = value; }
        }
        
        /// <summary>
        /// Sätter texten på ärendestatus Exporterad
        /// </summary>
        public string WFItemFilterExportedText
        {
            set { m_strWFItemFilterExportedText = value; }
        }
        /// <summary>
        /// Sätter texten på datumintervallet besked från i denne veckan
        /// </summary>
        public string WFItemFilterDateRangeWeekText
        {
            set { m_strWFItemFilterDateRangeWeekText = value; }
        }
        /// <summary>
        /// Sätter texten datumintervallet besked senaste 2 veckorna
        /// </summary>
        public string WFItemFilterDateRange2WeeksText
        {
            set { m_strWFItemFilterDateRange2WeeksText = value; }
        }
        /// <summary>
        /// Sätter texten datumintervallet besked senaste månaden
        /// </summary>
        public string WFItemFilterDateRangeMonthText
        {
            set { m_strWFItemFilterDateRangeMonthText = value; }
        }
        /// <summary>
        /// Sätter texten datumintervallet besked senaste 2 månaderna
        /// </summary>
        public string WFItemFilterDateRange2MonthsText
        {
            set { m_strWFItemFilterDateRange2MonthsText = value; }
        }
        /// <summary>
        /// Sätter texten datumintervallet besked anpassat intervall
        /// </summary>
        public string WFItemFilterDateRangeCustomText
        {
            set { m_strWFItemFilterDateRangeCustomText = value; }
        }
        /// <summary>
        /// Sätter rubrikerna i listan
        /// </summary>
        public WFItemListColumnHeaders ListColumnHeaders
        {
            set
            {
                // The match column is not given a header here; it keeps the empty text set in the
                // designer.
                colItemID.Text = value.ItemID;
                colItemDate.Text = value.ItemCreationDate;
                colItemType.Text = value.ItemType;
                colItemOwner.Text = value.ItemOwner;
                colItemGroup.Text = value.ItemGroup;
                colNotification.Text = value.ItemNotification;
                // Each call adds the visible columns to the sort combo again.
                LoadComboBoxes();//fyller listorna med värden nu när rubrikerna finns
            }
        }
        /// <summary>
        /// Listan med ärden
        /// </summary>
        public IQueryResult CurrentWFItems
        {
            set
            {
                // May be called from any thread, because DataBindList marshals to the UI thread.
                DataBindList(value);
            }
        }                
        public WFItemQueryFilter SelectedWFItemFiltering
        {            
            get { return m_objCurrentWFtemFilter; }
            set            
            {                
                m_objCurrentWFtemFilter = value; 
                // Assigning the pickers fires their ValueChanged handlers, which write the same
                // values back into the newly set filter.
                datDateFrom.Value = m_objCurrentWFtemFilter.DateRangeFrom;
                datDateTo.Value = m_objCurrentWFtemFilter.DateRangeTo;
                //Markera valt grupp filter
                if (m_objCurrentWFtemFilter.GroupID > 0)
                {
                    // When GroupID is positive this walks m_lstValidWFItemGroups, so
                    // ValidWFItemGroups must have been set first. Selecting the match raises
                    // cbxGroups_SelectedIndexChanged and, with it, WFItemGroupFilterChanged.
                    foreach (WFItemGroup grp in m_lstValidWFItemGroups)
                    {
                        if (grp.ID == m_objCurrentWFtemFilter.GroupID)
                            cbxGroups.SelectedIndex = cbxGroups.Items.IndexOf(grp);
                    }
                }
                else cbxGroups.SelectedIndex = -1;
                //Markera valt ärendetyp
                if (m_objCurrentWFtemFilter.ItemTypeID > 0)
                {
                    // Same lookup for the type, which needs ValidWFItemTypes set first. A missing
                    // ID leaves the combo selection untouched.
                    foreach (WFItemType wftype in m_lstValidWFItemTypes)
                    {
                        if (wftype.ID == m_objCurrentWFtemFilter.ItemTypeID)
                            cbxItemTypes.SelectedIndex = cbxItemTypes.Items.IndexOf(wftype);
                    }
                }
                else cbxItemTypes.SelectedIndex = -1;
                // This is where the two dropdowns are first filled and checked, because the filter
                // only arrives through this setter.
                SetupItemStatusFiltering(); //läser objektet för vilka val som är gjorda men det är inte skickat till denna plats förrän nu
                SetupItemDateRangeFiltering();
            }
        }
        /// <summary>
        /// För ärendegrupper
        /// </summary>
        public List<WFItemGroup> ValidWFItemGroups
        {
            set
            {
                m_lstValidWFItemGroups = value;
                cbxGroups.Items.Clear();
                // "Alla" is added first as the no-filter entry, before the groups themselves. A
                // null list leaves only that entry.
                cbxGroups.Items.Add("Alla");
                if (value != null)
                {
                    for (int i = 0; i < value.Count; i++)
                        cbxGroups.Items.Add(value[i]);
                }
            }
        }

        /// <summary>
        /// För ärendetyper
        /// </summary>
        public List<WFItemType> ValidWFItemTypes
        {
            set
            {
                m_lstValidWFItemTypes = value;
                cbxItemTypes.Items.Clear();
                // Same layout as the group combo: the no-filter entry first, then the types.
                cbxItemTypes.Items.Add("Alla");
                if (value != null)
                {
                    for (int i = 0; i < value.Count; i++)
                        cbxItemTypes.Items.Add(value[i]);
                }
                //visa den filtrerade typen igen; finns den inte bland de nya filtreras inte på typ
                WFItemType objFilteredType = value == null ? null : value.Find(wftype => wftype.ID == m_objCurrentWFtemFilter.ItemTypeID);
                // If the filtered type is in the new list it is reselected, which runs the type
                // handler. If not, the type filter is cleared to -1.
                if (objFilteredType != null) cbxItemTypes.SelectedIndex = cbxItemTypes.Items.IndexOf(objFilteredType);
                else m_objCurrentWFtemFilter.ItemTypeID = -1;
            }
        }
        private void DataBindList(object iqueryResult)
        {
            // Called off the UI thread, it re-invokes itself synchronously on the UI thread and
            // does the work there.
            if (InvokeRequired)
                Invoke(new MethodInvoker(() => DataBindList(iqueryResult)));
            else
            {
                this.Cursor = Cursors.WaitCursor;
                // The count is taken from the same collection that is bound, so the label matches
                // what the list was given.
                int itemscount = ((IQueryResult)iqueryResult).WFItems.Count;
                lstWFItems.SetObjects(((IQueryResult)iqueryResult).WFItems); //databinder med ViewModel Items som är IEnumerable           
                // With the template "Showing {0} of {1} Items", 25 bound items and a stored total
                // of 300 give "Showing 25 of 300 Items".
                lblWFItemsCount.Text = string.Format(m_strItemCountTextTemplate, itemscount, m_lngTotalWFItemsInSystem);
                // Resets the wait cursor set by the refresh button or by this method.
                this.Cursor = Cursors.Default;
            }
        }
        #endregion        
        #region Events
        /// <summary>
        /// Raised by selection changes in the list while at least one row stays selected.
        /// </summary>
        public event EventHandler<SelectedItemEventArgs> SelectedItemChanged;
        /// <summary>
        /// Raised by double-click or Return with the selected ID, and by the context menu with
        /// EventArgs.Empty.
        /// </summary>
        public event EventHandler OpenSelectedItem;
        public event EventHandler DeleteSelectedItem;
        /// <summary>
        /// Raised by the refresh button and by F5, carrying the current filter.
        /// </summary>
        public event EventHandler<WFItemFilterEventArgs> RefreshList;
        public event EventHandler<WFItemFilterEventArgs> WFItemFilteringChanged;
        /// <summary>
        /// Raised whenever the group combo selection changes, whether by the user or by code.
        /// </summary>
        public event EventHandler<WFItemFilterEventArgs> WFItemGroupFilterChanged;
        /// <summary>
        /// These four are raised from the matching context menu items with EventArgs.Empty. The
        /// receiver has to get the target item some other way, for example from the last
        /// SelectedItemChanged.
        /// </summary>
        public event EventHandler WFItemSetGroup; 
        public event EventHandler WFItemSetType;
        public event EventHandler WFItemSetDueDate;
        public event EventHandler WFItemSetOwner;
        public event EventHandler WFItemCreateNew;

        #endregion        
        #region TiledItemsRenderer
        /// <summary>
        /// Ritar ärendena som brickor när listan visas i Tile-läge
        /// </summary>
        internal class TiledItemsRenderer : BaseRenderer
        {
            /// <summary>
            /// Returning false outside Tile view leaves the cell to the default drawing, so this
            /// renderer only changes tiles.
            /// </summary>
            public override bool OptionalRender(Graphics g, Rectangle rectTile)
            {
                if (ListView.View != System.Windows.Forms.View.Tile) return false;

                bool isNew = false;
                bool isOverDue = false;
                bool isMine = false;
                bool isCheckedOut = false;
                DateTime created = DateTime.Now;
                string title = string.Empty;
                Size iconSize = new Size(16, 16);
                // Resets the tile size on every paint, so tiles follow the current list width and
                // stay 40 pixels high.
                ListView.TileSize = new Size(ListView.Width, 40);

                WFItem item = RowObject as WFItem;
                if (item != null)
                {
                    // An item never checked out counts as new: it gets the blue icon and bold
                    // text.
                    if (item.TimesCheckedOut <= 0) isNew = true; //aldrig övertaget
                    isOverDue = item.OverDue;
                    isMine = item.IsMine;
                    isCheckedOut = item.CheckedOut;
                    created = item.DateCreated;
                    title = item.ItemTitle;
                }

                // Everything is drawn into an off-screen buffer covering the tile and copied to
                // the screen in one step at the end, which avoids flicker.
                BufferedGraphics buffer = BufferedGraphicsManager.Current.Allocate(g, rectTile);
                g = buffer.Graphics;
                g.Clear(ListView.BackColor);
                g.SmoothingMode = SmoothingMode.AntiAlias;

                //bakgrund och ram
                rectTile.Inflate(-1, -1);
                // The tile is shrunk by one pixel on each side first, so the outline stays inside
                // the cell.
                GraphicsPath path = GetRoundedRect(rectTile, 3f);
                RectangleF gradientBounds = rectTile;
                // Widening the gradient past the tile keeps both the start colour and the list
                // background colour fully inside the tile edges.
                gradientBounds.Inflate(4f, 4f);
                // Overdue items fade from red to the list background from left to right; the
                // others fade from a pale yellow.
                Color startColor = isOverDue ? Color.FromArgb(205, 42, 42) : Color.LemonChiffon;
                using (LinearGradientBrush gradientBrush = new LinearGradientBrush(gradientBounds, startColor, ListView.BackColor, LinearGradientMode.Horizontal))
                    g.FillPath(gradientBrush, path);
                // The outline turns blue while the item is selected.
                g.DrawPath(IsItemSelected ? Pens.Blue : Pens.LightGray, path);
                using (Region clipRegion = new Region(rectTile))
                    g.Clip = clipRegion;

                //ikon
                Rectangle iconBounds = rectTile;
                // The icon sits three pixels inside the top-left corner at a fixed 16 by 16.
                iconBounds.Inflate(-3, -3);
                iconBounds.Size = iconSize;
                // The icon is converted to a bitmap for drawing and disposed right after.
                using (Bitmap iconBitmap = (isNew ? WFItemListResources.DossierBlue : WFItemListResources.DossierWhite).ToBitmap())
                    g.DrawImage(iconBitmap, iconBounds);

                //rubrik
                RectangleF textBounds = iconBounds;
                textBounds.X += iconBounds.Width + 3;
                textBounds.Width = rectTile.Right - textBounds.X - 3f;
                StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
                format.Trimming = StringTrimming.EllipsisCharacter;
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Near;
                // The font is disposed and recreated for the second line.
                Font font = isNew ? new Font("Segoe UI", 9f, FontStyle.Bold) : new Font("Segoe UI", 9f);
                // The heading is the list item's own text, not the item title drawn on the second
                // line.
                string itemText = ListItem.Text;
                SizeF textSize = g.MeasureString(itemText, font, (int)textBounds.Width, format);
                RectangleF labelBounds = textBounds;
                labelBounds.Height = textSize.Height;
                labelBounds.Width = textSize.Width + 3f;
                path.Dispose();
                path = GetRoundedRect(labelBounds, 3f);
                // A selected item gets a rounded highlight behind the heading, in the renderer's
                // text background colour, with white text.
                if (IsItemSelected)
                {
                    using (SolidBrush textBrush = new SolidBrush(GetTextBackgroundColor()))
                        g.FillPath(textBrush, path);
                    g.DrawString(itemText, font, Brushes.White, labelBounds, format);
                }
                else
                {
                    g.FillPath(Brushes.Transparent, path);
                    g.DrawString(itemText, font, Brushes.Black, labelBounds, format);
                }
                // Moves the text area past the heading so the date measurement uses only the space
                // left.
                textBounds.X += labelBounds.Width + 3f;
                path.Dispose();

                //datum, kortare ju närmare idag
                string dateText;
                // The date text gets shorter the nearer the item is to today. A future date shows
                // the date and time, today shows only the time, up to seven whole days back shows
                // the weekday and time, and anything older shows only the date. A six-day-old item
                // shows its weekday name and time. An item 7 days and 23 hours old still counts 7
                // whole Days, so it also shows the weekday.
                if (created.Date > DateTime.Now.Date)
                    dateText = created.ToShortDateString() + " " + created.ToShortTimeString();
                else if (created.Date.Equals(DateTime.Now.Date))
                    dateText = created.ToShortTimeString();
                else if (DateTime.Now.Subtract(created).Days <= 7)
                    dateText = created.DayOfWeek + " " + created.ToShortTimeString();
                else
                    dateText = created.ToShortDateString();
                format.Alignment = StringAlignment.Far;
                format.LineAlignment = StringAlignment.Far;
                textSize = g.MeasureString(dateText, font, (int)textBounds.Width, format);
                RectangleF dateBounds = textBounds;
                dateBounds.Height = textSize.Height;
                dateBounds.Width = textSize.Width + 4f;
                // The date box is measured first and then placed three pixels from the tile's
                // right edge, so it is right-aligned whatever its width.
                dateBounds.X = rectTile.Right - 3 - dateBounds.Width;
                g.DrawString(dateText, font, Brushes.Black, dateBounds, format);

                //ärendetitel på andra raden
                textBounds.X = iconBounds.Width + 3;
                // The second line starts below the date line, using the date text height plus
                // three pixels.
                textBounds.Y += textSize.Height + 3f;
                font.Dispose();
                font = isNew ? new Font("Segoe UI", 8f, FontStyle.Bold) : new Font("Segoe UI", 8f);
                // The title is measured with the far alignment still set, then drawn left-aligned
                // after the alignment is changed on the next lines.
                textSize = g.MeasureString(title, font, rectTile.Width, format);
                textBounds.Height = textSize.Height;
                textBounds.Width = textSize.Width;
                format.Alignment = StringAlignment.Near;
                g.DrawString(title, font, Brushes.Black, textBounds, format);
                font.Dispose();
                format.Dispose();

                //markering för egna eller övertagna ärenden
                iconBounds.Y += iconBounds.Height;
                // The status marker goes one icon height down, at the right edge of the tile.
                iconBounds.X = rectTile.Width - 3 - iconBounds.Width;
                // Own items take precedence: a checked-out item that is also the user's shows only
                // the yellow marker.
                if (isMine) g.DrawIcon(WFItemListResources.FavoriteYellow, iconBounds);
                else if (isCheckedOut) g.DrawIcon(WFItemListResources.Private, iconBounds);

                // Copies the buffer onto the target graphics, then frees it. Returning true tells
                // the caller the tile is fully drawn.
                buffer.Render();
                buffer.Dispose();
                return true;
            }
            /// <summary>
            /// Cell drawing outside OptionalRender is left to the base renderer.
            /// </summary>
            public override void Render(Graphics g, Rectangle r)
            {
                base.Render(g, r);
            }
            /// <summary>
            /// Builds a rounded rectangle from four corner arcs of the given diameter, drawn
            /// clockwise from the top-left. CloseFigure adds the straight edges that join them.
            /// </summary>
            private static GraphicsPath GetRoundedRect(RectangleF rect, float diameter)
            {
                GraphicsPath path = new GraphicsPath();
                RectangleF corner = new RectangleF(rect.X, rect.Y, diameter, diameter);
                // With the rectangle (0,0,100,40) and diameter 3, the corner squares sit at (0,0),
                // (97,0), (97,37) and (0,37), giving a corner radius of 1.5.
                path.AddArc(corner, 180f, 90f);
                corner.X = rect.Right - diameter;
                path.AddArc(corner, 270f, 90f);
                corner.Y = rect.Bottom - diameter;
                path.AddArc(corner, 0f, 90f);
                corner.X = rect.Left;
                path.AddArc(corner, 90f, 90f);
                path.CloseFigure();
                return path;
            }
        }
        #endregion
    }
}
