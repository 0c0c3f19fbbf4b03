/*
 * One line of the workflow runtime's log: what happened and when.
 */
using System;

namespace Platform.Core.Server.WorkFlowRuntime
{
    /// <summary>
    /// Carries one MessageEvent line from WorkflowRuntimeManager.RaiseMessage; both values are
    /// fixed at construction.
    /// </summary>
    public class WorkflowLogEventArgs : EventArgs
    {
        private readonly string m_strMessage;
        private readonly DateTime m_datMessageDate;

        public WorkflowLogEventArgs(string message, DateTime messageDate)
        {
            m_strMessage = message;
            // The date is stored as given, not stamped here; RaiseMessage passes DateTime.Now, so
            // it is local time.
            m_datMessageDate = messageDate;
        }

        public string Message
        {
            get { return m_strMessage; }
        }

        public DateTime MessageDate
        {
            get { return m_datMessageDate; }
        }
    }
}
