/*
 * A ToolStrip that installs its own professional renderer when constructed. The renderer paints
 * the background as a vertical gradient from white to a blue-grey, with a translucent white band
 * over the top half, and draws the border as a single dark line along the bottom edge.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Platform.WinFormsUIControls.Controls.ToolStrip
{
    /// <summary>
    /// A tool strip drawn with a glossy light-to-dark background.
    /// </summary>
    public class VistaToolStrip : System.Windows.Forms.ToolStrip
    {
        #region Constructor
        public VistaToolStrip()
        {
            Renderer = new VistaRenderer();
        }
        #endregion

        #region VistaRenderer
        private class VistaRenderer : ToolStripProfessionalRenderer
        {
            protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
            {
                Rectangle rctBounds = new Rectangle(Point.Empty, e.ToolStrip.Size);
                // A zero-sized strip is skipped, because LinearGradientBrush cannot be built on an
                // empty rectangle.
                if (rctBounds.Width <= 0 || rctBounds.Height <= 0)
                    return;
                using (LinearGradientBrush objBrush = new LinearGradientBrush(rctBounds, Color.White, Color.FromArgb(214, 219, 233), LinearGradientMode.Vertical))
                    e.Graphics.FillRectangle(objBrush, rctBounds);
                // An alpha of 90 out of 255 lightens only the top half, which gives the glossy
                // split.
                using (Brush objShine = new SolidBrush(Color.FromArgb(90, Color.White)))
                    e.Graphics.FillRectangle(objShine, 0, 0, rctBounds.Width, rctBounds.Height / 2);
            }

            protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
            {
                // Only this bottom line is drawn; the base renderer's border is not painted.
                e.Graphics.DrawLine(SystemPens.ControlDark, 0, e.ToolStrip.Height - 1, e.ToolStrip.Width, e.ToolStrip.Height - 1);
            }
        }
        #endregion
    }
}
