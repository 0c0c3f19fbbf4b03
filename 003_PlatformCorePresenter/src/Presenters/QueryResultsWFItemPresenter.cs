/*
 * Drives the query results list for work items and connects it to the rest of the main window.
 * Assigning View subscribes to the list's events and resets its captions, count, results and panel
 * colours; SetQueryResultsInView then fills it. Selecting an entry loads the matching item from
 * MainPresenter's query results into whichever notes, history, info and documents views are
 * registered. Viewing an entry asks MainPresenter to open a separate item viewer. Any other
 * selection clears all views through MainPresenter. UITask must be set before View, because the
 * defaults read the task's settings.
 */
namespace Platform.Core.Presenter.Presenters
{
    using System;
    using Platform.Core.MVP.Core;
    using Platform.Core.Objects;
    using Platform.Core.Presenter.ViewInterfaces;
    using Platform.Core.UIResources;
    /// <summary>
    /// Serves as the models QueryResultsView and provides the necessary logic to control the views
    /// that implement the IQueryResultsView interface.
    /// </summary>
    public partial class QueryResultsWFItemPresenter : PresenterBase<MainTask, IQueryResultsView>
    {
        #region Private Fields
        /// <summary>
        /// Holds the item resolved by the last selection or view request; it is also handed to the
        /// owner-selection presenter.
        /// </summary>
        private IWFItem m_CurrentWFItem;
        #endregion        
        #region Properties
        public override MainTask UITask
        {
            get
            {
                return base.UITask;
            }
            set
            {
                base.UITask = value;
                this.UITask.CurrentViewChanged += new EventHandler(CurrentViewChanged);
            }
        }
        /// <summary>
        /// Gets or sets the current View
        /// </summary>
        public override IQueryResultsView View 
        {
            get
            {
                return base.View; 
            }
            set 
            {
                base.View = value;
                // Handlers are attached before the default properties are applied.
                this.CreateEventHandlers();
                this.SetDefaultViewProperties();
            }
        }
        /// <summary>
        /// Gets or sets the current WFItem.
        /// </summary>
        public IWFItem CurrentWFItem
        {
            get { return this.m_CurrentWFItem; }
            private set { this.m_CurrentWFItem = value; }
        }
        #endregion

        #region Support Routines
        /// <summary>
        /// Sets the default view (window) properties.
        /// </summary>
        private void SetDefaultViewProperties()
        {
            View.Title = UIStringResources.Query_QueryResultsWFItemHeader;
            View.ButtonAddText = UIStringResources.Button_Add_Text;
            View.ButtonDeleteText = UIStringResources.Button_Delete_Text;
            View.ButtonClearQueryResultsText = UIStringResources.Query_ClearQueryButtonText;
            View.ParentControlText = UIStringResources.WindowCaption_QueryResultInformation;
            // The header starts as the count text formatted with 0, and results and dataset stay
            // cleared until SetQueryResultsInView supplies data.
            View.QueryResultsHeader = string.Format(UIStringResources.Query_ResultWFItemCountText, 0);
            View.CurrentResults = null;
            View.CurrentResultsDataset = null;
            // ApplicationMode comes from the shared Session and the colours from the task's
            // settings, so UITask must already be assigned here.
            View.ApplicationMode = Session.ApplicationMode;            
            View.DocumentsPanelColor1 = UITask.AppSettings.DocumentsPanelColor1;
            View.DocumentsPanelColor2 = UITask.AppSettings.DocumentsPanelColor2;
            View.DocumentsPanelColor3 = UITask.AppSettings.DocumentsPanelColor3;
            View.WFItemPanelColor1 = UITask.AppSettings.WFItemsPanelColor1;
            View.WFItemPanelColor2 = UITask.AppSettings.WFItemsPanelColor2;
            View.WFItemPanelColor3 = UITask.AppSettings.WFItemsPanelColor3;
        }

