/*
 * Marks a WPF view class for a task with the modal and MDI settings that WPFFormsViewInfosProvider
 * copies into its view infos. Unlike the Windows Forms attribute it carries no owner window.
 */
using System;
using Platform.Core.MVP.Core.Configuration.Views;

namespace Platform.Core.MVP.WPFForms.Configuration
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple=true)]
	public class WPFFormsViewAttribute : ViewAttribute
	{
        public WPFFormsViewAttribute(Type taskType, string viewName)
			: base(taskType, viewName)
		{}

        #region Constructor

        public WPFFormsViewAttribute()
		{ }
		
		#endregion

		#region Private Fields

		private bool showModal;
        
		private bool isMdiParent;
		/// <summary>
		/// Copied as-is into the view info's MdiParent; null unless set.
		/// </summary>
		private string mdiParent;

		#endregion

		#region Public Properties

        public bool ShowModal
		{
        	get { return showModal; }
        	set { showModal = value; }
		}


		public bool IsMdiParent
		{
			get { return isMdiParent; }
			set { isMdiParent = value; }
		}
		
		public string MdiParent
		{
			get { return mdiParent; }
			set { mdiParent = value; }
		}
        #endregion
	}
}
