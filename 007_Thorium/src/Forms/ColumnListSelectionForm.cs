/*
 * Gives subclasses a message label and a details-view list that allows one full-row selection at a
 * time; rows are added through AddRow. Accept keeps the dialog open while no row is chosen and
 * otherwise calls the OnRowSelected hook.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Thorium.Forms
{
    /// <summary>
    /// Base of the dialogs that choose one row of a three-column list under a message (a document's
    /// file, a custom data column): OK or a double click with a row chosen reports it and closes the dialog.
    /// </summary>
    public class ColumnListSelectionForm : DialogForm
    {
        #region Designer fields
        protected Label lblMessage;
        protected ListView lstRows;
        protected ColumnHeader colFirst;
        protected ColumnHeader colSecond;
        protected ColumnHeader colThird;
        #endregion

        #region Constructor
        public ColumnListSelectionForm()
        {
            InitializeComponent();
            // PerformClick sends a double click through DialogForm's OK handler, so the same
            // Accept check and OK result apply as for the button.
            lstRows.DoubleClick += delegate { btnOK.PerformClick(); };
        }

        private void InitializeComponent()
        {
            lblMessage = new Label();
            lstRows = new ListView();
            colFirst = new ColumnHeader();
            colSecond = new ColumnHeader();
            colThird = new ColumnHeader();
            SuspendLayout();
            // 
            // lblMessage
            // 
            lblMessage.Location = new Point(12, 9);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(436, 36);
            lblMessage.TabIndex = 0;
            // 
            // lstRows
            // 
            lstRows.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lstRows.Columns.AddRange(new ColumnHeader[] { colFirst, colSecond, colThird });
            lstRows.FullRowSelect = true;
            lstRows.HideSelection = false;
            lstRows.Location = new Point(12, 48);
            lstRows.MultiSelect = false;
            lstRows.Name = "lstRows";
            lstRows.Size = new Size(436, 180);
            lstRows.TabIndex = 1;
            lstRows.View = View.Details;
            // 
            // ColumnListSelectionForm
            // 
            ClientSize = new Size(460, 273);
            Controls.AddRange(new Control[] { lblMessage, lstRows });
            Name = "ColumnListSelectionForm";
            ResumeLayout(false);
        }
        #endregion

        #region Protected methods
        protected override bool Accept()
        {
            if (lstRows.SelectedItems.Count == 0)
                return false;
            OnRowSelected();
            return true;
        }

        /// <summary>
        /// Raises the view's event for the chosen row.
        /// </summary>
        protected virtual void OnRowSelected()
        {
        }

        /// <summary>
        /// The texts fill the columns from left to right. The tag lets a subclass get its own
        /// object back from the selected item.
        /// </summary>
        protected void AddRow(object tag, params string[] texts)
        {
            ListViewItem objItem = new ListViewItem(texts);
            objItem.Tag = tag;
            lstRows.Items.Add(objItem);
        }
        #endregion
    }
}
