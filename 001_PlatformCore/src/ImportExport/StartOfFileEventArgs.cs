/*
 * Carries the header of an import file as it is written: the customer, the file version and the
 * creation date text.
 */
using System;

namespace Platform.Core.ImportExport
{
    public class StartOfFileEventArgs : EventArgs
    {
        private readonly string m_strCustomer;
        private readonly string m_strVersion;
        private readonly string m_strDateCreated;

        public StartOfFileEventArgs(string customer, string version, string dateCreated)
        {
            m_strCustomer = customer;
            m_strVersion = version;
            m_strDateCreated = dateCreated;
        }

        public string Customer
        {
            get { return m_strCustomer; }
        }

        public string Version
        {
            get { return m_strVersion; }
        }

        public string DateCreated
        {
            get { return m_strDateCreated; }
        }
    }
}
