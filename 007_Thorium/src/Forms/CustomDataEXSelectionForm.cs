using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Platform.Core.MVP.WinForms;
using Platform.Core.MVP.WinForms.Configuration;
using Platform.Core.Objects;
using Platform.Core.Presenter;
using Platform.Core.Presenter.ViewInterfaces;

namespace Thorium.Forms
{
    /// <summary>
    /// Asks in which column a searched value was meant, when it was found in several: one row per
    /// column with the value and the number of documents, and a first row that keeps them all.
    /// </summary>
    [WinFormsView(typeof(MainTask), "CustomDataEXSelectionView", ShowModal = true)]
    public class CustomDataEXSelectionForm : WinFormsView, ICustomDataEXSelectionView
    {
        #region Designer fields
        private Label lblMessage;
        private ListView lstColumns;
        private ColumnHeader colName;
        private ColumnHeader colValue;
        private ColumnHeader colCount;
        private Button btnOK;
        private Button btnCancel;
        #endregion

        #region Private fields
        private readonly ListViewItem m_objAllColumnsItem = new ListViewItem(new string[] { string.Empty, string.Empty, string.Empty });
        private DialogWindowResultTypes m_enuWindowResult = DialogWindowResultTypes.Cancel;
        #endregion

        #region Constructor
        public CustomDataEXSelectionForm()
        {
            InitializeComponent();
            lstColumns.Items.Add(m_objAllColumnsItem);
            m_objAllColumnsItem.Selected = true;
            btnOK.Click += delegate { SelectColumn(); };
            lstColumns.DoubleClick += delegate { SelectColumn(); };
            btnCancel.Click += delegate
            {
                m_enuWindowResult = DialogWindowResultTypes.Cancel;
                Close();
            };
        }

        private void InitializeComponent()
        {
            lblMessage = new Label();
            lstColumns = new ListView();
            colName = new ColumnHeader();
            colValue = new ColumnHeader();
            colCount = new ColumnHeader();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            // 
            // lblMessage
            // 
            lblMessage.Location = new Point(12, 9);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(436, 36);
            lblMessage.TabIndex = 0;
            // 
            // lstColumns
            // 
            lstColumns.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lstColumns.Columns.AddRange(new ColumnHeader[] { colName, colValue, colCount });
            lstColumns.FullRowSelect = true;
            lstColumns.HideSelection = false;
            lstColumns.Location = new Point(12, 48);
            lstColumns.MultiSelect = false;
            lstColumns.Name = "lstColumns";
            lstColumns.Size = new Size(436, 180);
            lstColumns.TabIndex = 1;
            lstColumns.View = View.Details;
            colName.Width = 160;
            colValue.Width = 180;
            colCount.Width = 80;
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Location = new Point(292, 238);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 2;
            btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Location = new Point(373, 238);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Cancel";
            // 
            // CustomDataEXSelectionForm
            // 
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(460, 273);
            Controls.AddRange(new Control[] { lblMessage, lstColumns, btnOK, btnCancel });
            Font = new Font("Verdana", 8.25F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CustomDataEXSelectionForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
        #endregion

        #region Private methods
        private void SelectColumn()
        {
            if (lstColumns.SelectedItems.Count == 0)
                return;
            m_enuWindowResult = DialogWindowResultTypes.OK;
            if (CustomDataEXColumnSelected != null)
                CustomDataEXColumnSelected(this, EventArgs.Empty);
            Close();
        }
        #endregion

        #region ICustomDataEXSelectionView Members
        public string Title
        {
            set { Text = value; }
        }

        public string MessageText
        {
            set { lblMessage.Text = value; }
        }

        public string ButtonOKText
        {
            set { btnOK.Text = value; }
        }

        public string ButtonCancelText
        {
            set { btnCancel.Text = value; }
        }

        public string CustomDataEXNameColumnLabel
        {
            set { colName.Text = value; }
        }

        public string CustomDataEXValueColumnLabel
        {
            set { colValue.Text = value; }
        }

        public string CustomDataEXItemsFoundColumnLable
        {
            set { colCount.Text = value; }
        }

        public string SelectAllNamesText
        {
            set { m_objAllColumnsItem.SubItems[0].Text = value; }
        }

        public string SelectAllValuesText
        {
            set { m_objAllColumnsItem.SubItems[1].Text = value; }
        }

        public string SelectAllFoundItemsText
        {
            set { m_objAllColumnsItem.SubItems[2].Text = value; }
        }

        /// <summary>
        /// The chosen row: 0 keeps all columns, n the n-th column; -1 when none is selected.
        /// </summary>
        public int SelectedColumnIndex
        {
            get { return lstColumns.SelectedIndices.Count > 0 ? lstColumns.SelectedIndices[0] : -1; }
        }

        /// <summary>
        /// The chosen column, or null when all are kept.
        /// </summary>
        public ICustomDataEXInfo SelectedEXColumn
        {
            get { return lstColumns.SelectedItems.Count > 0 ? lstColumns.SelectedItems[0].Tag as ICustomDataEXInfo : null; }
        }

        public List<CustomDataEXInfo> PossibleColumns
        {
            set
            {
                lstColumns.Items.Clear();
                lstColumns.Items.Add(m_objAllColumnsItem);
                if (value != null)
                {
                    foreach (CustomDataEXInfo objColumn in value)
                    {
                        ListViewItem objItem = new ListViewItem(new string[] { objColumn.ColumnLabel, objColumn.ValueString, objColumn.DocumentCount.ToString() });
                        objItem.Tag = objColumn;
                        lstColumns.Items.Add(objItem);
                    }
                }
                m_objAllColumnsItem.Selected = true;
            }
        }

        public DialogWindowResultTypes WindowResult
        {
            get { return m_enuWindowResult; }
        }

        public event EventHandler CustomDataEXColumnSelected;
        #endregion
    }
}
