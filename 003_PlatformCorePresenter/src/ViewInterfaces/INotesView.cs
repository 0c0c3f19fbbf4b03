namespace Platform.Core.Presenter.ViewInterfaces
{
    using System;
    using System.Collections.Generic;
    using Platform.Core.Objects;

    /// <summary>
    /// Notes view interface
    /// </summary>
    public interface INotesView : IButtonTexts
    {
        #region Properties
        /// <summary>
        /// Sets the notes.
        /// </summary>
        /// <value>The notes.</value>
        List<Note> Notes { set;}

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        string Title { set;}

        /// <summary>
        /// Sets a value indicating whether [control enabled].
        /// </summary>
        /// <value><c>true</c> if [control enabled]; otherwise, <c>false</c>.</value>
        bool ControlEnabled { set; }

        /// <summary>
        /// Gets or sets the type of the container.
        /// </summary>
        /// <value>The type of the container.</value>
        ItemType ContainerType { set;}
        #endregion

        #region Events

        /// <summary>
        /// Occurs when [note added].
        /// </summary>
        event EventHandler<NoteEventArgs> NoteAdded;
        /// <summary>
        /// Occurs when [note deleted].
        /// </summary>
        event EventHandler<NoteEventArgs> NoteDeleted;
        /// <summary>
        /// Occurs when [note changed].
        /// </summary>
        event EventHandler<NoteEventArgs> NoteChanged;
        #endregion
    }
}
