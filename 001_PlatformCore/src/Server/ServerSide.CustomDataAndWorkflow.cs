/*
 * Runs the server's work on extended custom data of documents, on the database description and on
 * the workflow runtime behind work items. Most public static methods come as overloads taking a
 * connection string, a connection, or a connection and a transaction; each funnels into one
 * private method, and the string overload wraps a new SqlConnection in a using block. The private
 * entry points open through ExecuteSprocs.OpenConnectionAndInitTransaction, call stored procedures
 * with an SQLParametersList, and commit only when the flag it returns is set. Custom data changes
 * write a history entry to the owning document in the same transaction as the data change. The
 * workflow methods need SetupWorkFlowRuntime to have set m_WFRuntimeManager and
 * m_WorkflowLocalService first.
 */
using System;
using System.Collections.Generic;
using System.Workflow.Activities;
using System.ServiceModel;
using System.Data.SqlClient;
using Platform.Core.Server.WorkFlowRuntime;
using Platform.Core.Objects;
using Platform.Core.Plugins;
using Platform.Core.SQL;
using Platform.Core.Resources;
using Platform.Core.Server.WorkFlow;
using System.Reflection;
using System.IO;
using System.Workflow.Runtime;
using System.Data;
namespace Platform.Core.Server
{
    public partial class ServerSide : Singleton<ServerSide>
    {
        #region Custom Data
        #region Create CustomData
        /// <summary>
        /// Passes a null transaction. CreateEXColumn does not call
        /// OpenConnectionAndInitTransaction, so the connection is used in whatever state the caller
        /// left it, with no commit here.
        /// </summary>
        public static int CreateCustomDataEXColumn(SqlConnection connection, CustomDataEXInfo customDataEXInfo)
        {
            return CreateEXColumn(connection, null, customDataEXInfo);
        }
        #endregion
        #region Modify CustomData
        /// <summary>
        /// The using block disposes the new connection after the private method returns.
        /// originalValue appears only in the history text; the row itself is found by the ID of
        /// modifiedCustomDataEX.
        /// </summary>
        public static void ModifyCustomDataEX(string connectionString, string originalValue, CustomDataEX modifiedCustomDataEX, string userName)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                ModifyCustomDataEXValue(connection, null, originalValue, modifiedCustomDataEX, userName);
            }
        }

        public static void ModifyCustomDataEX(SqlConnection connection, string originalValue, CustomDataEX modifiedCustomDataEX, string userName)
        {
            ModifyCustomDataEXValue(connection, null, originalValue, modifiedCustomDataEX, userName);
        }
        #endregion
        #region Remove CustomData
        /// <summary>
        /// Removal is keyed by the ID of customDataEX; its label and value go into the document's
        /// history entry.
        /// </summary>
        public static void RemoveCustomDataEX(string connectionString, CustomDataEX customDataEX, string userName)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                RemoveCustomDataEXFromDocument(connection, null, customDataEX, userName);
            }
        }

        public static void RemoveCustomDataEX(SqlConnection connection, CustomDataEX customDataEX, string userName)
        {
            RemoveCustomDataEXFromDocument(connection, null, customDataEX, userName);
        }
        #endregion
        #region CreateCustomData
        /// <summary>
        /// intDocInfoID names the document the new value is attached to, and the history entry is
        /// written to the same document.
        /// </summary>
        public static void AddCustomDataEXToDocument(string connectionString, CustomDataEX customDataEX, int intDocInfoID, string username)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                AddDataEX(connection, null, customDataEX, intDocInfoID, username);
            }
        }

        public static void AddCustomDataEXToDocument(SqlConnection connection, SqlTransaction transaction, CustomDataEX customDataEX, int intDocInfoID, string Username)
        {
            AddDataEX(connection, transaction, customDataEX, intDocInfoID, Username);
        }
        #endregion
        #region Local CustomData
        /// <summary>
        /// These are instance methods, unlike the static ones around them, because they use the
        /// cached m_objExternalCustomDataProxy. They return null when no proxy plugin is found.
        /// </summary>
        public List<CustomDataEX> GetExternalCustomDataEx(string queryColumn, string queryValue)
        {
            return GetCustomDataFromExternalSource(queryColumn, queryValue);
        }

        public List<CustomDataEX> GetExternalCustomDataEx(string sqlQueryString)
        {
            return GetCustomDataFromExternalSource(sqlQueryString);
        }
        #endregion
        public static List<string> GetCustomDataLookupValues(string connectionstring, int customDataColumnID)
        {
            using(SqlConnection connection = new SqlConnection(connectionstring))
            {
                return GetCustomDataLookupValues(connection, customDataColumnID);
            }
        }

        public static List<string> GetCustomDataLookupValues(SqlConnection connection, int customDataColumnID)
        {
            return GetCustomDataLookupValues(connection, null, customDataColumnID);
        }

        public static List<string> GetCustomDataLookupValues(SqlConnection connection, SqlTransaction transaction, int customDataColumnID)
        {
            return GetCustomDataEXLookupValuesFromDB(connection, transaction, customDataColumnID);
        }

        public static List<CustomDataEX> GetCustomDataEXRecords(string connectionString, int customDataColumnID, string keyValue)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                return GetCustomDataEXRecords(connection, customDataColumnID, keyValue);
            }
        }

        public static List<CustomDataEX> GetCustomDataEXRecords(SqlConnection connection, int customDataColumnID, string keyValue)
        {
            return GetCustomDataEXRecords(connection, null, customDataColumnID, keyValue);
        }

        public static List<CustomDataEX> GetCustomDataEXRecords(SqlConnection connection, SqlTransaction transaction, int customDataColumnID, string keyValue)
        {
            return GetCustomDataEXRecordSet(connection, transaction, customDataColumnID, keyValue);
        }
        #region private methods
        #region CustomData Methods
        #region Modify CustomData
        /// <summary>
        /// Within one transaction it finds the owning document, adds a history entry made from the
        /// column label and the old and new values, and then updates the row. A null or empty new
        /// value skips all three steps and rolls the transaction back.
        /// </summary>
        private static void ModifyCustomDataEXValue(SqlConnection connection, SqlTransaction transaction, string originalValue, ICustomDataEX newCustomDataEX, string userName)
        {
            bool blnShouldDisposeConnection;

            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out blnShouldDisposeConnection);

            if (!string.IsNullOrEmpty(newCustomDataEX.Value))
            {
                // The owning document is found from the value's own ID, because the history entry
                // belongs to the document and not to the value.
                int DocInfoID = GetDocumentIDByCustomDataEXID(connection, transaction, newCustomDataEX.ID);
                // Fills the CustomDataChanged resource with the label, old value and new value as
                // placeholders 0, 1 and 2. Example: label Region, old North and new South fill
                // them in that order.
                string modifyString = string.Format(Platform.Core.UIResources.UIStringResources.CustomDataChanged, newCustomDataEX.ColumnLabel, originalValue, newCustomDataEX.Value);
                AddHistoryToDocument(connection, transaction, DocInfoID, modifyString, HistoryType.User, userName, userName);
                UpdateCustomDataEX(connection, transaction, newCustomDataEX);

                // Commits only when the flag from OpenConnectionAndInitTransaction is set. With
                // the flag clear, this method leaves the transaction uncommitted.
                if (blnShouldDisposeConnection)
                    transaction.Commit();
            }
            else
                transaction.Rollback();
        }
        #endregion
        #region Remove CustomData
        /// <summary>
        /// Rejects a null value or one without a stored ID (0 or less) with a rollback. Otherwise
        /// it writes the history entry first and then deletes the row, both in the same
        /// transaction.
        /// </summary>
        private static void RemoveCustomDataEXFromDocument(SqlConnection connection, SqlTransaction transaction, ICustomDataEX customdataEX, string userName)
        {
            bool blnShouldDisposeConnection;

            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out blnShouldDisposeConnection);

            if (customdataEX != null && customdataEX.ID > 0)
            {
                int DocInfoID = GetDocumentIDByCustomDataEXID(connection, transaction, customdataEX.ID);
                // The history text keeps the removed label and value, which no longer exist once
                // RemoveDataEX has run.
                string removeString = string.Format(Platform.Core.UIResources.UIStringResources.CustomDataRemoved, customdataEX.ColumnLabel, customdataEX.Value);
                AddHistoryToDocument(connection, transaction, DocInfoID, removeString, HistoryType.User, userName, userName);
                RemoveDataEX(connection, transaction, customdataEX);

                if (blnShouldDisposeConnection)
                    transaction.Commit();
            }
            else
                transaction.Rollback();
        }
        #endregion
        #region DBAccess
        #region UpdateCustomDataEX
        private static void UpdateCustomDataEX(SqlConnection connection, SqlTransaction transaction, ICustomDataEX dataEX)
        {
            SQLParametersList paramaterList = new SQLParametersList();

            paramaterList.AddParameter("@CustomDataEXID", DbType.Int32, dataEX.ID);
            paramaterList.AddParameter("@ValueString", DbType.String, dataEX.GetValue<String>());

            int intNumber = dataEX.GetValue<int>();
            if (intNumber == 0)
                paramaterList.AddParameter("@ValueInt", DbType.Int32, DBNull.Value);
            else
                paramaterList.AddParameter("@ValueInt", DbType.Int32, dataEX.GetValue<int>());

            long longNumber = dataEX.GetValue<long>();
            if (longNumber == 0)
                paramaterList.AddParameter("@ValueLong", DbType.Int64, DBNull.Value);
            else
                paramaterList.AddParameter("@ValueLong", DbType.Int64, dataEX.GetValue<long>());

            double dblNumber = dataEX.GetValue<double>();
            if (dblNumber == 0)
                paramaterList.AddParameter("@ValueDouble", DbType.Double, DBNull.Value);
            else
                paramaterList.AddParameter("@ValueDouble", DbType.Double, dataEX.GetValue<double>());

            DateTime dateVal = dataEX.GetValue<DateTime>();
            if (dateVal == DateTime.MinValue)
                paramaterList.AddParameter("@ValueDate", DbType.DateTime, DBNull.Value);
            else
                paramaterList.AddParameter("@ValueDate", DbType.DateTime, dateVal);

            ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_UpdateCustomDataEXRow", paramaterList.Parameters);
        }
        #endregion
        #region RemoveDataEX
        /// <summary>
        /// Deletes through the scalar variant of the executor, and the returned scalar is not used.
        /// </summary>
        private static void RemoveDataEX(SqlConnection connection, SqlTransaction transaction, ICustomDataEX dataEX)
        {
            SQLParametersList paramaterList = new SQLParametersList();

            paramaterList.AddParameter("@CustomDataEXID", DbType.Int32, dataEX.ID);

            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_DeleteCustomDataEXRow", paramaterList.Parameters);
        }
        #endregion
        #region AddData
        /// <summary>
        /// Requires a column ID above 0. The value's own ID is not checked, since
        /// ConnectCustomDataEXToDocument creates the row here. On rejection it rolls back only when
        /// this call opened the transaction.
        /// </summary>
        private static void AddDataEX(SqlConnection connection, SqlTransaction transaction, CustomDataEX customdataEX, int docInfoID, string userName)
        {
            bool blnShouldDisposeConnection;

            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out blnShouldDisposeConnection);

            if (customdataEX != null && customdataEX.ColumnID > 0)
            {
                // The history entry records the value as passed in, before it is stored.
                string addString = string.Format(Platform.Core.UIResources.UIStringResources.CustomDataAdded, customdataEX.ColumnLabel, customdataEX.Value);
                AddHistoryToDocument(connection, transaction, docInfoID, addString, HistoryType.User, userName, userName);
                ConnectCustomDataEXToDocument(connection, transaction, customdataEX, docInfoID, userName);

                if (blnShouldDisposeConnection)
                    transaction.Commit();
            }
            else if (blnShouldDisposeConnection)
                transaction.Rollback();
        }
        #endregion
        #region GetDocumentID
        private static int GetDocumentIDByCustomDataEXID(SqlConnection connection, SqlTransaction transaction, int customDataEXID)
        {
            SQLParametersList paramaterList = new SQLParametersList();
            paramaterList.ClearParameters();
            paramaterList.AddParameter("@CustomDataEXID", DbType.Int32, customDataEXID);
            paramaterList.AddParameter("@DocInfoID", DbType.Int32, ParameterDirection.Output, DBNull.Value);

            ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetDocumentIDByCustomDataEXID", paramaterList.Parameters);

            return (int)paramaterList.GetParameterValue("@DocInfoID");
        }
        #endregion

        #region CreateEXColumn
        /// <summary>
        ///     Create a new column in the CustomDataEXRecord table with the supplied Custom Data creation information.
        /// </summary>
        /// <returns>
        ///     Then new column id for the created column.
        /// </returns>
        private static int CreateEXColumn(SqlConnection connection, SqlTransaction transaction, ICustomDataEXInfo customDataEXInfo)
        {
            // Name, label and data type name are trimmed before they are sent, so none of the
            // three may be null.
            SQLParametersList paramaterList = new SQLParametersList();
            paramaterList.AddParameter("@ColumnName", DbType.String, customDataEXInfo.ColumnName.Trim());
            paramaterList.AddParameter("@ColumnLabel", DbType.String, customDataEXInfo.ColumnLabel.Trim());
            paramaterList.AddParameter("@DataTypeName", DbType.String, customDataEXInfo.DataTypeName.Trim());
            paramaterList.AddParameter("@IsVisible", DbType.Boolean, customDataEXInfo.IsVisible);
            paramaterList.AddParameter("@IsQueryable", DbType.Boolean, customDataEXInfo.IsQueryable);
            paramaterList.AddParameter("@IsLookup", DbType.Boolean, customDataEXInfo.IsLookup);
            paramaterList.AddParameter("@IsTitle", DbType.Boolean, customDataEXInfo.IsTitle);
            paramaterList.AddParameter("@IsRecordKey", DbType.Boolean, customDataEXInfo.IsRecordKey);
            // Output parameter that the procedure fills with the new column's ID; the method
            // returns it after execution.
            paramaterList.AddParameter("@CustomDataColumnID", DbType.Int32, ParameterDirection.Output, DBNull.Value);
            
            ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_CreateCustomDataEXColumn", paramaterList.Parameters);

            return (int) paramaterList.GetParameterValue("@CustomDataColumnID");
        }
        #endregion

        #region CreateDataFromTable
        /// <summary>
        /// Builds one CustomDataEX per row, in row order. An empty table gives an empty list, not
        /// null.
        /// </summary>
        private static List<CustomDataEX> CreateCustomDataEXsFromTable(DataTable objTable)
        {
            List<CustomDataEX> retList = new List<CustomDataEX>();

            foreach (DataRow row in objTable.Rows)
            {
                retList.Add(new CustomDataEX(row));
            }
            return retList;
        }

        private static List<CustomDataEXInfo> CreateCustomDataEXInfosFromTable(DataTable table)
        {
            List<CustomDataEXInfo> retList = new List<CustomDataEXInfo>();
            foreach (DataRow row in table.Rows)
            {
                retList.Add(new CustomDataEXInfo(row));
            }
            return retList;
        }
        #endregion
        #endregion
        #region Local CustomData Methods
        /// <summary>
        /// Finds the proxy lazily on first use and then keeps it in m_objExternalCustomDataProxy
        /// for later calls. While no plugin provides one, the search repeats on each call and null
        /// is returned.
        /// </summary>
        private List<CustomDataEX> GetCustomDataFromExternalSource(string sqlQueryString)
        {
            if (m_objExternalCustomDataProxy == null)
                m_objExternalCustomDataProxy = GetExternaCustomDataEXTypeFromPluginDLLs();

            if (m_objExternalCustomDataProxy == null)
                return null;

            // The proxy hands back results through RetrievedExternalData after GetCustomData, so
            // the two calls must stay in this order. All callers share the one cached proxy and
            // its result property.
            m_objExternalCustomDataProxy.GetCustomData(sqlQueryString);
            return m_objExternalCustomDataProxy.RetrievedExternalData; 
        }

        private List<CustomDataEX> GetCustomDataFromExternalSource(string queryColumn, string queryValue)
        {
            if (m_objExternalCustomDataProxy == null)
                m_objExternalCustomDataProxy = GetExternaCustomDataEXTypeFromPluginDLLs();

            if (m_objExternalCustomDataProxy == null)
                return null;

            m_objExternalCustomDataProxy.GetCustomData(queryColumn, queryValue);
            return m_objExternalCustomDataProxy.RetrievedExternalData;
        }

        /// <summary>
        /// Lists plugin files with the proxy-file extension under the path from
        /// GetExecutingAssemblyPath that hold an IGetExternalCustomDataEX class. It returns an
        /// instance of the first class of the first plugin found and does not look at any other
        /// file or plugin.
        /// </summary>
        private static IGetExternalCustomDataEX GetExternaCustomDataEXTypeFromPluginDLLs()
        {
            string strAssemblyPath = ApplicationEnvironment.GetExecutingAssemblyPath();
            List<FileInfo> pluginDLLList = PluginUtilities.GetPluginFileList(strAssemblyPath, StringResources.strProxyFilesExtension, typeof(IGetExternalCustomDataEX));
            if (pluginDLLList.Count > 0)
            {
                List<PluginInfo> pluginInfoList = null;

                foreach (FileInfo fileInfo in pluginDLLList)
                {
                    pluginInfoList = PluginUtilities.GetPluginInfos(fileInfo.FullName, typeof(IGetExternalCustomDataEX));
                    foreach (PluginInfo pluginInfo in pluginInfoList)
                    {
                        Assembly loadedProxyAssembly = Assembly.LoadFile(pluginInfo.PluginDLLFile);
                        // Assembly.CreateInstance returns null when the named class is not in the
                        // loaded assembly, and the cast then yields null as well.
                        IGetExternalCustomDataEX proxy = (IGetExternalCustomDataEX)loadedProxyAssembly.CreateInstance(pluginInfo.PluginClasses[0]);

                        return proxy;
                    }
                }
            }
            return null;
        }
        #endregion
        #region Get Lookup Value
        /// <summary>
        /// Runs sp_GetCustomDataEXLookup for one column and returns the first field of each row as
        /// a string. The read is committed only when this call opened its own transaction.
        /// </summary>
        private static List<string> GetCustomDataEXLookupValuesFromDB(SqlConnection connection, SqlTransaction transaction, int customdataColumnID)
        {
            bool blnShouldDisposeConnection;

            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out blnShouldDisposeConnection);

            SQLParametersList paramaterList = new SQLParametersList();
            paramaterList.ClearParameters();
            paramaterList.AddParameter("@CustomDataColumnID", DbType.Int32, customdataColumnID);

            DataTable objTable = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetCustomDataEXLookup", paramaterList.Parameters);

            List<string> retList = CreateLookupValuesFromTable(objTable);

            if (blnShouldDisposeConnection)
                transaction.Commit();

            return retList;
        }

        private static List<string> CreateLookupValuesFromTable(DataTable objTable)
        {
            List<string> retList = new List<string>();

            foreach (DataRow row in objTable.Rows)
            {
                // DBNull.ToString() gives an empty string, so a NULL lookup value becomes an empty
                // entry.
                retList.Add(row[0].ToString());
            }

            return retList;
        }
        #endregion


        #region GetCustomDataEXRecordSet
        private static List<CustomDataEX> GetCustomDataEXRecordSet(SqlConnection connection, SqlTransaction transaction, int customDataColumnID, string keyValue)
        {
            bool blnShouldDisposeConnection;

            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out blnShouldDisposeConnection);

            SQLParametersList paramaterList = new SQLParametersList();
            paramaterList.ClearParameters();
            paramaterList.AddParameter("@ColumnID", DbType.Int32, customDataColumnID);
            paramaterList.AddParameter("@ValueString", DbType.String, keyValue);

            DataTable objTable = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetCustomDataEXRecordSet", paramaterList.Parameters);

            List<CustomDataEX> retList = CreateCustomDataEXsFromTable(objTable);

            if (blnShouldDisposeConnection)
                transaction.Commit();

            return retList;
        }
        #endregion
        #endregion
        #endregion
        #endregion
        #region DBInfo
        #region GetDBInfo
        /// <summary>
        /// The using block closes the connection after GetDBInfo returns, which includes any
        /// database update GetDBInfo triggers.
        /// </summary>
        public static DBInfo GetDatabaseInformation(string connectionString)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                return GetDBInfo(connection, null);
            }
        }

        #endregion
        #region SetDBProperties
        public static void SetDatabaseProperties(string connectionString, string databaseName, string itemsFullPath)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                SetDBProperties(connection, null, databaseName, itemsFullPath);
            }
        }

        public static void SetDatabaseProperties(SqlConnection connection, string databaseName, string itemsFullPath)
        {
            SetDBProperties(connection, null, databaseName, itemsFullPath);
        }

        public static void SetDatabaseProperties(SqlConnection connection, SqlTransaction transaction, string DatabaseName, string ItemsFullPath)
        {
            SetDBProperties(connection, transaction, DatabaseName, ItemsFullPath);
        }

        #endregion
        #region UpdateDatabaseInformation
        public static void UpdateDatabaseInformation(string connectionString)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                UpdateDBInformation(connection, null);
            }
        }

        public static void UpdateDatabaseInformation(SqlConnection connection)
        {
            UpdateDBInformation(connection, null);
        }

        public static void UpdateDatabaseInformation(SqlConnection connection, SqlTransaction transaction)
        {
            UpdateDBInformation(connection, transaction);
        }
        #endregion
        #region private methods

        #region DBInfo methods
        #region GetDBInfo
        /// <summary>
        /// Builds the database description in one transaction: first the main row, then each side
        /// list from its own stored procedure. No main row yields null and skips every list and the
        /// version check. The six lists filled in this method start empty, so a procedure that
        /// returns no rows leaves an empty list rather than null.
        /// </summary>
        private static DBInfo GetDBInfo(SqlConnection connection, SqlTransaction transaction)
        {
            bool blnShouldDisposeConnection;

            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out blnShouldDisposeConnection);
            DBInfo retDBInfo = null;

            DataTable objTable = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetDatabaseInformation");
            if (objTable.Rows.Count > 0)
            {
                retDBInfo = new DBInfo(objTable.Rows[0]);
                retDBInfo.CustomDataColumnNames = new List<string>();
                retDBInfo.CustomDataEXColumns = new List<CustomDataEXInfo>();
                retDBInfo.AutoFolders = new List<AutoFolderInfo>();
                retDBInfo.ItemNamings = new List<ItemNamingInfo>();
                retDBInfo.LookupTables = new List<LookupTable>();
                retDBInfo.WFItemGroups = new List<WFItemGroup>();
                retDBInfo.WFItemTypes = new List<WFItemType>();

                DataTable columntable = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetCustomDataColumnNames");

                //Fill Custom Data Column Names
                foreach (DataRow row in columntable.Rows)
                {
                    retDBInfo.CustomDataColumnNames.Add(row[0].ToString());
                }

                // Drops the first name returned, whatever it is, and trims the spare capacity.
                // With no names, nothing is removed.
                if (retDBInfo.CustomDataColumnNames.Count > 0)
                {
                    retDBInfo.CustomDataColumnNames.RemoveAt(0);
                    retDBInfo.CustomDataColumnNames.TrimExcess();
                }

                //Fill CustomDataEXColumns
                columntable = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetCustomDataEXColumns");
                foreach (DataRow row in columntable.Rows)
                {
                    retDBInfo.CustomDataEXColumns.Add(new CustomDataEXInfo(row));
                }

                //Fill AutoFolders
                columntable = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetAutoFolderInformation");
                foreach (DataRow row in columntable.Rows)
                {
                    retDBInfo.AutoFolders.Add(new AutoFolderInfo(row));
                }

                //Fill ItemNaming Formats
                columntable = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetItemNamingInformation");
                foreach (DataRow row in columntable.Rows)
                {
                    retDBInfo.ItemNamings.Add(new ItemNamingInfo(row));
                }

                //Fill LookupTables
                columntable = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetItemLookupTablesInformation");
                foreach (DataRow row in columntable.Rows)
                {
                    retDBInfo.LookupTables.Add(new LookupTable(row));
                }

                //Fill WFItemGroups
                columntable = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetWFItemGroups");
                foreach (DataRow row in columntable.Rows)
                {
                    retDBInfo.WFItemGroups.Add(new WFItemGroup(row));
                }

                // Replaces the empty list created above with the types that GetWFItemTypes reads
                // on the same transaction.
                retDBInfo.WFItemTypes = GetWFItemTypes(connection, transaction);
            }
            else
            {
                retDBInfo = null;
            }

            // When the stored version differs from PlatformDatabase.CurrentDatabaseVersion, the
            // update runs on the same connection and transaction before the commit. The returned
            // DBInfo still holds the values read before the update, including the old DBVersion.
            if (retDBInfo != null && retDBInfo.DBVersion != PlatformDatabase.CurrentDatabaseVersion)
            {
                PlatformDatabase.UpdateDatabase(connection, transaction);
            }

            if (blnShouldDisposeConnection)
                transaction.Commit();

            return retDBInfo;
        }

        #endregion
        #region UpdateDBInformation
        /// <summary>
        /// Runs sp_UpdateDatabaseInformation with no parameters, and any result is discarded.
        /// </summary>
        private static void UpdateDBInformation(SqlConnection connection, SqlTransaction transaction)
        {
            bool blnShouldDisposeConnection;

            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out blnShouldDisposeConnection);

            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_UpdateDatabaseInformation");

            if (blnShouldDisposeConnection)
                transaction.Commit();
        }

        #endregion
        #region SetDBProperties
        /// <summary>
        /// Stores the database name and the items path through sp_SetDatabaseProperties, using the
        /// same open-and-commit rule as the other private methods.
        /// </summary>
        private static void SetDBProperties(SqlConnection connection, SqlTransaction transaction, string DatabaseName, string ItemsFullPath)
        {
            bool blnShouldDisposeConnection;

            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out blnShouldDisposeConnection);
            SQLParametersList paramaterList = new SQLParametersList();
            paramaterList.AddParameter("@DatabaseName", DbType.String, DatabaseName);
            paramaterList.AddParameter("@ItemsFullPath", DbType.String, ItemsFullPath);

            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_SetDatabaseProperties", paramaterList.Parameters);

            if (blnShouldDisposeConnection)
                transaction.Commit();
        }
        #endregion
        #endregion
        #endregion
        #endregion
        #region WorkFlow
        /// <summary>
        /// Every workflow method below uses m_WFRuntimeManager and m_WorkflowLocalService, so this
        /// must run first. The local service is created and added to the runtime's data exchange
        /// service only while the field is still null.
        /// </summary>
        private void SetupWorkFlowRuntime()
        {
            // A WCF host carries the runtime among its extensions; without one (the in-process
            // connection, the web service) the server runs a runtime of its own.
            m_WFRuntimeManager = OperationContext.Current != null
                ? OperationContext.Current.Host.Extensions.Find<WorkflowRuntimeManager>()
                : new WorkflowRuntimeManager();

            // Adding the local service to the ExternalDataExchangeService lets the runtime's
            // workflows receive the events it raises.
            ExternalDataExchangeService dataService = m_WFRuntimeManager.WorkflowRuntime.GetService<ExternalDataExchangeService>();

            if (m_WorkflowLocalService == null)
            {
                m_WorkflowLocalService = new WorkFlow.WorkFlowLocalService(m_WFRuntimeManager.WorkflowRuntime);
                dataService.AddService(m_WorkflowLocalService);
            }

#region Subscribe to Runtime Events
            // Both handlers only write to the debug output; they do not change any server state.
            m_WFRuntimeManager.WorkflowRuntime.Stopped += new EventHandler<WorkflowRuntimeEventArgs>(WFRuntimeManager_Stopped);
            m_WFRuntimeManager.MessageEvent += new EventHandler<WorkflowLogEventArgs>((sender, e) => System.Diagnostics.Debug.WriteLine("WFRuntimeMessage: " + e.Message + " at " + e.MessageDate));
#endregion
        }

        private static void WFRuntimeManager_Stopped(object sender, WorkflowRuntimeEventArgs e)
        {
            System.Diagnostics.Debug.WriteLine("WFRuntimeMessage: Runtime is running = " + e.IsStarted + " at " + DateTime.Now);
        }

        public void AddWFItemToWorkFlow(string connectionString, Guid wfitemInstanceID, int wfItemID, string submittedByUser)
        {
            // The keys go to the workflow as named parameters when a new instance starts. They are
            // not used when an instance with this GUID is already loaded.
            Dictionary<String, Object> parameters = new Dictionary<string, object>();
            parameters.Add("ConnectionString", connectionString);
            parameters.Add("WFItemID", wfItemID);
            parameters.Add("WFItemStatus", WFItemStatus.New);
            parameters.Add("Username", submittedByUser);

            bool alreadyStarted;
            // The instance's actual ID replaces the local value, and Guid.Empty signals that no
            // instance resulted.
            wfitemInstanceID = StartItemWorkFlowInstance(wfitemInstanceID, parameters, out alreadyStarted);

            // Submits the item only for a fresh instance. An item whose workflow was already
            // running is not submitted a second time.
            if (wfitemInstanceID != Guid.Empty && !alreadyStarted)
            {
                m_WorkflowLocalService.SubmitWFitem(connectionString, wfitemInstanceID, wfItemID, submittedByUser);
            }
        }

        /// <summary>
        /// Works like AddWFItemToWorkFlow, except that the caller supplies the starting status
        /// instead of New.
        /// </summary>
        public void StartWFItemWorkFlow(string connectionString, Guid wfitemInstanceID, int wfItemID, WFItemStatus itemStatus, string submittedByUser)
        {
            Dictionary<String, Object> parameters = new Dictionary<string, object>();
            parameters.Add("ConnectionString", connectionString);
            parameters.Add("WFItemID", wfItemID);
            parameters.Add("WFItemStatus", itemStatus);
            parameters.Add("Username", submittedByUser);

            bool alreadyStarted;
            wfitemInstanceID = StartItemWorkFlowInstance(wfitemInstanceID, parameters, out alreadyStarted);

            if (wfitemInstanceID != Guid.Empty && !alreadyStarted)
            {
                m_WorkflowLocalService.SubmitWFitem(connectionString, wfitemInstanceID, wfItemID, submittedByUser);
            }
        }
        /// <summary>
        /// Clears the instance from the runtime only if it is loaded there. An unknown GUID does
        /// nothing.
        /// </summary>
        public void StopWFItemWorkFlow(string connectionString, Guid wfitemInstanceID, int wfItemID, WFItemStatus itemStatus, string submittedByUser)
        {
            StopAndClearWorkflowInstanceFromRuntime(wfitemInstanceID);
        }

        /// <summary>
        /// Resolves an empty GUID from the stored work item's InstanceGUID. If that is empty too,
        /// the item has no workflow and the call returns without raising the check-out event.
        /// </summary>
        public void CheckOutWFItemWorkFlow(string connectionString, Guid instanceID, int wfitemID, string userName)
        {
            if (instanceID == Guid.Empty)
                instanceID = GetWFItemByID(connectionString, wfitemID).InstanceGUID;

            if (instanceID == Guid.Empty)
                return;

            m_WorkflowLocalService.CheckOutWFitem(connectionString, instanceID, wfitemID, userName);
        }

        /// <summary>
        /// Uses the same GUID resolution as check-out and then raises the check-in event.
        /// </summary>
        public void CheckInWFItemWorkFlow(string connectionString, Guid instanceID, int wfitemID, string userName)
        {
            if (instanceID == Guid.Empty)
                instanceID = GetWFItemByID(connectionString, wfitemID).InstanceGUID;

            if (instanceID == Guid.Empty)
                return;

            m_WorkflowLocalService.CheckInWFitem(connectionString, instanceID, wfitemID, userName);
        }

        /// <summary>
        /// Uses the same GUID resolution, then passes the new status to the running workflow
        /// through the local service.
        /// </summary>
        public void ChangeWFItemStatusWorkFlow(string connectionString, Guid instanceID, int wfitemID, WFItemStatus itemStatus, string userName)
        {
            if (instanceID == Guid.Empty)
                instanceID = GetWFItemByID(connectionString, wfitemID).InstanceGUID;

            if (instanceID == Guid.Empty)
                return;

            m_WorkflowLocalService.ChangeStatusWFitem(connectionString, instanceID, wfitemID, itemStatus, userName);
        }

        /// <summary>
        /// Loads the workflow assembly and type by the configured names on every call, then reuses
        /// an instance found under itemGuid or starts a new one under that GUID. alreadyStarted
        /// reports which of the two happened.
        /// </summary>
        private Guid StartItemWorkFlowInstance(Guid itemGuid, Dictionary<String, Object> Parameters, out bool alreadyStarted)
        {
            try
            {
                Assembly itemWorkFlowAssembly = Assembly.Load(STR_WORKFLOWASSEMBLY);

                Type itemWorkFlowType = itemWorkFlowAssembly.GetType(STR_WORKFLOWTYPENAME);

                // Start workflow instance with parameters

                WorkFlowInstanceObject instanceObject = m_WFRuntimeManager.FindWorkflowInstance(itemGuid);

                if (instanceObject == null)
                {
                    instanceObject = m_WFRuntimeManager.StartWorkflow(itemWorkFlowType, Parameters, itemGuid);
                    alreadyStarted = false;
                }
                else
                    alreadyStarted = true;

                if (instanceObject == null)
                    return Guid.Empty;

                return instanceObject.Id;
            }
            catch(Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                // A plain throw passes the same exception on with its original stack trace after
                // the debug message.
                throw;
            }
        }

        private void StopAndClearWorkflowInstanceFromRuntime(Guid itemGuid)
        {
            if (m_WFRuntimeManager.FindWorkflowInstance(itemGuid) != null)
                m_WFRuntimeManager.ClearWorkflow(itemGuid);
        }
        #endregion



        /// <summary>
        /// Runs InsertNewTaskTemplate on a fresh connection with no transaction and returns its
        /// result, disposing the connection afterwards.
        /// </summary>
        public int AddNewTaskTemplate(string connectionString, TaskTemplate taskTemplateToAdd, string userName)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                return InsertNewTaskTemplate(connection, null, taskTemplateToAdd, userName);
            }
        }
    }
}
