// Stands in for System.Workflow.Activities.HandleExternalEventActivity of the WF3 workflow engine:
// the activity of a workflow definition that receives one event of a local service.
using System.Workflow.ComponentModel;

namespace System.Workflow.Activities
{
    /// <summary> Receives the event EventName of the [ExternalDataExchange] interface InterfaceType </summary>
    public class HandleExternalEventActivity : Activity
    {
        public Type InterfaceType { get; set; }

        public string EventName { get; set; }

        /// <summary> Raised when the event arrives for this activity's workflow instance </summary>
        public event EventHandler<ExternalDataEventArgs> Invoked;

        internal void RaiseInvoked(object sender, ExternalDataEventArgs e)
        {
            if (Invoked != null)
                Invoked(sender, e);
        }
    }
}
