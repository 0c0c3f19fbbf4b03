/*
 * Marks a Windows Forms view class for a task and carries its window settings: modal display, MDI
 * parent role, an MDI parent name and an owner window. WinFormsViewInfosProvider copies these into
 * each view info it builds, and AllowMultiple lets one class register under several tasks or
 * names.
 */
using System;
using System.Windows.Forms;
using Platform.Core.MVP.Core.Configuration.Views;

namespace Platform.Core.MVP.WinForms.Configuration
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class WinFormsViewAttribute : ViewAttribute
    {
        public WinFormsViewAttribute(Type taskType, string viewName)
			: base(taskType, viewName)
        {}


        #region Constructor

        /// <summary>
        /// Allows the attribute to be written without arguments; task type and view name are not
        /// set here.
        /// </summary>
        public WinFormsViewAttribute()
        { }

        #endregion

        #region Private Fields

        private bool m_showModal;
        
        private bool m_isMdiParent;
		private string m_mdiParent;
        
		/// <summary>
		/// Attribute syntax accepts only constant-typed arguments, so this can be set only on an
		/// attribute instance in code, not in the declaration.
		/// </summary>
		private IWin32Window m_owner;
        #endregion

        #region Public Properties

        public bool ShowModal
        {
        	get { return m_showModal; }
        	set { m_showModal = value; }
        }
		
        public bool IsMdiParent
        {
        	get { return m_isMdiParent; }
        	set { m_isMdiParent = value; }
        }
		
		public string MdiParent
		{
			get { return m_mdiParent; }
			set { m_mdiParent = value; }
		}

        public IWin32Window Owner
        {
            get { return m_owner; }
            set { m_owner = value; }
        }

        #endregion
    }
}
