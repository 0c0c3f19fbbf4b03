/*
 * Presenter for the WF item list. Assigning the view fills its captions, restores the filter last
 * saved in the app settings, narrows the item types to the filter's group and hooks the view's
 * events. A filter change or refresh saves the filter to the app settings and starts a background
 * thread that queries WF items; only the most recently started load passes its result to the view
 * through CurrentItems. A selection change stores the selected items. A single WF item selection
 * sends its notes, history and details to the presenters of whichever of those views exist. The
 * owner, type, group and due-date actions pass the stored selection to selection dialogs.
 */
namespace Platform.Core.Presenter.Presenters
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using Platform.Core.Client;
    using Platform.Core.MVP.Core;
    using Platform.Core.MVP.WinForms;
    using Platform.Core.Objects;
    using Platform.Core.Presenter.ViewInterfaces;
    using Platform.Core.UIResources;

    public class WFItemListPresenter : PresenterBase<MainTask, IWFItemListView>
    {
        #region Private Fields
        /// <summary>
        /// Set from the loaded results when a WF item row is selected, or from outside through
        /// CurrentWFItem.
        /// </summary>
        private IWFItem m_CurrentWFItem = null;
        /// <summary>
        /// Starts empty, is filled from the app settings when the view is assigned, and is replaced
        /// by the event's filter on each refresh; the background query reads it when it runs.
        /// </summary>
        WFItemQueryFilter m_objWFItemQueryFilter = new WFItemQueryFilter();
        /// <summary>
        /// Holds the last result given to CurrentItems; assigning null keeps it.
        /// </summary>
        QueryResult m_objCurrentWFItems = null;
        /// <summary>
        /// Rebuilt on every selection change and null before the first one; the set-owner, type,
        /// group and due-date actions pass it on as it stands.
        /// </summary>
        List<IWFItem> m_selectedItems = null;
        /// <summary>
        /// Only the generation check and the hand-off of a result run under this lock; the queries
        /// themselves run outside it.
        /// </summary>
        readonly object m_objLoadLock = new object();
        /// <summary>
        /// Raised by one for each background load that starts; a load's result is shown only if its
        /// number is still the latest.
        /// </summary>
        int m_intLoadGeneration = 0;
        #endregion

        #region Public Properties
        public override IWFItemListView View
        {
            get
            {
                return base.View;
            }
            set
            {
                // The view is stored first because both calls work through View; each assignment
                // sets the defaults and attaches the handlers again.
                base.View = value;
                SetupViewDefaults();
                CreateEventHandlers();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The filtering-changed and refresh events both go through RefreshWFItemList, while a
        /// group filter change only narrows the type list.
        /// </summary>
        private void CreateEventHandlers()
        {
            View.SelectedItemChanged += new EventHandler<SelectedItemEventArgs>(View_SelectedItemChanged);
            View.OpenSelectedItem += new EventHandler(View_OpenSelectedItem);
            View.DeleteSelectedItem += new EventHandler(View_DeleteSelectedItem);
            View.WFItemFilteringChanged += new EventHandler<WFItemFilterEventArgs>(View_WFItemFilteringChanged);
            View.WFItemGroupFilterChanged += new EventHandler<WFItemFilterEventArgs>(View_WFItemGroupFilterChanged);
            View.WFItemSetOwner += new EventHandler(View_WFItemSetOwner);
            View.WFItemSetDueDate += new EventHandler(View_WFItemSetDueDate);
            View.WFItemSetGroup += new EventHandler(View_WFItemSetGroup);
            View.WFItemSetType += new EventHandler(View_WFItemSetType);
            View.WFItemCreateNew += new EventHandler(View_WFItemCreateNew);
            View.RefreshList += new EventHandler<WFItemFilterEventArgs>(View_RefreshList);
        }

        /// <summary>
        /// Fills the captions, column headers and filter texts from the string resources, and the
        /// group and type lists from the session.
        /// </summary>
        private void SetupViewDefaults()
        {
            View.HeaderText = UIStringResources.WFItemList_Caption;
            View.ParentControlText = UIStringResources.WindowCaption_WFItemInboxInformation;
            View.ItemCountText = UIStringResources.WFItemList_ItemCountText;
            View.TotalWFItemsInSystem = Session.CurrentDatabaseInfo.TotalWorkFlowItems;

            WFItemListColumnHeaders columnHeaders = new WFItemListColumnHeaders();
            columnHeaders.ItemCheckedOutBy = UIStringResources.WFItemList_ItemCheckedOutByColumnHeader;
            columnHeaders.ItemCreationDate = UIStringResources.WFItemList_ItemCreationDateColumnHeader;
            columnHeaders.ItemDocuments = UIStringResources.WFItemList_ItemDocumentsColumnHeader;
            columnHeaders.ItemDueDate = UIStringResources.WFItemList_ItemDueDateColumnHeader;
            columnHeaders.ItemGroup = UIStringResources.WFItemList_ItemGroupColumnHeader;
            columnHeaders.ItemID = UIStringResources.WFItemList_ItemIDColumnHeader;
            columnHeaders.ItemOverDue = UIStringResources.WFItemList_ItemOverDueColumnHeader;
            columnHeaders.ItemOwner = UIStringResources.WFItemList_ItemOwnerColumnHeader;
            columnHeaders.ItemStatus = UIStringResources.WFItemList_ItemStatusColumnHeader;
            columnHeaders.ItemTitle = UIStringResources.WFItemList_ItemTitleColumnHeader;
            columnHeaders.ItemType = UIStringResources.WFItemList_ItemTypeColumnHeader;
            columnHeaders.ItemNotification = UIStringResources.WFItemList_ItemNotificationColumnHeader;
            View.ListColumnHeaders = columnHeaders;
            View.ButtonRefreshText = UIStringResources.Button_Refresh_Text;
            View.ItemDueDateHeader = UIStringResources.WFItem_DueDateLabel;
            View.ItemOwnerHeader = UIStringResources.WFItem_OwnerLabel;
            View.ItemTypeHeader = UIStringResources.WFItem_TypeLabel;
            View.ItemGroupHeader = UIStringResources.WFItem_GroupLabel;
            View.CreateNewWFItemText = UIStringResources.WFItem_CreateNewItemTitle;
            View.OpenWFItemText = UIStringResources.WFItem_OpenWFItemTitle;
            View.WFItemGroupFilterCaption = UIStringResources.WFItemListFilter_GroupCaption;
            View.WFItemTypeFilterCaption = UIStringResources.WFItemListFilter_TypeCaption;
            View.WFItemStatusFilterCaption = UIStringResources.WFItemListFilter_StatusCaption;
            View.WFItemDateRangeFilterCaption = UIStringResources.WFItemListFilter_DateRangeCaption;
            View.WFItemFilterNewText = UIStringResources.WFItemListFilter_New;
            View.WFItemFilterCheckedOutText = UIStringResources.WFItemListFilter_CheckedOut;
            View.WFItemFilterIncompleteText = UIStringResources.WFItemListFilter_Incomplete;
            View.WFItemFilterCompletedText = UIStringResources.WFItemListFilter_Completed;
            View.WFItemFilterDeletedText = UIStringResources.WFItemListFilter_Deleted;
            View.WFItemFilterExportedText = UIStringResources.WFItemListFilter_Exported;
            View.WFItemFilterDateRangeWeekText = UIStringResources.WFItemListFilter_LastWeek;
            View.WFItemFilterDateRange2WeeksText = UIStringResources.WFItemListFilter_Last2Weeks;
            View.WFItemFilterDateRangeMonthText = UIStringResources.WFItemListFilter_LastMonth;
            View.WFItemFilterDateRange2MonthsText = UIStringResources.WFItemListFilter_Last2Months;
            View.WFItemFilterDateRangeCustomText = UIStringResources.WFItemListFilter_CustomDateRange;

            // The full type list is set here and narrowed to the saved group further down.
            View.ValidWFItemGroups = Session.CurrentDatabaseInfo.WFItemGroups;
            View.ValidWFItemTypes = Session.CurrentDatabaseInfo.WFItemTypes;

            // This has to come before the two calls below, so that the narrowed type list and the
            // filter given to the view use the saved group and options.
            LoadFilteringFromAppSettings();

            SetValidWFItemTypesForSelectedGroup(m_objWFItemQueryFilter.GroupID);
            View.SelectedWFItemFiltering = m_objWFItemQueryFilter;
        }

        /// <summary>
        /// Gets or sets the current WF item filtering.
        /// </summary>
        /// <value>The current WF item filtering.</value>
        public WFItemQueryFilter CurrentWFItemFiltering
        {
            get
            {
                return m_objWFItemQueryFilter;
            }
            set
            {
                // Replaces the filter without saving it to the app settings or reloading; the next
                // load uses it.
                m_objWFItemQueryFilter = value;
            }
        }

        public IWFItem CurrentWFItem
        {
            get
            {
                return this.m_CurrentWFItem;
            }
            set
            {
                this.m_CurrentWFItem = value;
            }
        }

        public QueryResult CurrentItems
        {
            get
            {
                return m_objCurrentWFItems;
            }
            set
            {
                // Null is ignored and the previous result is kept. A result is stored even without
                // a view, but it is passed to the view only if one is assigned.
                if (value != null)
                {
                    m_objCurrentWFItems = value;
                    // When LoadWFItemsThread calls this setter, the view is updated from that
                    // background thread.
                    if (View != null)
                        View.CurrentWFItems = m_objCurrentWFItems;
                }
            }
        }

        private void View_WFItemGroupFilterChanged(object sender, WFItemFilterEventArgs e)
        {
            // Only narrows the type list; the list is not reloaded until the filter itself changes
            // or a refresh is asked for.
            this.SetValidWFItemTypesForSelectedGroup(e.ItemQueryFilter.GroupID);
        }

        private void View_RefreshList(object sender, WFItemFilterEventArgs e)
        {
            RefreshWFItemList(e);
        }

        private void View_WFItemFilteringChanged(object sender, WFItemFilterEventArgs e)
        {
            RefreshWFItemList(e);
        }

        /// <summary>
        /// Handles the SelectedItemChanged event of the View control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="SelectedItemEventArgs"/> instance containing the event data.</param>
        private void View_SelectedItemChanged(object sender, SelectedItemEventArgs e)
        {
            // Each selected object is cast to IWFItem, so an object of any other type in
            // SelectedObjects throws an InvalidCastException.
            m_selectedItems = new List<IWFItem>();
            foreach (object o in e.SelectedObjects)
                m_selectedItems.Add((IWFItem)o);

            // A non-negative ID of type WFItem shows that item's details. Anything else, such as
            // ID -1 or another item type, clears all views through the MainView presenter.
            if (e.ItemID >= 0 && e.SelectedItemType == ItemType.WFItem)
            {
                ShowWFItemPresenterData(e);
            }
            else
            {
                ((MainPresenter)UITask.Navigator.GetPresenter("MainView")).ClearAllViews();
            }
        }

        /// <summary>
        /// Handles the OpenSelectedItem event of the View control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void View_OpenSelectedItem(object sender, EventArgs e)
        {
            // Opens a viewer for each stored selected item.
            ViewSelectedItems(sender, e);
        }

        /// <summary>
        /// Handle WFItemSetOwner event of the View control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void View_WFItemSetOwner(object sender, EventArgs e)
        {
            ((WFItemOwnerSelectionPresenter)UITask.Navigator.GetPresenter("WFItemOwnerSelectionView")).CurrentWFItems = m_selectedItems;
            // The owner dialog's presenter gets the stored selection before the dialog is shown,
            // so the dialog works on those items.
            UITask.Navigator.ActivateView("WFItemOwnerSelectionView");
        }
        
        /// <summary>
        /// Handle WFItemSetType event of the View control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void View_WFItemSetType(object sender, EventArgs e)
        {
            ((WFItemTypeSelectionPresenter)UITask.Navigator.GetPresenter("WFItemTypeSelectionView")).CurrentWFItems = m_selectedItems;
            // Same hand-off as for the owner, here to the type selection dialog.
            UITask.Navigator.ActivateView("WFItemTypeSelectionView");
        }
        
        /// <summary>
        /// Handle WFItemSetGroup event of the View control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void View_WFItemSetGroup(object sender, EventArgs e)
        {
            ((WFItemGroupSelectionPresenter)UITask.Navigator.GetPresenter("WFItemGroupSelectionView")).CurrentWFItems = m_selectedItems;
            // Same hand-off, to the group selection dialog.
            UITask.Navigator.ActivateView("WFItemGroupSelectionView");
        }

        private void View_WFItemSetDueDate(object sender, EventArgs e)
        {
            ((DateSelectionPresenter)UITask.Navigator.GetPresenter("DateSelectionView")).CurrentWFItems = m_selectedItems;
            // Same hand-off, to the date selection dialog used for the due date.
            UITask.Navigator.ActivateView("DateSelectionView");
        }

        private void View_WFItemCreateNew(object sender, EventArgs e)
        {
            // Shows the new-item view; no selection is passed to it.
            UITask.Navigator.ActivateView("CreateNewWFItemView");
        }
        /// <summary>
        /// Handle DeleteSelectedItem event of the View control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void View_DeleteSelectedItem(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Loads the WF items.
        /// </summary>
        public void LoadWFItems()
        {
            // Each call starts a new thread, and earlier loads are neither queued nor cancelled,
            // so several can run at once; the generation check in LoadWFItemsThread decides whose
            // result is kept.
            Thread thread = new Thread(new ThreadStart(LoadWFItemsThread));
            thread.Start();
        }

        /// <summary>
        /// Gives the view the types allowed for a group. Example: for group 3, a type with groups
        /// {1, 3} stays, a type with groups {2} is removed, and a type with null Groups stays.
        /// </summary>
        private void SetValidWFItemTypesForSelectedGroup(int groupID)
        {
            List<WFItemType> groups = Session.CurrentDatabaseInfo.WFItemTypes;
            WFItemType[] arrWFItemTypes = new WFItemType[groups.Count];

            // The session's types are copied into a new list so the removals below leave the
            // session's own list unchanged.
            groups.CopyTo(arrWFItemTypes);
            List<WFItemType> validTypes = new List<WFItemType>(arrWFItemTypes);

            // A negative group ID means no group filter, so every type stays.
            if (groupID >= 0)
            {
                List<WFItemType> invalid = new List<WFItemType>();

                foreach (WFItemType type in validTypes)
                {
                    // Types whose Groups is null are never removed.
                    if (type.Groups != null)
                    {
                        bool inGroup = false;
                        for (int x = 0; x < type.Groups.Count; x++)
                        {
                            if (type.Groups[x].ID == groupID)
                                inGroup = true;
                        }
                        if (!inGroup)
                            invalid.Add(type);
                    }
                }
                // Removal happens after the scan because removing from validTypes while
                // enumerating it would throw.
                foreach (WFItemType type in invalid)
                    validTypes.Remove(type);
            }
            View.ValidWFItemTypes = validTypes;
        }

        /// <summary>
        /// Loads the filtering from app settings.
        /// </summary>
        private void LoadFilteringFromAppSettings()
        {
            // Reads each filter field from the app settings; SaveFilteringToAppSettings writes the
            // same fields back, so a new filter field belongs in both methods.
            m_objWFItemQueryFilter.DateRangeFrom = UITask.AppSettings.WFItemListStartDate;
            m_objWFItemQueryFilter.DateRangeTo = UITask.AppSettings.WFItemListEndDate;
            m_objWFItemQueryFilter.GroupID = UITask.AppSettings.WFItemListGroupID;
            m_objWFItemQueryFilter.ItemTypeID = UITask.AppSettings.WFItemListTypeID;
            m_objWFItemQueryFilter.IncludeNew = UITask.AppSettings.WFItemListIncludeNew;
            m_objWFItemQueryFilter.IncludeCheckedOut = UITask.AppSettings.WFItemListIncludeCheckedOut;
            m_objWFItemQueryFilter.IncludeInProgress = UITask.AppSettings.WFItemListIncludeInProgress;
            m_objWFItemQueryFilter.IncludeCompleted = UITask.AppSettings.WFItemListIncludeCompleted;
            m_objWFItemQueryFilter.IncludeDeleted = UITask.AppSettings.WFItemListIncludeDeleted;
            m_objWFItemQueryFilter.IncludeExported = UITask.AppSettings.WFItemListIncludeExported;
            // The date range is kept in the settings as an int and cast back to the enum here.
            m_objWFItemQueryFilter.SelectedDateRange = (WFItemQueryFilter.DateRangeSelection)UITask.AppSettings.WFItemListSelectedDateRange;
        }

        /// <summary>
        /// Saves the filtering to app settings.
        /// </summary>
        private void SaveFilteringToAppSettings()
        {
            UITask.AppSettings.WFItemListStartDate = m_objWFItemQueryFilter.DateRangeFrom;
            UITask.AppSettings.WFItemListEndDate = m_objWFItemQueryFilter.DateRangeTo;
            UITask.AppSettings.WFItemListGroupID = m_objWFItemQueryFilter.GroupID;
            UITask.AppSettings.WFItemListTypeID = m_objWFItemQueryFilter.ItemTypeID;
            UITask.AppSettings.WFItemListIncludeCompleted = m_objWFItemQueryFilter.IncludeCompleted;
            UITask.AppSettings.WFItemListIncludeDeleted = m_objWFItemQueryFilter.IncludeDeleted;
            UITask.AppSettings.WFItemListIncludeExported = m_objWFItemQueryFilter.IncludeExported;
            UITask.AppSettings.WFItemListIncludeNew = m_objWFItemQueryFilter.IncludeNew;
            UITask.AppSettings.WFItemListIncludeCheckedOut = m_objWFItemQueryFilter.IncludeCheckedOut;
            UITask.AppSettings.WFItemListIncludeInProgress = m_objWFItemQueryFilter.IncludeInProgress;
            UITask.AppSettings.WFItemListSelectedDateRange = (int)m_objWFItemQueryFilter.SelectedDateRange;
        }

        /// <summary>
        /// Refreshes the WF item list.
        /// </summary>
        /// <param name="e">The <see cref="Platform.Core.Objects.WFItemFilterEventArgs"/> instance containing the event data.</param>
        private void RefreshWFItemList(WFItemFilterEventArgs e)
        {
            // The event's filter replaces the field first, so the saved settings and the load that
            // follows use the same values.
            m_objWFItemQueryFilter = e.ItemQueryFilter;
            SaveFilteringToAppSettings();
            LoadWFItems();
        }

        /// <summary>
        /// Processes the WF item query on a separate thread and
        /// sets the CurrentWFItems.
        /// </summary>
        private void LoadWFItemsThread()
        {
            // The number is taken when the thread starts running, before its query. Example: load
            // A gets 1 and load B gets 2; if A's query returns after B has started, 1 no longer
            // equals 2 and A's result is dropped, while B's is shown.
            int generation = Interlocked.Increment(ref m_intLoadGeneration);
            ClientSide objClientSide = Singleton<ClientSide>.Instance();
            // The query reads m_objWFItemQueryFilter at the moment it runs, so a filter replaced
            // before then is the one used.
            QueryResult result = objClientSide.QueryWFItemsUsingFilter(objClientSide.ClientConnectionString,
                                                           m_objWFItemQueryFilter,
                                                           objClientSide.CurrentUserName);
            // A load that ends after a later one has started is stale, so only the latest is shown.
            lock (m_objLoadLock)
            {
                // A result that passes the check can still be null, and the CurrentItems setter
                // ignores null.
                if (generation == m_intLoadGeneration)
                    CurrentItems = result;
            }
        }

        /// <summary>
        /// Shows the WF item data.
        /// </summary>
        /// <param name="eArgs">The <see cref="Platform.Core.Objects.SelectedItemEventArgs"/> instance containing the event data.</param>
        private void ShowWFItemPresenterData(SelectedItemEventArgs eArgs)
        {
            // Looks up the ID in the last loaded result; an unknown ID leaves m_CurrentWFItem null
            // and no presenter is updated.
            m_CurrentWFItem = m_objCurrentWFItems.GetWFItemByItemID(eArgs.ItemID);
            if (m_CurrentWFItem != null)
            {

                // Each detail presenter is updated only if its view is listed in the views
                // manager's ViewInfos.
                if (UITask.Navigator.ViewsManager.ViewInfos.Contains("WFItemNotesView"))
                {
                    // The notes presenter also gets the selected item's type as its container
                    // type.
                    WFItemNotesPresenter notesPresenter = (WFItemNotesPresenter)(UITask.Navigator.GetPresenter("WFItemNotesView") as WFItemNotesPresenter);
                    if (notesPresenter != null)
                    {
                        notesPresenter.CurrentNotes = m_CurrentWFItem.Notes;
                        notesPresenter.ContainerType = eArgs.SelectedItemType;
                    }
                }

                // History, info and documents presenters are cast directly, so those views are
                // expected to have presenters of these types.
                if (UITask.Navigator.ViewsManager.ViewInfos.Contains("WFItemHistoryView"))
                    ((WFItemHistoryPresenter)UITask.Navigator.GetPresenter("WFItemHistoryView")).CurrentHistory = m_CurrentWFItem.History;

                if (UITask.Navigator.ViewsManager.ViewInfos.Contains("WFItemInfoView"))
                    ((WFItemInfoPresenter)UITask.Navigator.GetPresenter("WFItemInfoView")).CurrentWFItem = m_CurrentWFItem;

                if (UITask.Navigator.ViewsManager.ViewInfos.Contains("WFItemDocumentsView"))
                    ((WFItemDocumentsPresenter)UITask.Navigator.GetPresenter("WFItemDocumentsView")).CurrentWFItem = m_CurrentWFItem;
            }
        }

        private void ViewSelectedItems(object sender, EventArgs e)
        {
            // A null or empty selection opens nothing, null entries are skipped, and each
            // remaining item opens its own viewer through the MainView presenter.
            if (m_selectedItems != null && m_selectedItems.Count > 0)
            {
                foreach (IWFItem wfitem in m_selectedItems)
                {
                    if(wfitem != null)
                        ((MainPresenter)UITask.Navigator.GetPresenter("MainView")).ShowNewWFItemViewer(wfitem);
                }
            }
        }


        #endregion

    }
}
