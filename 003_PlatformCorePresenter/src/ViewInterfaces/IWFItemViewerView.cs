namespace Platform.Core.Presenter.ViewInterfaces
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using Platform.Core.Objects;

    /// <summary>
    /// WF item viewer view interface
    /// </summary>
    public interface IWFItemViewerView : IWFItemDocumentsView, INotesView, IDocumentView, ICustomDataEXView, IWFItemInfoView, IHistoryView, IFileInfoView, IButtonTexts, IDocumentInfoView
    {
        #region Properties

        /// <summary>
        /// Sets the title.
        /// </summary>
        /// <value>The title.</value>
        string Title { set; }

        /// <summary>
        /// Sets a value indicating whether [control enabled].
        /// </summary>
        /// <value><c>true</c> if [control enabled]; otherwise, <c>false</c>.</value>
        bool ControlEnabled { set; }

        /// <summary>
        /// Gets or sets the parent control text.
        /// </summary>
        /// <value>The parent control text.</value>
        string ParentControlText { set; }
        
        /// <summary>
        /// Sets the current document title.
        /// </summary>
        /// <value>The current document title.</value>
        string CurrentDocumentTitle { set; }

        /// <summary>
        /// Gets or sets the history title.
        /// </summary>
        /// <value>The history title.</value>
        string DocumentHistoryCaption { set;}

        /// <summary>
        /// Gets or sets the notes title.
        /// </summary>
        /// <value>The notes title.</value>
        string DocumentNotesCaption { set;}

        /// <summary>
        /// Gets or sets the customdata EX title.
        /// </summary>
        /// <value>The customdata EX title.</value>
        string CustomDataEXCaption { set;}

        /// <summary>
        /// Gets or sets the WF item history title.
        /// </summary>
        /// <value>The WF item history title.</value>
        string WFItemHistoryCaption { set;}

        /// <summary>
        /// Gets or sets the WF item notes title.
        /// </summary>
        /// <value>The WF item notes title.</value>
        string WFItemNotesCaption { set; }
               
        /// <summary>
        /// Sets the document info caption.
        /// </summary>
        /// <value>The document info caption.</value>
        string DocumentInfoCaption { set;}

        /// <summary>
        /// Gets the view number.
        /// </summary>
        /// <value>The view number.</value>
        int ViewNumber { get;}

        /// <summary>
        /// Gets or sets a value indicating whether [read only] viewer.
        /// </summary>
        /// <value><c>true</c> if [read only]; otherwise, <c>false</c>.</value>
        bool ReadOnlyViewer { get; set; }

        /// <summary>
        /// Sets a value indicating whether [show accept decline possible match].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [show accept decline possible match]; otherwise, <c>false</c>.
        /// </value>
        bool ShowAcceptDeclinePossibleMatch { get; set; }

        /// <summary>
        /// Sets a value indicating whether [WF item has simple note].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [WF item has simple note]; otherwise, <c>false</c>.
        /// </value>
        bool WFItemHasSimpleNote { set; }

        /// <summary>
        /// Gets or sets the current WF item.
        /// </summary>
        /// <value>The current WF item.</value>
        WFItem CurrentWFItem { get; set; }
        
        /// <summary>
        /// Gets or sets the current document.
        /// </summary>
        /// <value>The current document.</value>
        IDocument CurrentDocument { get; set; }

        /// <summary>
        /// Sets the WF item notes.
        /// </summary>
        /// <value>The WF item notes.</value>
        List<Note> WFItemNotes { set; }

        /// <summary>
        /// Sets the WF item histories.
        /// </summary>
        /// <value>The WF item histories.</value>
        List<History> WFItemHistories { set; }

        /// <summary>
        /// Sets the valid custom data EXs.
        /// </summary>
        /// <value>The valid custom data EXs.</value>
        List<CustomDataEXInfo> ValidCustomDataEXs { set; }

        /// <summary>
        /// Sets the color of the documents panel1.
        /// </summary>
        /// <value>The color of the documents panel1.</value>
        Color DocumentsPanelColor1 { set; }

        /// <summary>
        /// Sets the color of the documents panel2.
        /// </summary>
        /// <value>The color of the documents panel2.</value>
        Color DocumentsPanelColor2 { set; }

        /// <summary>
        /// Sets the color of the documents panel3.
        /// </summary>
        /// <value>The color of the documents panel3.</value>
        Color DocumentsPanelColor3 { set; }

        /// <summary>
        /// Sets the color of the WF item panel1.
        /// </summary>
        /// <value>The color of the WF item panel1.</value>
        Color WFItemPanelColor1 { set; }

        /// <summary>
        /// Sets the color of the WF item panel2.
        /// </summary>
        /// <value>The color of the WF item panel2.</value>
        Color WFItemPanelColor2 { set; }

        /// <summary>
        /// Sets the color of the WF item panel3.
        /// </summary>
        /// <value>The color of the WF item panel3.</value>
        Color WFItemPanelColor3 { set; }
        /// <summary>
        /// Sets the button accept text.
        /// </summary>
        /// <value>The button accept text.</value>
        string ButtonAcceptText { set;}

        /// <summary>
        /// Sets the button decline text.
        /// </summary>
        /// <value>The button decline text.</value>
        string ButtonDeclineText { set;}

        /// <summary>
        /// Sets the accept decline possible match message.
        /// </summary>
        /// <value>The accept decline possible match message.</value>
        string AcceptDeclinePossibleMatchMessage { set;}
        #endregion

        #region Events

        /// <summary>
        /// Occurs when [WF item note added].
        /// </summary>
        event EventHandler<NoteEventArgs> WFItemNoteAdded;
        
        /// <summary>
        /// Occurs when [WF item note changed].
        /// </summary>
        event EventHandler<NoteEventArgs> WFItemNoteChanged;
        
        /// <summary>
        /// Occurs when [WF item note deleted].
        /// </summary>
        event EventHandler<NoteEventArgs> WFItemNoteDeleted;

        /// <summary>
        /// Occurs when [view simple note].
        /// </summary>
        event EventHandler ViewSimpleNote;

        /// <summary>
        /// Occurs when [WF item work in progress].
        /// </summary>
        event EventHandler<SelectedItemEventArgs> WFItemWorkInProgress;

        /// <summary>
        /// Occurs when [WF item completed].
        /// </summary>
        event EventHandler<SelectedItemEventArgs> WFItemCompleted;

        /// <summary>
        /// Occurs when [WF item incomplete].
        /// </summary>
        event EventHandler WFItemIncomplete;

        /// <summary>
        /// Occurs when [document add external custom data].
        /// </summary>
        event EventHandler<SelectedItemEventArgs> DocumentAddExternalCustomData;

        /// <summary>
        /// Occurs when [accept possible match].
        /// </summary>
        event EventHandler<SelectedItemEventArgs> AcceptPossibleMatch;

        /// <summary>
        /// Occurs when [decline possible match].
        /// </summary>
        event EventHandler<SelectedItemEventArgs> DeclinePossibleMatch;

        /// <summary>
        /// Occurs when [document page printing].
        /// </summary>
        event EventHandler<DocumentPrintEventArgs> DocumentPagePrinting;

        /// <summary>
        /// Occurs when [document page printed].
        /// </summary>
        event EventHandler<DocumentPrintEventArgs> DocumentPagePrinted;

        #endregion
    }
}
