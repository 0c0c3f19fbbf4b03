/*
 * Presents the documents of a query result. When a view is attached, the presenter subscribes to
 * the view's events and fills in captions, colors and tree expansion from UITask.AppSettings. New
 * results become a two-table DataSet of workflow items and their documents, related by list index,
 * for the view to display. Selecting a document looks it up in MainPresenter.QueryResults, stores
 * it as CurrentDocument and pushes its details to whichever detail views are registered; any other
 * selection clears all views.
 */
using System;
using System.Collections.Generic;
using Platform.Core.MVP.Core;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.Core.Objects;
using Platform.Core.Presenter;
using System.Data;

namespace Platform.Core.Presenter.Presenters
{
    #region Query Results Document Presenter

    public partial class QueryResultsDocumentPresenter : PresenterBase<MainTask, IQueryResultsView>
    {
        /// <summary>
        /// Holds the last document found by a selection lookup in ShowDocumentPresenterData or
        /// ViewSelectedItem. It is null when that lookup found nothing, and MoveDocmumentToWFItem
        /// reads it.
        /// </summary>
        private IDocument currentDocument_;

        public override MainTask UITask
        {
            get
            {
                return base.UITask;
            }
            // Each assignment subscribes CurrentViewChanged to the CurrentViewChanged event of the
            // task being set.
            set
            {
                base.UITask = value;
                UITask.CurrentViewChanged += new EventHandler(CurrentViewChanged);
            }
        }

        public override IQueryResultsView View
        {
            get
            {
                return base.View;
            }
            // Order matters here: handlers are attached first, then SetDefaultProperties resets
            // the results and reads UITask.AppSettings and Session. UITask therefore has to be
            // reachable before a view is assigned.
            set
            {
                base.View = value;
                CreateEventHandlers();
                SetDefaultProperties();
            }
        }

        public IDocument CurrentDocument
        {
            get { return currentDocument_; }
            private set { currentDocument_ = value; }
        }

        /// <summary>
        /// Puts the view into its empty state: captions come from UIStringResources, the count
        /// header is formatted with 0, and both the results object and its DataSet are set to null.
        /// </summary>
        private void SetDefaultProperties()
        {
            View.Title = Platform.Core.UIResources.UIStringResources.Query_QueryResultsDocumentHeader;
            View.ParentControlText = Platform.Core.UIResources.UIStringResources.WindowCaption_QueryResultInformation;
            View.ButtonAddText = Platform.Core.UIResources.UIStringResources.Button_Add_Text;
            View.ButtonDeleteText = Platform.Core.UIResources.UIStringResources.Button_Delete_Text;
            View.OpenActiveWFItemForDocumentCaption = Platform.Core.UIResources.UIStringResources.Document_OpenActiveCase;
            View.AddDocumentToWFItemCaption = Platform.Core.UIResources.UIStringResources.Document_AddToWFItemTitle;
            View.ButtonClearQueryResultsText = Platform.Core.UIResources.UIStringResources.Query_ClearQueryButtonText;
            View.ButtonShowQueryResultsTreeText = Platform.Core.UIResources.UIStringResources.QueryResult_ShowTreeView;

            View.QueryResultsHeader = String.Format(Platform.Core.UIResources.UIStringResources.Query_ResultDocumentCountText, 0);
            View.CurrentResults = null;
            View.CurrentResultsDataset = null;
            // Tree expansion and the six panel colors are copied only here. Later changes to
            // AppSettings do not reach the view until View is assigned again.
            View.ExpandTreeNodes = UITask.AppSettings.DocResultsTreeExpansion;
            View.ApplicationMode = Session.ApplicationMode;

            View.DocumentsPanelColor1 = UITask.AppSettings.DocumentsPanelColor1;
            View.DocumentsPanelColor2 = UITask.AppSettings.DocumentsPanelColor2;
            View.DocumentsPanelColor3 = UITask.AppSettings.DocumentsPanelColor3;

            View.WFItemPanelColor1 = UITask.AppSettings.WFItemsPanelColor1;
            View.WFItemPanelColor2 = UITask.AppSettings.WFItemsPanelColor2;
            View.WFItemPanelColor3 = UITask.AppSettings.WFItemsPanelColor3;
        }

