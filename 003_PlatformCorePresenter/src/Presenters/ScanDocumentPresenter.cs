/*
 * Builds a new document from scanned pages and custom data values, then saves it. Assigning View
 * sets captions, loads the valid custom data columns, remembers the title column, starts a fresh
 * Document and temp-file list, and hooks the view and TWAIN events. Each batch reported by the
 * scanner is joined into one temporary TIFF, which is added to the document as a file. Saving
 * checks for data and files, copies the values and note into the document, saves it and then
 * deletes the temporary TIFFs.
 */
namespace Platform.Core.Presenter.Presenters
{
    using System;
    using System.Collections.Generic;
    using System.Drawing.Imaging;
    using System.IO;
    using Platform.Core.ExtendedIO;
    using Platform.Core.Imaging;
    using Platform.Core.Imaging.Twain;
    using Platform.Core.MVP.Core;
    using Platform.Core.Objects;
    using Platform.Core.Presenter.ViewInterfaces;
    using Platform.Core.UIResources;
    /// <summary>
    /// Serves as the model ScanDocumentPresenter and provides the necessary logic to control the views
    /// that implement the IScanDocumentView interface.
    /// </summary>
    public class ScanDocumentPresenter : PresenterBase<MainTask, IScanDocumentView>
    {
        #region Private Fields

        private readonly Twain m_objTwainObject = new Twain();
        /// <summary>
        /// ID of the column flagged as the title column; a value entered for that column becomes
        /// the document name. It stays 0 if no column is flagged.
        /// </summary>
        private int m_intTitleCustomDataID;
        private Document m_Document;
        /// <summary>
        /// Paths of the TIFFs written for scan batches; they are deleted only after a successful
        /// save.
        /// </summary>
        private List<String> tempFiles;

        #endregion

        #region ScanDocumentPresenter Properties
        /// <summary>
        /// Gets or sets the current View
        /// </summary>
        public override IScanDocumentView View 
        {
            get
            {
                return base.View; 
            }
            set 
            {
                base.View = value;
                this.SetupViewProperties();
                this.CreateEventHandlers();
            }
        }
        #endregion

        #region Setup Routines

        private void SetupViewProperties()
        {
            View.Title = UIStringResources.MenuFileScanDocumentText;
            View.ButtonScanDocumentText = UIStringResources.Button_ScanDocument_Text;
            View.ButtonScannerSettingsText = UIStringResources.Button_ScannerSettings_Text;
            View.ButtonOKText = UIStringResources.Button_OK_Text;
            View.ButtonCancelText = UIStringResources.Button_Cancel_Text;
            View.NotesCaption = UIStringResources.Document_NotesCaption;
            // Loading the columns also records the title column ID, which the save handler relies
            // on.
            View.ValidCustomDataEXs = this.GetValidCustomDataEXColumns();
            // Assigning a new View starts a new Document and an empty temp list, so files scanned
            // for a previous view are no longer in the document.
            this.InstatiateObjects();
        }

        private void InstatiateObjects()
        {
            this.m_Document = new Document();
            this.tempFiles = new List<string>();
        }

        private void CreateEventHandlers()
        {
            View.ScanDocument += View_ScanDocument;
            View.SetupScanner += View_SetupScanner;
            View.SaveDocument += View_SaveDocument;
            View.GetCustomDataRecords += View_GetCustomDataRecords;
            m_objTwainObject.ImagesScanned += new EventHandler<ImagesScannedEventArgs>(m_objTwainObject_ImagesScanned);
        }

        private void View_GetCustomDataRecords(object sender, SelectedItemEventArgs e)
        {
            // Only positive IDs are handled, so an ID of 0 or below is ignored; SelectedObject is
            // cast to a string here.
            if (e.SelectedItemType == ItemType.CustomDataEX && e.ItemID > 0)
            {
                string objValue = (string)e.SelectedObject;
                int intDataID = e.ItemID;
                CustomDataEX cd = new CustomDataEX(intDataID, objValue);
                // The view's related records are replaced with those looked up for the chosen
                // column and value.
                View.CurrentCustomDataEXs = cd.GetRelatedCustomDataEXs();
            }
        }

