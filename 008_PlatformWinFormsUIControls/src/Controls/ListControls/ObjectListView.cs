/*
 * Shows a list of arbitrary objects as list view rows. SetObjects makes one ListViewItem per
 * object and stores the object in its Tag. Each cell's text and colours come from the OLVColumn at
 * that position in Columns. Sort and BuildGroups reorder rows through ObjectComparer, which reads
 * the sort column's value back from each item's Tag. Columns marked FillsFreeSpace are resized
 * after SetObjects, on resize and on column width changes; the m_blnResizing flag stops these
 * resizes from re-entering one another. When owner drawn, each cell is drawn by its column's
 * renderer, or by the default renderer if the column has none.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Platform.WinFormsUIControls.Controls.ListControls
{
    /// <summary>
    /// A list view over a list of objects: its OLVColumns give each object's cells and colours,
    /// its renderers draw the cells when OwnerDraw is set.
    /// </summary>
    public class ObjectListView : System.Windows.Forms.ListView, ISupportInitialize
    {
        #region Members
        private List<OLVColumn> m_lstAllColumns = new List<OLVColumn>();
        /// <summary>
        /// An index into Columns. ObjectComparer reads it on every comparison; Sort(int) and
        /// BuildGroups set it.
        /// </summary>
        private int m_intSortColumn = 0;
        /// <summary>
        /// Color.Empty means rows get no alternate colour.
        /// </summary>
        private Color m_clrAlternateRowBackColor = Color.Empty;
        private Color m_clrSelectedItemBackColor = Color.Empty;
        private Color m_clrSelectedItemForeColor = Color.Empty;
        private bool m_blnBorderSelect = false;
        private bool m_blnShowImagesOnSubItems = false;
        private bool m_blnShowItemCountOnGroups = false;
        private bool m_blnSortGroupItemsByPrimaryColumn = true;
        private bool m_blnUpdateSpaceFillingColumnsWhenDraggingColumnDivider = true;
        private string m_strGroupWithItemCountSingularFormat = string.Empty;
        private int[] m_arrTileColumns = new int[0];
        /// <summary>
        /// True while this class changes column widths, so the OnColumnWidthChanged calls those
        /// changes raise return at once.
        /// </summary>
        private bool m_blnResizing = false;
        /// <summary>
        /// Used for any cell whose column is not an OLVColumn or has no renderer.
        /// </summary>
        private BaseRenderer m_objDefaultRenderer = new BaseRenderer();
        #endregion

        #region Constructor
        public ObjectListView()
        {
            // The comparer keeps a reference to this list and reads the sort column and Sorting
            // each time. Later changes therefore apply to the next sort without replacing it.
            ListViewItemSorter = new ObjectComparer(this);
        }
        #endregion

        #region Properties
        public List<OLVColumn> AllColumns
        {
            get { return m_lstAllColumns; }
        }

        public Color AlternateRowBackColor
        {
            get { return m_clrAlternateRowBackColor; }
            set { m_clrAlternateRowBackColor = value; }
        }

        public Color SelectedItemBackColor
        {
            get { return m_clrSelectedItemBackColor; }
            set { m_clrSelectedItemBackColor = value; }
        }

        public Color SelectedItemForeColor
        {
            get { return m_clrSelectedItemForeColor; }
            set { m_clrSelectedItemForeColor = value; }
        }

        /// <summary>
        /// Whether a selected row is marked by a border instead of a filled background (owner drawn).
        /// </summary>
        public bool BorderSelect
        {
            get { return m_blnBorderSelect; }
            set { m_blnBorderSelect = value; }
        }

        public bool ShowImagesOnSubItems
        {
            get { return m_blnShowImagesOnSubItems; }
            set { m_blnShowImagesOnSubItems = value; }
        }

        /// <summary>
        /// Whether group headers show how many items they hold.
        /// </summary>
        public bool ShowItemCountOnGroups
        {
            get { return m_blnShowItemCountOnGroups; }
            set { m_blnShowItemCountOnGroups = value; }
        }

        /// <summary>
        /// Whether the items of a group are ordered by the first column rather than the sort column.
        /// </summary>
        public bool SortGroupItemsByPrimaryColumn
        {
            get { return m_blnSortGroupItemsByPrimaryColumn; }
            set { m_blnSortGroupItemsByPrimaryColumn = value; }
        }

        public bool UpdateSpaceFillingColumnsWhenDraggingColumnDivider
        {
            get { return m_blnUpdateSpaceFillingColumnsWhenDraggingColumnDivider; }
            set { m_blnUpdateSpaceFillingColumnsWhenDraggingColumnDivider = value; }
        }

        /// <summary>
        /// The header format of a group of one item ({0} name, {1} count); empty uses "{0} ({1})".
        /// </summary>
        public string GroupWithItemCountSingularFormat
        {
            get { return m_strGroupWithItemCountSingularFormat; }
            set { m_strGroupWithItemCountSingularFormat = value; }
        }

        public int[] TileColumns
        {
            get { return m_arrTileColumns; }
            set { m_arrTileColumns = value; }
        }

        public object SelectedObject
        {
            // The Tag of the first selected item, or null when nothing is selected.
            get { return SelectedItems.Count > 0 ? SelectedItems[0].Tag : null; }
        }

        public ArrayList SelectedObjects
        {
            get
            {
                // A new list is built on each call, so changing it does not change the selection.
                ArrayList lstSelected = new ArrayList();
                foreach (ListViewItem objItem in SelectedItems)
                    lstSelected.Add(objItem.Tag);
                return lstSelected;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Shows the given objects, one row each.
        /// </summary>
        public void SetObjects(IEnumerable objects)
        {
            // The objects are copied into a list first so each gets an index. A null argument
            // gives an empty list, which just clears the rows.
            ArrayList lstObjects = new ArrayList();
            if (objects != null)
                foreach (object objItem in objects)
                    lstObjects.Add(objItem);
            // Batching the clear and the adds avoids a redraw per row. Column filling runs after
            // EndUpdate, when all rows are in place.
            BeginUpdate();
            Items.Clear();
            // The index decides the alternate colour: rows 0, 1, 2 get it only on row 1.
            for (int i = 0; i < lstObjects.Count; i++)
                Items.Add(MakeItem(lstObjects[i], i));
            EndUpdate();
            ResizeFreeSpaceFillingColumns();
        }

        /// <summary>
        /// Sorts the rows by the given column, in the order Sorting gives.
        /// </summary>
        public void Sort(int columnIndex)
        {
            m_intSortColumn = columnIndex;
            // ObjectComparer only reverses the result for Descending, so a call with no order
            // chosen sorts ascending. An existing Descending is kept, so this call never flips the
            // direction.
            if (Sorting == SortOrder.None)
                Sorting = SortOrder.Ascending;
            Sort();
        }

        /// <summary>
        /// Groups the rows by their value in the given column.
        /// </summary>
        public void BuildGroups(OLVColumn column)
        {
            BeginUpdate();
            Groups.Clear();
            Dictionary<string, ListViewGroup> dicGroups = new Dictionary<string, ListViewGroup>();
            Dictionary<string, int> dicCounts = new Dictionary<string, int>();
            // Each distinct cell text becomes one group, with that text as both key and header.
            // Objects whose value is null all fall into one group keyed by the empty string.
            foreach (ListViewItem objItem in Items)
            {
                string strKey = column.GetStringValue(objItem.Tag);
                if (!dicGroups.ContainsKey(strKey))
                {
                    dicGroups[strKey] = Groups.Add(strKey, strKey);
                    dicCounts[strKey] = 0;
                }
                dicCounts[strKey]++;
                objItem.Group = dicGroups[strKey];
            }
            if (m_blnShowItemCountOnGroups)
            {
                foreach (KeyValuePair<string, ListViewGroup> objPair in dicGroups)
                {
                    // The singular format is used only for a group of exactly one item when it is
                    // set; otherwise "{0} ({1})" gives, for example, "Open (3)" for three items
                    // valued "Open".
                    string strFormat = dicCounts[objPair.Key] == 1 && !string.IsNullOrEmpty(m_strGroupWithItemCountSingularFormat) ? m_strGroupWithItemCountSingularFormat : "{0} ({1})";
                    objPair.Value.Header = string.Format(strFormat, objPair.Key, dicCounts[objPair.Key]);
                }
            }
            ShowGroups = true;
            // This overwrites the stored sort column, so later Sort() calls also use column 0.
            m_intSortColumn = m_blnSortGroupItemsByPrimaryColumn ? 0 : m_intSortColumn;
            Sort();
            EndUpdate();
        }

        private ListViewItem MakeItem(object rowObject, int index)
        {
            ListViewItem objItem = new ListViewItem();
            objItem.Tag = rowObject;
            // Column 0 fills the item text and later columns are appended as subitems, so a
            // subitem's index equals its column's index. A column that is not an OLVColumn still
            // gets an empty cell to keep that alignment.
            for (int i = 0; i < Columns.Count; i++)
            {
                OLVColumn objColumn = Columns[i] as OLVColumn;
                string strText = objColumn == null ? string.Empty : objColumn.GetStringValue(rowObject);
                if (i == 0)
                    objItem.Text = strText;
                else
                    objItem.SubItems.Add(strText);
                // Every column with a ColorGetter may set the row colours: the first entry is the
                // fore colour and the second the back colour. A later column overrides an earlier
                // one.
                if (objColumn != null && objColumn.ColorGetter != null)
                {
                    List<Color> lstColors = objColumn.ColorGetter(rowObject);
                    if (lstColors != null && lstColors.Count > 0)
                        objItem.ForeColor = lstColors[0];
                    if (lstColors != null && lstColors.Count > 1)
                        objItem.BackColor = lstColors[1];
                }
            }
            // Applied after the ColorGetters, so on odd rows the alternate colour replaces any
            // back colour they set.
            if (!m_clrAlternateRowBackColor.IsEmpty && index % 2 == 1)
                objItem.BackColor = m_clrAlternateRowBackColor;
            objItem.ToolTipText = objItem.Text;
            return objItem;
        }

        /// <summary>
        /// Gives the columns that fill free space the width the other columns leave, within their limits.
        /// </summary>
        private void ResizeFreeSpaceFillingColumns()
        {
            // Works only in Details view and not while a resize is already running.
            if (m_blnResizing || View != View.Details)
                return;
            m_blnResizing = true;
            // The widths of all other columns are summed, and the rest of the client width is
            // split evenly among the filling columns, each at least 20 before Limit. For example,
            // a client width of 500 with fixed columns of 100 and 150 gives two filling columns
            // 125 each. With no filling columns the loop never runs, so it never divides by zero.
            int intUsed = 0;
            List<OLVColumn> lstFilling = new List<OLVColumn>();
            foreach (ColumnHeader objHeader in Columns)
            {
                OLVColumn objColumn = objHeader as OLVColumn;
                if (objColumn != null && objColumn.FillsFreeSpace)
                    lstFilling.Add(objColumn);
                else
                    intUsed += objHeader.Width;
            }
            foreach (OLVColumn objColumn in lstFilling)
                objColumn.Width = Limit(objColumn, Math.Max(20, (ClientSize.Width - intUsed) / lstFilling.Count));
            m_blnResizing = false;
        }

        /// <summary>
        /// A negative limit, as the -1 default, means no limit. The minimum is applied before the
        /// maximum, so when the maximum is below the minimum the maximum wins. With a minimum of
        /// 50, a width of 30 becomes 50.
        /// </summary>
        private static int Limit(OLVColumn column, int width)
        {
            if (column.MinimumWidth >= 0 && width < column.MinimumWidth)
                width = column.MinimumWidth;
            if (column.MaximumWidth >= 0 && width > column.MaximumWidth)
                width = column.MaximumWidth;
            return width;
        }
        #endregion

        #region Overrides
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ResizeFreeSpaceFillingColumns();
        }

        protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            // Width changes made by this class are skipped. A width the user drags is pulled into
            // the column's limits, with the flag set so the event this raises returns early.
            if (m_blnResizing)
                return;
            OLVColumn objColumn = Columns[e.ColumnIndex] as OLVColumn;
            if (objColumn != null && Limit(objColumn, objColumn.Width) != objColumn.Width)
            {
                m_blnResizing = true;
                objColumn.Width = Limit(objColumn, objColumn.Width);
                m_blnResizing = false;
            }
            if (m_blnUpdateSpaceFillingColumnsWhenDraggingColumnDivider)
                ResizeFreeSpaceFillingColumns();
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            // Headers are left to the system even when OwnerDraw is set.
            e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            base.OnDrawItem(e);
            // In Details view OnDrawSubItem draws every cell, so the item event does nothing
            // there. In other views the first column's renderer draws the whole item.
            if (View == View.Details)
                return;
            OLVColumn objColumn = Columns.Count > 0 ? Columns[0] as OLVColumn : null;
            BaseRenderer objRenderer = objColumn != null && objColumn.Renderer != null ? objColumn.Renderer : m_objDefaultRenderer;
            // Prepare gets the list, item and column index first. Render runs only when
            // OptionalRender returns false.
            objRenderer.Prepare(this, e.Item, 0);
            if (!objRenderer.OptionalRender(e.Graphics, e.Bounds))
                objRenderer.Render(e.Graphics, e.Bounds);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            base.OnDrawSubItem(e);
            OLVColumn objColumn = Columns[e.ColumnIndex] as OLVColumn;
            BaseRenderer objRenderer = objColumn != null && objColumn.Renderer != null ? objColumn.Renderer : m_objDefaultRenderer;
            objRenderer.Prepare(this, e.Item, e.ColumnIndex);
            if (!objRenderer.OptionalRender(e.Graphics, e.Bounds))
                objRenderer.Render(e.Graphics, e.Bounds);
            // The selection border is drawn once, after the last column's cell, so it lies over
            // every cell of the row. It is a 2-pixel pen inset by 1 in SelectedItemBackColor, or
            // the system highlight colour when that is empty.
            if (m_blnBorderSelect && e.Item.Selected && e.ColumnIndex == Columns.Count - 1)
            {
                Rectangle rctRow = e.Item.Bounds;
                using (Pen objPen = new Pen(m_clrSelectedItemBackColor.IsEmpty ? SystemColors.Highlight : m_clrSelectedItemBackColor, 2))
                    e.Graphics.DrawRectangle(objPen, rctRow.X + 1, rctRow.Y + 1, rctRow.Width - 2, rctRow.Height - 2);
            }
        }
        #endregion

        #region ISupportInitialize
        /// <summary>
        /// BeginInit and EndInit are empty, so designer initialisation brackets have no effect on
        /// this list.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
        #endregion

        #region ObjectComparer
        /// <summary>
        /// Orders rows by the value of the sort column, in the direction Sorting gives.
        /// </summary>
        private class ObjectComparer : IComparer
        {
            private readonly ObjectListView m_objListView;

            public ObjectComparer(ObjectListView listView)
            {
                m_objListView = listView;
            }

            /// <summary>
            /// A sort column past the end makes all rows equal, and so does a column that is not an
            /// OLVColumn, because both values are null and compare as empty text. Values of the
            /// same IComparable type use CompareTo; anything else compares as current-culture text,
            /// with null as empty. For example, 9 and 10 compare as numbers, but 9 and "10" compare
            /// as the texts "9" and "10", so 9 sorts last. Descending negates the result.
            /// </summary>
            public int Compare(object x, object y)
            {
                ObjectListView objList = m_objListView;
                if (objList.m_intSortColumn >= objList.Columns.Count)
                    return 0;
                OLVColumn objColumn = objList.Columns[objList.m_intSortColumn] as OLVColumn;
                object objX = objColumn == null ? null : objColumn.GetValue(((ListViewItem)x).Tag);
                object objY = objColumn == null ? null : objColumn.GetValue(((ListViewItem)y).Tag);
                int intResult;
                if (objX is IComparable && objY != null && objX.GetType() == objY.GetType())
                    intResult = ((IComparable)objX).CompareTo(objY);
                else
                    intResult = string.Compare(objX == null ? string.Empty : objX.ToString(), objY == null ? string.Empty : objY.ToString(), StringComparison.CurrentCulture);
                return objList.Sorting == SortOrder.Descending ? -intResult : intResult;
            }
        }
        #endregion
    }
}
