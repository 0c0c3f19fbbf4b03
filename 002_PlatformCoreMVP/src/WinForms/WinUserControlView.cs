/*
 * Base user control for Windows Forms views that sit inside forms; the views manager finds and
 * binds them when it walks a form's controls. The view name comes from the class's ViewAttribute.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Platform.Core.MVP.Core;
using Platform.Core.MVP.Core.Configuration.Views;
using Platform.Core.MVP.Core.Views;

namespace Platform.Core.MVP.WinForms
{
	public class WinUserControlView : UserControl, IView, INotifiedView
	{
		private IPresenter m_presenter;
		private string m_strViewName = String.Empty;
		private int m_intViewNumber;
		private bool m_blnUseInMVP = true;

		public WinUserControlView()
		{
			foreach (ViewAttribute attribute in GetType().GetCustomAttributes(typeof(ViewAttribute), true))
				m_strViewName = attribute.ViewName;
		}

		[Category("MVP"), Description("The presenter for this view")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual IPresenter Presenter
		{
			get { return m_presenter; }
			set { m_presenter = value; }
		}

		[Category("MVP"), Description("The name of the view")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string ViewName
		{
			get { return m_strViewName; }
			set { m_strViewName = value; }
		}

		/// <summary>
		/// Only stored: the form that numbers its child views appends the number to the name.
		/// </summary>
		[Category("MVP"), Description("The number of this view in a multiinstance scenario")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(0)]
		public virtual int ViewNumber
		{
			get { return m_intViewNumber; }
			set { m_intViewNumber = value; }
		}

		[Category("MVP"), Description("Use this view in the MVP engine")]
		[DefaultValue(true)]
		public bool UseInMVP
		{
			get { return m_blnUseInMVP; }
			set { m_blnUseInMVP = value; }
		}

		#region INotifiedView Members

		public virtual void Initialize()
		{
		}

		public virtual void Activate(bool activate)
		{
		}

		#endregion
	}
}
