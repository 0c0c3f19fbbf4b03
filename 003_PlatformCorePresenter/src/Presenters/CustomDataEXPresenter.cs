/*
 * Manages the custom data-EX entries of the document currently open in the query results. It fills
 * the view's captions and its list of valid columns. It turns the view's add, change, select,
 * delete and cross-reference events into edits on that document or into a new system query. Edits
 * go to the current document held by the QueryResultsDocumentPresenter; the shown list is then
 * reloaded from the document, and MainPresenter.RefreshDocInQueryResult refreshes the copies held
 * in the query results. Delete depends on an earlier select event, because the delete event
 * carries no entry. After each query, MainPresenter calls SetQueryResultsInView so the view can
 * show which columns were searched.
 */
#region Using Directives
using System;

using System.Collections.Generic;

using Platform.Core.Objects;
using Platform.Core.MVP.Core;
using Platform.Core.MVP.WinForms;

using Platform.Core.Presenter.ViewInterfaces;
using Platform.Core.UIResources;
#endregion
namespace Platform.Core.Presenter.Presenters
{
    public class CustomDataEXPresenter : PresenterBase<MainTask, ICustomDataEXView>
    {
        #region Attributes
        /// <summary>
        /// Entries of the current document, kept in step with the view through CurrentCustomDataEX
        /// and reloaded from the document after each add or delete.
        /// </summary>
        private List<CustomDataEX> m_CurrentCustomDataEX;
        /// <summary>
        /// Columns defined for the current database, loaded from the session each time a view is
        /// assigned.
        /// </summary>
        private List<CustomDataEXInfo> m_lstValidCustomDataEXs;
        /// <summary>
        /// Entry last reported by the view's select event; the delete handler acts on it and clears
        /// it after a confirmed delete.
        /// </summary>
        private CustomDataEX m_SelectedCustomDataEx;
        /// <summary>
        /// Subset of the query result's columns that the last query actually searched on, built by
        /// SetQueryResultsInView.
        /// </summary>
        private List<CustomDataEXInfo> m_lstQueriedCustomDataEXs;
        #endregion

        #region Properties

        /// <summary>
        /// Assigning View first subscribes to the new view's events and then fills its captions and
        /// columns; every assignment adds the subscriptions for the view being assigned.
        /// </summary>
        public override ICustomDataEXView View
        {
            get
            {
                return base.View;
            }
            set
            {
                base.View = value;
                CreateEventHandlers();
                SetViewDefault();
            }
        }

        private void SetViewDefault()
        {
            if(View != null)
            {
                View.Title = Platform.Core.UIResources.UIStringResources.Document_CustomDataCaption;
                View.ParentControlText = Platform.Core.UIResources.UIStringResources.WindowCaption_DocumentInformation;
                View.ButtonAddText = Platform.Core.UIResources.UIStringResources.Button_Add_Text;
                View.ButtonDeleteText =        Platform.Core.UIResources.UIStringResources.Button_Delete_Text;
                View.ButtonSaveText = Platform.Core.UIResources.UIStringResources.Button_Save_Text;
                View.ButtonOKText = Platform.Core.UIResources.UIStringResources.Button_OK_Text;
                View.ButtonCancelText = Platform.Core.UIResources.UIStringResources.Button_Cancel_Text;
                View.ButtonApplyText = Platform.Core.UIResources.UIStringResources.Button_Apply_Text; 
            }
            // Runs whether or not a view is attached; the property setter keeps the list and
            // forwards it only when a view is present.
            this.ValidCustomDataEXs = Session.CurrentDatabaseInfo.CustomDataEXColumns;
             
        }
        private void CreateEventHandlers()
        {
            View.CustomDataEXChanged += new EventHandler<CustomDataEXEventArgs>(CustomDataEXPresenter_CustomDataEXChanged);
            View.CustomDataEXAdded += new EventHandler<CustomDataEXEventArgs>(CustomDataEXPresenter_CustomDataEXAdded);
            View.CustomDataEXSelected += new EventHandler<CustomDataEXEventArgs>(CustomDataEXPresenter_CustomDataEXSelected);
            View.CustomDataEXDeleted += new EventHandler(CustomDataEXPresenter_CustomDataEXDeleted);
            View.CrossReferenceQuery += new EventHandler<CustomDataEXEventArgs>(CustomDataEXPresenter_CrossReferenceQuery);
        }

