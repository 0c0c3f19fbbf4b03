/*
 * Presents the standard text-query panel. Assigning a view sets its captions and subscribes to the
 * view's query, cancel and clear commands, plus the shared system query's start event. A query
 * runs by wrapping the view's query string in a single parameter covering both item kinds and
 * handing it to UITask.SystemQuery, which is also used to abort. Clearing resets the main
 * presenter's results and blanks the document view. Start and completion notifications are
 * forwarded to the view's QueryStarted and QueryCompleted methods.
 */
using System;
using Platform.Core.MVP.Core;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.Core;
using Platform.Core.Objects;
using Platform.Core.UIResources;

namespace Platform.Core.Presenter.Presenters
{
	public class StandardQueryPresenter : PresenterBase<MainTask, IStandardQueryView>
	{
		public override IStandardQueryView View
		{
			get
			{
				return base.View;
			}
			set
			{
				base.View = value;
				this.SetDefaultProperties();
				this.CreateEventHandlers();
			}
		}

		#region Object Properties

		/// <summary>
		/// Reads and writes straight through to the view with no local copy, so a view must be
		/// assigned before this is used.
		/// </summary>
		public string QueryString
		{
			get
			{
				return this.View.QueryString;
			}
			set
			{
				this.View.QueryString = value;
			}
		}

		#endregion

        public void ClearQuery()
        {
            this.View.QueryCleared();
        }

		#region UITask Event Handlers

		public void SystemQuery_QueryCompleted(object sender, QueryEventArgs e)
		{
			this.View.QueryCompleted();
		}

		private void SystemQuery_QueryStarted(object sender, EventArgs e)
		{
			this.View.QueryStarted();
		}

		#endregion

		#region Presenter Implementation

		private void SetDefaultProperties()
		{
			this.View.Title = UIStringResources.Query_StandardQueryCaption;
			this.View.ParentControlText = UIStringResources.WindowCaption_SearchInformation;
			this.View.QueryHeaderText = UIStringResources.Query_StandardQueryLabelText;
			this.View.QueryButtonText = UIStringResources.Query_QueryButtonText;
			this.View.CancelQueryButtonText = UIStringResources.Query_CancelQueryButtonText;
			this.View.ClearQueryButtonText = UIStringResources.Query_ClearQueryButtonText;
		}

		private void CreateEventHandlers()
		{
			this.View.PerformQuery += new EventHandler(PerformQuery);
			this.View.CancelQuery += new EventHandler(View_CancelQuery);
			this.View.ClearResults += new EventHandler(View_ClearResults);
			// Bound to the shared SystemQuery object, so this presenter is notified of every
			// QueryStarted it raises, whatever started the query.
			this.UITask.SystemQuery.QueryStarted += new EventHandler(SystemQuery_QueryStarted);
		}

		#endregion

		#region Event Handling Code

		private void View_ClearResults(object sender, EventArgs e)
		{
			(UITask.Navigator.GetPresenter("MainView") as MainPresenter).ClearQueryResults();

			// The document view is touched only if the views manager has one. It is then given a
			// null byte array and an empty name.
			if (UITask.Navigator.ViewsManager.GetView("DocumentView") != null)
				(UITask.Navigator.ViewsManager.GetView("DocumentView") as IDocumentView).ViewDocument((byte[])null, string.Empty);
		}

		private void View_CancelQuery(object sender, EventArgs e)
		{
			UITask.SystemQuery.AbortQuery();
		}

		private void PerformQuery(object sender, EventArgs e)
		{
			// A fresh single-parameter collection replaces any earlier parameters on each query.
			// ItemsToQuery must be set on that new collection after it is assigned and before
			// ExecuteQuery.
			QueryParameter qp = new QueryParameter(-1, this.QueryString);
			UITask.SystemQuery.QueryParameters = new QueryParameterCollection(qp);
			UITask.SystemQuery.QueryParameters.ItemsToQuery = ItemType.Both;
			UITask.SystemQuery.ExecuteQuery();
		}

		#endregion
	}
}
