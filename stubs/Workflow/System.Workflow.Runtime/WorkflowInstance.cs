// Stands in for System.Workflow.Runtime.WorkflowInstance of the WF3 workflow engine: one running
// workflow, made of its definition object, under its instance id.
using System.Workflow.ComponentModel;

namespace System.Workflow.Runtime
{
    /// <summary> One workflow instance of a WorkflowRuntime </summary>
    public sealed class WorkflowInstance
    {
        private readonly WorkflowRuntime m_objRuntime;
        private readonly Guid m_guidInstanceId;
        private readonly Activity m_objDefinition;

        internal WorkflowInstance(WorkflowRuntime runtime, Guid instanceId, Activity definition)
        {
            m_objRuntime = runtime;
            m_guidInstanceId = instanceId;
            m_objDefinition = definition;
        }

        public Guid InstanceId
        {
            get { return m_guidInstanceId; }
        }

        /// <summary> Runs the instance; its activities then wait for the events they handle </summary>
        public void Start()
        {
        }

        /// <summary> Ends the instance and removes it from the runtime </summary>
        public void Terminate(string error)
        {
            m_objRuntime.RemoveWorkflow(m_guidInstanceId);
        }

        /// <summary> The definition object that this instance runs </summary>
        public Activity GetWorkflowDefinition()
        {
            return m_objDefinition;
        }
    }
}