        public string CurrentDocumentTitle { set { if (View != null) View.CurrentDocumentTitle = value; } }
        /// <summary>
        /// These setters store the value and push it to the view only when one is attached, so they
        /// can be called before a view exists; CurrentDocumentTitle keeps no copy and only
        /// forwards.
        /// </summary>
        public List<CustomDataEXInfo> ValidCustomDataEXs
        {
            get { return m_lstValidCustomDataEXs; }
            set
            {
                m_lstValidCustomDataEXs = value;
                if (View != null) View.ValidCustomDataEXs = value;
            }
        }

        public List<CustomDataEX> CurrentCustomDataEX 
        { 
            get { return m_CurrentCustomDataEX; } 
            set 
            { 
                m_CurrentCustomDataEX = value;
                if (View != null) View.CurrentCustomDataEXs = value;
            } 
        }
        public List<CustomDataEXInfo> QueriedCustomDataEXs
        {
            get { return m_lstQueriedCustomDataEXs; }
            set
            {
                m_lstQueriedCustomDataEXs = value;
                if (View != null) View.QueriedCustomDataEXs = value;
            }
        }
        #endregion

        #region Public Methods
        
        /// <summary>
        /// Chooses which result columns count as queried. With a single column it is used as is;
        /// otherwise the matches come from the parameters of the last query. A null result or null
        /// column list clears the queried columns.
        /// </summary>
        public void SetQueryResultsInView(IQueryResult queryResults)
        {
            // Set Queried Columns For View
            if(queryResults != null && queryResults.Columns != null)
            {
                // The parameters are read from MainPresenter, which stores them before it stores
                // the results, so they belong to the same query as queryResults.
                QueryParameterCollection QueryParameters = ((MainPresenter)UITask.Navigator.GetPresenter("MainView")).CurrentQueryParameters;

                List<CustomDataEXInfo> QueriedColumns = new List<CustomDataEXInfo>();
                // If there is only 1 column to select from, this means there is only one Custom Data-Ex column in the Database
                if (queryResults.Columns.Count == 1)
                    QueriedColumns = queryResults.Columns;
                else
                {
 
                    // A single parameter with a real column ID (-1 marks an All Fields search)
                    // selects only the first result column with that ID.
                    if (QueryParameters.Count == 1 && QueryParameters[0].ColumnID != -1)
                    {
                        foreach (CustomDataEXInfo col in queryResults.Columns)
                        {
                            if (col.ID == QueryParameters[0].ColumnID)
                            {
                                QueriedColumns.Add(col);
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Otherwise each column is added once for every parameter that names its
                        // ID, in the result's column order; e.g. columns 3, 5, 7 with parameters
                        // on 5 and 7 give [5, 7], and a lone All Fields parameter gives an empty
                        // list.
                        for(int i=0; i<queryResults.Columns.Count;i ++)
                        {
                            foreach (QueryParameter param in QueryParameters)
                            {
                                if (param.ColumnID == queryResults.Columns[i].ID)
                                    QueriedColumns.Add(queryResults.Columns[i]);
                            }
                        }
                    } 
                }
                this.QueriedCustomDataEXs = QueriedColumns;
            }
            else
                this.QueriedCustomDataEXs = null;
        }
        #endregion

        #region Event Handlers
        private void CustomDataEXPresenter_CustomDataEXAdded(object sender, CustomDataEXEventArgs e)
        {
            // An event already marked handled leaves the document untouched.
            if (e.EventHandled)
                return;

            // Entries without custom data or with an empty value are not added.
            if (e.CustomData != null && e.CustomData.Value != string.Empty)
            {
                IDocument curDoc = ((QueryResultsDocumentPresenter)UITask.Navigator.GetPresenter("QueryResultsDocumentView")).CurrentDocument;
                curDoc.AddCustomDataEX(e.CustomData);

                // The list is reloaded from the document rather than patched, and the document's
                // copies in the query results are refreshed so that other views show the new
                // entry.
                this.CurrentCustomDataEX = curDoc.CustomDataEXs;
                ((MainPresenter)UITask.Navigator.GetPresenter("MainView")).RefreshDocInQueryResult(curDoc);
            }
        }

        private void CustomDataEXPresenter_CustomDataEXChanged(object sender, CustomDataEXEventArgs e)
        {
            if (e.EventHandled)
                return;

            IDocument curDoc = ((QueryResultsDocumentPresenter)UITask.Navigator.GetPresenter("QueryResultsDocumentView")).CurrentDocument;
            // The entry object is changed in place, so the shown list is not reassigned; curDoc
            // serves only to refresh the document's copies in the query results.
            e.CustomData.ModifyCustomDataEX(e.NewValue);

            ((MainPresenter)UITask.Navigator.GetPresenter("MainView")).RefreshDocInQueryResult(curDoc);
        }
        private void CustomDataEXPresenter_CustomDataEXSelected(object sender, CustomDataEXEventArgs e)
        {
            // Remembered because the delete event carries plain EventArgs and has no entry of its
            // own.
            m_SelectedCustomDataEx = e.CustomData;
        }
        private void CustomDataEXPresenter_CustomDataEXDeleted(object sender, EventArgs e)
        {
            // The confirmation text names the column label and value of the selected entry.
            string msgStr = String.Format(UIStringResources.Object_DeleteNameValueQuestion, this.m_SelectedCustomDataEx.ColumnLabel, this.m_SelectedCustomDataEx.Value);
            INotificationView confirmView = (INotificationView)UITask.Navigator.ViewsManager.GetView("NotificationView");
            confirmView.FormText = UIStringResources.CustomData_DeleteCaption;
            confirmView.MessageText = msgStr;
            UITask.Navigator.ActivateView("NotificationView");
            // WindowResult is read as soon as ActivateView returns; only OK removes the entry, and
            // any other result leaves both the document and the selection as they were.
            if (confirmView.WindowResult == DialogWindowResultTypes.OK)
            {
                IDocument curDoc = ((QueryResultsDocumentPresenter)UITask.Navigator.GetPresenter("QueryResultsDocumentView")).CurrentDocument;
                curDoc.RemoveCustomDataEX(this.m_SelectedCustomDataEx);

                this.CurrentCustomDataEX = curDoc.CustomDataEXs;
                ((MainPresenter)UITask.Navigator.GetPresenter("MainView")).RefreshDocInQueryResult(curDoc);

                // Cleared so that a later delete cannot act on the entry that was just removed.
                this.m_SelectedCustomDataEx = null;
            }
        }

        private void CustomDataEXPresenter_CrossReferenceQuery(object sender, CustomDataEXEventArgs e)
        {
            // Replaces every parameter the system query held with one on this entry's column and
            // value, searching both item kinds; the results come back through MainPresenter's
            // QueryCompleted handler.
            QueryParameter casQueryParameter = new QueryParameter(e.CustomData.ColumnID, e.CustomData.Value);
            UITask.SystemQuery.QueryParameters.ItemsToQuery = ItemType.Both;
            UITask.SystemQuery.QueryParameters.Clear();
            UITask.SystemQuery.QueryParameters.Add(casQueryParameter);
            UITask.SystemQuery.ExecuteQuery();
        }
        #endregion

        
    }
}
