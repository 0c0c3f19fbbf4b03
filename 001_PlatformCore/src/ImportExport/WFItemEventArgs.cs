/*
 * Carries one workflow item read during import or export from text fields to typed values for
 * event handlers. Group, item type and status become integers, the two usernames are kept as text,
 * and the submission and due dates become DateTime values through DateTimeConverter.Parse. The two
 * constructors handle bad numbers differently: the short one throws on text that is not a number,
 * while the long one leaves such values at 0. Every property has a public setter, so a handler can
 * change a value after the object is built.
 */
using System;
using Platform.Core.Converters;

namespace Platform.Core.ImportExport
{
    public class WFItemEventArgs : EventArgs
    {
        private string title;
        private int groupID;
        private int itemTypeID;
        private int itemStatus;
        private string currentUsername;
        private string previousUsername;
        private DateTime submissionDate;
        private DateTime dueDate;

        /// <summary>
        /// Convert.ToInt32 throws FormatException on text that is not a number and
        /// OverflowException on numbers outside the int range. Null or empty text skips the call,
        /// so GroupID or ItemTypeID stays 0.
        /// </summary>
        public WFItemEventArgs(string title, string groupID, string itemTypeID)
        {
            Title = title;
            if (!string.IsNullOrEmpty(groupID))
                GroupID = Convert.ToInt32(groupID);
            if (!string.IsNullOrEmpty(itemTypeID))
                ItemTypeID = Convert.ToInt32(itemTypeID);
        }

        /// <summary>
        /// int.TryParse never throws, and a value that fails to parse leaves the property at 0. For
        /// example, groupID "7" gives GroupID 7, and "x" or null gives 0.
        /// </summary>
        public WFItemEventArgs(string title, string groupID, string itemTypeID, string itemStatus, string currentUsername, string previousUsername, string submissionDate, string dueDate)
        {
            Title = title;
            int number;
            if (int.TryParse(groupID, out number)) GroupID = number;
            if (int.TryParse(itemTypeID, out number)) ItemTypeID = number;
            if (int.TryParse(itemStatus, out number)) ItemStatus = number;
            CurrentUsername = currentUsername;
            PreviousUsername = previousUsername;
            DateTime date;
            // The result of Parse is not checked, so whatever it writes into date is stored. The
            // same local is then filled again for the due date, so each parse must finish before
            // the next one begins.
            DateTimeConverter.Parse(submissionDate, out date);
            SubmissionDate = date;
            DateTimeConverter.Parse(dueDate, out date);
            DueDate = date;
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public int GroupID
        {
            get { return groupID; }
            set { groupID = value; }
        }

        public int ItemTypeID
        {
            get { return itemTypeID; }
            set { itemTypeID = value; }
        }

        public int ItemStatus
        {
            get { return itemStatus; }
            set { itemStatus = value; }
        }

        public string CurrentUsername
        {
            get { return currentUsername; }
            set { currentUsername = value; }
        }

        public string PreviousUsername
        {
            get { return previousUsername; }
            set { previousUsername = value; }
        }

        public DateTime SubmissionDate
        {
            get { return submissionDate; }
            set { submissionDate = value; }
        }

        public DateTime DueDate
        {
            get { return dueDate; }
            set { dueDate = value; }
        }
    }
}
