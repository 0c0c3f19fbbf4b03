/*
 * Carries a finished query's result, how long it ran and the terms it ran with.
 */
using System;

namespace Platform.Core.Objects
{
    /// <summary>
    /// Three settable slots with no checks: a new instance has a null result, null terms and a zero
    /// query time until the code raising the event fills them. The terms are the
    /// QueryParameterCollection itself, so a handler also sees its item kinds and its AND or OR
    /// combining.
    /// </summary>
    public class QueryEventArgs : EventArgs
    {
        #region member variables
        private IQueryResult m_objResult;
        private TimeSpan m_tsQueryTime;
        private QueryParameterCollection m_collQueryParameters;
        #endregion

        #region Properties
        public IQueryResult Result
        {
            get { return m_objResult; }
            set { m_objResult = value; }
        }

        public TimeSpan QueryTime
        {
            get { return m_tsQueryTime; }
            set { m_tsQueryTime = value; }
        }

        public QueryParameterCollection QueryParameters
        {
            get { return m_collQueryParameters; }
            set { m_collQueryParameters = value; }
        }
        #endregion
    }
}