        private void View_SetupScanner(object sender, EventArgs e)
        {
            if (this.m_objTwainObject != null) this.m_objTwainObject.SelectScanner();
        }

        private void View_ScanDocument(object sender, EventArgs e)
        {
            if (this.m_objTwainObject != null) this.m_objTwainObject.ScanImages(-1, false); 
        }

        private void m_objTwainObject_ImagesScanned(object sender, ImagesScannedEventArgs e)
        {
            if (e.ScannedImages != null && e.ScannedImages.Count >= 1)
            {
                // Each batch goes into its own new temporary file with a TIF extension.
                string tempFile = ExtendedFileSystemInfo.GetTemporaryFileDate("TIF");

                // All pages of the batch become one multi-page TIFF compressed with CCITT Group 4,
                // and the in-memory page list is cleared afterwards.
                TiffManager.JoinTiffImages(e.ScannedImages, tempFile, EncoderValue.CompressionCCITT4);
                e.ScannedImages.Clear();

                // The path is recorded twice: as a file of the document and in tempFiles for later
                // deletion.
                this.m_Document.AddFile(new FileInformation(tempFile));
                this.tempFiles.Add(tempFile);
            }
        }

        #endregion

        #region Event Handlers

        private void View_SaveDocument(object sender, EventArgs e)
        {
            List<CustomDataEX> customData = View.CreatedCustomData;

            // Checks run in order. First, at least one value must be non-empty, or a no-data
            // notice is shown; an empty list also fails this check. Second, at least one scanned
            // file is required.
            if (customData.Find((dataEx) => dataEx.Value != string.Empty) == null)
            {
                INotificationView view = (INotificationView)this.UITask.Navigator.ViewsManager.GetView("NotificationView");
                view.MessageText = ErrorMessageResources.Document_NoData_Error;
                view.FormText = ErrorMessageResources.CustomData_MissingData;
                view.Buttons = System.Windows.Forms.MessageBoxButtons.OK;
                this.UITask.Navigator.ActivateView("NotificationView");
            }
            else if (this.m_Document.Files == null || this.m_Document.Files.Count <= 0)
            {
                INotificationView view = (INotificationView)this.UITask.Navigator.ViewsManager.GetView("NotificationView");
                view.MessageText = ErrorMessageResources.Document_NoFiles_Error;
                view.FormText = ErrorMessageResources.CustomData_MissingFile;
                view.Buttons = System.Windows.Forms.MessageBoxButtons.OK;
                this.UITask.Navigator.ActivateView("NotificationView");
            }
            else
            {
                foreach (CustomDataEX data in customData)
                {
                    this.m_Document.AddCustomDataEX(data);
                    // Example: with title column ID 5, a value entered for column 5 becomes
                    // DocumentName; if several values match, the last one wins.
                    if (data.ColumnID == this.m_intTitleCustomDataID)
                        this.m_Document.DocumentName = data.Value;
                }

                // Empty note text adds no note.
                if (View.DocumentNote != String.Empty)
                    this.m_Document.AddNote(new Note(View.DocumentNote));
                this.m_Document.Save();
                // Temp files are deleted only after Save returns; the two notice branches leave
                // them in place, so saving can be retried with the same scans.
                this.DeleteTempFiles();
            }
        }
        #endregion

        #region General

        private List<CustomDataEXInfo> GetValidCustomDataEXColumns()
        {
            List<CustomDataEXInfo> validColumns = Session.CurrentDatabaseInfo.CustomDataEXColumns;
            CustomDataEXInfo customDataEx = validColumns.Find((column) => column.IsTitle);
            if (customDataEx != null)
                this.m_intTitleCustomDataID = customDataEx.ID;
            return validColumns;
        }

        private void DeleteTempFiles()
        {
            foreach (string file in this.tempFiles)
            {
                // The existence check skips paths that have already been removed.
                if (File.Exists(file))
                    File.Delete(file);
            }
        }

        #endregion
    }
}
