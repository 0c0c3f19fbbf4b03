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
    /// Asks which of a document's files to view: one row per file with its name, date and version.
    /// </summary>
    [WinFormsView(TaskType = typeof(MainTask), ViewName = "FileToViewSelectionView", ShowModal = true)]
    public class FileToViewSelectionForm : WinFormsView, IFileToViewSelectionView
    {
        #region Designer fields
        private Label lblMessage;
        private ListView lstFiles;
        private ColumnHeader colName;
        private ColumnHeader colDate;
        private ColumnHeader colVersion;
        private Button btnOK;
        private Button btnCancel;
        #endregion

        #region Private fields
        private DialogWindowResultTypes m_enuWindowResult = DialogWindowResultTypes.Cancel;
        #endregion

        #region Constructor
        public FileToViewSelectionForm()
        {
            InitializeComponent();
            btnOK.Click += delegate { SelectFile(); };
            lstFiles.DoubleClick += delegate { SelectFile(); };
            btnCancel.Click += delegate
            {
                m_enuWindowResult = DialogWindowResultTypes.Cancel;
                Close();
            };
        }

        private void InitializeComponent()
        {
            lblMessage = new Label();
            lstFiles = new ListView();
            colName = new ColumnHeader();
            colDate = new ColumnHeader();
            colVersion = new ColumnHeader();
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
            // lstFiles
            // 
            lstFiles.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lstFiles.Columns.AddRange(new ColumnHeader[] { colName, colDate, colVersion });
            lstFiles.FullRowSelect = true;
            lstFiles.HideSelection = false;
            lstFiles.Location = new Point(12, 48);
            lstFiles.MultiSelect = false;
            lstFiles.Name = "lstFiles";
            lstFiles.Size = new Size(436, 180);
            lstFiles.TabIndex = 1;
            lstFiles.View = View.Details;
            colName.Width = 230;
            colDate.Width = 130;
            colVersion.Width = 60;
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
            // FileToViewSelectionForm
            // 
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(460, 273);
            Controls.AddRange(new Control[] { lblMessage, lstFiles, btnOK, btnCancel });
            Font = new Font("Verdana", 8.25F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FileToViewSelectionForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
        #endregion

        #region Private methods
        private void SelectFile()
        {
            if (lstFiles.SelectedItems.Count == 0)
                return;
            m_enuWindowResult = DialogWindowResultTypes.OK;
            if (FileInfoSelected != null)
                FileInfoSelected(this, EventArgs.Empty);
            Close();
        }
        #endregion

        #region IFileToViewSelectionView Members
        public string Title
        {
            set { Text = value; }
        }

        public string Message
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

        public string NameColumnText
        {
            set { colName.Text = value; }
        }

        public string DateColumnText
        {
            set { colDate.Text = value; }
        }

        public string VersionColumnText
        {
            set { colVersion.Text = value; }
        }

        /// <summary>
        /// The files to choose from; the first is selected.
        /// </summary>
        public List<FileInformation> PossibleFiles
        {
            set
            {
                lstFiles.Items.Clear();
                if (value != null)
                {
                    foreach (FileInformation objFile in value)
                    {
                        ListViewItem objItem = new ListViewItem(new string[] { objFile.FileName, objFile.FileDate.ToString("g"), objFile.Version.ToString() });
                        objItem.Tag = objFile;
                        lstFiles.Items.Add(objItem);
                    }
                }
                if (lstFiles.Items.Count > 0)
                    lstFiles.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// The chosen file, or null when the dialog was cancelled.
        /// </summary>
        public IFileInformation SelectedFile
        {
            get { return m_enuWindowResult == DialogWindowResultTypes.OK && lstFiles.SelectedItems.Count > 0 ? (IFileInformation)lstFiles.SelectedItems[0].Tag : null; }
        }

        /// <summary>
        /// The chosen file's row, or -1 when the dialog was cancelled.
        /// </summary>
        public int SelectedFileIndex
        {
            get { return m_enuWindowResult == DialogWindowResultTypes.OK && lstFiles.SelectedIndices.Count > 0 ? lstFiles.SelectedIndices[0] : -1; }
        }

        public DialogWindowResultTypes WindowResult
        {
            get { return m_enuWindowResult; }
        }

        public event EventHandler FileInfoSelected;
        #endregion
    }
}
