using System;

namespace Platform.Core.Objects
{
	#region Event Args

    /// <summary>
	/// Event Argument for Note edit actions
	/// </summary>
	public class NoteEventArgs : EventArgs
	{
        /// <summary>
        /// The original Note
        /// </summary>
        private readonly Note m_notNote;

	    /// <summary>
	    /// The updated text for the note
	    /// </summary>
	    private readonly String m_strNewNoteText;

	    /// <summary>
	    /// The ItemType of the given Note's container in the database
	    /// </summary>
	    private readonly ItemType m_typContainerType;

	    /// <summary>
	    /// Constructs a new NoteEventArgs with the given Note
	    /// </summary>
	    /// <param name="note"></param>
        public NoteEventArgs(Note note)
        {
            m_notNote = note;
            m_strNewNoteText = note.NoteText;
        }

	    /// <summary>
	    /// Constructs a new NoteEventArgs with the given Note, text that will replace the original Note's text
	    /// and the ItemType of the given Note's container as defined in the database
	    /// </summary>
	    /// <param name="note"></param>
	    /// <param name="newNoteText"></param>
	    /// <param name="containerItemType"></param>
	    public NoteEventArgs(Note note, String newNoteText, ItemType containerItemType)
	    {
	        m_notNote = note;
            m_strNewNoteText = newNoteText;
	        m_typContainerType = containerItemType;
	    }

	    /// <summary>
        /// Enumerated type of the given Note's container as defined in the database
        /// </summary>
        public ItemType ContainerType
        {
            get { return m_typContainerType; }
        }
		/// <summary>
		/// The given Note
		/// </summary>
		public Note Note
		{
			get { return m_notNote; }
		}
        
		/// <summary>
        /// Text that should replace the given note's NoteText property
		/// </summary>
		public String NewNoteText
		{
			get { return m_strNewNoteText; }
		}
	}

	#endregion 
}
