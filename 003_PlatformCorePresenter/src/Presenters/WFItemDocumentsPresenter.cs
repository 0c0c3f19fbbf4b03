/*
 * Lists the documents of one WFItem and routes the selected document to other presenters. Setting
 * CurrentWFItem pushes the item's Documents into the view. A selection or open event looks the
 * document up by ID in MainPresenter.QueryResults, falling back to
 * WFItemListPresenter.CurrentItems. The result is stored in m_CurrentDocument. Selection fills the
 * custom data, notes, history and file info presenters whose views are registered, and opening
 * hands the document to DocumentPresenter. Delete and move act on the stored document and item and
 * then reload the list, so they depend on an earlier selection or open.
 */
using System;
using System.Windows.Forms;
using Platform.Core.MVP.Core;
using Platform.Core.MVP.WinForms;
using Platform.Core.Objects;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.Core.UIResources;

namespace Platform.Core.Presenter.Presenters
{
	public class WFItemDocumentsPresenter : PresenterBase<MainTask, IWFItemDocumentsView>
	{
        /// <summary>
        /// Last document found by a selection or open event; delete and move act on this one.
        /// </summary>
        private IDocument m_CurrentDocument = null;
		private IWFItem m_CurrentWFItem = null;

		#region Properties
		public override IWFItemDocumentsView View
		{
			get{ return base.View; }
			set
			{
				base.View = value;
				this.SetupViewDefaults();
				this.CreateEventHandlers();
			}
		}

		#region SetupView
		/// <summary>
		/// SetupViewDefaults runs from the View setter and clears the list, so an item assigned
		/// before View stays unlisted until CurrentWFItem is set again.
		/// </summary>
		private void SetupViewDefaults()
		{
			if(View != null)
			{
				View.Title = UIStringResources.WFItem_DocumentsHeader;
				View.WFItemDocuments = null;
			}
		}
		#endregion SetupView

		#region SetupEvents
		private void CreateEventHandlers()
		{
			View.SelectedDocumentChanged +=new EventHandler<SelectedItemEventArgs>(View_SelectedDocumentChanged);
			View.OpenSelectedDocument += new EventHandler<SelectedItemEventArgs>(View_OpenSelectedDocument);
			View.DeleteSelectedDocument +=new EventHandler(View_DeleteSelectedDocument);
            View.MoveDocument += new EventHandler(View_MoveDocument);
		}
		#endregion SetupEvents

		#region Other properties
		public IWFItem CurrentWFItem
		{
			get{ return m_CurrentWFItem; }
			// Setting null, or setting before a view exists, leaves the view without documents.
			set
			{
				m_CurrentWFItem = value;
				if(View != null && m_CurrentWFItem != null)
				{
					View.WFItemDocuments = m_CurrentWFItem.Documents;
				}
				else if(View != null)
					View.WFItemDocuments = null;
			}
		}
		#endregion Other properties
		#endregion Properties

		#region EventHandlers
		private void View_SelectedDocumentChanged(object sender, SelectedItemEventArgs e)
		{
			// An event already handled elsewhere is ignored.
			if(e.EventHandled ) return;

			// ID 0 is accepted; negative IDs and non-document items are skipped.
			if( e.ItemID >= 0 && e.SelectedItemType == ItemType.Document )
				ShowDocumentPresenterData(e);
		}
		
		private void View_OpenSelectedDocument(object sender, SelectedItemEventArgs e)
		{
			if( e.EventHandled ) return;

			if( e.ItemID >= 0 && e.SelectedItemType == ItemType.Document )
			{
				int selectedDocument = e.ItemID;
				// MainPresenter's query results take priority; the item list is used only when
				// they are null.
				IQueryResult queryResults = ((MainPresenter)UITask.Navigator.GetPresenter("MainView")).QueryResults;
				if( queryResults == null )
					queryResults = ((WFItemListPresenter)UITask.Navigator.GetPresenter("WFItemListView")).CurrentItems;

				// With no source at all, m_CurrentDocument keeps its previous value.
				if( queryResults == null ) return;

				// A failed lookup stores null here, and then DocumentPresenter is left unchanged.
				m_CurrentDocument = queryResults.GetDocumentByDocID(selectedDocument); // selected document object

				if(m_CurrentDocument != null)
				{
					((DocumentPresenter)UITask.Navigator.GetPresenter("DocumentView")).CurrentDocument = (Document)m_CurrentDocument;
				}
			}
		}

