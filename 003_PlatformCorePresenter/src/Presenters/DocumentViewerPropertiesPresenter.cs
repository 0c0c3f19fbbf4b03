/*
 * Presenter for a document's properties panel. It puts captions on the panel, keeps the document
 * being shown, and turns the view's note, file and CustomDataEX events into edits on a document.
 * Edits go to the current document of the QueryResultsDocumentView presenter. The MainView
 * presenter then refreshes that document in the query results, and the view is bound to it again.
 * Deleting a file or a CustomDataEX value uses the item stored by an earlier selection event and
 * asks for confirmation through the NotificationView first. SetQueryResultsInView narrows a query
 * result's columns to the ones named by the main view's current query parameters.
 */
namespace Platform.Core.Presenter.Presenters
{
    using System;
    using System.Collections.Generic;
    using Platform.Core.MVP.Core;
    using Platform.Core.MVP.WinForms;
    using Platform.Core.Objects;
    using Platform.Core.Presenter.ViewInterfaces;
    using Platform.Core.UIResources;

    public class DocumentViewerPropertiesPresenter : PresenterBase<MainTask, IDocumentViewerPropertiesView>
    {
        #region Private Fields
        /// <summary>
        /// Set only by the CustomDataEXSelected handler and read by the delete handler, so a
        /// selection has to come before a delete.
        /// </summary>
        private CustomDataEX m_SelectedCustomDataEx = null;
        /// <summary>
        /// Set by the FileSelected handler and cleared after a confirmed file deletion; the delete
        /// handler formats its FileName and removes it.
        /// </summary>
        private FileInformation m_SelectedFileInfo = null;
        /// <summary>
        /// Written only through the CurrentDocument setter. The selected-item handler searches this
        /// document's Files, while the edit handlers use the QueryResultsDocumentView document
        /// instead.
        /// </summary>
        private IDocument m_objCurrentDoc = null;
        #endregion

        #region Public Properties
        public override IDocumentViewerPropertiesView View
        {
            get
            {
                return base.View;
            }
            set
            {
                // The view is stored first because both calls below work through View; each
                // assignment attaches the handlers to the new view again.
                base.View = value;
                CreateEventHandlers();
                SetDefaultViewProperties();
            }
        }

        /// <summary>
        /// Fills each caption and button text from the string resources and the three panel colours
        /// from the app settings, then loads the list of valid CustomDataEX columns.
        /// </summary>
        private void SetDefaultViewProperties()
        {
            View.CustomDataEXTitle = UIStringResources.Document_CustomDataCaption;
            View.NotesTitle = UIStringResources.Document_NotesCaption;
            View.HistoryTitle = UIStringResources.Document_HistoryCaption;
            View.DocInfoTitle = UIStringResources.Document_DocInfoCaption;
            View.FileInfoTitle = UIStringResources.Document_FilesCaption;
            View.SelectFileToAddText = UIStringResources.FileInfo_SelectFileToAddText;
            View.ButtonAddText = UIStringResources.Button_Add_Text;
            View.ButtonDeleteText = UIStringResources.Button_Delete_Text;
            View.ButtonSaveText = UIStringResources.Button_Save_Text;
            View.ButtonOKText = UIStringResources.Button_OK_Text;
            View.ButtonCancelText = UIStringResources.Button_Cancel_Text;
            View.ButtonApplyText = UIStringResources.Button_Apply_Text;
            View.DocumentsPanelColor1 = UITask.AppSettings.DocumentsPanelColor1;
            View.DocumentsPanelColor2 = UITask.AppSettings.DocumentsPanelColor2;
            View.DocumentsPanelColor3 = UITask.AppSettings.DocumentsPanelColor3;
            CustomDataEXProperties();
        }

