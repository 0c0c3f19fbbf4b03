using System;
using System.Collections.Generic;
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
    public class FileToViewSelectionForm : ColumnListSelectionForm, IFileToViewSelectionView
    {
        public FileToViewSelectionForm()
        {
            colFirst.Width = 230;
            colSecond.Width = 130;
            colThird.Width = 60;
            Name = "FileToViewSelectionForm";
        }

        protected override void OnRowSelected()
        {
            if (FileInfoSelected != null)
                FileInfoSelected(this, EventArgs.Empty);
        }

        #region IFileToViewSelectionView Members
        public string Message
        {
            set { lblMessage.Text = value; }
        }

        public string NameColumnText
        {
            set { colFirst.Text = value; }
        }

        public string DateColumnText
        {
            set { colSecond.Text = value; }
        }

        public string VersionColumnText
        {
            set { colThird.Text = value; }
        }

        /// <summary>
        /// The files to choose from; the first is selected.
        /// </summary>
        public List<FileInformation> PossibleFiles
        {
            set
            {
                lstRows.Items.Clear();
                if (value != null)
                    foreach (FileInformation objFile in value)
                        AddRow(objFile, objFile.FileName, objFile.FileDate.ToString("g"), objFile.Version.ToString());
                if (lstRows.Items.Count > 0)
                    lstRows.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// The chosen file, or null when the dialog was cancelled.
        /// </summary>
        public IFileInformation SelectedFile
        {
            get { return WindowResult == DialogWindowResultTypes.OK && lstRows.SelectedItems.Count > 0 ? (IFileInformation)lstRows.SelectedItems[0].Tag : null; }
        }

        /// <summary>
        /// The chosen file's row, or -1 when the dialog was cancelled.
        /// </summary>
        public int SelectedFileIndex
        {
            get { return WindowResult == DialogWindowResultTypes.OK && lstRows.SelectedIndices.Count > 0 ? lstRows.SelectedIndices[0] : -1; }
        }

        public event EventHandler FileInfoSelected;
        #endregion
    }
}
