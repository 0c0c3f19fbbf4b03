using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Thorium.Forms
{
    /// <summary>
    /// Base of the dialogs that choose one entry of a list (owner, group, type): OK or a double click
    /// with an entry chosen reports it and closes the dialog.
    /// </summary>
    public class ListSelectionForm : DialogForm
    {
        #region Designer fields
        protected ListBox lstItems;
        #endregion

        #region Constructor
        public ListSelectionForm()
        {
            InitializeComponent();
            lstItems.DoubleClick += delegate { btnOK.PerformClick(); };
        }

        private void InitializeComponent()
        {
            lstItems = new ListBox();
            SuspendLayout();
            // 
            // lstItems
            // 
            lstItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lstItems.IntegralHeight = false;
            lstItems.Location = new Point(12, 12);
            lstItems.Name = "lstItems";
            lstItems.Size = new Size(336, 200);
            lstItems.TabIndex = 0;
            // 
            // ListSelectionForm
            // 
            Controls.Add(lstItems);
            Name = "ListSelectionForm";
            ResumeLayout(false);
        }
        #endregion

        #region Protected methods
        protected override bool Accept()
        {
            if (lstItems.SelectedItem == null)
                return false;
            OnItemSelected();
            return true;
        }

        /// <summary>
        /// Raises the view's event for the chosen entry.
        /// </summary>
        protected virtual void OnItemSelected()
        {
        }

        protected void SetItems(IEnumerable items)
        {
            lstItems.Items.Clear();
            if (items != null)
                foreach (object objItem in items)
                    lstItems.Items.Add(objItem);
        }

        /// <summary>
        /// Chooses the first entry for which isCurrent holds, if any.
        /// </summary>
        protected void SelectItem(Predicate<object> isCurrent)
        {
            for (int i = 0; i < lstItems.Items.Count; i++)
            {
                if (isCurrent(lstItems.Items[i]))
                {
                    lstItems.SelectedIndex = i;
                    return;
                }
            }
        }
        #endregion
    }
}
