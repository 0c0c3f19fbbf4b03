/*
 * Windows Forms views manager. A view is looked up in its registry, then among the views inside
 * the open forms (the controls that forms create themselves), and only then created from its view
 * info. Registering a view binds it to its presenter and then adopts the views inside it. A modal
 * form is shown once: after ShowDialog the next request creates a fresh instance.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Platform.Core.MVP.Core;
using Platform.Core.MVP.Core.Configuration.Views;
using Platform.Core.MVP.Core.Views;
using Platform.Core.MVP.WinForms.Configuration;

namespace Platform.Core.MVP.WinForms
{
	public class WinFormsViewsManager : IViewsManager
	{
		#region Private Fields

		private Navigator m_navigator;
		private ViewInfoCollection m_viewInfos;
		private readonly Dictionary<string, IView> m_dicViews = new Dictionary<string, IView>();
		private IView m_activeView;
		private Form m_frmMainWindow;

		#endregion

		#region IViewsManager Members

		public Navigator Navigator
		{
			get { return m_navigator; }
			set { m_navigator = value; }
		}

		public ViewInfoCollection ViewInfos
		{
			get { return m_viewInfos; }
			set { m_viewInfos = value; }
		}

		public IView GetView(string viewName)
		{
			IView view = FindRegisteredView(viewName);
			if (view != null)
				return view;

			Form[] arrOpenForms = new Form[Application.OpenForms.Count];
			((ICollection)Application.OpenForms).CopyTo(arrOpenForms, 0);
			foreach (Form form in arrOpenForms)
				AdoptViews(form);
			view = FindRegisteredView(viewName);
			if (view != null || ViewInfos[viewName] == null)
				return view;

			return CreateView(viewName);
		}

		public IView GetView(string viewName, int viewNumber)
		{
			return GetView(viewNumber > 0 ? viewName + viewNumber : viewName);
		}

		/// <summary>
		/// Shows the view: a modal form with ShowDialog (returning when it closes), another form
		/// with Show, a control by making it visible and focused.
		/// </summary>
		public void ActivateView(string viewName)
		{
			IView view = GetView(viewName);
			if (view == null)
				return;

			if (m_activeView != view && m_activeView is INotifiedView)
				((INotifiedView)m_activeView).Activate(false);
			m_activeView = view;
			if (view is INotifiedView)
				((INotifiedView)view).Activate(true);

			Form form = view as Form;
			if (form != null && IsModalView(viewName))
			{
				IWin32Window owner = ((WinFormsViewInfo)ViewInfos[viewName]).Owner;
				if (owner == null && m_frmMainWindow != null && !m_frmMainWindow.IsDisposed && m_frmMainWindow.Visible)
					owner = m_frmMainWindow;
				if (owner != null)
					form.ShowDialog(owner);
				else
					form.ShowDialog();
				m_dicViews.Remove(viewName);
			}
			else if (form != null)
			{
				m_frmMainWindow = form;
				form.Show();
				form.Activate();
			}
			else if (view is Control)
			{
				((Control)view).Visible = true;
				((Control)view).Focus();
			}
		}

		public bool IsModalView(string viewName)
		{
			WinFormsViewInfo viewInfo = ViewInfos[viewName] as WinFormsViewInfo;
			return viewInfo != null && viewInfo.ShowModal;
		}

		#endregion

		#region Registration

		/// <summary>
		/// Registers the view under its name (from ViewName or else its ViewAttribute), binds it to
		/// its presenter and then adopts the views among its child controls. The view is in the
		/// registry before binding, as presenters look their view up while it is set.
		/// </summary>
		public void RegisterView(IView view)
		{
			m_dicViews[GetViewName(view)] = view;
			Navigator.BindView(view);
			if (view is Control)
				AdoptViews((Control)view);
		}

		/// <summary>
		/// Registers the control, or else the views below it, if not yet registered and belonging
		/// to an interaction point; a view with UseInMVP false is skipped with the controls inside.
		/// </summary>
		private void AdoptViews(Control control)
		{
			IView view = control as IView;
			if (view != null && !view.UseInMVP)
				return;
			if (view != null && Navigator.TaskInfo.GetInteractionPoint(GetViewName(view)) != null && FindRegisteredView(view.ViewName) != view)
			{
				RegisterView(view);
				return;
			}
			foreach (Control child in control.Controls)
				AdoptViews(child);
		}

		private IView FindRegisteredView(string viewName)
		{
			IView view;
			if (!m_dicViews.TryGetValue(viewName, out view))
				return null;
			if (view is Control && ((Control)view).IsDisposed)
			{
				m_dicViews.Remove(viewName);
				return null;
			}
			return view;
		}

		private IView CreateView(string viewName)
		{
			ViewInfo viewInfo = ViewInfos[viewName];
			IView view = (IView)CreateObjectsHelper.Create(viewInfo.ViewType);
			if (viewInfo.ViewNumber > 0)
				view.ViewNumber = viewInfo.ViewNumber;
			view.ViewName = viewName;

			WinFormsViewInfo winFormsViewInfo = viewInfo as WinFormsViewInfo;
			if (view is Form && winFormsViewInfo != null)
			{
				((Form)view).IsMdiContainer = winFormsViewInfo.IsMdiParent;
				if (winFormsViewInfo.MdiParent != null)
					((Form)view).MdiParent = GetView(winFormsViewInfo.MdiParent) as Form;
			}

			RegisterView(view);
			return view;
		}

		private static string GetViewName(IView view)
		{
			if (string.IsNullOrEmpty(view.ViewName))
			{
				foreach (ViewAttribute attribute in view.GetType().GetCustomAttributes(typeof(ViewAttribute), true))
					view.ViewName = attribute.ViewName;
			}
			return view.ViewName;
		}

		#endregion
	}
}
