/*
 * Adds, edits and deletes notes on the workflow item held by the presenter registered as
 * "QueryResultsWFItemView". After each change the item's notes are pushed back through
 * CurrentNotes and the main presenter refreshes that item in the query results. Assigning View
 * subscribes to the three note events and then sets captions. CurrentNotes and ContainerType write
 * straight through to the view, so View must be assigned before either is set.
 */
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
    /// Presenter for a Workflow Item Notes view.
    /// </summary>
    public class WFItemNotesPresenter : PresenterBase<MainTask, INotesView>
    {
        #region Fields

        /// <summary>
        /// Last note list pushed to the view, replaced after every add, edit or delete.
        /// </summary>
        private List<Note> m_lstCurrentNotes;
        private ItemType m_typContainerType;

        #endregion


        #region Properties

        /// <summary>
        /// Get or set the current view.
        /// </summary>
        public override INotesView View
        {
            get
            {
                return base.View;
            }
            set
            {
                base.View = value;
                // Handlers are subscribed before captions are set; both need the base view stored
                // first.
                this.CreateEventHandlers();
                this.SetDefaultProperties();
            }
        }


        /// <summary>
        /// Wire up event handlers.
        /// </summary>
        private void CreateEventHandlers()
        {
            this.View.NoteAdded += new EventHandler<NoteEventArgs>( NotesPresenter_NoteAdded );
            this.View.NoteChanged += new EventHandler<NoteEventArgs>( NotesPresenter_NoteChanged );
            this.View.NoteDeleted += new EventHandler<NoteEventArgs>( NotesPresenter_NoteDeleted );
        }


        /// <summary>
        /// Set default view properties.
        /// </summary>
        private void SetDefaultProperties()
        {
            this.View.Title = UIStringResources.WFItem_NotesCaption;
            this.View.ButtonAddText = UIStringResources.Button_Add_Text;
            this.View.ButtonDeleteText = UIStringResources.Button_Delete_Text;
            this.View.ButtonSaveText = UIStringResources.Button_Save_Text;
            this.View.ButtonOKText = UIStringResources.Button_OK_Text;
            this.View.ButtonCancelText = UIStringResources.Button_Cancel_Text;
            this.View.ButtonApplyText = UIStringResources.Button_Apply_Text;
        }


        /// <summary>
        /// Get or set the current Workflow Item Notes.
        /// </summary>
        public List<Note> CurrentNotes
        {
            get
            {
                return this.m_lstCurrentNotes;
            }
            set
            {
                this.m_lstCurrentNotes = value;
                // Writes through to the view, so the view always shows the list last assigned
                // here.
                this.View.Notes = value;
            }
        }


        /// <summary>
        /// Get or set the type of Workflow Item Container.
        /// </summary>
        public ItemType ContainerType
        {
            get
            {
                return this.m_typContainerType;
            }
            set
            {
                this.m_typContainerType = value;
                this.View.ContainerType = value;
            }
        }

        #endregion


        #region Event Handlers

        /// <summary>
        /// Add a new note.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NotesPresenter_NoteAdded( object sender, NoteEventArgs e )
        {
            // An empty text cancels the add; the text is checked but the note object carried by
            // the event is what gets added.
            if ( e.NewNoteText != string.Empty )
            {
                // The workflow item comes from the other presenter, not from this one; the cast
                // assumes that view name maps to a QueryResultsWFItemPresenter.
                IWFItem wfi = ( (QueryResultsWFItemPresenter)this.UITask.Navigator.GetPresenter( "QueryResultsWFItemView" ) ).CurrentWFItem;
                wfi.AddNote( e.Note );
                // The list is re-read from the item so the view reflects the item's state after
                // the change.
                this.CurrentNotes = wfi.Notes;
                ( (MainPresenter)this.UITask.Navigator.GetPresenter( "MainView" ) ).RefreshWFItemInQueryResults( wfi );
            }
        }


        /// <summary>
        /// Change an existing note.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NotesPresenter_NoteChanged( object sender, NoteEventArgs e )
        {
            // Notes with an ID of 0 or less are ignored.
            if ( e.Note.ID > 0 )
            {
                IWFItem wfi = ( (QueryResultsWFItemPresenter)this.UITask.Navigator.GetPresenter( "QueryResultsWFItemView" ) ).CurrentWFItem;
                // The note is located with the predicate supplied by the event note; if nothing
                // matches, currentNote is null and the next line throws.
                INote currentNote = wfi.Notes.Find( e.Note.FindPredicate );
                currentNote.EditNote( e.NewNoteText );
                this.CurrentNotes = wfi.Notes;
                ( (MainPresenter)this.UITask.Navigator.GetPresenter( "MainView" ) ).RefreshWFItemInQueryResults( wfi );
            }
        }


        /// <summary>
        /// Remove an existing note.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NotesPresenter_NoteDeleted( object sender, NoteEventArgs e )
        {
            // Same rule as editing: only notes with a positive ID are removed.
            if ( e.Note.ID > 0 )
            {
                IWFItem wfi = ( (QueryResultsWFItemPresenter)this.UITask.Navigator.GetPresenter( "QueryResultsWFItemView" ) ).CurrentWFItem;
                wfi.RemoveNote( e.Note );
                this.CurrentNotes = wfi.Notes;
                ( (MainPresenter)this.UITask.Navigator.GetPresenter( "MainView" ) ).RefreshWFItemInQueryResults( wfi );
            }
        }
        #endregion
    }
}
