/*
 * An extender provider that, for each TextBoxBase switched on, paints on the box's parent: a gray
 * frame around the box, an optional fading shadow below it, and a coloured bar under it while it
 * has the focus. Colours and shadow heights live in dictionaries that fall back to orange and 0.
 * m_lstRendered holds the boxes that are switched on. Each setting change, focus change or switch
 * invalidates the parent around the box. The parent's Paint handler then draws every listed box
 * that belongs to that parent.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Platform.WinFormsUIControls.Providers
{
    /// <summary>
    /// Gives text boxes a frame, a shadow below them and a coloured line under the one that has the focus,
    /// drawn on their parent.
    /// </summary>
    [ProvideProperty("FocusLineColor", typeof(Control))]
    [ProvideProperty("RenderTextbox", typeof(Control))]
    [ProvideProperty("TextBoxShadowPixels", typeof(Control))]
    public class XPTextBoxProvider2 : Component, IExtenderProvider
    {
        #region Members
        /// <summary>
        /// Entries exist only for controls given a value; the getters supply defaults for the rest.
        /// </summary>
        private readonly Dictionary<Control, Color> m_dicFocusLineColors = new Dictionary<Control, Color>();
        private readonly Dictionary<Control, int> m_dicShadowPixels = new Dictionary<Control, int>();
        private readonly List<Control> m_lstRendered = new List<Control>();
        #endregion

        #region IExtenderProvider
        public bool CanExtend(object extendee)
        {
            return extendee is TextBoxBase;
        }
        #endregion

        #region Provided properties
        public Color GetFocusLineColor(Control control)
        {
            Color clrLine;
            return m_dicFocusLineColors.TryGetValue(control, out clrLine) ? clrLine : Color.Orange;
        }

        public void SetFocusLineColor(Control control, Color value)
        {
            m_dicFocusLineColors[control] = value;
            Redraw(control);
        }

        /// <summary>
        /// Turns the drawing on or off for a text box.
        /// </summary>
        public void SetRenderTextbox(Control control, bool value)
        {
            // Returns early when the control is already in the requested state, so handlers are
            // never subscribed twice.
            if (value == m_lstRendered.Contains(control))
                return;
            if (value)
            {
                m_lstRendered.Add(control);
                control.GotFocus += Control_FocusChanged;
                control.LostFocus += Control_FocusChanged;
                control.ParentChanged += Control_ParentChanged;
                // Without a parent yet, Control_ParentChanged hooks the parent's Paint later. When
                // drawing is switched off, the parent keeps its Paint handler, but Parent_Paint
                // draws only listed controls.
                if (control.Parent != null)
                    control.Parent.Paint += Parent_Paint;
            }
            else
            {
                m_lstRendered.Remove(control);
                control.GotFocus -= Control_FocusChanged;
                control.LostFocus -= Control_FocusChanged;
                control.ParentChanged -= Control_ParentChanged;
            }
            Redraw(control);
        }

        public int GetTextBoxShadowPixels(Control control)
        {
            int intPixels;
            // The default of 0 means no shadow is drawn.
            return m_dicShadowPixels.TryGetValue(control, out intPixels) ? intPixels : 0;
        }

        public void SetTextBoxShadowPixels(Control control, int value)
        {
            m_dicShadowPixels[control] = value;
            Redraw(control);
        }
        #endregion

        #region Handlers
        private void Control_FocusChanged(object sender, System.EventArgs e)
        {
            Redraw((Control)sender);
        }

        private void Control_ParentChanged(object sender, System.EventArgs e)
        {
            Control ctlControl = (Control)sender;
            if (ctlControl.Parent != null)
            {
                // Removing before adding keeps one subscription per parent, even when several
                // boxes share that parent.
                ctlControl.Parent.Paint -= Parent_Paint;
                ctlControl.Parent.Paint += Parent_Paint;
            }
        }

        private void Parent_Paint(object sender, PaintEventArgs e)
        {
            foreach (Control ctlControl in m_lstRendered)
            {
                // The parent is passed as sender, so boxes of other parents, and hidden boxes, are
                // skipped.
                if (ctlControl.Parent != sender || !ctlControl.Visible)
                    continue;
                Rectangle rctBox = ctlControl.Bounds;
                int intShadow = GetTextBoxShadowPixels(ctlControl);
                if (intShadow > 0)
                {
                    // The shadow starts 1 pixel below the box and fades from a translucent to a
                    // transparent black. For bounds (10, 10, 100, 20) and 4 pixels, it covers (10,
                    // 31, 100, 4).
                    Rectangle rctShadow = new Rectangle(rctBox.Left, rctBox.Bottom + 1, rctBox.Width, intShadow);
                    using (LinearGradientBrush objShadow = new LinearGradientBrush(rctShadow, Color.FromArgb(90, Color.Black), Color.FromArgb(0, Color.Black), LinearGradientMode.Vertical))
                        e.Graphics.FillRectangle(objShadow, rctShadow);
                }
                // The frame runs from Left - 2 to Right + 1, leaving a 1-pixel gap around the box
                // on every side.
                e.Graphics.DrawRectangle(Pens.Gray, rctBox.Left - 2, rctBox.Top - 2, rctBox.Width + 3, rctBox.Height + 3);
                if (ctlControl.Focused)
                {
                    using (Brush objLine = new SolidBrush(GetFocusLineColor(ctlControl)))
                        e.Graphics.FillRectangle(objLine, rctBox.Left - 2, rctBox.Bottom + 2, rctBox.Width + 4, 3);
                }
            }
        }

        private static void Redraw(Control control)
        {
            if (control.Parent != null)
                control.Parent.Invalidate(Rectangle.Inflate(control.Bounds, 4, 32));
        }
        #endregion
    }
}
