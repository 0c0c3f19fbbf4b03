using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Platform.WinFormsUIControls.Controls.DropDownCheckBox
{
    /// <summary>
    /// How the check boxes of a DropDownCheckBox look.
    /// </summary>
    public class CheckBoxProperties
    {
        #region Members
        private bool m_blnAutoSize = true;
        private Color m_clrForeColor = SystemColors.ControlText;
        #endregion

        #region Properties
        public bool AutoSize
        {
            get { return m_blnAutoSize; }
            set { m_blnAutoSize = value; }
        }

        public Color ForeColor
        {
            get { return m_clrForeColor; }
            set { m_clrForeColor = value; }
        }
        #endregion
    }

    /// <summary>
    /// The check boxes of a DropDownCheckBox, one per item, found by the item's text.
    /// </summary>
    public class CheckBoxItemCollection : List<CheckBox>
    {
        private readonly DropDownCheckBox m_objOwner;

        internal CheckBoxItemCollection(DropDownCheckBox owner)
        {
            m_objOwner = owner;
        }

        public CheckBox this[string text]
        {
            get
            {
                m_objOwner.SyncCheckBoxes();
                return Find(delegate(CheckBox objCheckBox) { return objCheckBox.Text == text; });
            }
        }
    }

    /// <summary>
    /// A combo box whose drop-down shows its items as check boxes; the box shows the checked items.
    /// </summary>
    public class DropDownCheckBox : ComboBox
    {
        #region Members
        private bool m_blnAllowMultipleChecks = true;
        private CheckBoxProperties m_objCheckBoxProperties = new CheckBoxProperties();
        private string m_strDisplayMemberSingleItem = string.Empty;
        private readonly CheckBoxItemCollection m_lstCheckBoxItems;
        private readonly ToolStripDropDown m_objPopup = new ToolStripDropDown();
        private readonly FlowLayoutPanel m_pnlCheckBoxes = new FlowLayoutPanel();
        private bool m_blnUpdating = false;
        #endregion

        #region Events
        /// <summary>
        /// Raised when one of the check boxes is checked or unchecked.
        /// </summary>
        public event EventHandler CheckBoxCheckedChanged;
        #endregion

        #region Constructor
        public DropDownCheckBox()
        {
            m_lstCheckBoxItems = new CheckBoxItemCollection(this);
            m_pnlCheckBoxes.FlowDirection = FlowDirection.TopDown;
            m_pnlCheckBoxes.WrapContents = false;
            m_pnlCheckBoxes.AutoSize = true;
            m_pnlCheckBoxes.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            m_pnlCheckBoxes.BackColor = SystemColors.Window;
            ToolStripControlHost objHost = new ToolStripControlHost(m_pnlCheckBoxes);
            objHost.Margin = Padding.Empty;
            objHost.Padding = Padding.Empty;
            objHost.ControlAlign = ContentAlignment.TopLeft;
            m_objPopup.Items.Add(objHost);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Whether several items can be checked at once; when false checking one unchecks the others.
        /// </summary>
        public bool AllowMultipleChecks
        {
            get { return m_blnAllowMultipleChecks; }
            set { m_blnAllowMultipleChecks = value; }
        }

        public CheckBoxProperties CheckBoxProperties
        {
            get { return m_objCheckBoxProperties; }
            set { m_objCheckBoxProperties = value; }
        }

        /// <summary>
        /// The member of an item shown for it; empty shows the item itself.
        /// </summary>
        public string DisplayMemberSingleItem
        {
            get { return m_strDisplayMemberSingleItem; }
            set { m_strDisplayMemberSingleItem = value; }
        }

        public CheckBoxItemCollection CheckBoxItems
        {
            get
            {
                SyncCheckBoxes();
                return m_lstCheckBoxItems;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Makes one check box per item.
        /// </summary>
        internal void SyncCheckBoxes()
        {
            if (m_lstCheckBoxItems.Count == Items.Count)
                return;
            m_lstCheckBoxItems.Clear();
            m_pnlCheckBoxes.Controls.Clear();
            foreach (object objItem in Items)
            {
                CheckBox chkItem = new CheckBox();
                chkItem.Text = ItemText(objItem);
                chkItem.AutoSize = m_objCheckBoxProperties.AutoSize;
                chkItem.ForeColor = m_objCheckBoxProperties.ForeColor;
                chkItem.CheckedChanged += CheckBox_CheckedChanged;
                m_lstCheckBoxItems.Add(chkItem);
                m_pnlCheckBoxes.Controls.Add(chkItem);
            }
        }

        private string ItemText(object item)
        {
            if (string.IsNullOrEmpty(m_strDisplayMemberSingleItem))
                return item.ToString();
            System.Reflection.PropertyInfo objProperty = item.GetType().GetProperty(m_strDisplayMemberSingleItem);
            return objProperty == null ? item.ToString() : Convert.ToString(objProperty.GetValue(item, null));
        }

        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (m_blnUpdating)
                return;
            CheckBox chkSender = (CheckBox)sender;
            if (!m_blnAllowMultipleChecks && chkSender.Checked)
            {
                m_blnUpdating = true;
                foreach (CheckBox chkOther in m_lstCheckBoxItems)
                    if (chkOther != chkSender)
                        chkOther.Checked = false;
                m_blnUpdating = false;
            }
            int intFirstChecked = m_lstCheckBoxItems.FindIndex(delegate(CheckBox objCheckBox) { return objCheckBox.Checked; });
            if (intFirstChecked != SelectedIndex)
                SelectedIndex = intFirstChecked;
            if (CheckBoxCheckedChanged != null)
                CheckBoxCheckedChanged(this, EventArgs.Empty);
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Disposes the popup with the box, so that no finalizer lays out its check boxes later.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_objPopup.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Shows the check boxes in place of the list.
        /// </summary>
        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            BeginInvoke((MethodInvoker)delegate
            {
                DroppedDown = false;
                SyncCheckBoxes();
                m_objPopup.Show(this, new Point(0, Height));
                // The check boxes take their size in the shown popup, which sizes itself to them; the panel
                // does not follow them by itself under Mono.
                m_pnlCheckBoxes.Size = m_pnlCheckBoxes.PreferredSize;
            });
        }
        #endregion
    }
}
