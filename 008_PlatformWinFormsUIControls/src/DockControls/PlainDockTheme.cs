/*
 * A DockPanelSuite theme that takes every service from the package's default theme except the pane
 * caption and the pane tab strip, which it draws itself. The constructor reads the default theme
 * from a fresh DockPanelSuite DockPanel and copies its factories and services. It then installs
 * PlainFactory for the two slots it replaces. The tab strip recomputes its tab layout in
 * GetTabRectangles for every hit test, outline, bounds query and paint, so clicks and drawing
 * always match the current tab texts and font. When the panel's ActiveDocument differs from the
 * active tab of the active document pane, the strip queues a full layout pass of the panel.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Platform.WinFormsUIControls.DockControls
{
    /// <summary>
    /// A plain DockPanelSuite theme: the package's default services, with captions and tabs drawn here.
    /// </summary>
    public class PlainDockTheme : ThemeBase
    {
        #region Constructor
        /// <summary>
        /// The DockPanel built below serves only to reach the package's default theme. Copying each
        /// of its factories keeps panes, splitters, indicators, auto-hide and float windows working
        /// as under that theme.
        /// </summary>
        public PlainDockTheme()
        {
            ThemeBase objDefault = new WeifenLuo.WinFormsUI.Docking.DockPanel().Theme;
            DockPanelExtender objSource = objDefault.Extender;
            Extender.AutoHideStripFactory = objSource.AutoHideStripFactory;
            Extender.AutoHideWindowFactory = objSource.AutoHideWindowFactory;
            Extender.DockIndicatorFactory = objSource.DockIndicatorFactory;
            Extender.DockOutlineFactory = objSource.DockOutlineFactory;
            Extender.DockPaneFactory = objSource.DockPaneFactory;
            Extender.DockPaneSplitterControlFactory = objSource.DockPaneSplitterControlFactory;
            Extender.DockWindowFactory = objSource.DockWindowFactory;
            Extender.FloatWindowFactory = objSource.FloatWindowFactory;
            Extender.PaneIndicatorFactory = objSource.PaneIndicatorFactory;
            Extender.PanelIndicatorFactory = objSource.PanelIndicatorFactory;
            Extender.WindowSplitterControlFactory = objSource.WindowSplitterControlFactory;
            // PlainFactory holds no state, so the two separate instances behave identically.
            Extender.DockPaneCaptionFactory = new PlainFactory();
            Extender.DockPaneStripFactory = new PlainFactory();
            // Skin, palette, image and painting services also come from the default theme, so only
            // caption and tab drawing differ from it.
            Skin = objDefault.Skin;
            ColorPalette = objDefault.ColorPalette;
            ImageService = objDefault.ImageService;
            PaintingService = objDefault.PaintingService;
        }
        #endregion

        #region Factories
        /// <summary>
        /// Serves both the caption and the strip slots of the extender. Each call creates a new
        /// control bound to the pane it is given.
        /// </summary>
        private class PlainFactory : DockPanelExtender.IDockPaneCaptionFactory, DockPanelExtender.IDockPaneStripFactory
        {
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane)
            {
                return new PlainDockPaneCaption(pane);
            }

            public DockPaneStripBase CreateDockPaneStrip(DockPane pane)
            {
                return new PlainDockPaneStrip(pane);
            }
        }
        #endregion

        #region Caption
        /// <summary>
        /// The caption bar of a tool window pane: its text on a band, blue when the pane is active.
        /// </summary>
        private class PlainDockPaneCaption : DockPaneCaptionBase
        {
            private const int WM_LBUTTONDBLCLK = 0x0203;

            public PlainDockPaneCaption(DockPane pane) : base(pane)
            {
                // The control paints itself fully and double buffered, and repaints on resize,
                // because the ellipsis on the caption text depends on the width.
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            }

            protected override int MeasureHeight()
            {
                // The band is 6 pixels taller than the font. For example, a font height of 13
                // gives a 19-pixel caption.
                return Font.Height + 6;
            }

            protected override void OnRefreshChanges()
            {
                // A repaint is enough here, because OnPaint reads the pane's activation and
                // caption text afresh each time.
                Invalidate();
            }

            /// <summary>
            /// A double click floats the pane or puts it back, unless the panel's layout is locked.
            /// </summary>
            protected override void WndProc(ref Message m)
            {
                // The cast succeeds only for this namespace's DockPanel. On a plain DockPanelSuite
                // panel, objPanel is null and double clicks pass to the base unchanged. Returning
                // without calling base keeps the base caption from ever seeing the message.
                DockPanel objPanel = DockPane.DockPanel as DockPanel;
                if (m.Msg == WM_LBUTTONDBLCLK && objPanel != null && !objPanel.AllowEndUserDocking)
                    return;
                base.WndProc(ref m);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                bool blnActive = DockPane.IsActivated;
                using (Brush objBack = new SolidBrush(blnActive ? SystemColors.ActiveCaption : SystemColors.InactiveCaption))
                    e.Graphics.FillRectangle(objBack, ClientRectangle);
                // The text is inset 4 pixels on each side, kept to one line, and cut with an
                // ellipsis when the caption is too narrow.
                TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, Rectangle.Inflate(ClientRectangle, -4, 0),
                    blnActive ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
            }
        }
        #endregion

        #region Tab strip
        /// <summary>
        /// The tabs of a pane (documents on top, tool windows below when there are several); a click switches.
        /// </summary>
        private class PlainDockPaneStrip : DockPaneStripBase
        {
            public PlainDockPaneStrip(DockPane pane) : base(pane)
            {
                // The strip paints itself fully and double buffered, and repaints on resize.
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            }

            private bool IsDocument
            {
                // Document style decides the tabs' top offset, whether close marks appear, whether
                // the strip shows with a single tab, and the highlight colour.
                get { return Appearance == DockPane.AppearanceStyle.Document; }
            }

            private List<Rectangle> GetTabRectangles()
            {
                // Tabs run left to right from x = 2, with a 1-pixel gap between them. For example,
                // text 60 pixels wide with a close mark gives a 92-pixel tab at x 2, and the next
                // tab starts at x 95. Document tabs sit 2 pixels lower than tool tabs. All tabs
                // are 2 pixels shorter than the strip.
                List<Rectangle> lstRectangles = new List<Rectangle>();
                int intLeft = 2;
                for (int i = 0; i < Tabs.Count; i++)
                {
                    // A null TabText is measured as empty, giving a 16-pixel tab, or 32 pixels
                    // with a close mark. The extra 16 pixels leave room for the 16-pixel close
                    // rectangle.
                    int intWidth = TextRenderer.MeasureText(Tabs[i].Content.DockHandler.TabText ?? string.Empty, Font).Width + (HasCloseMark(i) ? 32 : 16);
                    lstRectangles.Add(new Rectangle(intLeft, IsDocument ? 2 : 0, intWidth, Height - 2));
                    intLeft += intWidth + 1;
                }
                return lstRectangles;
            }

            /// <summary>
            /// Whether the tab shows a close mark: a document whose content has a close button.
            /// </summary>
            private bool HasCloseMark(int index)
            {
                // Tool window tabs never get a close mark. A document tab gets one only when its
                // content both has and shows a close button.
                return IsDocument && Tabs[index].Content.DockHandler.CloseButton && Tabs[index].Content.DockHandler.CloseButtonVisible;
            }

            private static Rectangle GetCloseRectangle(Rectangle tab)
            {
                // The close area is the tab's full height and 16 pixels wide, ending 2 pixels
                // before the tab's right edge. For a tab at x 2 and 92 wide, it starts at x 76.
                return new Rectangle(tab.Right - 18, tab.Top, 16, tab.Height);
            }

            protected override int MeasureHeight()
            {
                // A tool pane with one tab or none gets a zero-height strip, which hides it. A
                // document pane always shows its strip, 8 pixels taller than the font.
                if (!IsDocument && Tabs.Count <= 1)
                    return 0;
                return Font.Height + 8;
            }

            /// <summary>
            /// Tabs are never scrolled. Tabs beyond the strip's width simply lie outside it.
            /// </summary>
            protected override void EnsureTabVisible(IDockContent content)
            {
            }

            protected override int HitTest(Point point)
            {
                // The first rectangle containing the point wins. Points in the 1-pixel gaps, or
                // right of the last tab, give -1.
                List<Rectangle> lstRectangles = GetTabRectangles();
                for (int i = 0; i < lstRectangles.Count; i++)
                    if (lstRectangles[i].Contains(point))
                        return i;
                return -1;
            }

            public override GraphicsPath GetOutline(int index)
            {
                GraphicsPath objPath = new GraphicsPath();
                // The outline is in screen coordinates. The caller owns the returned path.
                objPath.AddRectangle(RectangleToScreen(GetTabRectangles()[index]));
                return objPath;
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                // Bounds are found by the tab's position in Tabs, so they match HitTest and
                // painting.
                return GetTabRectangles()[Tabs.IndexOf(tab)];
            }

            /// <summary>
            /// Redraws; under Mono the package tracks no focus, so a new active tab of the document pane
            /// also refreshes the panel's ActiveDocument (and its ActiveDocumentChanged).
            /// </summary>
            protected override void OnRefreshChanges()
            {
                Invalidate();
                WeifenLuo.WinFormsUI.Docking.DockPanel objPanel = DockPane.DockPanel;
                // The layout pass is queued only when a document pane's active tab has drifted
                // from the panel's ActiveDocument. IsHandleCreated is checked because BeginInvoke
                // needs a window handle. Deferring the pass lets the current refresh finish first.
                if (IsDocument && IsHandleCreated && objPanel != null && DockPane.IsActiveDocumentPane && objPanel.ActiveDocument != DockPane.ActiveContent)
                    BeginInvoke((MethodInvoker)delegate
                    {
                        objPanel.SuspendLayout(true);
                        objPanel.ResumeLayout(true, true);
                    });
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                // A left click on a close mark tries to close that tab. A left click elsewhere on
                // a tab activates it. Other buttons, and clicks outside the tabs, go to the base
                // strip.
                int intIndex = HitTest(e.Location);
                if (intIndex >= 0 && e.Button == MouseButtons.Left && HasCloseMark(intIndex) && GetCloseRectangle(GetTabRectangles()[intIndex]).Contains(e.Location))
                    TryCloseTab(intIndex);
                else if (intIndex >= 0 && e.Button == MouseButtons.Left)
                {
                    DockPane.ActiveContent = Tabs[intIndex].Content;
                    // Setting the content selects the tab. Activate then makes the pane itself
                    // active, which also changes the caption and tab colours.
                    DockPane.Activate();
                }
                else
                    base.OnMouseDown(e);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.Clear(SystemColors.Control);
                List<Rectangle> lstRectangles = GetTabRectangles();
                for (int i = 0; i < lstRectangles.Count; i++)
                {
                    bool blnActive = Tabs[i].Content == DockPane.ActiveContent;
                    // The active tab of the active document pane is highlighted, an active tab
                    // elsewhere uses the window colour, and every other tab is dark.
                    Color clrBack = blnActive ? (IsDocument && DockPane.IsActiveDocumentPane ? SystemColors.Highlight : SystemColors.Window) : SystemColors.ControlDark;
                    Color clrText = blnActive && IsDocument && DockPane.IsActiveDocumentPane ? SystemColors.HighlightText : SystemColors.ControlText;
                    using (Brush objBack = new SolidBrush(clrBack))
                        e.Graphics.FillRectangle(objBack, lstRectangles[i]);
                    e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, lstRectangles[i]);
                    Rectangle rctText = lstRectangles[i];
                    if (HasCloseMark(i))
                    {
                        // The × is centred in the close area. The text rectangle then shrinks by
                        // 16 pixels so the title centres in the rest of the tab.
                        TextRenderer.DrawText(e.Graphics, "\u00D7", Font, GetCloseRectangle(rctText), clrText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                        rctText.Width -= 16;
                    }
                    TextRenderer.DrawText(e.Graphics, Tabs[i].Content.DockHandler.TabText, Font, rctText, clrText,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
                }
            }
        }
        #endregion
    }
}
