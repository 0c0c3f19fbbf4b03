/*
 * Minimal presenter that only holds its task and view; both properties are virtual so derived
 * presenters can react on assignment.
 */
using Platform.Core.MVP.Core.Tasks;
using Platform.Core.MVP.Core.Views;

namespace Platform.Core.MVP.Core
{
	public class PresenterBase : IPresenter
	{
		private IUITask m_task;
		private IView m_view;

		public virtual IUITask UITask
		{
			get { return m_task; }
			set { m_task = value; }
		}

		public virtual IView View
		{
			get { return m_view; }
			set { m_view = value; }
		}
	}
}
