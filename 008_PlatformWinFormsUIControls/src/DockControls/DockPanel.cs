using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Platform.WinFormsUIControls.DockControls
{
    /// <summary>
    /// The docking host on DockPanelSuite, with the plain theme that draws captions and tabs.
    /// </summary>
    public class DockPanel : WeifenLuo.WinFormsUI.Docking.DockPanel
    {
        #region Constructor
        public DockPanel()
        {
            Theme = new PlainDockTheme();
        }
        #endregion

        #region Properties
        private bool m_blnAllowEndUserDocking = true;

        /// <summary>
        /// Whether the user may move and re-dock the dock windows. DockPanelSuite allows no dragging under Mono
        /// (there its own flag stays false); the captions ask this one before floating a window.
        /// </summary>
        public new bool AllowEndUserDocking
        {
            get { return m_blnAllowEndUserDocking; }
            set
            {
                m_blnAllowEndUserDocking = value;
                if (!value || !Win32Helper.IsRunningOnMono)
                    base.AllowEndUserDocking = value;
            }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Keeps the full-size auto-hide strip behind the dock windows, which Mono otherwise hides.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            foreach (Control ctlChild in Controls)
            {
                if (ctlChild.GetType().Name.Contains("AutoHideStrip") && Controls.GetChildIndex(ctlChild) != Controls.Count - 1)
                {
                    ctlChild.SendToBack();
                    break;
                }
            }
        }
        #endregion
    }
}
