/*
 * Lists the files of the current document, one row per FileInformation, with Add and Delete
 * buttons beneath. CurrentFileInfos stores each FileInformation in its row's Tag, and the private
 * SelectedFile reads it back. The selection, double-click and Delete handlers check SelectedFile,
 * so their events only fire for a row the user picked. Add builds a new FileInformation from the
 * path chosen in a file dialog, whose title comes from SelectFileToAddText.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Platform.Core.MVP.WinForms;
using Platform.Core.Objects;
using Platform.Core.Presenter.ViewInterfaces;

namespace Thorium.Controls
{
    /// <summary>
    /// The files of the current document. Add picks a file from disk, Delete asks to remove the
    /// selected one, a double-click opens it in the viewer.
    /// </summary>
    public class FileInfoControl : WinUserControlView, IFileInfoView
    {
        #region Designer fields
        private Label lblHeader;
        private ListView lstFiles;
        private ColumnHeader colName;
        private ColumnHeader colVersion;
        private ColumnHeader colDate;
        private FlowLayoutPanel pnlButtons;
        private Button btnAdd;
        private Button btnDelete;
        #endregion

        #region Private fields
        /// <summary>
        /// Holds the dialog title until Add is clicked, and stays empty until a caller sets
        /// SelectFileToAddText.
        /// </summary>
        private string m_strSelectFileToAddText = string.Empty;
        #endregion

        #region Constructor
        public FileInfoControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the handlers attach to the controls it
            // creates.
            CreateEventHandlers();
        }

        private void InitializeComponent()
        {
            lblHeader = new Label();
            lstFiles = new ListView();
            colName = new ColumnHeader();
            colVersion = new ColumnHeader();
            colDate = new ColumnHeader();
            pnlButtons = new FlowLayoutPanel();
            btnAdd = new Button();
            btnDelete = new Button();
            pnlButtons.SuspendLayout();
            SuspendLayout();
            // 
            // lblHeader
            // 
            lblHeader.AutoEllipsis = true;
            lblHeader.Dock = DockStyle.Top;
            lblHeader.Font = new Font("Verdana", 8.25F, FontStyle.Bold);
            lblHeader.Name = "lblHeader";
            lblHeader.Size = new Size(165, 18);
            lblHeader.TabIndex = 0;
            // 
            // lstFiles
            // 
            lstFiles.Columns.AddRange(new ColumnHeader[] { colName, colVersion, colDate });
            lstFiles.Dock = DockStyle.Fill;
            lstFiles.FullRowSelect = true;
            lstFiles.HideSelection = false;
            lstFiles.MultiSelect = false;
            lstFiles.Name = "lstFiles";
            lstFiles.TabIndex = 1;
            lstFiles.View = View.Details;
            colName.Text = "File";
            colName.Width = 140;
            colVersion.Text = "Version";
            colVersion.Width = 50;
            colDate.Text = "Date";
            colDate.Width = 110;
            // 
            // pnlButtons
            // 
            pnlButtons.AutoSize = true;
            pnlButtons.Controls.AddRange(new Control[] { btnAdd, btnDelete });
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Name = "pnlButtons";
            pnlButtons.TabIndex = 2;
            btnAdd.AutoSize = true;
            btnAdd.Name = "btnAdd";
            btnAdd.Text = "Add";
            btnDelete.AutoSize = true;
            btnDelete.Name = "btnDelete";
            btnDelete.Text = "Delete";
            // 
            // FileInfoControl
            // 
            Controls.Add(lstFiles);
            Controls.Add(lblHeader);
            Controls.Add(pnlButtons);
            Name = "FileInfoControl";
            Size = new Size(165, 147);
            pnlButtons.ResumeLayout(false);
            pnlButtons.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private void CreateEventHandlers()
        {
            // ListView also raises this when a selection is cleared, so nothing is raised while no
            // row is selected.
            lstFiles.SelectedIndexChanged += delegate
            {
                if (SelectedFile != null && FileSelected != null)
                    FileSelected(this, new FileInfoEventArgs(SelectedFile));
            };
            lstFiles.DoubleClick += delegate
            {
                if (SelectedFile != null && ViewSelectedItem != null)
                    ViewSelectedItem(this, new SelectedItemEventArgs(ItemType.File, SelectedFile.ID, SelectedFile));
            };
            btnAdd.Click += delegate
            {
                // The dialog is disposed when the block ends. Cancelling it raises nothing.
                using (OpenFileDialog dlgOpen = new OpenFileDialog())
                {
                    dlgOpen.Title = m_strSelectFileToAddText;
                    if (dlgOpen.ShowDialog(this) == DialogResult.OK && FileAdded != null)
                        FileAdded(this, new FileInfoEventArgs(new FileInformation(dlgOpen.FileName)));
                }
            };
            btnDelete.Click += delegate
            {
                // FileDeleted carries no file. The check only makes sure a row is selected when it
                // fires.
                if (SelectedFile != null && FileDeleted != null)
                    FileDeleted(this, EventArgs.Empty);
            };
        }
        #endregion

        #region Private properties
        private FileInformation SelectedFile
        {
            // MultiSelect is off, so at most one row is selected. The cast relies on each row's
            // Tag holding the FileInformation set in CurrentFileInfos.
            get { return lstFiles.SelectedItems.Count > 0 ? (FileInformation)lstFiles.SelectedItems[0].Tag : null; }
        }
        #endregion

        #region IFileInfoView Members
        public string Title
        {
            set
            {
                if (Parent != null)
                    Parent.Text = value;
            }
        }

        public bool ControlEnabled
        {
            // Only the buttons are switched, so the list can still be used to select and open
            // files.
            set { btnAdd.Enabled = btnDelete.Enabled = value; }
        }

        public List<FileInformation> CurrentFileInfos
        {
            set
            {
                // The old rows go first, and a null list leaves the view empty.
                lstFiles.Items.Clear();
                if (value == null)
                    return;
                foreach (FileInformation objFile in value)
                {
                    ListViewItem objItem = new ListViewItem(new string[] { objFile.FileName, objFile.Version.ToString(), objFile.DateCreated.ToString("g") });
                    objItem.Tag = objFile;
                    lstFiles.Items.Add(objItem);
                }
            }
        }

        public string SelectFileToAddText
        {
            set { m_strSelectFileToAddText = value; }
        }

        public string CurrentDocumentTitle
        {
            set { lblHeader.Text = value; }
        }

        /// <summary>
        /// This control has no OK, Cancel, Apply or Save button, so these four texts are ignored.
        /// </summary>
        public string ButtonOKText
        {
            set { }
        }

        public string ButtonCancelText
        {
            set { }
        }

        public string ButtonAddText
        {
            set { btnAdd.Text = value; }
        }

        public string ButtonDeleteText
        {
            set { btnDelete.Text = value; }
        }

        public string ButtonApplyText
        {
            set { }
        }

        public string ButtonSaveText
        {
            set { }
        }

        public event EventHandler<FileInfoEventArgs> FileChanged;
        public event EventHandler<FileInfoEventArgs> FileAdded;
        public event EventHandler FileDeleted;
        public event EventHandler<FileInfoEventArgs> FileSelected;
        public event EventHandler<SelectedItemEventArgs> ViewSelectedItem;
        #endregion
    }
}
