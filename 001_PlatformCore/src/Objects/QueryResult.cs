/*
 * Holds the documents, workflow items and column descriptions returned by one query, and any of
 * the three lists may be null. The constructors and the Add methods store the caller's list
 * objects themselves, so the caller and this object share them. The counts treat a null list as
 * zero. The lookups scan the lists in order and do not stop at the first hit.
 */
using System.Collections.Generic;

namespace Platform.Core.Objects
{
	/// <summary>
	/// This object represents a collection of documents and WFItems that have been returned from a query.
	/// </summary>
    [System.Serializable]
    public class QueryResult : PlatformCoreObject, IQueryResult
	{
		#region CLASS_VARIABLES

		/// <summary>
		/// A null list means there are no results of that kind; the Add methods replace null with
		/// the list passed in.
		/// </summary>
		List<Document> m_lstDocuments;
		List<WFItem> m_lstWFItems;
		List<CustomDataEXInfo> m_lstColumns;

		#endregion CLASS_VARIABLES

		#region CONSTRUCTORS

		/// <summary>
		/// Initializes a new instance of the <see cref="QueryResult"/> class.
		/// </summary>
		public QueryResult()
		{
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="QueryResult"/> class.
		/// </summary>
		/// <param name="documents">The documents.</param>
		public QueryResult(List<Document> documents)
		{
			m_lstDocuments = documents;
			m_lstWFItems = null;
			m_lstColumns = null;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="QueryResult"/> class.
		/// </summary>
		/// <param name="wFItems">The w F items.</param>
		public QueryResult(List<WFItem> wFItems)
		{
			m_lstDocuments = null;
			m_lstWFItems = wFItems;
			m_lstColumns = null;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="QueryResult"/> class.
		/// </summary>
		/// <param name="documents">The documents.</param>
		/// <param name="wFItems">The w F items.</param>
		public QueryResult(List<Document> documents, List<WFItem> wFItems)
		{
			m_lstDocuments = documents;
			m_lstWFItems = wFItems;
			m_lstColumns = null;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="QueryResult"/> class.
		/// </summary>
		/// <param name="documents">The documents.</param>
		/// <param name="wFItems">The w F items.</param>
		/// <param name="columns">The columns.</param>
		public QueryResult(List<Document> documents, List<WFItem> wFItems, List<CustomDataEXInfo> columns)
		{
			m_lstDocuments = documents;
			m_lstWFItems = wFItems;
			m_lstColumns = columns;
		}

		#endregion CONSTRUCTORS

		#region PROPERTIES

		/// <summary>
		/// Gets the result count total.
		/// </summary>
		/// <value></value>
		public int ResultCountTotal
		{
			get
			{
				// Example: 3 documents and a null WFItems list give 3 + 0 = 3.
				int intReturn = 0;
				if (m_lstDocuments != null) intReturn += m_lstDocuments.Count;
				if (m_lstWFItems != null) intReturn += m_lstWFItems.Count;
				return intReturn;
			}
		}

		/// <summary>
		/// Gets the number of WFItems.
		/// </summary>
		public int ResultCountWFItems
		{
			get
			{
				if (m_lstWFItems != null) return m_lstWFItems.Count;
				return 0;
			}
		}

		/// <summary>
		/// Gets the number of documents.
		/// </summary>
		public int ResultCountDocuments
		{
			get
			{
				if (m_lstDocuments != null) return m_lstDocuments.Count;
				return 0;
			}
		}

		/// <summary>
		/// Gets the documents.
		/// </summary>
		/// <value></value>
		public List<Document> Documents
		{
			get
			{
				return m_lstDocuments;
			}
		}

		/// <summary>
		/// Gets the WF items.
		/// </summary>
		/// <value></value>
		public List<WFItem> WFItems
		{
			get
			{
				return m_lstWFItems;
			}
		}

		/// <summary>
		/// Gets the columns.
		/// </summary>
		/// <value></value>
		public List<CustomDataEXInfo> Columns
		{
			get
			{
				return m_lstColumns;
			}
		}

		#endregion PROPERTIES

		#region FUNCTIONS

		/// <summary>
		/// Gets the document by doc ID.
		/// </summary>
		/// <param name="documentID">The document ID.</param>
		/// <returns></returns>
		public Document GetDocumentByDocID(int documentID)
		{
			// Because the loop never breaks, the last document with a matching ID wins when IDs
			// repeat.
			Document objDocToReturn = null;

			if (m_lstDocuments != null)
				foreach (Document objDoc in m_lstDocuments)
				{
					Document currentDoc = objDoc;
					if (currentDoc.ID == documentID) objDocToReturn = currentDoc;
				}
			// Documents nested inside workflow items are searched only when no top-level document
			// matched, so a top-level match always takes precedence.
			if (objDocToReturn == null && m_lstWFItems != null)
			{
				foreach (WFItem objWFItem in m_lstWFItems)
					foreach (Document objDoc in objWFItem.Documents)
					{
						Document currentDoc = objDoc;
						if (currentDoc.ID == documentID) objDocToReturn = currentDoc;
					}
			}
			return objDocToReturn;
		}

		/// <summary>
		/// Gets the WF item by item ID.
		/// </summary>
		/// <param name="wfitemID">The wfitem ID.</param>
		/// <returns></returns>
		public WFItem GetWFItemByItemID(int wfitemID)
		{
			WFItem objWFItemToReturn = null;
			// A null WFItems list gives null; if IDs repeat, the last match is returned.
			if (m_lstWFItems != null)
			foreach (WFItem objWFItem in m_lstWFItems)
			{
				if (objWFItem.ID == wfitemID) objWFItemToReturn = objWFItem;
			}
			return objWFItemToReturn;
		}

        /// <summary>
        /// Gets the WF items by document ID.
        /// </summary>
        /// <param name="docID">The doc ID.</param>
        /// <returns></returns>
        public List<WFItem> GetWFItemsByDocumentID(int docID)
        {
            List<WFItem> lstWFItemsToReturn = new List<WFItem>();
            // A null WFItems list gives an empty list. An item holding two documents with ID 5 is
            // added twice for docID 5, because the inner loop keeps going after a hit.
            if (m_lstWFItems != null)
            foreach (WFItem objWFItem in m_lstWFItems)
            {
                foreach (Document objDoc in objWFItem.Documents)
                    if (objDoc.ID == docID)
                        lstWFItemsToReturn.Add(objWFItem);
            }
            return lstWFItemsToReturn;
        }

		/// <summary>
		/// Adds the documents.
		/// </summary>
		/// <param name="documentsToAdd">The documents to add.</param>
		public void AddDocuments(List<Document> documentsToAdd)
		{
			// With an existing list, AddRange copies the new elements in. With none, the passed
			// list itself is adopted, so later Add calls grow the caller's list. A null argument
			// throws ArgumentNullException only when a list already exists.
			if (m_lstDocuments != null)
				m_lstDocuments.AddRange(documentsToAdd);
			else
				m_lstDocuments = documentsToAdd;
		}

		/// <summary>
		/// Adds the WF items.
		/// </summary>
		/// <param name="wfItemsToAdd">The wf items to add.</param>
		public void AddWFItems(List<WFItem> wfItemsToAdd)
		{
			if (m_lstWFItems != null)
				m_lstWFItems.AddRange(wfItemsToAdd);
			else
				m_lstWFItems = wfItemsToAdd;
		}

		/// <summary>
		/// Adds the columns.
		/// </summary>
		/// <param name="columns">The columns.</param>
		public void AddColumns(List<CustomDataEXInfo> columns)
		{
			if (m_lstColumns != null)
				m_lstColumns.AddRange(columns);
			else
				m_lstColumns = columns;
		}

		/// <summary>
		/// Clears the results.
		/// </summary>
		public void ClearResults()
		{
			// Setting the fields to null rather than emptying the lists leaves any list already
			// handed out, or adopted from a caller, untouched.
			m_lstDocuments = null;
			m_lstWFItems = null;
			m_lstColumns = null;
		}

		#endregion //FUNCTIONS
	}
}
