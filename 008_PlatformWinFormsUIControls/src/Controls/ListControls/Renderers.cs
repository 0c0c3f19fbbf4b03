/*
 * Cell renderers for an owner-drawn ObjectListView. Prepare binds a renderer to one list view,
 * item and column, and the properties then read the row object, the cell text and the cell value
 * from that binding. Render fills the cell with a selection-aware background and draws the text.
 * MappedImageRenderer instead looks up the cell value, as a string, in a table of images and draws
 * the match centred. Prepare must run before any drawing call, since CellText, CellValue and the
 * colour helpers read the stored item and list view.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Platform.WinFormsUIControls.Controls.ListControls
{
    /// <summary>
    /// Draws one cell (or, in tile view, one tile) of an owner-drawn ObjectListView.
    /// </summary>
    public class BaseRenderer
    {
        #region Members
        /// <summary>
        /// These three fields are set by Prepare and describe the cell that is about to be drawn.
        /// </summary>
        private ObjectListView m_objListView = null;
        private ListViewItem m_objListItem = null;
        private int m_intColumnIndex = 0;
        #endregion

        #region Properties
        public ObjectListView ListView
        {
            get { return m_objListView; }
        }

        public ListViewItem ListItem
        {
            get { return m_objListItem; }
        }

        public object RowObject
        {
            // The row object is the item's Tag, or null when no item has been bound yet.
            get { return m_objListItem == null ? null : m_objListItem.Tag; }
        }

        public bool IsItemSelected
        {
            get { return m_objListItem != null && m_objListItem.Selected; }
        }

        /// <summary>
        /// The text of the cell being drawn.
        /// </summary>
        protected string CellText
        {
            // A column index past the item's last subitem yields an empty string; for example,
            // index 3 on an item with 3 subitems.
            get { return m_intColumnIndex < m_objListItem.SubItems.Count ? m_objListItem.SubItems[m_intColumnIndex].Text : string.Empty; }
        }

        protected object CellValue
        {
            get
            {
                // A column that is not an OLVColumn falls back to the displayed text; otherwise
                // the column's GetValue takes the value from the row object.
                OLVColumn objColumn = m_objListView.Columns[m_intColumnIndex] as OLVColumn;
                return objColumn == null ? CellText : objColumn.GetValue(RowObject);
            }
        }
        #endregion

        #region Methods
        internal void Prepare(ObjectListView listView, ListViewItem listItem, int columnIndex)
        {
            m_objListView = listView;
            m_objListItem = listItem;
            m_intColumnIndex = columnIndex;
        }

        /// <summary>
        /// Draws the cell itself when it can; false leaves it to Render.
        /// </summary>
        public virtual bool OptionalRender(Graphics g, Rectangle r)
        {
            return false;
        }

        /// <summary>
        /// Draws the cell: its background and its text.
        /// </summary>
        public virtual void Render(Graphics g, Rectangle r)
        {
            DrawBackground(g, r);
            // Inflating by -2 horizontally leaves a 2-pixel gap on each side, and EndEllipsis
            // trims overflowing single-line text.
            TextRenderer.DrawText(g, CellText, m_objListView.Font, Rectangle.Inflate(r, -2, 0), GetTextForegroundColor(),
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
        }

        protected void DrawBackground(Graphics g, Rectangle r)
        {
            using (Brush objBrush = new SolidBrush(GetTextBackgroundColor()))
                g.FillRectangle(objBrush, r);
        }

        protected Color GetTextBackgroundColor()
        {
            // When BorderSelect is set, a selected row keeps the item's own colours here. An empty
            // SelectedItemBackColor falls back to the system highlight colour.
            if (IsItemSelected && !m_objListView.BorderSelect)
                return m_objListView.SelectedItemBackColor.IsEmpty ? SystemColors.Highlight : m_objListView.SelectedItemBackColor;
            return m_objListItem.BackColor;
        }

        protected Color GetTextForegroundColor()
        {
            // This mirrors the background rule, so the text colour always pairs with the fill
            // chosen above.
            if (IsItemSelected && !m_objListView.BorderSelect)
                return m_objListView.SelectedItemForeColor.IsEmpty ? SystemColors.HighlightText : m_objListView.SelectedItemForeColor;
            return m_objListItem.ForeColor;
        }
        #endregion
    }

    /// <summary>
    /// Draws the image mapped to the cell's value (pairs of value and image; a null image draws nothing).
    /// </summary>
    public class MappedImageRenderer : BaseRenderer
    {
        #region Members
        /// <summary>
        /// Keys are strings, so values of different types that format to the same text share one
        /// image.
        /// </summary>
        private Dictionary<string, Image> m_dicImages = new Dictionary<string, Image>();
        #endregion

        #region Constructor
        public MappedImageRenderer(params object[] keysAndImages)
        {
            // Arguments are read in pairs, and an unpaired last argument is ignored, so 5
            // arguments give 2 entries. A null key becomes the empty string and an Icon is
            // converted to a bitmap. Anything that is neither an Image nor an Icon stores null,
            // and a repeated key keeps the last image.
            for (int i = 0; i + 1 < keysAndImages.Length; i += 2)
                m_dicImages[keysAndImages[i] == null ? string.Empty : keysAndImages[i].ToString()] = keysAndImages[i + 1] is Icon ? ((Icon)keysAndImages[i + 1]).ToBitmap() : keysAndImages[i + 1] as Image;
        }
        #endregion

        #region Overrides
        public override void Render(Graphics g, Rectangle r)
        {
            DrawBackground(g, r);
            object objValue = CellValue;
            Image imgImage;
            // The value is keyed the same way as in the constructor, so a null value matches a
            // null key. A missing key, or a key mapped to null, leaves only the background.
            if (m_dicImages.TryGetValue(objValue == null ? string.Empty : objValue.ToString(), out imgImage) && imgImage != null)
            {
                // The image is drawn square, with a side equal to the smallest of the image
                // height, cell width and cell height. For example, a 16-high image in a 40x20 cell
                // draws 16x16 at offset (12, 2).
                int intSize = System.Math.Min(imgImage.Height, System.Math.Min(r.Width, r.Height));
                g.DrawImage(imgImage, new Rectangle(r.X + (r.Width - intSize) / 2, r.Y + (r.Height - intSize) / 2, intSize, intSize));
            }
        }
        #endregion
    }
}
