namespace Platform.Core.Presenter.ViewInterfaces
{
    using System;
    using System.Collections.Generic;
    using Platform.Core.Objects;

    public interface IWFItemListView
    {
        #region Properties
        /// <summary>
        /// Gets or sets the header text.
        /// </summary>
        /// <value>The header text.</value>
        string HeaderText { set;}
        /// <summary>
        /// Sets the item count text.
        /// </summary>
        /// <value>The item count text.</value>
        string ItemCountText { set;}

        /// <summary>
        /// Sets the total WF items in system.
        /// </summary>
        /// <value>The total WF items in system.</value>
        long TotalWFItemsInSystem { set;}

        /// <summary>
        /// Gets or sets the parent control text.
        /// </summary>
        /// <value>The parent control text.</value>
        string ParentControlText { set;}

        /// <summary>
        /// Gets or sets the item due date header.
        /// </summary>
        /// <value>The item due date header.</value>
        string ItemDueDateHeader { set;}

        /// <summary>
        /// Gets or sets the item owner header.
        /// </summary>
        /// <value>The item owner header.</value>
        string ItemOwnerHeader { set;}

        /// <summary>
        /// Gets or sets the item type header.
        /// </summary>
        /// <value>The item type header.</value>
        string ItemTypeHeader { set;}

        /// <summary>
        /// Gets or sets the item group header.
        /// </summary>
        /// <value>The item group header.</value>
        string ItemGroupHeader { set;}

        /// <summary>
        /// Sets the WF item group filter caption.
        /// </summary>
        /// <value>The WF item group filter caption.</value>
        string WFItemGroupFilterCaption { set;}

        /// <summary>
        /// Sets the WF item type filter caption.
        /// </summary>
        /// <value>The WF item type filter caption.</value>
        string WFItemTypeFilterCaption { set;}

        /// <summary>
        /// Sets the WF item status filter caption.
        /// </summary>
        /// <value>The WF item status filter caption.</value>
        string WFItemStatusFilterCaption { set; }

        /// <summary>
        /// Sets the WF item date range filter caption.
        /// </summary>
        /// <value>The WF item date range filter caption.</value>
        string WFItemDateRangeFilterCaption { set;}

        /// <summary>
        /// Gets or sets the button refresh text.
        /// </summary>
        /// <value>The button refresh text.</value>
        string ButtonRefreshText { set; }

        /// <summary>
        /// Gets or sets the open WF item text.
        /// </summary>
        /// <value>The open WF item text.</value>
        string OpenWFItemText { set; }

        /// <summary>
        /// Gets or sets the create new WF item text.
        /// </summary>
        /// <value>The create new WF item text.</value>
        string CreateNewWFItemText { set; }

        /// <summary>
        /// Gets or sets the WF item filter new text.
        /// </summary>
        /// <value>The WF item filter new text.</value>
        string WFItemFilterNewText { set;}

        /// <summary>
        /// Gets or sets the WF item filter checked out text.
        /// </summary>
        /// <value>The WF item filter checked out text.</value>
        string WFItemFilterCheckedOutText { set;}

        /// <summary>
        /// Gets or sets the WF item filter incomplete text.
        /// </summary>
        /// <value>The WF item filter incomplete text.</value>
        string WFItemFilterIncompleteText { set;}

        /// <summary>
        /// Gets or sets the WF item filter completed text.
        /// </summary>
        /// <value>The WF item filter completed text.</value>
        string WFItemFilterCompletedText { set;}

        /// <summary>
        /// Gets or sets the WF item filter deleted text.
        /// </summary>
        /// <value>The WF item filter deleted text.</value>
        string WFItemFilterDeletedText { set;}

        /// <summary>
        /// Gets or sets the WF item filter exported text.
        /// </summary>
        /// <value>The WF item filter exported text.</value>
        string WFItemFilterExportedText { set; }
        
        /// <summary>
        /// Gets or sets the WF item filter date range week text.
        /// </summary>
        /// <value>The WF item filter date range week text.</value>
        string WFItemFilterDateRangeWeekText { set; }
        
        /// <summary>
        /// Gets or sets the WF item filter date range 2 weeks text.
        /// </summary>
        /// <value>The WF item filter date range 2 weeks text.</value>
        string WFItemFilterDateRange2WeeksText { set; }
        
        /// <summary>
        /// Gets or sets the WF item filter date range month text.
        /// </summary>
        /// <value>The WF item filter date range month text.</value>
        string WFItemFilterDateRangeMonthText { set; }
        
        /// <summary>
        /// Gets or sets the WF item filter date range 2 months text.
        /// </summary>
        /// <value>The WF item filter date range 2 months text.</value>
        string WFItemFilterDateRange2MonthsText { set; }
        
        /// <summary>
        /// Gets or sets the WF item filter date range custom text.
        /// </summary>
        /// <value>The WF item filter date range custom text.</value>
        string WFItemFilterDateRangeCustomText { set;}

        /// <summary>
        /// Sets the list column headers.
        /// </summary>
        /// <value>The list column headers.</value>
        WFItemListColumnHeaders ListColumnHeaders { set;}

        /// <summary>
        /// Sets the items.
        /// </summary>
        /// <value>The items.</value>
        IQueryResult CurrentWFItems { set;}

        /// <summary>
        /// Sets the valid WF item groups.
        /// </summary>
        /// <value>The valid WF item groups.</value>
        List<WFItemGroup> ValidWFItemGroups { set;}

        /// <summary>
        /// Sets the valid WF item types.
        /// </summary>
        /// <value>The valid WF item types.</value>
        List<WFItemType> ValidWFItemTypes { set;}

        /// <summary>
        /// Gets or sets the selected WF item filtering.
        /// </summary>
        /// <value>The selected WF item filtering.</value>
        WFItemQueryFilter SelectedWFItemFiltering { get; set;}
        #endregion

        #region Events
        /// <summary>
        /// Occurs when [selected item changed].
        /// </summary>
        event EventHandler<SelectedItemEventArgs> SelectedItemChanged;

        /// <summary>
        /// Occurs when [refresh list].
        /// </summary>
        event EventHandler<WFItemFilterEventArgs> RefreshList;
        /// <summary>
        /// Occurs when [WF item filtering changed].
        /// </summary>
        event EventHandler<WFItemFilterEventArgs> WFItemFilteringChanged;

        /// <summary>
        /// Occurs when [WF item group filter changed].
        /// </summary>
        event EventHandler<WFItemFilterEventArgs> WFItemGroupFilterChanged;
        /// <summary>
        /// Occurs when [delete selected item].
        /// </summary>
        event EventHandler DeleteSelectedItem;

        /// <summary>
        /// Occurs when [open selected item].
        /// </summary>
        event EventHandler OpenSelectedItem;

        /// <summary>
        /// Occurs when [WF item set due date].
        /// </summary>
        event EventHandler WFItemSetDueDate;

        /// <summary>
        /// Occurs when [WF item set group].
        /// </summary>
        event EventHandler WFItemSetGroup;

        /// <summary>
        /// Occurs when [WF item set type].
        /// </summary>
        event EventHandler WFItemSetType;

        /// <summary>
        /// Occurs when [WF item set owner].
        /// </summary>
        event EventHandler WFItemSetOwner;

        /// <summary>
        /// Occurs when [WF item create new].
        /// </summary>
        event EventHandler WFItemCreateNew;
        #endregion
        
    }
}
