// Stands in for System.Workflow.Activities.ExternalDataExchangeAttribute and ExternalDataEventArgs of
// the WF3 workflow engine: the interface of a local service whose events go to workflow instances,
// and the base of those events' arguments, which names the receiving instance.
namespace System.Workflow.Activities
{
    /// <summary> Marks an interface whose events ExternalDataExchangeService delivers to workflows </summary>
    [AttributeUsage(AttributeTargets.Interface, AllowMultiple = false)]
    public sealed class ExternalDataExchangeAttribute : Attribute
    {
    }

    /// <summary> Arguments of an event for the workflow instance with the id InstanceId </summary>
    [Serializable]
    public class ExternalDataEventArgs : EventArgs
    {
        private readonly Guid m_guidInstanceId;

        public ExternalDataEventArgs(Guid instanceId)
        {
            m_guidInstanceId = instanceId;
        }

        public Guid InstanceId
        {
            get { return m_guidInstanceId; }
        }
    }
}
