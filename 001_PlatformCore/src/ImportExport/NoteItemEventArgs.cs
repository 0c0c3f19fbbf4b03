/*
 * Carries one note entry with its text, author, ItemType value and creation date. It has the same
 * shape and date handling as the history event data, so any change to date parsing should be made
 * in both.
 */
using System;
using Platform.Core.Converters;

namespace Platform.Core.ImportExport
{
    public class NoteItemEventArgs : EventArgs
    {
        #region Variables
        private string text;
        private DateTime dateCreated;
        private string username;
        private ItemType itemType;
        #endregion Variables

        /// <summary>
        /// Text, username and item type are stored as given, and may be null. The creation date is
        /// whatever DateTimeConverter.Parse writes to its out value, because its result is not
        /// checked.
        /// </summary>
        public NoteItemEventArgs(string dateCreated, ItemType itemType, string userName, string text)
        {
            Text = text;
            Username = userName;
            CurrentItemType = itemType;
            DateTime date;
            DateTimeConverter.Parse(dateCreated, out date);
            this.dateCreated = date;
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public DateTime DateCreated
        {
            get { return dateCreated; }
            set { dateCreated = value; }
        }

        public string Username
        {
            get { return username; }
            set { username = value; }
        }

        public ItemType CurrentItemType
        {
            get { return itemType; }
            set { itemType = value; }
        }
    }
}
