/*
 * Runs the importers and exporters end to end against real databases and files. Each test instance
 * gets its own temp folder, deleted in Dispose, where it writes import files, scanned files and
 * export output. Setup helpers create platform databases with either plain custom-data columns or
 * EX columns with an item group and type, and create empty legacy databases from a script. Import
 * and Export start work that ends on another thread and block on a ManualResetEvent until
 * FinishedProcessing is raised, returning the finished title or the index text. Results are read
 * back through the ServerSide instance, and one exporter test feeds its XML index into the EX
 * importer to check the round trip.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Platform.Core.ImportExport;
using Platform.Core.Objects;
using Platform.Core.Server;
using Platform.Core.SQL;
using Xunit;

// The importers load their DBInfo through the ClientSide singleton, which makes its connection string the
// client's current one; ClientTests reads that value, so the classes of this assembly run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Platform.Core.Tests
{
    /// <summary>
    /// The importers and exporters as a caller of the library runs them: on the SQL Server stand-in, with the
    /// in-process proxy plugin beside Platform.Core.dll, on files and legacy databases that each test makes.
    /// </summary>
#pragma warning disable 618 // the exporters are marked obsolete: they are kept for moving legacy systems
    public class ImportExportTests : IDisposable
    {
        /// <summary>
        /// The user name recorded as author on the cases and missing documents the tests add
        /// through ServerSide.
        /// </summary>
        private const string STR_USER = "anna";
        /// <summary>
        /// The finished title an importer reports when its import file does not exist.
        /// </summary>
        private const string STR_NOTHING_IMPORTED = "Import file is empty or does not exists. Nothing was imported";
        /// <summary>
        /// Prefix of the finished title when an import fails, for instance when a line names a file
        /// that is not in the objects folder.
        /// </summary>
        private const string STR_FAILED = "Processing Failed: ";
        private static readonly string m_strServer = "127.0.0.1," + Environment.GetEnvironmentVariable("SQLSTANDIN_PORT");
        /// <summary>
        /// Made in a field initializer, so xUnit, which creates a new instance for each test, gives
        /// every test its own folder.
        /// </summary>
        private readonly string m_strFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "importexport" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly ServerSide m_objServer = Singleton<ServerSide>.Instance();

        #region Setup
        /// <summary> A platform database with the custom-data columns Title and FileName and its item store </summary>
        private string CreateEXDatabase()
        {
            // The database name gets ten hex digits of a new GUID, so tests never share a
            // database; in the tests' EX queries Title is column ID 1 and FileName column ID 2.
            string strConnection = PlatformDatabase.CreateDatabase(m_strServer, "sa", "sa", "Import" + Guid.NewGuid().ToString("N").Substring(0, 10), m_strFolder, m_strFolder,
                new List<CustomDataEXInfo> { new CustomDataEXInfo("Title", "Title", typeof(string)), new CustomDataEXInfo("FileName", "File name", typeof(string)) },
                new List<WFItemGroup> { new WFItemGroup("Claims", "Claims") },
                new List<WFItemType> { new WFItemType { TypeName = "Claim", DisplayName = "Claim", DefaultDaysBeforeOverDue = 5 } },
                new List<KeyValuePair<int, int>> { new KeyValuePair<int, int>(1, 1) });
            // Names the database "Imports" and sets the folder for stored item files, under the
            // test folder so Dispose removes them too.
            ServerSide.SetDatabaseProperties(strConnection, "Imports", Path.Combine(m_strFolder, "items"));
            return strConnection;
        }

        /// <summary> An empty database of an older system, with the tables that the test creates in it </summary>
        private static string CreateLegacyDatabase(string strScript)
        {
            string strName = "Legacy" + Guid.NewGuid().ToString("N").Substring(0, 10);
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder { DataSource = m_strServer, InitialCatalog = "master", UserID = "sa", Password = "sa" };
            // Created from master, since the new database does not exist yet; the builder is then
            // pointed at it so the script's tables land inside the new database.
            Execute(builder.ConnectionString, "CREATE DATABASE [" + strName + "]");
            builder.InitialCatalog = strName;
            Execute(builder.ConnectionString, strScript);
            return builder.ConnectionString;
        }

        private static void Execute(string strConnection, string strSql, params SqlParameter[] parameters)
        {
            // A null result from ExecuteTSQLCommand fails the test at the statement that caused it
            // instead of at a later assert.
            Assert.NotNull(ExecuteSprocs.ExecuteTSQLCommand(strConnection, strSql, parameters.ToList()));
        }

        public void Dispose()
        {
            // Deletes recursively, removing import files, scans, stored items and export output
            // together.
            Directory.Delete(m_strFolder, true);
        }

        private string WriteFile(string strName, string strText)
        {
            string strPath = Path.Combine(m_strFolder, strName);
            // Creates any subfolders in the name, such as scans/2024, before writing.
            Directory.CreateDirectory(Path.GetDirectoryName(strPath));
            File.WriteAllText(strPath, strText);
            return strPath;
        }

        /// <summary> Starts the import, which runs on its own thread, waits for its end and returns the end's title </summary>
        private static string Import(IItemImporter importer)
        {
            string strTitle = null;
            ManualResetEvent finished = new ManualResetEvent(false);
            // The handler is attached before StartImporting so an import that ends at once still
            // signals; the title is stored before Set, so it is visible once WaitOne returns.
            importer.FinishedProcessing += e => { strTitle = e.CurrentTitle; finished.Set(); };
            importer.StartImporting();
            // A minute without FinishedProcessing fails the test instead of hanging it.
            Assert.True(finished.WaitOne(60000));
            return strTitle;
        }

        /// <summary> Starts an export and returns its index file as it was when FinishedProcessing was raised </summary>
        private static string Export(Action start, Action<EventHandler<ProcessEventArgs>> subscribe, string strIndexFile)
        {
            string strText = null;
            ManualResetEvent finished = new ManualResetEvent(false);
            // The caller passes how to attach the handler, so this one helper serves both exporter
            // types.
            subscribe((sender, e) =>
            {
                // The index is read inside the handler, at the moment FinishedProcessing is
                // raised; FileShare.ReadWrite lets the open succeed even if another handle still
                // has the file open for writing.
                using (StreamReader reader = new StreamReader(new FileStream(strIndexFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    strText = reader.ReadToEnd();
                finished.Set();
            });
            start();
            Assert.True(finished.WaitOne(60000));
            return strText;
        }

        private string FileText(string strConnection, Document document)
        {
            // Single throws unless the document has exactly one file; its bytes are decoded as
            // UTF-8, the encoding File.WriteAllText used for the scans.
            return System.Text.Encoding.UTF8.GetString(m_objServer.GetFileByID(strConnection, document.Files.Single().ID));
        }
        #endregion

        [Fact]
        public void CsvImportMakesOneDocumentPerLineWithItsCustomDataAndFile()
        {
            // A plain custom-data database whose three columns match the CSV heading, so each
            // line's values are stored under Title, City and FileName.
            string strConnection = PlatformDatabase.CreateDatabase(m_strServer, "sa", "sa", "Csv" + Guid.NewGuid().ToString("N").Substring(0, 10),
                m_strFolder, m_strFolder, new List<string> { "Title", "City", "FileName" });
            ServerSide.SetDatabaseProperties(strConnection, "Leases", Path.Combine(m_strFolder, "items"));
            WriteFile("scans/lease1.txt", "first lease");
            // lease2.txt lies in a subfolder of the objects path while the CSV names only the
            // file, so the import must also find files below ImportObjectsPath.
            WriteFile("scans/2024/lease2.txt", "second lease");
            // Fields are separated by semicolons and quoted, so "Bergen, Norway" stays one value;
            // the heading is skipped, column 0 becomes the document name and column 2 names the
            // file, and Lease 3 reuses lease1.txt.
            ItemImporter importer = new ItemImporter(strConnection)
            {
                ImportFileFullName = WriteFile("leases.csv", "Title;City;FileName\r\n\"Lease 1\";\"Oslo\";\"lease1.txt\"\r\n\"Lease 2\";\"Bergen\";\"lease2.txt\"\r\n\"Lease 3\";\"Bergen, Norway\";\"lease1.txt\"\r\n"),
                ImportObjectsPath = Path.Combine(m_strFolder, "scans"),
                SkipFirstLine = true,
                DocumentNameColumnNumber = 0,
                FileNameColumnNumber = 2
            };

            Import(importer);

            // An EQUAL query on "Bergen" matches only Lease 2 and not the "Bergen, Norway" line,
            // which Single would otherwise reject.
            Document lease = m_objServer.QueryForDocumentsByCustomData(strConnection, "City", "Bergen", QueryLikeness.EQUAL).Documents.Single();
            Assert.Equal("Lease 2", lease.DocumentName);
            // All three columns are kept as custom data in heading order, including the ones used
            // for the name and the file.
            Assert.Equal(new[] { "Title=Lease 2", "City=Bergen", "FileName=lease2.txt" }, lease.CustomDatas.Single().DataCollection.Select(p => p.Key + "=" + p.Value));
            Assert.Equal("second lease", FileText(strConnection, lease));
            Assert.Equal("first lease", FileText(strConnection, m_objServer.QueryForDocumentsByCustomData(strConnection, "City", "Oslo", QueryLikeness.EQUAL).Documents.Single()));
            Assert.Equal(new[] { "Title=Lease 3", "City=Bergen, Norway", "FileName=lease1.txt" },
                m_objServer.QueryForDocumentsByCustomData(strConnection, "City", "Bergen, Norway", QueryLikeness.EQUAL).Documents.Single().CustomDatas.Single().DataCollection.Select(p => p.Key + "=" + p.Value));
            // A missing import file ends with the nothing-imported title rather than with the
            // failure prefix.
            Assert.Equal(STR_NOTHING_IMPORTED, Import(new ItemImporter(strConnection) { ImportFileFullName = Path.Combine(m_strFolder, "missing.csv") }));
            // The same importer is reused with a new file whose only line names a file missing
            // from the objects folder; that run ends with the failure prefix.
            importer.ImportFileFullName = WriteFile("lost.csv", "Title;City;FileName\r\n\"Lease 4\";\"Oslo\";\"lost.txt\"\r\n");
            Assert.StartsWith(STR_FAILED, Import(importer));
        }

        [Fact]
        public void EXCsvImportOffersTheImportedDocumentToTheCaseWaitingForIt()
        {
            string strConnection = CreateEXDatabase();
            // A case of item type 1 and group 1, the ones CreateEXDatabase made, which then gets a
            // missing document named like the import's line.
            int intCaseID = m_objServer.AddNewWFItem(strConnection, new WFItem { ItemTitle = "Claim 7", ItemTypeID = 1, ItemGroupID = 1, DateDue = DateTime.Today.AddDays(5) }, STR_USER);
            m_objServer.AddMissingDocumentToWFItem(strConnection, intCaseID, new Document { DocumentName = "Contract 7" }, STR_USER);
            WriteFile("scans/contract7.txt", "signed contract");
            // ImportFileType.Text reads the semicolon-separated file; here the fields are not
            // quoted.
            ItemImporterEX importer = new ItemImporterEX(strConnection, ImportFileType.Text)
            {
                ImportFileFullName = WriteFile("contracts.csv", "Title;FileName\r\nContract 7;contract7.txt\r\n"),
                ImportObjectsPath = Path.Combine(m_strFolder, "scans"),
                SkipFirstLine = true,
                DocumentNameColumnNumber = 0,
                FileNameColumnNumber = 1
            };

            Import(importer);

            // Column ID 1 holds the document name taken from field 0 of the line, and ID 2 holds
            // the file name.
            Document contract = m_objServer.QueryForDocumentsByCustomDataEX(strConnection, "Contract 7", 1).Documents.Single();
            Assert.Equal("contract7.txt", contract.CustomDataEXs.Single(c => c.ColumnID == 2).Value);
            Assert.Equal("signed contract", FileText(strConnection, contract));
            // The imported document, named like the case's missing document, is offered to the
            // waiting case as a possible match.
            Assert.Equal(contract.ID, m_objServer.GetWFItemByID(strConnection, intCaseID).PossibleMatchedDocuments.Single().ID);
            Assert.Equal(STR_NOTHING_IMPORTED, Import(new ItemImporterEX(strConnection, ImportFileType.Text) { ImportFileFullName = Path.Combine(m_strFolder, "missing.csv") }));
            importer.ImportFileFullName = WriteFile("lost.csv", "Title;FileName\r\nContract 8;lost.txt\r\n");
            Assert.StartsWith(STR_FAILED, Import(importer));
            // A file of one line without a heading.
            importer.SkipFirstLine = false;
            importer.ImportFileFullName = WriteFile("single.csv", "Contract 9;contract7.txt\r\n");
            Assert.Equal("ImportProcess Finished!", Import(importer));
            // With SkipFirstLine false the only line is imported, making exactly one document
            // named from its first field.
            Assert.Single(m_objServer.QueryForDocumentsByCustomDataEX(strConnection, "Contract 9", 1).Documents);
        }

        [Fact]
        public void EXXmlImportMakesTheCaseWithItsNoteHistoryDocumentFileAndMissingDocument()
        {
            string strConnection = CreateEXDatabase();
            WriteFile("scans/claim.txt", "claim form");
            string strImportFile = Path.Combine(m_strFolder, "claims.xml");
            // Opened with a name and a count, ImportFile writes an import file; the nested Start
            // and End calls build one workflow item holding a note, a history entry, a document
            // with custom data and a file, and a missing document.
            ImportFile file = new ImportFile(strImportFile, "Test", 1);
            // STR_USER in this call comes back as the case's CheckedOutBy after the import.
            file.StartWorkflowItem("Claim 9", "1", "1", 0, STR_USER, "bo", DateTime.Today, DateTime.Today.AddDays(5));
            file.StartNoteItem("call the customer", DateTime.Today, ImportExport.ItemType.Workflow, "bo", true);
            file.StartHistoryItem("case moved from the old system", DateTime.Today, ImportExport.ItemType.Workflow, "bo", true);
            file.StartDocumentItem("Claim form", "", "1", "1", "1", "Claim 9");
            // Custom data column "1" gets "Claim form 9", the value the case is later looked up
            // by.
            file.StartCustomDataItem("1", "Claim form 9", true);
            // Only the file name is given; the importer finds it under ImportObjectsPath, the
            // scans folder.
            file.StartFileItem("claim.txt", false, true);
            file.EndDocumentItem();
            file.StartMissingDocumentItem("Receipt 9", true);
            file.EndWorkFlowItem();
            file.Close();

            // Opened with the path alone, ImportFile reads; the single workflow item, with
            // everything nested in it, counts as one item.
            ImportFile reader = new ImportFile(strImportFile);
            reader.Read();
            Assert.Equal(1, reader.GetTotalItems());
            reader.Close();

            Import(new ItemImporterEX(strConnection, ImportFileType.XML) { ImportFileFullName = strImportFile, ImportObjectsPath = Path.Combine(m_strFolder, "scans") });

            // The search finds the case through its document's custom data; the asserts then read
            // notes, history, documents and missing documents from the copy fetched by ID.
            WFItem claim = m_objServer.QueryForWFItemsByDocumentCustomDataEX(strConnection, "Claim form 9", 1).WFItems.Single();
            claim = m_objServer.GetWFItemByID(strConnection, claim.ID);
            Assert.Equal("Claim 9", claim.ItemTitle);
            Assert.Equal(STR_USER, claim.CheckedOutBy);
            Assert.Equal("call the customer", claim.Notes.Single().NoteText);
            // Contains is used because only this imported entry is checked, not the whole history.
            Assert.Contains(claim.History, h => h.HistoryText == "case moved from the old system");
            Document form = claim.Documents.Single();
            Assert.Equal("Claim form", form.DocumentName);
            Assert.Equal("claim form", FileText(strConnection, form));
            Assert.Equal("Receipt 9", claim.MissingDocuments.Single().DocumentName);
            Assert.Empty(claim.PossibleMatchedDocuments);

            // A document outside any workflow item whose file is not in the scans folder, so this
            // import reports failure.
            file = new ImportFile(Path.Combine(m_strFolder, "lost.xml"), "Test", 1);
            file.StartDocumentItem("Lost form", "", "1", "1", "0", "");
            file.StartFileItem("lost.txt", false, true);
            file.EndDocumentItem();
            file.Close();
            Assert.StartsWith(STR_FAILED, Import(new ItemImporterEX(strConnection, ImportFileType.XML) { ImportFileFullName = Path.Combine(m_strFolder, "lost.xml"), ImportObjectsPath = Path.Combine(m_strFolder, "scans") }));
        }

        [Fact]
        public void SmartArchiveExportWritesAnIndexAndFilesThatTheXmlImportReads()
        {
            // Each legacy item links to a user-values row through USERVALUES_ID; the A1 to A6
            // columns are created but never filled.
            string strLegacy = CreateLegacyDatabase(
                "CREATE TABLE tbl_ITEMS (ID int, Title nvarchar(100), FileName nvarchar(255), USERVALUES_ID int, A1 int, A2 int, A3 int, A4 int, A5 int, A6 int);" +
                "CREATE TABLE tbl_USERVALUES (ID int, DocumentTitle nvarchar(100), ImagePath nvarchar(255))");
            Execute(strLegacy, "INSERT INTO tbl_ITEMS (ID, Title, FileName, USERVALUES_ID) VALUES (1, @Title, @FileName, 1)",
                new SqlParameter("@Title", "Deed"), new SqlParameter("@FileName", "deed.txt"));
            // Parameters bind by name, so giving @Path before @Title makes no difference.
            Execute(strLegacy, "INSERT INTO tbl_USERVALUES (ID, DocumentTitle, ImagePath) VALUES (1, @Title, @Path)",
                new SqlParameter("@Path", Path.Combine("archive", "deed.txt")), new SqlParameter("@Title", "Deed 12"));
            WriteFile("archive/deed.txt", "deed of sale");
            // A second deed.txt, from another folder, shares the block folder with the first.
            Execute(strLegacy, "INSERT INTO tbl_ITEMS (ID, Title, FileName, USERVALUES_ID) VALUES (2, @Title, @FileName, 2)",
                new SqlParameter("@Title", "Deed"), new SqlParameter("@FileName", "2024/deed.txt"));
            Execute(strLegacy, "INSERT INTO tbl_USERVALUES (ID, DocumentTitle, ImagePath) VALUES (2, @Title, @Path)",
                new SqlParameter("@Path", Path.Combine("archive", "2024", "deed.txt")), new SqlParameter("@Title", "Deed 13"));
            WriteFile("archive/2024/deed.txt", "second deed");
            // The storage path is given with a trailing slash.
            SmartArchiveExporter exporter = new SmartArchiveExporter(strLegacy)
            {
                DestinationFolder = Path.Combine(m_strFolder, "export"),
                ItemsStorageFullPath = Path.Combine(m_strFolder, "archive") + "/",
                ImageColumnNumber = 2,
                DocumentTitleColumnNumber = 1
            };
            string strDisc = Path.Combine(m_strFolder, "export", "DISC1");
            // The exporter writes an index named with today's date into DISC1, both as .txt and as
            // .xml; the test reads the first and imports the second.
            string strIndex = Path.Combine(strDisc, "DISC1_Index" + DateTime.Now.ToString("yyyyMMdd"));

            // Each line is the quoted title and the file's path inside the disc under block folder
            // 1, where the second deed.txt is expected as 2_deed.txt; splitting on '\n' and
            // trimming each line drops the '\r' of the line ends.
            Assert.Equal(new[] { "\"Deed 12\";\"\\1\\deed.txt\"", "\"Deed 13\";\"\\1\\2_deed.txt\"" },
                Export(exporter.StartExport, handler => exporter.FinishedProcessing += handler, strIndex + ".txt").Trim().Split('\n').Select(l => l.Trim()));
            string strConnection = CreateEXDatabase();
            // The XML index, with the disc folder as objects path, brings the export into a new EX
            // database.
            Import(new ItemImporterEX(strConnection, ImportFileType.XML) { ImportFileFullName = strIndex + ".xml", ImportObjectsPath = strDisc });

            Document deed = m_objServer.QueryForDocumentsByCustomDataEX(strConnection, "Deed 12", 1).Documents.Single();
            Assert.Equal("Deed 12", deed.DocumentName);
            Assert.Equal("deed.txt", deed.CustomDataEXs.Single(c => c.ColumnID == 2).Value);
            Assert.Equal("deed of sale", FileText(strConnection, deed));
            Assert.Equal("second deed", FileText(strConnection, m_objServer.QueryForDocumentsByCustomDataEX(strConnection, "Deed 13", 1).Documents.Single()));
        }

        [Fact]
        public void SmartFlowExportWritesTheDocumentsOfEachCaseToTheIndexAndTheirFiles()
        {
            // The exporter's case and document types are nested and not public, so the test
            // reaches them by reflection to build a case in the exporter's own format.
            Type typCase = typeof(SmartFlowExporter).GetNestedType("WFItem", BindingFlags.NonPublic);
            Type typDocument = typeof(SmartFlowExporter).GetNestedType("ItemObject", BindingFlags.NonPublic);
            object objCase = Activator.CreateInstance(typCase);
            // Made with a file name and a flag; BinaryItem then holds the file's content.
            object objDocument = Activator.CreateInstance(typDocument, "policy.txt", true);
            typDocument.GetProperty("InsuranceNO").SetValue(objDocument, "INS-4");
            typDocument.GetProperty("Owner").SetValue(objDocument, "Berg");
            typDocument.GetProperty("BinaryItem").SetValue(objDocument, System.Text.Encoding.UTF8.GetBytes("policy text"));
            typCase.GetMethod("AddDocument").Invoke(objCase, new[] { objDocument });
            // A document without a file, and one whose file name has no extension.
            object objNoFile = Activator.CreateInstance(typDocument);
            typDocument.GetProperty("InsuranceNO").SetValue(objNoFile, "INS-5");
            typCase.GetMethod("AddDocument").Invoke(objCase, new[] { objNoFile });
            object objReadme = Activator.CreateInstance(typDocument, "README", true);
            typDocument.GetProperty("BinaryItem").SetValue(objReadme, System.Text.Encoding.UTF8.GetBytes("read me"));
            typCase.GetMethod("AddDocument").Invoke(objCase, new[] { objReadme });
            string strLegacy = CreateLegacyDatabase("CREATE TABLE tbl_WFITEMS (ID int, Object varbinary(max))");
            // SerializeThis turns the whole case, documents included, into the bytes stored in the
            // legacy Object column for the exporter.
            Execute(strLegacy, "INSERT INTO tbl_WFITEMS (ID, Object) VALUES (1, @Object)", new SqlParameter("@Object", typCase.GetMethod("SerializeThis").Invoke(objCase, null)));
            SmartFlowExporter exporter = new SmartFlowExporter(strLegacy) { DestinationFolder = Path.Combine(m_strFolder, "export") };
            string strDisc = Path.Combine(m_strFolder, "export", "DISC1");

            // One index line per document, in the order the documents were added to the case.
            string strIndex = Export(exporter.StartExport, handler => exporter.FinishedProcessing += handler,
                Path.Combine(strDisc, "DISC1_Index" + DateTime.Now.ToString("yyyyMMdd") + ".txt"));

            // Seventeen empty quoted fields: every index line has nineteen fields, the first
            // holding InsuranceNO, the ninth Owner and the last the file's path on the disc.
            string strEmpty = string.Concat(Enumerable.Repeat("\"\";", 17));
            Assert.Equal(new[] { "\"INS-4\";\"\";\"\";\"\";\"\";\"\";\"\";\"\";\"Berg\";\"\";\"\";\"\";\"\";\"\";\"\";\"\";\"\";\"\";\"\\1\\policy.txt\"",
                "\"INS-5\";" + strEmpty + "\"\"", "\"\";" + strEmpty + "\"\\1\\README\"" }, strIndex.Trim().Split('\n').Select(l => l.Trim()));
            // The files are written under block folder 1 of the disc with the content from
            // BinaryItem.
            Assert.Equal("policy text", File.ReadAllText(Path.Combine(strDisc, "1", "policy.txt")));
            Assert.Equal("read me", File.ReadAllText(Path.Combine(strDisc, "1", "README")));
        }
    }
#pragma warning restore 618
}
