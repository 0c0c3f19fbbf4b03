using System;

using Platform.Core.MVP.Core;
using Platform.Core.Objects;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.Core.UIResources;

namespace Platform.Core.Presenter.Presenters
{
    /// <summary>
    /// Presenter for the AdvancedQuery View.
    /// </summary>
    public class AdvancedQueryPresenter : PresenterBase<MainTask, IAdvancedQueryView>
    {
        #region Properties

        /// <summary>
        /// Get or set the current view.
        /// </summary>
        public override IAdvancedQueryView View
        {
            get
            {
                return base.View;
            }
            set
            {
                base.View = value;
                this.SetDefaultViewProperties();
                this.CreateEventHandlers();
            }
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Clear the advanced query
        /// </summary>
        public void ClearQuery()
        {
            this.View.QueryCleared();
        }

        #endregion


        /// <summary>
        /// Set the properties of the view
        /// </summary>
        private void SetDefaultViewProperties()
        {
            this.View.Title = UIStringResources.Query_AdvancedQueryCaption;
            this.View.ParentControlText = UIStringResources.WindowCaption_SearchInformation;
            this.View.QueryButtonText = UIStringResources.Query_QueryButtonText;
            this.View.CancelQueryButtonText = UIStringResources.Query_CancelQueryButtonText;
            this.View.ClearQueryButtonText = UIStringResources.Query_ClearQueryButtonText;
            this.View.QueryColumnInfos = Session.CurrentDatabaseInfo.CustomDataEXColumns;
        }


        /// <summary>
        /// Wire up event handlers.
        /// </summary>
        private void CreateEventHandlers()
        {
            this.View.PerformQuery += new EventHandler( View_PerformQuery );
            this.View.CancelQuery += new EventHandler( View_CancelQuery );
            this.View.ClearResults += new EventHandler( View_ClearResults );
            
            this.UITask.SystemQuery.QueryStarted += new EventHandler( SystemQuery_QueryStarted );
            this.UITask.SystemQuery.QueryCompleted += new EventHandler<QueryEventArgs>( SystemQuery_QueryCompleted );
        }


        /// <summary>
        /// Clear the result view.
        /// </summary>
        void View_ClearResults( object sender, EventArgs e )
        {
            ( (MainPresenter)this.UITask.Navigator.GetPresenter( "MainView" ) ).ClearQueryResults();
            if (this.UITask.Navigator.ViewsManager.GetView("DocumentView") != null)
                ((IDocumentView)this.UITask.Navigator.ViewsManager.GetView("DocumentView")).ViewDocument((byte[])null, string.Empty);
        }


        /// <summary>
        /// Cancel the advanced query.
        /// </summary>
        private void View_CancelQuery( object sender, EventArgs e )
        {
            this.UITask.SystemQuery.AbortQuery();
        }


        /// <summary>
        /// Fire the query started event.
        /// </summary>
        private void SystemQuery_QueryStarted( object sender, EventArgs e )
        {
            this.View.QueryStarted();
        }


        /// <summary>
        /// Fire the query completed event.
        /// </summary>
        private void SystemQuery_QueryCompleted( object sender, QueryEventArgs e )
        {
            this.View.QueryCompleted();
        }


        /// <summary>
        /// Perform the new advanced query.
        /// </summary>
        private void View_PerformQuery( object sender, EventArgs e )
        {
            this.Query(this.View.Queries);
        }


        /// <summary>
        /// Perform the new query against the system.
        /// </summary>
        /// <param name="queries"></param>
        private void Query(QueryParameterCollection queries)
        {
            this.UITask.SystemQuery.QueryParameters = queries;
            this.UITask.SystemQuery.QueryParameters.ItemsToQuery = ItemType.Document | ItemType.WFItem;
            this.UITask.SystemQuery.ExecuteQuery();
        }
    }
}
