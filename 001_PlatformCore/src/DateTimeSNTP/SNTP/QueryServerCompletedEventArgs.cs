/*
 * Reports the outcome of one time-server query to event handlers: the server data, error details,
 * whether the query succeeded and whether the local clock was changed. The constructor and every
 * setter are internal, so only code in the same assembly can create or fill it, and handlers only
 * read it.
 */
using System;

namespace Platform.Core.DateTimeSNTP.SNTP {
    public class QueryServerCompletedEventArgs : EventArgs {
        #region Fields (4) 

        private SNTPData m_sntpData;
        private ErrorData m_errorData;
        /// <summary>
        /// Both flags start false, so a result never filled in reads as failed and not updated.
        /// </summary>
        private bool m_localDateTimeUpdated;
        private bool m_success;

        #endregion Fields 

        #region Constructors (1) 

        internal QueryServerCompletedEventArgs()
            : base() {
            // Created up front so ErrorData is never null even when nothing failed, while Data
            // stays null until a reply is assigned.
            ErrorData = new ErrorData();
        }

        #endregion Constructors 

        #region Properties (4) 

        /// <summary>
        /// Holds the data sent from a time server.  This value may be null if an
        /// error occured while attempting to query a time server
        /// </summary>
        public SNTPData Data {
            get { return m_sntpData; }
            internal set { m_sntpData = value; }
        }


        /// <summary>
        /// Holds error data if an exception occurred while attempting to query
        /// a time server.  This property will not be null
        /// </summary>
        public ErrorData ErrorData {
            get { return m_errorData; }
            internal set { m_errorData = value; }
        }


        /// <summary>
        /// Specifies whether or not local date time was update
        /// </summary>
        public bool LocalDateTimeUpdated {
            get { return m_localDateTimeUpdated; }
            internal set { m_localDateTimeUpdated = value; }
        }


        /// <summary>
        /// Specifies whether or not the query attempt was successful
        /// </summary>
        public bool Succeeded {
            get { return m_success; }
            internal set { m_success = value; }
        }

        #endregion Properties 
    }
}
