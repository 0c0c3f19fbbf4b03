/*
 * A button that paints every pixel itself. The constructor turns on user painting and double
 * buffering. The mouse and focus overrides keep two flags (hovered, pressed) and request a
 * repaint. Each colour and FadeOnFocus setter also repaints, so a change shows at once. OnPaint
 * reads the flags and colours and draws, in order: the parent's colour, the back fill, an optional
 * glow, the shine, the two borders and then the text. It uses the two static helpers to build the
 * rounded paths and the text flags.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Platform.WinFormsUIControls.Controls
{
    /// <summary>
    /// A button drawn as glass: a shine on its upper half and a glow while the mouse is over it (or while focused).
    /// </summary>
    public class GlassButton : Button
    {
        #region Members
        private Color m_clrGlowColor = Color.FromArgb(141, 189, 255);
        private Color m_clrShineColor = Color.White;
        private Color m_clrInnerBorderColor = Color.Black;
        private Color m_clrOuterBorderColor = Color.White;
        /// <summary>
        /// False by default, so the glow shows only while the mouse is over the button.
        /// </summary>
        private bool m_blnFadeOnFocus = false;
        /// <summary>
        /// Set by OnMouseEnter/OnMouseLeave and read by OnPaint to decide on the glow.
        /// </summary>
        private bool m_blnMouseOver = false;
        /// <summary>
        /// Set between mouse down and mouse up; OnPaint darkens the fill while it is true.
        /// </summary>
        private bool m_blnPressed = false;
        #endregion

        #region Constructor
        public GlassButton()
        {
            // UserPaint with AllPaintingInWmPaint hands all drawing to OnPaint. ResizeRedraw
            // repaints the whole control on resize because the paths depend on its size.
            // OptimizedDoubleBuffer keeps the layered drawing from flickering.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            BackColor = Color.Black;
            ForeColor = Color.White;
        }
        #endregion

        #region Properties
        public Color GlowColor
        {
            get { return m_clrGlowColor; }
            set { m_clrGlowColor = value; Invalidate(); }
        }

        public Color ShineColor
        {
            get { return m_clrShineColor; }
            set { m_clrShineColor = value; Invalidate(); }
        }

        public Color InnerBorderColor
        {
            get { return m_clrInnerBorderColor; }
            set { m_clrInnerBorderColor = value; Invalidate(); }
        }

        public Color OuterBorderColor
        {
            get { return m_clrOuterBorderColor; }
            set { m_clrOuterBorderColor = value; Invalidate(); }
        }

        /// <summary>
        /// Whether the glow shows while the button has the focus.
        /// </summary>
        public bool FadeOnFocus
        {
            get { return m_blnFadeOnFocus; }
            set { m_blnFadeOnFocus = value; Invalidate(); }
        }
        #endregion

        #region Overrides
        protected override void OnMouseEnter(EventArgs e) { m_blnMouseOver = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { m_blnMouseOver = false; Invalidate(); base.OnMouseLeave(e); }
        protected override void OnMouseDown(MouseEventArgs e) { m_blnPressed = true; Invalidate(); base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { m_blnPressed = false; Invalidate(); base.OnMouseUp(e); }
        /// <summary>
        /// The glow can depend on Focused when FadeOnFocus is set, so focus changes need a repaint
        /// too.
        /// </summary>
        protected override void OnGotFocus(EventArgs e) { Invalidate(); base.OnGotFocus(e); }
        protected override void OnLostFocus(EventArgs e) { Invalidate(); base.OnLostFocus(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Clearing to the parent's colour makes the corners outside the rounded path match the
            // parent. With no parent the surface is left as it is.
            if (Parent != null)
                g.Clear(Parent.BackColor);
            // One pixel is taken off so the border pen's right and bottom strokes stay inside the
            // client area. For example, a 75x23 button gives an outer rectangle of 0,0,74,22 and
            // an inner one of 1,1,72,20.
            Rectangle rctOuter = new Rectangle(0, 0, Width - 1, Height - 1);
            Rectangle rctInner = Rectangle.Inflate(rctOuter, -1, -1);
            using (GraphicsPath objOuter = RoundedRectangle(rctOuter, 4))
            using (GraphicsPath objInner = RoundedRectangle(rctInner, 3))
            {
                // When disabled, the back colour gets alpha 160 so the parent colour cleared above
                // shows through.
                Color clrBack = Enabled ? BackColor : Color.FromArgb(160, BackColor);
                using (Brush objBack = new SolidBrush(m_blnPressed ? ControlPaint.Dark(clrBack) : clrBack))
                    g.FillPath(objBack, objInner);
                // The glow needs the button enabled and either the mouse over it or FadeOnFocus
                // with the focus.
                if (Enabled && (m_blnMouseOver || (m_blnFadeOnFocus && Focused)))
                {
                    using (PathGradientBrush objGlow = new PathGradientBrush(objInner))
                    {
                        // The centre sits at the bottom middle, so the glow fades from the full
                        // glow colour there to transparent at the path's edge.
                        objGlow.CenterPoint = new PointF(Width / 2f, Height);
                        objGlow.CenterColor = m_clrGlowColor;
                        objGlow.SurroundColors = new Color[] { Color.FromArgb(0, m_clrGlowColor) };
                        g.FillPath(objGlow, objInner);
                    }
                }
                // The shine covers the top half of the inner rectangle, at least 1 pixel high; an
                // inner height of 20 gives 10. It is narrowed by 2 pixels on each side and fades
                // from alpha 150 to 30 going down.
                Rectangle rctShine = new Rectangle(rctInner.X, rctInner.Y, rctInner.Width, Math.Max(1, rctInner.Height / 2));
                using (LinearGradientBrush objShine = new LinearGradientBrush(rctShine, Color.FromArgb(150, m_clrShineColor), Color.FromArgb(30, m_clrShineColor), LinearGradientMode.Vertical))
                    g.FillRectangle(objShine, Rectangle.Inflate(rctShine, -2, 0));
                // The borders are drawn after the fills so they lie on top of the fill, glow and
                // shine.
                using (Pen objInnerPen = new Pen(m_clrInnerBorderColor))
                    g.DrawPath(objInnerPen, objInner);
                using (Pen objOuterPen = new Pen(m_clrOuterBorderColor))
                    g.DrawPath(objOuterPen, objOuter);
            }
            // The text spans the whole client rectangle, is grey when disabled, and ends in an
            // ellipsis when it does not fit.
            TextRenderer.DrawText(g, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText, TextFormat(TextAlign) | TextFormatFlags.EndEllipsis);
        }
        #endregion

        #region Helpers
        /// <summary>
        /// The text flags for a content alignment.
        /// </summary>
        internal static TextFormatFlags TextFormat(ContentAlignment alignment)
        {
            // Left and top need no flag, so they are what remains when no other group matches. For
            // example, MiddleRight gives SingleLine, Right and VerticalCenter.
            TextFormatFlags enmFlags = TextFormatFlags.SingleLine;
            if ((alignment & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
                enmFlags |= TextFormatFlags.HorizontalCenter;
            else if ((alignment & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
                enmFlags |= TextFormatFlags.Right;
            if ((alignment & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0)
                enmFlags |= TextFormatFlags.VerticalCenter;
            else if ((alignment & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
                enmFlags |= TextFormatFlags.Bottom;
            return enmFlags;
        }

        internal static GraphicsPath RoundedRectangle(Rectangle bounds, int radius)
        {
            GraphicsPath objPath = new GraphicsPath();
            // The corner diameter is twice the radius, capped by the shorter side and at least 1.
            // A radius of 4 on a 74x22 rectangle gives 8; on a 5-wide rectangle it gives 5.
            int intDiameter = Math.Max(1, Math.Min(radius * 2, Math.Min(bounds.Width, bounds.Height)));
            // The corners go clockwise from top-left, each a quarter arc. CloseFigure then joins
            // the last arc back to the first, so the straight sides come from the lines between
            // arcs.
            objPath.AddArc(bounds.X, bounds.Y, intDiameter, intDiameter, 180, 90);
            objPath.AddArc(bounds.Right - intDiameter, bounds.Y, intDiameter, intDiameter, 270, 90);
            objPath.AddArc(bounds.Right - intDiameter, bounds.Bottom - intDiameter, intDiameter, intDiameter, 0, 90);
            objPath.AddArc(bounds.X, bounds.Bottom - intDiameter, intDiameter, intDiameter, 90, 90);
            objPath.CloseFigure();
            return objPath;
        }
        #endregion
    }
}
