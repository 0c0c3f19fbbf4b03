/*
 * Runs server operations on workflow items and the documents tied to them: ordinary document
 * links, missing-document links, possible matches, ownership, matching rules, item creation and
 * import, check-out and check-in, and lookups. Every database step goes through a named stored
 * procedure called via ExecuteSprocs. Most public members come in pairs. A connection-string
 * overload creates a SqlConnection in a using block and passes a null transaction. A
 * connection/transaction overload hands off to a static helper. Most static helpers call
 * OpenConnectionAndInitTransaction with ref arguments and commit only when its out flag is set, so
 * a transaction passed in by a caller is left for that caller to commit, and several helpers can
 * run inside one transaction.
 */
using System;
using System.ServiceModel;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Platform.Core.Objects;
using Platform.Core.SQL;
using Platform.Core.UIResources;

namespace Platform.Core.Server
{
    public partial class ServerSide : Singleton<ServerSide>
    {
        /// <summary>
        /// Hands every argument unchanged to MoveDocumentToOtherWFItem, so the caller's connection
        /// and transaction, null or not, decide the transaction scope of the move.
        /// </summary>
        public bool MoveDocumentToWFItem(SqlConnection connection, SqlTransaction transaction, int sourceWFItemID, int documentID, int destinationWFItemID, string destinationWFItemTitle, string userName)
        {
            return MoveDocumentToOtherWFItem(connection, transaction, sourceWFItemID, documentID, destinationWFItemID, destinationWFItemTitle, userName);
        }

        /// <summary>
        /// Links an existing document as missing through the ConnectMissingDocumentToWFItem
        /// overload that takes no user name. That overload writes no history entry, unlike the
        /// Document-taking AddMissingDocumentToWFItem overloads, which record one.
        /// </summary>
        public static void AddMissingDocumentToWFItem(SqlConnection connection, SqlTransaction transaction, int wfitemInfoID, int docInfoID)
        {
            ConnectMissingDocumentToWFItem(connection, transaction, wfitemInfoID, docInfoID);
        }

        /// <summary>
        /// The connection exists only for this call and is disposed when the using block ends. A
        /// null transaction is passed, so the transaction handling is left to
        /// OpenConnectionAndInitTransaction in the helper this call reaches.
        /// </summary>
        public void AddMissingDocumentToWFItem(string connectionString, int wfitemInfoID, Document docInfo, string userName)
        {
            using( SqlConnection connection = new SqlConnection( connectionString ) )
            {
                AddMissingDocumentToWFItem(connection, null, wfitemInfoID, docInfo, userName);
            }
        }

