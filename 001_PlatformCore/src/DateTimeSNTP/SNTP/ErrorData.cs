/*
 * Error details of a failed time-server query (see QueryServerCompletedEventArgs.ErrorData).
 */
using System;

namespace Platform.Core.DateTimeSNTP.SNTP
{
    public class ErrorData
    {
        /// <summary>
        /// The exception that stopped the query or the clock update; null when nothing failed.
        /// </summary>
        public Exception Exception { get; internal set; }
    }
}
