/*
 * Carries one history entry: its text, the user who made it, an ItemType value and its creation
 * date. The date arrives as text and is turned into a DateTime by DateTimeConverter.Parse when the
 * object is built.
 */
using System;
using Platform.Core.Converters;

namespace Platform.Core.ImportExport
{
    public class HistoryItemEventArgs : EventArgs
    {
        #region Variables
        private string text;
        private DateTime dateCreated;
        private string username;
        private ItemType itemType;
        #endregion Variables

        /// <summary>
        /// The date goes straight into the field rather than through the property, which has the
        /// same effect because the setter only assigns. The result of Parse is not checked, so
        /// whatever it leaves in date is stored.
        /// </summary>
        public HistoryItemEventArgs(string dateCreated, ItemType itemType, string userName, string text)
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
