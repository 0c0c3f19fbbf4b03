/*
 * A panel that paints its whole client area with a linear gradient from StartColor to EndColor in
 * the chosen direction. User painting with double buffering keeps the fill free of flicker, and
 * ResizeRedraw repaints the whole panel on resize so the gradient is rescaled rather than partly
 * redrawn. Each colour or direction setter invalidates the panel so the change shows at once.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Platform.WinFormsUIControls.Controls
{
    /// <summary>
    /// A panel whose background is a gradient from StartColor to EndColor.
    /// </summary>
    public class XPGradientPanel : Panel
    {
        #region Members
        /// <summary>
        /// By default the gradient runs from the window colour at the top to the control colour at
        /// the bottom.
        /// </summary>
        private Color m_clrStartColor = SystemColors.Window;
        private Color m_clrEndColor = SystemColors.Control;
        private LinearGradientMode m_enmGradient = LinearGradientMode.Vertical;
        #endregion

        #region Constructor
        public XPGradientPanel()
        {
            // With UserPaint and AllPaintingInWmPaint, the background is painted only by the
            // override below.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }
        #endregion

        #region Properties
        public Color StartColor
        {
            get { return m_clrStartColor; }
            set { m_clrStartColor = value; Invalidate(); }
        }

        public Color EndColor
        {
            get { return m_clrEndColor; }
            set { m_clrEndColor = value; Invalidate(); }
        }

        public LinearGradientMode Gradient
        {
            get { return m_enmGradient; }
            set { m_enmGradient = value; Invalidate(); }
        }
        #endregion

        #region Overrides
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // An empty client area is skipped, because LinearGradientBrush cannot be built on a
            // zero-sized rectangle.
            if (ClientRectangle.Width <= 0 || ClientRectangle.Height <= 0)
                return;
            using (LinearGradientBrush objBrush = new LinearGradientBrush(ClientRectangle, m_clrStartColor, m_clrEndColor, m_enmGradient))
                e.Graphics.FillRectangle(objBrush, ClientRectangle);
        }
        #endregion
    }
}
