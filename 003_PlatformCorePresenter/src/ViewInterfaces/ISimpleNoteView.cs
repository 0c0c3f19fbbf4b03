namespace Platform.Core.Presenter.ViewInterfaces
{
    using System;

    public interface ISimpleNoteView
    {
        /// <summary>
        /// Sets the title.
        /// </summary>
        /// <value>The title.</value>
        string Title { set;}
        /// <summary>
        /// Sets the button close text.
        /// </summary>
        /// <value>The button close text.</value>
        string ButtonCloseText { set;}
        /// <summary>
        /// Sets the button delete text.
        /// </summary>
        /// <value>The button delete text.</value>
        string ButtonDeleteText { set;}

        /// <summary>
        /// Sets if the view is readonly
        /// </summary>
        /// <value><c>true</c> if [read only]; otherwise, <c>false</c>.</value>
        bool ReadOnly { set;}
        /// <summary>
        /// Gets or sets the note text.
        /// </summary>
        /// <value>The note text.</value>
        string NoteText { get; set;}
        /// <summary>
        /// Occurs when [save note].
        /// </summary>
        event EventHandler SaveNote;
        /// <summary>
        /// Occurs when [delete note].
        /// </summary>
        event EventHandler DeleteNote;
    }
}
