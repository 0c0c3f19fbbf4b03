/*
 * Holds one note's data and keeps its local copy in step with the server. Each field carries a
 * DataColumn attribute naming a column, and the DataRow constructor hands the row to the inherited
 * SetObjectFields to fill them. All properties are read-only. After construction, only
 * AddToDocument, AddToWFItem, EditNote and Delete change the fields, and each first calls the
 * ClientSide singleton and then records the current user name and DateTime.Now. If that call
 * throws, the local fields keep their old values.
 */
using System;
using System.Data;
using Platform.Core.Client;

namespace Platform.Core.Objects
{
	/// <summary>
	/// This object represents notes that are attached to objects that are returned from the system.
	/// </summary>
    [Serializable]
    public class Note : PlatformCoreObject, INote
	{
		#region CLASS VARIABLES

		/// <summary>
		/// The Date fields hold DateTime.MinValue until a row supplies them or one of the methods
		/// below sets them.
		/// </summary>
		[DataColumn("DateCreated")]
		DateTime m_datDateCreated;

		[DataColumn("DateModified")]
		DateTime m_datDateModified;

		[DataColumn("DateDeleted")]
		DateTime m_datDateDeleted;

		/// <summary>
		/// EditNote and Delete act only when this is above 0, so a note whose ID stays 0 is never
		/// edited or removed on the server.
		/// </summary>
		[DataColumn("ID")]
		int m_intID = 0;

		[DataColumn("CreatedBy")]
		string m_strCreatedBy = string.Empty;

		[DataColumn("NoteText")]
		string m_strNoteText = string.Empty;

		[DataColumn("Deleted")]
		bool m_blnDeleted = false;

		[DataColumn("DeletedBy")]
		string m_strDeletedBy = string.Empty;

		[DataColumn("ModifiedBy")]
		string m_strModifiedBy = string.Empty;

		[DataColumn("Version")]
		readonly int m_intVersion = 0;

		#endregion CLASS VARIABLES

		#region CONSTRUCTORS

		/// <summary>
		/// Initializes a new instance of the <see cref="Note"/> class.
		/// </summary>
		public Note()
		{			
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Note"/> class.
		/// </summary>
		/// <param name="dRow">The d row.</param>
		public Note(DataRow dRow)
		{
			// No field is set in this constructor itself; every value comes from the row through
			// SetObjectFields.
			SetObjectFields(dRow);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Note"/> class.
		/// </summary>
		/// <param name="newNoteText">The new note text.</param>
		public Note(string newNoteText)
		{
			m_strNoteText = newNoteText;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Note"/> class.
		/// </summary>
		/// <param name="newNoteText">The new note text.</param>
		/// <param name="clone">The clone.</param>
		public Note(string newNoteText, INote clone)
		{
			// The clone's fields are copied first and the text is set afterwards, so newNoteText
			// always replaces the clone's text.
			CopyPrivateFields(clone);
			m_strNoteText = newNoteText;
		}

		#endregion CONSTRUCTORS

		#region PROPERTIES

		/// <summary>
		/// Gets the ID.
		/// </summary>
		/// <value></value>
		public int ID
		{
			get { return m_intID; }
		}

		/// <summary>
		/// Gets the name of the created by.
		/// </summary>
		/// <value></value>
		public string CreatedBy
		{
			get { return m_strCreatedBy; }
		}

		/// <summary>
		/// Gets the date created.
		/// </summary>
		/// <value></value>
		public DateTime DateCreated
		{
			get { return m_datDateCreated; }
		}

		/// <summary>
		/// Gets the note text.
		/// </summary>
		/// <value></value>
		public string NoteText
		{
			get { return m_strNoteText; }
		}

		/// <summary>
		/// Gets the version.
		/// </summary>
		/// <value></value>
		public int Version
		{
			get { return m_intVersion; }
		}

		/// <summary>
		/// Gets the date modified.
		/// </summary>
		/// <value></value>
		public DateTime DateModified
		{
			get { return m_datDateModified; }
		}

		/// <summary>
		/// Gets whether it's been deleted or not.
		/// </summary>
		/// <value></value>
		public bool Deleted
		{
			get { return m_blnDeleted; }
		}

		/// <summary>
		/// Gets the date deleted.
		/// </summary>
		/// <value></value>
		public DateTime DateDeleted
		{
			get { return m_datDateDeleted; }
		}

		/// <summary>
		/// Gets the name of the deleted by.
		/// </summary>
		/// <value></value>
		public string DeletedBy
		{
			get { return m_strDeletedBy; }
		}

		/// <summary>
		/// Gets the name of the modified by.
		/// </summary>
		/// <value></value>
		public string ModifiedBy
		{
			get { return m_strModifiedBy; }
		}
		#endregion PROPERTIES

		#region Functions

		/// <summary>
		/// Adds to document.
		/// </summary>
		/// <param name="docInfoID">The doc info ID.</param>
		public void AddToDocument(int docInfoID)
		{
			// Empty text skips the server call and leaves CreatedBy and DateCreated unchanged; a
			// null text is not equal to string.Empty, so it passes this check.
			if (NoteText != string.Empty)
			{
				ClientSide client = Singleton<ClientSide>.Instance();
				m_intID = client.AddNoteToDocument(client.ClientConnectionString, this, docInfoID, client.CurrentUserName);
				// The creator and time are set only after the server call returns, and the time
				// comes from this machine's clock.
				m_strCreatedBy = client.CurrentUserName;
				m_datDateCreated = DateTime.Now;
			}
		}

		/// <summary>
		/// Adds to WF item.
		/// </summary>
		/// <param name="wfItemID">The wf item ID.</param>
		public void AddToWFItem(int wfItemID)
		{
			if (NoteText != string.Empty)
			{
				ClientSide client = Singleton<ClientSide>.Instance();
				m_intID = client.AddNoteToWFItem(client.ClientConnectionString, this, wfItemID, client.CurrentUserName);
				m_strCreatedBy = client.CurrentUserName;
				m_datDateCreated = DateTime.Now;
			}
		}

		/// <summary>
		/// Edits the note.
		/// </summary>
		/// <param name="newText">The new text.</param>
		public void EditNote(string newText)
		{
			if (m_intID > 0)
			{
				ClientSide client = Singleton<ClientSide>.Instance();
				// A copy holding the current text is sent along with newText, so the server
				// receives both the old and the new wording; this object changes only after the
				// call succeeds.
				Note noteToModify = new Note(NoteText, this);
				client.ModifyNote(client.ClientConnectionString, noteToModify, newText, client.CurrentUserName);
				m_strNoteText = newText;
				m_strModifiedBy = client.CurrentUserName;
				m_datDateModified = DateTime.Now;
			}
		}

		/// <summary>
		/// Deletes this instance.
		/// </summary>
		public void Delete()
		{
			if (m_intID > 0)
			{
				ClientSide client = Singleton<ClientSide>.Instance();
				client.RemoveNote(client.ClientConnectionString, this, client.CurrentUserName);
				m_strDeletedBy = client.CurrentUserName;
				m_datDateDeleted = DateTime.Now;
				// The note is only marked deleted here; the object stays usable and keeps its
				// text.
				m_blnDeleted = true;
			}
		}

		/// <summary>
		/// Finds the predicate.
		/// </summary>
		/// <param name="currentObject">The current object.</param>
		/// <returns></returns>
		public bool FindPredicate(INote currentObject)
		{
			// Notes match on ID alone, which suits List.Find(note.FindPredicate); two notes that
			// both have ID 0 match each other.
			if (currentObject.ID == m_intID) return true;
			return false;
		}

		#endregion Functions
	}
}
