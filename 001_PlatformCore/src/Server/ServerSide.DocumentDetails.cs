/*
 * Reads and writes the database rows that hang off a document. These are its two kinds of custom
 * data, annotations, file records, notes and the document row itself. Each is handled by calling
 * named stored procedures through ExecuteSprocs, with parameters built in an SQLParametersList.
 * Most methods take a SqlConnection and SqlTransaction pair, while the public and internal
 * overloads that take a connection string wrap a new connection in a using block and pass a null
 * transaction. Methods that call OpenConnectionAndInitTransaction commit or roll back only when
 * the flag it returns is set, and otherwise leave the transaction as it was.
 * CreateDocumentsFromDataRow is the read path that assembles a full Document, and the note add,
 * edit and remove paths each write a history entry in the same transaction as the note change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Platform.Core;
using Platform.Core.Objects;
using Platform.Core.SQL;
using Platform.Core.UIResources;

namespace Platform.Core.Server
{
    /// <summary>
    /// SQL querys and queries.
    /// </summary>
    public partial class ServerSide : Singleton<ServerSide>
    {
        #region Annotations

        /// <summary>
        /// Runs sp_GetAnnotationsForDocument on the given connection and transaction and maps each
        /// returned row to an Annotation, in the order the procedure returns them. No rows gives an
        /// empty list, not null. Called from CreateDocumentsFromDataRow only when the document
        /// reports annotations.
        /// </summary>
        private static List<Annotation> GetDocumentAnnotations(SqlConnection connection, SqlTransaction transaction, int DocInfoID)
        {
            var sqlparameters = new SQLParametersList();
            sqlparameters.AddParameter("@DocInfoID", DbType.String, DocInfoID);
            var annoRows = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetAnnotationsForDocument", sqlparameters.Parameters);
            var result = new List<Annotation>();
            foreach (DataRow row in annoRows.Rows)
            {
                result.Add(new Annotation(row));
            }
            return result;
        }

        #endregion

        #region FileInfo

        /// <summary>
        /// Fetches the document's file records with sp_GetFileInfosForDocument and leaves the
        /// row-to-object mapping to CreateFilesInfosFromTable, so any change in the returned
        /// columns has to be matched there.
        /// </summary>
        private static List<FileInformation> GetDocumentFileInfos(SqlConnection connection, SqlTransaction transaction, int DocInfoID)
        {
            var sqlparameters = new SQLParametersList();
            sqlparameters.AddParameter("@DocInfoID", DbType.String, DocInfoID);
            var files = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetFileInfosForDocument", sqlparameters.Parameters);
            return CreateFilesInfosFromTable(files);
        }

        #endregion

        #region GetDocumentCustomDataEX

        /// <summary>
        /// Same shape as the file query: sp_GetDocumentCustomDataEX returns the typed custom data
        /// rows and CreateCustomDataEXsFromTable turns the table into CustomDataEX objects.
        /// </summary>
        private static List<CustomDataEX> GetDocumentCustomDataEX(SqlConnection connection, SqlTransaction transaction, int DocInfoID)
        {
            var sqlparameters = new SQLParametersList();
            sqlparameters.AddParameter("@DocInfoID", DbType.String, DocInfoID);
            var docInfoRows = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetDocumentCustomDataEX", sqlparameters.Parameters);

            return CreateCustomDataEXsFromTable(docInfoRows);
        }

        #endregion

        #region GetDocumentCustomData

        /// <summary>
        /// Retrieves the custom data from a certain document.
        /// </summary>
        /// <param name="connection">A open connection to database.</param>
        /// <param name="transaction">A processing transaction.</param>
        /// <param name="DocInfoID">Document ID</param>
        /// <returns>List of custom data objects.</returns>
        private static List<CustomData> GetDocumentCustomData(SqlConnection connection, SqlTransaction transaction, int DocInfoID)
        {
            // Two-level read: the first procedure returns one row per custom data set attached to
            // the document, and for each of those a second procedure returns the values keyed by
            // CustomDataID. A document with three sets therefore costs four procedure calls.
            var customDataList = new List<CustomData>();
            var sqlparameters = new SQLParametersList();

            sqlparameters.AddParameter("@DocInfoID", DbType.String, DocInfoID);
            var docInfoRows = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetDocumentCustomDataInfo", sqlparameters.Parameters);
            foreach (DataRow docInfoRow in docInfoRows.Rows)
            {
                var customDataRow = new CustomData(docInfoRow);
                // The one parameter list is reused, so it must be cleared before each inner query;
                // otherwise the outer @DocInfoID, or the previous set's @CustomDataID, would still
                // be in it.
                sqlparameters.ClearParameters();

                sqlparameters.AddParameter("@CustomDataID", DbType.Int32, customDataRow.CustomDataID);
                var customDataRows = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetDocumentCustomData", sqlparameters.Parameters);
                
                // Every cell of every returned row becomes one name/value pair, with the column
                // name as key and the cell's ToString() as value, so a DBNull cell yields an empty
                // string. For example, columns Address and City with a row Street_1, London add
                // (Address, Street_1) and (City, London). If several rows come back, their pairs
                // are appended one after another to the same collection, repeating the keys.
                foreach (DataRow customDataKeyRow in customDataRows.Rows)
                    for (int i = 0; i < customDataRows.Columns.Count; i++)
                    {
                        var customDataKeyColumn = customDataRows.Columns[i];
                        var customDataHeaders = new KeyValuePair<string, string>(customDataKeyColumn.ColumnName, customDataKeyRow[i].ToString());
                        customDataRow.DataCollection.Add(customDataHeaders);
                    }

                customDataList.Add(customDataRow);
            }

            return customDataList;
        }

        #endregion

        #region AddCustomData

        /// <summary>
        /// Adds a list of custom data EX values to a document.
        /// </summary>
        /// <param name="connection">Connection object</param>
        /// <param name="transaction">Transaction in which the query is grouped.</param>
        /// <param name="customDataValues">CustomData objects to insert.</param>
        /// <param name="docInfoID">Document ID.</param>
        private static void AddMultipleCustomDataEXToDocument(SqlConnection connection, SqlTransaction transaction, IEnumerable<CustomDataEX> customDataValues, int docInfoID, string Username)
        {
            // Each value goes through ConnectCustomDataEXToDocument with the same connection and
            // transaction. The returned IDs are discarded, and values with an empty Value are
            // skipped there, so fewer rows may be inserted than items passed in.
            foreach (var data in customDataValues)
            {
                ConnectCustomDataEXToDocument(connection, transaction, data, docInfoID, Username);
            }
        }

        /// <summary>
        /// Adds a custom data EX value to a document.
        /// </summary>
        /// <param name="connection">Connection object</param>
        /// <param name="transaction">Transaction in which the query is grouped.</param>
        /// <param name="dataEX">CustomData object to insert.</param>
        /// <param name="docInfoID">Document ID.</param>
        private static int ConnectCustomDataEXToDocument(SqlConnection connection, SqlTransaction transaction, CustomDataEX dataEX, int docInfoID, string Username)
        {
            bool isourconnection;
            // The flag set here decides whether this method commits at the end. Both return paths
            // below check it, so the transaction that may be set through the ref parameters is
            // committed here only when the flag is set.
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out isourconnection);

            var parameters = new SQLParametersList();
            // A null or empty Value inserts nothing; the method then commits if the flag is set
            // and returns 0.
            if (!string.IsNullOrEmpty(dataEX.Value))
            {
                parameters.ClearParameters();
                // The same value is sent in five typed forms. The string form always goes in, and
                // the numeric and date forms are each read back through GetValue<T>.
                parameters.AddParameter("CustomDataColumnID", DbType.Int32, dataEX.ColumnID);
                parameters.AddParameter("ValueString", DbType.String, dataEX.GetValue<string>());

                // dont overflow database with empty rows at CDEX_CUSTOMDATADATA
                int valueInt = dataEX.GetValue<int>();
                // A zero from GetValue<int>() is sent as DBNull rather than 0. A value that really
                // is 0 is therefore stored without its integer form and reads back like a value
                // that had none; the long and double forms below follow the same rule.
                if (valueInt == 0) parameters.AddParameter("ValueInt", DbType.Int32, DBNull.Value);
                else parameters.AddParameter("ValueInt", DbType.Int32, dataEX.GetValue<int>());

                // dont overflow database with empty rows at CDEX_CUSTOMDATADATA
                long valueLong = dataEX.GetValue<long>();
                if (valueLong == 0) parameters.AddParameter("ValueLong", DbType.Int64, DBNull.Value);
                else parameters.AddParameter("ValueLong", DbType.Int64, dataEX.GetValue<long>());

                // dont overflow database with empty rows at CDEX_CUSTOMDATADATA
                double valueDouble = dataEX.GetValue<double>();
                if (valueDouble == 0) parameters.AddParameter("ValueDouble", DbType.Double, DBNull.Value);
                else parameters.AddParameter("ValueDouble", DbType.Double, dataEX.GetValue<double>());

                // dont overflow database with empty rows at CDEX_CUSTOMDATADATA
                DateTime valueDate = dataEX.GetValue<DateTime>();
                // DateTime.MinValue plays the role zero plays for the numbers: it is treated as no
                // date and sent as DBNull, while any other date is passed through unchanged.
                if (valueDate == DateTime.MinValue) parameters.AddParameter("ValueDate", DbType.DateTime, DBNull.Value);
                else parameters.AddParameter("ValueDate", DbType.DateTime, valueDate);

                // Output parameter: sp_InsertCustomDataEXRow has to assign CustomDataEXID, because
                // the int cast after the call would throw if the value were still DBNull.
                parameters.AddParameter("CustomDataEXID", DbType.Int32, ParameterDirection.Output, DBNull.Value);
                ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_InsertCustomDataEXRow", parameters.Parameters);
                int customDataEXID = (int)parameters.GetParameterValue("CustomDataEXID");

                // Clearing here drops the value parameters before the link row is written; the
                // second procedure only receives the new CustomDataEXID, the document, the user
                // and a fixed version.
                parameters.ClearParameters();
                parameters.AddParameter("CustomDataEXID", DbType.Int32, customDataEXID);
                parameters.AddParameter("DocInfoID", DbType.Int32, docInfoID);
                // New links are always written as version 1 here, whatever version the document
                // itself is at.
                parameters.AddParameter("Version", DbType.Int32, 1);
                parameters.AddParameter("Username", DbType.String, Username);
                // The link row's own ID comes back in this output parameter but is never read; the
                // method returns the value-row ID instead.
                parameters.AddParameter("ID", DbType.Int32, ParameterDirection.Output, DBNull.Value);
                ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_InsertDocInfoXCustomDataEXRow", parameters.Parameters);

                if (isourconnection)
                    transaction.Commit();

                return customDataEXID;
            }

            if (isourconnection)
                transaction.Commit();

            return 0;
        }

        /// <summary>
        /// Adds a list of custom data relations to a document. The order of the names must be the same as the values.
        /// </summary>
        /// <param name="connection">Connection object</param>
        /// <param name="transaction">Transaction in which the query is grouped.</param>
        /// <param name="customDataColumnNames">List of custom data pointers to insert. The order of the names is crutial to the result! 
        /// Custom Data Names set via custom data parameter: "Address", "City". And for values: "Street_1", "London". This leads to correct sets. </param>
        /// <param name="customDataValues">The actual value data to insert.</param>
        /// <param name="intDocInfoID">Document ID.</param>
        private static void AddCustomDataToDocument(SqlConnection connection, SqlTransaction transaction, IList<string> customDataColumnNames, IList<string> customDataValues, int intDocInfoID, string userName)
        {
            var sqlparameters = new SQLParametersList();
            // The number of names bounds both loops. customDataValues must hold at least as many
            // items as customDataColumnNames, or the indexer throws; any extra values are ignored.
            // With an empty name list both strings stay empty and the procedures are still called.
            int length = customDataColumnNames.Count;
            string columnNames = string.Empty, values = string.Empty;
            for (int i = 0; i < length; i++)
            {
                // Names are joined with commas and no spaces, so Address and City become
                // "Address,City".
                columnNames += customDataColumnNames[i];
                if (i < length - 1) columnNames += ",";
            }

            // The values are joined by the unit separator (char 31), which text data does not hold, so that a
            // value may contain commas; sp_InsertCustomDataRow splits them by the same character.
            for (int i = 0; i < length; i++)
            {
                // An empty value is replaced by two single quotes so its slot is not blank;
                // Street_1 and an empty City join to Street_1, the unit separator, then ''. A null
                // item is not equal to string.Empty and, when concatenated, appends nothing, so
                // its slot stays blank.
                values += customDataValues[i] == string.Empty ? "''" : customDataValues[i];
                if (i < length - 1) values += "\u001F";
            }

            sqlparameters.ClearParameters();
            sqlparameters.AddParameter("ColumnNames", DbType.String, columnNames);
            sqlparameters.AddParameter("ColumnValues", DbType.String, values);
            sqlparameters.AddParameter("CustomDataID", DbType.Int32, ParameterDirection.Output, DBNull.Value);
            // sp_InsertCustomDataRow hands back the new row's key through the CustomDataID output
            // parameter, which is then used to link that row to the document.
            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_InsertCustomDataRow", sqlparameters.Parameters);
            int CustomDataID = (int)sqlparameters.GetParameterValue("CustomDataID");

            // This method neither opens nor commits anything itself. It relies entirely on the
            // connection and transaction it is given, unlike ConnectCustomDataEXToDocument.
            sqlparameters.ClearParameters();
            sqlparameters.AddParameter("CustomDataID", DbType.Int32, CustomDataID);
            sqlparameters.AddParameter("DocInfoID", DbType.Int32, intDocInfoID);
            sqlparameters.AddParameter("Version", DbType.Int32, 1);
            sqlparameters.AddParameter("Username", DbType.String, userName);
            sqlparameters.AddParameter("ID", DbType.Int32, ParameterDirection.Output, DBNull.Value);
            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_InsertDocInfoXCustomDataRow", sqlparameters.Parameters);
        }

        #endregion

        #region UpdateDocument

        /// <summary>
        /// Writes the note in two steps within the given transaction. First sp_InsertNoteRow
        /// creates the note and hands back its ID, then sp_InsertDocInfoXNoteRow links it to the
        /// document. The note ID is returned, and the link row's output ID is not read. This
        /// overload is told apart from the public AddNoteToDocument by its parameter order, with
        /// the document ID before the note, and it opens and commits nothing itself.
        /// </summary>
        private static int AddNoteToDocument(SqlConnection connection, SqlTransaction transaction, int docInfoID, string userName, Platform.Core.Objects.INote note)
        {
            var sqlparameters = new SQLParametersList();
            sqlparameters.AddParameter("CreatedBy", DbType.String, userName);
            sqlparameters.AddParameter("NoteText", DbType.String, note.NoteText);
            sqlparameters.AddParameter("ID", DbType.Int32, ParameterDirection.Output, DBNull.Value);
            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_InsertNoteRow", sqlparameters.Parameters);
            int NoteID = (int)sqlparameters.GetParameterValue("ID");

            sqlparameters.ClearParameters();
            sqlparameters.AddParameter("DocInfoID", DbType.Int32, docInfoID);
            sqlparameters.AddParameter("NoteID", DbType.Int32, NoteID);
            sqlparameters.AddParameter("ID", DbType.Int32, ParameterDirection.Output, DBNull.Value);
            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_InsertDocInfoXNoteRow", sqlparameters.Parameters);
            return NoteID;
        }

        private static void UpdateDocumentInDB(SqlConnection connection, SqlTransaction transaction, Platform.Core.Objects.IDocument docInfo, string userName)
        {
            // IDs of zero or below return before any connection or transaction is set up, so a
            // document without a stored ID is left untouched with no error.
            if (docInfo.ID <= 0) return;
            bool isOurConnection;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out isOurConnection);
            var sqlparameters = new SQLParametersList();
            // Every editable column is sent at once, so the procedure receives the whole current
            // state of docInfo rather than only changed fields. Version is passed as the object
            // holds it and is not raised here.
            sqlparameters.AddParameter("@DocInfoID", DbType.Int32, docInfo.ID);
            sqlparameters.AddParameter("@Note", DbType.String, docInfo.Note);
            sqlparameters.AddParameter("@DocumentName", DbType.String, docInfo.DocumentName);
            sqlparameters.AddParameter("@ShowAnnotations", DbType.Boolean, docInfo.ShowAnnotations);
            sqlparameters.AddParameter("@ModifiedBy", DbType.String, userName);
            sqlparameters.AddParameter("@Enabled", DbType.Boolean, docInfo.Enabled);
            sqlparameters.AddParameter("@SecurityCode", DbType.String, docInfo.SecurityCode);
            sqlparameters.AddParameter("@ItemNamingInfoID", DbType.Int32, docInfo.ItemNamingInfoID);
            sqlparameters.AddParameter("@AutoFolderInfoID", DbType.Int32, docInfo.AutoFolderInfoID);
            sqlparameters.AddParameter("@Version", DbType.Int32, docInfo.Version);
            
            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_UpdateDocInfoRow", sqlparameters.Parameters);
            if (isOurConnection) transaction.Commit();
        }

        #endregion

        /// <summary>
        /// Convenience overload: the new connection is disposed when the call returns, and a null
        /// transaction is passed to the inner overload. The DataTable it returns stays usable after
        /// disposal because it holds its rows in memory.
        /// </summary>
        internal static DataTable GetDocumentsByBatchID(string connectionString, int batchID)
        {
            using (var connection = new SqlConnection(connectionString))
                return GetDocumentsByBatchID(connection, null, batchID);
        }

        internal static DataTable GetDocumentsByBatchID(SqlConnection connection, SqlTransaction transaction, int batchID)
        {
            bool isourconnection;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out isourconnection);
            var sqlparameters = new SQLParametersList();
            sqlparameters.AddParameter("@BatchID", DbType.Int32, batchID);
            var result = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetDocumentsByBatchID", sqlparameters.Parameters);
            // Even this read-only query commits when the flag is set, which ends the transaction
            // set up above.
            if (isourconnection) transaction.Commit();
            return result;
        }

        /// <summary>
        /// Connection-string form of the row-to-document builder; the connection lives only for
        /// this one call and the inner overload receives a null transaction.
        /// </summary>
        internal static Document CreateDocumentsFromDataRow(string connectionString, DataRow row)
        {
            using(var connection = new SqlConnection(connectionString))
                return CreateDocumentsFromDataRow(connection, null, row);
        }

        internal static Document CreateDocumentsFromDataRow(SqlConnection connection, SqlTransaction transaction, DataRow row)
        {
            bool isourconnection;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out isourconnection);

            // Builds the Document from the row, then fills its related collections using the row's
            // ID, all on the same connection and transaction so every load runs within one
            // transaction.
            var document = new Document(row);
            document.CustomDatas = GetDocumentCustomData(connection, transaction, document.ID);
            document.CustomDataEXs = GetDocumentCustomDataEX(connection, transaction, document.ID);

            document.History = GetHistory(connection, transaction, document.ID, CoreObjectItemType.Document);
            document.Notes = GetNotes(connection, transaction, document.ID, CoreObjectItemType.Document);
            // Files and annotations are loaded only when the document's HasFile and HasAnnotations
            // flags are set. Otherwise those properties keep whatever the Document constructor
            // gave them, and the two queries are skipped.
            if (document.HasFile)
                document.Files = GetDocumentFileInfos(connection, transaction, document.ID);
            if (document.HasAnnotations)
                document.Annotations = GetDocumentAnnotations(connection, transaction, document.ID);
            if (isourconnection) transaction.Commit();

            return document;
        }

        #region Notes

        /// <summary>
        /// This a Workaround to import note from external sources as there is currently no default way to import
        /// notes coming from external source (such as eFiling exchange and Governmental organizations).
        /// </summary>
        public static int ImportNote(SqlConnection connection, SqlTransaction transaction, int ID, CoreObjectItemType ItemType, DateTime dateCreated, string noteText, string userName)
        {
            // Dispatches on item type. Only documents and workflow items are handled; any other
            // type returns -1 without touching the database. Unlike AddNoteToDoc, the creation
            // date comes from the caller and no history entry is written.
            if (ItemType == CoreObjectItemType.Document)
                return ImportNoteToDoc(connection, transaction, dateCreated, ID, noteText, userName);
            else if (ItemType == CoreObjectItemType.WFItem)
                return ImportNoteToWorkflowItem(connection, transaction, dateCreated, ID, noteText, userName);
            else
                return -1;
        }

        /// <summary>
        /// Connection-string wrappers: each opens a fresh connection for a single call and hands a
        /// null transaction to the matching overload below.
        /// </summary>
        public int AddNoteToDocument(string ConnectionString, Note note, int docInfoID, string userName)
        {
            using (var connection = new SqlConnection(ConnectionString))
                return AddNoteToDocument(connection, null, note, docInfoID, userName);
        }

        public int AddNoteToWFItem(string ConnectionString, Note note, int wfItemID, string userName)
        {
            using (var connection = new SqlConnection(ConnectionString))
                return AddNoteToWFItem(connection, null, note, wfItemID, userName);
        }

        public void RemoveNote(string ConnectionString, Note note, string userName)
        {
            using (var connection = new SqlConnection(ConnectionString))
                RemoveNote(connection, null, note, userName);
        }

        public void ModifyNote(string ConnectionString, Note note, string newNoteText, string userName)
        {
            using (var connection = new SqlConnection(ConnectionString))
                ModifyNote(connection, null, note, newNoteText, userName);
        }

        /// <summary>
        /// Entry points with an explicit connection and transaction; each forwards unchanged to the
        /// private worker that writes the history entry and the note change.
        /// </summary>
        public int AddNoteToDocument(SqlConnection Connection, SqlTransaction transaction, Note note, int docInfoID, string userName)
        {
            return AddNoteToDoc(Connection, transaction, note, docInfoID, userName);
        }

        public int AddNoteToWFItem(SqlConnection Connection, SqlTransaction transaction, Note note, int wfItemID, string userName)
        {
            return AddNoteToWorkflowItem(Connection, transaction, note, wfItemID, userName);
        }

        public void RemoveNote(SqlConnection Connection, SqlTransaction transaction, Note note, string userName)
        {
            RemoveNoteObject(Connection, transaction, note, userName);
        }

        public void ModifyNote(SqlConnection Connection, SqlTransaction transaction, Note note, string newNoteText, string userName)
        {
            EditNote(Connection, transaction, note, newNoteText, userName);
        }

        #endregion

        #region GetNotes

        private static List<Note> GetNotes(SqlConnection connection, SqlTransaction transaction, int ID, CoreObjectItemType ItemType)
        {
            var notesRows = new List<Note>();
            var sqlparameters = new SQLParametersList();
            DataTable result = new DataTable();
            // Chooses the procedure and ID parameter by item type. For any other type the empty
            // DataTable created above is kept, so the result is an empty list.
            if (ItemType == CoreObjectItemType.Document)
            {
                sqlparameters.AddParameter("@DocInfoID", DbType.Int32, ID);
                result = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetNotesForDocument", sqlparameters.Parameters);
            }
            else if(ItemType == CoreObjectItemType.WFItem)
            {
                sqlparameters.AddParameter("@WFItemInfoID", DbType.Int32, ID);
                result = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetNotesForWFItem", sqlparameters.Parameters);
            }
            foreach (DataRow row in result.Rows)
            {
                notesRows.Add(new Note(row));
            }

            return notesRows;
        }

        private static List<INote> GetNotes(string connectionString, int ID, CoreObjectItemType ItemType)
        {
            var notesRows = new List<INote>();
            var sqlparameters = new SQLParametersList();
            DataTable result = new DataTable();
            // Same selection as the overload above, but each query runs through the
            // connection-string form of ExecuteStoredProcedure. It needs no connection or
            // transaction from the caller, and the list is typed as INote.
            if (ItemType == CoreObjectItemType.Document)
            {
                sqlparameters.AddParameter("@DocInfoID", DbType.Int32, ID);
                result = ExecuteSprocs.ExecuteStoredProcedure(connectionString, "sp_GetNotesForDocument", sqlparameters.Parameters);
            }
            else if (ItemType == CoreObjectItemType.WFItem)
            {
                sqlparameters.AddParameter("@WFItemInfoID", DbType.Int32, ID);
                result = ExecuteSprocs.ExecuteStoredProcedure(connectionString, "sp_GetNotesForWFItem", sqlparameters.Parameters);
            }
            foreach (DataRow row in result.Rows)
            {
                notesRows.Add(new Note(row));
            }

            return notesRows;
        }

        #endregion

        #region AddNote

        private static int AddNoteToDoc(SqlConnection connection, SqlTransaction transaction, INote note, int docInfoID, string userName)
        {
            bool isourconnection;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out isourconnection);
            // Empty text is rejected after the transaction is set up. The transaction is rolled
            // back if the flag is set, -1 is returned, and nothing is written.
            if(note.NoteText == string.Empty)
            {
                if (isourconnection) transaction.Rollback();
                return -1;
            }

            var message = string.Format(UIStringResources.NoteAdded);
            // The history entry is written before the note and in the same transaction. If the
            // note insert throws, the commit below is not reached, so the history entry stays
            // uncommitted too.
            AddHistoryToDocument(connection, transaction, docInfoID, message, HistoryType.User, userName, userName);

            // Resolves to the private static overload above, because the document ID comes before
            // the note.
            var noteID = AddNoteToDocument(connection, transaction, docInfoID, userName, note);
            if (isourconnection) transaction.Commit();
            return noteID;
        }

        private static int AddNoteToWorkflowItem(SqlConnection connection, SqlTransaction transaction, INote note, int wfItemID, string userName)
        {
            bool isourconnection;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out isourconnection);  
            // Workflow-item mirror of AddNoteToDoc, with the empty-text check written the other
            // way round. It writes history first, then the note, and commits if the flag is set;
            // empty text rolls back and returns -1.
            if (note.NoteText != string.Empty)
            {
                var message = string.Format(UIStringResources.NoteAdded);
                AddHistoryToWFItem(connection, transaction, wfItemID, message, HistoryType.User, userName, userName);

                var noteID = AddNoteToWFItem(connection, transaction, wfItemID, userName, note);
                if (isourconnection) transaction.Commit();
                return noteID;
            }
            else
            {
                if (isourconnection) transaction.Rollback();
                return -1;
            }
        }

        #endregion

        #region ImportNote

        /// <summary>
        /// Writes the note and its document link in one procedure call, passing the caller's
        /// creation date. The new note ID comes back through the ID output parameter.
        /// </summary>
        private static int ImportNoteToDoc(SqlConnection connection, SqlTransaction transaction, DateTime dateCreated, int docInfoID, string noteText, string userName)
        {
            bool isourconnection;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out isourconnection);
            var sqlparameters = new SQLParametersList();
            sqlparameters.AddParameter("DocInfoID", DbType.Int32, docInfoID);
            sqlparameters.AddParameter("CreatedBy", DbType.String, userName);
            sqlparameters.AddParameter("NoteText", DbType.String, noteText);
            sqlparameters.AddParameter("DateCreated", DbType.DateTime, dateCreated);
            sqlparameters.AddParameter("ID", DbType.Int32, ParameterDirection.Output, DBNull.Value);
            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_ImportNoteToDocInfo", sqlparameters.Parameters);
            int noteid = (int)sqlparameters.GetParameterValue("ID");
            if (isourconnection) transaction.Commit();
            return noteid;
        }

        /// <summary>
        /// Workflow counterpart of ImportNoteToDoc, keyed by WFItemInfoID instead of DocInfoID.
        /// </summary>
        private static int ImportNoteToWorkflowItem(SqlConnection connection, SqlTransaction transaction, DateTime dateCreated, int wfitemInfoID, string noteText, string userName)
        {
            bool isourconnection;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out isourconnection);
            var sqlparameters = new SQLParametersList();
            sqlparameters.AddParameter("WFItemInfoID", DbType.Int32, wfitemInfoID);
            sqlparameters.AddParameter("CreatedBy", DbType.String, userName);
            sqlparameters.AddParameter("NoteText", DbType.String, noteText);
            sqlparameters.AddParameter("DateCreated", DbType.DateTime, dateCreated);
            sqlparameters.AddParameter("ID", DbType.Int32, ParameterDirection.Output, DBNull.Value);
            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_ImportNoteToWFItemInfo", sqlparameters.Parameters);
            int noteid = (int)sqlparameters.GetParameterValue("ID");
            if (isourconnection) transaction.Commit();
            return noteid;
        }

        #endregion

        #region EditNote

        private static void EditNote(SqlConnection Connection, SqlTransaction transaction, INote note, string newNoteText, string userName)
        {
            bool isourconnection;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref Connection, ref transaction, out isourconnection);
            // Only notes with an ID above zero and non-empty new text are changed. Otherwise the
            // transaction is rolled back when the flag is set, and nothing is written.
            if (note.ID > 0 && newNoteText!= string.Empty)
            {
                // The note does not carry its owner, so it is looked up: first as a document, and
                // if that gives 0, as a workflow item. If both give 0, no history is written but
                // the note text is still updated.
                int docInfoID = GetDocumentIDByNoteID(Connection, transaction, note.ID);
                // The history text holds the old and the new note text, each set off by line
                // breaks, filled into the NoteChanged resource format.
                var message = string.Format(UIStringResources.NoteChanged, Environment.NewLine + note.NoteText + Environment.NewLine, Environment.NewLine + newNoteText);
                if (docInfoID != 0)
                {
                    AddHistoryToDocument(Connection, transaction, docInfoID, message, HistoryType.User, userName, userName);
                }
                else
                {
                    int wfitemInfoID = GetWFItemIDByNoteID(Connection, transaction, note.ID);
                    if (wfitemInfoID != 0) AddHistoryToWFItem(Connection, transaction, wfitemInfoID, message, HistoryType.User, userName, userName);
                }

                // The update runs after the history entry and receives the same connection and
                // transaction.
                UpdateNoteRow(Connection, transaction, note.ID, newNoteText, userName);
                if (isourconnection) transaction.Commit();
            }
            else
            {
                if (isourconnection) transaction.Rollback();
            }
        }

        private static void RemoveNoteObject(SqlConnection Connection, SqlTransaction transaction, INote note, string userName)
        {
            bool isourconnection;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref Connection, ref transaction, out isourconnection);
            // Same flow as EditNote, but for removal. It looks up the owning document or workflow
            // item, records the removed text in that owner's history, then deletes the row. A note
            // without a positive ID only causes a rollback when the flag is set.
            if (note.ID > 0)
            {
                int docInfoID = GetDocumentIDByNoteID(Connection, transaction, note.ID);
                var message = string.Format(UIStringResources.NoteRemoved, Environment.NewLine + note.NoteText);
                if (docInfoID != 0)
                {
                    AddHistoryToDocument(Connection, transaction, docInfoID, message, HistoryType.User, userName, userName);
                }
                else
                {
                    int wfitemInfoID = GetWFItemIDByNoteID(Connection, transaction, note.ID);
                    if (wfitemInfoID != 0)
                    {
                        AddHistoryToWFItem(Connection, transaction, wfitemInfoID, message, HistoryType.User, userName, userName);
                    }
                }

                DeleteNoteRow(Connection, transaction, note, userName);
                if (isourconnection) transaction.Commit();
            }
            else
            {
                if (isourconnection) transaction.Rollback();
            }
        }

        /// <summary>
        /// Runs sp_EditNote with the new text and the modifying user. When called with no
        /// transaction of its own, it commits only if the flag says it set one up.
        /// </summary>
        private static void UpdateNoteRow(SqlConnection Connection, SqlTransaction transaction, int id, string newNoteText, string userName)
        {
            bool isourconnection;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref Connection, ref transaction, out isourconnection);
            var sqlparameters = new SQLParametersList();
            sqlparameters.AddParameter("@ID", DbType.Int32, id);
            sqlparameters.AddParameter("@ModifiedBy", DbType.String, userName);
            sqlparameters.AddParameter("@NoteText", DbType.String, newNoteText);
            ExecuteSprocs.ExecuteStoredProcedureScalar(Connection, transaction, "sp_EditNote", sqlparameters.Parameters);
            if (isourconnection) transaction.Commit();
        }

        /// <summary>
        /// Deletes by note ID only, recording who deleted it; the rest of the note object is not
        /// sent.
        /// </summary>
        private static void DeleteNoteRow(SqlConnection Connection, SqlTransaction transaction, INote note, string userName)
        {
            bool isourconnection;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref Connection, ref transaction, out isourconnection);
            var sqlparameters = new SQLParametersList();
            sqlparameters.AddParameter("@ID", DbType.Int32, note.ID);
            sqlparameters.AddParameter("@DeletedBy", DbType.String, userName);
            ExecuteSprocs.ExecuteStoredProcedureScalar(Connection, transaction, "sp_DeleteNote", sqlparameters.Parameters);
            if (isourconnection) transaction.Commit();
        }

        #endregion

        #region utils

        private static int GetDocumentIDByNoteID(SqlConnection Connection, SqlTransaction transaction, int noteID)
        {
            bool isourconnection;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref Connection, ref transaction, out isourconnection);
            // Any exception inside the try, including a failed cast of the output value, becomes
            // 0, which EditNote and RemoveNoteObject read as no owning document.
            try
            {
                var sqlparameters = new SQLParametersList();
                sqlparameters.ClearParameters();
                sqlparameters.AddParameter("@NoteID", DbType.Int32, noteID);
                // Output parameter seeded with 0; the value read after the call is whatever the
                // procedure leaves in it.
                sqlparameters.AddParameter("@DocInfoID", DbType.Int32, ParameterDirection.Output, 0);
                ExecuteSprocs.ExecuteStoredProcedure(Connection, transaction, "sp_GetDocumentIDByNoteID", sqlparameters.Parameters);
                if (isourconnection) transaction.Commit();
                return (int)sqlparameters.GetParameterValue("@DocInfoID");
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Workflow twin of GetDocumentIDByNoteID: 0 again means either no owner was found or an
        /// exception occurred.
        /// </summary>
        private static int GetWFItemIDByNoteID(SqlConnection Connection, SqlTransaction transaction, int noteID)
        {
            bool isourconnection;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref Connection, ref transaction, out isourconnection);
            try
            {
                var sqlparameters = new SQLParametersList();
                sqlparameters.ClearParameters();
                sqlparameters.AddParameter("@NoteID", DbType.Int32, noteID);
                sqlparameters.AddParameter("@WFItemInfoID", DbType.Int32, ParameterDirection.Output, 0);
                ExecuteSprocs.ExecuteStoredProcedure(Connection, transaction, "sp_GetWFItemIDByNoteID", sqlparameters.Parameters);
                if (isourconnection) transaction.Commit();
                return (int)sqlparameters.GetParameterValue("@WFItemInfoID");
            }
            catch (Exception)
            {
                return 0;
            }
        }

        #endregion

        #region Queries

        /// <summary>
        /// Wrappers that open a connection for one query and pass a null transaction. Matching by
        /// name and likeness, or by column ID for the EX variant, is done in the overloads they
        /// call.
        /// </summary>
        public QueryResult QueryAllByCustomData(string ConnectionString, string name, string value, QueryLikeness operand)
        {
            using (var connection = new SqlConnection(ConnectionString))
                return QueryAllUsingCustomData(connection, null, name, value, operand);
        }

        public QueryResult QueryAllByCustomDataEX(string ConnectionString, string value, int columnID)
        {
            using (var connection = new SqlConnection(ConnectionString))
                return QueryAllUsingCustomDataEX(connection, null, value, columnID);
        }

        #endregion
    }
}
