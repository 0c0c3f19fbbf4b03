/*
 * Carries one document record from import or export text to typed values. The folder and naming
 * IDs become integers and the workflow flag becomes a bool. The title, security code and parent
 * workflow are kept as they arrive.
 */
using System;

namespace Platform.Core.ImportExport
{
    public class DocumentItemEventArgs : EventArgs
    {
        private string title;
        private string securityCode;
        private int autoFolderInfoID;
        private int itemNamingInfoID;
        private bool inWorkflow;
        private string parentWorkflow;

        /// <summary>
        /// Convert.ToInt32 throws on text that is not a number or is out of range. Null or empty
        /// IDs skip the call and stay 0.
        /// </summary>
        public DocumentItemEventArgs(string title, string securityCode, string autoFolderInfoID, string itemNamingInfoID, string inWorkflow, string parentWorkflow)
        {
            Title = title;
            SecurityCode = securityCode;
            if (!string.IsNullOrEmpty(autoFolderInfoID))
                AutoFolderInfoID = Convert.ToInt32(autoFolderInfoID);
            if (!string.IsNullOrEmpty(itemNamingInfoID))
                ItemNamingInfoID = Convert.ToInt32(itemNamingInfoID);
            // Only the exact text "1" sets the flag. Values such as "true", "0", " 1" or null
            // leave InWorkflow false.
            if (!string.IsNullOrEmpty(inWorkflow) && inWorkflow == "1")
                InWorkflow = true;
            ParentWorkflow = parentWorkflow;
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public string SecurityCode
        {
            get { return securityCode; }
            set { securityCode = value; }
        }

        public int AutoFolderInfoID
        {
            get { return autoFolderInfoID; }
            set { autoFolderInfoID = value; }
        }

        public int ItemNamingInfoID
        {
            get { return itemNamingInfoID; }
            set { itemNamingInfoID = value; }
        }

        public bool InWorkflow
        {
            get { return inWorkflow; }
            set { inWorkflow = value; }
        }

        public string ParentWorkflow
        {
            get { return parentWorkflow; }
            set { parentWorkflow = value; }
        }
    }
}