        private void CreateEventHandlers()
        {
            // A NullReferenceException during subscription is swallowed, which also skips every
            // subscription after the one that threw.
            try
            {
                View.SelectedItemChanged += this.SelectedItemChanged;
                View.ViewSelectedItem += this.ViewSelectedItem;
                View.AddNew += this.View_AddNew;
                View.DeleteSelectedItem += this.DeleteSelectedItem;
                View.ClearResults += this.QueryResultsPresenter_ClearResults;
                View.WFItemSetOwner += View_WFItemSetOwner;
            }
            catch (NullReferenceException)
            {
            }
        }

        private void View_AddNew(object sender, EventArgs e)
        {
            UITask.Navigator.ActivateView("CreateNewWFItemView");
        }

        /// <summary>
        /// Sets the supplied QueryResult object in the view.
        /// </summary>
        /// <param name="queryResults">IQueryResults containing the results of the executed query.</param>
        public void SetQueryResultsInView(IQueryResult queryResults)
        {
            // Results are silently ignored while no view is attached.
            if (View == null)
                return;

            View.CurrentResults = queryResults;
            // Example: results with 12 items set the header to the count text formatted with 12,
            // and the title to the header text, a colon, then that same count text.
            if (queryResults != null && queryResults.WFItems != null)
            {
                View.QueryResultsHeader = string.Format(UIStringResources.Query_ResultWFItemCountText, queryResults.WFItems.Count);
                View.Title = string.Format("{0}: {1}", UIStringResources.Query_QueryResultsWFItemHeader,
                    string.Format(UIStringResources.Query_ResultWFItemCountText, queryResults.WFItems.Count));
            }
            else
            {
                View.QueryResultsHeader = string.Format(UIStringResources.Query_ResultWFItemCountText, 0);
                View.Title = UIStringResources.Query_QueryResultsWFItemHeader;
            }

            // Only non-null results with no items reset the selection; passing null updates the
            // captions but leaves the other views as they are.
            if (queryResults != null)
                if (queryResults.WFItems == null || queryResults.WFItems.Count == 0)
                {
                    // Item ID -1 fails the ItemID >= 0 test in SelectedItemChanged, so this call
                    // clears all views through MainPresenter.
                    SelectedItemEventArgs eArgs = new SelectedItemEventArgs(ItemType.WFItem, -1);
                    this.SelectedItemChanged(this, eArgs);
                } 
        }

        /// <summary>
        /// The current item, which is null until something has been selected, is handed to the
        /// owner-selection presenter before its view is activated, so the view opens on that item.
        /// </summary>
        private void View_WFItemSetOwner(object sender, EventArgs e)
        {
            ((WFItemOwnerSelectionPresenter)UITask.Navigator.GetPresenter("WFItemOwnerSelectionView")).CurrentWFItem = this.CurrentWFItem;
            UITask.Navigator.ActivateView("WFItemOwnerSelectionView");
        }
        
        private void QueryResultsPresenter_ClearResults(object sender, EventArgs e)
        {
            ((MainPresenter)UITask.Navigator.GetPresenter("MainView")).ClearQueryResults();
            // ItemType.Nothing with -1 sends SelectedItemChanged down its clearing branch, so the
            // detail views are emptied along with the results.
            SelectedItemChanged(null, new SelectedItemEventArgs(ItemType.Nothing, -1));
        }

