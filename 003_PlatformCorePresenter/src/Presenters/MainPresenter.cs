/*
 * Coordinates the main window and the flow of query results to the other presenters. When the
 * system query completes, it stores the parameters and then the results. Storing results may first
 * ask the user which custom data-EX column an All Fields search should use and run the query
 * again; otherwise it pushes the results to each registered results view. It also restores and
 * saves window placement through the application settings and forwards viewer open, close and
 * activation events to the viewer presenters. It clears dependent views and refreshes changed
 * documents and items wherever copies of them are held. Other presenters reach it through the
 * navigator under "MainView".
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;


using Platform.Core.Objects;

using Platform.Core.MVP.Core;
using Platform.Core.MVP.WinForms;
using System.Windows.Forms;

using Platform.Core.Presenter.ViewInterfaces;

using Platform.Core.UIResources;
#endregion

namespace Platform.Core.Presenter.Presenters
{
    public class MainPresenter : PresenterBase<MainTask, IMainView>
    {
      
        #region Member Variables
        private IQueryResult m_QueryResult; // ItemQueryResult that gets populated once the user has initiated a query
        /// <summary>
        /// Set when a query is re-run with a user-chosen column, so that the next SetQueryResults
        /// call skips the column prompt; SetQueryResults resets it once results are pushed to the
        /// views.
        /// </summary>
        private bool m_blnSearchAgain;
        #endregion

        #region Properties.Protected
        /// <summary>
        /// Assigning View wires the view and system query events first, then fills the window from
        /// the session and the stored settings.
        /// </summary>
        public override IMainView View
        {
            get
            { return base.View; }
            set
            {
                base.View = value;

                CreateEventHandlers();

                SetDefaultViewProperties();
            }
        }
        #endregion

        #region Private Methods
        private void CreateEventHandlers()
        {
            try
            {
                View.ApplicationClosed += new EventHandler(View_ApplicationClosed);
                View.WFItemViewerOpened += new EventHandler<ViewerEventArgs>(View_WFItemViewerOpened);
                View.WFItemViewerClosed += new EventHandler<ViewerEventArgs>(View_WFItemViewerClosed);
                View.ActiveViewerChanged += new EventHandler<ViewerEventArgs>(View_ActiveViewerChanged);

                // The query events come from the task's system query rather than from the view, so
                // every query run anywhere in the task ends in SystemQuery_QueryCompleted.
                UITask.SystemQuery.QueryCompleted += new EventHandler<QueryEventArgs>(SystemQuery_QueryCompleted);
                UITask.SystemQuery.InvalidQueryParamters += new EventHandler<QueryEventArgs>(SystemQuery_InvalidQueryParamters);
            }
            catch (NullReferenceException Ex)
            {
                // Got to be careful here about dealing with a null reference from the event handler
            }
        }

        private void SetDefaultViewProperties()
        {

            // The user and database captions are formatted from resource patterns with values
            // taken from the session.
            View.Username = String.Format(UIStringResources.User_CaptionText, Session.CurrentUser.DisplayName);
            View.DatabaseName = String.Format(UIStringResources.Database_CaptionText, Session.CurrentDatabaseInfo.DatabaseName);

            // The stored settings are plain ints cast to the WinForms enums;
            // View_ApplicationClosed casts them back when saving.
            View.WindowStateMode = (FormWindowState)UITask.AppSettings.MainWindowStateMode;
            View.WindowStartPosition = (FormStartPosition)UITask.AppSettings.MainWindowStartPosition;
            int X = UITask.AppSettings.MainWindowLocationX;
            int Y = UITask.AppSettings.MainWindowLocationY;
            View.WindowLocation = new Point(X, Y);
            int Width = UITask.AppSettings.MainWindowSizeWidth;
            int Height = UITask.AppSettings.MainWindowSizeHeight;
            View.WindowSize = new Size(Width, Height);
            View.WindowLayoutLocked = UITask.AppSettings.LockWindowLayout;

            // The advanced query viewer starts hidden; IsAdvancedQueryVisible can show it later.
            View.AdvancedQueryViewerVisible = false;
            View.ApplicationMode = Session.ApplicationMode;
            // Each known application mode selects its own name string, and any other mode falls
            // back to the default name; every branch sets the same icon resource.
            switch (Session.ApplicationMode)
            { 
                case ApplicationModules.StandardApplication:
                    View.ApplicationName = UIStringResources.ApplicationName;
                    View.MainApplicationIcon = UIImageResources.SmartFlow;
                    break;

                case ApplicationModules.SmartArchive:
                    View.ApplicationName = UIStringResources.ApplicationModuleSmartArchiveName;
                    View.MainApplicationIcon = UIImageResources.SmartFlow;
                    break;
                case ApplicationModules.SmartDirect:
                    View.ApplicationName = UIStringResources.ApplicationModuleSmartDirectName;
                    View.MainApplicationIcon = UIImageResources.SmartFlow;
                    break;
                case ApplicationModules.SmartFlow:
                    View.ApplicationName = UIStringResources.ApplicationModuleSmartFlowName;
                    View.MainApplicationIcon = UIImageResources.SmartFlow;
                    break;
                default:
                    View.ApplicationName = UIStringResources.ApplicationName;
                    View.MainApplicationIcon = UIImageResources.SmartFlow;
                    break;
            }
        }
        #endregion

        #region Event Handlers

        private void SystemQuery_InvalidQueryParamters(object sender, QueryEventArgs e)
        {
            
        }
        private void SystemQuery_QueryCompleted(object sender, QueryEventArgs e)
        {

            // Do a check on the standard query presenter, the responsibility should not lie wtih this task though...
            StandardQueryPresenter Pres = UITask.Navigator.GetPresenter("StandardQueryView") as StandardQueryPresenter;
            // The standard query presenter, when one is registered, gets the completion before the
            // results are distributed.
            if (Pres != null)
                Pres.SystemQuery_QueryCompleted(sender, e);

      
            // Parameters must be stored before results, because assigning QueryResults runs
            // SetQueryResults, which reads CurrentQueryParameters, and CustomDataEXPresenter reads
            // them again through this presenter.
            CurrentQueryParameters = e.QueryParameters;
            QueryResults = e.Result;
        }

        private void View_ApplicationClosed(object sender, EventArgs e)
        {
            // Window geometry is written only when saving the window state is enabled, but
            // SaveSettings always runs, so other settings such as the layout lock are still
            // persisted.
            if(UITask.AppSettings.SaveWindowStateMode)
            {
                UITask.AppSettings.MainWindowStateMode = (int)View.WindowStateMode;
                UITask.AppSettings.MainWindowStartPosition = (int)View.WindowStartPosition;
                UITask.AppSettings.MainWindowLocationX = View.WindowLocation.X;
                UITask.AppSettings.MainWindowLocationY = View.WindowLocation.Y;
                UITask.AppSettings.MainWindowSizeHeight = View.WindowSize.Height;
                UITask.AppSettings.MainWindowSizeWidth= View.WindowSize.Width;
            }
            UITask.AppSettings.SaveSettings();

        }

        private void View_WFItemViewerOpened(object sender, ViewerEventArgs e)
        {
            // Opening and closing are passed to the viewer presenter that matches the viewer
            // number in the event.
            this.WFItemViewerOpened(e);
        }

        private void View_WFItemViewerClosed(object sender, ViewerEventArgs e)
        {
            this.WFItemViewerClosed(e);
        }
       
        private void View_ActiveViewerChanged(object sender, ViewerEventArgs e)
        {
            this.ActiveViewerChanged(e);
        }
        #endregion

        #region Public Accessors
        /// <summary>
        /// Until the first ActiveViewerChanged event these read as viewer 0 with an unknown viewer
        /// type.
        /// </summary>
        private int m_intActiveViewerNumber;
        private ViewerType m_ActiveViewerType = ViewerType.ViewerTypeUnknown;
        public int ActiveViewerNumber
        {
            get {return m_intActiveViewerNumber;}

        }
        public ViewerType ActiveViewerType { get { return m_ActiveViewerType; } }

        private QueryParameterCollection m_CurrentQueryParameters;
        public QueryParameterCollection CurrentQueryParameters
        {
            get { return m_CurrentQueryParameters; }
            set { m_CurrentQueryParameters = value; }
        }

        /// <summary>
        /// The setter goes through SetQueryResults, so assigning even the same object redistributes
        /// it to every registered results view.
        /// </summary>
        public IQueryResult QueryResults
        {
            get { return m_QueryResult; }
            set
            {
                SetQueryResults(value);
            }
        }

        public bool IsAdvancedQueryVisible
        {
            set { View.AdvancedQueryViewerVisible = value; }
        }
        
        #endregion

        #region Public Methods

        /// <summary>
        /// Resets the document and item views to an empty state; each presenter is touched only
        /// when its view is registered with the views manager.
        /// </summary>
        public void ClearAllViews()
        {

            if (UITask.Navigator.ViewsManager.ViewInfos.Contains("CustomDataEXView"))
                ((CustomDataEXPresenter)UITask.Navigator.GetPresenter("CustomDataEXView")).CurrentCustomDataEX = null;
           
            if (UITask.Navigator.ViewsManager.ViewInfos.Contains("CustomDataEXView"))
                ((CustomDataEXPresenter)UITask.Navigator.GetPresenter("CustomDataEXView")).CurrentDocumentTitle = string.Empty;
            
            if (UITask.Navigator.ViewsManager.ViewInfos.Contains("DocumentNotesView"))
            {
                DocumentNotesPresenter pres = (DocumentNotesPresenter)UITask.Navigator.GetPresenter("DocumentNotesView");
                pres.CurrentNotes = null;
                pres.ContainerType = ItemType.Nothing;
            }
            if (UITask.Navigator.ViewsManager.ViewInfos.Contains("DocumentHistoryView"))
                ((DocumentHistoryPresenter)UITask.Navigator.GetPresenter("DocumentHistoryView")).CurrentHistory = null;
            if (UITask.Navigator.ViewsManager.ViewInfos.Contains("FileInfoView"))
            {
                FileInfoPresenter pres = (FileInfoPresenter)UITask.Navigator.GetPresenter("FileInfoView");
                pres.CurrentFileInfos = null;
                pres.CurrentDocumentTitle = String.Empty;
            }
            if (UITask.Navigator.ViewsManager.ViewInfos.Contains("DocumentInfoView"))
            {
                DocumentInfoPresenter pres = (DocumentInfoPresenter)UITask.Navigator.GetPresenter("DocumentInfoView");
                pres.CurrentDocument = null;
                pres.CurrentDocumentTitle = string.Empty;
            }
            

            if (UITask.Navigator.ViewsManager.ViewInfos.Contains("WFItemInfoView"))
                ((WFItemInfoPresenter)UITask.Navigator.GetPresenter("WFItemInfoView")).CurrentWFItem = null;

            if (UITask.Navigator.ViewsManager.ViewInfos.Contains("DocumentViewerPropertiesView"))
                ((DocumentViewerPropertiesPresenter)UITask.Navigator.GetPresenter("DocumentViewerPropertiesView")).CurrentDocument = null;

            if (UITask.Navigator.ViewsManager.ViewInfos.Contains("WFItemDocumentsView"))
                ((WFItemDocumentsPresenter)UITask.Navigator.GetPresenter("WFItemDocumentsView")).CurrentWFItem = null;
        }

        /// <summary>
        /// The current result is emptied in place and then assigned again through the setter, so
        /// every results view reloads from the emptied object; the query presenters then clear
        /// their inputs.
        /// </summary>
        public void ClearQueryResults()
        {
            if (QueryResults != null)
            {
                QueryResults.ClearResults();
                this.QueryResults = m_QueryResult;
            }
            
            // The query views are checked through GetView rather than ViewInfos.
            if (UITask.Navigator.ViewsManager.GetView("StandardQueryView") != null)
                ((StandardQueryPresenter)UITask.Navigator.GetPresenter("StandardQueryView")).ClearQuery();

            if (UITask.Navigator.ViewsManager.GetView("AdvancedQueryView") != null)
                ((AdvancedQueryPresenter)UITask.Navigator.GetPresenter("AdvancedQueryView")).ClearQuery();

        }

        /// <summary>
        /// Refreshes every held copy of a document after an edit: the first match in the result's
        /// own document list, the first match in each work item of the result, and the same per
        /// work item in the WFItemListPresenter's items. FindPredicate decides what counts as the
        /// same document.
        /// </summary>
        public void RefreshDocInQueryResult(IDocument currentDoc)
        {
            IQueryResult CurResult = this.QueryResults;
            WFItem CurItem;
            if (CurResult != null)
            {
                // The result's document list may be null, in which case only the work items are
                // searched.
                Document resultDoc = CurResult.Documents != null ? CurResult.Documents.Find(currentDoc.FindPredicate) : null;
                if (resultDoc != null)
                    resultDoc.Refresh();

                foreach (WFItem iter in CurResult.WFItems)
                {
                    CurItem = iter;
                    if (CurItem.Documents != null)
                    {
                        Document doc = CurItem.Documents.Find(currentDoc.FindPredicate);
                        if (doc != null)
                            doc.Refresh();
                    }
                }
            }

            // The work item list presenter holds its own result, separate from QueryResults, so it
            // is searched as a second source.
            CurResult = ((WFItemListPresenter)UITask.Navigator.GetPresenter("WFItemListView")).CurrentItems;
            if (CurResult != null && CurResult.WFItems != null)
            {
                foreach(WFItem iter in CurResult.WFItems)
                {
                    CurItem = iter;
                    if (CurItem.Documents != null)
                    {
                        Document doc = CurItem.Documents.Find(currentDoc.FindPredicate);
                        if (doc != null)
                            doc.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the first matching work item in the current query result and in the work item
        /// list presenter's items, each only when that result and its item list exist.
        /// </summary>
        public void RefreshWFItemInQueryResults(IWFItem currentWFItem)
        {
            IQueryResult CurResult = this.QueryResults;
            if (CurResult != null && CurResult.WFItems != null)
            {
                WFItem found = CurResult.WFItems.Find(currentWFItem.FindPredicate);
                if (found != null)
                    found.Refresh();
            }


            CurResult = ((WFItemListPresenter)UITask.Navigator.GetPresenter("WFItemListView")).CurrentItems;
            if (CurResult != null && CurResult.WFItems != null)
            {
                WFItem listFound = CurResult.WFItems.Find(currentWFItem.FindPredicate);
                if (listFound != null)
                    listFound.Refresh();
            }

        }
        public void ShowNewWFItemViewer(IWFItem wfitemToView)
        {
            // These three methods pass straight to the view's viewer methods.
            this.View.ShowWFItemViewer(wfitemToView);
        }

        public void CloseWFItemViewer()
        {
            this.View.CloseCurrentWFItemViewer();
        }

        public void CloseAllOpen()
        {
            this.View.CloseAllWFItemViewers();
        }

        /// <summary>
        /// Puts the main window back to its default place and size, maximized.
        /// </summary>
        public void ResetWindowLayout()
        {
            // Switching to Normal first lets the location and size of 1024 by 768 at (1, 1) apply
            // to the restored window before it is maximized again.
            View.WindowStateMode = FormWindowState.Normal;
            View.WindowLocation = new Point(1, 1);
            View.WindowSize = new Size(1024, 768);
            View.WindowStateMode = FormWindowState.Maximized;
        }

        /// <summary>
        /// Locks or unlocks the window layout; the choice is saved with the settings.
        /// </summary>
        public void LockWindowLayout()
        {
            // The flag is flipped in the settings first, and the view then shows the new state.
            UITask.AppSettings.LockWindowLayout = !UITask.AppSettings.LockWindowLayout;
            View.WindowLayoutLocked = UITask.AppSettings.LockWindowLayout;
        }
        #endregion

        #region Internal Methods
        private void WFItemViewerOpened(ViewerEventArgs e)
        {
            // The viewer number in the event selects which viewer presenter receives the call.
            WFItemViewerPresenter WFItemViewerpres =
                (WFItemViewerPresenter)UITask.Navigator.GetPresenter("WFItemViewerView", e.ViewerNumber);
            WFItemViewerpres.OnWFItemViewerOpened(e);
        }

        private void ActiveViewerChanged(ViewerEventArgs e)
        {
            // Recorded here only; other code reads them through ActiveViewerType and
            // ActiveViewerNumber.
            m_ActiveViewerType = e.ViewerType;
            m_intActiveViewerNumber = e.ViewerNumber;
        }

        private void WFItemViewerClosed(ViewerEventArgs e)
        {
            WFItemViewerPresenter WFItemViewerpres =
                (WFItemViewerPresenter)UITask.Navigator.GetPresenter("WFItemViewerView", e.ViewerNumber);
            WFItemViewerpres.OnWFItemViewerClosed(e);
        }

        /// <summary>
        /// Stores the result and distributes it to the results views, unless an All Fields search
        /// is being re-run. E.g. a single parameter with ColumnID -1, documents present and three
        /// result columns: the user picks column 5, the query is re-run with ColumnID 5, and this
        /// call returns without updating any view. The next call sees m_blnSearchAgain set, skips
        /// the prompt and pushes those results.
        /// </summary>
        private void SetQueryResults(IQueryResult value)
        {
            m_QueryResult = value;  // m_QueryResult is a barebones object that contains a list of the returned items for the query
            
            if (m_QueryResult != null)
            {
                // The prompt is considered only for a single-parameter query that is not already a
                // re-run and that returned a document list.
                if ( (CurrentQueryParameters.Count == 1 ) && (!m_blnSearchAgain) && (m_QueryResult.Documents != null) )
                {
                    // User has selcted All Fields search
                    if (CurrentQueryParameters[0].ColumnID == -1)
                    {
                        bool ReDoQuery = UsrSelectCustomDataEXColToUseInQuery();

                        // If user selects new required custom data column and we redo the query, return
                        if (ReDoQuery)
                            return;
                    }
                }
            }

            // Reset here so that only the one call after a re-run skips the prompt.
            m_blnSearchAgain = false;

            // Each results presenter is updated only when its view is registered; a cancelled
            // column choice reaches them as null.
            if (UITask.Navigator.ViewsManager.ViewInfos.Contains("QueryResultsDocumentView"))
                ((QueryResultsDocumentPresenter)UITask.Navigator.GetPresenter("QueryResultsDocumentView")).SetQueryResultsInView(m_QueryResult); // results view
           
            if (UITask.Navigator.ViewsManager.ViewInfos.Contains("QueryResultsWFItemView"))
                ((QueryResultsWFItemPresenter)UITask.Navigator.GetPresenter("QueryResultsWFItemView")).SetQueryResultsInView(m_QueryResult);

            // The overview view is checked through GetView rather than ViewInfos.
            if (UITask.Navigator.ViewsManager.GetView("QueryResultsOverviewView") != null)
                ((QueryResultsOverviewPresenter)UITask.Navigator.GetPresenter("QueryResultsOverviewView")).SetQueryResultsInView(m_QueryResult);
            

            if (UITask.Navigator.ViewsManager.ViewInfos.Contains("CustomDataEXView"))
                ((CustomDataEXPresenter)UITask.Navigator.GetPresenter("CustomDataEXView")).SetQueryResultsInView(m_QueryResult);

            if (UITask.Navigator.ViewsManager.ViewInfos.Contains("DocumentViewerPropertiesView"))
                ((DocumentViewerPropertiesPresenter)UITask.Navigator.GetPresenter("DocumentViewerPropertiesView")).SetQueryResultsInView(m_QueryResult);

            if (UITask.Navigator.ViewsManager.ViewInfos.Contains("WFItemViewerView"))
                ((WFItemViewerPresenter)UITask.Navigator.GetPresenter("WFItemViewerView")).SetQueryResultsInView(m_QueryResult);
            
            
        }


        #endregion

        /// <summary>
        /// Asks the user to choose one custom data-EX column for an All Fields search and re-runs
        /// the query on it. Returns true only when a new query was started; on cancel it sets
        /// m_QueryResult to null and returns false, so the views are cleared.
        /// </summary>
        private bool UsrSelectCustomDataEXColToUseInQuery()
        {
            bool ReDoQuery = false;

            // If the query result contains more than one Custom Data-EX column, ask the user which EX Column should be used
            // for performing the search for All Fields
            if (m_QueryResult.Columns.Count > 1)
            {
                //  Give user a list of Custom Data-Ex columns returned from the query and make them select 1.
                ICustomDataEXSelectionView EXView = (ICustomDataEXSelectionView)UITask.Navigator.ViewsManager.GetView("CustomDataEXSelectionView");
                ((CustomDataEXSelectionPresenter)UITask.Navigator.GetPresenter("CustomDataEXSelectionView")).PossibleColumns = m_QueryResult.Columns;
                UITask.Navigator.ActivateView("CustomDataEXSelectionView");
                // Cancel drops the whole result; with one column or fewer no prompt is shown and
                // the results stay as they are.
                if (EXView.WindowResult == DialogWindowResultTypes.Cancel)
                    m_QueryResult = null;
                else
                {
                    ICustomDataEXInfo SelectedCol = EXView.SelectedEXColumn;
                    // Only a selection with a positive ID triggers a re-run; otherwise the
                    // original results are shown unchanged.
                    if (SelectedCol != null && SelectedCol.ID > 0)
                    {
                        // Change Search Parameters with the User selected Other Info
                        //
                        // Update the CurrentQueryParameters
                        CurrentQueryParameters[0].ColumnID = SelectedCol.ID;
                        // The first parameter is rewritten in place to the chosen column and its
                        // value string, so CurrentQueryParameters already describes the re-run
                        // query.
                        CurrentQueryParameters[0].Value = SelectedCol.ValueString;

                        m_blnSearchAgain = true;

                        // Update query prameters on the task
                        UITask.SystemQuery.QueryParameters = new QueryParameterCollection(CurrentQueryParameters[0]);
                        // The new collection holds only that parameter and searches both item
                        // kinds, as the cross-reference query in CustomDataEXPresenter does.
                        UITask.SystemQuery.QueryParameters.ItemsToQuery = ItemType.Both;
                        UITask.SystemQuery.ExecuteQuery();
                        ReDoQuery = true;
                    }
                }
            }
            // True tells SetQueryResults to return without updating any view, leaving
            // m_blnSearchAgain set for the re-run's results.
            return ReDoQuery;
        }
    }
}