        private void CustomDataEXProperties()
        {
            // The column list is taken from the session when the view is assigned; it does not
            // follow later changes to the database info.
            View.ValidCustomDataEXs = Session.CurrentDatabaseInfo.CustomDataEXColumns;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// The note, file and CustomDataEX add, change and delete events edit a document. The two
        /// selection events only record which item a later delete applies to.
        /// </summary>
        private void CreateEventHandlers()
        {
            View.NoteAdded += new EventHandler<NoteEventArgs>(View_NoteAdded);
            View.NoteChanged += new EventHandler<NoteEventArgs>(View_NoteChanged);
            View.NoteDeleted += new EventHandler<NoteEventArgs>(View_NoteDeleted);
            View.FileAdded += new EventHandler<FileInfoEventArgs>(FileInfoPresenter_FileAdded);
            View.FileChanged += new EventHandler<FileInfoEventArgs>(FileInfoPresenter_FileChanged);
            View.FileSelected += new EventHandler<FileInfoEventArgs>(View_FileSelected);
            View.FileDeleted += new EventHandler(FileInfoPresenter_FileDeleted);
            View.ViewSelectedItem += new EventHandler<SelectedItemEventArgs>(FileInfoPresenter_ViewSelectedItem);
            View.CustomDataEXChanged += new EventHandler<CustomDataEXEventArgs>(CustomDataEXPresenter_CustomDataEXChanged);
            View.CustomDataEXAdded += new EventHandler<CustomDataEXEventArgs>(CustomDataEXPresenter_CustomDataEXAdded);

            View.CustomDataEXSelected += new EventHandler<CustomDataEXEventArgs>(CustomDataEXPresenter_CustomDataEXSelected);
            View.CustomDataEXDeleted += new EventHandler(CustomDataEXPresenter_CustomDataEXDeleted);

            // A cross-reference request does not edit the document; it starts a new system query
            // instead.
            View.CrossReferenceQuery += new EventHandler<CustomDataEXEventArgs>(CustomDataEXPresenter_CrossReferenceQuery);
        }

        /// <summary>
        /// Write-only; keeps the field, the view's document and its title in step. A null document
        /// clears the title to an empty string instead of leaving the old title.
        /// </summary>
        public IDocument CurrentDocument
        {
            set
            {
                if (value != null)
                {
                    m_objCurrentDoc = value;
                    View.CurrentDocument = value;
                    View.CurrentDocumentTitle = value.DocumentTitle;
                }
                else
                {
                    m_objCurrentDoc = null;
                    View.CurrentDocument = null;
                    View.CurrentDocumentTitle = string.Empty;
                }
            }
        }

        /// <summary>
        /// Sets the query results in view.
        /// </summary>
        /// <param name="queryResults">The query results.</param>
        public void SetQueryResultsInView(IQueryResult queryResults)
        {
            // Null results or null Columns set the view's queried columns to null, not to an empty
            // list.
            if (queryResults != null && queryResults.Columns != null)
            {
                // The columns shown depend on the query held by the MainView presenter as well as
                // on the result itself.
                QueryParameterCollection currentParams = ((MainPresenter)UITask.Navigator.GetPresenter("MainView")).CurrentQueryParameters;
                // Three cases pick the columns. A single result column is used as it is, with no
                // filtering. With exactly one parameter that names a column (ColumnID not -1),
                // only the first result column with that ID is kept. Otherwise each result column
                // is added once for each parameter that names it. Example: columns 4, 7 and 9 with
                // parameters for 7 and 9 give [7, 9]; two parameters both for 7 give [7, 7]; no
                // match gives an empty list.
                List<CustomDataEXInfo> cdexColumns = new List<CustomDataEXInfo>();

                //if only one column then just add it.
                if (queryResults.Columns.Count == 1)
                    cdexColumns = queryResults.Columns;
                else
                {
                    //if there is only one query parameter then find and add that column from the query results.
                    if (currentParams.Count == 1 && currentParams[0].ColumnID != -1)
                    {
                        // The break stops at the first matching column, so this case adds at most
                        // one column.
                        foreach (CustomDataEXInfo cdexinfo in queryResults.Columns)
                        {
                            if (cdexinfo.ID == currentParams[0].ColumnID)
                            {
                                cdexColumns.Add(cdexinfo);
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Looping over columns first keeps the result's column order, not the
                        // order of the parameters.
                        for (int x = 0; x < queryResults.Columns.Count; x++)
                        {
                            foreach (QueryParameter param in currentParams)
                            {
                                if (param.ColumnID == queryResults.Columns[x].ID)
                                    cdexColumns.Add(queryResults.Columns[x]);
                            }
                        }
                    }
                }

                View.QueriedCustomDataEXs = cdexColumns;
            }
            else
                View.QueriedCustomDataEXs = null;
        }

        /// <summary>
        /// Handle the cross reference query
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Platform.Core.Objects.CustomDataEXEventArgs"/> instance containing the event data.</param>
        private void CustomDataEXPresenter_CrossReferenceQuery(object sender, CustomDataEXEventArgs e)
        {
            // One parameter is built from the clicked value's column ID and value.
            QueryParameter param = new QueryParameter(
            e.CustomData.ColumnID,
            e.CustomData.Value);

            UITask.SystemQuery.QueryParameters.ItemsToQuery = ItemType.Both;
            // Clearing before adding makes the query look only for this value, dropping any
            // parameters from an earlier system query.
            UITask.SystemQuery.QueryParameters.Clear();
            UITask.SystemQuery.QueryParameters.Add(param);

            UITask.SystemQuery.ExecuteQuery();
        }

        private void CustomDataEXPresenter_CustomDataEXAdded(object sender, CustomDataEXEventArgs e)
        {
            // Events that are already marked handled are skipped.
            if (e.EventHandled)
                return;

            // An empty value is not added to the document.
            if (e.CustomData != null && e.CustomData.Value != string.Empty)
            {
                // The document edited is the one held by the QueryResultsDocumentView presenter,
                // not m_objCurrentDoc.
                IDocument objDoc = ((QueryResultsDocumentPresenter)UITask.Navigator.GetPresenter("QueryResultsDocumentView")).CurrentDocument;
                objDoc.AddCustomDataEX(e.CustomData);
                // Blocks the calling thread for 150 ms between the change and the refresh. The
                // CustomDataEX change and delete handlers pause the same way; the note and file
                // handlers do not.
                System.Threading.Thread.Sleep(150);
                ((MainPresenter)UITask.Navigator.GetPresenter("MainView")).RefreshDocInQueryResult(objDoc);
                // Binding the view again after the refresh makes it show the document with the
                // added value.
                this.View.CurrentDocument = objDoc;
            }
        }

        private void CustomDataEXPresenter_CustomDataEXChanged(object sender, CustomDataEXEventArgs e)
        {
            if (e.EventHandled)
                return;

            IDocument objDoc = ((QueryResultsDocumentPresenter)UITask.Navigator.GetPresenter("QueryResultsDocumentView")).CurrentDocument;
            // The new value is written through the CustomDataEX object carried by the event; the
            // document is fetched only so it can be refreshed and bound again.
            e.CustomData.ModifyCustomDataEX(e.NewValue);
            System.Threading.Thread.Sleep(150);
            ((MainPresenter)UITask.Navigator.GetPresenter("MainView")).RefreshDocInQueryResult(objDoc);
            this.View.CurrentDocument = objDoc;

        }

        private void CustomDataEXPresenter_CustomDataEXSelected(object sender, CustomDataEXEventArgs e)
        {
            this.m_SelectedCustomDataEx = e.CustomData;
        }

        private void CustomDataEXPresenter_CustomDataEXDeleted(object sender, EventArgs e)
        {
            // The confirmation text is built from the stored selection's column label and value.
            string message = string.Format(UIStringResources.Object_DeleteNameValueQuestion,
                                           this.m_SelectedCustomDataEx.ColumnLabel, this.m_SelectedCustomDataEx.Value);

            INotificationView objNotifyView = (INotificationView)UITask.Navigator.ViewsManager.GetView("NotificationView");
            objNotifyView.FormText = UIStringResources.CustomData_DeleteCaption;
            objNotifyView.MessageText = message;
            // WindowResult is read after ActivateView returns. Only OK removes the value; any
            // other result leaves the document as it is. The selection is kept in both cases.
            UITask.Navigator.ActivateView("NotificationView");

            if (objNotifyView.WindowResult == DialogWindowResultTypes.OK)
            {
                IDocument objDoc = ((QueryResultsDocumentPresenter)UITask.Navigator.GetPresenter("QueryResultsDocumentView")).CurrentDocument;
                objDoc.RemoveCustomDataEX(m_SelectedCustomDataEx);
                System.Threading.Thread.Sleep(150);
                ((MainPresenter)UITask.Navigator.GetPresenter("MainView")).RefreshDocInQueryResult(objDoc);
                this.View.CurrentDocument = objDoc;
            }
        }

        private void View_NoteAdded(object sender, NoteEventArgs e)
        {
            // Only non-empty new text leads to an add, and the object added is the note carried by
            // the event.
            if (e.NewNoteText != String.Empty)
            {
                IDocument objDoc = ((QueryResultsDocumentPresenter)UITask.Navigator.GetPresenter("QueryResultsDocumentView")).CurrentDocument;
                objDoc.AddNote(e.Note);
                this.View.CurrentDocument = objDoc;
                ((MainPresenter)UITask.Navigator.GetPresenter("MainView")).RefreshDocInQueryResult(objDoc);
            }
        }

        private void View_NoteChanged(object sender, NoteEventArgs e)
        {
            // Only notes with a positive ID are edited; an ID of 0 or less is ignored.
            if (e.Note.ID > 0)
            {
                IDocument objDoc = ((QueryResultsDocumentPresenter)UITask.Navigator.GetPresenter("QueryResultsDocumentView")).CurrentDocument;
                // The note's FindPredicate finds the document's own copy, and that copy is given
                // the new text.
                objDoc.Notes.Find(e.Note.FindPredicate).EditNote(e.NewNoteText);
                ((MainPresenter)UITask.Navigator.GetPresenter("MainView")).RefreshDocInQueryResult(objDoc);
                this.View.CurrentDocument = objDoc;
            }
        }

        private void View_NoteDeleted(object sender, NoteEventArgs e)
        {
            // Only notes with a positive ID are removed.
            if (e.Note.ID > 0)
            {
                IDocument objDoc = ((QueryResultsDocumentPresenter)UITask.Navigator.GetPresenter("QueryResultsDocumentView")).CurrentDocument;
                objDoc.RemoveNote(e.Note);
                this.View.CurrentDocument = objDoc;
                ((MainPresenter)UITask.Navigator.GetPresenter("MainView")).RefreshDocInQueryResult(objDoc);
            }
        }

        private void FileInfoPresenter_ViewSelectedItem(object sender, SelectedItemEventArgs e)
        {
            // Only file items with a positive ID are opened.
            if (e.SelectedItemType == ItemType.File && e.ItemID > 0)
            {
                IFileInformation objFile = null;
                // The loop does not stop at a match, so if IDs repeat the last matching file is
                // opened; if no file has the ID, nothing is opened.
                foreach (IFileInformation fi in this.m_objCurrentDoc.Files)
                {
                    if (fi.ID == e.ItemID)
                        objFile = fi;
                }
                if(objFile != null)
                    ((DocumentPresenter)UITask.Navigator.GetPresenter("DocumentView")).ViewFile(objFile);
            }
        }                
        
        private void FileInfoPresenter_FileAdded(object sender, FileInfoEventArgs e)
        {
            IDocument objDoc = ((QueryResultsDocumentPresenter)UITask.Navigator.GetPresenter("QueryResultsDocumentView")).CurrentDocument;
            objDoc.AddFile(e.FileInfo);
            // This handler sets the CurrentDocument property, unlike the others, so
            // m_objCurrentDoc and the title change too.
            this.CurrentDocument = objDoc;
            ((MainPresenter)UITask.Navigator.GetPresenter("MainView")).RefreshDocInQueryResult(objDoc);
        }
              
        private void FileInfoPresenter_FileChanged(object sender, FileInfoEventArgs e)
        {
            // Nothing is changed here; the handler only refreshes the document in the query
            // results.
            IDocument objDoc = ((QueryResultsDocumentPresenter)UITask.Navigator.GetPresenter("QueryResultsDocumentView")).CurrentDocument;
            ((MainPresenter)UITask.Navigator.GetPresenter("MainView")).RefreshDocInQueryResult(objDoc);
        }

        private void FileInfoPresenter_FileDeleted(object sender, EventArgs e)
        {
            // Uses the file stored by the FileSelected handler.
            string message = string.Format(UIStringResources.FileInfo_DeleteFileQuestionText, this.m_SelectedFileInfo.FileName);

            INotificationView objNotifyView = (INotificationView)UITask.Navigator.ViewsManager.GetView("NotificationView");
            objNotifyView.FormText = UIStringResources.FileInfo_DeleteFileCaption;
            objNotifyView.MessageText = message;
            UITask.Navigator.ActivateView("NotificationView");

            if (objNotifyView.WindowResult == DialogWindowResultTypes.OK)
            {
                IDocument objDoc = ((QueryResultsDocumentPresenter)UITask.Navigator.GetPresenter("QueryResultsDocumentView")).CurrentDocument;
                objDoc.RemoveFile(m_SelectedFileInfo);
                this.View.CurrentDocument = objDoc;
                ((MainPresenter)UITask.Navigator.GetPresenter("MainView")).RefreshDocInQueryResult(objDoc);
                // Cleared only after a confirmed delete, so a cancelled delete keeps the selection
                // and the next delete needs a new one.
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
