/*
 * Tests the client-side object model on objects built in memory. The tests cover building Document
 * and WFItem from DataRows, the XmlSerializer round trip of a work item with its documents, and
 * titles and tree paths made from naming and auto-folder strings. They also check history and
 * external data added to new documents, and the events of Query around a finished or failing
 * search.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Xml.Serialization;
using Platform.Core.Objects;
using Xunit;

namespace Platform.Core.Tests
{
    public class ObjectsTests
    {
        // A document row as the server's document procedures return it.
        private static Document MakeDocument(int id, string namingString, string autoFolderString)
        {
            // Only these columns are given, so the other fields of the row stay at their defaults.
            DataTable table = new DataTable();
            table.Columns.Add("ID", typeof(int));
            table.Columns.Add("DocumentName", typeof(string));
            table.Columns.Add("ItemNamingString", typeof(string));
            table.Columns.Add("AutoFolderString", typeof(string));
            table.Rows.Add(id, "scan0001.tif", namingString, autoFolderString);
            Document document = new Document(table.Rows[0]);
            // Columns 1, 2 and 3 feed the naming and auto-folder tokens used in the tests.
            document.CustomDataEXs = new List<CustomDataEX> { new CustomDataEX(1, "Anna"), new CustomDataEX(2, "Berg"), new CustomDataEX(3, "Stockholm") };
            return document;
        }

        [Fact]
        public void WFItemTravelsThroughTheCompressedXmlWireFormat()
        {
            DataTable table = new DataTable();
            table.Columns.Add("ID", typeof(int));
            table.Columns.Add("GUID", typeof(Guid));
            table.Columns.Add("ItemTitle", typeof(string));
            table.Columns.Add("ItemStatus", typeof(short));
            Guid instance = Guid.NewGuid();
            table.Rows.Add(12, instance, "Claim 2024-17", (short)WFItemStatus.Started);
            WFItem item = new WFItem(table.Rows[0]);
            item.Documents = new List<Document> { MakeDocument(7, "%#1# %#2#", "") };

            XmlSerializer serializer = new XmlSerializer(typeof(WFItem));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, item);
            // The nested document's title must still be computed from its naming string after
            // deserialization.
            WFItem copy = (WFItem)serializer.Deserialize(new StringReader(writer.ToString()));

            Assert.Equal(12, copy.ID);
            Assert.Equal(instance, copy.InstanceGUID);
            Assert.Equal(WFItemStatus.Started, copy.ItemStatus);
            Assert.Equal("Claim 2024-17", copy.ItemTitle);
            Assert.Equal("Anna Berg", copy.Documents[0].DocumentTitle);
        }

        [Fact]
        public void DocumentTitleAndTreePathComeFromNamingAndAutoFolderStrings()
        {
            // %#ID# takes the document's ID, and %#9# names a column the document lacks, which is
            // expected to add nothing.
            Document document = MakeDocument(7, "%#1# %#2# (%#ID#)%#9#", "%#3#%#8#");

            Assert.Equal("Anna Berg (7)", document.DocumentTitle);
            // The auto-folder string gives the folder, here the value of column 3, and the title
            // follows after a backslash.
            Assert.Equal("Stockholm\\Anna Berg (7)", document.BindableTreePath);
        }

        [Fact]
        public void DocumentWithoutNamingStringIsTitledByItsName()
        {
            // With an empty naming string the title falls back to the document name.
            Assert.Equal("scan0001.tif", MakeDocument(7, "", "").DocumentTitle);
        }

        [Fact]
        public void HistoryAddedToANewDocumentIsKept()
        {
            Document document = new Document();
            document.AddHistory(new History());

            Assert.Single(document.History);
        }

        [Fact]
        public void ExternalDataIsAddedToADocumentWithoutCustomData()
        {
            Document document = new Document();
            document.AddExternalCustomDataEXs(new List<CustomDataEX> { new CustomDataEX(4, "A-1001") });

            Assert.Equal("A-1001", document.CustomDataEXs[0].Value);
        }

        [Fact]
        public void QueryStartsOnTheCallersThreadAndAbortAfterCompletionReportsNothing()
        {
            Query query = new Query();
            int startedOn = -1, completions = 0;
            ManualResetEvent done = new ManualResetEvent(false);
            // Records the thread ID so the test can check that QueryStarted is raised on the
            // thread that calls ExecuteQuery.
            query.QueryStarted += (sender, e) => startedOn = Thread.CurrentThread.ManagedThreadId;
            query.QueryCompleted += (sender, e) => { Interlocked.Increment(ref completions); done.Set(); };

            query.ExecuteQuery();
            Assert.True(done.WaitOne(10000));
            // Aborting after completion must not raise QueryCompleted a second time.
            query.AbortQuery();

            Assert.Equal(Thread.CurrentThread.ManagedThreadId, startedOn);
            Assert.Equal(1, completions);
        }

        [Fact]
        public void QueryThatFailsReportsAnEmptyResult()
        {
            Query query = new Query();
            QueryEventArgs result = null;
            ManualResetEvent done = new ManualResetEvent(false);
            query.QueryCompleted += (sender, e) => { result = e; done.Set(); };
            // No proxy is reachable, so the search itself throws on the worker.
            query.QueryParameters = new QueryParameterCollection(new QueryParameter(-1, "Berg"));

            query.ExecuteQuery();

            Assert.True(done.WaitOne(30000));
            // The failure still raises QueryCompleted, carrying a result with a total count of
            // zero.
            Assert.Equal(0, result.Result.ResultCountTotal);
        }
    }
}
