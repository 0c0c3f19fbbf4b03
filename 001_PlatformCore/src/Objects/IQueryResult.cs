/*
 * Declares a query result that holds documents, workflow items and custom-data columns. It has
 * separate counts, lookups by document ID, workflow item ID or a document's items, and calls to
 * append to or clear the lists.
 */
using System.Collections.Generic;
using Platform.Core.Data;


namespace Platform.Core.Objects
{
    public interface IQueryResult
    {
        int ResultCountTotal { get; }
        int ResultCountWFItems { get; }
        int ResultCountDocuments { get; }
        List<Document> Documents { get; }
        List<WFItem> WFItems { get; }
        List<CustomDataEXInfo> Columns { get; }
        Document GetDocumentByDocID(int documentID);
        WFItem GetWFItemByItemID(int wfitemID);
        List<WFItem> GetWFItemsByDocumentID(int documentID);
        void AddDocuments(List<Document> documents);
        void AddWFItems(List<WFItem> wfItems);
        void AddColumns(List<CustomDataEXInfo> columns);
        void ClearResults();
    }
}
