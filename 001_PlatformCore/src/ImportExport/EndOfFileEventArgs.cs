/*
 * Carries the totals of a finished read of an import file: when reading started and ended, and how
 * many documents, workflow items and workflow documents it held.
 */
using System;

namespace Platform.Core.ImportExport
{
    public class EndOfFileEventArgs : EventArgs
    {
        private readonly DateTime m_datStart;
        private readonly DateTime m_datEnd;
        private readonly int m_intDocumentItems;
        private readonly int m_intWFItems;
        private readonly int m_intWFDocumentItems;

        public EndOfFileEventArgs(DateTime start, DateTime end, int documentItems, int wfItems, int wfDocumentItems)
        {
            m_datStart = start;
            m_datEnd = end;
            m_intDocumentItems = documentItems;
            m_intWFItems = wfItems;
            m_intWFDocumentItems = wfDocumentItems;
        }

        public DateTime Start
        {
            get { return m_datStart; }
        }

        public DateTime End
        {
            get { return m_datEnd; }
        }

        public int DocumentItems
        {
            get { return m_intDocumentItems; }
        }

        public int WFItems
        {
            get { return m_intWFItems; }
        }

        public int WFDocumentItems
        {
            get { return m_intWFDocumentItems; }
        }
    }
}
