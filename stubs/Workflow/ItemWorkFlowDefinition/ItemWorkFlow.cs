// Stands in for the outside workflow definition that ServerSide starts for each workflow item
// (appSettings WorkFlowDefinitionAssembly / WorkFlowDefinitionTypeName): it receives the six events of
// IWorkFlowLocalService for its instance and writes each step to the database through ServerSide.
using System;
using System.Workflow.Activities;
using System.Workflow.ComponentModel;
using Platform.Core;
using Platform.Core.Objects;
using Platform.Core.Server;
using Platform.Core.Server.WorkFlow;
using ExternalDataEventArgs = System.Workflow.Activities.ExternalDataEventArgs;

namespace ItemWorkFlowDefinition
{
    /// <summary> The workflow of one workflow item </summary>
    public class ItemWorkFlow : CompositeActivity
    {
        public ItemWorkFlow()
        {
            AddHandler("WFItemSubmitted", OnWFItemSubmitted);
            AddHandler("WFItemCheckedOut", OnWFItemCheckedOut);
            AddHandler("WFItemCheckedIn", OnWFItemCheckedIn);
            AddHandler("WFItemStatusChanged", OnWFItemStatusChanged);
            AddHandler("WFItemCompleted", OnWFItemCompleted);
            AddHandler("WFItemRemoved", OnWFItemRemoved);
        }

        #region properties set from the start parameters

        public string ConnectionString { get; set; }

        public int WFItemID { get; set; }

        /// <summary> The status the item starts with, then the last status the workflow gave it </summary>
        public WFItemStatus WFItemStatus { get; set; }

        /// <summary> The user of the last event </summary>
        public string Username { get; set; }

        #endregion

        #region event handlers

        private void AddHandler(string eventName, EventHandler<ExternalDataEventArgs> handler)
        {
            HandleExternalEventActivity activity = new HandleExternalEventActivity();
            activity.InterfaceType = typeof(IWorkFlowLocalService);
            activity.EventName = eventName;
            activity.Invoked += handler;
            Activities.Add(activity);
        }

        private WFItemEventArgs Receive(ExternalDataEventArgs e, WFItemStatus newStatus)
        {
            WFItemEventArgs args = (WFItemEventArgs)e;
            Username = args.UserName;
            WFItemStatus = newStatus;
            return args;
        }

        private void OnWFItemSubmitted(object sender, ExternalDataEventArgs e)
        {
            WFItemEventArgs args = Receive(e, WFItemStatus);
            Singleton<ServerSide>.Instance().StartWFItem(args.ConnectionString, args.WFItemID, WFItemStatus, args.UserName);
        }

        private void OnWFItemCheckedOut(object sender, ExternalDataEventArgs e)
        {
            WFItemEventArgs args = Receive(e, WFItemStatus);
            Singleton<ServerSide>.Instance().CheckOutWFItem(args.ConnectionString, args.WFItemID, args.UserName);
        }

        private void OnWFItemCheckedIn(object sender, ExternalDataEventArgs e)
        {
            WFItemEventArgs args = Receive(e, WFItemStatus);
            Singleton<ServerSide>.Instance().CheckInWFItem(args.ConnectionString, args.WFItemID);
        }

        /// <summary> A change to Completed completes the item </summary>
        private void OnWFItemStatusChanged(object sender, ExternalDataEventArgs e)
        {
            WFItemEventArgs args = Receive(e, ((WFItemEventArgs)e).ItemStatus);
            if (args.ItemStatus == WFItemStatus.Completed)
                Singleton<ServerSide>.Instance().WFItemComplete(args.ConnectionString, args.WFItemID, args.UserName);
            else
                Singleton<ServerSide>.Instance().ChangeWFItemStatus(args.ConnectionString, args.WFItemID, args.ItemStatus, args.UserName);
        }

        private void OnWFItemCompleted(object sender, ExternalDataEventArgs e)
        {
            WFItemEventArgs args = Receive(e, WFItemStatus.Completed);
            Singleton<ServerSide>.Instance().WFItemComplete(args.ConnectionString, args.WFItemID, args.UserName);
        }

        /// <summary> A removed item leaves the workflow with the status the event carries (Completed) </summary>
        private void OnWFItemRemoved(object sender, ExternalDataEventArgs e)
        {
            WFItemEventArgs args = Receive(e, ((WFItemEventArgs)e).ItemStatus);
            Singleton<ServerSide>.Instance().ChangeWFItemStatus(args.ConnectionString, args.WFItemID, args.ItemStatus, args.UserName);
        }

        #endregion
    }
}
