/*
 * Runs a custom-data search on a BackgroundWorker and reports it through events. ExecuteQuery
 * replaces any previous worker, raises QueryStarted, stamps the start time and starts the worker.
 * The worker's DoWork handler cleans and checks QueryParameters and picks the ClientSide query to
 * run from the parameter count, the range flag and ItemsToQuery. The completion handler, or
 * AbortQuery, disposes the worker and raises QueryCompleted with the result, elapsed time and
 * parameters, preceded by InvalidQueryParamters when the check failed. With several parameters
 * each one is queried on its own and the results are folded into the first with the collection's
 * operand.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using Platform.Core.UIResources.Themes;
using Platform.Core.Client;

namespace Platform.Core.Objects
{
    public class Query : IQuery
    {
        /// <summary>
        /// Set by DoWork when the parameters are empty or invalid, and read afterwards to decide
        /// whether InvalidQueryParamters is raised before QueryCompleted.
        /// </summary>
        private bool m_blnInvalidQueryParams = false;
        /// <summary>
        /// Taken in ExecuteQuery after QueryStarted has been raised, so the reported QueryTime
        /// leaves out the time spent in QueryStarted handlers.
        /// </summary>
        private DateTime m_datQueryStartTime;
        private QueryParameterCollection m_collQueryParamCollection = new QueryParameterCollection();
        /// <summary>
        /// Null when no query is running; each ExecuteQuery creates a fresh worker, and
        /// AbortWorkerThread detaches and disposes it and sets this back to null.
        /// </summary>
        private BackgroundWorker m_bwQueryBackgroundWorker;

        #region Delegates & Events

        /// <summary>
        /// The delegate that handles the clients QueryStarted event.
        /// </summary>
        /// <param name="sender">The object sending the event (i.e. The Query itself)</param>
        /// <param name="e">The event arguments.</param>
        public event EventHandler QueryStarted;


        /// <summary>
        /// The delegate that handles the clients QueryCompleted event.
        /// </summary>
        /// <param name="sender">The object sending the event (i.e. The Query itself)</param>
        /// <param name="e">The event arguments.</param>
        public event EventHandler<QueryEventArgs> QueryCompleted;

        /// <summary>
        /// The delegate that handles the clients InvalidQueryParamters event.
        /// </summary>
        /// <param name="sender">The object sending the event (i.e. The Query itself)</param>
        /// <param name="e">The event arguments.</param>
        public event EventHandler<QueryEventArgs> InvalidQueryParamters;

        #endregion


        public Query() : base() { }

        #region Event Creators

        /// <summary>
        /// Attaches the background worker event handlers.
        /// </summary>
        private void CreateEventHandlers()
        {
            // Must run before RunWorkerAsync; AbortWorkerThread removes exactly these two
            // handlers, so subscriptions and removals stay paired for each worker.
            m_bwQueryBackgroundWorker.DoWork += new DoWorkEventHandler(m_bwQueryBackgroundWorker_DoWork);
            m_bwQueryBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_bwQueryBackgroundWorker_RunWorkerCompleted);
        }

        /// <summary>
        /// Raises the QueryStarted event.
        /// </summary>
        private void OnQueryStarted()
        {
            if (QueryStarted != null)
                QueryStarted(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises the QueryCompleted event.
        /// </summary>
        /// <param name="e">A QueryEventArgs containing the event data.</param>
        private void OnQueryCompleted(QueryEventArgs e)
        {
            if (QueryCompleted != null)
                QueryCompleted(this, e);
        }

        /// <summary>
        /// Raises the InvalidQueryParamters event.
        /// </summary>
        /// <param name="e">A QueryEventArgs containing the event data.</param>
        private void OnInvalidQueryParameters(QueryEventArgs e)
        {
            if (InvalidQueryParamters != null)
                InvalidQueryParamters(this, e);
        }

        #endregion

        #region Background Worker Event Handlers

        private void m_bwQueryBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Values are rewritten before the check and the dispatch, so the validity test and
            // every query below see the rewritten values.
            QueryParameters.MakeValuesSQLSafe();

            // Reset on every run so that an earlier invalid run does not raise
            // InvalidQueryParamters again.
            m_blnInvalidQueryParams = false;
            if (QueryParameters.Count == 0 || QueryParameters.ParametersAreValid() == false)
            {
                m_blnInvalidQueryParams = true;
                // No query is made; an empty QueryResult is handed to the completion handler,
                // which then raises InvalidQueryParamters for it.
                e.Result = new QueryResult();
            }
            else if (QueryParameters.Count == 1)
            {
                // With one parameter a single call is made: an exact-value query on its ColumnID,
                // or a ValueFrom to ValueTo range query when IsRange is set.
                if (QueryParameters[0].IsRange == false)
                {
                    // ItemsToQuery is compared for exact equality, so Document|WFItem and any
                    // value other than Document alone or WFItem alone both fall through to the
                    // query over all items.
                    if (QueryParameters.ItemsToQuery == (ItemType.Document | ItemType.WFItem))
                        e.Result = CustomDataEXQueryALL(QueryParameters[0].Value, QueryParameters[0].ColumnID);
                    else if (QueryParameters.ItemsToQuery == ItemType.Document)
                        e.Result = CustomDataEXQueryDocuments(QueryParameters[0].Value, QueryParameters[0].ColumnID);
                    else if (QueryParameters.ItemsToQuery == ItemType.WFItem)
                        e.Result = CustomDataEXQueryWFItems(QueryParameters[0].Value, QueryParameters[0].ColumnID);
                    else
                        e.Result = CustomDataEXQueryALL(QueryParameters[0].Value, QueryParameters[0].ColumnID);
                }
                else
                {
                    // Same item-type choice as above, using the range queries.
                    if (QueryParameters.ItemsToQuery == (ItemType.Document | ItemType.WFItem))
                        e.Result = CustomDataEXRangeQueryALL(QueryParameters[0].ValueFrom, QueryParameters[0].ValueTo, QueryParameters[0].ColumnID);
                    else if (QueryParameters.ItemsToQuery == ItemType.Document)
                        e.Result = CustomDataEXRangeQueryDocuments(QueryParameters[0].ValueFrom, QueryParameters[0].ValueTo, QueryParameters[0].ColumnID);
                    else if (QueryParameters.ItemsToQuery == ItemType.WFItem)
                        e.Result = CustomDataEXRangeQueryWFItems(QueryParameters[0].ValueFrom, QueryParameters[0].ValueTo, QueryParameters[0].ColumnID);
                    else
                        e.Result = CustomDataEXRangeQueryALL(QueryParameters[0].ValueFrom, QueryParameters[0].ValueTo, QueryParameters[0].ColumnID);
                }
            }
            else if(QueryParameters.Count > 1)
            {
                // With several parameters the collection overloads run one query per parameter and
                // combine them, so the item-type choice here only picks which family of queries is
                // used.
                if (QueryParameters.ItemsToQuery == (ItemType.Document | ItemType.WFItem))
                    e.Result = CustomDataEXRangeQueryALL(QueryParameters);
                else if (QueryParameters.ItemsToQuery == ItemType.Document)
                    e.Result = CustomDataEXRangeQueryDocuments(QueryParameters);
                else if (QueryParameters.ItemsToQuery == ItemType.WFItem)
                    e.Result = CustomDataEXRangeQueryWFItems(QueryParameters);
                else
                    e.Result = CustomDataEXRangeQueryALL(QueryParameters);
            }
        }

        private void m_bwQueryBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Detaching and disposing first sets the field back to null before any handler runs,
            // so a QueryCompleted handler can start a new query with ExecuteQuery.
            AbortWorkerThread();
            QueryEventArgs a = new QueryEventArgs();
            // Result is read only on success, because reading it after an error or cancellation
            // throws; a failed or cancelled run is reported with empty document, WFItem and
            // custom-data lists.
            if (e.Cancelled == false && e.Error == null)
                a.Result = e.Result as IQueryResult;
            else
                a.Result = new QueryResult(new List<Document>(), new List<WFItem>(), new List<CustomDataEXInfo>());

            // Elapsed time since ExecuteQuery stamped the start; a query started 2.5 seconds
            // before this line reports a QueryTime of 2.5 seconds.
            a.QueryTime = System.DateTime.Now.Subtract(m_datQueryStartTime);
            a.QueryParameters = QueryParameters;

            // Invalid parameters raise both events, InvalidQueryParamters first, so QueryCompleted
            // listeners still see every run end.
            if(m_blnInvalidQueryParams)
                OnInvalidQueryParameters(a);

            OnQueryCompleted(a);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Read by the worker while it runs and handed back in the event arguments; a collection
        /// assigned here is used from the next ExecuteQuery on.
        /// </summary>
        public QueryParameterCollection QueryParameters
        {
            get { return m_collQueryParamCollection; }
            set { m_collQueryParamCollection = value; }
        }

        #endregion

        #region Methods

        public void ExecuteQuery()
        {
            // A running worker is detached and disposed without raising any event, so only the new
            // query reports completion.
            if (m_bwQueryBackgroundWorker != null)
                AbortWorkerThread();
            m_bwQueryBackgroundWorker = new BackgroundWorker();
            CreateEventHandlers();
            // QueryStarted is raised on the calling thread before the worker starts.
            OnQueryStarted();
            m_datQueryStartTime = System.DateTime.Now;
            m_bwQueryBackgroundWorker.RunWorkerAsync();
        }

        private void AbortWorkerThread()
        {
            // With the handlers removed, a worker that still finishes later cannot raise this
            // Query's events or touch its state.
            m_bwQueryBackgroundWorker.DoWork -= new DoWorkEventHandler(m_bwQueryBackgroundWorker_DoWork);
            m_bwQueryBackgroundWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(m_bwQueryBackgroundWorker_RunWorkerCompleted);
            m_bwQueryBackgroundWorker.Dispose();
            m_bwQueryBackgroundWorker = null;
        }

        /// <summary>
        /// Aborts an in-progress query.
        /// </summary>
        public void AbortQuery()
        {
            // Does nothing when no query is running, which includes any time after a query has
            // completed, because completion sets the worker back to null.
            if (m_bwQueryBackgroundWorker != null)
            {
                AbortWorkerThread();
                // The aborted run is reported as completed with empty lists, the same shape the
                // completion handler uses for a failed run.
                QueryEventArgs a = new QueryEventArgs();
                a.Result = new QueryResult(new List<Document>(), new List<WFItem>(), new List<CustomDataEXInfo>());
                a.QueryTime = System.DateTime.Now.Subtract(m_datQueryStartTime);
                a.QueryParameters = QueryParameters;

                if (m_blnInvalidQueryParams)
                    OnInvalidQueryParameters(a);

                OnQueryCompleted(a);
            }
        } 

        /// <summary>
        /// Overloads that take a connection string pass it through unchanged; the ones without use
        /// Platform.ClientConnectionString, and only those are called from DoWork.
        /// </summary>
        public IQueryResult CustomDataQueryALL(string connectionString, string name, string value, QueryLikeness operand)
        {
            ClientSide Platform = Singleton<ClientSide>.Instance();
            return Platform.QueryAllByCustomData(connectionString, name, value, operand);
        }

        public IQueryResult CustomDataEXQueryALL(string connectionString, string value)
        {
            ClientSide Platform = Singleton<ClientSide>.Instance();
            return Platform.QueryAllByCustomDataEX(connectionString, value);
        }

        public IQueryResult CustomDataEXQueryALL(string connectionString, string value, int columnID)
        {
            ClientSide Platform = Singleton<ClientSide>.Instance();
            return Platform.QueryAllByCustomDataEX(connectionString, value, columnID);
        }

        public IQueryResult CustomDataEXQueryALL(string value, int columnID)
        {
            ClientSide Platform = Singleton<ClientSide>.Instance();
            return Platform.QueryAllByCustomDataEX(Platform.ClientConnectionString, value, columnID);
        }

        public IQueryResult CustomDataEXRangeQueryALL(string valueFrom, string valueTo, int columnID)
        {
            ClientSide Platform = Singleton<ClientSide>.Instance();
            return Platform.QueryAllByCustomDataEXRange(Platform.ClientConnectionString, valueFrom, valueTo, columnID);
        }

        /// <summary>
        /// The first parameter's result, range or exact, becomes final, and each later result is
        /// merged into it in collection order with OperandBetweenParameters, changing final in
        /// place. An empty collection returns null. With AND, documents {1,2,3} from the first
        /// parameter and {2,3,4} from the second leave final with {2,3}.
        /// </summary>
        public IQueryResult CustomDataEXRangeQueryALL(QueryParameterCollection parameters)
        {
            IQueryResult final = null;
            foreach (QueryParameter p in parameters)
            {
                if (p.IsRange)
                {
                    // Only the first call's result object is kept; every later result is merged
                    // into it and then dropped.
                    if (final == null)
                        final = CustomDataEXRangeQueryALL(p.ValueFrom, p.ValueTo, p.ColumnID);
                    else
                    {
                        IQueryResult middle = CustomDataEXRangeQueryALL(p.ValueFrom, p.ValueTo, p.ColumnID);
                        CombineResults(final, middle, parameters.OperandBetweenParameters);
                    }
                }
                else
                {
                    if (final == null)
                        final = CustomDataEXQueryALL(p.Value, p.ColumnID);
                    else
                    {
                        IQueryResult middle = CustomDataEXQueryALL(p.Value, p.ColumnID);
                        CombineResults(final, middle, parameters.OperandBetweenParameters);
                    }
                }
            }
            return final;
        }

        public IQueryResult CustomDataQueryDocuments(string connectionString, string name, string value, QueryLikeness operand)
        {
            ClientSide Platform = Singleton<ClientSide>.Instance();
            return Platform.QueryForDocumentsByCustomData(connectionString, name, value, operand);
        }

        public IQueryResult CustomDataEXQueryDocuments(string connectionString, string value)
        {
            ClientSide Platform = Singleton<ClientSide>.Instance();
            return Platform.QueryForDocumentsByCustomDataEX(connectionString, value);
        }

        public IQueryResult CustomDataEXQueryDocuments(string connectionString, string value, int columnID)
        {
            ClientSide Platform = Singleton<ClientSide>.Instance();
            return Platform.QueryForDocumentsByCustomDataEX(connectionString, value, columnID);
        }

        public IQueryResult CustomDataEXQueryDocuments(string value, int columnID)
        {
            ClientSide Platform = Singleton<ClientSide>.Instance();
            return Platform.QueryForDocumentsByCustomDataEX(Platform.ClientConnectionString, value, columnID);
        }

        public IQueryResult CustomDataEXRangeQueryDocuments(string valueFrom, string valueTo, int columnID)
        {
            ClientSide Platform = Singleton<ClientSide>.Instance();
            return Platform.QueryForDocumentsByCustomDataEXRange(Platform.ClientConnectionString, valueFrom, valueTo, columnID);
        }

        /// <summary>
        /// Same folding as CustomDataEXRangeQueryALL, with each call limited to documents.
        /// </summary>
        public IQueryResult CustomDataEXRangeQueryDocuments(QueryParameterCollection parameters)
        {
            IQueryResult final = null;
            foreach (QueryParameter p in parameters)
            {
                if (p.IsRange)
                {
                    if (final == null)
                        final = CustomDataEXRangeQueryDocuments(p.ValueFrom, p.ValueTo, p.ColumnID);
                    else
                    {
                        IQueryResult middle = CustomDataEXRangeQueryDocuments(p.ValueFrom, p.ValueTo, p.ColumnID);
                        CombineResults(final, middle, parameters.OperandBetweenParameters);
                    }
                }
                else
                {
                    if (final == null)
                        final = CustomDataEXQueryDocuments(p.Value, p.ColumnID);
                    else
                    {
                        IQueryResult middle = CustomDataEXQueryDocuments(p.Value, p.ColumnID);
                        CombineResults(final, middle, parameters.OperandBetweenParameters);
                    }
                }
            }
            return final;
        }

        public IQueryResult CustomDataQueryWFItems(string connectionString, string name, string value, QueryLikeness operand)
        {
            ClientSide Platform = Singleton<ClientSide>.Instance();
            return Platform.QueryForWFItemsByDocumentCustomData(connectionString, name, value, operand);
        }

        public IQueryResult CustomDataEXQueryWFItems(string connectionString, string value)
        {
            ClientSide Platform = Singleton<ClientSide>.Instance();
            return Platform.QueryForWFItemsByDocumentCustomDataEX(connectionString, value);
        }

        public IQueryResult CustomDataEXQueryWFItems(string connectionString, string value, int columnID)
        {
            ClientSide Platform = Singleton<ClientSide>.Instance();
            return Platform.QueryForWFItemsByDocumentCustomDataEX(connectionString, value, columnID);
        }

        public IQueryResult CustomDataEXQueryWFItems(string value, int columnID)
        {
            ClientSide Platform = Singleton<ClientSide>.Instance();
            return Platform.QueryForWFItemsByDocumentCustomDataEX(Platform.ClientConnectionString, value, columnID);
        }

        public IQueryResult CustomDataEXRangeQueryWFItems(string valueFrom, string valueTo, int columnID)
        {
            ClientSide Platform = Singleton<ClientSide>.Instance();
            return Platform.QueryForWFItemsByDocumentCustomDataRange(Platform.ClientConnectionString, valueFrom, valueTo, columnID);
        }

        /// <summary>
        /// Same folding as CustomDataEXRangeQueryALL, with each call limited to WFItems.
        /// </summary>
        public IQueryResult CustomDataEXRangeQueryWFItems(QueryParameterCollection parameters)
        {
            IQueryResult final = null;
            foreach (QueryParameter p in parameters)
            {
                if (p.IsRange)
                {
                    if (final == null)
                        final = CustomDataEXRangeQueryWFItems(p.ValueFrom, p.ValueTo, p.ColumnID);
                    else
                    {
                        IQueryResult middle = CustomDataEXRangeQueryWFItems(p.ValueFrom, p.ValueTo, p.ColumnID);
                        CombineResults(final, middle, parameters.OperandBetweenParameters);
                    }
                }
                else
                {
                    if (final == null)
                        final = CustomDataEXQueryWFItems(p.Value, p.ColumnID);
                    else
                    {
                        IQueryResult middle = CustomDataEXQueryWFItems(p.Value, p.ColumnID);
                        CombineResults(final, middle, parameters.OperandBetweenParameters);
                    }
                }
            }
            return final;
        }

        /// <summary>
        /// AND keeps the items of final that middle found too; otherwise middle's items are added.
        /// </summary>
        private static void CombineResults(IQueryResult final, IQueryResult middle, QueryOperand operand)
        {
            // AND filters final in place by ID: an item stays only when middle has an item with
            // the same ID, so a null list in middle empties that list in final. For example, final
            // documents {1,2,3} against middle {2,3,4} leave {2,3}.
            if (operand == QueryOperand.AND)
            {
                if (final.Documents != null)
                    final.Documents.RemoveAll(d => middle.Documents == null || !middle.Documents.Exists(m => m.ID == d.ID));
                if (final.WFItems != null)
                    final.WFItems.RemoveAll(w => middle.WFItems == null || !middle.WFItems.Exists(m => m.ID == w.ID));
                // Returning here keeps the AND case from also adding middle's items.
                return;
            }
            // Any other operand hands middle's lists to AddDocuments and AddWFItems; for final
            // {1,2} and middle {2,5}, AddDocuments receives both 2 and 5. Only the Documents and
            // WFItems lists are combined.
            if (middle.Documents != null)
                final.AddDocuments(middle.Documents);
            if (middle.WFItems != null)
                final.AddWFItems(middle.WFItems);
        }

        /// <summary>
        /// Queries for WFItems based on the filter 
        /// </summary>
        /// <param name="filter">Filter used to query. This is an instance of the WFItemQueryFilter object and can specify<br></br>
        /// 1: The name contains a specific string.<br></br>
        /// 2: Date created is after a specific Date<br></br>
        /// 3: Date created is before a specific Date<br></br>
        /// 4: Date Modified is after a specific Date<br></br>
        /// 5: Date Modified is before a specific Date<br></br>
        /// 6: File Extension contained in a string<br></br>
        /// 7: Documents stored on a specific Document Source<br></br>
        /// 8: Documents marked with a specific version number</param>
        /// <returns>A list of WFITems relating to the specified filter.</returns>
        public IQueryResult WFItemQueryByFilter(string connectionString, WFItemQueryFilter filter)
        {
            ClientSide Platform = Singleton<ClientSide>.Instance();
            // The current user name is sent along with the filter and the given connection string.
            return Platform.QueryWFItemsUsingFilter(connectionString, filter, Platform.CurrentUserName);
        }
        #endregion
    }
}
