/*
 * Turns a query result into the four count texts of the results overview view: total and hidden
 * documents, total and hidden workflow items. Assigning View, or passing a null result, writes
 * zero into all four texts. Hidden counts are always formatted with 0.
 */
using System;

using Platform.Core.MVP.Core;
using Platform.Core.Presenter.ViewInterfaces;

namespace Platform.Core.Presenter.Presenters
{
    /// <summary>
    /// Presenter for the QueryResultsOverview View.
    /// </summary>
    public class QueryResultsOverviewPresenter : PresenterBase<MainTask, IQueryResultsOverviewView>
    {
        #region Properties

        /// <summary>
        /// Get or set the current view.
        /// </summary>
        public override IQueryResultsOverviewView View
        {
            get
            {
                return base.View;
            }
            set
            {
                base.View = value;
                this.SetDefaultViewProperties();
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Set query results in the view.
        /// </summary>
        /// <param name="queryResult"></param>
        public void SetQueryResultsInView( Platform.Core.Objects.IQueryResult queryResult )
        {
            if ( queryResult != null )
            {
                // A result with only one non-null collection updates only that pair of texts; the
                // other pair keeps its previous value.
                if ( queryResult.Documents != null )
                {
                    this.View.TotalDocumentsFound = string.Format( Platform.Core.UIResources.UIStringResources.Query_ResultDocumentCountText, queryResult.Documents.Count );
                    // The hidden count is fixed at 0, not taken from the result.
                    this.View.HiddenDocumentsFound = string.Format( Platform.Core.UIResources.UIStringResources.Query_ResultHiddenDocumentCountText, 0 );
                }

                if ( queryResult.WFItems != null )
                {
                    this.View.TotalWFItemsFound = string.Format( Platform.Core.UIResources.UIStringResources.Query_ResultWFItemCountText, queryResult.WFItems.Count );
                    this.View.HiddenWFItemsFound = string.Format( Platform.Core.UIResources.UIStringResources.Query_ResultHiddenWFItemCountText, 0 );
                }
            }
            else
            {
                // A null result resets every count text to zero.
                this.SetDefaultViewProperties();
            }
        }

        #endregion


        /// <summary>
        /// Set the properties
        /// </summary>
        private void SetDefaultViewProperties()
        {
            this.View.TotalDocumentsFound = string.Format( Platform.Core.UIResources.UIStringResources.Query_ResultDocumentCountText, 0 );
            this.View.TotalWFItemsFound = string.Format( Platform.Core.UIResources.UIStringResources.Query_ResultWFItemCountText, 0 );
            this.View.HiddenDocumentsFound = string.Format( Platform.Core.UIResources.UIStringResources.Query_ResultHiddenDocumentCountText, 0 );
            this.View.HiddenWFItemsFound = string.Format( Platform.Core.UIResources.UIStringResources.Query_ResultHiddenWFItemCountText, 0 );
        }

    }
}