        /// <summary>
        /// Same connection-string pattern as the add overload above, ending in
        /// RemoveWFItemMissingDocument.
        /// </summary>
        public void RemoveMissingDocumentFromWFItem(string connectionString, int wfitemInfoID, Document docInfo, string userName)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                RemoveMissingDocumentFromWFItem(connection, null, wfitemInfoID, docInfo, userName);
            }
        }

        /// <summary>
        /// Creates a new document row from docInfo and then links it to the item as missing, with a
        /// history entry, all through AddWFItemMissingDocument.
        /// </summary>
        public void AddMissingDocumentToWFItem(SqlConnection connection, SqlTransaction transaction, int wfitemInfoID, Document docInfo, string userName)
        {
            AddWFItemMissingDocument(connection, transaction, wfitemInfoID, docInfo, userName);
        }

        /// <summary>
        /// Removes only the missing-document link and writes no history entry. docInfo must not be
        /// null, because RemoveWFItemMissingDocument reads its ID first.
        /// </summary>
        public void RemoveMissingDocumentFromWFItem(SqlConnection connection, SqlTransaction transaction, int wfitemInfoID, Document docInfo, string userName)
        {
            RemoveWFItemMissingDocument(connection, transaction, wfitemInfoID, docInfo, userName);
        }

        /// <summary>
        /// Returns the missing documents from every item, not just one; the list is fully built
        /// before the using block disposes the connection.
        /// </summary>
        public static List<Document> GetMissingDocuments(string connectionString)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                return GetMissingDocuments(connection, null);
            }
        }

        /// <summary>
        /// The transaction may be null. GetAllMissingDocuments hands it straight to the stored
        /// procedure call and skips the open-and-init step the other helpers use.
        /// </summary>
        public static List<Document> GetMissingDocuments(SqlConnection connection, SqlTransaction transaction)
        {
            return GetAllMissingDocuments(connection, transaction);
        }

        /// <summary>
        /// Connection-string form of the lookup below, with a null transaction.
        /// </summary>
        public static WFItem GetWFItemByMissingDocumentID(string connectionString, int missingDocID)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                return GetWFItemByMissingDocumentID(connection, null, missingDocID);
            }
        }

        /// <summary>
        /// Expects the missing document to be linked to at least one item. With no rows,
        /// GetWFItemUsingMissingDocumentID throws on its [0] index instead of returning null.
        /// </summary>
        public static WFItem GetWFItemByMissingDocumentID(SqlConnection connection, SqlTransaction transaction, int missingDocID)
        {
            return GetWFItemUsingMissingDocumentID(connection, transaction, missingDocID);
        }

        /// <summary>
        /// Writes wfitemInfo back through UpdateWFItemInDB, recording userName; the connection is
        /// created and disposed inside this call.
        /// </summary>
        public void UpdateWFItem(string connectionString, WFItem wfitemInfo, string userName)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                 UpdateWFItem(connection, null, wfitemInfo, userName);
            }
        }

        public void UpdateWFItem(SqlConnection connection, SqlTransaction transaction, WFItem wfitemInfo, string userName)
        {
            UpdateWFItemInDB(connection, transaction, wfitemInfo, userName);
        }

        /// <summary>
        /// Replaces the item's owner with ownedBy; userName is passed on separately as the acting
        /// user.
        /// </summary>
        public void SetWFItemOwner(string connectionString, int wfitemInfoID, string ownedBy, string userName)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                SetWFItemOwner(connection, null, wfitemInfoID, ownedBy, userName);
            }
        }

        public void SetWFItemOwner(SqlConnection connection, SqlTransaction transaction, int wfitemInfoID, string ownedBy, string userName)
        {
            ModifyWFItemOwner(connection, transaction, wfitemInfoID, ownedBy, userName);
        }

        /// <summary>
        /// Connection-string form; builds a connection that lives only for the call and passes a
        /// null transaction.
        /// </summary>
        public void AddPossibleMatchedDocument(string connectionString, int wfitemID, int docInfoID)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                AddPossibleMatchedDocument(connection, null, wfitemID, docInfoID);
            }
        }

        /// <summary>
        /// Records docInfoID as a possible match for the item by delegating to
        /// AddPossibleMatchedDocumentToWFItem.
        /// </summary>
        public void AddPossibleMatchedDocument(SqlConnection connection, SqlTransaction transaction, int wfitemID, int docInfoID)
        {
            AddPossibleMatchedDocumentToWFItem(connection, transaction, wfitemID, docInfoID);
        }

        /// <summary>
        /// Connection-string form of the removal below, with a null transaction.
        /// </summary>
        public void RemovePossibleMatchedDocument(string connectionString, int wfitemID, int docInfoID)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                RemovePossibleMatchedDocument(connection, null, wfitemID, docInfoID);
            }
        }

        public void RemovePossibleMatchedDocument(SqlConnection connection, SqlTransaction transaction, int wfitemID, int docInfoID)
        {
            RemovePossibleMatchedDocumentFromWFItem(connection, transaction, wfitemID, docInfoID);
        }

        /// <summary>
        /// Accept and decline each have a connection-string form that wraps the matching
        /// connection/transaction form with a null transaction.
        /// </summary>
        public void AcceptPossibleMatch(string connectionString, int wfitemID, int docInfoID, string userName)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                AcceptPossibleMatch(connection, null, wfitemID, docInfoID, userName);
            }
        }

        public void DeclinePossibleMatch(string connectionString, int wfitemID, int docInfoID, string userName)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                DeclinePossibleMatch(connection, null, wfitemID, docInfoID, userName);
            }
        }

        /// <summary>
        /// Only the accept and decline paths pass userName on; adding and removing possible matches
        /// take no user name.
        /// </summary>
        public void AcceptPossibleMatch(SqlConnection connection, SqlTransaction transaction, int wfitemID, int docInfoID, string userName)
        {
            AcceptPossibleMatchDocument(connection, transaction, wfitemID, docInfoID, userName);
        }

        public void DeclinePossibleMatch(SqlConnection connection, SqlTransaction transaction, int wfitemID, int docInfoID, string userName)
        {
            DeclinePossibleMatchDocument(connection, transaction, wfitemID, docInfoID, userName);
        }

        /// <summary>
        /// Rules are read on a connection that is disposed once GetMatchingRules returns.
        /// </summary>
        public MatchingRules GetMatchingRules(string connectionString)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                return GetMatchingRules(connection, null);
            }
        }

        /// <summary>
        /// For callers that hold a connection but no transaction; it runs like the
        /// connection-string form but on the caller's connection.
        /// </summary>
        public MatchingRules GetMatchingRules(SqlConnection connection)
        {
            return GetMatchingRules(connection, null);
        }

        public MatchingRules GetMatchingRules(SqlConnection connection, SqlTransaction transaction)
        {
            return GetMatchingRulesFromServer(connection, transaction);
        }

        /// <summary>
        /// Creates an item row and links the given documents to it, returning the new item ID.
        /// </summary>
        static int InsertNewWFItem(SqlConnection connection, SqlTransaction transaction, IWFItem wfitemInfo, IEnumerable<int> docInfoIDs, string userName)
        {
            bool connectionOpenedLocally;
            // After this call, connection and transaction hold what the helper set up, and the
            // flag records whether this method must commit.
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out connectionOpenedLocally);
            int wfitemInfoID = InsertWFItem(connection, transaction, wfitemInfo, userName);
                
            // A null list skips linking entirely, and an empty list loops zero times; either way
            // the item is still created.
            if (docInfoIDs != null)
                ConnectDocumentsToWFItem(connection, transaction, wfitemInfoID, docInfoIDs, userName);

            // The item row and every link row become visible together in one commit when set up
            // here; otherwise they ride on the caller's transaction.
            if (connectionOpenedLocally)
                transaction.Commit();
            return wfitemInfoID;
        }

        /// <summary>
        /// Maps each IWFItem property to a parameter of sp_InsertWFItemInfoRow and reads back the
        /// new row ID.
        /// </summary>
        static int InsertWFItem(SqlConnection connection, SqlTransaction transaction, IWFItem wfitemInfo, string userName)
        {
            SQLParametersList paramList = new SQLParametersList();
            paramList.AddParameter("@GUID", DbType.Guid, wfitemInfo.InstanceGUID);
            paramList.AddParameter("@GuidString", DbType.String, wfitemInfo.WFGuid);
            paramList.AddParameter("@Note", DbType.String, wfitemInfo.Note);
            paramList.AddParameter("@ItemID", DbType.String, wfitemInfo.ItemID);
            paramList.AddParameter("@ItemType", DbType.Int32, wfitemInfo.ItemTypeID);
            paramList.AddParameter("@ItemStatus", DbType.Int16, wfitemInfo.ItemStatus);
            paramList.AddParameter("@ItemGroup", DbType.Int32, wfitemInfo.ItemGroupID);
            paramList.AddParameter("@ItemTitle", DbType.String, wfitemInfo.ItemTitle);
            paramList.AddParameter("@OwnedBy", DbType.String, wfitemInfo.OwnedBy);
            paramList.AddParameter("@DateDue", DbType.DateTime, wfitemInfo.DateDue);
            paramList.AddParameter("@State", DbType.String, wfitemInfo.State);
            paramList.AddParameter("@CreatedBy", DbType.String, userName);
            // Output parameter seeded with DBNull; the procedure is expected to fill it with the
            // inserted row's ID.
            paramList.AddParameter("@WFItemInfoID", DbType.Int32, ParameterDirection.Output, DBNull.Value);
            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_InsertWFItemInfoRow", paramList.Parameters);
            // The unboxing cast needs an int; if the output is still DBNull after the call, the
            // cast throws InvalidCastException.
            return (int)paramList.GetParameterValue("@WFItemInfoID");
        }

        /// <summary>
        /// Inserts through the same procedure as the IWFItem overload, but it generates a fresh
        /// GUID and sends empty strings for Note, ItemID, OwnedBy and State.
        /// </summary>
        static int InsertWFItem(SqlConnection connection, SqlTransaction transaction, String title, int groupID, int itemTypeID, int itemStatus, String currentUsername, String previousUsername, DateTime submissionDate, DateTime dueDate, string userName)
        {
            SQLParametersList paramList = new SQLParametersList();
            Guid guid = Guid.NewGuid();
            paramList.AddParameter("@GUID", DbType.Guid, guid);
            // The same GUID is sent as both @GUID and its string form, so the two columns always
            // agree for rows made here.
            paramList.AddParameter("@GuidString", DbType.String, guid.ToString());
            paramList.AddParameter("@Note", DbType.String, String.Empty);
            paramList.AddParameter("@ItemID", DbType.String, String.Empty);
            paramList.AddParameter("@ItemType", DbType.Int32, itemTypeID);
            paramList.AddParameter("@ItemStatus", DbType.Int16, itemStatus);
            paramList.AddParameter("@ItemGroup", DbType.Int32, groupID);
            paramList.AddParameter("@ItemTitle", DbType.String, title);
            paramList.AddParameter("@OwnedBy", DbType.String, String.Empty);
            paramList.AddParameter("@DateDue", DbType.DateTime, dueDate);
            paramList.AddParameter("@State", DbType.String, String.Empty);
            paramList.AddParameter("@CreatedBy", DbType.String, userName);
            paramList.AddParameter("@WFItemInfoID", DbType.Int32, ParameterDirection.Output, DBNull.Value);
            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_InsertWFItemInfoRow", paramList.Parameters);
            return (int)paramList.GetParameterValue("@WFItemInfoID");
        }

        /// <summary>
        /// Like the overload above but targets sp_ImportWFItemInfoRow and also supplies the
        /// creation date and the current and previous check-out users.
        /// </summary>
        static int ImportWFItem(SqlConnection connection, SqlTransaction transaction, String title, int groupID, int itemTypeID, int itemStatus, String currentUsername, String previousUsername, DateTime dateCreated, DateTime dueDate, string userName)
        {
            SQLParametersList paramList = new SQLParametersList();
            Guid guid = Guid.NewGuid();
            paramList.AddParameter("@GUID", DbType.Guid, guid);
            paramList.AddParameter("@GuidString", DbType.String, guid.ToString());
            paramList.AddParameter("@Note", DbType.String, String.Empty);
            paramList.AddParameter("@ItemID", DbType.String, String.Empty);
            paramList.AddParameter("@ItemType", DbType.Int32, itemTypeID);
            paramList.AddParameter("@ItemStatus", DbType.Int16, itemStatus);
            paramList.AddParameter("@ItemGroup", DbType.Int32, groupID);
            paramList.AddParameter("@ItemTitle", DbType.String, title);
            paramList.AddParameter("@OwnedBy", DbType.String, String.Empty);
            paramList.AddParameter("@DateDue", DbType.DateTime, dueDate);
            paramList.AddParameter("@State", DbType.String, String.Empty);
            // dateCreated is sent explicitly here, whereas the insert overloads pass no creation
            // date.
            paramList.AddParameter("@DateCreated", DbType.DateTime, dateCreated);
            paramList.AddParameter("@CheckedOutBy", DbType.String, currentUsername);
            paramList.AddParameter("@PreviouslyCheckedOutBy", DbType.String, previousUsername);
            paramList.AddParameter("@CreatedBy", DbType.String, userName);
            paramList.AddParameter("@WFItemInfoID", DbType.Int32, ParameterDirection.Output, DBNull.Value);
            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_ImportWFItemInfoRow", paramList.Parameters);
            return (int)paramList.GetParameterValue("@WFItemInfoID");
        }

        /// <summary>
        /// Links a document to the item found by title, delegating the actual link and history to
        /// the ID-based overload.
        /// </summary>
        static void ConnectDocumentToWFItem(SqlConnection connection, SqlTransaction transaction, string wfitemTitle, int docInfoID,  string userName)
        {
            // The title lookup runs before open-and-init, on whatever connection and transaction
            // the caller passed. An unknown title returns without linking and without an error.
            WFItem wfitemInfo = GetWFItemUsingWFItemTitle(connection, transaction, wfitemTitle);
            if (wfitemInfo != null)
            {
                bool conOpenedLocally;
                // The connection and transaction set up here are passed into the ID overload so
                // the history entry and link row share them.
                ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out conOpenedLocally);
                ConnectDocumentToWFItem(connection, transaction, wfitemInfo.ID, docInfoID, userName);
                if (conOpenedLocally)
                    transaction.Commit();
            }
        }

        static void ConnectDocumentsToWFItem(SqlConnection connection, SqlTransaction transaction, int wfitemInfoID, IEnumerable<int> docInfoIDs, string userName)
        {
            // Each ID gets its own document lookup, history entry and link row, in the order the
            // sequence yields them.
            foreach (int dID in docInfoIDs)
                ConnectDocumentToWFItem(connection, transaction, wfitemInfoID, dID, userName);
        }

        /// <summary>
        /// Records a "document added" history entry and inserts the item-document link row.
        /// </summary>
        static void ConnectDocumentToWFItem(SqlConnection connection, SqlTransaction transaction, int wfitemInfoID, int docInfoID, string userName)
        {
            // A non-positive item ID makes the call a silent no-op, so a failed item insert
            // yielding 0 links nothing.
            if (wfitemInfoID <= 0)
                return;
            bool conOpenedLocally;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out conOpenedLocally);
            // The document is loaded only to put its name in the history text, so docInfoID must
            // refer to an existing document.
            IDocument docInfo = GetDocByDocID(connection, transaction, docInfoID);
            string addDocHistory = String.Format(UIStringResources.DocumentAdded, docInfo.DocumentName);
            // History is written before the link row; both share the transaction, so a local
            // commit makes them visible together.
            AddHistoryToWFItem(connection, transaction, wfitemInfoID, addDocHistory, HistoryType.User, userName, userName);
            SQLParametersList paramList = new SQLParametersList();
            paramList.AddParameter("@WFItemInfoID", DbType.Int32, wfitemInfoID);
            paramList.AddParameter("@DocInfoID", DbType.Int32, docInfoID);
            // The procedure fills @ID with the new link row's ID, but this method never reads it.
            paramList.AddParameter("@ID", DbType.Int32, ParameterDirection.Output, DBNull.Value);
            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_InsertWFItemInfoXDocInfoRow", paramList.Parameters);
            if (conOpenedLocally)
                transaction.Commit();
        }

        /// <summary>
        /// Inserts the same link row as ConnectDocumentToWFItem but skips the document lookup and
        /// the history entry; both IDs must be positive or nothing happens.
        /// </summary>
        static void InsertDocumentToWFItem(SqlConnection connection, SqlTransaction transaction, int wfitemInfoID, int docInfoID, string userName)
        {
            if( wfitemInfoID <=0 || docInfoID <= 0)
                return;
            bool conOpenedLocally;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out conOpenedLocally);
            SQLParametersList paramList = new SQLParametersList();
            paramList.AddParameter("@WFItemInfoID", DbType.Int32, wfitemInfoID);
            paramList.AddParameter("@DocInfoID", DbType.Int32, docInfoID);
            paramList.AddParameter("@ID", DbType.Int32, ParameterDirection.Output, DBNull.Value);
            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_InsertWFItemInfoXDocInfoRow", paramList.Parameters);
            if (conOpenedLocally)
                transaction.Commit();
        }

        /// <summary>
        /// Deletes the item-document link without writing history. Non-positive IDs return early,
        /// unlike DisconnectDocumentFromWFItem, which has no such guard.
        /// </summary>
        static void DeleteDocumentFromWFItem(SqlConnection connection, SqlTransaction transaction, int wfitemInfoID, int docInfoID, string userName)
        {
            if(wfitemInfoID <=0 || docInfoID <= 0)
                return;
            bool conOpenedLocally;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out conOpenedLocally);
            SQLParametersList paramList = new SQLParametersList();
            paramList.AddParameter("@WFItemInfoID", DbType.Int32, wfitemInfoID);
            paramList.AddParameter("@DocInfoID", DbType.Int32, docInfoID);
            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_DeleteWFItemInfoXDocInfoRow", paramList.Parameters);
            if (conOpenedLocally)
                transaction.Commit();
        }

        /// <summary>
        /// Inserts docInfo as a new document and links it to the item as missing, both inside one
        /// transaction.
        /// </summary>
        static void AddWFItemMissingDocument(SqlConnection connection, SqlTransaction transaction, int wfitemInfoID, IDocument docInfo, string userName)
        {
            if(wfitemInfoID <=0)
                return;
            bool conOpenedLocally;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out conOpenedLocally);
            // InsertNewDocument yields the fresh document ID, which is the only ID linked; any ID
            // already set on docInfo is not used for the link.
            int docInfoID = InsertNewDocument(connection, transaction, docInfo, userName);
            ConnectMissingDocumentToWFItem(connection, transaction, wfitemInfoID, docInfoID, userName);
            if (conOpenedLocally)
                transaction.Commit();
        }

        /// <summary>
        /// Returns early when either ID is non-positive. The removal writes no history, unlike the
        /// add path, which records MissingDocumentAdded.
        /// </summary>
        static void RemoveWFItemMissingDocument(SqlConnection connection, SqlTransaction transaction, int wfitemInfoID, Document docInfo, string userName)
        {
            if (wfitemInfoID <= 0 || docInfo.ID <= 0)
                return;
            DisconnectMissingDocumentFromWFItem(connection, transaction, wfitemInfoID, docInfo.ID);
        }

        /// <summary>
        /// Missing-document counterpart of ConnectDocumentToWFItem: it writes a
        /// MissingDocumentAdded history entry, then inserts into the missing-document link table.
        /// </summary>
        static void ConnectMissingDocumentToWFItem(SqlConnection connection, SqlTransaction transaction, int wfitemInfoID, int docInfoID, string userName)
        {
            if(wfitemInfoID <=0)
                return;
            bool conOpenedLocally;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out conOpenedLocally);
            IDocument docInfo = GetDocByDocID(connection, transaction, docInfoID);
            string addDocHistory = String.Format(UIStringResources.MissingDocumentAdded, docInfo.DocumentName);
            AddHistoryToWFItem(connection, transaction, wfitemInfoID, addDocHistory, HistoryType.User, userName, userName);
            SQLParametersList paramList = new SQLParametersList();
            paramList.AddParameter("@WFItemInfoID", DbType.Int32, wfitemInfoID);
            paramList.AddParameter("@DocInfoID", DbType.Int32, docInfoID);
            paramList.AddParameter("@ID", DbType.Int32, ParameterDirection.Output, DBNull.Value);
            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_InsertWFItemInfoXMissingDocInfoRow", paramList.Parameters);
            if (conOpenedLocally)
                transaction.Commit();
        }

        /// <summary>
        /// Same insert as the overload above but without a document lookup or history entry;
        /// docInfoID is not range-checked here.
        /// </summary>
        static void ConnectMissingDocumentToWFItem(SqlConnection connection, SqlTransaction transaction, int wfitemInfoID, int docInfoID)
        {
            if(wfitemInfoID <=0)
                return;
            bool conOpenedLocally;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out conOpenedLocally);
            SQLParametersList paramList = new SQLParametersList();
            paramList.AddParameter("@WFItemInfoID", DbType.Int32, wfitemInfoID);
            paramList.AddParameter("@DocInfoID", DbType.Int32, docInfoID);
            paramList.AddParameter("@ID", DbType.Int32, ParameterDirection.Output, DBNull.Value);
            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_InsertWFItemInfoXMissingDocInfoRow", paramList.Parameters);
            if (conOpenedLocally)
                transaction.Commit();
        }

        /// <summary>
        /// Deletes the missing-document link; only the item ID is checked, so a non-positive
        /// document ID still reaches the procedure.
        /// </summary>
        static void DisconnectMissingDocumentFromWFItem(SqlConnection connection, SqlTransaction transaction, int wfitemInfoID, int docInfoID)
        {
            if (wfitemInfoID <= 0)
                return;
            bool conOpenedLocally;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out conOpenedLocally);
            SQLParametersList paramList = new SQLParametersList();
            paramList.AddParameter("@WFItemInfoID", DbType.Int32, wfitemInfoID);
            paramList.AddParameter("@DocInfoID", DbType.Int32, docInfoID);
            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_DeleteWFItemInfoXMissingDocInfoRow", paramList.Parameters);
            if (conOpenedLocally)
                transaction.Commit();
        }

        /// <summary>
        /// Processes each ID in sequence order, writing one history entry and one delete per
        /// document.
        /// </summary>
        static void DisconnectDocumentsFromWFItem(SqlConnection connection, SqlTransaction transaction, int wfitemInfoID, IEnumerable<int> docInfoIDs, string userName)
        {
            foreach (int dID in docInfoIDs)
                DisconnectDocumentFromWFItem(connection, transaction, wfitemInfoID, dID, userName);
        }

        /// <summary>
        /// Has no ID guard, and GetDocByDocID must find the document because its name goes into the
        /// DocumentDeleted history text.
        /// </summary>
        static void DisconnectDocumentFromWFItem(SqlConnection connection, SqlTransaction transaction, int wfitemInfoID, int docInfoID, string userName)
        {
            bool conOpenedLocally;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out conOpenedLocally);
            IDocument docInfo = GetDocByDocID(connection, transaction, docInfoID);
            string delDocHistory = String.Format(UIStringResources.DocumentDeleted, docInfo.DocumentName);
            // History is added before the link row is deleted, so the entry is recorded in the
            // same transaction as the removal.
            AddHistoryToWFItem(connection, transaction, wfitemInfoID, delDocHistory, HistoryType.User, userName, userName);
            SQLParametersList paramList = new SQLParametersList();
            paramList.AddParameter("@WFItemInfoID", DbType.Int32, wfitemInfoID);
            paramList.AddParameter("@DocInfoID", DbType.Int32, docInfoID);
            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_DeleteWFItemInfoXDocInfoRow", paramList.Parameters);
            if (conOpenedLocally)
                transaction.Commit();
        }

        static void WFItemCheckOut(SqlConnection connection, SqlTransaction transaction, int wfitemInfoID, string userName)
        {
            bool conOpenedLocally;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out conOpenedLocally);
            SQLParametersList paramList = new SQLParametersList();
            paramList.AddParameter("@WFItemInfoID", DbType.Int32, wfitemInfoID);
            paramList.AddParameter("@CheckedOutBy", DbType.String, userName);
            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_WFItemCheckOut", paramList.Parameters);
            if (conOpenedLocally)
                transaction.Commit();
        }

        /// <summary>
        /// Check-in sends only the item ID; no user is recorded.
        /// </summary>
        static void WFItemCheckIn(SqlConnection connection, SqlTransaction transaction, int wfitemInfoID)
        {
            bool conOpenedLocally;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out conOpenedLocally);
            SQLParametersList paramList = new SQLParametersList();
            paramList.AddParameter("@WFItemInfoID", DbType.Int32, wfitemInfoID);
            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_WFItemCheckIn", paramList.Parameters);
            if (conOpenedLocally)
                transaction.Commit();
        }

        /// <summary>
        /// Returns the documents linked to the item through the ordinary link table.
        /// </summary>
        static List<Document> GetWFItemDocuments(SqlConnection connection, SqlTransaction transaction, int wfItemID)
        {
            bool conOpenedLocally;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out conOpenedLocally);
            SQLParametersList paramList = new SQLParametersList();
            paramList.AddParameter("@WFItemID", DbType.Int32, wfItemID);
            DataTable dt = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetWFItemDocuments", paramList.Parameters);
            // The list is built while the transaction is still open, since the builder receives
            // the same connection and transaction; the commit comes after.
            List<Document> documents = CreateDocumentsFromTable(connection, transaction, dt);
            if (conOpenedLocally)
                transaction.Commit();
            return documents;
        }

        /// <summary>
        /// Same flow as GetWFItemDocuments but reads the item's missing-document links.
        /// </summary>
        static List<Document> GetWFItemMissingDocuments(SqlConnection connection, SqlTransaction transaction, int wfItemID)
        {
            bool conOpenedLocally;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out conOpenedLocally);
            SQLParametersList paramList = new SQLParametersList();
            paramList.AddParameter("@WFItemID", DbType.Int32, wfItemID);
            DataTable dt = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetWFItemMissingDocuments", paramList.Parameters);
            List<Document> documents = CreateDocumentsFromTable(connection, transaction, dt);
            if (conOpenedLocally)
                transaction.Commit();
            return documents;
        }

        /// <summary>
        /// Fetches every missing document with one parameterless procedure call and no
        /// open-and-init step.
        /// </summary>
        static List<Document> GetAllMissingDocuments(SqlConnection connection, SqlTransaction transaction)
        {
            // The cast fixes which ExecuteStoredProcedure overload a bare null argument binds to.
            DataTable dt = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetAllMissingDocuments", (List<SqlParameter>)null);
            return CreateDocumentsFromTable(connection, transaction, dt);
        }

        /// <summary>
        /// Finds the item linked to an ordinary document.
        /// </summary>
        static WFItem GetWFItemUsingDocumentID(SqlConnection connection, SqlTransaction transaction, int docinfoID)
        {
            bool conOpenedLocally;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out conOpenedLocally);
            SQLParametersList paramList = new SQLParametersList();
            paramList.AddParameter("@DocInfoID", DbType.Int32, docinfoID);
            DataTable dt = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetWFItemByDocumentID", paramList.Parameters);
            List<WFItem> wfitems = CreateWFItemsFromTable(connection, transaction, dt);
            if (conOpenedLocally)
                transaction.Commit();

            // With several linked items, the first one built wins. With none, the [0] index throws
            // ArgumentOutOfRangeException, after any local commit has already run.
            return wfitems[ 0 ];
        }

        /// <summary>
        /// Finds an item by its title; unlike the ID lookups, it returns null when nothing matches.
        /// </summary>
        static WFItem GetWFItemUsingWFItemTitle(SqlConnection connection, SqlTransaction transaction, string wfitemTitle)
        {
            bool conOpenedLocally;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out conOpenedLocally);
            SQLParametersList paramList = new SQLParametersList();
            paramList.AddParameter("@ItemTitle", DbType.String, wfitemTitle);
            DataTable dt = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetWFItemByItemTitle", paramList.Parameters);
            WFItem wfitem = null;
            // Rows are checked before indexing, so an empty result yields null instead of
            // throwing; if several items share a title, the first one built is returned.
            if (dt != null && dt.Rows.Count > 0)
                wfitem = CreateWFItemsFromTable(connection, transaction, dt)[0];
            if (conOpenedLocally)
                transaction.Commit();
            return wfitem;
        }

        /// <summary>
        /// Finds the item a missing document is linked to, via the missing-document link table.
        /// </summary>
        static WFItem GetWFItemUsingMissingDocumentID(SqlConnection connection, SqlTransaction transaction, int missingDocID)
        {
            bool conOpenedLocally;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out conOpenedLocally);
            SQLParametersList paramList = new SQLParametersList();
            paramList.AddParameter("@DocInfoID", DbType.Int32, missingDocID);
            DataTable dt = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetWFItemByMissingDocumentID", paramList.Parameters);
            List<WFItem> wfitems = CreateWFItemsFromTable(connection, transaction, dt);
            if (conOpenedLocally)
                transaction.Commit();

            // Same first-item rule as GetWFItemUsingDocumentID: an empty result throws here, after
            // any local commit.
            return wfitems[0];
        }
    }
}
