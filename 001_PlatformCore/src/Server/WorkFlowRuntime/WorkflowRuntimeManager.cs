/*
 * Owns the server's workflow runtime as an extension of the WCF service host, so that ServerSide
 * finds it through OperationContext.Current.Host.Extensions. The runtime carries an
 * ExternalDataExchangeService for the local service of ServerSide. The manager starts one workflow
 * instance per workflow item, keeps it under its instance id until it is cleared, and reports what
 * it does through MessageEvent.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Workflow.Activities;
using System.Workflow.Runtime;

namespace Platform.Core.Server.WorkFlowRuntime
{
    /// <summary>
    /// Hosts the workflow runtime and the workflow instances of the server
    /// </summary>
    public class WorkflowRuntimeManager : IExtension<ServiceHostBase>
    {
        #region members

        /// <summary> Represents the runtime that the instances run in </summary>
        private readonly WorkflowRuntime m_objWorkflowRuntime;
        /// <summary> Represents the started instances by their instance id </summary>
        private readonly Dictionary<Guid, WorkFlowInstanceObject> m_dicInstances = new Dictionary<Guid, WorkFlowInstanceObject>();

        #endregion

        /// <summary>
        /// Creates the runtime with its external data exchange service; the runtime starts when the
        /// manager is attached to a host or with the first workflow
        /// </summary>
        public WorkflowRuntimeManager()
        {
            m_objWorkflowRuntime = new WorkflowRuntime();
            m_objWorkflowRuntime.AddService(new ExternalDataExchangeService());
        }

        /// <summary> Raised with a line of log for every start, stop and clear </summary>
        public event EventHandler<WorkflowLogEventArgs> MessageEvent;

        public WorkflowRuntime WorkflowRuntime
        {
            get { return m_objWorkflowRuntime; }
        }

        #region IExtension<ServiceHostBase>

        public void Attach(ServiceHostBase owner)
        {
            m_objWorkflowRuntime.StartRuntime();
            RaiseMessage("Workflow runtime started");
        }

        public void Detach(ServiceHostBase owner)
        {
            lock (m_dicInstances)
                m_dicInstances.Clear();
            m_objWorkflowRuntime.StopRuntime();
            RaiseMessage("Workflow runtime stopped");
        }

        #endregion

        #region instances

        /// <summary>
        /// Creates and starts an instance of workflowType whose public properties take the parameters.
        /// An empty instance id gets a new one.
        /// </summary>
        public WorkFlowInstanceObject StartWorkflow(Type workflowType, Dictionary<string, object> parameters, Guid instanceId)
        {
            if (instanceId == Guid.Empty)
                instanceId = Guid.NewGuid();

            WorkFlowInstanceObject objInstance = new WorkFlowInstanceObject(m_objWorkflowRuntime.CreateWorkflow(workflowType, parameters, instanceId));
            lock (m_dicInstances)
                m_dicInstances[instanceId] = objInstance;
            objInstance.WorkflowInstance.Start();

            RaiseMessage("Workflow " + workflowType.Name + " started as instance " + instanceId);
            return objInstance;
        }

        /// <summary> The started instance with the id, or null </summary>
        public WorkFlowInstanceObject FindWorkflowInstance(Guid instanceId)
        {
            WorkFlowInstanceObject objInstance;
            lock (m_dicInstances)
                m_dicInstances.TryGetValue(instanceId, out objInstance);
            return objInstance;
        }

        /// <summary> Ends the instance with the id and forgets it </summary>
        public void ClearWorkflow(Guid instanceId)
        {
            WorkFlowInstanceObject objInstance = FindWorkflowInstance(instanceId);
            if (objInstance == null)
                return;

            lock (m_dicInstances)
                m_dicInstances.Remove(instanceId);
            objInstance.WorkflowInstance.Terminate("Cleared from the workflow runtime");

            RaiseMessage("Workflow instance " + instanceId + " cleared");
        }

        #endregion

        private void RaiseMessage(string message)
        {
            if (MessageEvent != null)
                MessageEvent(this, new WorkflowLogEventArgs(message, DateTime.Now));
        }
    }
}
