/*
 * Reads and changes workflow items, their notes, their history and their possibly matched
 * documents, and manages item-naming records, all through stored procedures. Most workers take a
 * connection and an optional transaction, call OpenConnectionAndInitTransaction, and commit only
 * when that call reports it started the transaction. Composite steps such as owner change,
 * accepting a match or moving a document call other workers on the same connection and
 * transaction, so one commit covers all their writes. Reading an item goes through
 * CreateWFItemsFromTable, which runs several more reads for each row to fill in the related data.
 * The item-naming methods work outside any transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Platform.Core.SQL;
using Platform.Core.Objects;
using Platform.Core.UIResources;
using System.Security;

using System.Workflow.Runtime;
using System.Workflow.Activities;
using System.Workflow.ComponentModel;

using System.ServiceModel;


namespace Platform.Core.Server
{
    public partial class ServerSide : Singleton<ServerSide>
    {

        #region AddPossibleMatchedDocumentToWFItem - for internal use only: not exposed on service contract
        /// <summary>
        /// Records docinfoID as a possible match for the item. The table the procedure returns is
        /// not read. If the caller passes its own transaction, the new link is committed only when
        /// that caller commits.
        /// </summary>
        internal static void AddPossibleMatchedDocumentToWFItem(SqlConnection connection, SqlTransaction transaction, int wfitemID, int docinfoID)
        {

            bool transActionActive;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out transActionActive);

            SQLParametersList parameterCol = new SQLParametersList();
            parameterCol.AddParameter("@WFItemInfoID", DbType.Int32, wfitemID);
            parameterCol.AddParameter("@DocInfoID", DbType.Int32, docinfoID);

            ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_AddPossibleMatchedDocumentToWFItem", parameterCol.Parameters);

            if (transActionActive)
                transaction.Commit();

        }
        #endregion

        #region RemovePossibleMatchedDocumentFromWFItem - for internal use only: not exposed on service contract
        /// <summary>
        /// Removes the link that AddPossibleMatchedDocumentToWFItem creates. It takes the same pair
        /// of IDs and follows the same commit-only-if-owned rule.
        /// </summary>
        internal static void RemovePossibleMatchedDocumentFromWFItem(SqlConnection connection, SqlTransaction transaction, int wfitemID, int docinfoID)
        {

            bool transActionActive;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out transActionActive);

            SQLParametersList parameterCol = new SQLParametersList();
            parameterCol.AddParameter("@WFItemInfoID", DbType.Int32, wfitemID);
            parameterCol.AddParameter("@DocInfoID", DbType.Int32, docinfoID);

            ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_RemovePossibleMatchedDocumentFromWFItem", parameterCol.Parameters);

            if (transActionActive)
                transaction.Commit();

        }
        #endregion

        #region GetWFItemPossibleMatchedDocuments - for internal use only: not exposed on service contract
        /// <summary>
        /// Builds the documents through CreateDocumentsFromTable, which gets the same connection
        /// and transaction. Any reads that helper makes therefore run inside this transaction and
        /// can see its uncommitted changes.
        /// </summary>
        private static List<Document> GetWFItemPossibleMatchedDocuments(SqlConnection connection, SqlTransaction transaction, int wfItemID)
        {
            bool transActionActive;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out transActionActive);

            SQLParametersList parameterCol = new SQLParametersList();

            parameterCol.AddParameter("@WFItemID", DbType.Int32, wfItemID);

            DataTable table = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetWFItemPossibleMatchedDocuments", parameterCol.Parameters);
            List<Document> documents = CreateDocumentsFromTable(connection, transaction, table);

            // The commit comes only after CreateDocumentsFromTable has returned, because that
            // helper is handed the still-open transaction.
            if (transActionActive)
                transaction.Commit();

            return documents;

        }
        #endregion

        #region GetWFItemByID - for internal use only: not exposed on service contract
        /// <summary>
        /// Uses the full CreateWFItemsFromTable overload, so one lookup also loads history, notes,
        /// documents, item type, item group, missing documents and possibly matched documents.
        /// </summary>
        private static IWFItem GetWFItemByID(SqlConnection connection, SqlTransaction transaction, int WFItemID)
        {
            bool transActionActive;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out transActionActive);

            SQLParametersList parameterCol = new SQLParametersList();
            parameterCol.AddParameter("@WFItemInfoID", DbType.Int32, WFItemID);

            DataTable table = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetWFItemByID", parameterCol.Parameters);

            List<WFItem> itemInfos = CreateWFItemsFromTable(connection, transaction, table);
            
            if (transActionActive)
                transaction.Commit();

            // Only the first row is used. An ID with no matching row gives null rather than an
            // exception, and callers such as MoveDocumentToOtherWFItem test for that null.
            if (itemInfos.Count > 0)
                return itemInfos[0];
            else
                return null;
        }
        #endregion

        #region CreateWFItemsFromTable - for internal use only: not exposed on service contract
        /// <summary>
        /// Each row becomes a WFItem built from its columns, followed by seven more reads on the
        /// same connection and transaction. For example, a table of 3 rows leads to 21 further
        /// calls. Every read joins the caller's transaction, so the item reflects changes that
        /// transaction has not yet committed.
        /// </summary>
        private static List<WFItem> CreateWFItemsFromTable(SqlConnection connection, SqlTransaction transaction, DataTable objTable)
        {
            List<WFItem> newWFItemInfos = new List<WFItem>();

            foreach (DataRow row in objTable.Rows)
            {

                WFItem newWFItemInfo = new WFItem(row);
                // These calls depend on ID, ItemTypeID and ItemGroupID, so the WFItem must be
                // built from the row before any of them runs.
                newWFItemInfo.History = GetHistory(connection, transaction, newWFItemInfo.ID, CoreObjectItemType.WFItem);
                newWFItemInfo.Notes = GetNotes(connection, transaction, newWFItemInfo.ID, CoreObjectItemType.WFItem);
                newWFItemInfo.Documents = GetWFItemDocuments(connection, transaction, newWFItemInfo.ID);
                newWFItemInfo.ItemType = GetWFItemTypeByID(connection, transaction, newWFItemInfo.ItemTypeID);
                newWFItemInfo.ItemGroup = GetWFItemGroupByID(connection, transaction, newWFItemInfo.ItemGroupID);
                newWFItemInfo.MissingDocuments = GetWFItemMissingDocuments(connection, transaction, newWFItemInfo.ID);
                newWFItemInfo.PossibleMatchedDocuments = GetWFItemPossibleMatchedDocuments(connection, transaction, newWFItemInfo.ID);
                // After AddRange, Documents lists the attached documents first and the possibly
                // matched ones after them. The same possibly matched objects also stay in
                // PossibleMatchedDocuments, so they appear in both lists.
                newWFItemInfo.Documents.AddRange(newWFItemInfo.PossibleMatchedDocuments);
                newWFItemInfos.Add(newWFItemInfo);
            }

            return newWFItemInfos;
        }
        #endregion

        #region CreateWFItemsFromTable - for internal use only: not exposed on service contract
        /// <summary>
        /// This row-only overload makes no database calls. The related collections keep whatever
        /// the WFItem row constructor gives them.
        /// </summary>
        private static List<WFItem> CreateWFItemsFromTable(DataTable objTable)
        {
            List<WFItem> newWFItemInfos = new List<WFItem>();

            foreach (DataRow row in objTable.Rows)
                newWFItemInfos.Add(new WFItem(row));

            return newWFItemInfos;
        }
        #endregion

        #region WFItemStart - for internal use only: not exposed on service contract
        /// <summary>
        /// Sends the status enum as a 16-bit integer to sp_StartWFItem, so its values must fit
        /// Int16.
        /// </summary>
        private static void WFItemStart(SqlConnection connection, SqlTransaction transaction, int wfItemID, WFItemStatus itemStatus, string userName)
        {
            bool transActionActive;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out transActionActive);

            SQLParametersList parameterCol = new SQLParametersList();
            parameterCol.AddParameter("@WFItemID", DbType.Int32, wfItemID);
            parameterCol.AddParameter("@ItemStatus", DbType.Int16, itemStatus);

            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_StartWFItem", parameterCol.Parameters);

            if (transActionActive)
                transaction.Commit();

        }
        #endregion

        #region WFItemChangeStatus - for internal use only: not exposed on service contract
        /// <summary>
        /// Takes the same parameters as WFItemStart but runs sp_ChangeWFItemStatus.
        /// </summary>
        private static void WFItemChangeStatus(SqlConnection connection, SqlTransaction transaction, int wfItemID, WFItemStatus itemStatus, string userName)
        {
            bool transActionActive;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out transActionActive);

            SQLParametersList parameterCol = new SQLParametersList();
            parameterCol.AddParameter("@WFItemID", DbType.Int32, wfItemID);
            parameterCol.AddParameter("@ItemStatus", DbType.Int16, itemStatus);

            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_ChangeWFItemStatus", parameterCol.Parameters);

            if (transActionActive)
                transaction.Commit();

        }
        #endregion

        #region WFItemCompleted -  for internal use only: not exposed on service contract
        private static void WFItemCompleted(SqlConnection connection, SqlTransaction transaction, int wfItemID, string userName)
        {
            bool transActionActive;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out transActionActive);

            SQLParametersList parameterCol = new SQLParametersList();
            parameterCol.AddParameter("@WFItemInfoID", DbType.Int32, wfItemID);
            parameterCol.AddParameter("@CompletedBy", DbType.String, userName);
            parameterCol.AddParameter("@ItemStatus", DbType.Int16, WFItemStatus.Completed);

            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_WFItemCompleted", parameterCol.Parameters);

            if (transActionActive)
                transaction.Commit();

        }
        #endregion

        #region AddNoteToWFItem - for internal use only: not exposed on service contract
        /// <summary>
        /// Makes two inserts on one transaction. The note row goes in first to get its ID, and then
        /// the row linking it to the item. The note's ID is returned, not the link row's ID.
        /// </summary>
        private static int AddNoteToWFItem(SqlConnection connection, SqlTransaction transaction, int wfitemID, string userName, INote note)
        {

            bool transActionActive;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out transActionActive);

            SQLParametersList parameterCol = new SQLParametersList();
            parameterCol.AddParameter("CreatedBy", DbType.String, userName);
            parameterCol.AddParameter("NoteText", DbType.String, note.NoteText);
            parameterCol.AddParameter("ID", DbType.Int32, ParameterDirection.Output, DBNull.Value);

            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_InsertNoteRow", parameterCol.Parameters);

            // The output value has to be read here, because ClearParameters below removes the @ID
            // output parameter.
            int newNoteID = (int)parameterCol.GetParameterValue("ID");

            // The list is reused for the link insert, which gets a fresh output ID parameter.
            parameterCol.ClearParameters();
            parameterCol.AddParameter("WFItemInfoID", DbType.Int32, wfitemID);
            parameterCol.AddParameter("NoteID", DbType.Int32, newNoteID);
            parameterCol.AddParameter("ID", DbType.Int32, ParameterDirection.Output, DBNull.Value);

            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_InsertWFItemInfoXNoteRow", parameterCol.Parameters);

            if (transActionActive)
                transaction.Commit();

            return newNoteID;
        }
        #endregion

        #region UpdateWFItemInDB - for internal use only: not exposed on service contract
        /// <summary>
        /// An ID of zero or less returns before any connection is opened, so unsaved items are
        /// skipped without error. Every field listed below is sent, so the stored row takes all of
        /// its values from wfitemInfo.
        /// </summary>
        private static void UpdateWFItemInDB(SqlConnection connection, SqlTransaction transaction, IWFItem wfitemInfo, string userName)
        {
            if (wfitemInfo.ID <= 0)
                return;

            bool transActionActive;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out transActionActive);

            SQLParametersList parameterCol = new SQLParametersList();
            parameterCol.AddParameter("@WFItemInfoID", DbType.Int32, wfitemInfo.ID);
            parameterCol.AddParameter("@Note", DbType.String, wfitemInfo.Note);
            parameterCol.AddParameter("@ItemType", DbType.Int32, wfitemInfo.ItemTypeID);
            parameterCol.AddParameter("@ItemStatus", DbType.Int16, wfitemInfo.ItemStatus);
            parameterCol.AddParameter("@ItemGroup", DbType.Int32, wfitemInfo.ItemGroupID);
            parameterCol.AddParameter("@ItemTitle", DbType.String, wfitemInfo.ItemTitle);
            parameterCol.AddParameter("@CheckedOut", DbType.Boolean, wfitemInfo.CheckedOut);
            parameterCol.AddParameter("@OwnedBy", DbType.String, wfitemInfo.OwnedBy);
            parameterCol.AddParameter("@CheckedOutBy", DbType.String, wfitemInfo.CheckedOutBy);
            parameterCol.AddParameter("@PreviouslyCheckedOutBy", DbType.String, wfitemInfo.PreviouslyCheckedOutBy);
            parameterCol.AddParameter("@DateDue", DbType.DateTime, wfitemInfo.DateDue);
            parameterCol.AddParameter("@State", DbType.String, wfitemInfo.State);

            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_UpdateWFItemInfoRow", parameterCol.Parameters);

            if (transActionActive)
                transaction.Commit();


        }
        #endregion

        #region ModifyWFItemOwner - for internal use only: not exposed on service contract
        /// <summary>
        /// Loads the current item before the update so the history text can hold both the old owner
        /// and the new one. If the read came after sp_ModifyWFItemOwner, it would return the new
        /// owner twice. The history entry and the owner change share the transaction.
        /// </summary>
        private static void ModifyWFItemOwner(SqlConnection connection, SqlTransaction transaction, int wfitemInfoID, string ownedBy, string userName)
        {
            if (wfitemInfoID <= 0)
                return;

            bool transActionActive;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out transActionActive);

            IWFItem currentWFItem = GetWFItemByID(connection, transaction, wfitemInfoID);
            string text = string.Format(UIStringResources.WFItem_ChangeWFItemOwnedBy, currentWFItem.OwnedBy, ownedBy);
            AddHistoryToWFItem(connection, transaction, wfitemInfoID, text, HistoryType.User, userName, userName);


            SQLParametersList parameterCol = new SQLParametersList();
            parameterCol.AddParameter("@WFItemInfoID", DbType.Int32, wfitemInfoID);
            parameterCol.AddParameter("@OwnedBy", DbType.String, ownedBy);

            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_ModifyWFItemOwner", parameterCol.Parameters);

            if (transActionActive)
                transaction.Commit();


        }

        #endregion

        #region AcceptPossibleMatchDocument - for internal use only: not exposed on service contract
        /// <summary>
        /// Writes a history entry, marks the document as accepted, then removes any
        /// missing-document entries that the accepted document satisfies under a default
        /// MatchingRules. All of these steps run on one transaction and commit together when this
        /// method owns it.
        /// </summary>
        private static void AcceptPossibleMatchDocument(SqlConnection connection, SqlTransaction transaction, int wfitemID, int docInfoID, string userName)
        {
            if (wfitemID <= 0)
                return;

            bool transActionActive;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out transActionActive);

            IDocument doc = GetDocByDocID(connection, transaction, docInfoID);
            string text = string.Format(UIStringResources.WFItem_AcceptedPossibleMatch, userName, doc.ToString());

            AddHistoryToWFItem(connection, transaction, wfitemID, text, HistoryType.User, userName, userName);

            SQLParametersList parameterCol = new SQLParametersList();
            parameterCol.AddParameter("@WFItemInfoID", DbType.Int32, wfitemID);
            parameterCol.AddParameter("@DocInfoID", DbType.Int32, docInfoID);

            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_AcceptPossibleMatchedDocument", parameterCol.Parameters);

            // The item is reloaded after the accept procedure, on the same transaction, so
            // MissingDocuments reflects the state inside this transaction.
            IWFItem wfItem = GetWFItemByID(connection, transaction, wfitemID);
            MatchingRules matchingRules = new MatchingRules(); 

            // Every missing entry that matches is unlinked and then deleted, so more than one can
            // go. Only the database changes; the in-memory MissingDocuments list stays the same,
            // so the loop is not disturbed by the removals.
            foreach (Document wfItemMissingDoc in wfItem.MissingDocuments)
            {
                if (ItemMatching.MatchDocuments(doc, wfItemMissingDoc, matchingRules))
                {
                    DisconnectMissingDocumentFromWFItem(connection, transaction, wfitemID, wfItemMissingDoc.ID);

                    RemoveDocByID(connection, transaction, wfItemMissingDoc.ID, userName);

                }
            }

            if (transActionActive)
                transaction.Commit();


        }

        /// <summary>
        /// Like AcceptPossibleMatchDocument but runs sp_DeclinePossibleMatchedDocument. It never
        /// touches missing documents.
        /// </summary>
        private static void DeclinePossibleMatchDocument(SqlConnection connection, SqlTransaction transaction, int wfitemID, int docInfoID, string userName)
        {
            if (wfitemID <= 0)
                return;

            bool transActionActive;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out transActionActive);

            IDocument doc = GetDocByDocID(connection, transaction, docInfoID);
            string text = string.Format(UIStringResources.WFItem_DeclinedPossibleMatch, userName, doc.ToString());

            AddHistoryToWFItem(connection, transaction, wfitemID, text, HistoryType.User, userName, userName);

            SQLParametersList parameterCol = new SQLParametersList();
            parameterCol.AddParameter("@WFItemInfoID", DbType.Int32, wfitemID);
            parameterCol.AddParameter("@DocInfoID", DbType.Int32, docInfoID);

            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_DeclinePossibleMatchedDocument", parameterCol.Parameters);

            if (transActionActive)
                transaction.Commit();


        }
        #endregion

        #region MoveDocumentToOtherWFItem - for internal use only: not exposed on service contract
        /// <summary>
        /// Returns false before opening anything unless the source and document IDs are positive
        /// and the destination is given either by a positive ID or by a non-empty title. For
        /// example, source 5, document 9, destination ID 0 and an empty title gives false.
        /// </summary>
        private static bool MoveDocumentToOtherWFItem(SqlConnection connection, SqlTransaction transaction, int sourceWFItemID, int documentID, int destinationWFItemID, string destinationWFItemTitle, string userName)
        {
            if (sourceWFItemID <= 0 || documentID <= 0 || (string.IsNullOrEmpty(destinationWFItemTitle) && destinationWFItemID <= 0))
                return false;

            bool transActionActive;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out transActionActive);

            // find the destination wf item ID
            WFItem destinationWFItem;

            // A positive destination ID wins, and the title is looked up only when the ID is zero
            // or less.
            if (destinationWFItemID > 0)
                destinationWFItem = (WFItem)GetWFItemByID(connection, transaction, destinationWFItemID);
            else
            {
                destinationWFItem = GetWFItemUsingWFItemTitle(connection, transaction, destinationWFItemTitle);
            }

            WFItem sourceWFItem = (WFItem)GetWFItemByID(connection, transaction, sourceWFItemID);

            // If either item is missing, an owned transaction is rolled back and false is
            // returned. A transaction passed in by the caller is left open for the caller to deal
            // with.
            if (destinationWFItem == null || sourceWFItem == null)
            {
                if (transActionActive)
                    transaction.Rollback();
                return false;

            }
            // The resolved ID replaces the argument, so a move found by title uses a real ID in
            // the calls that follow.
            destinationWFItemID = destinationWFItem.ID;

            // The steps run in order: history on the source, insert into the destination, history
            // on the destination, delete from the source. All four share the transaction, so an
            // owned one commits them together.
            IDocument doc = GetDocByDocID(connection, transaction, documentID);

            string text = string.Format(UIStringResources.Document_DocumentMovedToCase, doc.DocumentName, destinationWFItem.ItemTitle);
            AddHistoryToWFItem(connection, transaction, sourceWFItemID, text, HistoryType.User, userName, userName);

            InsertDocumentToWFItem(connection, transaction, destinationWFItemID, documentID, userName);

            text = string.Format(UIStringResources.Document_DocumentMovedFromCase, doc.DocumentName, sourceWFItem.ItemTitle);
            AddHistoryToWFItem(connection, transaction, destinationWFItemID, text, HistoryType.User, userName, userName);

            DeleteDocumentFromWFItem(connection, transaction, sourceWFItemID, documentID, userName);

            if (transActionActive)
                transaction.Commit();

            return true;

        }
        #endregion

        #region GetMatchingRulesFromServer - for internal use only: not exposed on service contract
        private static MatchingRules GetMatchingRulesFromServer(SqlConnection connection, SqlTransaction transaction)
        {
            MatchingRules newMatchingRules = new MatchingRules();

            return newMatchingRules;
        }
        #endregion

        #region AddNewItemNamingInfo - for internal use only: not exposed on service contract
        public int AddNewItemNamingInfo(string connectionString, string itemNamingName, string itemNamingString)
        {

            SQLParametersList parameterCol = new SQLParametersList();

            parameterCol.AddParameter("@ItemNamingName", DbType.String, itemNamingName);
            parameterCol.AddParameter("@ItemNamingString", DbType.String, itemNamingString);
            parameterCol.AddParameter("@ID", DbType.Int32, ParameterDirection.Output, DBNull.Value);

            ExecuteSprocs.ExecuteStoredProcedureScalar(connectionString, "sp_InsertItemNamingInfoRow", parameterCol.Parameters);

            return (int)parameterCol.GetParameterValue("@ID");

        }
        #endregion

        #region ModifyItemNamingInfo - for internal use only: not exposed on service contract
        public void ModifyItemNamingInfo(string connectionString, int itemNamingID, string itemNamingName, string itemNamingString)
        {

            SQLParametersList parameterCol = new SQLParametersList();

            parameterCol.AddParameter("@ID", DbType.Int32, itemNamingID);
            parameterCol.AddParameter("@ItemNamingName", DbType.String, itemNamingName);
            parameterCol.AddParameter("@ItemNamingString", DbType.String, itemNamingString);

            ExecuteSprocs.ExecuteStoredProcedureScalar(connectionString, "sp_UpdateItemNamingInfoRow", parameterCol.Parameters);

        }
        #endregion


        #region ApplyItemNamingInfoToDocuments - for internal use only: not exposed on service contract
        /// <summary>
        /// Opens the connection and passes it on. The other overload's using block disposes it when
        /// that call ends.
        /// </summary>
        public void ApplyItemNamingInfoToDocuments(string connectionString, int itemNamingID, List<int> documentIDs)
        {
            SqlConnection connection = new SqlConnection(connectionString);
            connection.Open();

            ApplyItemNamingInfoToDocuments(connection, itemNamingID, documentIDs);

        }
        #endregion


        #region ApplyItemNamingInfoToDocuments - for internal use only: not exposed on service contract
        /// <summary>
        /// The using block disposes the connection passed in, so the caller cannot use it after
        /// this returns. Each document gets its own procedure call with no transaction, so
        /// documents already handled stay applied if a later call throws. An empty list runs no
        /// procedure.
        /// </summary>
        public void ApplyItemNamingInfoToDocuments(SqlConnection connection, int itemNamingID, List<int> documentIDs)
        {
            using (connection)
            {
                SQLParametersList parameterCol = new SQLParametersList();

                foreach (int docInfoID in documentIDs)
                {
                    // The list is cleared on each pass so parameters from the previous document do
                    // not pile up.
                    parameterCol.ClearParameters();

                    parameterCol.AddParameter("@ItemNamingID", DbType.Int32, itemNamingID);
                    parameterCol.AddParameter("@DocInfoID", DbType.Int32, docInfoID);
                    ExecuteSprocs.ExecuteStoredProcedureScalar(connection, "sp_ApplyItemNamingInfoToDocument", parameterCol.Parameters);
                }
            }


        }
        #endregion

        /// <summary>
        /// Chooses the import worker by item type. Both workers store the given dateCreated. Any
        /// other type writes nothing and returns -1.
        /// </summary>
        public static int ImportHistory(SqlConnection connection, SqlTransaction transaction, int ID, CoreObjectItemType ItemType, DateTime dateCreated, string historyText, HistoryType historyType, string userName, string historyUser)
        {
            if (ItemType == CoreObjectItemType.Document)
                return ImportDocumentHistory(connection, transaction, ID, dateCreated, historyText, historyType, userName, historyUser);
            else if (ItemType == CoreObjectItemType.WFItem)
                return ImportWFItemHistory(connection, transaction, ID, dateCreated, historyText, historyType, userName, historyUser);
            else
                return -1;
        }


        #region AddHistory - for internal use only: not exposed on service contract
        /// <summary>
        /// Each branch opens its own connection with a null transaction, and userName is used as
        /// both the creator and the history user. Any other item type writes nothing and creates no
        /// connection.
        /// </summary>
        public void AddHistory(string connectionString, CoreObjectItemType itemType, int itemID, string historyText, HistoryType historyType, string userName)
        {
            if (itemType == CoreObjectItemType.Document)
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    AddHistoryToDocument(connection, null, itemID, historyText, historyType, userName, userName);
                }
            }
            else if (itemType == CoreObjectItemType.WFItem)
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    AddHistoryToWFItem(connection, null, itemID, historyText, historyType, userName, userName);
                }
            }
            else
            {
            }
        }
        #endregion

        #region AddHistoryToDocument - for internal use only: not exposed on service contract
        static private int AddHistoryToDocument(SqlConnection connection, SqlTransaction transaction, int docInfoID, string historyText, HistoryType historyType, string userName, string historyUser)
        {
            bool transActionActive;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out transActionActive);

            SQLParametersList parameterCol = new SQLParametersList();
            parameterCol.ClearParameters();
            parameterCol.AddParameter("@DocInfoID", DbType.Int32, docInfoID);
            parameterCol.AddParameter("@CreatedBy", DbType.String, userName);
            parameterCol.AddParameter("@HistoryUser", DbType.String, historyUser);
            parameterCol.AddParameter("@HistoryText", DbType.String, historyText);
            parameterCol.AddParameter("@HistoryType", DbType.Int32, historyType);
            parameterCol.AddParameter("@ID", DbType.Int32, ParameterDirection.Output, DBNull.Value);

            ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_AddHistoryToDocInfo", parameterCol.Parameters);

            if (transActionActive)
                transaction.Commit();

            return (int)parameterCol.GetParameterValue("@ID");
        }
        #endregion

        #region AddHistoryToWFItem - for internal use only: not exposed on service contract
        /// <summary>
        /// The item-side counterpart of AddHistoryToDocument. Owner change, accept, decline and
        /// move call it on their own transaction, so the history entry commits or stays uncommitted
        /// along with their other writes.
        /// </summary>
        static private int AddHistoryToWFItem(SqlConnection connection, SqlTransaction transaction, int wfitemInfoID, string historyText, HistoryType historyType, string userName, string historyUser)
        {
            bool transActionActive;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out transActionActive);

            SQLParametersList parameterCol = new SQLParametersList();
            parameterCol.ClearParameters();
            parameterCol.AddParameter("@WFItemInfoID", DbType.Int32, wfitemInfoID);
            parameterCol.AddParameter("@CreatedBy", DbType.String, userName);
            parameterCol.AddParameter("@HistoryUser", DbType.String, historyUser);
            parameterCol.AddParameter("@HistoryText", DbType.String, historyText);
            parameterCol.AddParameter("@HistoryType", DbType.Int32, historyType);
            parameterCol.AddParameter("@ID", DbType.Int32, ParameterDirection.Output, DBNull.Value);

            ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_AddHistoryToWFItemInfo", parameterCol.Parameters);

            if (transActionActive)
                transaction.Commit();

            return (int)parameterCol.GetParameterValue("@ID");
        }
        #endregion

        #region ImportDocumentHistory - for internal use only: not exposed on service contract
        static private int ImportDocumentHistory(SqlConnection connection, SqlTransaction transaction, int docInfoID, DateTime dateCreated, string historyText, HistoryType historyType, string userName, string historyUser)
        {
            bool transActionActive;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out transActionActive);

            SQLParametersList parameterCol = new SQLParametersList();
            parameterCol.ClearParameters();
            parameterCol.AddParameter("@DocInfoID", DbType.Int32, docInfoID);
            parameterCol.AddParameter("@CreatedBy", DbType.String, userName);
            parameterCol.AddParameter("@HistoryUser", DbType.String, historyUser);
            parameterCol.AddParameter("@HistoryText", DbType.String, historyText);
            parameterCol.AddParameter("@HistoryType", DbType.Int32, historyType);
            parameterCol.AddParameter("@DateCreated", DbType.DateTime, dateCreated);
            parameterCol.AddParameter("@ID", DbType.Int32, ParameterDirection.Output, DBNull.Value);

            ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_ImportHistoryToDocInfo", parameterCol.Parameters);

            if (transActionActive)
                transaction.Commit();

            return (int)parameterCol.GetParameterValue("@ID");
        }
        #endregion

        #region ImportWFItemHistory - for internal use only: not exposed on service contract
        /// <summary>
        /// The item-side counterpart of ImportDocumentHistory, writing through
        /// sp_ImportHistoryToWFItemInfo.
        /// </summary>
        static private int ImportWFItemHistory(SqlConnection connection, SqlTransaction transaction, int wfitemInfoID, DateTime dateCreated, string historyText, HistoryType historyType, string userName, string historyUser)
        {
            bool transActionActive;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out transActionActive);

            SQLParametersList parameterCol = new SQLParametersList();
            parameterCol.ClearParameters();
            parameterCol.AddParameter("@WFItemInfoID", DbType.Int32, wfitemInfoID);
            parameterCol.AddParameter("@CreatedBy", DbType.String, userName);
            parameterCol.AddParameter("@HistoryUser", DbType.String, historyUser);
            parameterCol.AddParameter("@HistoryText", DbType.String, historyText);
            parameterCol.AddParameter("@HistoryType", DbType.Int32, historyType);
            parameterCol.AddParameter("@DateCreated", DbType.DateTime, dateCreated);
            parameterCol.AddParameter("@ID", DbType.Int32, ParameterDirection.Output, DBNull.Value);

            ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_ImportHistoryToWFItemInfo", parameterCol.Parameters);

            if (transActionActive)
                transaction.Commit();

            return (int)parameterCol.GetParameterValue("@ID");
        }
        #endregion

        #region GetHistory - for internal use only: not exposed on service contract
        /// <summary>
        /// Picks the procedure by item type. For any other type the empty DataTable remains, so the
        /// result is an empty list, and an owned transaction is still committed.
        /// CreateWFItemsFromTable calls this on its own transaction.
        /// </summary>
        static List<History> GetHistory(SqlConnection connection, SqlTransaction transaction, int ID, CoreObjectItemType ItemType)
        {
            bool transActionActive;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out transActionActive);

            List<History> history = new List<History>();
            SQLParametersList parameterCol = new SQLParametersList();
            DataTable table = new DataTable();

            if (ItemType == CoreObjectItemType.Document)
            {
                parameterCol.AddParameter("@DocInfoID", DbType.String, ID);
                table = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetHistoryForDocument", parameterCol.Parameters);
            }
            else if (ItemType == CoreObjectItemType.WFItem)
            {
                parameterCol.AddParameter("@WFItemInfoID", DbType.String, ID);
                table = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetHistoryForWFItem", parameterCol.Parameters);
            }

            foreach (DataRow r in table.Rows)
            {
                history.Add(new History(r));
            }

            if (transActionActive)
                transaction.Commit();

            return history;


        }
        #endregion

        #region GetHistory - for internal use only: not exposed on service contract
        /// <summary>
        /// Same selection by item type, but it runs through the connection-string overload with no
        /// transaction and returns the entries typed as IHistory.
        /// </summary>
        static List<IHistory> GetHistory(string connectionString, int ID, CoreObjectItemType ItemType)
        {
            List<IHistory> history = new List<IHistory>();
            SQLParametersList parameterCol = new SQLParametersList();
            DataTable table = new DataTable();

            if (ItemType == CoreObjectItemType.Document)
            {
                parameterCol.AddParameter("@DocInfoID", DbType.String, ID);
                table = ExecuteSprocs.ExecuteStoredProcedure(connectionString, "sp_GetHistoryForDocument", parameterCol.Parameters);
            }
            else if (ItemType == CoreObjectItemType.WFItem)
            {
                parameterCol.AddParameter("@WFItemInfoID", DbType.String, ID);
                table = ExecuteSprocs.ExecuteStoredProcedure(connectionString, "sp_GetHistoryForWFItem", parameterCol.Parameters);
            }

            foreach (DataRow r in table.Rows)
            {
                history.Add(new History(r));
            }

            return history;
        }
        #endregion

        #region SetupWFItemType - for internal use only: not exposed on service contract
        /// <summary>
        /// Passes Environment.UserName, the account the server process runs under, as the user
        /// name. The connection is disposed once the insert returns.
        /// </summary>
        static public int SetupWFItemType(string connectionString, WFItemType wfitemType)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                return InsertNewWFItemType(connection, null, wfitemType, Environment.UserName);
            }
        }
        #endregion
    }
}
