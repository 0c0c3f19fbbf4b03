/*
 * Runs the server's custom-data searches, the filtered work-item query and the work-item group
 * operations against SQL Server through stored procedures. Most public methods take a connection
 * string, create a SqlConnection in a using block and hand it, with a null transaction, to a
 * private static worker. Each worker calls ExecuteSprocs.OpenConnectionAndInitTransaction, fills
 * an SQLParametersList, runs one or more stored procedures, turns the returned DataTables into
 * Document, WFItem, WFItemGroup or CustomDataEXInfo objects, then commits. All calls inside one
 * worker share its connection and transaction, so the table conversions that take them run inside
 * that transaction. The search workers commit unconditionally, while the filter and group workers
 * commit only when the open call sets performedOpen.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.Diagnostics;

using Platform.Core;
using Platform.Core.Objects;

using Platform.Core.SQL;

namespace Platform.Core.Server
{
    public partial class ServerSide : Singleton<ServerSide>
    {
        /// <summary>
        /// Searches both work items and documents over a range of one custom data EX column. It
        /// returns both lists plus that column's definition in one QueryResult, all read under a
        /// single transaction.
        /// </summary>
        public QueryResult QueryAllByCustomDataEXRange(
                string ConnectionString,
                string valueFrom,
                string valueTo,
                int columnID)
        {
            // The using block disposes this connection when the worker returns or throws. Passing
            // null as the transaction leaves it to the worker's open call to fill the transaction
            // variable that the worker later commits.
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                return QueryAllUsingCustomDataEXRange(
                                connection,
                                null,
                                valueFrom,
                                valueTo,
                                columnID);
            }
        }

        /// <summary>
        /// Document-only search by custom data column name and value, compared as operand
        /// describes. operand reaches the stored procedure as its ToString() text.
        /// </summary>
        public QueryResult QueryForDocumentsByCustomData(
                string ConnectionString,
                string name,
                string value,
                QueryLikeness operand)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                return QueryDocumentUsingCustomData(
                                connection,
                                null,
                                name,
                                value,
                                operand);
            }
        }

        /// <summary>
        /// Document-only search on one EX column chosen by ID. Unlike QueryAllUsingCustomDataEX
        /// there is no space check here, so a value containing spaces still goes to the
        /// single-column procedure together with the column ID.
        /// </summary>
        public QueryResult QueryForDocumentsByCustomDataEX(
                string ConnectionString,
                string value,
                int columnID)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                return QueryDocumentsUsingCustomDataEX(
                                connection,
                                null,
                                value,
                                columnID);
            }
        }

        /// <summary>
        /// Document-only range search. ValueFrom and ValueTo are passed as strings, so how the two
        /// ends compare against the column is decided by the stored procedure.
        /// </summary>
        public QueryResult QueryForDocumentsByCustomDataEXRange(
                string ConnectionString,
                string ValueFrom,
                string ValueTo,
                int columnID)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                return QueryForDocumentsUsingCustomDataEXRange(
                                connection,
                                null,
                                ValueFrom,
                                ValueTo,
                                columnID);
            }
        }

        /// <summary>
        /// Returns only work items, found through the custom data of their documents; no document
        /// list is included in the result.
        /// </summary>
        public QueryResult QueryForWFItemsByDocumentCustomData(
                string ConnectionString,
                string name,
                string value,
                QueryLikeness operand)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                return QueryWFItemsUsingCustomData(
                                connection,
                                null,
                                name,
                                value,
                                operand);
            }
        }

        /// <summary>
        /// Work items matched on one EX column by ID and a single value string, with no multi-word
        /// handling.
        /// </summary>
        public QueryResult QueryForWFItemsByDocumentCustomDataEX(
                string ConnectionString,
                string value,
                int columnID)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                return QueryWFItemsUsingCustomDataEX(
                                connection,
                                null,
                                value,
                                columnID);
            }
        }

        /// <summary>
        /// Work-item range search over one EX column. It pairs with
        /// QueryForDocumentsByCustomDataEXRange, which sends the same three parameters to the
        /// document-side procedure.
        /// </summary>
        public QueryResult QueryForWFItemsByDocumentCustomDataRange(
                string ConnectionString,
                string ValueFrom,
                string ValueTo,
                int columnID)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                return QueryForWFItemsUsingCustomDataEXRange(
                                connection,
                                null,
                                ValueFrom,
                                ValueTo,
                                columnID);
            }
        }

        /// <summary>
        /// Connection-string entry to the filtered work-item query. The connection is created here
        /// and disposed after the result has been built.
        /// </summary>
        public QueryResult QueryWFItemsUsingFilter(
                        string connectionString,
                        WFItemQueryFilter filter,
                        string userName)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                return QueryWFItemsUsingFilter(
                                connection,
                                null,
                                filter,
                                userName);
            }
        }

        /// <summary>
        /// Overload for callers that already hold a connection and possibly a transaction. The
        /// worker commits only when its open call sets performedOpen; otherwise a transaction
        /// passed in is left for the caller to finish.
        /// </summary>
        public QueryResult QueryWFItemsUsingFilter(
                        SqlConnection connection,
                        SqlTransaction transaction,
                        WFItemQueryFilter filter,
                        string userName)
        {
            // this fires off the complex query
            return QueryWFItemsByFilter(
                            connection,
                            transaction,
                            filter,
                            userName);
        }

        /// <summary>
        /// Opens the connection and runs sp_QueryDocumentByCustomDataEXRange with the column ID and
        /// both range ends. It builds Document objects from the rows inside the same transaction,
        /// then commits; the result holds documents only.
        /// </summary>
        private static QueryResult QueryForDocumentsUsingCustomDataEXRange(
                                    SqlConnection connection,
                                    SqlTransaction transaction,
                                    string valueFrom,
                                    string valueTo,
                                    int columnID)
        {
            // begin a transaction
            ExecuteSprocs.OpenConnectionAndInitTransaction(
                            ref connection,
                            ref transaction);

            // setup the params
            SQLParametersList paramList = new SQLParametersList();
            // These names must match the procedure's declared parameters. The same three names are
            // used by the work-item range procedure and twice in QueryAllUsingCustomDataEXRange.
            paramList.AddParameter(
                        "@ColumnID",
                        DbType.Int32,
                        columnID);
            paramList.AddParameter(
                        "@ValueFrom",
                        DbType.String,
                        valueFrom);
            // Both range ends go as DbType.String whatever the column holds. A null end is passed
            // on as given, and its handling is left to AddParameter and the procedure.
            paramList.AddParameter(
                        "@ValueTo",
                        DbType.String,
                        valueTo);

            // exec the sproc
            DataTable docInfoTable =
                            ExecuteSprocs.ExecuteStoredProcedure(
                                                connection,
                                                transaction,
                                                "sp_QueryDocumentByCustomDataEXRange",
                                                paramList.Parameters);
            // create the documents from the table
            List<Document> foundDocuments =
                            CreateDocumentsFromTable(
                                            connection,
                                            transaction,
                                            docInfoTable);
            // commit the transaction
            transaction.Commit();

            // The single-list constructor here takes documents; the work-item workers pass a
            // List<WFItem> to a constructor of the same arity.
            return new QueryResult(foundDocuments);
        }


        /// <summary>
        /// Mirror of the document range worker, using sp_QueryWFItemsByDocumentCustomDataEXRange
        /// and CreateWFItemsFromTable. A change to the parameter set has to be made in both workers
        /// and in QueryAllUsingCustomDataEXRange, which runs both procedures back to back.
        /// </summary>
        private static QueryResult QueryForWFItemsUsingCustomDataEXRange(
                                    SqlConnection connection,
                                    SqlTransaction transaction,
                                    string valueFrom,
                                    string valueTo,
                                    int columnID)
        {
            // begin a transaction
            ExecuteSprocs.OpenConnectionAndInitTransaction(
                            ref connection,
                            ref transaction);

            // setup the params
            SQLParametersList paramList = new SQLParametersList();
            // Parameter order and names are identical to the document range worker, so the two
            // procedures can be called with the same values.
            paramList.AddParameter(
                        "@ColumnID",
                        DbType.Int32,
                        columnID);
            paramList.AddParameter(
                        "@ValueFrom",
                        DbType.String,
                        valueFrom);
            paramList.AddParameter(
                        "@ValueTo",
                        DbType.String,
                        valueTo);

            // exec the sproc
            DataTable wfitemInfoTable =
                            ExecuteSprocs.ExecuteStoredProcedure(
                                                connection,
                                                transaction,
                                                "sp_QueryWFItemsByDocumentCustomDataEXRange",
                                                paramList.Parameters);
            // create the wfitems from the table
            List<WFItem> foundWFItems =
                            CreateWFItemsFromTable(
                                            connection,
                                            transaction,
                                            wfitemInfoTable);

            // commit the transaction
            transaction.Commit();

            // Commit has already run, so the returned work items were built from rows read inside
            // the now-committed transaction.
            return new QueryResult(foundWFItems);
        }

        private static QueryResult QueryDocumentUsingCustomData(
                                    SqlConnection connection,
                                    SqlTransaction transaction,
                                    string name,
                                    string value,
                                    QueryLikeness operand)
        {
            // begin a transaction
            ExecuteSprocs.OpenConnectionAndInitTransaction(
                            ref connection,
                            ref transaction);

            // setup the params
            SQLParametersList paramList = new SQLParametersList();
            // @ColumnName carries the name of the custom data column, not an ID, so the procedure
            // resolves which column to compare.
            paramList.AddParameter(
                        "@ColumnName",
                        DbType.String,
                        name);
            paramList.AddParameter(
                        "@ColumnValue",
                        DbType.String,
                        value);
            // Whatever text operand.ToString() yields is what the procedure receives. Changing how
            // QueryLikeness produces that text therefore changes the query.
            paramList.AddParameter(
                        "@Operand",
                        DbType.String,
                        operand.ToString());

            // exec the sproc
            DataTable docInfoTable =
                            ExecuteSprocs.ExecuteStoredProcedure(
                                                connection,
                                                transaction,
                                                "sp_QueryDocumentCustomData",
                                                paramList.Parameters);

            // create the documents from the table
            List<Document> foundDocuments =
                            CreateDocumentsFromTable(
                                            connection,
                                            transaction,
                                            docInfoTable);

            // commit the transaction
            transaction.Commit();

            // Only documents are returned; the work-item side of a name search lives in
            // QueryWFItemsUsingCustomData.
            return new QueryResult(foundDocuments);
        }

        private static QueryResult QueryDocumentsUsingCustomDataEX(
                                    SqlConnection connection,
                                    SqlTransaction transaction,
                                    string value,
                                    int columnID)
        {
            // begin a transaction
            ExecuteSprocs.OpenConnectionAndInitTransaction(
                            ref connection,
                            ref transaction);

            // setup the params
            SQLParametersList paramList = new SQLParametersList();
            // This is named @ValueString here but @ColumnValue in the name-based search, so each
            // procedure's own parameter name has to be kept.
            paramList.AddParameter(
                        "@ValueString",
                        DbType.String,
                        value);
            paramList.AddParameter(
                        "@ColumnID",
                        DbType.Int32,
                        columnID);

            // exec the sproc
            DataTable docInfoTable =
                            ExecuteSprocs.ExecuteStoredProcedure(
                                                connection,
                                                transaction,
                                                "sp_QueryDocumentByCustomDataEX",
                                                paramList.Parameters);

            // create the documents from the table
            List<Document> foundDocuments =
                            CreateDocumentsFromTable(
                                            connection,
                                            transaction,
                                            docInfoTable);

            // commit the transaction
            transaction.Commit();

            // The result wraps the document list alone.
            return new QueryResult(foundDocuments);
        }

        private static QueryResult QueryWFItemsUsingCustomData(
                                    SqlConnection connection,
                                    SqlTransaction transaction,
                                    string name,
                                    string value,
                                    QueryLikeness operand)
        {
            // begin a transaction
            ExecuteSprocs.OpenConnectionAndInitTransaction(
                            ref connection,
                            ref transaction);

            // setup the params
            SQLParametersList paramList = new SQLParametersList();
            paramList.AddParameter(
                        "@ColumnName",
                        DbType.String,
                        name);
            paramList.AddParameter(
                        "@ColumnValue",
                        DbType.String,
                        value);
            // Same ToString() conversion as the document search, so both procedures receive
            // identical operand text for the same QueryLikeness value.
            paramList.AddParameter(
                        "@Operand",
                        DbType.String,
                        operand.ToString());

            // exec the sproc
            DataTable wfitemInfoTable =
                            ExecuteSprocs.ExecuteStoredProcedure(
                                                connection,
                                                transaction,
                                                "sp_QueryWFItemsByDocumentCustomData",
                                                paramList.Parameters);

            // create the wfitems from the table
            List<WFItem> foundWFItems =
                            CreateWFItemsFromTable(
                                            connection,
                                            transaction,
                                            wfitemInfoTable);

            // commit the transaction
            transaction.Commit();

            // The result wraps the work-item list alone.
            return new QueryResult(foundWFItems);
        }
        
        /// <summary>
        /// Work-item counterpart of QueryDocumentsUsingCustomDataEX. It uses the same two
        /// parameters and has no handling for multi-word values.
        /// </summary>
        private static QueryResult QueryWFItemsUsingCustomDataEX(
                                    SqlConnection connection,
                                    SqlTransaction transaction,
                                    string value,
                                    int columnID)
        {
            // begin a transaction
            ExecuteSprocs.OpenConnectionAndInitTransaction(
                            ref connection,
                            ref transaction);

            // setup the params
            SQLParametersList paramList = new SQLParametersList();
            paramList.AddParameter(
                        "@ValueString",
                        DbType.String,
                        value);
            paramList.AddParameter(
                        "@ColumnID",
                        DbType.Int32,
                        columnID);

            // exec the sproc
            DataTable wfitemInfoTable =
                            ExecuteSprocs.ExecuteStoredProcedure(
                                                connection,
                                                transaction,
                                                "sp_QueryWFItemsByDocumentCustomDataEX",
                                                paramList.Parameters);

            // create the wfitems from the table
            List<WFItem> foundWFItems =
                            CreateWFItemsFromTable(
                                            connection,
                                            transaction,
                                            wfitemInfoTable);

            // commit the transaction
            transaction.Commit();

            // The result wraps the work-item list alone.
            return new QueryResult(foundWFItems);
        }

        /// <summary>
        /// Runs the name-based custom data search twice in one transaction, work items first and
        /// then documents, and returns both lists together. Unlike the EX variants, no column
        /// definitions are included.
        /// </summary>
        private static QueryResult QueryAllUsingCustomData(
                                    SqlConnection connection,
                                    SqlTransaction transaction,
                                    string name,
                                    string value,
                                    QueryLikeness operand)
        {
            // begin a transaction
            ExecuteSprocs.OpenConnectionAndInitTransaction(
                            ref connection,
                            ref transaction);

            // setup the params
            SQLParametersList paramList = new SQLParametersList();

            // query the WFITEMS
            paramList.ClearParameters();
            // The work-item and document queries each get a freshly filled list with identical
            // values, rather than reusing the parameters passed to the first run.
            paramList.AddParameter(
                        "@ColumnName",
                        DbType.String,
                        name);
            paramList.AddParameter(
                        "@ColumnValue",
                        DbType.String,
                        value);
            paramList.AddParameter(
                        "@Operand",
                        DbType.String,
                        operand.ToString());

            // exec the sproc
            DataTable wfitemInfoTable =
                            ExecuteSprocs.ExecuteStoredProcedure(
                                                connection,
                                                transaction,
                                                "sp_QueryWFItemsByDocumentCustomData",
                                                paramList.Parameters);

            // create the wfitems from the table
            List<WFItem> foundWFItems =
                            CreateWFItemsFromTable(
                                            connection,
                                            transaction,
                                            wfitemInfoTable);

            // query the DOCUMENTS
            paramList.ClearParameters();
            // The list was cleared just above, so each name appears once. The values are the same
            // three sent to the work-item procedure.
            paramList.AddParameter(
                        "@ColumnName",
                        DbType.String,
                        name);
            paramList.AddParameter(
                        "@ColumnValue",
                        DbType.String,
                        value);
            paramList.AddParameter(
                        "@Operand",
                        DbType.String,
                        operand.ToString());

            // exec the sproc
            DataTable docInfoTable =
                            ExecuteSprocs.ExecuteStoredProcedure(
                                                connection,
                                                transaction,
                                                "sp_QueryDocumentCustomData",
                                                paramList.Parameters);

            // create the documents from the table
            List<Document> foundDocuments =
                            CreateDocumentsFromTable(
                                            connection,
                                            transaction,
                                            docInfoTable);

            // commit the transaction
            transaction.Commit();

            // The constructor takes documents first and work items second, the reverse of the
            // order in which the queries ran.
            return new QueryResult(foundDocuments, foundWFItems);
        }

        private static QueryResult QueryAllUsingCustomDataEX(
                                    SqlConnection connection,
                                    SqlTransaction transaction,
                                    string value,
                                    int columnID)
        {
            // begin a transaction
            ExecuteSprocs.OpenConnectionAndInitTransaction(
                            ref connection,
                            ref transaction);

            // setup the params
            SQLParametersList paramList = new SQLParametersList();
            // Shared by both branches; the single-word branch appends @ColumnID to this list
            // before its first query.
            paramList.AddParameter(
                        "@ValueString",
                        DbType.String,
                        value);

            // setup holders
            DataTable infoTable;
            // infoTable is reused for each of the three procedure results in turn, so each result
            // is consumed before the next call overwrites it.
            List<Document> foundDocuments;
            // Only an ordinary space takes the branch below. "alpha beta" uses the Multi
            // procedures, while "alpha" or a tab-separated "alpha\tbeta" uses the single-column
            // path. A null value throws before any query runs. Both lists are assigned on every
            // path.
            List<WFItem> foundWFItems;

            // if we're performing a multi string search
            if (value.Contains(" "))
            {
                // query the WFITEMS multi
                infoTable =
                    ExecuteSprocs.ExecuteStoredProcedure(
                                        connection,
                                        transaction,
                                        "sp_QueryWFItemsByDocumentCustomDataEXMulti",
                                        paramList.Parameters);
                // create the items from the table
                foundWFItems = CreateWFItemsFromTable(
                                            connection,
                                            transaction,
                                            infoTable);

                // Rebuilt with the same single value before the document query; the Multi
                // procedures never get @ColumnID.
                paramList.ClearParameters();
                paramList.AddParameter(
                            "@ValueString",
                            DbType.String,
                            value);

                // query the DOCUMENTS multi
                infoTable =
                    ExecuteSprocs.ExecuteStoredProcedure(
                                        connection,
                                        transaction,
                                        "sp_QueryDocumentByCustomDataEXMulti",
                                        paramList.Parameters);
                
                // create the items from the table
                foundDocuments = CreateDocumentsFromTable(
                                            connection,
                                            transaction,
                                            infoTable);

                // Leaves exactly @ValueString in the list for the column-definition query after
                // the if/else.
                paramList.ClearParameters();
                paramList.AddParameter(
                            "@ValueString",
                            DbType.String,
                            value);
            }
            // searching on only one word
            else
            {

                // add the columnID
                paramList.AddParameter(
                            "@ColumnID",
                            DbType.Int32,
                            columnID);

                // query the WFITEMS
                infoTable =
                    ExecuteSprocs.ExecuteStoredProcedure(
                                        connection,
                                        transaction,
                                        "sp_QueryWFItemsByDocumentCustomDataEX",
                                        paramList.Parameters);
                // create the items from the table
                foundWFItems = CreateWFItemsFromTable(
                                            connection,
                                            transaction,
                                            infoTable);

                // Rebuilt with both the value and the column ID for the document query, in the
                // same order used for the work-item query.
                paramList.ClearParameters();
                paramList.AddParameter(
                            "@ValueString",
                            DbType.String,
                            value);
                paramList.AddParameter(
                            "@ColumnID",
                            DbType.Int32,
                            columnID);

                // query the DOCUMENTS
                infoTable =
                    ExecuteSprocs.ExecuteStoredProcedure(
                                        connection,
                                        transaction,
                                        "sp_QueryDocumentByCustomDataEX",
                                        paramList.Parameters);
                
                // create the items from the table
                foundDocuments = CreateDocumentsFromTable(
                                            connection,
                                            transaction,
                                            infoTable);

                // Drops @ColumnID again, so sp_GetQueryColumnsResultFine receives the value alone
                // on both paths.
                paramList.ClearParameters();
                paramList.AddParameter(
                            "@ValueString",
                            DbType.String,
                            value);
            }

            // now query the custom data columns
            infoTable =
                ExecuteSprocs.ExecuteStoredProcedure(
                                    connection,
                                    transaction,
                                    "sp_GetQueryColumnsResultFine",
                                    paramList.Parameters);

            // commit the transaction
            transaction.Commit();

            // create the colex's from the table
            List<CustomDataEXInfo> cdexInfos = CreateCustomDataEXInfosFromTable(
                                                            infoTable);

            // Commit ran before CreateCustomDataEXInfosFromTable, which takes only the table, so
            // building the column list needs no open transaction.
            return new QueryResult(foundDocuments, foundWFItems, cdexInfos);
        }

        private static QueryResult QueryAllUsingCustomDataEXRange(
                                    SqlConnection connection,
                                    SqlTransaction transaction,
                                    string valueFrom,
                                    string valueTo,
                                    int columnID)
        {
            // begin a transaction
            ExecuteSprocs.OpenConnectionAndInitTransaction(
                            ref connection,
                            ref transaction);

            // setup the params
            SQLParametersList paramList = new SQLParametersList();
            // Order and names match the single-kind range workers, so the same procedures receive
            // the same values here.
            paramList.AddParameter(
                        "@ColumnID",
                        DbType.Int32,
                        columnID);
            paramList.AddParameter(
                        "@ValueFrom",
                        DbType.String,
                        valueFrom);
            paramList.AddParameter(
                        "@ValueTo",
                        DbType.String,
                        valueTo);

            // exec the sproc - WFItems
            DataTable wfitemInfoTable =
                            ExecuteSprocs.ExecuteStoredProcedure(
                                                connection,
                                                transaction,
                                                "sp_QueryWFItemsByDocumentCustomDataEXRange",
                                                paramList.Parameters);
            // create the wfitems
            List<WFItem> foundWFItems =
                            CreateWFItemsFromTable(
                                            connection,
                                            transaction,
                                            wfitemInfoTable);


            // reset the params
            paramList.ClearParameters();
            // The same three values are added again in the same order after clearing, so the
            // document procedure sees exactly what the work-item procedure saw.
            paramList.AddParameter(
                        "@ColumnID",
                        DbType.Int32,
                        columnID);
            paramList.AddParameter(
                        "@ValueFrom",
                        DbType.String,
                        valueFrom);
            paramList.AddParameter(
                        "@ValueTo",
                        DbType.String,
                        valueTo);

            // exec the sproc - Documents
            DataTable docInfoTable =
                            ExecuteSprocs.ExecuteStoredProcedure(
                                                connection,
                                                transaction,
                                                "sp_QueryDocumentByCustomDataEXRange",
                                                paramList.Parameters);

            // create the documents from the table
            List<Document> foundDocuments =
                            CreateDocumentsFromTable(
                                            connection,
                                            transaction,
                                            docInfoTable);

            // the queried column's definition
            List<CustomDataEXInfo> cdexInfos = CreateCustomDataEXInfosFromTable(
                ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetCustomDataEXColumns")).FindAll(column => column.ID == columnID);

            // commit the transaction
            transaction.Commit();

            // cdexInfos is built from every column returned by sp_GetCustomDataEXColumns, keeping
            // those whose ID equals columnID. For example, columns with IDs 3, 7 and 9 and a
            // columnID of 7 leave one entry. An unknown ID gives an empty list, and a duplicated
            // ID would keep more than one entry.
            return new QueryResult(foundDocuments, foundWFItems, cdexInfos);
        }

        /// <summary>
        /// Builds a SELECT over tbl_WFITEMINFO from the filter and hands the text to
        /// sp_GetWFItemsByFilter together with the date-range values. It turns the returned rows
        /// into WFItems and writes how long the query-and-build step took to debug output.
        /// </summary>
        private static QueryResult QueryWFItemsByFilter(
                                    SqlConnection connection,
                                    SqlTransaction transaction,
                                    IWFItemQueryFilter filter,
                                    string userName)
        {
            // Local clock time. The span covers the procedure call and CreateWFItemsFromTable, but
            // not the commit.
            DateTime start = DateTime.Now;

            // open the connection
            bool performedOpen = false;
            // performedOpen decides whether this method commits at the end.
            ExecuteSprocs.OpenConnectionAndInitTransaction(
                                    ref connection,
                                    ref transaction,
                                    out performedOpen);

            // build the select command
            StringBuilder selectCommand = new StringBuilder();

            // setup the base select
            selectCommand.Append(
                    @"SELECT * FROM tbl_WFITEMINFO WHERE ");

            // statement
            if (!filter.IncludeCheckedOut)
                selectCommand.Append(
                @"CheckedOut <> 1 AND ");
            // Each exclusion appends a clause ending in " AND ". None of them closes the WHERE;
            // that relies on the date clause appended last.
            if (!filter.IncludeCompleted)
                selectCommand.Append(
                @"Completed <> 1 AND ");
            if (!filter.IncludeDeleted)
                selectCommand.Append(
                @"Deleted <> 1 AND ");
            if (!filter.IncludeExported)
                selectCommand.Append(
                @"Exported <> 1 AND ");
            // Status 1 is removed only through IncludeNew, and statuses 20 and 30 only through
            // IncludeInProgress; other status values pass these checks.
            if (!filter.IncludeNew)
                selectCommand.Append(
                @"ItemStatus <> 1 AND ");
            if (!filter.IncludeInProgress)
                selectCommand.Append(
                @"ItemStatus <> 20 AND ItemStatus <> 30 AND ");

            // now the optionals
            if (!String.IsNullOrEmpty(filter.ItemOwner))
                selectCommand.Append(
                    string.Format(
                        @"OwnedBy LIKE N'{0}' AND ",
                        filter.ItemOwner.Replace("'", "''")));

            // Single quotes in ItemOwner were doubled just above so the name stays inside the
            // N'...' literal, for example a'b becomes a''b. Other characters pass through, and
            // LIKE wildcards such as % act as patterns. Integer IDs are formatted straight into
            // the text, and zero or a negative value adds no type restriction.
            if (filter.ItemTypeID > 0)
                selectCommand.Append(
                    String.Format(
                        @"ItemType = {0} AND ",
                        filter.ItemTypeID));

            // Zero or a negative GroupID adds no group clause. The date clause appended next must
            // stay last, because it completes the trailing AND of every earlier clause.
            if (filter.GroupID > 0)
                selectCommand.Append(
                    String.Format(
                        @"ItemGroup = {0} AND ",
                        filter.GroupID));

            // the calendar date part
            selectCommand.Append(
                @"(DateCreated Between @ItemDateFrom AND @ItemDateTo)");

            // setup the params
            SQLParametersList paramList = new SQLParametersList();
            // For example, with only IncludeCheckedOut false and ItemTypeID 5, the text is SELECT
            // * FROM tbl_WFITEMINFO WHERE CheckedOut <> 1 AND ItemType = 5 AND (DateCreated
            // Between @ItemDateFrom AND @ItemDateTo). It is sent as a parameter value, not
            // executed here.
            paramList.AddParameter(
                        "@SelectCommand",
                        DbType.String,
                        selectCommand.ToString());
            // These parameter names are the ones written into the command text above, so renaming
            // one side requires renaming the other. BETWEEN includes both ends of the range.
            paramList.AddParameter(
                        "@ItemDateFrom",
                        DbType.DateTime,
                        filter.DateRangeFrom);
            paramList.AddParameter(
                        "@ItemDateTo",
                        DbType.DateTime,
                        filter.DateRangeTo);

            // exec the sproc
            DataTable workflowInfoTable =
                            ExecuteSprocs.ExecuteStoredProcedure(
                                                connection,
                                                transaction,
                                                "sp_GetWFItemsByFilter",
                                                paramList.Parameters);

            // create the workflows from the table, with their type, group, missing and matched documents
            List<WFItem> foundWFItems =
                            CreateWFItemsFromTable(connection, transaction, workflowInfoTable);

            DateTime stop = DateTime.Now;
            TimeSpan total = stop - start;
            // Minutes ignores whole hours, and milliseconds print unpadded after a colon, so 1
            // minute 2.045 seconds shows as "1 min and 2:45 secs". Debug.WriteLine only runs in
            // builds with DEBUG defined.
            Debug.WriteLine(String.Format("It took {0} min and {1}:{2} secs to query and create the WFItems", total.Minutes, total.Seconds, total.Milliseconds));

            // commit the transaction
            if (performedOpen)
            {
                // Skipped when performedOpen is false, which leaves the transaction for whoever
                // supplied it.
                transaction.Commit();
            }

            return new QueryResult(foundWFItems);
        }

        #region WFITEMGROUP

        /// <summary>
        /// Static entry that inserts a group through InsertWFItemGroup and returns the new ID. It
        /// passes Environment.UserName, the account running the process, as the user name rather
        /// than a caller-supplied one.
        /// </summary>
        public static int SetupWFItemGroup(string connectionString, WFItemGroup group)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                return InsertWFItemGroup(connection, null, group, Environment.UserName);
            }
        }

        /// <summary>
        /// Links a group to a type by their IDs. The private DisconnectWFItemGroupFromWFItemType
        /// takes the same two IDs in the opposite order.
        /// </summary>
        public static void ConnectWFItemGroupToWFItemType(string connectionString, int groupID, int typeID)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                ConnectWFItemGroupToWFItemType(connection, null, groupID, typeID);
            }
        }

        /// <summary>
        /// Returns null when the procedure yields no rows; otherwise it returns the first group
        /// built.
        /// </summary>
        public WFItemGroup GetWFItemGroupByID(string connectionString, int wfitemGroupID)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                return GetWFItemGroupByID(connection, null, wfitemGroupID);
            }
        }

        public List<WFItemGroup> GetAllWFItemGroups(string connectionString)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                return GetAllWFItemGroups(connection, null);
            }
        }

        /// <summary>
        /// Public entry point for a connection the caller already holds; it forwards unchanged to
        /// GetWFItemGroups.
        /// </summary>
        public List<WFItemGroup> GetAllWFItemGroups(SqlConnection connection, SqlTransaction transaction)
        {
            return GetWFItemGroups(connection, transaction);
        }

        /// <summary>
        /// Deletion runs through a scalar call whose return value is discarded, so nothing here
        /// reports whether a row existed.
        /// </summary>
        public void DeleteWFItemGroupByID(string connectionString, int wfitemGroupID)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                DeleteWFItemGroupByID(connection, null, wfitemGroupID);
            }
        }

        /// <summary>
        /// wfitemGroupID selects the row; the name, display name and version come from
        /// wfitemGroupChanges.
        /// </summary>
        public void ModifyWFItemGroup(string connectionString, int wfitemGroupID, WFItemGroup wfitemGroupChanges, string userName)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                ModifyWFItemGroup(connection, null, wfitemGroupID, wfitemGroupChanges, userName);
            }
        }

        public int AddNewWFItemGroup(string connectionString, WFItemGroup wfitemGroupToAdd, string userName)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                return ImportWFItemGroup(connection, null, wfitemGroupToAdd, userName);
            }
        }

        private static WFItemGroup GetWFItemGroupByID(
                                    SqlConnection connection,
                                    SqlTransaction transaction,
                                    int wfitemGroupID)
        {
            // open the connection
            bool performedOpen = false;
            // A transaction passed in is used as is. Commit below happens only if this call sets
            // performedOpen.
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out performedOpen);

            // setup the params
            SQLParametersList paramList = new SQLParametersList();
            paramList.AddParameter("@WFItemGroupID", DbType.Int32, wfitemGroupID);

            // exec the sproc
            DataTable dataTable = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetWFItemGroupByID", paramList.Parameters);

            // create wfitemgroups from the table
            List<WFItemGroup> foundWfitemGroups = CreateWFItemGroupsFromTable(connection, transaction, dataTable);

            // commit the transaction
            if (performedOpen)
                transaction.Commit();

            // return the first group - should only be one
            if (foundWfitemGroups.Count > 0)
                return foundWfitemGroups[0];
            
            // Null rather than an exception when the ID matches nothing. If the procedure returned
            // several rows, only the first is used.
            return null;
        }

        private static List<WFItemGroup> GetWFItemGroups(
                                    SqlConnection connection,
                                    SqlTransaction transaction)
        {
            // open the connection
            bool performedOpen = false;
            // The list of groups is read with a null parameter list, because sp_GetWFItemGroups is
            // called without parameters.
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out performedOpen);

            // exec the sproc
            DataTable wfitemGroupTable = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetWFItemGroups", null);

            // create the wfitemgroups from the table
            List<WFItemGroup> wfitemgroups = CreateWFItemGroupsFromTable(connection, transaction, wfitemGroupTable);

            // commit the transaction
            if (performedOpen)
                transaction.Commit();
            
            // An empty table gives an empty list, not null.
            return wfitemgroups;
        }

        private static void DeleteWFItemGroupByID(
                                    SqlConnection connection,
                                    SqlTransaction transaction,
                                    int wfitemGroupID)
        {
            // open the connection
            bool performedOpen = false;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out performedOpen);

            // setup the params
            SQLParametersList paramList = new SQLParametersList();
            // The group ID is the only value sent; any links from this group to types are not
            // touched by this code.
            paramList.AddParameter("@WFItemGroupID", DbType.Int32, wfitemGroupID);

            // exec the sproc
            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_DeleteWFItemGroup", paramList.Parameters);

            // commit the transaction
            if (performedOpen)
                transaction.Commit();
        }

        /// <summary>
        /// Updates a group in place through sp_UpdateWFItemGroupRow. All three values are sent
        /// every time, so a null GroupName or DisplayName is passed on as given.
        /// </summary>
        private static void ModifyWFItemGroup(
                                    SqlConnection connection,
                                    SqlTransaction transaction,
                                    int wfitemGroupID,
                                    IWFItemGroup wfitemGroupChanges,
                                    string userName)
        {
            // open the connection
            bool performedOpen = false;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out performedOpen);

            // setup the params
            SQLParametersList paramList = new SQLParametersList();
            paramList.AddParameter("@WFItemGroupID", DbType.Int32, wfitemGroupID);
            paramList.AddParameter("@GroupName", DbType.String, wfitemGroupChanges.GroupName);
            paramList.AddParameter("@DisplayName", DbType.String, wfitemGroupChanges.DisplayName);
            // Version is sent as Int32 alongside the names; what the procedure does with it is
            // decided there.
            paramList.AddParameter("@Version", DbType.Int32, wfitemGroupChanges.Version);

            // exec the sproc
            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_UpdateWFItemGroupRow", paramList.Parameters);

            // commit the transaction
            if (performedOpen)
                transaction.Commit();
        }

        /// <summary>
        /// Thin wrapper around InsertWFItemGroup; it returns the ID that the insert produced.
        /// </summary>
        private static int ImportWFItemGroup(
                                    SqlConnection connection,
                                    SqlTransaction transaction,
                                    IWFItemGroup wfitemGroupToAdd,
                                    string userName)
        {
            int wfitemGroupID = InsertWFItemGroup(connection, transaction, wfitemGroupToAdd, userName);

            return wfitemGroupID;
        }

        /// <summary>
        /// Inserts one row through sp_InsertWFItemGroupRow and reads the new ID back from an output
        /// parameter.
        /// </summary>
        private static int InsertWFItemGroup(
                                    SqlConnection connection,
                                    SqlTransaction transaction,
                                    IWFItemGroup wfitemGroupToAdd,
                                    string userName)
        {
            // open the connection
            bool performedOpen = false;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out performedOpen);

            // setup the params
            SQLParametersList paramList = new SQLParametersList();
            paramList.AddParameter("@GroupName", DbType.String, wfitemGroupToAdd.GroupName);
            paramList.AddParameter("@DisplayName", DbType.String, wfitemGroupToAdd.DisplayName);
            paramList.AddParameter("@Version", DbType.Int32, wfitemGroupToAdd.Version);
            // Output parameter seeded with DBNull; the procedure is expected to assign it during
            // execution.
            paramList.AddParameter("@ID", DbType.Int32, ParameterDirection.Output, System.DBNull.Value);

            // exec the sproc
            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_InsertWFItemGroupRow", paramList.Parameters);

            // commit the transaction
            if (performedOpen)
                transaction.Commit();
            
            // Read from the parameter list after execution and commit. The (int) cast needs the
            // procedure to have set an integer.
            return (int)paramList.GetParameterValue("@ID");
        }

        // creates wfitemgroups from a datatable
        private static List<WFItemGroup> CreateWFItemGroupsFromTable(SqlConnection connection, SqlTransaction transaction, DataTable table)
        {
            // setup the wfitemgroup list
            List<WFItemGroup> wfitemGroups = new List<WFItemGroup>();

            // connection and transaction are not used here. Each row becomes one WFItemGroup
            // through its DataRow constructor, in table order, and an empty table gives an empty
            // list.
            WFItemGroup foundWFItemGroup;
            foreach (DataRow row in table.Rows)
            {
                foundWFItemGroup = new WFItemGroup(row);
                wfitemGroups.Add(foundWFItemGroup);
            }
            return wfitemGroups;
        }

        // gets grps for a typeID
        private static List<WFItemGroup> GetWFItemGroupsByWFItemTypeID(
                                        SqlConnection connection,
                                        SqlTransaction transaction,
                                        int wfitemTypeID)
        {
            // setup the params
            SQLParametersList paramList = new SQLParametersList();
            // There is no OpenConnectionAndInitTransaction or commit here, so the caller must pass
            // a connection, and transaction if any, already usable by ExecuteStoredProcedure.
            paramList.AddParameter("@WFItemTypeID", DbType.Int32, wfitemTypeID);

            // exec the sproc
            DataTable wfitemGroupTable = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetWFItemGroupsForWFItemType", paramList.Parameters);

            // create the wfitemgroups from the table
            List<WFItemGroup> wfitemGroups = CreateWFItemGroupsFromTable(connection, transaction, wfitemGroupTable);

            // Built through the same row conversion as the other group lookups, so each group has
            // the same shape regardless of which procedure produced it.
            return wfitemGroups;
        }

        // connects a group to a wfitem type
        private static void ConnectWFItemGroupToWFItemType(
                            SqlConnection connection,
                            SqlTransaction transaction,
                            int wfitemGroupID, int wfitemTypeID)
        {
            // open the connection
            bool performedOpen = false;
            // Opens and commits under the same performedOpen rule as the other group workers.
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out performedOpen);

            // setup the params
            SQLParametersList paramList = new SQLParametersList();
            paramList.AddParameter("@WFItemTypeID", DbType.Int32, wfitemTypeID);
            paramList.AddParameter("@WFItemGroupID", DbType.Int32, wfitemGroupID);
            // The @ID output of the link row is set up but not read; this method returns nothing.
            paramList.AddParameter("@ID", DbType.Int32, ParameterDirection.Output, System.DBNull.Value);

            // exec the sproc
            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_InsertWFItemGroupXWFItemTypeRow", paramList.Parameters);

            // commit the transaction
            if (performedOpen)
                transaction.Commit();
        }

        /// <summary>
        /// Removes the link between a type and a group. The argument order is type ID then group
        /// ID, the reverse of ConnectWFItemGroupToWFItemType.
        /// </summary>
        private static void DisconnectWFItemGroupFromWFItemType(
                                        SqlConnection connection,
                                        SqlTransaction transaction,
                                        int wfitemTypeID, int wfitemGroupID)
        {
            // open the connection
            bool performedOpen = false;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out performedOpen);

            // setup the params
            SQLParametersList paramList = new SQLParametersList();
            paramList.AddParameter("@WFItemTypeID", DbType.Int32, wfitemTypeID);
            // No output parameter is needed here, unlike the insert of the link.
            paramList.AddParameter("@WFItemGroupID", DbType.Int32, wfitemGroupID);

            // exec the sproc
            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_DeleteWFItemGroupXWFItemTypeRow", paramList.Parameters);

            // commit the transaction
            if (performedOpen)
                transaction.Commit();
        }

        #endregion

        #region CustomDataEX

        /// <summary>
        /// Creates a custom data ex column
        /// </summary>
        public static int SetupNewCustomDataEXColumn(
                                    string connectionString,
                                    CustomDataEXInfo customDataEXInfo)
        {
            // Uses the same delegation as CreateCustomDataEXColumn: both return CreateEXColumn's
            // result for a fresh connection and a null transaction.
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                // create a new custom data info row
                return CreateEXColumn(connection, null, customDataEXInfo);

            }
        }

        /// <summary>
        /// Uses the caller's connection and transaction as they are, with no open or commit of its
        /// own. It returns the ID from ConnectCustomDataEXToDocument for the EX data linked to
        /// document docInfoID.
        /// </summary>
        public static int ImportCustomDataEX(
                                    SqlConnection connection,
                                    SqlTransaction transaction,
                                    CustomDataEX customdata,
                                    int docInfoID,
                                    string userName)
        {
            // setup the ex data
            int customDataEXID = ConnectCustomDataEXToDocument(
                                                connection,
                                                transaction,
                                                customdata,
                                                docInfoID,
                                                userName);

            return customDataEXID;
        }


        /// <summary>
        /// Publicly exposed
        /// </summary>
        public static int CreateCustomDataEXColumn(
                                    string connectionString,
                                    CustomDataEXInfo customDataEXInfo)
        {
            // The ID returned is the one CreateEXColumn produces, passed back unchanged.
            using (SqlConnection connection = new SqlConnection(connectionString))
            {

                // call the INFO CreateCustomDataEXInfo, return the int value
                return CreateEXColumn(connection, null, customDataEXInfo);


            }
        }

        #endregion
    }
}
