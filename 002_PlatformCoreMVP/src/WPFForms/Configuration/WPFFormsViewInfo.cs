/*
 * A WPF view info with the modal and MDI settings of its attribute.
 */
using System;
using Platform.Core.MVP.Core.Configuration.Views;

namespace Platform.Core.MVP.WPFForms.Configuration
{
	/// <summary>
	/// Carries three display settings besides the base name and view type; until they are set,
	/// ShowModal and IsMdiParent are false and MdiParent is null.
	/// </summary>
	public class WPFFormsViewInfo : ViewInfo
	{
		private bool m_blnShowModal;
		private bool m_blnIsMdiParent;
		private string m_strMdiParent;

		/// <summary>
		/// Only hands the name and type to ViewInfo; the settings are assigned afterwards through
		/// the properties.
		/// </summary>
		public WPFFormsViewInfo(string viewName, Type viewType) : base(viewName, viewType)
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

		public string MdiParent
		{
			get { return m_strMdiParent; }
			set { m_strMdiParent = value; }
		}
	}
}
