/*
 * Keeps a notes view in step with the document held by the query-results document presenter. Add,
 * change and delete events from the view are applied to that document. The document's notes list
 * is then pushed back to the view through CurrentNotes, and MainPresenter is asked to refresh the
 * document's row in the query results.
 */
using System.Collections.Generic;
using Platform.Core.Objects;
using Platform.Core.Presenter.ViewInterfaces;

namespace Platform.Core.Presenter.Presenters
{
    public class DocumentNotesPresenter : MVP.Core.PresenterBase<MainTask, INotesView>
    {
        private List<Note> m_lstCurrentNotes;
        private ItemType m_typContainerType;

        #region Public Properties
        /// <summary>
        /// Assigning a view first wires its three note events and then sets the caption and button
        /// texts.
        /// </summary>
        public override INotesView View
        {
            get { return base.View; }
            set
            {
                base.View = value;
                CreateEventHandlers();
                SetDefaultProperties();
            }
        }
        #endregion

        #region Private Methods
        private void CreateEventHandlers()
        {
            View.NoteAdded += NotesPresenter_NoteAdded;
            View.NoteChanged += NotesPresenter_NoteChanged;
            View.NoteDeleted += NotesPresenter_NoteDeleted;
        }

        private void SetDefaultProperties()
        {
            // Set default values for the view
            View.Title = UIResources.UIStringResources.Document_NotesCaption;
            View.ButtonAddText = UIResources.UIStringResources.Button_Add_Text;
            View.ButtonDeleteText = UIResources.UIStringResources.Button_Delete_Text;
            View.ButtonSaveText = UIResources.UIStringResources.Button_Save_Text;
            View.ButtonOKText = UIResources.UIStringResources.Button_OK_Text;
            View.ButtonCancelText = UIResources.UIStringResources.Button_Cancel_Text;
            View.ButtonApplyText = UIResources.UIStringResources.Button_Apply_Text;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// The target document comes from the QueryResultsDocumentView presenter, not from this
        /// presenter's own fields, so these handlers act on whatever document that presenter
        /// currently holds.
        /// </summary>
        private void NotesPresenter_NoteAdded(object sender, NoteEventArgs e)
        {
            // Only an exactly empty text is skipped; a text made only of spaces is still added as
            // a note.
            if (e.NewNoteText == string.Empty) return;

            IDocument currentDocument = ((QueryResultsDocumentPresenter)UITask.Navigator.GetPresenter(MainTask.QueryResultsDocumentView)).CurrentDocument;
            // The note object carried by the event is what gets added; NewNoteText is used here
            // only for the emptiness check.
            currentDocument.AddNote(e.Note);
            CurrentNotes = currentDocument.Notes;

            // Set notes in queryresults grid!
            ((MainPresenter)UITask.Navigator.GetPresenter(MainTask.MainView)).RefreshDocInQueryResult(currentDocument);
        }

        private void NotesPresenter_NoteChanged(object sender, NoteEventArgs e)
        {
            // Notes with an ID of zero or below are ignored, so only notes that already carry a
            // positive ID can be edited; the same rule guards deletion.
            if (e.Note.ID <= 0) return;

            IDocument currentDocument = ((QueryResultsDocumentPresenter)UITask.Navigator.GetPresenter(MainTask.QueryResultsDocumentView)).CurrentDocument;
            // The note stored in the document is located with the event note's FindPredicate and
            // given the new text, rather than editing the event's own Note object.
            currentDocument.Notes.Find(e.Note.FindPredicate).EditNote(e.NewNoteText);
            // Reassigning CurrentNotes pushes the document's current list to the view after each
            // edit.
            CurrentNotes = currentDocument.Notes;

            // Set notes in queryresults grid!
            ((MainPresenter)UITask.Navigator.GetPresenter(MainTask.MainView)).RefreshDocInQueryResult(currentDocument);
        }

        private void NotesPresenter_NoteDeleted(object sender, NoteEventArgs e)
        {
            if (e.Note.ID <= 0) return;

            IDocument currentDocument = ((QueryResultsDocumentPresenter)UITask.Navigator.GetPresenter(MainTask.QueryResultsDocumentView)).CurrentDocument;
            currentDocument.RemoveNote(e.Note);
            CurrentNotes = currentDocument.Notes;

            // Set notes in queryresults grid!
            ((MainPresenter)UITask.Navigator.GetPresenter(MainTask.MainView)).RefreshDocInQueryResult(currentDocument);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The setter forwards straight to the view, so View must be assigned before this is used.
        /// </summary>
        public List<Note> CurrentNotes
        {
            get { return m_lstCurrentNotes; }
            set
            {
                m_lstCurrentNotes = value;
                View.Notes = value;
            }
        }

        public ItemType ContainerType
        {
            get { return m_typContainerType; }
            set
            {
                m_typContainerType = value;
                View.ContainerType = value;
            }
        }
        #endregion
    }
}
