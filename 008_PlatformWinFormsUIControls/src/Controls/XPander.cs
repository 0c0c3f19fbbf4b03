/*
 * Accordion-style controls. XPanderPanelList stacks its XPanderPanel children from top to bottom,
 * giving each collapsed panel its caption height and sharing the remaining height equally among
 * expanded ones. Setting a panel's Expand to true inside a list calls the list's Expand, which
 * sets every panel's state through SetExpand and then lays out again. Collapsing calls SetExpand
 * and then the list's layout. Outside a list, SetExpand itself resizes the panel between its
 * caption height and its remembered expanded height. The panel paints its caption band, image,
 * text, expand or close mark and borders, and a left click in the caption toggles it or hides it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Platform.WinFormsUIControls.Controls
{
    #region Enums
    /// <summary>How the captions of an XPanderPanelList are drawn (Flat uses the panels' flat caption colours).</summary>
    public enum CaptionStyle { Normal, Flat, Text, StandardOffice }

    /// <summary>The colour scheme of an XPander panel; the panels' colour properties give the colours.</summary>
    public enum ColorScheme { Custom, CustomColor, Office2007, Blue, Details, Luna }

    /// <summary>The visual style of an XPander panel.</summary>
    public enum PanelStyle { VS2005, Office2007, Office2003, Simple, Terminal, Plain, OfficeStyle }
    #endregion

    /// <summary>
    /// A container that stacks XPanderPanels: collapsed panels show their caption only and the expanded one fills the rest.
    /// </summary>
    public class XPanderPanelList : Panel
    {
        #region Members
        /// <summary>
        /// Child panels read this from their parent list when they paint; in their painting, only
        /// Flat changes the caption colours.
        /// </summary>
        private CaptionStyle m_enmCaptionStyle = CaptionStyle.Normal;
        private ColorScheme m_enmColorScheme = ColorScheme.Custom;
        private PanelStyle m_enmPanelStyle = PanelStyle.Office2007;
        /// <summary>
        /// While this is Empty, no gradient is painted even when ShowGradientBackground is on.
        /// </summary>
        private Color m_clrGradientBackground = Color.Empty;
        private LinearGradientMode m_enmLinearGradientMode = LinearGradientMode.Vertical;
        private bool m_blnShowBorder = true;
        private bool m_blnShowGradientBackground = false;
        #endregion

        #region Constructor
        public XPanderPanelList()
        {
            // With UserPaint and AllPaintingInWmPaint, the background and border come only from
            // the OnPaintBackground override.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }
        #endregion

        #region Properties
        public CaptionStyle CaptionStyle
        {
            get { return m_enmCaptionStyle; }
            // Invalidate(true) also repaints the child panels, which read these values from this
            // list.
            set { m_enmCaptionStyle = value; Invalidate(true); }
        }

        public ColorScheme ColorScheme
        {
            get { return m_enmColorScheme; }
            set { m_enmColorScheme = value; Invalidate(true); }
        }

        public PanelStyle PanelStyle
        {
            get { return m_enmPanelStyle; }
            set { m_enmPanelStyle = value; Invalidate(true); }
        }

        public Color GradientBackground
        {
            get { return m_clrGradientBackground; }
            set { m_clrGradientBackground = value; Invalidate(); }
        }

        public LinearGradientMode LinearGradientMode
        {
            get { return m_enmLinearGradientMode; }
            set { m_enmLinearGradientMode = value; Invalidate(); }
        }

        public bool ShowBorder
        {
            get { return m_blnShowBorder; }
            set { m_blnShowBorder = value; Invalidate(); }
        }

        public bool ShowGradientBackground
        {
            get { return m_blnShowGradientBackground; }
            set { m_blnShowGradientBackground = value; Invalidate(); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Expands the given panel and collapses the others.
        /// </summary>
        public void Expand(XPanderPanel panel)
        {
            // Every child panel is set, with the given one expanded and all others collapsed;
            // passing a panel that is not in this list collapses them all.
            foreach (Control ctlChild in Controls)
            {
                XPanderPanel objPanel = ctlChild as XPanderPanel;
                if (objPanel != null)
                    objPanel.SetExpand(objPanel == panel);
            }
            // Layout then recomputes every panel's height from its new state.
            PerformLayout();
        }
        #endregion

        #region Overrides
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            XPanderPanel objPanel = e.Control as XPanderPanel;
            // A panel added while already expanded collapses the existing panels.
            if (objPanel != null && objPanel.Expand)
                Expand(objPanel);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // DisplayRectangle is the area inside the list's padding, where the panels are placed.
            Rectangle rctArea = DisplayRectangle;
            int intCollapsed = 0;
            int intExpanded = 0;
            // The first pass counts the expanded panels and adds up the caption heights of the
            // collapsed ones, skipping hidden panels and other children.
            foreach (Control ctlChild in Controls)
            {
                XPanderPanel objPanel = ctlChild as XPanderPanel;
                if (objPanel == null || !objPanel.Visible)
                    continue;
                if (objPanel.Expand)
                    intExpanded++;
                else
                    intCollapsed += objPanel.CaptionHeight;
            }
            // For example, a 300-high area with three collapsed panels of caption 25 leaves 225
            // for one expanded panel. With two expanded panels each gets 112, and integer division
            // leaves the odd pixel unused.
            int intExpandedHeight = intExpanded == 0 ? 0 : Math.Max(0, (rctArea.Height - intCollapsed) / intExpanded);
            int intTop = rctArea.Top;
            foreach (Control ctlChild in Controls)
            {
                XPanderPanel objPanel = ctlChild as XPanderPanel;
                if (objPanel == null || !objPanel.Visible)
                    continue;
                // An expanded panel is never shorter than its caption, even when the collapsed
                // captions take up the whole area.
                int intHeight = objPanel.Expand ? Math.Max(objPanel.CaptionHeight, intExpandedHeight) : objPanel.CaptionHeight;
                // Panels are placed in Controls order from the top, each at the full width of the
                // area.
                objPanel.SetBounds(rctArea.Left, intTop, rctArea.Width, intHeight);
                intTop += intHeight;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The gradient runs from BackColor to GradientBackground only when it is enabled, has
            // a colour and the list is not empty; otherwise the standard background is painted.
            if (m_blnShowGradientBackground && m_clrGradientBackground != Color.Empty && Width > 0 && Height > 0)
            {
                using (LinearGradientBrush objBrush = new LinearGradientBrush(ClientRectangle, BackColor, m_clrGradientBackground, m_enmLinearGradientMode))
                    e.Graphics.FillRectangle(objBrush, ClientRectangle);
            }
            else
                base.OnPaintBackground(e);
            // The border is drawn after whichever background was painted, so it stays on top.
            if (m_blnShowBorder)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
        #endregion
    }

    /// <summary>
    /// A panel with a caption band; clicking the caption expands or collapses it.
    /// </summary>
    public class XPanderPanel : Panel
    {
        #region Members
        /// <summary>
        /// A new panel starts collapsed.
        /// </summary>
        private bool m_blnExpand = false;
        /// <summary>
        /// The caption height is also the top padding, so docked child controls start below the
        /// caption.
        /// </summary>
        private int m_intCaptionHeight = 25;
        /// <summary>
        /// A standalone panel returns to this height when it expands. It is updated from the
        /// current height each time such a panel collapses.
        /// </summary>
        private int m_intExpandedHeight = 100;
        private bool m_blnIsClosable = false;
        private Font m_fntCaptionFont = new Font("Tahoma", 8.25F, FontStyle.Bold);
        private Color m_clrCaptionForeColor = SystemColors.ControlText;
        private Color m_clrCloseIconForeColor = SystemColors.ControlText;
        private Color m_clrBorderColor = SystemColors.ControlDark;
        private Color m_clrInnerBorderColor = Color.White;
        private Color m_clrCaptionGradientBegin = Color.FromArgb(248, 248, 248);
        private Color m_clrCaptionGradientMiddle = Color.FromArgb(230, 230, 230);
        private Color m_clrCaptionGradientEnd = Color.FromArgb(210, 210, 210);
        private Color m_clrFlatCaptionGradientBegin = Color.FromArgb(248, 248, 248);
        private Color m_clrFlatCaptionGradientEnd = Color.FromArgb(210, 210, 210);
        private ColorScheme m_enmColorScheme = ColorScheme.Custom;
        private PanelStyle m_enmPanelStyle = PanelStyle.Office2007;
        private Image m_imgImage = null;
        #endregion

        #region Constructor
        public XPanderPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            // Padding here matches the caption height, as the CaptionHeight setter does.
            Padding = new Padding(1, m_intCaptionHeight, 1, 1);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Whether the panel is expanded (shows its body) or collapsed to its caption.
        /// </summary>
        public bool Expand
        {
            get { return m_blnExpand; }
            set
            {
                // Expanding inside a list goes through the list so the sibling panels collapse.
                // Collapsing, or any change outside a list, affects only this panel and then lays
                // out the list.
                XPanderPanelList objList = Parent as XPanderPanelList;
                if (value && objList != null)
                    objList.Expand(this);
                else
                {
                    SetExpand(value);
                    if (objList != null)
                        objList.PerformLayout();
                }
            }
        }

        public int CaptionHeight
        {
            get { return m_intCaptionHeight; }
            // Padding follows the new height, so child controls stay below the caption.
            set { m_intCaptionHeight = value; Padding = new Padding(1, value, 1, 1); Invalidate(); }
        }

        public Font CaptionFont
        {
            get { return m_fntCaptionFont; }
            set { m_fntCaptionFont = value; Invalidate(); }
        }

        public Color CaptionForeColor
        {
            get { return m_clrCaptionForeColor; }
            set { m_clrCaptionForeColor = value; Invalidate(); }
        }

        public Color CloseIconForeColor
        {
            get { return m_clrCloseIconForeColor; }
            set { m_clrCloseIconForeColor = value; Invalidate(); }
        }

        public Color BorderColor
        {
            get { return m_clrBorderColor; }
            set { m_clrBorderColor = value; Invalidate(); }
        }

        public Color InnerBorderColor
        {
            get { return m_clrInnerBorderColor; }
            set { m_clrInnerBorderColor = value; Invalidate(); }
        }

        public Color ColorCaptionGradientBegin
        {
            get { return m_clrCaptionGradientBegin; }
            set { m_clrCaptionGradientBegin = value; Invalidate(); }
        }

        public Color ColorCaptionGradientMiddle
        {
            get { return m_clrCaptionGradientMiddle; }
            set { m_clrCaptionGradientMiddle = value; Invalidate(); }
        }

        public Color ColorCaptionGradientEnd
        {
            get { return m_clrCaptionGradientEnd; }
            set { m_clrCaptionGradientEnd = value; Invalidate(); }
        }

        public Color ColorFlatCaptionGradientBegin
        {
            get { return m_clrFlatCaptionGradientBegin; }
            set { m_clrFlatCaptionGradientBegin = value; Invalidate(); }
        }

        public Color ColorFlatCaptionGradientEnd
        {
            get { return m_clrFlatCaptionGradientEnd; }
            set { m_clrFlatCaptionGradientEnd = value; Invalidate(); }
        }

        public ColorScheme ColorScheme
        {
            get { return m_enmColorScheme; }
            set { m_enmColorScheme = value; Invalidate(); }
        }

        public PanelStyle PanelStyle
        {
            get { return m_enmPanelStyle; }
            set { m_enmPanelStyle = value; Invalidate(); }
        }

        /// <summary>
        /// The image drawn at the left of the caption, or null.
        /// </summary>
        public Image Image
        {
            get { return m_imgImage; }
            set { m_imgImage = value; Invalidate(); }
        }

        /// <summary>
        /// Whether the caption shows a close mark that hides the panel.
        /// </summary>
        public bool IsClosable
        {
            get { return m_blnIsClosable; }
            set { m_blnIsClosable = value; Invalidate(); }
        }

        private Rectangle CaptionRectangle
        {
            // The caption band runs along the top at the panel's full width.
            get { return new Rectangle(0, 0, Width, m_intCaptionHeight); }
        }

        private Rectangle CloseRectangle
        {
            // A square the size of the caption height at its right end, holding either the close
            // mark or the expand arrow.
            get { return new Rectangle(Width - m_intCaptionHeight, 0, m_intCaptionHeight, m_intCaptionHeight); }
        }
        #endregion

        #region Methods
        internal void SetExpand(bool expand)
        {
            // Setting the state it already has does nothing, so the remembered height is not
            // overwritten.
            if (m_blnExpand == expand)
                return;
            m_blnExpand = expand;
            // Inside a list, the list's OnLayout sets the heights, so only a standalone panel
            // resizes itself here.
            if (!(Parent is XPanderPanelList))
            {
                if (expand)
                    Height = m_intExpandedHeight;
                else
                {
                    // For example, a standalone panel stretched to 180 while expanded collapses to
                    // 25 and returns to 180 on the next expand.
                    m_intExpandedHeight = Height;
                    Height = m_intCaptionHeight;
                }
            }
            Invalidate();
        }
        #endregion

        #region Overrides
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Only a left-button release inside the caption band counts.
            if (e.Button != MouseButtons.Left || !CaptionRectangle.Contains(e.Location))
                return;
            // On a closable panel, a click on the right-hand square hides it instead of toggling
            // it; the list's layout skips hidden panels.
            if (m_blnIsClosable && CloseRectangle.Contains(e.Location))
                Visible = false;
            else
                Expand = !m_blnExpand;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle rctCaption = CaptionRectangle;
            if (rctCaption.Width <= 0 || rctCaption.Height <= 0)
                return;
            XPanderPanelList objList = Parent as XPanderPanelList;
            // The Flat caption style can only come from a parent list; a standalone panel always
            // uses the normal blend.
            bool blnFlat = objList != null && objList.CaptionStyle == CaptionStyle.Flat;
            // The blend set through InterpolationColors below decides the brush colours, not the
            // two colours passed here.
            using (LinearGradientBrush objBrush = new LinearGradientBrush(rctCaption, Color.Black, Color.Black, LinearGradientMode.Vertical))
            {
                ColorBlend objBlend = new ColorBlend();
                // Flat repeats the end colour, so the band shades from begin to end over its top
                // half and stays at the end colour below; the normal blend passes through the
                // middle colour at half height.
                objBlend.Colors = blnFlat
                    ? new Color[] { m_clrFlatCaptionGradientBegin, m_clrFlatCaptionGradientEnd, m_clrFlatCaptionGradientEnd }
                    : new Color[] { m_clrCaptionGradientBegin, m_clrCaptionGradientMiddle, m_clrCaptionGradientEnd };
                objBlend.Positions = new float[] { 0f, 0.5f, 1f };
                objBrush.InterpolationColors = objBlend;
                g.FillRectangle(objBrush, rctCaption);
            }
            int intLeft = 4;
            if (m_imgImage != null)
            {
                // The image is at most 16 pixels square and leaves 2 pixels above and below; for
                // example, a caption of 25 gives 16 and a caption of 14 gives 10.
                int intSize = Math.Min(16, m_intCaptionHeight - 4);
                g.DrawImage(m_imgImage, new Rectangle(intLeft, (m_intCaptionHeight - intSize) / 2, intSize, intSize));
                intLeft += intSize + 4;
            }
            // The text fills the space between the image and the right-hand square and is cut off
            // with an ellipsis when it is too long.
            Rectangle rctText = new Rectangle(intLeft, 0, Width - intLeft - m_intCaptionHeight, m_intCaptionHeight);
            TextRenderer.DrawText(g, Text, m_fntCaptionFont, rctText, m_clrCaptionForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
            // The right-hand square shows x when the panel is closable, otherwise an up triangle
            // when expanded and a down triangle when collapsed. It uses the control's Font, not
            // CaptionFont.
            TextRenderer.DrawText(g, m_blnIsClosable ? "x" : (m_blnExpand ? "\u25B2" : "\u25BC"), Font, CloseRectangle,
                m_blnIsClosable ? m_clrCloseIconForeColor : m_clrCaptionForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            // A line along the caption's bottom edge separates the caption from the body.
            using (Pen objInner = new Pen(m_clrInnerBorderColor))
                g.DrawLine(objInner, 0, m_intCaptionHeight - 1, Width, m_intCaptionHeight - 1);
            // The outer border is drawn last, at width and height minus 1, so its right and bottom
            // edges fall inside the panel.
            using (Pen objBorder = new Pen(m_clrBorderColor))
                g.DrawRectangle(objBorder, 0, 0, Width - 1, Height - 1);
        }
        #endregion
    }
}
