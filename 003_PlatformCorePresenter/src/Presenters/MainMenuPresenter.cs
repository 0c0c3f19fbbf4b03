/*
 * Drives the main menu. When a view is assigned, it fills every menu caption from the localized
 * resources, copies the session's application mode onto the view, and subscribes a handler to each
 * menu command. Most handlers delegate to presenters or views fetched by name from the task's
 * navigator, chiefly the presenter registered as "MainView". That presenter's active viewer type
 * and number decide where print commands go. Window commands forward to the main presenter,
 * new-item commands activate named dialog views, exit saves settings, and View-menu commands flip
 * toggle flags held on this presenter.
 */
using System;
using Platform.Core.MVP.Core;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.Core;
using Platform.Core.Objects;
using Platform.Core.UIResources;

namespace Platform.Core.Presenter.Presenters
{
	internal class MainMenuPresenter : PresenterBase<MainTask, IMainMenuView>
	{
		#region Private Members

		/// <summary>
		/// Toggle flags for the View-menu items. Each starts false and is flipped on every click,
		/// so the first click makes it true.
		/// </summary>
		private bool m_advancedQueryToggle;
		private bool m_wfitemlistToggle;
		private bool m_documentViewerToggle;
		
		#endregion

		#region IMVP Members

		/// <summary>
		/// Assigning a view stores it first, then sets captions, then subscribes. Both helpers read
		/// View, so the new view must already be stored.
		/// </summary>
		public override IMainMenuView View
		{
			get
			{
				return base.View;
			}
			set
			{
				base.View = value;
				this.SetupViewDefaults();
				this.CreateEventHandlers();
			}
		}

		private void SetupViewDefaults()
		{
			View.MenuFileText = UIStringResources.MenuFileText;
			View.MenuFileNewDocumentText = UIStringResources.MenuFileNewDocumentText;
			View.MenuFileNewWFItemText = UIStringResources.MenuFileNewWFItemText;
			View.MenuFileNewEnvelopeText = UIStringResources.MenuFileNewEnvelopeText;
			View.MenuFileScanDocumentText = UIStringResources.MenuFileScanDocumentText;
			View.MenuFileOpenEnvelopeText = UIStringResources.MenuFileOpenEnvelopeText;
			View.MenuFileSaveEnvelopeText = UIStringResources.MenuFileSaveEnvelopeText;
			View.MenuFilePrintDocumentText = UIStringResources.MenuFilePrintDocumentText;
			View.MenuFilePrintPageText = UIStringResources.MenuFilePrintPageText;
			View.MenuFilePageSetupText = UIStringResources.MenuFilePageSetupText;
			View.MenuFilePrintPreviewText = UIStringResources.MenuFilePrintPreviewText;
			View.MenuFileExitText = UIStringResources.MenuFileExitText;
			View.MenuEditText = UIStringResources.MenuEditText;
			View.MenuEditUndoText = UIStringResources.MenuEditUndoText;
			View.MenuEditRedoText = UIStringResources.MenuEditRedoText;
			View.MenuEditCutText = UIStringResources.MenuEditCutText;
			View.MenuEditCopyText = UIStringResources.MenuEditCopyText;
			View.MenuEditPasteText = UIStringResources.MenuEditPasteText;
			View.MenuEditSelectAllText = UIStringResources.MenuEditSelectAllText;
			View.MenuToolsText = UIStringResources.MenuToolsText;
			View.MenuToolsCustomizeText = UIStringResources.MenuToolsCustomizeText;
			View.MenuToolsOptionsText = UIStringResources.MenuToolsOptionsText;
			View.MenuViewText = UIStringResources.MenuViewText;
			View.MenuViewAdvancedQueryText = UIStringResources.MenuViewAdvancedQueryText;
			View.MenuViewWFItemListText = UIStringResources.MenuViewWFItemListText;
			View.MenuViewDocumentViewerText = UIStringResources.MenuViewDocumentViewer;
			View.MenuWindowText = UIStringResources.MenuWindowText;
			View.MenuWindowCloseText = UIStringResources.MenuWindowCloseText;
			View.MenuWindowCloseAllOpenText = UIStringResources.MenuWindowCloseAllOpenDocumentsText;
			View.MenuWindowResetWindowLayoutText = UIStringResources.MenuWindowResetWindowLayoutText;
			View.MenuWindowLockWindowLayoutText = UIStringResources.MenuWindowLockWindowLayoutText;
			View.MenuHelpText = UIStringResources.MenuHelpText;
			View.MenuHelpContentsText = UIStringResources.MenuHelpContentsText;
			View.MenuHelpIndexText = UIStringResources.MenuHelpIndexText;
			View.MenuHelpSearchText = UIStringResources.MenuHelpSearchText;
			View.MenuHelpAboutText = UIStringResources.MenuHelpAboutText;

			// Copied from Session only when a view is assigned; this presenter does not set it
			// again later.
			View.ApplicationMode = Session.ApplicationMode;
		}

