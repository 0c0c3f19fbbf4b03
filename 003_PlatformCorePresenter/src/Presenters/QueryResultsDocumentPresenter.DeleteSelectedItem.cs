/*
 * Handles a delete request from the results tree. It looks the document up in the QueryResults
 * that MainPresenter holds, fills the shared NotificationView with a question and shows it. Only
 * on an OK answer does it remove the document on the server side, from the results list and from
 * the tree, and then report an empty selection.
 */
using Platform.Core.MVP.WinForms;
using Platform.Core.Objects;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.Core.UIResources;

namespace Platform.Core.Presenter.Presenters
{
    public partial class QueryResultsDocumentPresenter
    {
        #region Event Handlers

        /// <summary>
        /// Deletes the selected document after the user confirms it, and takes it out of the results.
        /// </summary>
        private void DeleteSelectedItem(object sender, SelectedItemEventArgs e)
        {
            IQueryResult results = ((MainPresenter)UITask.Navigator.GetPresenter("MainView")).QueryResults;
            Document document = results != null && e.ItemID >= 0 && e.SelectedItemType == ItemType.Document ? results.GetDocumentByDocID(e.ItemID) : null;
            if (document == null)
                return;

            INotificationView questionView = (INotificationView)UITask.Navigator.ViewsManager.GetView("NotificationView");
            questionView.FormText = UIStringResources.Document_DeleteDocumentCaption;
            questionView.MessageText = string.Format(UIStringResources.Document_DeleteQuestion, document.DocumentName);
            // WindowResult is read right after this call, which for a modal view returns only once
            // the window has closed; the texts are set before it is shown.
            UITask.Navigator.ActivateView("NotificationView");
            if (questionView.WindowResult != DialogWindowResultTypes.OK)
                return;

            document.Delete();
            results.Documents.Remove(document);
            View.RemoveSelectedNode();
            // An ItemID of -1 matches the early return above for negative IDs, so listeners see
            // that nothing is selected any more.
            SelectedItemChanged(this, new SelectedItemEventArgs(ItemType.Document, -1));
        }

        #endregion
    }
}