        private void CreateEventHandlers()
        {
            // A NullReferenceException during subscription is swallowed. When that happens, the
            // remaining handlers are not attached and the View setter still continues.
            try
            {
                View.SelectedItemChanged += new EventHandler<SelectedItemEventArgs>(SelectedItemChanged);
                View.ViewSelectedItem += new EventHandler<SelectedItemEventArgs>(ViewSelectedItem);
                View.AddNew += new EventHandler(View_AddNew);
                View.DeleteSelectedItem += new EventHandler<SelectedItemEventArgs>(DeleteSelectedItem);
                View.ViewWFItemForSelectedDocument += new EventHandler<SelectedItemEventArgs>(ViewWFItemForSelectedDocument);
                View.ClearResults += new EventHandler(QueryResultsPresenter_ClearResults);
                View.MoveDocument += new EventHandler(MoveDocmumentToWFItem);
            }
            catch (System.NullReferenceException) { }
        }

        /// <summary>
        /// Prepares the add-document view before activating it, copying over the custom data of the
        /// selected items and any file names dropped on the view.
        /// </summary>
        private void View_AddNew(object sender, EventArgs e)
        {
            IAddNewDocumentView addNewDocView = (IAddNewDocumentView)UITask.Navigator.ViewsManager.GetView("AddNewDocumentView");
            addNewDocView.CurrentCustomDataEXs = View.SelectedItemsCustomData;
            addNewDocView.DocumentFiles = View.DragDropFilenames;

            UITask.Navigator.ActivateView("AddNewDocumentView");
        }
                
