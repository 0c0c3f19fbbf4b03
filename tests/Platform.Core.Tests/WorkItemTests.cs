/*
 * Drives ServerSide against one platform database that is created when the class is first used and
 * shared by every test in it. Groups, types, titles and document names therefore get random
 * suffixes so tests do not see each other's rows. Small helpers create a group, a type linked to
 * it, a work item due in a week and a bare document, each returning the new id. The tests link,
 * move, match and query these and read them back through GetWFItemByID. The last test runs
 * ServerSide calls inside a transaction owned by the test and checks that rolling it back undoes
 * them.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using Platform.Core.Objects;
using Platform.Core.Server;
using Xunit;

namespace Platform.Core.Tests
{
    /// <summary>
    /// Work items with their groups, types, task templates, documents, missing documents and
    /// matches, through ServerSide against one platform database on the SQL Server stand-in.
    /// </summary>
    public class WorkItemTests
    {
        #region Setup
        private const string STR_USER = "anna";
        /// <summary>
        /// A static initializer runs once for the class while xUnit builds a new instance per test,
        /// so all tests share this database.
        /// </summary>
        private static readonly string m_strConnection = CreatePlatformDatabase();
        private readonly ServerSide m_objServer = Singleton<ServerSide>.Instance();

        private static string CreatePlatformDatabase()
        {
            string strName = "WorkItems" + Guid.NewGuid().ToString("N").Substring(0, 10);
            string strFolder = Path.Combine(Path.GetTempPath(), strName);
            // The same temporary folder is passed for both folder arguments; the returned value is
            // the connection string for every later call.
            return PlatformDatabase.CreateDatabase(DocumentDatabase.Server, "sa", "sa",
                strName, strFolder, strFolder, new List<string>());
        }

        private static string Unique(string strText)
        {
            // Appends eight hex characters, for example "Group 1a2b3c4d", which keeps names and
            // titles distinct in the shared database.
            return strText + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        private int AddGroup(string strName)
        {
            return m_objServer.AddNewWFItemGroup(m_strConnection, new WFItemGroup(strName, strName + " cases"), STR_USER);
        }

        private int AddType(string strName, int intGroupID)
        {
            WFItemType objType = new WFItemType { TypeName = strName, DisplayName = strName, DefaultDaysBeforeOverDue = 10 };
            // The group is read back by id so the type links to the stored group rather than to a
            // new unsaved object.
            objType.Groups = new List<WFItemGroup> { m_objServer.GetWFItemGroupByID(m_strConnection, intGroupID) };
            return m_objServer.AddNewWFItemType(m_strConnection, objType, STR_USER);
        }

        private int AddWorkItem(string strTitle, int intTypeID, int intGroupID)
        {
            WFItem objItem = new WFItem { ItemTitle = strTitle, ItemTypeID = intTypeID, ItemGroupID = intGroupID, DateDue = DateTime.Today.AddDays(7) };
            return m_objServer.AddNewWFItem(m_strConnection, objItem, STR_USER);
        }

        private int AddWorkItem(string strTitle)
        {
            int intGroupID = AddGroup(Unique("Group"));
            // Each item gets a new group and type of its own, so group-filtered queries in other
            // tests never pick it up.
            return AddWorkItem(strTitle, AddType(Unique("Type"), intGroupID), intGroupID);
        }

        private int AddDocument(string strName)
        {
            return m_objServer.AddNewDocument(m_strConnection, new Document { DocumentName = strName }, STR_USER);
        }

        private WFItem GetWorkItem(int intID)
        {
            return m_objServer.GetWFItemByID(m_strConnection, intID);
        }

        private static List<string> Names(List<Document> lstDocuments)
        {
            return lstDocuments.Select(d => d.DocumentName).ToList();
        }
        #endregion

        [Fact]
        public void GroupsTypesAndTaskTemplatesAreConnectedAndReadBack()
        {
            int intClaimsID = AddGroup(Unique("Claims"));
            int intAppealsID = AddGroup(Unique("Appeals"));
            int intReviewID = m_objServer.AddNewTaskTemplate(m_strConnection,
                new TaskTemplate { TemplateName = "Review", Priority = 2, Category = 1, DefaultDaysBeforeDue = 3, Note = "read it" }, STR_USER);
            // A template with only a name, linked later by its own call rather than through the
            // type.
            int intCallID = m_objServer.AddNewTaskTemplate(m_strConnection, new TaskTemplate { TemplateName = "Call" }, STR_USER);
            WFItemType objType = new WFItemType { TypeName = "Claim", DisplayName = "Claim", DefaultDaysBeforeOverDue = 10 };
            objType.Groups = new List<WFItemGroup> { m_objServer.GetWFItemGroupByID(m_strConnection, intClaimsID) };
            objType.TaskTemplates = new List<TaskTemplate> { m_objServer.GetTaskTemplateByID(m_strConnection, intReviewID) };

            // The type is saved with one group and one template; the second group and template are
            // linked by separate calls so both paths are tested.
            int intTypeID = m_objServer.AddNewWFItemType(m_strConnection, objType, STR_USER);
            m_objServer.AddWFItemTypeToGroup(m_strConnection, intTypeID, intAppealsID, STR_USER);
            m_objServer.AddTaskTemplateToWFItemType(m_strConnection, intTypeID, intCallID, STR_USER);

            WFItemType objStored = m_objServer.GetWFItemTypeByID(m_strConnection, intTypeID);
            Assert.Equal("Claim", objStored.TypeName);
            Assert.Equal(10, objStored.DefaultDaysBeforeOverDue);
            // Both lists are sorted before comparing, since the order in which they come back is
            // not part of what is tested.
            Assert.Equal(new[] { intClaimsID, intAppealsID }, objStored.Groups.Select(g => g.ID).OrderBy(i => i));
            Assert.Equal(new[] { "Call", "Review" }, objStored.TaskTemplates.Select(t => t.TemplateName).OrderBy(n => n));
            Assert.Equal(3, objStored.TaskTemplates.Single(t => t.ID == intReviewID).DefaultDaysBeforeDue);

            m_objServer.RemoveWFItemTypeFromGroup(m_strConnection, intTypeID, intAppealsID, STR_USER);
            m_objServer.RemoveTaskTemplateFromWFItemType(m_strConnection, intTypeID, intCallID, STR_USER);
            // After unlinking, the type's listing from GetDatabaseInformation shows one group and
            // one template, while the unlinked group and template still exist on their own.
            DBInfo objInfo = ServerSide.GetDatabaseInformation(m_strConnection);
            WFItemType objListed = objInfo.WFItemTypes.Single(t => t.ID == intTypeID);
            Assert.Equal(intClaimsID, objListed.Groups.Single().ID);
            Assert.Equal(intReviewID, objListed.TaskTemplates.Single().ID);
            Assert.Contains(objInfo.WFItemGroups, g => g.ID == intAppealsID);
            Assert.Contains(m_objServer.GetAllTaskTemplates(m_strConnection), t => t.ID == intCallID);
        }

        [Fact]
        public void WorkItemIsReadBackWithTypeGroupDocumentsNotesAndHistory()
        {
            string strGroup = Unique("Claims");
            int intGroupID = AddGroup(strGroup);
            int intTypeID = AddType("Claim", intGroupID);
            List<int> lstDocumentIDs = new List<int> { AddDocument("Contract"), AddDocument("Letter") };
            WFItem objNew = new WFItem { ItemTitle = "Case 1", ItemTypeID = intTypeID, ItemGroupID = intGroupID, DateDue = DateTime.Today.AddDays(7) };

            // This overload attaches the listed documents while creating the item.
            int intID = m_objServer.AddNewWFItem(m_strConnection, objNew, lstDocumentIDs, STR_USER);
            m_objServer.AddNoteToWFItem(m_strConnection, new Note("call back"), intID, STR_USER);

            WFItem objItem = GetWorkItem(intID);
            Assert.Equal("Case 1", objItem.ItemTitle);
            Assert.Equal(WFItemStatus.New, objItem.ItemStatus);
            Assert.Equal(DateTime.Today.AddDays(7), objItem.DateDue);
            Assert.Equal("Claim", objItem.ItemType.TypeName);
            Assert.Equal(strGroup, objItem.ItemGroup.GroupName);
            // No sorting here: the documents are expected in the order their ids were listed.
            Assert.Equal(new[] { "Contract", "Letter" }, Names(objItem.Documents));
            Assert.Equal("call back", objItem.Notes.Single().NoteText);
            // The count of 3 fits one entry per attached document and one for the note;
            // OwnerIsSetAndItemUpdated shows that plain creation adds none, so any change in what
            // writes history alters this number.
            Assert.Equal(3, objItem.History.Count(h => h.HistoryUser == STR_USER));
        }

        [Fact]
        public void DocumentsAreAddedRemovedAndMovedByIDAndByTitle()
        {
            string strFirstTitle = Unique("Case A"), strSecondTitle = Unique("Case B");
            int intFirstID = AddWorkItem(strFirstTitle), intSecondID = AddWorkItem(strSecondTitle);
            int intInvoiceID = AddDocument("Invoice"), intReceiptID = AddDocument("Receipt");

            m_objServer.AddDocumentToWFItem(m_strConnection, intFirstID, intInvoiceID, STR_USER);
            // Attaching by title finds the item through its title, which is why titles here are
            // unique.
            m_objServer.AddDocumentToWFItemTitle(m_strConnection, strSecondTitle, intReceiptID, STR_USER);
            Assert.Equal(new[] { "Invoice" }, Names(GetWorkItem(intFirstID).Documents));
            Assert.Equal(new[] { "Receipt" }, Names(GetWorkItem(intSecondID).Documents));

            // MoveDocumentToWFItem takes the source item, the document, then a target id or, when
            // the id is 0, a target title; here the target is given by id with an empty title.
            Assert.True(m_objServer.MoveDocumentToWFItem(m_strConnection, intFirstID, intInvoiceID, intSecondID, string.Empty, STR_USER));
            Assert.True(m_objServer.MoveDocumentToWFItem(m_strConnection, intSecondID, intReceiptID, 0, strFirstTitle, STR_USER));
            // An unknown title, or id 0 with an empty title, finds no target, returns false and
            // leaves the documents where they were, as the next two asserts show.
            Assert.False(m_objServer.MoveDocumentToWFItem(m_strConnection, intSecondID, intInvoiceID, 0, "no such case", STR_USER));
            Assert.False(m_objServer.MoveDocumentToWFItem(m_strConnection, intSecondID, intInvoiceID, 0, string.Empty, STR_USER));
            Assert.Equal(new[] { "Receipt" }, Names(GetWorkItem(intFirstID).Documents));
            Assert.Equal(new[] { "Invoice" }, Names(GetWorkItem(intSecondID).Documents));

            m_objServer.RemoveDocumentFromWFItem(m_strConnection, intSecondID, intInvoiceID, STR_USER);
            WFItem objSecond = GetWorkItem(intSecondID);
            Assert.Empty(objSecond.Documents);
            // The 4 entries fit one per successful change to this item: the receipt added, the
            // invoice moved in, the receipt moved out and the invoice removed; the two failed
            // moves add none.
            Assert.Equal(4, objSecond.History.Count);
        }

        [Fact]
        public void MissingDocumentIsAddedAndRemoved()
        {
            int intID = AddWorkItem(Unique("Case"));

            // A missing document is described only by a name; it is not a stored document and does
            // not appear under Documents.
            m_objServer.AddMissingDocumentToWFItem(m_strConnection, intID, new Document { DocumentName = "Passport copy" }, STR_USER);
            Document objMissing = GetWorkItem(intID).MissingDocuments.Single();
            Assert.Equal("Passport copy", objMissing.DocumentName);

            // The object read back is passed in, so removal works from the stored missing document
            // rather than from the one built above.
            m_objServer.RemoveMissingDocumentFromWFItem(m_strConnection, intID, objMissing, STR_USER);
            WFItem objItem = GetWorkItem(intID);
            Assert.Empty(objItem.MissingDocuments);
            Assert.Empty(objItem.Documents);
        }

        [Fact]
        public void ImportedDocumentIsMatchedToMissingDocumentsThenAcceptedAndDeclined()
        {
            // Both items wait for a document with this unique name, so only the one imported below
            // can match them, not documents from other tests.
            string strName = Unique("Invoice");
            int intAcceptingID = AddWorkItem(Unique("Case")), intDecliningID = AddWorkItem(Unique("Case"));
            m_objServer.AddMissingDocumentToWFItem(m_strConnection, intAcceptingID, new Document { DocumentName = strName }, STR_USER);
            m_objServer.AddMissingDocumentToWFItem(m_strConnection, intDecliningID, new Document { DocumentName = strName }, STR_USER);
            string strChecksum = Unique("batch");

            // The batch is started and finished with the same checksum string, and matching then
            // runs only over that batch.
            int intBatchID = ServerSide.StartNewBatch(m_strConnection, STR_USER, strChecksum);
            int intDocumentID = m_objServer.ImportNewDocument(m_strConnection, new List<CustomDataEX>(), strName, intBatchID, 1, 1,
                false, string.Empty, STR_USER, null, string.Empty);
            m_objServer.FinishNewBatch(m_strConnection, intBatchID, strChecksum);
            new ItemMatching().RunMatches(new DBInfo(m_strConnection), intBatchID);

            WFItem objAccepting = GetWorkItem(intAcceptingID);
            Assert.True(objAccepting.HasPossibleMatches);
            Assert.Equal(intDocumentID, objAccepting.PossibleMatchedDocuments.Single().ID);
            // One imported document shows up as a possible match on both items until each item
            // decides.
            Assert.Equal(intDocumentID, GetWorkItem(intDecliningID).PossibleMatchedDocuments.Single().ID);

            m_objServer.AcceptPossibleMatch(m_strConnection, intAcceptingID, intDocumentID, STR_USER);
            // Accepting turns the match into a real document and clears the missing entry;
            // declining drops only the match and leaves the missing document waiting.
            m_objServer.DeclinePossibleMatch(m_strConnection, intDecliningID, intDocumentID, STR_USER);

            objAccepting = GetWorkItem(intAcceptingID);
            Assert.Equal(intDocumentID, objAccepting.Documents.Single().ID);
            Assert.Empty(objAccepting.MissingDocuments);
            Assert.Empty(objAccepting.PossibleMatchedDocuments);
            WFItem objDeclining = GetWorkItem(intDecliningID);
            Assert.Empty(objDeclining.PossibleMatchedDocuments);
            Assert.Empty(objDeclining.Documents);
            Assert.Equal(strName, objDeclining.MissingDocuments.Single().DocumentName);
        }

        [Fact]
        public void OwnerIsSetAndItemUpdated()
        {
            int intID = AddWorkItem(Unique("Case"));

            m_objServer.SetWFItemOwner(m_strConnection, intID, "bo", STR_USER);
            WFItem objItem = GetWorkItem(intID);
            Assert.Equal("bo", objItem.OwnedBy);
            // Only the owner change is in the history, since creating the item without documents
            // adds no entry.
            Assert.Single(objItem.History);

            string strTitle = Unique("Renamed");
            objItem.ItemTitle = strTitle;
            objItem.Note = "urgent";
            objItem.ItemStatus = WFItemStatus.Review;
            objItem.DateDue = new DateTime(2030, 1, 2);
            // The item passed back is the one read from the database, so it still carries OwnedBy
            // "bo", which the last assert expects to survive the update.
            m_objServer.UpdateWFItem(m_strConnection, objItem, STR_USER);

            objItem = GetWorkItem(intID);
            Assert.Equal(strTitle, objItem.ItemTitle);
            Assert.Equal("urgent", objItem.Note);
            Assert.Equal(WFItemStatus.Review, objItem.ItemStatus);
            Assert.Equal(new DateTime(2030, 1, 2), objItem.DateDue);
            Assert.Equal("bo", objItem.OwnedBy);
        }

        [Fact]
        public void InboxQueryFiltersByStatusGroupTypeAndDateRange()
        {
            int intGroupID = AddGroup(Unique("Inbox"));
            int intTypeID = AddType(Unique("Claim"), intGroupID), intOtherTypeID = AddType(Unique("Appeal"), intGroupID);
            int intNewID = AddWorkItem(Unique("New"), intTypeID, intGroupID);
            int intInProgressID = AddWorkItem(Unique("Incomplete"), intTypeID, intGroupID);
            m_objServer.ChangeWFItemStatus(m_strConnection, intInProgressID, WFItemStatus.Incomplete, STR_USER);
            int intOtherTypeItemID = AddWorkItem(Unique("Appeal"), intOtherTypeID, intGroupID);
            // This item sits in another group and must never appear in the group-filtered results.
            AddWorkItem(Unique("Elsewhere"), intTypeID, AddGroup(Unique("Other")));
            WFItemQueryFilter objFilter = new WFItemQueryFilter { GroupID = intGroupID };
            // The lambda reads objFilter each time it runs, so every change to the filter below
            // applies to the next query.
            Func<IEnumerable<int>> query = () => m_objServer.QueryWFItemsUsingFilter(m_strConnection, objFilter, STR_USER).WFItems.Select(w => w.ID).OrderBy(i => i);

            // With only the group set, new and incomplete items of both types are returned.
            Assert.Equal(new[] { intNewID, intInProgressID, intOtherTypeItemID }, query());
            objFilter.ItemTypeID = intTypeID;
            Assert.Equal(new[] { intNewID, intInProgressID }, query());
            objFilter.IncludeNew = false;
            // The item moved to Incomplete counts as in progress, so leaving out new items leaves
            // only it.
            Assert.Equal(new[] { intInProgressID }, query());
            objFilter.IncludeNew = true;
            objFilter.IncludeInProgress = false;
            Assert.Equal(new[] { intNewID }, query());
            // A range from tomorrow to the day after covers neither today's creation nor the due
            // date a week out, so nothing is returned.
            objFilter.DateRangeFrom = DateTime.Now.AddDays(1);
            objFilter.DateRangeTo = DateTime.Now.AddDays(2);
            Assert.Empty(query());
        }

        [Fact]
        public void CallsInsideACallersTransactionLeaveItToTheCaller()
        {
            int intGroupID = AddGroup(Unique("Group"));
            int intID = AddWorkItem(Unique("Case"), AddType(Unique("Type"), intGroupID), intGroupID);
            int intDocumentID = AddDocument("Invoice");
            m_objServer.AddDocumentToWFItem(m_strConnection, intID, intDocumentID, STR_USER);
            // IncludeCheckedOut set to false makes the query hide the item once it is checked out.
            WFItemQueryFilter objFilter = new WFItemQueryFilter { GroupID = intGroupID, IncludeCheckedOut = false };

            using (SqlConnection connection = new SqlConnection(m_strConnection))
            {
                connection.Open();
                SqlTransaction transaction = connection.BeginTransaction();
                // Each call gets the caller's transaction, so the checkout, the failed move and
                // both reads run inside it and see the uncommitted checkout.
                m_objServer.CheckOutWFItem(m_strConnection, transaction, intID, "bo");
                // A failed move inside the caller's transaction returns false without ending it,
                // as the calls after it still succeed on the same transaction.
                Assert.False(m_objServer.MoveDocumentToWFItem(connection, transaction, intID, intDocumentID, 0, "no such case", STR_USER));
                Assert.Empty(m_objServer.QueryWFItemsUsingFilter(connection, transaction, objFilter, STR_USER).WFItems);
                Assert.True(m_objServer.GetWFItemByID(m_strConnection, transaction, intID).CheckedOut);
                transaction.Rollback();
            }

            // After the rollback the checkout is gone and the item is back in the query, showing
            // that the calls inside did not commit on their own.
            Assert.False(GetWorkItem(intID).CheckedOut);
            Assert.Single(m_objServer.QueryWFItemsUsingFilter(m_strConnection, objFilter, STR_USER).WFItems);
        }
    }
}
