namespace Platform.Core.Presenter.ViewInterfaces
{
    using System;

    public interface IMainMenuView
    {
        #region Events

        /// <summary>
        /// Occurs when [menu file].
        /// </summary>
        event EventHandler MenuFile;
        /// <summary>
        /// Occurs when [new document].
        /// </summary>
        event EventHandler NewDocument;
        /// <summary>
        /// Occurs when [scan document].
        /// </summary>
        event EventHandler ScanDocument;
        /// <summary>
        /// Occurs when [new WF item].
        /// </summary>
        event EventHandler NewWFItem;
        /// <summary>
        /// Occurs when [new envelope].
        /// </summary>
        event EventHandler NewEnvelope;
        /// <summary>
        /// Occurs when [open envelope].
        /// </summary>
        event EventHandler OpenEnvelope;
        /// <summary>
        /// Occurs when [save envelope].
        /// </summary>
        event EventHandler SaveEnvelope;
        /// <summary>
        /// Occurs when [print page].
        /// </summary>
        event EventHandler PrintPage;
        /// <summary>
        /// Occurs when [print document].
        /// </summary>
        event EventHandler PrintDocument;
        /// <summary>
        /// Occurs when [print page setup].
        /// </summary>
        event EventHandler PrintPageSetup;
        /// <summary>
        /// Occurs when [print preview document].
        /// </summary>
        event EventHandler PrintPreview;
        /// <summary>
        /// Occurs when [exit application].
        /// </summary>
        event EventHandler ExitApplication;
        /// <summary>
        /// Occurs when [menu edit].
        /// </summary>
        event EventHandler MenuEdit;
        /// <summary>
        /// Occurs when [edit undo].
        /// </summary>
        event EventHandler Undo;
        /// <summary>
        /// Occurs when [edit redo].
        /// </summary>
        event EventHandler Redo;
        /// <summary>
        /// Occurs when [edit cut].
        /// </summary>
        event EventHandler Cut;
        /// <summary>
        /// Occurs when [edit copy].
        /// </summary>
        event EventHandler Copy;
        /// <summary>
        /// Occurs when [edit paste].
        /// </summary>
        event EventHandler Paste;
        /// <summary>
        /// Occurs when [edit select all].
        /// </summary>
        event EventHandler SelectAll;
        /// <summary>
        /// Occurs when [menu tools].
        /// </summary>
        event EventHandler MenuTools;
        /// <summary>
        /// Occurs when [tools customize].
        /// </summary>
        event EventHandler Customize;
        /// <summary>
        /// Occurs when [tools options].
        /// </summary>
        event EventHandler Options;
        /// <summary>
        /// Occurs when [menu view].
        /// </summary>
        event EventHandler MenuView;
        /// <summary>
        /// Occurs when [view advanced query].
        /// </summary>
        event EventHandler ViewAdvancedQuery;
        /// <summary>
        /// Occurs when [view WF item list].
        /// </summary>
        event EventHandler ViewWFItemList;
        /// <summary>
        /// Occurs when [view documentViewer].
        /// </summary>
        event EventHandler ViewDocumentViewer;
        /// <summary>
        /// Occurs when [menu window].
        /// </summary>
        event EventHandler MenuWindow;
        /// <summary>
        /// Occurs when [close all open windows].
        /// </summary>
        event EventHandler CloseAllOpenWindows;
        /// <summary>
        /// Occurs when [close window].
        /// </summary>
        event EventHandler CloseWindow;
        /// <summary>
        /// Occurs when [reset window layout].
        /// </summary>
        event EventHandler ResetWindowLayout;
        /// <summary>
        /// Occurs when [lock window layout].
        /// </summary>
        event EventHandler LockWindowLayout;
        /// <summary>
        /// Occurs when [menu help].
        /// </summary>
        event EventHandler MenuHelp;
        /// <summary>
        /// Occurs when [help contents].
        /// </summary>
        event EventHandler Contents;
        /// <summary>
        /// Occurs when [help index].
        /// </summary>
        event EventHandler Index;
        /// <summary>
        /// Occurs when [help search].
        /// </summary>
        event EventHandler Search;
        /// <summary>
        /// Occurs when [help about].
        /// </summary>
        event EventHandler About;
        #endregion

        #region Properties

        #region Menu text
        string MenuFileText { set; }
        string MenuFileScanDocumentText { set; }
        string MenuFileNewDocumentText { set; }
        string MenuFileNewWFItemText { set; }
        string MenuFileNewEnvelopeText { set; }
        string MenuFileOpenEnvelopeText { set; }
        string MenuFileSaveEnvelopeText { set; }
        string MenuFilePrintPageText { set; }
        string MenuFilePrintDocumentText { set; }
        string MenuFilePageSetupText { set; }
        string MenuFilePrintPreviewText { set; }
        string MenuFileExitText { set; }
        string MenuEditText { set; }
        string MenuEditUndoText { set; }
        string MenuEditRedoText { set; }
        string MenuEditCutText { set; }
        string MenuEditCopyText { set; }
        string MenuEditPasteText { set; }
        string MenuEditSelectAllText { set; }
        string MenuToolsText { set; }
        string MenuToolsCustomizeText { set; }
        string MenuToolsOptionsText { set; }
        string MenuViewText { set; }
        string MenuViewAdvancedQueryText { set; }
        string MenuViewWFItemListText { set; }
        string MenuViewDocumentViewerText { set; }
        string MenuWindowText { set; }
        string MenuWindowCloseAllOpenText { set; }
        string MenuWindowCloseText { set; }
        string MenuWindowLockWindowLayoutText { set; }
        string MenuWindowResetWindowLayoutText { set; }
        string MenuHelpText { set; }
        string MenuHelpContentsText { set; }
        string MenuHelpIndexText { set; }
        string MenuHelpSearchText { set; }
        string MenuHelpAboutText { set; }
        #endregion

        /// <summary>
        /// Gets or sets the mode.
        /// </summary>
        /// <value>The mode.</value>
        ApplicationModules ApplicationMode { set;}
        #endregion
    }
}
