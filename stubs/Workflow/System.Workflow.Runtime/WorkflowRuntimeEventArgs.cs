// Stands in for System.Workflow.Runtime.WorkflowRuntimeEventArgs of the WF3 workflow engine.
namespace System.Workflow.Runtime
{
    /// <summary> Tells whether the runtime is started </summary>
    public class WorkflowRuntimeEventArgs : EventArgs
    {
        private readonly bool m_blnIsStarted;

        internal WorkflowRuntimeEventArgs(bool isStarted)
        {
            m_blnIsStarted = isStarted;
        }

        public bool IsStarted
        {
            get { return m_blnIsStarted; }
        }
    }
}
