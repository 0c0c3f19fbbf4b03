namespace Platform.Core.Presenter.ViewInterfaces
{
    using System;
    using System.Collections.Generic;
    using Platform.Core.Objects;

    /// <summary>
    /// WF item document view interface.
    /// </summary>
    public interface IWFItemDocumentsView
    {
        #region Properties

        /// <summary>
        /// Sets the title.
        /// </summary>
        /// <value>The title.</value>
        string Title { set; }

        /// <summary>
        /// Sets the text of the button add document.
        /// </summary>
        /// <value>The text of the button add document.</value>
        string ButtonAddDocumentText { set; }

        /// <summary>
        /// Sets the text of the button delete document.
        /// </summary>
        /// <value>The text of the button delete document.</value>
        string ButtonDeleteDocumentText { set; }

        /// <summary>
        /// Sets the text of the button move document.
        /// </summary>
        /// <value>The text of the button move document.</value>
        string ButtonMoveDocumentText { set; }

        /// <summary>
        /// Sets a value indicating whether [control enabled].
        /// </summary>
        /// <value><c>true</c> if [control enabled]; otherwise, <c>false</c>.</value>
        bool ControlEnabled { set; }
        
        /// <summary>
        /// Sets the WF item documents.
        /// </summary>
        /// <value>The WF item documents.</value>
        List<Document> WFItemDocuments { set; }
        #endregion

        #region Events

        /// <summary>
        /// Occurs when [selected document changed].
        /// </summary>
        event EventHandler<SelectedItemEventArgs> SelectedDocumentChanged;

        /// <summary>
        /// Occurs when [open selected document].
        /// </summary>
        event EventHandler<SelectedItemEventArgs> OpenSelectedDocument;

        /// <summary>
        /// Occurs when [add new document].
        /// </summary>
        event EventHandler AddNewDocument;

        /// <summary>
        /// Occurs when [delete selected document].
        /// </summary>
        event EventHandler DeleteSelectedDocument;

        /// <summary>
        /// Occurs when [move document].
        /// </summary>
        event EventHandler MoveDocument;
        #endregion
    }
}
