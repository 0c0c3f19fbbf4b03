/*
 * Provides server-side storage and lookup for workflow item types and documents. Public overloads
 * pass their work to private static workers, and the workers call stored procedures. Overloads
 * that take a connection string create a SqlConnection in a using block and pass a null
 * transaction. Overloads that take a connection let callers share their own connection and
 * transaction. The workers that call OpenConnectionAndInitTransaction commit only when its out
 * flag says this call opened the transaction. Reads build one object per row and then run more
 * lookups per row in the same transaction, and document creation inserts the DocInfo row first so
 * everything else can attach to its ID.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.ServiceModel;
using System.Data;
using System.IO;
using Platform.Core.SQL;
using Platform.Core.Objects;
using Platform.Core.UIResources;

namespace Platform.Core.Server
{
    public partial class ServerSide :Singleton<ServerSide>
    {
        #region Public Methods
        #region WFITemType

        /// <summary>
        /// The connection is created here and disposed when the using block ends. The private
        /// overload receives a null transaction, so it can start one and commit it itself. The
        /// result is null when no row matches the ID.
        /// </summary>
        public WFItemType GetWFItemTypeByID(string connectionString, int wfitemTypeID)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                return GetWFItemTypeByID(connection, null, wfitemTypeID);
            }
        }

        /// <summary>
        /// Each returned type already has its Groups and TaskTemplates loaded. The list is empty,
        /// not null, when the procedure returns no rows.
        /// </summary>
        public List<WFItemType> GetAllWFItemTypes(string connectionString)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                return GetAllWFItemTypes(connection, null);
            }
        }

        /// <summary>
        /// Uses the caller's connection and transaction. When the transaction is null, the worker
        /// may start one and commits it before returning.
        /// </summary>
        public List<WFItemType> GetAllWFItemTypes(SqlConnection connection, SqlTransaction transaction)
        {
            return GetWFItemTypes(connection, transaction);
        }

        /// <summary>
        /// No user name is taken or passed, so sp_DeleteWFItemType receives only the type ID.
        /// </summary>
        public void DeleteWFItemTypeByID(string connectionString, int wfitemTypeID)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                DeleteWFItemTypeByID(connection, null, wfitemTypeID);
            }
        }

        /// <summary>
        /// Returns the new type ID read from the insert procedure's output parameter, after the
        /// object's groups and task templates have been linked to that ID.
        /// </summary>
        public int AddNewWFItemType(string connectionString, WFItemType wfitemTypeToAdd,
            string userName)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                return ImportNewWFItemType(connection, null, wfitemTypeToAdd, userName);
            }
        }

        /// <summary>
        /// Passes the type and group IDs to the private link worker on a fresh connection with a
        /// null transaction.
        /// </summary>
        public void AddWFItemTypeToGroup(string connectionString, int wfitemTypeID,
            int groupID, string userName)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                AddWFItemTypeToGroup(connection, null, wfitemTypeID, groupID, userName);
            }
        }

        /// <summary>
        /// Like the add call above, this uses a short-lived connection and a null transaction, and
        /// only IDs reach the worker.
        /// </summary>
        public void RemoveWFItemTypeFromGroup(string connectionString, int wfitemTypeID,
            int groupID, string userName)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                RemoveWFItemTypeFromGroup(connection, null, wfitemTypeID, groupID, userName);
            }
        }

        /// <summary>
        /// Forwards to the connection-based overload with a null transaction. The connection exists
        /// only for this call.
        /// </summary>
        public void AddTaskTemplateToWFItemType(string connectionString, int wfitemTypeID,
            int taskTemplateID, string userName)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                AddTaskTemplateToWFItemType(connection, null, wfitemTypeID, taskTemplateID, userName);
            }
        }

        /// <summary>
        /// Same pattern as the template add above: a fresh connection, a null transaction and only
        /// the two IDs.
        /// </summary>
        public void RemoveTaskTemplateFromWFItemType(string connectionString, int wfitemTypeID,
            int taskTemplateID, string userName)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                RemoveTaskTemplateFromWFItemType(connection, null, wfitemTypeID, taskTemplateID, userName);
            }
        }

        /// <summary>
        /// The worker sends every column of wfitemTypeChanges to sp_UpdateWFItemTypeRow on each
        /// call. Properties left unset on the object are written as they are, not skipped.
        /// </summary>
        public void ModifyWFItemType(string connectionString, int wfitemTypeID, WFItemType wfitemTypeChanges,
            string userName)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                ModifyWFItemType(connection, null, wfitemTypeID, wfitemTypeChanges, userName);
            }
        }
        #endregion WFITemType

        #region ImportNewDocument

        /// <summary>
        /// Custom data arrives as two parallel string lists. Every ImportNewDocument overload
        /// taking List&lt;string&gt; ends in AddNewDocument, and this one only adds a connection
        /// that lives for the call.
        /// </summary>
        public int ImportNewDocument(string connectionString, List<string> CustomDataColumnNames,
            List<string> customDataValues, string documentName, string securityCode, int batchID, int itemNamingID,
            int autoFolderID, bool StoreFileInDatabase, string relativeStoragePath, string userName,
            FileInfo fileInformation, string itemStoragePath)
        {
            using (SqlConnection sqlConnection = new SqlConnection(connectionString))
            {
                return ImportNewDocument(sqlConnection, CustomDataColumnNames,
                    customDataValues, documentName, securityCode,
                    batchID, itemNamingID, autoFolderID,
                    StoreFileInDatabase, relativeStoragePath, userName,
                    fileInformation, itemStoragePath);
            }
        }

        public int ImportNewDocument(string connectionString, List<string> CustomDataColumnNames,
            List<string> customDataValues, string documentName, int batchID, int itemNamingID,
            int autoFolderID, bool StoreFileInDatabase, string relativeStoragePath, string userName,
            FileInfo fileInformation, string itemStoragePath)
        {
            using (SqlConnection sqlConnection = new SqlConnection(connectionString))
            {
                return ImportNewDocument(sqlConnection, CustomDataColumnNames,
                    customDataValues, documentName, string.Empty,
                    batchID, itemNamingID, autoFolderID,
                    StoreFileInDatabase, relativeStoragePath, userName,
                    fileInformation, itemStoragePath);
            }
        }

        /// <summary>
        /// Connection-based variant without a security code. It fills in string.Empty and does not
        /// dispose the caller's connection.
        /// </summary>
        public int ImportNewDocument(SqlConnection connection, List<string> CustomDataColumnNames,
            List<string> customDataValues, string documentName, int batchID, int itemNamingID,
            int autoFolderID, bool StoreFileInDatabase, string relativeStoragePath, string userName,
             FileInfo fileInformation, string itemStoragePath)
        {
            return ImportNewDocument(connection,
                       CustomDataColumnNames, customDataValues, documentName, string.Empty,
                       batchID,
                       itemNamingID, autoFolderID,
                       StoreFileInDatabase, relativeStoragePath,
                       userName,
                       fileInformation, itemStoragePath);


        }


        /// <summary>
        /// Imports the new document.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="customDataColumnNames">The custom data column names.</param>
        /// <param name="customDataValues">The custom data values.</param>
        /// <param name="documentName">Name of the document.</param>
        /// <param name="securityCode">The security code.</param>
        /// <param name="batchID">The batch ID</param>
        /// <param name="itemNamingID">The item naming ID.</param>
        /// <param name="autoFolderID">The auto folder ID.</param>
        /// <param name="StoreFileInDatabase">if set to <c>true</c> [store file in database].</param>
        /// <param name="relativeStoragePath">The relative storage path.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="fileInformation">The file information.</param>
        /// <param name="itemStoragePath">The item storage patht.</param>
        /// <returns></returns>
        public int ImportNewDocument(SqlConnection connection, List<string> customDataColumnNames,
            List<string> customDataValues, string documentName, string securityCode, int batchID, int itemNamingID,
            int autoFolderID, bool StoreFileInDatabase, string relativeStoragePath, string userName,
             FileInfo fileInformation, string itemStoragePath)
        {
            // A null transaction lets AddNewDocument start its own and commit it only after the
            // DocInfo row, the custom data and any file link are written.
            return ImportNewDocument(connection, null, customDataColumnNames, customDataValues, documentName,
                securityCode, batchID, itemNamingID, autoFolderID, StoreFileInDatabase, relativeStoragePath,
                userName, fileInformation, itemStoragePath);
        }

        /// <summary>
        /// Reorders the arguments for AddNewDocument, whose parameter list puts batchID before
        /// securityCode and the custom data lists after autoFolderID. Check the positions when
        /// editing either signature.
        /// </summary>
        public int ImportNewDocument(SqlConnection connection, SqlTransaction transaction,
            List<string> customDataColumnNames, List<string> customDataValues, string documentName, string securityCode,
            int batchID, int itemNamingID, int autoFolderID, bool StoreFileInDatabase, string relativeStoragePath,
            string userName, FileInfo fileInformation, string itemStoragePath)
        {
            return AddNewDocument(connection,
                   transaction,
                   documentName, batchID, securityCode,
                   itemNamingID, autoFolderID,
                   customDataColumnNames, customDataValues,
                   userName, fileInformation,
                   StoreFileInDatabase, itemStoragePath, relativeStoragePath);

        }

        /// <summary>
        /// These overloads carry custom data as CustomDataEX objects instead of parallel lists, and
        /// they all reach AddNewDocumentEX. This one has no security code and sends string.Empty.
        /// </summary>
        public int ImportNewDocument(string connectionString, List<CustomDataEX> customDataValues,
            string documentName, int batchID, int itemNamingID, int autoFolderID, bool StoreFileInDatabase,
            string relativeStoragePath, string userName, FileInfo fileInformation, string itemStoragePath)
        {
            using (SqlConnection sqlConnection = new SqlConnection(connectionString))
            {
                return ImportNewDocument(sqlConnection, customDataValues,
                    documentName, string.Empty, batchID, itemNamingID, autoFolderID,
                    StoreFileInDatabase, relativeStoragePath, userName,
                    fileInformation, itemStoragePath);
            }
        }

        /// <summary>
        /// Owns the connection for one call. The using block disposes it even if the import throws.
        /// </summary>
        public int ImportNewDocument(string connectionString, List<CustomDataEX> customDataValues,
            string documentName, string securityCode, int batchID, int itemNamingID, int autoFolderID,
            bool StoreFileInDatabase, string relativeStoragePath, string userName,
            FileInfo fileInformation, string itemStoragePath)
        {
            using (SqlConnection sqlConnection = new SqlConnection(connectionString))
            {
                return ImportNewDocument(sqlConnection, customDataValues,
                    documentName, securityCode, batchID, itemNamingID, autoFolderID,
                    StoreFileInDatabase, relativeStoragePath, userName,
                    fileInformation, itemStoragePath);
            }
        }

        /// <summary>
        /// Does not dispose the caller's connection. It supplies string.Empty for the security code
        /// and otherwise passes every argument straight through.
        /// </summary>
        public int ImportNewDocument(SqlConnection connection, List<CustomDataEX> customDataValues,
            string documentName, int batchID, int itemNamingID, int autoFolderID,
            bool StoreFileInDatabase, string relativeStoragePath, string userName,
            FileInfo fileInformation, string itemStoragePath)
        {
            return ImportNewDocument(connection, customDataValues, documentName, string.Empty, batchID,
                itemNamingID, autoFolderID, StoreFileInDatabase, relativeStoragePath, userName,
                fileInformation, itemStoragePath);
        }

        /// <summary>
        /// Imports the new document.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="customDataValues">The custom data values.</param>
        /// <param name="documentName">Name of the document.</param>
        /// <param name="securityCode">securityCode.</param>
        /// <param name="batchID">The batch ID.</param>
        /// <param name="itemNamingID">The item naming ID.</param>
        /// <param name="autoFolderID">The auto folder ID.</param>
        /// <param name="storeFileInDatabase">if set to <c>true</c> store file in database.</param>
        /// <param name="relativeStoragePath">The relative storage path.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="fileInformation">The file information.</param>
        /// <param name="itemStoragePath">The item storage path.</param>
        /// <returns>int - document id</returns>
        public int ImportNewDocument(SqlConnection connection, List<CustomDataEX> customDataValues,
            string documentName, string securityCode, int batchID, int itemNamingID, int autoFolderID,
            bool storeFileInDatabase, string relativeStoragePath, string userName,
            FileInfo fileInformation, string itemStoragePath)
        {
            // Passing a null transaction leaves AddNewDocumentEX to decide, through the open
            // helper, whether to open and commit one.
            return ImportNewDocument(connection, null, customDataValues, documentName, securityCode, batchID, itemNamingID,
                autoFolderID, storeFileInDatabase, relativeStoragePath, userName, fileInformation, itemStoragePath);
        }

        /// <summary>
        /// A null customDataValues is accepted, because AddNewDocumentEX skips custom data entirely
        /// in that case.
        /// </summary>
        public int ImportNewDocument(SqlConnection connection, SqlTransaction transaction, 
            List<CustomDataEX> customDataValues, string documentName, string securityCode, int batchID,
            int itemNamingID, int autoFolderID, bool storeFileInDatabase, string relativeStoragePath, string userName,
            FileInfo fileInformation, string itemStoragePath)
        {
            // Only the argument order changes here: batchID moves ahead of securityCode, and
            // custom data goes after autoFolderID.
            return AddNewDocumentEX( connection, transaction,
                documentName, batchID, securityCode,
                itemNamingID, autoFolderID,
                customDataValues, userName, fileInformation,
                storeFileInDatabase, itemStoragePath, relativeStoragePath);            
        }

        /// <summary>
        /// Static, so it can be called without the singleton instance. It creates only the DocInfo
        /// row, with no custom data and no file, in the given transaction or one the helper opens.
        /// </summary>
        public static int ImportNewDocument(SqlConnection connection, SqlTransaction transaction, 
            string documentName, int batchID, string securityCode,
            int itemNamingID, int autofolderID, string userName)
        {
            return AddNewDocumentEX(connection, transaction, documentName, batchID, securityCode, 
                itemNamingID, autofolderID, userName);
        }
        #endregion ImportNewDocument

        #region AddDocument

        /// <summary>
        /// Builds a whole document from a Document object, including its own batch, files, extended
        /// custom data and notes. Returns 0 without touching the database when docInfo is null.
        /// </summary>
        public int AddNewDocument(string connectionString, Document docInfo, string userName)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                return AddNewDocument(connection, null, docInfo, userName);
            }
        }

        /// <summary>
        /// With a caller transaction, the batch opened for the document is also finished inside
        /// that transaction, but nothing is committed here.
        /// </summary>
        public int AddNewDocument(SqlConnection connection, SqlTransaction transaction, Document docInfo, string userName)
        {
            return InsertNewDocument(connection, transaction, docInfo, userName);
        }
        #endregion AddDocument

        #region GetDocumentByID

        /// <summary>
        /// The cast cannot fail for a found record, because GetDocByDocID returns an element of a
        /// List&lt;Document&gt;. A missing ID yields null, and casting null is allowed.
        /// </summary>
        public Document GetDocumentByID(string ConnectionString, int DocumentID)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                return (Document)GetDocByDocID(connection, null, DocumentID);
            }
        }

        /// <summary>
        /// Reads inside the caller's transaction, so rows written earlier in that transaction are
        /// visible to this lookup and its child lookups.
        /// </summary>
        public Document GetDocumentByID(SqlConnection connection, SqlTransaction transaction, int documentID)
        {
            return (Document)GetDocByDocID(connection, transaction, documentID);
        }
        #endregion GetDocumentByID

        #region DeleteDocumentByID
        
        /// <summary>
        /// Deleting the document associated with the requested ID.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="docinfoID">The docinfo ID.</param>
        /// <param name="userName">Name of the user deleting the document.</param>
        public void DeleteDocumentByID(string connectionString, int docinfoID, string userName)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                // A null transaction lets RemoveDocByID open its own, so the history entry and the
                // delete are committed together.
                RemoveDocByID(connection, null, docinfoID, userName);
            }
        }

        /// <summary>
        /// Deletes the document by ID.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        /// <param name="docinfoID">The docinfo ID.</param>
        /// <param name="userName">Name of the user deleting the document.</param>
        public void DeleteDocumentByID(SqlConnection connection, SqlTransaction transaction, int docinfoID,
            string userName)
        {
            // With a caller transaction nothing is committed here. An invalid or unknown ID leaves
            // that transaction untouched instead of rolling it back.
            RemoveDocByID(connection, transaction, docinfoID, userName);
        }
        #endregion DeleteDocumentByID

        #region UpdateDocument
        /// <summary>
        /// Updates data values for a record in the DocInfo table.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="docInfo">The doc info.</param>
        /// <param name="userName">Name of the user.</param>
        public void UpdateDocument(string connectionString, Document docInfo, string userName)
        {
            using (SqlConnection sqlConnection = new SqlConnection(connectionString))
            {
                // The connection is disposed once UpdateDocumentInDB returns. The worker receives
                // a null transaction.
                UpdateDocument(sqlConnection, null, docInfo, userName);
            }
        }

        /// <summary>
        /// Updates data values for a record in the DocInfo table.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        /// <param name="docInfo">The doc info.</param>
        /// <param name="userName">Name of the user.</param>
        public void UpdateDocument(SqlConnection connection, SqlTransaction transaction, Document docInfo, string userName)
        {
            // Delegates straight to UpdateDocumentInDB, which decides whether to open or commit
            // anything.
            UpdateDocumentInDB(connection, transaction, docInfo, userName );
        }
        #endregion UpdateDocument
        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Loads one item type in four steps: run sp_GetWFItemTypeByID, build objects from the rows
        /// (which also fetches groups and templates for each row), commit if this call opened the
        /// transaction, and return the first entry or null.
        /// </summary>
        private static WFItemType GetWFItemTypeByID(SqlConnection connection, SqlTransaction transaction, 
            int wfitemTypeID)
        {
            bool connectionOpenedInTransaction;
            // Connection and transaction are passed by ref so the helper can replace them, and the
            // calls below use the replaced values. connectionOpenedInTransaction records whether
            // this method now owns the commit.
            Platform.Core.SQL.ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection,
                ref transaction, out connectionOpenedInTransaction);
            
            SQLParametersList sqlParameters = new SQLParametersList();
            sqlParameters.AddParameter("@WFItemTypeID", DbType.Int32, wfitemTypeID);
            DataTable table = Platform.Core.SQL.ExecuteSprocs.ExecuteStoredProcedure(connection, transaction,
                "sp_GetWFItemTypeByID", sqlParameters.Parameters);
            List<WFItemType> itemTypes = CreateWFItemTypesFromTable(connection, transaction, table);
            // The commit comes after CreateWFItemTypesFromTable because that method runs its own
            // lookups for each row on this same transaction.
            if (connectionOpenedInTransaction) transaction.Commit();
            // If the procedure returns several rows, only the first is returned; no rows gives
            // null.
            if (itemTypes.Count > 0)
                return itemTypes[0];
            return null;
        }

        /// <summary>
        /// Follows the same open, query, build and commit sequence as the lookup by ID, with no
        /// parameters passed to sp_GetWFItemTypes.
        /// </summary>
        private static List<WFItemType> GetWFItemTypes( SqlConnection connection, SqlTransaction transaction)
        {
            bool connectionOpenedInTransaction;
            Platform.Core.SQL.ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection,
                ref transaction, out connectionOpenedInTransaction);
            
            DataTable table = Platform.Core.SQL.ExecuteSprocs.ExecuteStoredProcedure(connection, transaction,
                "sp_GetWFItemTypes", null);
            // Each row adds two more lookups. For example, five types cost the list query plus ten
            // further calls, all before the commit below.
            List<WFItemType> itemTypes = CreateWFItemTypesFromTable(connection, transaction, table);
            if (connectionOpenedInTransaction) transaction.Commit();
            return itemTypes;
        }

        /// <summary>
        /// Deletes the WF item type by ID.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        /// <param name="wfitemTypeID">The wfitem type ID.</param>
        private static void DeleteWFItemTypeByID(SqlConnection connection, SqlTransaction transaction,
            int wfitemTypeID)
        {
            bool connectionOpenedInTransaction;
            Platform.Core.SQL.ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection,
                ref transaction, out connectionOpenedInTransaction);
            
            SQLParametersList sqlParameters = new SQLParametersList();
            sqlParameters.AddParameter("@WFItemTypeID", DbType.Int32, wfitemTypeID);
            // The scalar result is discarded, so the call matters only for the delete it performs.
            Platform.Core.SQL.ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction,
                "sp_DeleteWFItemType", sqlParameters.Parameters);
            // With a caller-supplied transaction the delete stays pending until the caller
            // commits.
            if (connectionOpenedInTransaction) transaction.Commit();
        }

        /// <summary>
        /// Unlike its siblings, this method never calls the open helper. The caller must pass a
        /// connection, and a transaction if any, that is already usable.
        /// </summary>
        private static List<WFItemType> GetWFItemTypesByWFItemGroupID(SqlConnection connection, SqlTransaction transaction,
            int wfitemGroupID)
        {
            SQLParametersList sqlParameters = new SQLParametersList();
            sqlParameters.AddParameter("@WFItemGroupID", DbType.Int32, wfitemGroupID);
            // Only the group ID is sent, and the returned rows go through the same builder as the
            // other reads.
            DataTable table = Platform.Core.SQL.ExecuteSprocs.ExecuteStoredProcedure(connection, transaction,
                "sp_GetWFItemTypesForItemGroup", sqlParameters.Parameters);
            // Each type built here also gets its own groups and templates loaded, so one group
            // lookup can expand into many further calls.
            List<WFItemType> itemTypes = CreateWFItemTypesFromTable(connection,transaction, table);
            return itemTypes;
        }

        /// <summary>
        /// Imports the new WF item type.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        /// <param name="wfitemType">The wfitem type.</param>
        /// <param name="userName">Name of the user.</param>
        /// <returns></returns>
        private static int ImportNewWFItemType(SqlConnection connection, SqlTransaction transaction, 
            IWFItemType wfitemType, string userName)
        {
            // The transaction is passed by value. A transaction that InsertNewWFItemType opens and
            // commits stays inside that method, and the link calls below still get this method's
            // own transaction argument, which is null on the AddNewWFItemType path.
            int newWFItemTypeID = InsertNewWFItemType(connection, transaction, wfitemType, userName);
            // Null Groups or TaskTemplates simply mean no links are made, and empty collections
            // behave the same way.
            if (wfitemType.Groups != null)
            {
                foreach (WFItemGroup group in wfitemType.Groups)
                {
                    // Each group is linked by its ID alone. The group ID comes first and the new
                    // type ID second.
                    ConnectWFItemGroupToWFItemType(connection, transaction, group.ID, newWFItemTypeID);
                }
            }
            if (wfitemType.TaskTemplates != null)
            {
                foreach (TaskTemplate taskTemplate in wfitemType.TaskTemplates)
                {
                    // Here the type ID comes first and the template ID second, the reverse of the
                    // group call above.
                    ConnectTaskTemplateToWFItemType(connection, transaction, newWFItemTypeID, taskTemplate.ID);
                }
            }
            return newWFItemTypeID;
        }

        /// <summary>
        /// Inserts the new WF item type.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        /// <param name="wfitemTypeToAdd">The wfitem type to add.</param>
        /// <param name="userName">Name of the user.</param>
        /// <returns></returns>
        private static int InsertNewWFItemType(SqlConnection connection, SqlTransaction transaction,
            IWFItemType wfitemTypeToAdd, string userName)
        {
            bool connectionOpenedInTransaction;
            // By-ref arguments let the helper swap in an opened connection and a new transaction.
            // connectionOpenedInTransaction decides the commit further down.
            Platform.Core.SQL.ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection,
                ref transaction, out connectionOpenedInTransaction);
            
            SQLParametersList sqlParameters = new SQLParametersList();
            sqlParameters.AddParameter("@TypeName", DbType.String, wfitemTypeToAdd.TypeName);
            sqlParameters.AddParameter("@DisplayName", DbType.String, wfitemTypeToAdd.DisplayName);
            sqlParameters.AddParameter("@TypeFilterString", DbType.String, wfitemTypeToAdd.TypeFilterString);
            sqlParameters.AddParameter("@Note", DbType.String, wfitemTypeToAdd.Note);
            // DefaultDaysBeforeOverDue is sent as DbType.Int16, while Version is sent as Int32.
            sqlParameters.AddParameter("@DefaultDaysBeforeOverDue", DbType.Int16, wfitemTypeToAdd.DefaultDaysBeforeOverDue);
            sqlParameters.AddParameter("@Version", DbType.Int32, wfitemTypeToAdd.Version);
            // Output parameter that sp_InsertWFItemTypeRow fills with the new row's ID.
            // DBNull.Value is only its starting value.
            sqlParameters.AddParameter("@ID", DbType.Int32, ParameterDirection.Output, DBNull.Value);

            Platform.Core.SQL.ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction,
                 "sp_InsertWFItemTypeRow", sqlParameters.Parameters);
            // The cast to int below requires the procedure to have set @ID. A value still DBNull
            // would make the cast throw after the commit has already happened.
            if (connectionOpenedInTransaction) transaction.Commit();
            return (int)sqlParameters.GetParameterValue("@ID");
        }

        /// <summary>
        /// Modifies the WF item type.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        /// <param name="wfitemTypeID">The wfitem type ID.</param>
        /// <param name="wfitemTypeChanges">The wfitem type changes.</param>
        /// <param name="userName">Name of the user.</param>
        private static void ModifyWFItemType(SqlConnection connection, SqlTransaction transaction, int wfitemTypeID,
            IWFItemType wfitemTypeChanges, string userName)
        {
            bool connectionOpenedInTransaction;
            Platform.Core.SQL.ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection,
                ref transaction, out connectionOpenedInTransaction);
            
            SQLParametersList sqlParameters = new SQLParametersList();
            // @WFItemTypeID selects the row, and the six parameters after it mirror the insert and
            // are sent on every update.
            sqlParameters.AddParameter("@WFItemTypeID", DbType.Int32, wfitemTypeID);
            sqlParameters.AddParameter("@TypeName", DbType.String, wfitemTypeChanges.TypeName);
            sqlParameters.AddParameter("@DisplayName", DbType.String, wfitemTypeChanges.DisplayName);
            sqlParameters.AddParameter("@TypeFilterString", DbType.String, wfitemTypeChanges.TypeFilterString);
            sqlParameters.AddParameter("@Note", DbType.String, wfitemTypeChanges.Note);
            sqlParameters.AddParameter("@DefaultDaysBeforeOverDue", DbType.Int16, wfitemTypeChanges.DefaultDaysBeforeOverDue);
            sqlParameters.AddParameter("@Version", DbType.Int32, wfitemTypeChanges.Version);

            // Nothing is read back from the update, and no output parameter is declared.
            Platform.Core.SQL.ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction,
                "sp_UpdateWFItemTypeRow", sqlParameters.Parameters);
            // When the caller supplied the transaction, the change remains uncommitted until the
            // caller commits.
            if (connectionOpenedInTransaction) transaction.Commit();
        }

        /// <summary>
        /// Neither group link wrapper opens a transaction itself. Both pass the caller's connection
        /// and transaction straight through.
        /// </summary>
        private static void AddWFItemTypeToGroup(SqlConnection connection, SqlTransaction transaction, 
            int wfitemTypeID, int groupID, string userName)
        {
            ConnectWFItemGroupToWFItemType(connection, transaction, groupID, wfitemTypeID);
        }

        private static void RemoveWFItemTypeFromGroup(SqlConnection connection, SqlTransaction transaction,
            int wfitemTypeID, int groupID, string userName)
        {
            // The userName argument is not forwarded, so the group and type IDs are the only
            // values sent.
            DisconnectWFItemGroupFromWFItemType(connection, transaction, wfitemTypeID, groupID);
        }

        /// <summary>
        /// Creates the WFI item types from table.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        /// <param name="table">The table.</param>
        /// <returns></returns>
        private static List<WFItemType> CreateWFItemTypesFromTable(SqlConnection connection, SqlTransaction transaction, DataTable table)
        {
            List<WFItemType> returnWFItemTypeList = new List<WFItemType>();
            foreach (DataRow row in table.Rows)
            {

                // Each row becomes an object first so that its ID can key the group and template
                // lookups that follow.
                WFItemType wfi = new WFItemType(row);
                // These lookups share the connection and transaction, so they see rows written
                // earlier in the same transaction.
                wfi.Groups = GetWFItemGroupsByWFItemTypeID(connection, transaction, wfi.ID);
                wfi.TaskTemplates = GetWFItemTaskTemplatesByWFItemTypeID(connection, transaction, wfi.ID);
                returnWFItemTypeList.Add(wfi);
            }
            // An empty table yields an empty list, never null.
            return returnWFItemTypeList;
        }

        #region InsertDocument
        /// <summary>
        /// Adds the new document.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        /// <param name="documentName">Name of the document.</param>
        /// <param name="batchID">The batch ID.</param>
        /// <param name="customDataColumnNames">The custom data column names.</param>
        /// <param name="customDataValues">The custom data values.</param>
        /// <param name="userName">Name of the user.</param>
        /// <returns></returns>
        private static int AddNewDocument(SqlConnection connection, SqlTransaction transaction, string documentName, 
            int batchID, string securityCode, int itemNamingID, int autoFolderID,
            IList<string> customDataColumnNames, IList<string> customDataValues, 
            string userName, FileInfo fileInformation, bool StoreFileInDatabase, string itemStoragePath,
            string relativeStoragePath)
        {
            bool connectionOpenedInTransaction;
            Platform.Core.SQL.ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection,
                ref transaction, out connectionOpenedInTransaction);

            // The DocInfo row must exist first, because its returned ID is what the custom data
            // and the file link attach to.
            int documentID = InsertDocument(connection, transaction, documentName, batchID, securityCode, itemNamingID, autoFolderID);
            // There is no null check here, unlike the EX path, so how null name or value lists are
            // handled is left to AddCustomDataToDocument.
            AddCustomDataToDocument(connection, transaction, customDataColumnNames, customDataValues, documentID, 
                userName);

            // Without fileInformation, the document is created with no file row and no link.
            if (fileInformation != null)
            {
                // InsertFileInfoRow returns the new file row's ID, which ConnectFileToDocument
                // then pairs with documentID.
                int fileInfoID = InsertFileInfoRow(connection, transaction, fileInformation,
                    StoreFileInDatabase, itemStoragePath,relativeStoragePath, userName);
                ConnectFileToDocument(connection, transaction, fileInfoID, documentID);
            }
            // The commit is reached only after every step above has returned. An exception earlier
            // skips it, and with a caller transaction the decision stays with the caller.
            if (connectionOpenedInTransaction) transaction.Commit();
            return documentID;
        }

        private static int AddNewDocumentEX(SqlConnection connection, SqlTransaction transaction, string documentName,
            int batchID, string securityCode, int itemNamingID, int autoFolderID,
            IEnumerable<CustomDataEX> customDataValues,
            string userName, FileInfo fileInformation, bool storeFileInDatabase, string itemStoragePath,
            string relativeStoragePath)
        {
            bool connectionOpenedInTransaction;
            Platform.Core.SQL.ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection,
                ref transaction, out connectionOpenedInTransaction);

            int documentID = InsertDocument(connection, transaction, documentName, batchID, securityCode, itemNamingID, autoFolderID);
            // A null sequence skips the call entirely. An empty sequence is still passed through.
            if (customDataValues != null)
                AddMultipleCustomDataEXToDocument(connection, transaction, customDataValues, documentID,
                userName);

            // The file row is written after the custom data, and the file link is written last.
            if (fileInformation != null)
            {
                int fileInfoID = InsertFileInfoRow(connection, transaction, fileInformation,
                    storeFileInDatabase, itemStoragePath, relativeStoragePath, userName);
                ConnectFileToDocument(connection, transaction, fileInfoID, documentID);
            }

            // The commit covers the DocInfo row, the custom data and the file link together when
            // this method opened the transaction.
            if (connectionOpenedInTransaction)
                transaction.Commit();
            
            return documentID;
        }
  
   
        /// <summary>
        /// This overload adds no custom data and no file. It inserts only the DocInfo row within
        /// the opened or supplied transaction.
        /// </summary>
        private static int AddNewDocumentEX(SqlConnection connection, SqlTransaction transaction, string documentName,
            int batchID, string securityCode, int itemNamingID, int autoFolderID,
            string userName)
        {
            bool connectionOpenedInTransaction;
            Platform.Core.SQL.ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection,
                ref transaction, out connectionOpenedInTransaction);

            int documentID = InsertDocument(connection, transaction, documentName, batchID, securityCode, itemNamingID, autoFolderID);

            if (connectionOpenedInTransaction)
                transaction.Commit();

            return documentID;
        }
        /// <summary>
        /// Inserts the new document.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        /// <param name="docInfo">The doc info.</param>
        /// <param name="userName">Name of the user.</param>
        /// <returns></returns>
        private static int InsertNewDocument(SqlConnection connection, SqlTransaction transaction, IDocument docInfo, 
            string userName)
        {
            // Returns before the open helper runs, so a null document touches no connection state
            // and no transaction.
            if (docInfo == null) return 0;
            bool connectionOpenedInTransaction;
            Platform.Core.SQL.ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection,
                ref transaction, out connectionOpenedInTransaction);

            // The passcode is the object's hash code as text, so 52468 becomes "52468". The same
            // string is given to FinishBatch below.
            string passcode = docInfo.GetHashCode().ToString();
            // A dedicated batch is started for this document, unlike the ImportNewDocument paths,
            // where the caller supplies batchID.
            int batchID = StartBatch(connection, transaction, userName, passcode);
            int documentID = InsertDocument(connection, transaction, docInfo.DocumentName, batchID, 
                docInfo.SecurityCode,docInfo.ItemNamingInfoID, docInfo.AutoFolderInfoID);
         
            //If there are files, add them to the document
            if (docInfo.Files != null && docInfo.Files.Count > 0)
            {                
                // Database info is read once, before the loop, and its ItemStorageFullPath is used
                // for every file.
                IDBInfo dbInfo = GetDBInfo(connection, transaction);
                foreach (FileInformation file in docInfo.Files)
                {
                    // Recomputed for each file from the local clock as a backslash followed by the
                    // year, month and day in eight digits. Files written across midnight can
                    // therefore get different subfolders.
                    string relativeStoragePath = "\\" +
                        System.DateTime.Now.ToString("yyyyMMdd");
                    // Passing false means files added on this path are never stored in the
                    // database.
                    int fileInfoID = InsertFileInfoRow(connection, transaction, file, false,
                        dbInfo.ItemStorageFullPath, relativeStoragePath, userName);
                    ConnectFileToDocument(connection, transaction, fileInfoID, documentID);
                }
            }          
            // Extended custom data is attached after the files, and a null collection skips this
            // step.
            if (docInfo.CustomDataEXs != null)
            {
                AddMultipleCustomDataEXToDocument(connection, transaction, docInfo.CustomDataEXs, documentID,
                    userName);
            }
            // Notes are added one at a time, each against the new document ID.
            if (docInfo.Notes != null && docInfo.Notes.Count > 0)
            {
                foreach (Note note in docInfo.Notes)
                    AddNoteToDoc(connection, transaction, note, documentID, userName);
            }
            //This is required here because the task observer that created the document
            //wont immediantly commit the transaction, so unless we close the batch
            //it could cause a failure with the web service when it tries to create a new
            //batch before the current one is closed.
            FinishBatch(connection, transaction, batchID, passcode);
            // FinishBatch has already run by this point, so the batch is closed inside whichever
            // transaction is active, whether or not this method commits it.
            if (connectionOpenedInTransaction) transaction.Commit();
            return documentID;
        }

        /// <summary>
        /// Inserts the document.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        /// <param name="documentName">Name of the document.</param>
        /// <param name="batchID">The batch ID.</param>
        /// <param name="securityCode">The security code.</param>
        /// <param name="itemNamingID">The item naming ID.</param>
        /// <param name="autoFolderInfoID">The auto folder info ID.</param>
        /// <returns></returns>
        private static int InsertDocument(SqlConnection connection, SqlTransaction transaction, string documentName, 
            int batchID, string securityCode,int itemNamingID, int autoFolderInfoID)
        {
            // Opens no connection or transaction. Every caller in this file runs the open helper
            // before calling it.
            SQLParametersList sqlParameters = new SQLParametersList();
            sqlParameters.ClearParameters();
            sqlParameters.AddParameter("@DocumentName", DbType.String, documentName);
            sqlParameters.AddParameter("@BatchesID", DbType.Int32, batchID);
            sqlParameters.AddParameter("@SecurityCode", DbType.String, securityCode);
            sqlParameters.AddParameter("@ItemNamingInfoID", DbType.Int32, itemNamingID);
            sqlParameters.AddParameter("@AutoFolderInfoID", DbType.Int32, autoFolderInfoID);
            // @DocInfoID is an output parameter filled by sp_InsertDocInfoRow, and its value
            // becomes the method's result.
            sqlParameters.AddParameter("@DocInfoID", DbType.Int32, ParameterDirection.Output, DBNull.Value); 

            Platform.Core.SQL.ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction,
                "sp_InsertDocInfoRow", sqlParameters.Parameters);

            return (int)sqlParameters.GetParameterValue("@DocInfoID");
        }

        #endregion InsertDocument

        #region DeleteDocument

        /// <summary>
        /// Remove the document by the ID.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        /// <param name="docinfoID">The docinfo ID.</param>
        /// <param name="userName">Name of the user deleting the document.</param>
        private static void RemoveDocByID(SqlConnection connection, SqlTransaction transaction, int docinfoID,
            string userName)
        {
            bool connectionOpenedInTransaction;
            Platform.Core.SQL.ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection,
                ref transaction, out connectionOpenedInTransaction);
            
            // IDs of zero or below are rejected without a query. If this method opened the
            // transaction it rolls it back; otherwise the caller's transaction is left as is.
            if (docinfoID > 0)
            {
                // The document is loaded first so that its ToString text can go into the history
                // entry before the row is deleted.
                IDocument doc = GetDocByDocID(connection, transaction, docinfoID);
                if (doc != null)
                {

                    // string.Format places the document's text into the resource string's first
                    // placeholder.
                    string historyDescription = string.Format(UIStringResources.DocumentDeleted, doc.ToString());
                    // History is written before the delete, and userName is passed for both user
                    // arguments of AddHistoryToDocument.
                    AddHistoryToDocument(connection, transaction, docinfoID, historyDescription,
                        HistoryType.User, userName, userName);
                    // The delete runs in the same transaction as the history entry, so the two
                    // succeed or stay uncommitted together.
                    RemoveDoc(connection, transaction, docinfoID, userName);
                    // The commit happens only after both the history entry and the delete have
                    // returned, and only if this method opened the transaction.
                    if (connectionOpenedInTransaction) transaction.Commit();
                }
                else if (connectionOpenedInTransaction)
                    transaction.Rollback();
            }
            else if (connectionOpenedInTransaction)
            {
                // Nothing has been written at this point, so the rollback only ends the
                // transaction this method opened.
                transaction.Rollback();
            }
        }

        /// <summary>
        /// Removes the doc.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        /// <param name="docinfoID">The docinfo ID.</param>
        /// <param name="userName">Name of the user deleting the document.</param>
        private static void RemoveDoc(SqlConnection connection, SqlTransaction transaction, int docinfoID,
            string userName)
        {
            // Handles no transaction itself. It runs inside whatever RemoveDocByID opened or was
            // given, and records userName as @DeletedBy.
            SQLParametersList sqlParameters = new SQLParametersList();
            sqlParameters.AddParameter("@DocInfoID", DbType.Int32, docinfoID);
            sqlParameters.AddParameter("@DeletedBy", DbType.String, userName);
            Platform.Core.SQL.ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction,
                "sp_DeleteDocument", sqlParameters.Parameters);
        }

        #endregion DeleteDocument

        /// <summary>
        /// Gets the doc by doc ID.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        /// <param name="DocumentID">The document ID.</param>
        /// <returns></returns>
        private static IDocument GetDocByDocID(SqlConnection connection, SqlTransaction transaction,
            int DocumentID)
        {
            bool connectionOpenedInTransaction;
            // The same open-by-ref pattern as the item type reads. When RemoveDocByID calls this
            // method, it passes its own transaction rather than null.
            Platform.Core.SQL.ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection,
                ref transaction, out connectionOpenedInTransaction);
                    
            SQLParametersList sqlParameters = new SQLParametersList();
            sqlParameters.AddParameter("@DocInfoID", DbType.Int32, DocumentID);
            DataTable table = Platform.Core.SQL.ExecuteSprocs.ExecuteStoredProcedure(connection, transaction,
                "sp_GetDocumentByID", sqlParameters.Parameters);
            // All child lookups in CreateDocumentsFromTable run before the commit below, inside
            // the same transaction.
            List<Document> documents = CreateDocumentsFromTable(connection, transaction, table);
            if (connectionOpenedInTransaction) transaction.Commit();
            // If several rows come back, the first document is returned; no rows gives null.
            if (documents.Count > 0)
                return documents[0];
            return null;
        }

        /// <summary>
        /// Creates the documents from table.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        /// <param name="objTable">The obj table.</param>
        /// <returns></returns>
        private static List<Document> CreateDocumentsFromTable(SqlConnection connection, SqlTransaction transaction, 
            DataTable objTable)
        {
            // Each row always costs four lookups (custom data, extended custom data, history and
            // notes). Two more run only when needed: files when HasFile is set and annotations
            // when HasAnnotations is set.
            List<Document> documents = new List<Document>();
            foreach (DataRow row in objTable.Rows)
            {
                // Files and Annotations keep whatever the Document constructor set when their flag
                // is false.
                Document object1 = new Document(row);
                object1.CustomDatas = GetDocumentCustomData(connection, transaction, object1.ID);
                object1.CustomDataEXs = GetDocumentCustomDataEX(connection, transaction, object1.ID);
                object1.History = GetHistory(connection, transaction, object1.ID, CoreObjectItemType.Document);
                object1.Notes = GetNotes(connection, transaction, object1.ID, CoreObjectItemType.Document);
                if (object1.HasFile)
                    object1.Files = GetDocumentFileInfos(connection, transaction, object1.ID);
                if (object1.HasAnnotations)
                    object1.Annotations = GetDocumentAnnotations(connection, transaction, object1.ID);

                // Documents are added in the order of the table's rows.
                documents.Add(object1);
            }
            return documents;
        }
        #endregion Private Methods
    }
}
