/*
 * One workflow instance that WorkflowRuntimeManager started, known by its instance id.
 */
using System;
using System.Workflow.Runtime;

namespace Platform.Core.Server.WorkFlowRuntime
{
    public class WorkFlowInstanceObject
    {
        private readonly WorkflowInstance m_objWorkflowInstance;

        public WorkFlowInstanceObject(WorkflowInstance workflowInstance)
        {
            m_objWorkflowInstance = workflowInstance;
        }

        /// <summary> The instance id, which is the workflow item's instance GUID </summary>
        public Guid Id
        {
            get { return m_objWorkflowInstance.InstanceId; }
        }

        public WorkflowInstance WorkflowInstance
        {
            get { return m_objWorkflowInstance; }
        }
    }
}
