/*
 * Paints a panel as three bands sized from Width, Height and Padding: a solid header Padding.Top
 * pixels high with one line of header text, a vertical gradient body, and a solid footer
 * Padding.Bottom pixels high, plus an optional translucent line across the body. Colours and font
 * come from one XPLetterBoxThemeFormat object that the control owns, and each setter here calls
 * Invalidate so that the next paint shows the change.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Platform.WinFormsUIControls.ThemedControls
{
    /// <summary>The themes of the themed controls.</summary>
    public enum ThemeStyle { Standard }

    /// <summary>
    /// The colours and font of an XPLetterBox.
    /// </summary>
    public class XPLetterBoxThemeFormat
    {
        #region Properties
        public Color HeaderColor { get; set; } = Color.RoyalBlue;
        public Color HeaderTextColor { get; set; } = Color.White;
        public Font HeaderTextFont { get; set; } = new Font("Verdana", 18F, FontStyle.Bold);
        public Color TopBodyColor { get; set; } = Color.FromArgb(82, 130, 210);
        public Color BottomBodyColor { get; set; } = Color.Blue;
        public Color FooterColor { get; set; } = Color.RoyalBlue;
        #endregion
    }

    /// <summary>
    /// A panel drawn as a letter box: a header band (Padding.Top high) with the header text,
    /// a gradient body and a footer band (Padding.Bottom high).
    /// </summary>
    public class XPLetterBox : Panel
    {
        #region Members
        private XPLetterBoxThemeFormat m_objThemeFormat = new XPLetterBoxThemeFormat();
        private ThemeStyle m_enmTheme = ThemeStyle.Standard;
        private string m_strHeaderText = string.Empty;
        private bool m_blnDrawVerticalSplitLine = false;
        #endregion

        #region Constructor
        public XPLetterBox()
        {
            // ResizeRedraw is needed because every band scales with the control's size; with
            // UserPaint and AllPaintingInWmPaint, all drawing happens in OnPaintBackground and
            // goes into the double buffer.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
        }
        #endregion

        #region Properties
        /// <summary>
        /// The theme; setting it restores the theme's colours.
        /// </summary>
        public ThemeStyle Theme
        {
            get { return m_enmTheme; }
            // Any edits made earlier through ThemeFormat are lost, since a default format replaces
            // the object.
            set { m_enmTheme = value; m_objThemeFormat = new XPLetterBoxThemeFormat(); Invalidate(); }
        }

        public XPLetterBoxThemeFormat ThemeFormat
        {
            get { return m_objThemeFormat; }
        }

        public string HeaderText
        {
            get { return m_strHeaderText; }
            set { m_strHeaderText = value; Invalidate(); }
        }

        /// <summary>
        /// Whether a vertical line divides the body at a third of its width.
        /// </summary>
        public bool DrawVerticalSplitLine
        {
            get { return m_blnDrawVerticalSplitLine; }
            set { m_blnDrawVerticalSplitLine = value; Invalidate(); }
        }
        #endregion

        #region Overrides
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle rctHeader = new Rectangle(0, 0, Width, Padding.Top);
            Rectangle rctFooter = new Rectangle(0, Height - Padding.Bottom, Width, Padding.Bottom);
            Rectangle rctBody = new Rectangle(0, Padding.Top, Width, Height - Padding.Top - Padding.Bottom);
            // When the paddings add up to Height or more, the body is empty (e.g. Height 60 with
            // paddings 40 and 20), and a LinearGradientBrush cannot be built on an empty
            // rectangle, so the fill is skipped.
            if (rctBody.Width > 0 && rctBody.Height > 0)
            {
                using (LinearGradientBrush objBody = new LinearGradientBrush(rctBody, m_objThemeFormat.TopBodyColor, m_objThemeFormat.BottomBodyColor, LinearGradientMode.Vertical))
                    g.FillRectangle(objBody, rctBody);
            }
            using (Brush objHeader = new SolidBrush(m_objThemeFormat.HeaderColor))
                g.FillRectangle(objHeader, rctHeader);
            using (Brush objFooter = new SolidBrush(m_objThemeFormat.FooterColor))
                g.FillRectangle(objFooter, rctFooter);
            // The header rectangle is shrunk by 8 pixels on each side; text that does not fit is
            // cut to one line ending in an ellipsis.
            TextRenderer.DrawText(g, m_strHeaderText, m_objThemeFormat.HeaderTextFont, Rectangle.Inflate(rctHeader, -8, 0), m_objThemeFormat.HeaderTextColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
            if (m_blnDrawVerticalSplitLine)
            {
                // Alpha 120 lets the gradient show through; the line sits at Width / 3 in whole
                // pixels (e.g. 100 for Width 300) and stops 8 pixels short of each end of the
                // body.
                using (Pen objLine = new Pen(Color.FromArgb(120, Color.White)))
                    g.DrawLine(objLine, Width / 3, rctBody.Top + 8, Width / 3, rctBody.Bottom - 8);
            }
        }
        #endregion
    }
}
