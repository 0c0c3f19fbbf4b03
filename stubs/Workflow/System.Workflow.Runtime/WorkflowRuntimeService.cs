// Stands in for System.Workflow.Runtime.Hosting.WorkflowRuntimeService of the WF3 workflow engine.
namespace System.Workflow.Runtime.Hosting
{
    /// <summary> A service that knows the runtime it was added to </summary>
    public abstract class WorkflowRuntimeService
    {
        private WorkflowRuntime m_objRuntime;

        protected WorkflowRuntime Runtime
        {
            get { return m_objRuntime; }
        }

        internal void SetRuntime(WorkflowRuntime runtime)
        {
            m_objRuntime = runtime;
        }
    }
}
