/*
 * Typed presenter base: the task and view are exposed with their own types, and the engine's
 * untyped IPresenter setters run the typed (overridable) ones.
 */
using Platform.Core.MVP.Core.Tasks;
using Platform.Core.MVP.Core.Views;

namespace Platform.Core.MVP.Core
{
	public class PresenterBase<TTask, TView> : PresenterBase, IPresenter
		where TTask : class, IUITask
		where TView : class
	{
		private TTask m_task;
		private TView m_view;

		public new virtual TTask UITask
		{
			get { return m_task; }
			set
			{
				m_task = value;
				base.UITask = value;
			}
		}

		/// <summary>
		/// Derived presenters override the setter to wire the view's events and set its texts.
		/// </summary>
		public new virtual TView View
		{
			get { return m_view; }
			set
			{
				m_view = value;
				base.View = value as IView;
			}
		}

		#region IPresenter Members

		IUITask IPresenter.UITask
		{
			get { return UITask; }
			set { UITask = (TTask)value; }
		}

		IView IPresenter.View
		{
			get { return View as IView; }
			set { View = (TView)(object)value; }
		}

		#endregion
	}
}