		private void CreateEventHandlers()
		{
			// Handler names do not always match event names: NewWFItem goes to
			// View_CreateNewWFItem, NewEnvelope to View_CreateNewEnvelope, and PrintPreview to
			// View_PrintPreviewCurrentDocument.
			View.NewDocument += new EventHandler(View_NewDocument);
			View.NewWFItem += new EventHandler(View_CreateNewWFItem);
			View.NewEnvelope += new EventHandler(View_CreateNewEnvelope);
			View.ScanDocument += new EventHandler(View_ScanDocument);
			View.OpenEnvelope += new EventHandler(View_OpenEnvelope);
			View.SaveEnvelope += new EventHandler(View_SaveEnvelope);
			View.PrintDocument += new EventHandler(View_PrintDocument);
			View.PrintPage += new EventHandler(View_PrintPage);
			View.PrintPreview += new EventHandler(View_PrintPreviewCurrentDocument);
			View.PrintPageSetup += new EventHandler(View_PrintPageSetup);
			View.ExitApplication += new EventHandler(View_ExitApplication);
			View.ViewAdvancedQuery += new EventHandler(View_ViewAdvancedQuery);
			View.ViewDocumentViewer += new EventHandler(View_ViewDocumentViewer);
			View.ViewWFItemList += new EventHandler(View_ViewWFItemList);
			View.CloseAllOpenWindows += new EventHandler(View_CloseAllOpenWindows);
			View.CloseWindow += new EventHandler(View_CloseWindow);
			View.ResetWindowLayout += new EventHandler(View_ResetWindowLayout);
			View.LockWindowLayout += new EventHandler(View_LockWindowLayout);
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Closing a window from this menu closes the workflow item viewer through the main
		/// presenter.
		/// </summary>
		private void View_CloseWindow(object sender, EventArgs e)
		{
			(UITask.Navigator.GetPresenter("MainView") as MainPresenter)
				.CloseWFItemViewer();
		}

		private void View_CloseAllOpenWindows(object sender, EventArgs e)
		{
			(UITask.Navigator.GetPresenter("MainView") as MainPresenter)
				.CloseAllOpen();
		}

		private void View_ResetWindowLayout(object sender, EventArgs e)
		{
			(UITask.Navigator.GetPresenter("MainView") as MainPresenter)
				.ResetWindowLayout();
		}

		private void View_LockWindowLayout(object sender, EventArgs e)
		{
			(UITask.Navigator.GetPresenter("MainView") as MainPresenter)
				.LockWindowLayout();			
		}

		/// <summary>
		/// Window state is captured only when SaveWindowStateMode is on. It is read from the main
		/// presenter's view and stored as an int.
		/// </summary>
		private void View_ExitApplication(object sender, EventArgs e)
		{
			// Save Current Settings
			if(UITask.AppSettings.SaveWindowStateMode)
				UITask.AppSettings.MainWindowStateMode =
					(int)(this.UITask.Navigator.GetPresenter("MainView") as 
					MainPresenter).View.WindowStateMode;

			// Runs whether or not the window state was captured, so settings are saved on every
			// exit command.
			UITask.AppSettings.SaveSettings();
		}

		private void View_NewDocument(object sender, EventArgs e)
		{
            // Opens the add-document dialog by its registered view name. The new-item and scan
            // commands below follow the same pattern with their own view names.
            this.UITask.Navigator.ActivateView("AddNewDocumentView");
		}

		private void View_CreateNewWFItem(object sender, EventArgs e)
		{
			this.UITask.Navigator.ActivateView("CreateNewWFItemView");
		}

		private void View_ScanDocument(object sender, EventArgs e)
		{
			this.UITask.Navigator.ActivateView("ScanDocumentView");
		}

		private void View_CreateNewEnvelope(object sender, EventArgs e)
		{
		}

		private void View_OpenEnvelope(object sender, EventArgs e)
		{
		}

		private void View_SaveEnvelope(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Sends the print request to whichever viewer is active: the single document viewer, or
		/// the workflow item viewer instance selected by ActiveViewerNumber. The target view is
		/// looked up first, and the call is skipped when that view is not present.
		/// </summary>
		private void View_PrintPage(object sender, EventArgs e)
		{
			MainPresenter mp = (MainPresenter)this.UITask.Navigator.GetPresenter("MainView");

			// Any viewer type other than DocumentViewer is treated as a workflow item viewer.
			if (mp.ActiveViewerType == ViewerType.DocumentViewer)
			{
				if (UITask.Navigator.ViewsManager.GetView("DocumentView") != null)
					(UITask.Navigator.GetPresenter("DocumentView") as DocumentPresenter).PrintPage();
			}
			else
			{
				// The viewer number picks one WFItemViewerView instance in the views manager. The
				// same number is used to get its presenter and is passed again to PrintPage.
				if (UITask.Navigator.ViewsManager.GetView("WFItemViewerView", mp.ActiveViewerNumber) != null)
					(UITask.Navigator.GetPresenter("WFItemViewerView", mp.ActiveViewerNumber) as
						WFItemViewerPresenter).PrintPage(mp.ActiveViewerNumber);
			}
		}

		/// <summary>
		/// Same routing as View_PrintPage, ending in PrintDocument on the chosen viewer.
		/// </summary>
		private void View_PrintDocument(object sender, EventArgs e)
		{
			MainPresenter mp = (MainPresenter)this.UITask.Navigator.GetPresenter("MainView");

			if (mp.ActiveViewerType == ViewerType.DocumentViewer)
			{
				if (UITask.Navigator.ViewsManager.GetView("DocumentView") != null)
					(UITask.Navigator.GetPresenter("DocumentView") as DocumentPresenter)
						.PrintDocument();
			}
			else
			{
				if (UITask.Navigator.ViewsManager.GetView("WFItemViewerView", mp.ActiveViewerNumber) != null)
					(UITask.Navigator.GetPresenter("WFItemViewerView", mp.ActiveViewerNumber) as 
						WFItemViewerPresenter).PrintDocument(mp.ActiveViewerNumber);
			}
		}

		/// <summary>
		/// Same routing as View_PrintPage, ending in PageSetup on the chosen viewer.
		/// </summary>
		private void View_PrintPageSetup(object sender, EventArgs e)
		{
			MainPresenter mp = (MainPresenter)this.UITask.Navigator.GetPresenter("MainView");

			if (mp.ActiveViewerType == ViewerType.DocumentViewer)
			{
				if (UITask.Navigator.ViewsManager.GetView("DocumentView") != null)
					(UITask.Navigator.GetPresenter("DocumentView") as DocumentPresenter)
						.PageSetup();
			}
			else
			{
				if (UITask.Navigator.ViewsManager.GetView("WFItemViewerView", mp.ActiveViewerNumber) != null)
					(UITask.Navigator.GetPresenter("WFItemViewerView", mp.ActiveViewerNumber) as
						WFItemViewerPresenter).PageSetup(mp.ActiveViewerNumber);
			}
		}

		/// <summary>
		/// Same routing as View_PrintPage, ending in a print preview on the chosen viewer.
		/// </summary>
		private void View_PrintPreviewCurrentDocument(object sender, EventArgs e)
		{
			MainPresenter mp = (MainPresenter)this.UITask.Navigator.GetPresenter("MainView");

			if (mp.ActiveViewerType == ViewerType.DocumentViewer)
			{
				if (UITask.Navigator.ViewsManager.GetView("DocumentView") != null)
					(UITask.Navigator.GetPresenter("DocumentView") as DocumentPresenter)
						.PrintPreviewDocument();
			}
			else
			{
				if (UITask.Navigator.ViewsManager.GetView("WFItemViewerView",mp.ActiveViewerNumber) != null)
					(UITask.Navigator.GetPresenter("WFItemViewerView", mp.ActiveViewerNumber) as
						WFItemViewerPresenter).PrintPreviewDocument(mp.ActiveViewerNumber);
			}
		}

		/// <summary>
		/// Flips the flag and pushes it to the main view's AdvancedQueryViewerVisible. The flag
		/// changes only here and starts false, so the first click sets the property true and the
		/// second sets it false.
		/// </summary>
		private void View_ViewAdvancedQuery(object sender, EventArgs e)
		{
			this.m_advancedQueryToggle = !this.m_advancedQueryToggle;
			(UITask.Navigator.ViewsManager.GetView("MainView") as IMainView).AdvancedQueryViewerVisible =
				this.m_advancedQueryToggle;
		}

		private void View_ViewWFItemList(object sender, EventArgs e)
		{
			this.m_wfitemlistToggle = !this.m_wfitemlistToggle;
		}

		private void View_ViewDocumentViewer(object sender, EventArgs e)
		{
			this.m_documentViewerToggle = !this.m_documentViewerToggle;
		}

		#endregion
	}
}