		private void View_DeleteSelectedDocument(object sender, EventArgs e)
		{
			// The question names the stored document, so the message text depends on an earlier
			// selection.
			string msg = string.Format(UIStringResources.Document_DeleteQuestion, m_CurrentDocument.DocumentName);

			INotificationView questionView = (INotificationView)UITask.Navigator.ViewsManager.GetView("NotificationView");
			questionView.FormText = UIStringResources.Document_DeleteDocumentCaption;
			questionView.MessageText = msg;
			UITask.Navigator.ActivateView("NotificationView");

			// On OK the item is refreshed and Documents reassigned so the list drops the removed
			// entry.
			if( questionView.WindowResult == DialogWindowResultTypes.OK )
			{
				m_CurrentWFItem.RemoveDocument((Document)m_CurrentDocument);
				m_CurrentWFItem.Refresh();
				View.WFItemDocuments = m_CurrentWFItem.Documents;
			}
		}

        /// <summary>
        /// Hands the stored document and item to MoveDocToWFItemPresenter, which clears them after
        /// its own event, then reloads the list regardless of the user's answer there.
        /// </summary>
        private void View_MoveDocument(object sender, System.EventArgs e)
        {
            ((MoveDocToWFItemPresenter)UITask.Navigator.GetPresenter("MoveDocToWFItemView")).CurrentDocument = m_CurrentDocument;
            ((MoveDocToWFItemPresenter)UITask.Navigator.GetPresenter("MoveDocToWFItemView")).CurrentWFItem = m_CurrentWFItem;
            UITask.Navigator.ActivateView("MoveDocToWFItemView");
            m_CurrentWFItem.Refresh();
            View.WFItemDocuments = m_CurrentWFItem.Documents;
        }

		#endregion EventHandlers

		#region Methods
		/// <summary>
		/// Same two-source lookup as opening; a miss sets m_CurrentDocument to null and no other
		/// presenter is updated.
		/// </summary>
		private void ShowDocumentPresenterData(SelectedItemEventArgs eArgs)
		{
			IQueryResult qr = ((MainPresenter)UITask.Navigator.GetPresenter("MainView")).QueryResults;
			if( qr == null )
				qr = ((WFItemListPresenter)UITask.Navigator.GetPresenter("WFItemListView")).CurrentItems;

			if (qr != null)
				m_CurrentDocument = qr.GetDocumentByDocID(eArgs.ItemID); // selected document object
			else
				m_CurrentDocument = null;

			if( m_CurrentDocument != null )
			{
                // Custom data is gated on GetView returning a view, while the blocks below check
                // ViewInfos by name.
                if (UITask.Navigator.ViewsManager.GetView("CustomDataEXView") != null)
				    ((CustomDataEXPresenter)UITask.Navigator.GetPresenter("CustomDataEXView")).CurrentCustomDataEX = m_CurrentDocument.CustomDataEXs;

                if (UITask.Navigator.ViewsManager.GetView("CustomDataEXView") != null)
                    ((CustomDataEXPresenter)UITask.Navigator.GetPresenter("CustomDataEXView")).CurrentDocumentTitle = m_CurrentDocument.DocumentTitle;

				if(UITask.Navigator.ViewsManager.ViewInfos.Contains("DocumentNotesView"))
				{
					// The as-cast with a null check skips a presenter of another type, whereas the
					// history block casts directly and would throw.
					DocumentNotesPresenter notesPresenter = UITask.Navigator.GetPresenter("DocumentNotesView") as DocumentNotesPresenter;
					if(notesPresenter != null)
					{
						notesPresenter.CurrentNotes = m_CurrentDocument.Notes;
						// The caller passes only document selections, so ContainerType is set to
						// ItemType.Document here.
						notesPresenter.ContainerType = eArgs.SelectedItemType;
					}
				}

				if(UITask.Navigator.ViewsManager.ViewInfos.Contains("DocumentHistoryView"))
				{
					((DocumentHistoryPresenter)UITask.Navigator.GetPresenter("DocumentHistoryView")).CurrentHistory = m_CurrentDocument.History;
				}

				if(UITask.Navigator.ViewsManager.ViewInfos.Contains("FileInfoView"))
				{
					FileInfoPresenter fileInfoPresenter = UITask.Navigator.GetPresenter("FileInfoView") as FileInfoPresenter;
					if(fileInfoPresenter != null)
					{
						fileInfoPresenter.CurrentFileInfos = m_CurrentDocument.Files;
						fileInfoPresenter.CurrentDocumentTitle = m_CurrentDocument.DocumentTitle;
					}
				}
			}

		}
        #endregion Methods
    }
}
