/*
 * Moves a task between its views and keeps one presenter per view name. Views reach a presenter
 * through BindView, which the views manager runs when it registers a view.
 */
using System.Collections.Generic;
using Platform.Core.MVP.Core.Configuration.Tasks;
using Platform.Core.MVP.Core.Tasks;
using Platform.Core.MVP.Core.Views;

namespace Platform.Core.MVP.Core
{
	public class Navigator
	{
		#region Private Fields

		private TaskInfo m_taskInfo;
		private IViewsManager m_viewsManager;
		private IUITask m_task;
		private readonly Dictionary<string, IPresenter> m_dicPresenters = new Dictionary<string, IPresenter>();

		#endregion

		#region Public Properties

		public TaskInfo TaskInfo
		{
			get { return m_taskInfo; }
			set { m_taskInfo = value; }
		}

		public IViewsManager ViewsManager
		{
			get { return m_viewsManager; }
			set { m_viewsManager = value; }
		}

		public IUITask UITask
		{
			get { return m_task; }
			set { m_task = value; }
		}

		#endregion

		#region Navigation

		/// <summary>
		/// Goes to the view that the trigger leads to from the current view, if any.
		/// </summary>
		public virtual void Navigate(string triggerName)
		{
			string strViewName = TaskInfo.GetNavTarget(UITask.CurrentViewName, triggerName);
			if (strViewName != null)
				ActivateView(strViewName);
		}

		public virtual void NavigateDirectly(string viewName)
		{
			ActivateView(viewName);
		}

		/// <summary>
		/// Goes to the view only if it is a common target or a nav target of the current view.
		/// </summary>
		public virtual void TryNavigateToView(string viewName)
		{
			if (TaskInfo.CanNavigate(UITask.CurrentViewName, viewName))
				ActivateView(viewName);
		}

		/// <summary>
		/// Makes the view current (MainTask raises CurrentViewChanged) and shows it; a modal view
		/// returns only when it is closed.
		/// </summary>
		public virtual void ActivateView(string viewName)
		{
			UITask.CurrentViewName = viewName;
			ViewsManager.ActivateView(viewName);
		}

		#endregion

		#region Presenters

		/// <summary>
		/// Returns the presenter of a view. A non-modal view is created and bound first; for a
		/// modal view only the presenter is made, so callers can set its state before the view
		/// is bound on activation. Null when the name is no interaction point.
		/// </summary>
		public IPresenter GetPresenter(string viewName)
		{
			IPresenter presenter;
			if (m_dicPresenters.TryGetValue(viewName, out presenter))
				return presenter;

			if (ViewsManager.ViewInfos != null && ViewsManager.ViewInfos.Contains(viewName) && !ViewsManager.IsModalView(viewName))
			{
				ViewsManager.GetView(viewName);
				if (m_dicPresenters.TryGetValue(viewName, out presenter))
					return presenter;
			}

			return CreatePresenter(viewName);
		}

		/// <summary>
		/// The presenter of instance viewNumber of a multi-instance view (name plus number).
		/// </summary>
		public IPresenter GetPresenter(string viewName, int viewNumber)
		{
			return GetPresenter(viewNumber > 0 ? viewName + viewNumber : viewName);
		}

		/// <summary>
		/// Joins a view to its presenter: the task is set before the view, because the presenters'
		/// View setters read the task. A view whose name is no interaction point stays unbound.
		/// </summary>
		public void BindView(IView view)
		{
			IPresenter presenter;
			if (!m_dicPresenters.TryGetValue(view.ViewName, out presenter))
				presenter = CreatePresenter(view.ViewName);
			if (presenter == null)
				return;

			view.Presenter = presenter;
			presenter.View = view;

			INotifiedView notifiedView = view as INotifiedView;
			if (notifiedView != null)
				notifiedView.Initialize();
		}

		private IPresenter CreatePresenter(string viewName)
		{
			InteractionPointAttribute interactionPoint = TaskInfo.GetInteractionPoint(viewName);
			if (interactionPoint == null)
				return null;

			IPresenter presenter = (IPresenter)CreateObjectsHelper.Create(interactionPoint.PresenterType);
			presenter.UITask = UITask;
			m_dicPresenters[viewName] = presenter;
			return presenter;
		}

		#endregion
	}
}