        /// <summary>
        /// Opens every workflow item that the query result links to the chosen document, with one
        /// OpenAndViewWFItem call per item. A negative ID or a non-document selection does nothing.
        /// </summary>
        private void ViewWFItemForSelectedDocument(object sender, SelectedItemEventArgs e)
        {
            IQueryResult results = ((MainPresenter)UITask.Navigator.GetPresenter("MainView")).QueryResults;
            if (e.ItemID >= 0)
            {
                if (e.SelectedItemType == ItemType.Document)
                {
                    int itemID = e.ItemID;
                    List<WFItem> wfItems = results.GetWFItemsByDocumentID(itemID);
                    if (wfItems.Count > 0)
                    {
                        foreach (WFItem wfItem in wfItems)
                        {
                            ((QueryResultsWFItemPresenter)UITask.Navigator.GetPresenter("QueryResultsWFItemView")).OpenAndViewWFItem(wfItem.ID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The header and title use results.Documents.Count. For example, 3 documents give the
        /// count text formatted with 3, and a title of the document header, a colon and that text.
        /// The DataSet is built from results.WFItems instead. When results is null, CurrentResults
        /// becomes null and the header shows 0, but CurrentResultsDataset keeps its previous value.
        /// </summary>
        public void SetQueryResultsInView(IQueryResult results)
        {
            View.CurrentResults = results;

            if (results != null && results.Documents != null)
            {
                View.CurrentResultsDataset = CreateResultDataset(results);
                View.QueryResultsHeader = String.Format(Platform.Core.UIResources.UIStringResources.Query_ResultDocumentCountText, results.Documents.Count);
                View.Title = String.Format("{0}: {1}", Platform.Core.UIResources.UIStringResources.Query_QueryResultsDocumentHeader, String.Format(Platform.Core.UIResources.UIStringResources.Query_ResultDocumentCountText, results.Documents.Count));

            }
            else
            {
                View.QueryResultsHeader = String.Format(Platform.Core.UIResources.UIStringResources.Query_ResultDocumentCountText, 0);
                View.Title = Platform.Core.UIResources.UIStringResources.Query_QueryResultsDocumentHeader;
            }

            // A non-null result with no documents fires a selection with ID -1, which
            // SelectedItemChanged turns into ClearAllViews. A null result skips this step.
            if (results != null)
                if (results.Documents == null || results.Documents.Count == 0)
                {
                    Platform.Core.Objects.SelectedItemEventArgs eArgs = new Platform.Core.Objects.SelectedItemEventArgs(ItemType.Document, -1);
                    SelectedItemChanged(this, eArgs);
                }
        }

        #region Event Handlers

        /// <summary>
        /// Clears in three steps: the stored results in MainPresenter first, then the dependent
        /// views through a Nothing selection with ID -1, and last the document view. The document
        /// view is given a null byte array and an empty name, but only if it is registered.
        /// </summary>
        void QueryResultsPresenter_ClearResults(object sender, EventArgs e)
        {
            ((MainPresenter)UITask.Navigator.GetPresenter("MainView")).ClearQueryResults();
            SelectedItemChanged(null, new SelectedItemEventArgs(ItemType.Nothing, -1));
            if (UITask.Navigator.ViewsManager.GetView("DocumentView") != null)
                ((IDocumentView)UITask.Navigator.ViewsManager.GetView("DocumentView")).ViewDocument((byte[])null, String.Empty);
        }

        private static void CurrentViewChanged(object sender, EventArgs e)
        {
        }
        
        /// <summary>
        /// Only a document with a non-negative ID is shown. Every other case, including the -1 IDs
        /// sent by SetQueryResultsInView and the clear handler, clears all views through
        /// MainPresenter.
        /// </summary>
        private void SelectedItemChanged(object sender, SelectedItemEventArgs e)
        {
            if (e.ItemID >= 0 && e.SelectedItemType == ItemType.Document)
            {
                ShowDocumentPresenterData(e);
            }
            else
            {
                ((MainPresenter)UITask.Navigator.GetPresenter("MainView")).ClearAllViews();
            }
        }

        /// <summary>
        /// Each detail view is optional: its presenter is fetched and filled only when the view
        /// name is in ViewInfos, so unregistered views are skipped rather than requested.
        /// </summary>
        private void ShowDocumentPresenterData(SelectedItemEventArgs eArgs)
        {

            IQueryResult results = ((MainPresenter)UITask.Navigator.GetPresenter("MainView")).QueryResults;

            CurrentDocument = results.GetDocumentByDocID(eArgs.ItemID);

            // A failed lookup leaves CurrentDocument null and returns without touching the detail
            // presenters, so they keep whatever they showed before.
            if (CurrentDocument == null) return;

            if (UITask.Navigator.ViewsManager.ViewInfos.Contains("CustomDataEXView"))
            {
                CustomDataEXPresenter requestPresenter = (CustomDataEXPresenter)UITask.Navigator.GetPresenter("CustomDataEXView");
                requestPresenter.CurrentCustomDataEX = CurrentDocument.CustomDataEXs;
                requestPresenter.CurrentDocumentTitle = CurrentDocument.DocumentTitle;
            }

            if (UITask.Navigator.ViewsManager.ViewInfos.Contains("DocumentNotesView"))
            {
                DocumentNotesPresenter documentNotesPresenter = (DocumentNotesPresenter)UITask.Navigator.GetPresenter("DocumentNotesView");
                documentNotesPresenter.CurrentNotes = CurrentDocument.Notes;
                // When called from SelectedItemChanged, this is always ItemType.Document.
                documentNotesPresenter.ContainerType = eArgs.SelectedItemType;
            }
            
            if (UITask.Navigator.ViewsManager.ViewInfos.Contains("DocumentHistoryView"))
            {
                DocumentHistoryPresenter documentHistoryPresenter = (DocumentHistoryPresenter)UITask.Navigator.GetPresenter("DocumentHistoryView");
                documentHistoryPresenter.CurrentHistory = CurrentDocument.History;
            }

            if (UITask.Navigator.ViewsManager.ViewInfos.Contains("FileInfoView"))
            {
                FileInfoPresenter fileInfoPresenter = (FileInfoPresenter)UITask.Navigator.GetPresenter("FileInfoView");
                fileInfoPresenter.CurrentFileInfos = CurrentDocument.Files;
                fileInfoPresenter.CurrentDocumentTitle = CurrentDocument.DocumentTitle;
            }

            if (UITask.Navigator.ViewsManager.ViewInfos.Contains("DocumentInfoView"))
            {
                DocumentInfoPresenter documentInfoPresenter = (DocumentInfoPresenter)UITask.Navigator.GetPresenter("DocumentInfoView");
                documentInfoPresenter.CurrentDocument = CurrentDocument;
                documentInfoPresenter.CurrentDocumentTitle = CurrentDocument.DocumentTitle;
            }
        }

        /// <summary>
        /// Unlike a plain selection, this hands the document to DocumentPresenter for display.
        /// </summary>
        private void ViewSelectedItem(object sender, SelectedItemEventArgs e)
        {
            IQueryResult results = ((MainPresenter)UITask.Navigator.GetPresenter("MainView")).QueryResults;
            if (e.ItemID >= 0)
            {
                if (e.SelectedItemType == ItemType.Document)
                {
                    int itemID = e.ItemID;
                    CurrentDocument = results.GetDocumentByDocID(itemID);
                    // The cast to Document throws InvalidCastException if the lookup returned some
                    // other IDocument implementation.
                    if (CurrentDocument != null)
                    {
                        ((DocumentPresenter)UITask.Navigator.GetPresenter("DocumentView")).CurrentDocument = (Document)CurrentDocument;
                    }
                }
            }
        }
        
        /// <summary>
        /// Passes whatever CurrentDocument the last lookup stored, possibly null, to the move
        /// presenter before its view is activated.
        /// </summary>
        private void MoveDocmumentToWFItem(object sender, EventArgs e)
        {
            ((MoveDocToWFItemPresenter)UITask.Navigator.GetPresenter("MoveDocToWFItemView")).CurrentDocument = CurrentDocument;
            UITask.Navigator.ActivateView("MoveDocToWFItemView");
        }
        #endregion

        #region Private Methods
        
        /// <summary>
        /// Returns null for null input. Otherwise it builds a parent table of workflow items keyed
        /// by their position in queryResults.WFItems, and a child table of their documents that
        /// carries the same position. The loop runs to ResultCountWFItems, so that count must not
        /// exceed the size of WFItems.
        /// </summary>
        private static DataSet CreateResultDataset(IQueryResult queryResults)
        {
            if (queryResults == null) return null;

            DataSet ds = new DataSet();

            DataTable dtWFItem = new DataTable("WFItems");
            dtWFItem.Columns.Add(new DataColumn("WFItemIndex", typeof(int)));
            dtWFItem.Columns.Add(new DataColumn("DisplayName", typeof(string)));
            dtWFItem.Columns.Add(new DataColumn("WFItem", typeof(object)));

            DataTable dtDocument = new DataTable("WFItemDocuments");
            dtDocument.Columns.Add(new DataColumn("WFItemIndex", typeof(int)));
            dtDocument.Columns.Add(new DataColumn("DisplayName", typeof(string)));
            dtDocument.Columns.Add(new DataColumn("DocIndex", typeof(object)));
            dtDocument.Columns.Add(new DataColumn("Document", typeof(object)));
                        
            // For example, two workflow items, the first with three documents and the second with
            // none, give WFItems rows 0 and 1. They also give WFItemDocuments rows (0,0), (0,1)
            // and (0,2), written as (WFItemIndex, DocIndex).
            for (int i = 0; i < queryResults.ResultCountWFItems; i++)
            {
                DataRow newRow = dtWFItem.NewRow();
                newRow["WFItemIndex"] = i;
                newRow["DisplayName"] = queryResults.WFItems[i].ItemTitle;
                newRow["WFItem"] = queryResults.WFItems[i];
                dtWFItem.Rows.Add(newRow);

                for (int j = 0; j < queryResults.WFItems[i].Documents.Count; j++)
                {
                    DataRow newDocRow = dtDocument.NewRow();

                    newDocRow["WFItemIndex"] = i;
                    newDocRow["DocIndex"] = j;
                    newDocRow["DisplayName"] = queryResults.WFItems[i].Documents[j].DocumentTitle;
                    newDocRow["Document"] = queryResults.WFItems[i].Documents[j];
                    dtDocument.Rows.Add(newDocRow);
                }
            }

            // AcceptChanges marks every row Unchanged, so the view receives a DataSet with no
            // pending edits.
            dtWFItem.AcceptChanges();
            dtDocument.AcceptChanges();
            ds.Tables.AddRange(new DataTable[] { dtWFItem, dtDocument });

            // Passing true also creates a unique constraint on WFItems.WFItemIndex and a foreign
            // key on the child column. Both hold, because each i is used by exactly one parent row
            // and every child row reuses an i that was already added. Both tables must already be
            // in ds for the relation to be added.
            DataRelation detailsRelation = new DataRelation("rel_WFItemsXDocuments",
                ds.Tables["WFItems"].Columns["WFItemIndex"],
                ds.Tables["WFItemDocuments"].Columns["WFItemIndex"], true);

            ds.Relations.Add(detailsRelation);
            
            ds.AcceptChanges();

            return ds;
        }
        #endregion
    }
    #endregion
}
