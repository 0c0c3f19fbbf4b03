/*
 * Asks the user to confirm moving a document to a WFItem titled in the view, and then carries out
 * the move. Callers set CurrentDocument, and optionally CurrentWFItem, before the view raises
 * MoveDocument. With no current item, the document is added through its own AddToWFItem. With a
 * current item, that item moves the document. Both branches show the same OK/Cancel
 * NotificationView and act only on OK with a non-empty title. Both properties are reset to null
 * after every event, so callers must set them again before each use.
 */
using System;
using System.Windows.Forms;
using Platform.Core.MVP.Core;
using Platform.Core.MVP.WinForms;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.Core.Objects;
using Platform.Core.UIResources;


namespace Platform.Core.Presenter.Presenters
{
	public class MoveDocToWFItemPresenter : PresenterBase<MainTask, IMoveDocToWFItemView>
	{
	    #region Member variables
		/// <summary>
		/// Document to move; set by the caller through CurrentDocument.
		/// </summary>
		private IDocument m_document = null;
		/// <summary>
		/// Optional source item; its presence selects which of the two move paths runs.
		/// </summary>
		private IWFItem m_wfItem = null;

        #endregion Member variables

		#region Properties

		public override IMoveDocToWFItemView View
		{
			get{ return base.View; }
			set
			{
				base.View = value;
				this.SetupViewDefaults();
				this.CreateEventHandlers();
			}
		}

        public IDocument CurrentDocument
        {
            get { return m_document; }
            set { m_document = value; }
        }

        public IWFItem CurrentWFItem
        {
            get { return m_wfItem; }
            set { m_wfItem = value; }
        }

        #endregion Properties

        #region Methods


		private void SetupViewDefaults()
		{
			View.ButtonOKText = UIStringResources.Button_OK_Text;
			View.ButtonCancelText = UIStringResources.Button_Cancel_Text;
			View.Title = UIStringResources.Document_AddToWFItemTitle;
			View.WFItemTitleHeader = UIStringResources.WFItem_TitleLabel;
		}

		private void CreateEventHandlers()
		{
			View.MoveDocument += new EventHandler(View_MoveDocument);
		}

		private void View_MoveDocument(object sender, System.EventArgs e)
		{
            // A null document or an ID of 0 or below matches neither branch, so the event only
            // clears the properties.
            if (this.CurrentDocument != null && CurrentDocument.ID > 0 && this.CurrentWFItem == null)
            {
                INotificationView questionView = (INotificationView)UITask.Navigator.ViewsManager.GetView("NotificationView");
                // The question names the document and the title typed in the view.
                string messageVar = string.Format(UIStringResources.Document_MoveDocumentQuestion, 
                                                    this.CurrentDocument.DocumentName,
                                                    View.WFItemTitle);

                questionView.FormText = UIStringResources.Document_MoveDocumentTitle;
                questionView.MessageText = messageVar;
                questionView.Buttons = MessageBoxButtons.OKCancel;

                UITask.Navigator.ActivateView("NotificationView");

                // Cancel, or OK with an empty title, leaves the document where it is.
                if (questionView.WindowResult == DialogWindowResultTypes.OK && View.WFItemTitle != string.Empty)
                    this.CurrentDocument.AddToWFItem(View.WFItemTitle);
            }
            else if (this.CurrentDocument != null && CurrentDocument.ID > 0 && this.CurrentWFItem != null)
            {
                INotificationView questionView = (INotificationView)UITask.Navigator.ViewsManager.GetView("NotificationView");
                string messageVar = string.Format(UIStringResources.Document_MoveDocumentQuestion,
                                                    this.CurrentDocument.DocumentName,
                                                    View.WFItemTitle);

                questionView.FormText = UIStringResources.Document_MoveDocumentTitle;
                questionView.MessageText = messageVar;
                questionView.Buttons = MessageBoxButtons.OKCancel;

                UITask.Navigator.ActivateView("NotificationView");

                if (questionView.WindowResult == DialogWindowResultTypes.OK && View.WFItemTitle != string.Empty)
                    this.CurrentWFItem.MoveDocument((Document)this.CurrentDocument, View.WFItemTitle);
            }

            // Cleared whatever branch ran or answer was given.
            this.CurrentDocument = null;
            this.CurrentWFItem = null;
		}

		#endregion Methods
	}
}
