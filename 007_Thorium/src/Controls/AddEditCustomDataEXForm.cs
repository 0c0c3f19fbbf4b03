/*
 * Dialog that either adds a custom-data value, with the user picking a column and typing a value,
 * or edits an existing value whose column stays fixed. The caller sets the write-only properties
 * before the form is shown. SetupControls reads them only once, on Load, so later changes do not
 * reach the controls. Pressing OK raises CustomDataEXChanged with the edited item and the new text
 * in edit mode. Otherwise it raises CustomDataEXAdded with a newly built item. Either way OK
 * closes the dialog with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Platform.Core.Objects;

namespace Thorium.Controls
{
    /// <summary>
    /// Adds a custom-data value to a document (column and value), or edits the value of an existing one.
    /// </summary>
    public class AddEditCustomDataEXForm : Form
    {
        #region Designer fields
        private Label lblColumn;
        private ComboBox cboColumn;
        private Label lblValue;
        private TextBox txtValue;
        private Button btnOK;
        private Button btnCancel;
        #endregion

        #region Private fields
        private List<CustomDataEXInfo> m_lstValidCustomDataEXs;
        private CustomDataEX m_objCurrentCustomDataEX;
        /// <summary>
        /// Edit mode takes effect only when m_objCurrentCustomDataEX is also set; without it the
        /// form behaves as in add mode.
        /// </summary>
        private bool m_blnIsInEditMode;
        private bool m_blnIsReadOnly;
        #endregion

        #region Events
        public event EventHandler<CustomDataEXEventArgs> CustomDataEXAdded;
        public event EventHandler<CustomDataEXEventArgs> CustomDataEXChanged;
        #endregion

        #region Constructor
        public AddEditCustomDataEXForm()
        {
            InitializeComponent();
            // Deferring setup to Load lets callers set the properties after construction but
            // before the form appears.
            Load += delegate { SetupControls(); };
            btnOK.Click += btnOK_Click;
        }

        private void InitializeComponent()
        {
            lblColumn = new Label();
            cboColumn = new ComboBox();
            lblValue = new Label();
            txtValue = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            // 
            // lblColumn
            // 
            lblColumn.Location = new Point(12, 15);
            lblColumn.Name = "lblColumn";
            lblColumn.Size = new Size(70, 18);
            lblColumn.Text = "Name";
            // 
            // cboColumn
            // 
            cboColumn.DisplayMember = "ColumnLabel";
            cboColumn.DropDownStyle = ComboBoxStyle.DropDownList;
            cboColumn.Location = new Point(88, 12);
            cboColumn.Name = "cboColumn";
            cboColumn.Size = new Size(250, 21);
            cboColumn.TabIndex = 0;
            // 
            // lblValue
            // 
            lblValue.Location = new Point(12, 45);
            lblValue.Name = "lblValue";
            lblValue.Size = new Size(70, 18);
            lblValue.Text = "Value";
            // 
            // txtValue
            // 
            txtValue.Location = new Point(88, 42);
            txtValue.Name = "txtValue";
            txtValue.Size = new Size(250, 21);
            txtValue.TabIndex = 1;
            // 
            // btnOK
            // 
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(182, 76);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 2;
            btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(263, 76);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Cancel";
            // 
            // AddEditCustomDataEXForm
            // 
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(350, 111);
            Controls.AddRange(new Control[] { lblColumn, cboColumn, lblValue, txtValue, btnOK, btnCancel });
            Font = new Font("Verdana", 8.25F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AddEditCustomDataEXForm";
            ShowInTaskbar = false;
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        #region Properties
        public string Title
        {
            set { Text = value; }
        }

        public string ButtonOKText
        {
            set { btnOK.Text = value; }
        }

        public string ButtonCancelText
        {
            set { btnCancel.Text = value; }
        }

        public List<CustomDataEXInfo> ValidCustomDataEXs
        {
            set { m_lstValidCustomDataEXs = value; }
        }

        public CustomDataEX CurrentCustomDataEX
        {
            set { m_objCurrentCustomDataEX = value; }
        }

        public bool IsInEditMode
        {
            set { m_blnIsInEditMode = value; }
        }

        public bool IsReadOnly
        {
            set { m_blnIsReadOnly = value; }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Fills the controls once all properties are set: a new value picks its column, an edited
        /// one keeps its column and shows its value.
        /// </summary>
        private void SetupControls()
        {
            if (m_blnIsInEditMode && m_objCurrentCustomDataEX != null)
            {
                // The combo box holds only the item being edited, shown through its ColumnLabel,
                // and is disabled so the column cannot change.
                cboColumn.Items.Add(m_objCurrentCustomDataEX);
                cboColumn.SelectedIndex = 0;
                cboColumn.Enabled = false;
                txtValue.Text = m_objCurrentCustomDataEX.Value;
            }
            else if (m_lstValidCustomDataEXs != null)
            {
                cboColumn.Items.AddRange(m_lstValidCustomDataEXs.ToArray());
                // An empty list leaves nothing selected, so OK then raises no add event.
                if (cboColumn.Items.Count > 0)
                    cboColumn.SelectedIndex = 0;
            }
            txtValue.ReadOnly = m_blnIsReadOnly;
            btnOK.Enabled = !m_blnIsReadOnly;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The dialog closes through btnOK's DialogResult whether or not an event is raised. In
            // edit mode the item is passed unchanged, with the new text as a separate argument, so
            // applying it is left to the handler.
            if (m_blnIsInEditMode && m_objCurrentCustomDataEX != null)
            {
                if (CustomDataEXChanged != null)
                    CustomDataEXChanged(this, new CustomDataEXEventArgs(m_objCurrentCustomDataEX, txtValue.Text));
            }
            else if (cboColumn.SelectedItem != null && CustomDataEXAdded != null)
                CustomDataEXAdded(this, new CustomDataEXEventArgs(new CustomDataEX(txtValue.Text, (ICustomDataEXInfo)cboColumn.SelectedItem)));
        }
        #endregion
    }
}
