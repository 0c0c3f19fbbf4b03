/*
 * Defines a Windows Workflow Foundation local service: [ExternalDataExchange] lets workflows wait
 * on these events through event activities, while host code calls the methods.
 */
using System;
using Platform.Core.Objects;
using System.Workflow.Activities;

namespace Platform.Core.Server.WorkFlow
{
    [ExternalDataExchange()]
    public interface IWorkFlowLocalService
    {
        /// <summary>
        /// There are six events, all carrying WFItemEventArgs, one for each lifecycle step named in
        /// the methods below.
        /// </summary>
        event EventHandler<WFItemEventArgs> WFItemSubmitted;
        event EventHandler<WFItemEventArgs> WFItemCheckedOut;
        event EventHandler<WFItemEventArgs> WFItemCheckedIn;
        event EventHandler<WFItemEventArgs> WFItemCompleted;
        event EventHandler<WFItemEventArgs> WFItemStatusChanged;
        event EventHandler<WFItemEventArgs> WFItemRemoved;

        /// <summary>
        /// Each lifecycle method names the workflow instance by Guid and the item by int ID, and
        /// ChangeStatusWFitem also takes the new WFItemStatus.
        /// </summary>
        void SubmitWFitem(string connectionString, Guid workflowInstanceID, int wfItemID, string userName);
        void RemoveWFitem(string connectionString, Guid workflowInstanceID, int wfItemID, string userName);
        void CheckOutWFitem(string connectionString, Guid workflowInstanceID, int wfItemID, string userName);
        void CheckInWFitem(string connectionString,Guid workflowInstanceID, int wfItemID, string userName);
        void CompleteWFitem(string connectionString, Guid workflowInstanceID, int wfItemID, string userName);
        void ChangeStatusWFitem(string connectionString, Guid workflowInstanceID, int wfItemID, WFItemStatus itemStatus, string userName);

        /// <summary>
        /// These two methods take only the item ID and the user name, with no connection string or
        /// instance Guid.
        /// </summary>
        void OnWFItemRemoved(int wfitemID, string userName);
        void OnWFItemStatusChanged(int wfItemID, string userName);
    }
}
