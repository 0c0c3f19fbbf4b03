/*
 * Carries the name, and optionally an identity string, of a document that could not be found
 * during import or export. It holds no other state.
 */
using System;

namespace Platform.Core.ImportExport
{
    public class MissingDocumentItemEventArgs : EventArgs
    {
        #region Constructor
        /// <summary>
        /// With this constructor DocumentIdentity is string.Empty rather than null, so handlers can
        /// read it without a null check. The two-argument constructor stores the identity as given,
        /// which may be null.
        /// </summary>
        public MissingDocumentItemEventArgs(string documentName)
        {
            DocumentName = documentName;
            DocumentIdentity = string.Empty;
        }

        public MissingDocumentItemEventArgs(string documentName, string documentIdentity)
        {
            DocumentName = documentName;
            DocumentIdentity = documentIdentity;
        }
        #endregion Constructor

        #region Variables
        private string documentName;
        private string documentIdentity;
        #endregion Variables

        #region Properties

        public string DocumentName
        {
            get { return documentName; }
            set { documentName = value; }
        }
        
        public string DocumentIdentity
        {
            get { return documentIdentity; }
            set { documentIdentity = value; }
        }
        #endregion Properties
    }
}
