/*
 * Base form for Windows Forms views that holds the presenter, view name, instance number and MVP
 * flag, and switches on custom double-buffered painting with transparent back colours. Setting
 * ViewNumber above zero appends the number to the view name and passes it to child user-control
 * views, so numbered instances and their children get distinct names. Close both closes and
 * disposes the form.
 */
using System;
using System.Windows.Forms;
using Platform.Core.MVP.Core.Configuration.Views;
using Platform.Core.MVP.Core;
using Platform.Core.MVP.Core.Views;
using System.ComponentModel;

namespace Platform.Core.MVP.WinForms
{
	public class WinFormsView : Form, IView, INotifiedView
	{
		public WinFormsView()
		{
			ViewName = String.Empty;
			
			UseInMVP = true;

			// The exact-type comparison matches only ViewAttribute itself, not derived attributes;
			// with several matches the last one sets the name.
			foreach (object element in GetType().GetCustomAttributes(true))
			{
				if (element.GetType() == typeof(ViewAttribute))
					ViewName = ((ViewAttribute)element).ViewName;
			}

		    MakeTransparent();
		}

		private void MakeTransparent()
		{
            // Painting everything in WM_PAINT into a double buffer reduces flicker, and
            // SupportsTransparentBackColor lets BackColor have alpha below 255.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}

		[Category("MVP"), Description("The presenter for this view")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual IPresenter Presenter
		{
			get { return m_presenter; }
			set { m_presenter = value; }
		}

		private int m_intViewNumber = 0;

		[Category("MVP"), Description("The number of this view in a multiinstance scenario")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(0)]
		public virtual int ViewNumber
		{
			get { return m_intViewNumber; }
			set
			{
				// With name "Edit" and value 2 the name becomes "Edit2"; each later set above zero
				// appends again, so setting 2 twice gives "Edit22". Zero or negative values are
				// stored but leave names alone.
				if (value > 0)
				{
					ViewName += value;

					SetupChildControlViews(value);
				}

				m_intViewNumber = value;				
			}
		}

        private IPresenter m_presenter;
        private string m_viewName;
        
		[Category("MVP"), Description("The name of the view")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public virtual string ViewName
		{
			get { return m_viewName; }
			set { m_viewName = value; }
		}

        private bool m_useInMVP;

		[Category("MVP"), Description("Use this view in the MVP engine")]
		[DefaultValue(true)]
		public bool UseInMVP
		{
			get { return m_useInMVP; }
			set { m_useInMVP = value; }
		}

		#region IView Members

		public virtual void Activate(bool activate)
		{
            
		}

		public virtual void Initialize()
		{
			
		}

		/// <summary>
		/// Walks only the form's direct child controls, not nested ones; a WinUserControlView child
		/// whose class carries exactly ViewAttribute gets the number, and its name is extended,
		/// e.g. "Grid" becomes "Grid3" for number 3.
		/// </summary>
		public virtual void SetupChildControlViews(int viewNumber)
		{
			foreach (Control ctrl in Controls)
			{
				foreach (object element in ctrl.GetType().GetCustomAttributes(true))
				{
					if (element.GetType() == typeof(ViewAttribute))
					{
						if (ctrl is WinUserControlView)
						{
							((WinUserControlView) ctrl).ViewNumber = viewNumber;

							if (viewNumber > 0)
							{
								WinUserControlView viewCtrl = (WinUserControlView) ctrl;
								viewCtrl.ViewName += viewNumber;
							}
						}

						// Stops after the first matching attribute so a child is updated at most
						// once.
						break;
					}
				}
			}
		}

		/// <summary>
		/// Closes the form and then disposes it with its controls, so the view must not be used
		/// afterwards.
		/// </summary>
		public virtual void Close()
		{
		    base.Close();
            Dispose(true);
		}

		#endregion

	}
}
