/*
 * Turns calls from the workflow side into events for subscribers. Each public method packs the
 * connection string, workflow instance ID, item ID, user name and the current local time into a
 * WFItemEventArgs and passes it to a private raiser for the matching event. Submit and remove set
 * a fixed status, status change passes on the caller's status, and check-out, check-in and
 * complete leave the status out. The calls are independent of each other: apart from the
 * subscriber lists and the runtime reference, no state is shared between them.
 */
using System;
using System.Workflow.Runtime;
using System.Workflow.Runtime.Hosting;
using System.Workflow.Activities;
using Platform.Core.Objects;

namespace Platform.Core.Server.WorkFlow
{
    /// <summary>
    /// The workflow runtime at the server will trigger events to this class
    /// to indicate what was happening for the workflow items.
    /// </summary>
    public class WorkFlowLocalService : IWorkFlowLocalService
    { 
        /// <summary>
        /// Stores the runtime reference passed in by the host and does nothing else, so events can
        /// be subscribed as soon as the object exists.
        /// </summary>
        public WorkFlowLocalService(WorkflowRuntime workflowRuntime)
        {
            m_objWFRuntime = workflowRuntime;
        }

        #region IWorkFlowLocalService Members

        /// <summary>
        /// All six events are raised with a null sender. The args identify the item by its workflow
        /// instance and item ID.
        /// </summary>
        public event EventHandler<WFItemEventArgs> WFItemSubmitted;

        public event EventHandler<WFItemEventArgs> WFItemCheckedOut;

        public event EventHandler<WFItemEventArgs> WFItemCheckedIn;

        public event EventHandler<WFItemEventArgs> WFItemCompleted;

        public event EventHandler<WFItemEventArgs> WFItemStatusChanged;

        public event EventHandler<WFItemEventArgs> WFItemRemoved;

        public void SubmitWFitem(string connectionString, Guid workflowInstanceID, int wfItemID, string userName)
        {
            // The timestamp is the local time at the moment this method runs, and the status is
            // fixed at New.
            WFItemEventArgs objWFItemEventArgs = new WFItemEventArgs(connectionString, workflowInstanceID, wfItemID, WFItemStatus.New, DateTime.Now, userName);
            RaiseWFItemSubmitted(objWFItemEventArgs);
        }

        public void RemoveWFitem(string connectionString, Guid workflowInstanceID, int wfItemID, string userName)
        {
            // A removal is reported with status Completed. Listeners tell it apart from other
            // events because it arrives on WFItemRemoved.
            WFItemEventArgs objWFItemEventArgs = new WFItemEventArgs(connectionString, workflowInstanceID, wfItemID, WFItemStatus.Completed, DateTime.Now, userName);
            RaiseWFItemRemoved(objWFItemEventArgs);
        }

        public void CheckOutWFitem(string connectionString, Guid workflowInstanceID, int wfItemID, string userName)
        {
            // This args constructor takes no status, as in check-in and complete.
            WFItemEventArgs objWFItemEventArgs = new WFItemEventArgs(connectionString, workflowInstanceID, wfItemID, DateTime.Now, userName);
            RaiseWFItemCheckedOut(objWFItemEventArgs);
        }

        public void CheckInWFitem(string connectionString, Guid workflowInstanceID, int wfItemID, string userName)
        {
            WFItemEventArgs objWFItemEventArgs = new WFItemEventArgs(connectionString, workflowInstanceID, wfItemID, DateTime.Now, userName);
            RaiseWFItemCheckedIn(objWFItemEventArgs);
        }

        public void CompleteWFitem(string connectionString, Guid workflowInstanceID, int wfItemID, string userName)
        {
            WFItemEventArgs objWFItemEventArgs = new WFItemEventArgs(connectionString, workflowInstanceID, wfItemID, DateTime.Now, userName);
            RaiseWFItemCompleted(objWFItemEventArgs);
        }

        public void ChangeStatusWFitem(string connectionString, Guid workflowInstanceID, int wfItemID, Objects.WFItemStatus itemStatus, string userName)
        {

            // This is the only method where the status comes from the caller, and it is passed on
            // unchanged.
            WFItemEventArgs objWFItemEventArgs = new WFItemEventArgs(connectionString, workflowInstanceID, wfItemID, itemStatus, DateTime.Now, userName);
            RaiseWFItemStatusChanged(objWFItemEventArgs);
        }

        #endregion


        #region Event raising

        /// <summary>
        /// Takes an object and casts it back with as. Every caller passes a WFItemEventArgs, so
        /// objArgs is never null here.
        /// </summary>
        private void RaiseWFItemSubmitted(object o)
        {
            // An exception from any handler is caught and dropped. The calling workflow never sees
            // it, and handlers after it in the invocation list do not run.
            try
            {
                // A null event field means there are no subscribers, and invoking it would throw.
                if (WFItemSubmitted != null)
                {
                    WFItemEventArgs objArgs = o as WFItemEventArgs;
                    WFItemSubmitted(null, objArgs);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// The raisers below repeat the same null check, null sender and caught exceptions, each
        /// for its own event.
        /// </summary>
        private void RaiseWFItemRemoved(object o)
        {
            try
            {
                if (WFItemRemoved != null)
                {
                    WFItemEventArgs objArgs = o as WFItemEventArgs;
                    WFItemRemoved(null, objArgs);
                }
            }
            catch
            {

            }
        }

        private void RaiseWFItemCheckedOut(object o)
        {
            try
            {
                if (WFItemCheckedOut != null)
                {
                    WFItemEventArgs objArgs = o as WFItemEventArgs;
                    WFItemCheckedOut(null, objArgs);
                }
            }
            catch
            {

            }
        }

        private void RaiseWFItemCheckedIn(object o)
        {
            try
            {
                if (WFItemCheckedIn != null)
                {
                    WFItemEventArgs objArgs = o as WFItemEventArgs;
                    WFItemCheckedIn(null, objArgs);
                }
            }
            catch
            {

            }
        }

        private void RaiseWFItemCompleted(object o)
        {
            try
            {
                if (WFItemCompleted != null)
                {
                    WFItemEventArgs objArgs = o as WFItemEventArgs;
                    WFItemCompleted(null, objArgs);
                }
            }
            catch
            {

            }
        }

        private void RaiseWFItemStatusChanged(object o)
        {
            try
            {
                if (WFItemStatusChanged != null)
                {
                    WFItemEventArgs objArgs = o as WFItemEventArgs;
                    WFItemStatusChanged(null, objArgs);
                }
            }
            catch
            {

            }
        }


        #endregion

        public void OnWFItemStatusChanged(int wfItemID, string userName)
        {
        }

        public void OnWFItemRemoved(int wfitemID, string userName)
        {
        }

        #region member variables

        /// <summary>
        /// Assigned once in the constructor.
        /// </summary>
        WorkflowRuntime m_objWFRuntime;

        #endregion
    }
}
