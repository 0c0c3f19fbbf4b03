/*
 * Builds a new Document from the values, files and note entered in the view, saves it, and
 * attaches it to the current workflow item when one is set. Assigning View first fills the view's
 * captions and custom data columns, which also caches the title column ID from the session's
 * database info, and then subscribes to the view's two events. The session's database info must
 * therefore be loaded before View is assigned. When every entered custom data value is empty, a
 * notification view is shown and nothing is saved.
 */
using System;
using System.Collections.Generic;

using Platform.Core.MVP.Core;
using Platform.Core.Objects;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.Core.UIResources;


namespace Platform.Core.Presenter.Presenters
{
    /// <summary>
    /// Presenter for the Add New Document view
    /// </summary>
    public class AddNewDocumentPresenter : PresenterBase<MainTask, IAddNewDocumentView>
    {
        #region Fields

        /// <summary>
        /// Column ID whose entered value becomes the document name; set by
        /// GetValidCustomDataEXColumns and left at 0 when no column is marked as title.
        /// </summary>
        private int m_intTitleCustomDataID;
        /// <summary>
        /// Optional; when null the new document is still saved but not attached to any workflow
        /// item.
        /// </summary>
        private IWFItem m_wfitem;
        #endregion


        #region Properties

        /// <summary>
        /// Get or set the current view.
        /// </summary>
        public override IAddNewDocumentView View
        {
            get
            {
                return base.View;
            }
            set
            {
                // The base view is stored first because both calls below work through this.View.
                base.View = value;
                this.SetupViewProperties();
                this.CreateEventHandlers();
            }
        }

        /// <summary>
        /// Get or set the current WFItem.
        /// </summary>
        public IWFItem CurrentWFItem
        {
            get { return this.m_wfitem; }
            set { this.m_wfitem = value; }
        }
        #endregion


        #region View Management

        /// <summary>
        /// Setup the view for the document.
        /// </summary>
        private void SetupViewProperties()
        {
            this.View.Title = UIStringResources.Document_AddDocumentTitle;
            this.View.ButtonOKText = UIStringResources.Button_OK_Text;
            this.View.ButtonCancelText = UIStringResources.Button_Cancel_Text;
            this.View.FilesCaption = UIStringResources.Document_FilesCaption;
            this.View.NotesCaption = UIStringResources.Document_NotesCaption;

            // Besides returning the columns, this call records the title column ID that
            // View_DocumentCreated relies on.
            this.View.ValidCustomDataEXs = this.GetValidCustomDataEXColumns();
        }


        /// <summary>
        /// Wire up all the event handlers for the view.
        /// </summary>
        private void CreateEventHandlers()
        {
            this.View.DocumentCreated += new EventHandler( View_DocumentCreated );
            this.View.GetCustomDataRecords += new EventHandler<SelectedItemEventArgs>( View_GetCustomDataRecords );
        }


        /// <summary>
        /// Get related custom datas when the focus leaves a custom data field.
        /// </summary>
        private void View_GetCustomDataRecords( object sender, SelectedItemEventArgs e )
        {
            // Only custom data items with a positive column ID are handled; any other event is
            // ignored.
            if ( e.SelectedItemType == ItemType.CustomDataEX && e.ItemID > 0 )
            {
                // SelectedObject is expected to hold the typed text; the direct cast throws if it
                // holds another type.
                string value = (string)e.SelectedObject;
                int columnID = e.ItemID;
                CustomDataEX cDEX = new CustomDataEX( columnID, value );

                this.View.CurrentCustomDataEXs = cDEX.GetRelatedCustomDataEXs();
            }
        }


        /// <summary>
        /// Create the new document
        /// </summary>
        private void View_DocumentCreated( object sender, EventArgs e )
        {
            Document doc = new Document();
            List<CustomDataEX> customData = this.View.CreatedCustomData;
            // Every entered value is added to the document; if several share the title column, the
            // last one sets DocumentName.
            foreach ( CustomDataEX cDex in customData )
            {
                doc.AddCustomDataEX( cDex );
                if ( cDex.ColumnID == this.m_intTitleCustomDataID )
                {
                    doc.DocumentName = cDex.Value;
                }
            }

            // Find returns null when no value differs from string.Empty, including an empty list;
            // for example two fields both "" show the notification. A null value counts as entered
            // here.
            if ( doc.CustomDataEXs.Find( dataEx => dataEx.Value != string.Empty ) == null )
            {
                INotificationView view = (INotificationView)this.UITask.Navigator.ViewsManager.GetView( "NotificationView" );
                view.MessageText = ErrorMessageResources.Document_NoData_Error;
                view.FormText = ErrorMessageResources.CustomData_MissingData;
                view.Buttons = System.Windows.Forms.MessageBoxButtons.OK;
                this.UITask.Navigator.ActivateView( "NotificationView" );
            }
            else
            {
                List<string> docFiles = this.View.DocumentFiles;
                // Each file path from the view is wrapped in a FileInformation and added.
                foreach ( string file in docFiles )
                {
                    doc.AddFile( new FileInformation( file ) );
                }

                // An empty note box adds no note.
                if ( this.View.DocumentNote != string.Empty )
                {
                    doc.AddNote( new Note( this.View.DocumentNote ) );
                }

                // The document is saved before it is attached, so it exists even when no workflow
                // item is set.
                doc.Save();

                if ( this.CurrentWFItem != null )
                {
                    this.CurrentWFItem.AddDocument( doc );
                }
            }
        }


        /// <summary>
        /// Get only those Custom Data columns that are marked as visible.
        /// </summary>
        /// <returns></returns>
        private List<CustomDataEXInfo> GetValidCustomDataEXColumns()
        {
            // The session's full column list is returned as is; no filtering happens here.
            List<CustomDataEXInfo> validDataEX = Session.CurrentDatabaseInfo.CustomDataEXColumns;
            CustomDataEXInfo titleCustomData = validDataEX.Find( column => column.IsTitle );
            if ( titleCustomData != null )
            {
                this.m_intTitleCustomDataID = titleCustomData.ID;
            }

            return validDataEX;
        }

        #endregion
    }
}
