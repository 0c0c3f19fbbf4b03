/*
 * Carries the outcome of one read from a named external data source: either the retrieved
 * CustomDataEX records or an error message, together with the elapsed time. The constructor used
 * decides ErrorOccured. All fields are readonly, so the result cannot change once it has been
 * raised.
 */
using System;
using System.Collections.Generic;

namespace Platform.Core.Objects
{
    /// <summary>
    /// Provides the result of reading data from an external data source.
    /// </summary>
    public class ExternalDataEventArgs : EventArgs
    {
        #region Fields
        private readonly List<CustomDataEX> m_lstExternalData;
        private readonly string m_DataSourceName;
        private readonly TimeSpan m_spanElapsedTime;
        private readonly bool m_ErrorOccured;
        private readonly string m_ErrorMessage;
        #endregion

        #region Constructors
        /// <summary>
        /// This is the success case. The list is stored as passed, not copied, so
        /// RetrievedExternalData returns that same instance.
        /// </summary>
        public ExternalDataEventArgs(List<CustomDataEX> retrievedData, string dataSourceName, TimeSpan elapsedTime)
        {
            m_lstExternalData = retrievedData;
            m_DataSourceName = dataSourceName;
            m_ErrorMessage = string.Empty;
            m_ErrorOccured = false;
            m_spanElapsedTime = elapsedTime;
        }

        public ExternalDataEventArgs(string errorMessage, string dataSourceName, TimeSpan elapsedTime)
        {
            m_ErrorMessage = errorMessage;
            m_DataSourceName = dataSourceName;
            m_spanElapsedTime = elapsedTime;
            // An empty list rather than null lets handlers iterate the data without first checking
            // ErrorOccured.
            m_lstExternalData = new List<CustomDataEX>();
            m_ErrorOccured = true;
        }
        #endregion

        #region Properties 
        public bool ErrorOccured
        {
            get { return m_ErrorOccured; }
        }

        public TimeSpan ElapsedTime
        {
            get { return m_spanElapsedTime; }
        }

        public string DataSourceName
        {
            get { return m_DataSourceName; }
        }

        public string ErrorMessage
        {
            get { return m_ErrorMessage; }
        }

        public List<CustomDataEX> RetrievedExternalData
        {
            get { return m_lstExternalData; }
        }
        #endregion
    }
}
