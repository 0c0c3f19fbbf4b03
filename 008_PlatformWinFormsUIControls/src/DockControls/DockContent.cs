using System;
using WeifenLuo.WinFormsUI.Docking;

namespace Platform.WinFormsUIControls.DockControls
{
    /// <summary>
    /// A dockable window on DockPanelSuite that reports when it is hidden.
    /// </summary>
    public class DockContent : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        #region Members
        private bool m_blnShown = false;
        #endregion

        #region Events
        /// <summary>
        /// Raised when the window is hidden (closed by the user or by Hide()).
        /// </summary>
        public event EventHandler DockContentHidden;
        #endregion

        #region Properties
        /// <summary>
        /// Whether this window is the active one. DockPanelSuite's focus manager sets no active pane under Mono,
        /// so there the window answers whether it is its dock panel's active document.
        /// </summary>
        public new bool IsActivated
        {
            get { return Win32Helper.IsRunningOnMono ? DockPanel != null && DockPanel.ActiveDocument == this : base.IsActivated; }
        }
        #endregion

        #region Overrides
        protected override void OnDockStateChanged(EventArgs e)
        {
            base.OnDockStateChanged(e);
            if (!IsHidden && DockState != DockState.Unknown)
                m_blnShown = true;
            else if (IsHidden && m_blnShown)
            {
                m_blnShown = false;
                if (DockContentHidden != null)
                    DockContentHidden(this, EventArgs.Empty);
            }
        }
        #endregion
    }
}
