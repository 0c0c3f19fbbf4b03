/*
 * Integration tests for document databases created by PlatformDatabase.CreateDatabase on a SQL
 * Server reached through the loopback address. The DocumentDatabase fixture creates one database
 * with three custom-data columns, one work-item group and one type. xUnit shares that single
 * fixture across every test in DocumentDatabaseTests, so documents added by one test stay visible
 * to the others. Several tests also create their own legacy or extended databases by name list or
 * column list, and the upgrade tests damage a fresh legacy schema before checking the update.
 * Dispose removes only the item folders on disk; the created databases are left on the server.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Platform.Core.Objects;
using Platform.Core.Server;
using Platform.Core.SQL;
using Xunit;

namespace Platform.Core.Tests
{
    /// <summary>
    /// A platform database made by PlatformDatabase.CreateDatabase on the SQL Server stand-in (port in
    /// SQLSTANDIN_PORT), with three custom-data columns, one work-item group and one type.
    /// </summary>
    public class DocumentDatabase : IDisposable
    {
        /// <summary>
        /// Unique per fixture, because the GUID suffix is formatted without hyphens. Dispose
        /// deletes this folder together with its sibling that has the "src" suffix.
        /// </summary>
        public readonly string ItemsFolder = Path.Combine(Path.GetTempPath(), "items" + Guid.NewGuid().ToString("N"));
        public readonly string ConnectionString;

        /// <summary>
        /// Creates the database and then sets its name and item storage folder. The order matters
        /// because SetDatabaseProperties needs the connection string that Create returns.
        /// </summary>
        public DocumentDatabase()
        {
            // The column IDs used by the tests follow this list's order: 1 is the record-key
            // lookup column, 2 is the customer and 3 is the integer amount.
            ConnectionString = Create(new List<CustomDataEXInfo>
            {
                new CustomDataEXInfo("CustomerNo", "Customer number", typeof(string), true, true) { IsRecordKey = true, IsLookup = true },
                new CustomDataEXInfo("Customer", "Customer", typeof(string), true, true),
                new CustomDataEXInfo("Amount", "Amount", typeof(int), true, true)
            });
            ServerSide.SetDatabaseProperties(ConnectionString, "Documents", ItemsFolder);
        }

        /// <summary>
        /// The port is read once from SQLSTANDIN_PORT and joined to the host with a comma, which is
        /// SqlClient's host,port form.
        /// </summary>
        public static readonly string Server = "127.0.0.1," + Environment.GetEnvironmentVariable("SQLSTANDIN_PORT");
        public static readonly string DataFolder = Path.Combine(Path.GetTempPath(), "platformdb");

        /// <summary>
        /// Every call makes a new database whose name is "Docs" plus the first 10 hex digits of a
        /// new GUID. Each fixture instance therefore gets its own catalog, and all of them share
        /// one data folder.
        /// </summary>
        public static string Create(List<CustomDataEXInfo> lstColumns)
        {
            return PlatformDatabase.CreateDatabase(Server, "sa", "sa", "Docs" + Guid.NewGuid().ToString("N").Substring(0, 10), DataFolder, DataFolder, lstColumns,
                new List<WFItemGroup> { new WFItemGroup("Claims", "Claims") },
                new List<WFItemType> { new WFItemType { TypeName = "Claim", DisplayName = "Claim", DefaultDaysBeforeOverDue = 5 } },
                new List<KeyValuePair<int, int>> { new KeyValuePair<int, int>(1, 1) });
        }

        /// <summary>
        /// Removes only the folders on disk. The SQL databases made by Create and by the tests stay
        /// on the server.
        /// </summary>
        public void Dispose()
        {
            if (Directory.Exists(ItemsFolder)) Directory.Delete(ItemsFolder, true);
            if (Directory.Exists(ItemsFolder + "src")) Directory.Delete(ItemsFolder + "src", true);
        }
    }

    public class DocumentDatabaseTests : IClassFixture<DocumentDatabase>
    {
        private readonly DocumentDatabase m_objDatabase;
        /// <summary>
        /// Every test in the class shares the process-wide ServerSide instance from Singleton.
        /// </summary>
        private readonly ServerSide m_objServer = Singleton<ServerSide>.Instance();

        public DocumentDatabaseTests(DocumentDatabase database)
        {
            m_objDatabase = database;
        }

        private string ConnectionString { get { return m_objDatabase.ConnectionString; } }

        /// <summary>
        /// The three values go to columns 1, 2 and 3 in that order. The amount is passed as a
        /// string even though column 3 is typed int. The method returns the new document's ID.
        /// </summary>
        private int AddDocument(string strName, string strCustomerNo, string strCustomer, string strAmount)
        {
            Document doc = new Document();
            doc.DocumentName = strName;
            doc.CustomDataEXs = new List<CustomDataEX> { new CustomDataEX(1, strCustomerNo), new CustomDataEX(2, strCustomer), new CustomDataEX(3, strAmount) };
            return m_objServer.AddNewDocument(ConnectionString, doc, "anna");
        }

        [Fact]
        public void CreatedDatabasesDescribeTheirColumnsNamingsFoldersAndCounters()
        {
            // A database created from a plain list of names is the legacy, non-EX kind, and it is
            // checked against one created from CustomDataEXInfo.
            string strLegacy = CreateLegacyDatabase();
            string strEX = PlatformDatabase.CreateDatabase(DocumentDatabase.Server, "sa", "sa", "EX" + Guid.NewGuid().ToString("N").Substring(0, 10),
                DocumentDatabase.DataFolder, DocumentDatabase.DataFolder, new List<CustomDataEXInfo> { new CustomDataEXInfo("Due", "Due date", typeof(DateTime)) });

            DBInfo legacy = ServerSide.GetDatabaseInformation(strLegacy);
            Assert.Equal(new[] { "Name", "City" }, legacy.CustomDataColumnNames);
            Assert.False(legacy.EXMode);
            Assert.Equal(PlatformDatabase.CurrentDatabaseVersion, legacy.DBVersion);
            Assert.Single(legacy.ItemNamings);
            Assert.Single(legacy.AutoFolders);
            DBInfo ex = ServerSide.GetDatabaseInformation(strEX);
            Assert.True(ex.EXMode);
            // The label and the type name are both read back from the EX column definition.
            Assert.Equal("Due date", Assert.Single(ex.CustomDataEXColumns).ColumnLabel);
            Assert.Equal("DateTime", ex.CustomDataEXColumns[0].DataTypeName);

            AddDocument("Counted", "C1", "Counter", "1");
            // Refreshes the stored totals before they are read. The checks use >= because other
            // tests add documents to the same shared fixture database.
            ServerSide.UpdateDatabaseInformation(ConnectionString);
            DBInfo info = ServerSide.GetDatabaseInformation(ConnectionString);
            Assert.Equal("Documents", info.DatabaseName);
            Assert.Equal(m_objDatabase.ItemsFolder, info.ItemStorageFullPath);
            Assert.Equal(new[] { "CustomerNo", "Customer", "Amount" }, info.CustomDataEXColumns.ConvertAll(c => c.ColumnName));
            Assert.Equal("Claims", Assert.Single(info.WFItemGroups).GroupName);
            // The single work-item type reports the single group it was created with.
            Assert.Equal("Claims", Assert.Single(Assert.Single(info.WFItemTypes).Groups).GroupName);
            Assert.True(info.TotalDocuments >= 1);
            Assert.True(info.TotalBatches >= 1);
        }

        [Fact]
        public void CreatingAnExistingDatabaseReportsTheFailureInsteadOfAConnectionString()
        {
            // Reuses the fixture's catalog name, so the second creation must collide with a
            // database that already exists.
            string strName = new System.Data.SqlClient.SqlConnectionStringBuilder(ConnectionString).InitialCatalog;

            InvalidOperationException error = Assert.Throws<InvalidOperationException>(() => PlatformDatabase.CreateDatabase(DocumentDatabase.Server, "sa", "sa",
                strName, DocumentDatabase.DataFolder, DocumentDatabase.DataFolder, new List<string> { "Name" }));

            // Creation failures surface as an InvalidOperationException whose message starts with
            // the fixed failure prefix, instead of being returned as a connection string.
            Assert.StartsWith("Meridian Database Creation Failed: ", error.Message);
        }

        [Fact]
        public void DocumentWithCustomDataNoteAndTwoFilesReadsBackByID()
        {
            // Source files sit next to the items folder under the "src" suffix, so Dispose removes
            // them as well.
            string strFolder = Directory.CreateDirectory(m_objDatabase.ItemsFolder + "src").FullName;
            File.WriteAllText(Path.Combine(strFolder, "page1.txt"), "first page on disk");
            File.WriteAllText(Path.Combine(strFolder, "scan.txt"), "scan in the database");
            Document doc = new Document();
            doc.DocumentName = "Invoice 7";
            doc.CustomDataEXs = new List<CustomDataEX> { new CustomDataEX(2, "Acme") };
            doc.Notes = new List<Note> { new Note("call back") };
            // This file is attached at creation; the second file is added afterwards with the
            // store-in-database flag set.
            doc.Files = new List<FileInformation> { new FileInformation(Path.Combine(strFolder, "page1.txt")) };

            int intID = m_objServer.AddNewDocument(ConnectionString, doc, "anna");
            // The fourth argument is true, so this file is expected back with StoreFileInDB set. A
            // history entry naming the file is expected too.
            m_objServer.AddFileToDocument(ConnectionString, new FileInformation(Path.Combine(strFolder, "scan.txt")), intID, true, "", m_objDatabase.ItemsFolder, "anna");

            Document read = m_objServer.GetDocumentByID(ConnectionString, intID);
            Assert.Equal("Invoice 7", read.DocumentTitle);
            Assert.Equal("Acme", Assert.Single(read.CustomDataEXs).Value);
            Assert.Equal("call back", Assert.Single(read.Notes).NoteText);
            // Only the later AddFileToDocument call is expected to leave history text that
            // contains the file name.
            Assert.Single(read.History, h => h.HistoryText.Contains("scan.txt"));
            FileInformation storedOnDisk = Assert.Single(read.Files, f => !f.StoreFileInDB);
            FileInformation storedInDB = Assert.Single(read.Files, f => f.StoreFileInDB);
            // The file kept on disk is expected under a subfolder of the items folder named by
            // today's date in yyyyMMdd form.
            Assert.True(File.Exists(Path.Combine(m_objDatabase.ItemsFolder, DateTime.Now.ToString("yyyyMMdd"), "page1.txt")));
            Assert.Equal("first page on disk", System.Text.Encoding.UTF8.GetString(m_objServer.GetFileByID(ConnectionString, storedOnDisk.ID)));
            Assert.Equal("scan in the database", System.Text.Encoding.UTF8.GetString(m_objServer.GetFileByID(ConnectionString, storedInDB.ID)));
            // Lookup by file name is expected to find both files, whether stored on disk or in the
            // database.
            Assert.Equal("first page on disk", System.Text.Encoding.UTF8.GetString(m_objServer.GetFileByName(ConnectionString, "page1.txt")));
            Assert.Equal("scan in the database", System.Text.Encoding.UTF8.GetString(m_objServer.GetFileByName(ConnectionString, "scan.txt")));
        }

        [Fact]
        public void UpdatedDocumentKeepsItsChangesAndDeletedDocumentIsGone()
        {
            int intID = AddDocument("Draft", "C2", "Bolt", "2");
            Document doc = m_objServer.GetDocumentByID(ConnectionString, intID);
            doc.DocumentName = "Final";
            doc.SecurityCode = "S1";

            m_objServer.UpdateDocument(ConnectionString, doc, "bo");
            Document updated = m_objServer.GetDocumentByID(ConnectionString, intID);
            // Deleting marks the document: it can still be read by ID, with Deleted set and
            // DeletedBy recording the user.
            m_objServer.DeleteDocumentByID(ConnectionString, intID, "bo");

            Assert.Equal("Final", updated.DocumentName);
            Assert.Equal("S1", updated.SecurityCode);
            Document deleted = m_objServer.GetDocumentByID(ConnectionString, intID);
            Assert.True(deleted.Deleted);
            Assert.Equal("bo", deleted.DeletedBy);
        }

        [Fact]
        public void CustomDataValuesAreModifiedRemovedAddedAndLookedUp()
        {
            int intID = AddDocument("Order", "C3", "Cobalt", "30");
            AddDocument("Order 2", "C4", "Cobalt", "40");
            // The stored values carry their own IDs, which the modify and remove calls below rely
            // on.
            List<CustomDataEX> lstValues = m_objServer.GetDocumentByID(ConnectionString, intID).CustomDataEXs;

            CustomDataEX customer = lstValues.Find(c => c.ColumnID == 2);
            DataTable table = new DataTable();
            table.Columns.Add("ID", typeof(int));
            table.Columns.Add("ColumnID", typeof(int));
            table.Columns.Add("ValueString", typeof(string));
            // The replacement value is built from a DataRow carrying the stored value's ID, column
            // 2 and the new string. This is how ModifyCustomDataEX knows which stored value to
            // change.
            ServerSide.ModifyCustomDataEX(ConnectionString, "Cobalt", new CustomDataEX(table.Rows.Add(customer.ID, 2, "Copper")), "bo");
            // Removes the amount value and then adds a new one, so exactly one column-3 value must
            // remain afterwards.
            ServerSide.RemoveCustomDataEX(ConnectionString, lstValues.Find(c => c.ColumnID == 3), "bo");
            ServerSide.AddCustomDataEXToDocument(ConnectionString, new CustomDataEX(3, "35"), intID, "bo");

            Document doc = m_objServer.GetDocumentByID(ConnectionString, intID);
            Assert.Equal("Copper", doc.CustomDataEXs.Find(c => c.ColumnID == 2).Value);
            Assert.Equal("35", Assert.Single(doc.CustomDataEXs, c => c.ColumnID == 3).Value);
            // Column 1 is the lookup column, so its values from both documents appear in the
            // lookup list.
            Assert.Contains("C3", ServerSide.GetCustomDataLookupValues(ConnectionString, 1));
            Assert.Contains("C4", ServerSide.GetCustomDataLookupValues(ConnectionString, 1));
            // Looks up the record whose key column 1 holds C3. The modified customer value must be
            // part of that record.
            List<CustomDataEX> lstRecord = ServerSide.GetCustomDataEXRecords(ConnectionString, 1, "C3");
            Assert.Contains(lstRecord, c => c.ColumnID == 2 && c.Value == "Copper");
        }

        [Fact]
        public void QueriesFindDocumentsAndWorkItemsByAllColumnsOneColumnAndRange()
        {
            int intFirst = AddDocument("Query 1", "Q1", "Quartz", "500");
            int intSecond = AddDocument("Query 2", "Q2", "Quartz", "700");
            // The due date is five days out, matching the type's default days before overdue.
            WFItem item = new WFItem { ItemTitle = "Case Q", ItemTypeID = 1, ItemGroupID = 1, DateDue = DateTime.Today.AddDays(5) };
            int intItemID = m_objServer.AddNewWFItem(ConnectionString, item, new[] { intFirst }, "anna");

            // A column ID of -1 searches all columns. Both documents match on the customer, and so
            // does the work item linked only to the first document.
            QueryResult all = m_objServer.QueryAllByCustomDataEX(ConnectionString, "Quartz", -1);
            Assert.Equal(new[] { intFirst, intSecond }, all.Documents.ConvertAll(d => d.ID).ToArray());
            Assert.Equal(intItemID, Assert.Single(all.WFItems).ID);
            Assert.Equal("Customer", Assert.Single(all.Columns).ColumnName);
            Assert.Equal(intSecond, Assert.Single(m_objServer.QueryForDocumentsByCustomDataEX(ConnectionString, "Q2", 1).Documents).ID);
            // Column 2 holds the customer, so the key value Q2 is not found there.
            Assert.Empty(m_objServer.QueryForDocumentsByCustomDataEX(ConnectionString, "Q2", 2).Documents);
            Assert.Equal(intItemID, Assert.Single(m_objServer.QueryForWFItemsByDocumentCustomDataEX(ConnectionString, "Q1", 1).WFItems).ID);

            // The range runs on column 3, the amount: 450 to 600 takes in 500 but not 700.
            QueryResult range = m_objServer.QueryAllByCustomDataEXRange(ConnectionString, "450", "600", 3);
            Assert.Equal(intFirst, Assert.Single(range.Documents).ID);
            Assert.Equal(intItemID, Assert.Single(range.WFItems).ID);
            Assert.Equal("Amount", Assert.Single(range.Columns).ColumnName);
            Assert.Equal(intSecond, Assert.Single(m_objServer.QueryForDocumentsByCustomDataEXRange(ConnectionString, "650", "750", 3).Documents).ID);
            // The work item is linked only to the first document, whose amount of 500 lies outside
            // 650 to 750, so no work items come back.
            Assert.Empty(m_objServer.QueryForWFItemsByDocumentCustomDataRange(ConnectionString, "650", "750", 3).WFItems);
        }

        [Fact]
        public void LegacyCustomDataIsReadBackPerRowAndQueriedByColumn()
        {
            string strLegacy = CreateLegacyDatabase();
            List<string> lstNames = new List<string> { "Name", "City" };
            // The empty City value checks how an empty entry is stored and read back.
            List<string> lstValues = new List<string> { "Berg", "" };
            int intFirst = m_objServer.ImportNewDocument(strLegacy, lstNames, lstValues, "First", 0, 1, 1, false, "", "anna", null, "");
            int intSecond = m_objServer.ImportNewDocument(strLegacy, lstNames, new List<string> { "Dahl", "Oslo" }, "Second", 0, 1, 1, false, "", "anna", null, "");
            m_objServer.ImportNewDocument(strLegacy, lstNames, new List<string> { "Eng", "Oslo" }, "Third", 0, 1, 1, false, "", "anna", null, "");
            int intItemID = m_objServer.AddNewWFItem(strLegacy, new WFItem { ItemTitle = "Case L", ItemTypeID = 1, ItemGroupID = 1, DateDue = DateTime.Today }, new[] { intSecond }, "anna");

            // The caller's list must come out of the import unchanged.
            Assert.Equal("", lstValues[1]);
            CustomData data = Assert.Single(m_objServer.GetDocumentByID(strLegacy, intFirst).CustomDatas);
            // The pairs come back in column order, and the empty value comes back as an empty
            // string.
            Assert.Equal(new[] { "Name=Berg", "City=" }, data.DataCollection.ConvertAll(p => p.Key + "=" + p.Value));
            Assert.Equal(2, m_objServer.QueryForDocumentsByCustomData(strLegacy, "City", "Oslo", QueryLikeness.EQUAL).Documents.Count);
            // NOT excludes the two Oslo rows and leaves only the first document, whose City is
            // empty.
            Assert.Equal(intFirst, Assert.Single(m_objServer.QueryForDocumentsByCustomData(strLegacy, "City", "Oslo", QueryLikeness.NOT).Documents).ID);
            // LIKE matches part of a name: "ah" is found only in the second document's name, which
            // is the one linked to the work item.
            Assert.Equal(intItemID, Assert.Single(m_objServer.QueryForWFItemsByDocumentCustomData(strLegacy, "Name", "ah", QueryLikeness.LIKE).WFItems).ID);
            // An unknown column name is expected to give zero results rather than an error.
            Assert.Equal(0, m_objServer.QueryAllByCustomData(strLegacy, "Street", "Oslo", QueryLikeness.EQUAL).ResultCountTotal);
        }

        /// <summary>
        /// Legacy databases are made from a plain list of column names, with no EX column
        /// definitions.
        /// </summary>
        private static string CreateLegacyDatabase()
        {
            return PlatformDatabase.CreateDatabase(DocumentDatabase.Server, "sa", "sa", "Legacy" + Guid.NewGuid().ToString("N").Substring(0, 10),
                DocumentDatabase.DataFolder, DocumentDatabase.DataFolder, new List<string> { "Name", "City" });
        }

        [Fact]
        public void OlderDatabaseIsBroughtUpToTheCurrentVersion()
        {
            string strOld = CreateLegacyDatabase();
            // The next statements take a fresh legacy database back to an older state. They drop a
            // procedure, a table and a column, add a stray procedure and view, and set an older
            // version string.
            ExecuteSprocs.ExecuteTSQLCommand(strOld, "DROP PROCEDURE sp_GetFileBytesByName", null);
            ExecuteSprocs.ExecuteTSQLCommand(strOld, "CREATE PROCEDURE sp_Extra AS SELECT 1", null);
            ExecuteSprocs.ExecuteTSQLCommand(strOld, "DROP TABLE tbl_WFITEMINFOXPOSSIBLEMATCH", null);
            ExecuteSprocs.ExecuteTSQLCommand(strOld, "CREATE VIEW vw_Extra AS SELECT 1 AS One", null);
            ExecuteSprocs.ExecuteTSQLCommand(strOld, "ALTER TABLE tbl_DOCINFO DROP COLUMN ShowAnnotations", null);
            ExecuteSprocs.ExecuteTSQLCommand(strOld, "UPDATE tbl_DATABASEINFO SET DBVersion = N'4.1'", null);

            Assert.Equal("4.1", ServerSide.GetDatabaseInformation(strOld).DBVersion);

            // The first read is expected to report the old version and this second read the
            // current one. After it, the dropped procedure and table exist again.
            Assert.Equal(PlatformDatabase.CurrentDatabaseVersion, ServerSide.GetDatabaseInformation(strOld).DBVersion);
            Assert.Single(ExecuteSprocs.ExecuteTSQLCommand(strOld, "SELECT 1 FROM INFORMATION_SCHEMA.ROUTINES WHERE SPECIFIC_NAME = 'sp_GetFileBytesByName'", null).Rows);
            Assert.Single(ExecuteSprocs.ExecuteTSQLCommand(strOld, "SELECT 1 FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbl_WFITEMINFOXPOSSIBLEMATCH'", null).Rows);
            int intID = m_objServer.ImportNewDocument(strOld, new List<string> { "Name" }, new List<string> { "Ny" }, "After update", 0, 1, 1, false, "", "anna", null, "");
            // The restored ShowAnnotations column must work for documents imported after the
            // update.
            Assert.False(m_objServer.GetDocumentByID(strOld, intID).ShowAnnotations);
        }

        [Fact]
        public void FailedUpdateCommitsNothingAndReportsTheBlock()
        {
            string strOld = CreateLegacyDatabase();
            ExecuteSprocs.ExecuteTSQLCommand(strOld, "DROP TABLE tbl_WFITEMINFOXPOSSIBLEMATCH", null);
            ExecuteSprocs.ExecuteTSQLCommand(strOld, "DROP PROCEDURE sp_GetFileBytesByName", null);
            // A table that takes the procedure's name makes recreating that procedure fail partway
            // through the update.
            ExecuteSprocs.ExecuteTSQLCommand(strOld, "CREATE TABLE sp_GetFileBytesByName (ID int)", null);

            Exception error = Assert.ThrowsAny<Exception>(() => PlatformDatabase.UpdateDatabase(strOld));

            Assert.Contains("sp_GetFileBytesByName", error.Message);
            // The table dropped earlier must still be missing, so nothing the update did before
            // the failure is committed.
            Assert.Empty(ExecuteSprocs.ExecuteTSQLCommand(strOld, "SELECT 1 FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbl_WFITEMINFOXPOSSIBLEMATCH'", null).Rows);
        }

        [Fact]
        public void ItemNamingStringNamesTheDocuments()
        {
            int intID = AddDocument("Plain", "N1", "Nickel", "9");
            // In the naming string, %#2# and %#1# are replaced by the values of columns 2 and 1.
            int intNamingID = m_objServer.AddNewItemNamingInfo(ConnectionString, "By customer", "%#2# - %#1#");

            m_objServer.ApplyItemNamingInfoToDocuments(ConnectionString, intNamingID, new List<int> { intID });

            Assert.Equal("Nickel - N1", m_objServer.GetDocumentByID(ConnectionString, intID).DocumentTitle);
        }
    }
}