        /// <summary>
        /// Generic event handler for when the current UITask's current view has changed.
        /// </summary>
        /// <param name="sender">Event Sender.</param>
        /// <param name="e">Event Arguments.</param>
        private static void CurrentViewChanged(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Executes when the selected item is changed in the query results view.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Arguments associated with the event.</param>
        private void SelectedItemChanged(object sender, SelectedItemEventArgs e)
        {
            // Both conditions must hold; a negative ID or any type other than a work item clears
            // every view instead of showing data.
            if (e.ItemID >= 0 && e.SelectedItemType == ItemType.WFItem)
                this.ShowWFItemPresenterData(e);
            else
            {
                MainPresenter mv = (MainPresenter)UITask.Navigator.GetPresenter("MainView");
                mv.ClearAllViews();
            }

        }

        private void ShowWFItemPresenterData(SelectedItemEventArgs eArgs)
        {
            // Results are read from MainPresenter rather than from the view's CurrentResults, so
            // the ID is looked up in the results MainPresenter currently holds.
            IQueryResult queryResults = ((MainPresenter)UITask.Navigator.GetPresenter("MainView")).QueryResults;
            if (queryResults == null)
                return;

            // The field is overwritten even when the lookup returns null, so after an unknown ID
            // CurrentWFItem is null and no detail view is updated.
            CurrentWFItem = queryResults.GetWFItemByItemID(eArgs.ItemID);
            
            if (CurrentWFItem == null)
                return;

            // Each detail presenter is updated only if its view is registered. The notes presenter
            // is additionally checked with as, while the other three are cast directly.
            if (UITask.Navigator.ViewsManager.ViewInfos.Contains("WFItemNotesView"))
            {
                WFItemNotesPresenter itemNotesPresenter = UITask.Navigator.GetPresenter("WFItemNotesView") as WFItemNotesPresenter;
                if (itemNotesPresenter != null)
                {
                    itemNotesPresenter.CurrentNotes = this.CurrentWFItem.Notes;
                    // The notes presenter receives the selected item type along with the notes.
                    itemNotesPresenter.ContainerType = eArgs.SelectedItemType;
                }
            }
            if (UITask.Navigator.ViewsManager.ViewInfos.Contains("WFItemHistoryView"))
                ((WFItemHistoryPresenter)UITask.Navigator.GetPresenter("WFItemHistoryView")).CurrentHistory = this.CurrentWFItem.History;
            if (UITask.Navigator.ViewsManager.ViewInfos.Contains("WFItemInfoView"))             
                ((WFItemInfoPresenter)UITask.Navigator.GetPresenter("WFItemInfoView")).CurrentWFItem = this.CurrentWFItem;
            if (UITask.Navigator.ViewsManager.ViewInfos.Contains("WFItemDocumentsView"))                             
                ((WFItemDocumentsPresenter)UITask.Navigator.GetPresenter("WFItemDocumentsView")).CurrentWFItem = this.CurrentWFItem;
        }

        /// <summary>
        /// Opens the desired WFITEM by ITEM ID and sets it in the various Data View Controls.
        /// </summary>
        /// <param name="wfitemID">New selected WFITEM.</param>
        public void OpenAndViewWFItem(int wfitemID)
        {
            // This routes through ViewSelectedItem, so the ID is resolved against MainPresenter's
            // current query results, and nothing happens if there are none or the ID is not found.
            SelectedItemEventArgs eArgs = new SelectedItemEventArgs(ItemType.WFItem, wfitemID);
            this.ViewSelectedItem(null, eArgs);
        }

        private void ViewSelectedItem(object sender, SelectedItemEventArgs e)
        {
            IQueryResult queryResults = ((MainPresenter)UITask.Navigator.GetPresenter("MainView")).QueryResults;
            if (queryResults == null)
                return;

            // A negative ID or a type other than a work item leaves CurrentWFItem unchanged and
            // opens nothing.
            if (e.ItemID >= 0 && e.SelectedItemType == ItemType.WFItem)
            {
                int intItemNumber = e.ItemID;
                this.CurrentWFItem = queryResults.GetWFItemByItemID(intItemNumber);
                if (this.CurrentWFItem != null)
                {
                    // Opening the viewer is delegated to MainPresenter, which receives the
                    // resolved item.
                    this.CreateNewWFItemViewerAndDisplay();
                }
            }
        }
        
        private void CreateNewWFItemViewerAndDisplay()
        {
            if (this.CurrentWFItem == null)
                return;
            ((MainPresenter)UITask.Navigator.GetPresenter("MainView")).ShowNewWFItemViewer(this.CurrentWFItem);
        }
        #endregion
    }
}
