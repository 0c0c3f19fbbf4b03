using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Platform.Core.MVP.Core;
using Platform.Core.Objects;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.Core.UIResources;

namespace Platform.Core.Presenter.Presenters
{
    /// <summary>
    /// Presenter for the add/edit missing document view.
    /// </summary>
    public class AddEditMissingDocumentPresenter : PresenterBase<MainTask, IAddEditMissingDocumentView>
    {
        #region Fields

        private WFItem m_currentWFItem = null;
        private int m_intTitleCustomDataID;

        #endregion


        #region Properties

        /// <summary>
        /// Get or set the current view
        /// </summary>
        public override IAddEditMissingDocumentView View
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


        #region View Management

        /// <summary>
        /// Setup the view.
        /// </summary>
        private void SetupViewProperties()
        {
            this.View.Title = UIStringResources.WFItem_AddMissingDocumentTitle;
            this.View.ButtonOKText = UIStringResources.Button_OK_Text;
            this.View.ButtonCancelText = UIStringResources.Button_Cancel_Text;
            this.View.MissingDocumentLabelText = string.Format( UIStringResources.MissingDocumentAdded, string.Empty );

            this.View.MatchingRules = Session.CurrentDatabaseInfo.MatchingRules;
            this.View.DocumentCustomData = this.GetValidAndNeededCustomDatasForDoc();

            if ( this.CurrentWFItem != null )
            {
                this.View.CurrentMissingDocuments = this.CurrentWFItem.MissingDocuments;
            }
        }


        /// <summary>
        /// Get or set the current WFItem
        /// </summary>
        public WFItem CurrentWFItem
        {
            private get
            {
                return this.m_currentWFItem;
            }
            set
            {
                this.m_currentWFItem = value;
                if ( value != null )
                {
                    this.View.CurrentMissingDocuments = this.CurrentWFItem.MissingDocuments;
                }
            }
        }


        /// <summary>
        /// Hookup the event handlers.
        /// </summary>
        private void CreateEventHandlers()
        {
            this.View.MissingDocumentCreated += new EventHandler( View_MissingDocumentCreated );
            this.View.MissingDocumentRemoved += new EventHandler<SelectedItemEventArgs>( View_MissingDocumentRemoved );
        }


        /// <summary>
        /// Remove a document from the missing document list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_MissingDocumentRemoved( object sender, SelectedItemEventArgs e )
        {
            if ( e.SelectedItemType == ItemType.Document && this.m_currentWFItem != null )
            {
                this.m_currentWFItem.RemoveMissingDocument( e.SelectedObject as Document );
                this.View.CurrentMissingDocuments = this.m_currentWFItem.MissingDocuments;
            }
        }


        /// <summary>
        /// Add a newly created document to the missing document list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_MissingDocumentCreated( object sender, EventArgs e )
        {
            Document doc = new Document();

            List<CustomDataEX> customData = this.View.CreatedCustomData;
            foreach ( CustomDataEX cDex in customData )
            {
                doc.AddCustomDataEX( cDex );
                if ( cDex.ColumnID == this.m_intTitleCustomDataID )
                {
                    doc.DocumentName = cDex.Value;
                }
            }

            if ( doc.CustomDataEXs.Find( dataEx => dataEx.Value != string.Empty ) == null )
            {
                INotificationView view = (INotificationView)this.UITask.Navigator.ViewsManager.GetView( "NotificationView" );
                view.MessageText = ErrorMessageResources.Document_NoData_Error;
                view.FormText = ErrorMessageResources.CustomData_MissingData;
                view.Buttons = MessageBoxButtons.OK;
                this.UITask.Navigator.ActivateView( "NotificationView" );
            }
            else
            {
                if ( this.CurrentWFItem != null )
                {
                    this.CurrentWFItem.AddMissingDocument( doc );
                    this.View.CurrentMissingDocuments = this.CurrentWFItem.MissingDocuments;
                }
            }
        }


        /// <summary>
        /// Get a list of valid and needed Custom Datas
        /// </summary>
        /// <remarks>Valid means that it is marked as Visible and is a Document Custom Data.
        /// Needed means that the Custom Data must be compared in the matching rule.</remarks>
        /// <returns></returns>
        private List<CustomDataEXInfo> GetValidAndNeededCustomDatasForDoc()
        {
            List<CustomDataEXInfo> validAndNeededMatchingDatas = new List<CustomDataEXInfo>();

            //Check for the custom data that is marked as a title
            List<CustomDataEXInfo> datasForDoc = Session.CurrentDatabaseInfo.CustomDataEXColumns;
            CustomDataEXInfo titleCustomData = datasForDoc.Find( exInfo => exInfo.IsTitle );
            if ( titleCustomData != null )
            {
                this.m_intTitleCustomDataID = titleCustomData.ID;
            }

            MatchingRules matchingRules = Session.CurrentDatabaseInfo.MatchingRules;
            foreach ( MatchingRule matchingRule in matchingRules )
            {
                validAndNeededMatchingDatas.Add( datasForDoc.Find( customData => customData.ID == matchingRule.CustomDataEXID ) );
            }

            return validAndNeededMatchingDatas;
        }

        #endregion

    }
}
