namespace Platform.Core.Presenter.Presenters
{
    using Platform.Core.Objects;

    public partial class QueryResultsWFItemPresenter
    {
        #region Event Handlers

        /// <summary>
        /// Takes the selected work item out of the query results; the server offers no call that
        /// deletes a work item, so the item itself stays.
        /// </summary>
        private void DeleteSelectedItem(object sender, SelectedItemEventArgs e)
        {
            IQueryResult queryResults = ((MainPresenter)UITask.Navigator.GetPresenter("MainView")).QueryResults;
            WFItem wfItem = queryResults != null && e.ItemID >= 0 ? queryResults.GetWFItemByItemID(e.ItemID) : null;
            if (wfItem == null)
                return;

            queryResults.WFItems.Remove(wfItem);
            View.RemoveSelectedNode();
            SetQueryResultsInView(queryResults);
        }

        #endregion
    }
}
