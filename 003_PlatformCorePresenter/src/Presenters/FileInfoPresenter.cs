/*
 * Shows and edits the file list of the document currently open in the query results. Adding,
 * changing and deleting files act on the document held by the QueryResultsDocumentPresenter and
 * then ask MainPresenter to refresh that document's copies in the query results; adding and
 * deleting also reload the shown list from the document. A delete acts on the file last reported
 * by the select event and asks for confirmation first. Viewing an item hands the matching entry of
 * CurrentFileInfos to the DocumentPresenter.
 */
#region Using Directives
using System;

using System.Collections.Generic;

using Platform.Core.Objects;
using Platform.Core.MVP.Core;
using Platform.Core.MVP.WinForms;

using Platform.Core.Presenter.ViewInterfaces;
using Platform.Core.UIResources;
#endregion

namespace Platform.Core.Presenter.Presenters
{
    public class FileInfoPresenter :  PresenterBase<MainTask, IFileInfoView>
    {
        #region Attributes

        /// <summary>
        /// Files of the current document; the view-item handler searches this list by ID, so it
        /// must be set before an item is viewed.
        /// </summary>
        private List<FileInformation> m_currentFileInformations;
        private string m_strCurrentDocTitle;
        /// <summary>
        /// File last reported by the select event; the delete handler acts on it and clears it
        /// after a confirmed delete.
        /// </summary>
        private FileInformation m_SelectedFileInfo;
        #endregion
        #region Properties
        /// <summary>
        /// Assigning View subscribes to the new view's events and then fills its captions; every
        /// assignment subscribes again for the view being assigned.
        /// </summary>
        public override IFileInfoView View
        {
            get
            {
                return base.View;
            }
            set
            {
                base.View = value;
                CreateEventHandlers();
                SetDefaultProperties();
            }

        }

        private void SetDefaultProperties()
        {
            View.Title = UIStringResources.Document_FilesCaption;
            View.ButtonAddText = UIStringResources.Button_Add_Text;
            View.ButtonDeleteText = UIStringResources.Button_Delete_Text;
            View.SelectFileToAddText = UIStringResources.FileInfo_SelectFileToAddText;
        }
        /// <summary>
        /// This setter and CurrentDocumentTitle write to View without checking for null, so a view
        /// must be assigned before either is used.
        /// </summary>
        public List<FileInformation> CurrentFileInfos
        {
            get { return m_currentFileInformations; }
            set
            {
                m_currentFileInformations = value;
                View.CurrentFileInfos = value;
            }
        }

        public string CurrentDocumentTitle
        {
            get { return m_strCurrentDocTitle; }
            set
            {
                m_strCurrentDocTitle = value;
                View.CurrentDocumentTitle = value;
            }
        }

        private void CreateEventHandlers()
        {
            View.FileAdded += new EventHandler<FileInfoEventArgs>(FileInfoPresenter_FileAdded);
            View.FileChanged += new EventHandler<FileInfoEventArgs>(FileInfoPresenter_FileChanged);
            View.FileDeleted += new EventHandler(FileInfoPresenter_FileDeleted);
            View.FileSelected += new EventHandler<FileInfoEventArgs>(View_FileSelected);
            View.ViewSelectedItem += new EventHandler<SelectedItemEventArgs>(FileInfoPresenter_ViewSelectedItem);
        }

        #endregion
        #region Event Handlers
        private void FileInfoPresenter_ViewSelectedItem(object sender, SelectedItemEventArgs e)
        {
            // If the selected item is a file informaiton, try to view it on the View Presenter for Document
            if (e.SelectedItemType == ItemType.File && e.ItemID > 0)
            {
                IFileInformation currentFileInfo = null;
                // The loop does not stop at a match, so if IDs repeat the last match is used; when
                // nothing matches, null is passed to ViewFile.
                foreach (IFileInformation fileinfo in m_currentFileInformations)
                {
                    if (fileinfo.ID == e.ItemID)
                        currentFileInfo = fileinfo;
                }

                ((DocumentPresenter)UITask.Navigator.GetPresenter("DocumentView")).ViewFile(currentFileInfo);
            }
        }

        private void FileInfoPresenter_FileAdded(object sender, FileInfoEventArgs e)
        {
            IDocument curDoc = ((QueryResultsDocumentPresenter)UITask.Navigator.GetPresenter("QueryResultsDocumentView")).CurrentDocument;
            curDoc.AddFile(e.FileInfo);

            // The shown list is reloaded from the document after the add rather than patched.
            this.CurrentFileInfos = curDoc.Files;
            ((MainPresenter)UITask.Navigator.GetPresenter("MainView")).RefreshDocInQueryResult(curDoc);
        }

        private void FileInfoPresenter_FileChanged(object sender, FileInfoEventArgs e)
        {
            // The changed file itself is not touched here; only the document's copies in the query
            // results are refreshed.
            IDocument curDoc = (IDocument)((QueryResultsDocumentPresenter)UITask.Navigator.GetPresenter("QueryResultsDocumentView")).CurrentDocument;
            
            ((MainPresenter)UITask.Navigator.GetPresenter("MainView")).RefreshDocInQueryResult(curDoc);
        }

        private void FileInfoPresenter_FileDeleted(object sender, EventArgs e)
        {
            string msgStr = String.Format(Platform.Core.UIResources.UIStringResources.FileInfo_DeleteFileQuestionText, this.m_SelectedFileInfo.FileName);
            INotificationView  confirmView = (INotificationView )UITask.Navigator.ViewsManager.GetView("NotificationView");
            confirmView.FormText = Platform.Core.UIResources.UIStringResources.FileInfo_DeleteFileCaption;
            confirmView.MessageText = msgStr;
            UITask.Navigator.ActivateView("NotificationView");

            // Only OK removes the file; any other result leaves the document and the selection as
            // they were.
            if (confirmView.WindowResult == DialogWindowResultTypes.OK)
            {
                IDocument curDoc = ((QueryResultsDocumentPresenter)UITask.Navigator.GetPresenter("QueryResultsDocumentView")).CurrentDocument;
                curDoc.RemoveFile(this.m_SelectedFileInfo);

                this.CurrentFileInfos = curDoc.Files;
                ((MainPresenter)UITask.Navigator.GetPresenter("MainView")).RefreshDocInQueryResult(curDoc);

                // Cleared so that a later delete cannot act on the file that was just removed.
                this.m_SelectedFileInfo = null;
            }
        }

        private void View_FileSelected(object sender, FileInfoEventArgs e)
        {
            this.m_SelectedFileInfo = e.FileInfo;
        }
        #endregion
    }
}
