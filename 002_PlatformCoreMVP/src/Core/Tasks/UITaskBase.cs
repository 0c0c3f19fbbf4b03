/*
 * Base of the application's tasks: holds the manager that started the task, its navigator and
 * the name of the view last activated.
 */
namespace Platform.Core.MVP.Core.Tasks
{
	public abstract class UITaskBase : IUITask
	{
		private UITasksManager m_uiTasksManager;
		private Navigator m_navigator;
		private string m_strCurrentViewName;

		public UITasksManager UITasksManager
		{
			get { return m_uiTasksManager; }
			set { m_uiTasksManager = value; }
		}

		public Navigator Navigator
		{
			get { return m_navigator; }
			set { m_navigator = value; }
		}

		public virtual string CurrentViewName
		{
			get { return m_strCurrentViewName; }
			set { m_strCurrentViewName = value; }
		}

		/// <summary>
		/// Called once the task has its manager and navigator; usually activates the first view.
		/// </summary>
		public abstract void OnStart(object param);
	}
}
