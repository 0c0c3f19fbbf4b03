using System.Windows.Forms;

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
