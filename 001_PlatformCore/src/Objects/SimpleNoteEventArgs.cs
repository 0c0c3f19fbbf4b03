/*
 * Event data carrying a note's text and the object that raised it, both settable after
 * construction.
 */
using System;

namespace Platform.Core.Objects
{
	public class SimpleNoteEventArgs : EventArgs
	{
		private object m_objSender;
		private string m_strNoteText;
		public SimpleNoteEventArgs()
		{
		}
		public SimpleNoteEventArgs(object Sender, string NoteText)
		{
			this.Sender = Sender;
			this.NoteText = NoteText;
		}
		public object Sender
		{
			get{return m_objSender;}
			set{m_objSender = value;}
		}
		public string NoteText
		{
			get{return m_strNoteText;}
			set{m_strNoteText = value;}
		}
	}
}
