/*
 * A Windows Forms view info: how the views manager shows the form (modal, owner, MDI role).
 */
using System;
using System.Windows.Forms;
using Platform.Core.MVP.Core.Configuration.Views;

namespace Platform.Core.MVP.WinForms.Configuration
{
	public class WinFormsViewInfo : ViewInfo
	{
		private bool m_blnShowModal;
		private bool m_blnIsMdiParent;
		private string m_strMdiParent;
		private IWin32Window m_owner;

		public WinFormsViewInfo(string viewName, Type viewType) : base(viewName, viewType)
		{
		}

		public bool ShowModal
		{
			get { return m_blnShowModal; }
			set { m_blnShowModal = value; }
		}

		public bool IsMdiParent
		{
			get { return m_blnIsMdiParent; }
			set { m_blnIsMdiParent = value; }
		}

		/// <summary>
		/// The view name of the MDI parent form, if any.
		/// </summary>
		public string MdiParent
		{
			get { return m_strMdiParent; }
			set { m_strMdiParent = value; }
		}

		/// <summary>
		/// The owner of a modal form; the main form when null.
		/// </summary>
		public IWin32Window Owner
		{
			get { return m_owner; }
			set { m_owner = value; }
		}
	}
}
