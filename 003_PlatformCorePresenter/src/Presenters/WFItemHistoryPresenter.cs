/*
 * Presents the history list for a workflow item. Assigning a view sets its default title.
 * HistoryTitle and CurrentHistory each keep their value on the presenter and push every new value
 * to the view.
 */
using System.Collections.Generic;
using Platform.Core.MVP.Core;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.Core.Objects;
using Platform.Core;
using Platform.Core.MVP.WinForms;
using Platform.Core.UIResources;

namespace Platform.Core.Presenter.Presenters
{
	public class WFItemHistoryPresenter : PresenterBase<MainTask, IHistoryView>
	{
		public override IHistoryView View
		{
			get
			{
				return base.View;
			}
			set
			{
				base.View = value;
				this.SetupPresenter();
				this.CreateEventHandlers();
			}
		}

		private string m_strHistoryTitle = string.Empty;
		/// <summary>
		/// Setting this replaces the default title set by SetupPresenter. The setter writes to
		/// View, so a view must be assigned first.
		/// </summary>
		public string HistoryTitle
		{
			get { return m_strHistoryTitle; }
			set 
			{ 
				m_strHistoryTitle = value;
				this.View.Title = value;
			}
		}

		private List<History> m_lstCurrentHistory;
		/// <summary>
		/// The same list reference is kept here and handed to the view; no copy is made.
		/// </summary>
		public List<History> CurrentHistory
		{
			get
			{
				return m_lstCurrentHistory;
			}
			set
			{
				m_lstCurrentHistory = value;
				this.View.Histories = value;
			}
		}

		#region Presenter Implementation

		private void SetupPresenter()
		{
			View.Title = UIStringResources.WFItem_HistoryCaption;
		}

		private void CreateEventHandlers()
		{
		}

		#endregion

	}
}
