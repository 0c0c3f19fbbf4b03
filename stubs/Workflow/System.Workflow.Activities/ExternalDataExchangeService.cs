// Stands in for System.Workflow.Activities.ExternalDataExchangeService of the WF3 workflow engine:
// it subscribes to the events of local services and hands each event to the
// HandleExternalEventActivity of the workflow instance whose id the event args carry.
using System.Reflection;
using System.Workflow.ComponentModel;
using System.Workflow.Runtime;
using System.Workflow.Runtime.Hosting;

namespace System.Workflow.Activities
{
    /// <summary> Connects local services to the workflow instances of its runtime </summary>
    public class ExternalDataExchangeService : WorkflowRuntimeService
    {
        /// <summary> Subscribes to every event of the service's [ExternalDataExchange] interfaces </summary>
        public void AddService(object service)
        {
            if (service == null)
                throw new ArgumentNullException("service");
            foreach (Type interfaceType in service.GetType().GetInterfaces())
            {
                if (!interfaceType.IsDefined(typeof(ExternalDataExchangeAttribute), false))
                    continue;
                foreach (EventInfo eventInfo in interfaceType.GetEvents())
                {
                    EventRoute route = new EventRoute(this, interfaceType, eventInfo.Name);
                    eventInfo.AddEventHandler(service, Delegate.CreateDelegate(eventInfo.EventHandlerType, route, EventRoute.DeliverMethod));
                }
            }
        }

        /// <summary> Hands the event to the activities of the instance that handle it </summary>
        private void Deliver(Type interfaceType, string eventName, object sender, ExternalDataEventArgs e)
        {
            if (Runtime == null)
                throw new InvalidOperationException("The service has not been added to a workflow runtime.");
            WorkflowInstance instance = Runtime.GetWorkflow(e.InstanceId);
            if (!Deliver(instance.GetWorkflowDefinition(), interfaceType, eventName, sender, e))
                throw new InvalidOperationException("Workflow instance " + e.InstanceId + " does not handle " + eventName + ".");
        }

        private static bool Deliver(Activity activity, Type interfaceType, string eventName, object sender, ExternalDataEventArgs e)
        {
            bool blnDelivered = false;
            HandleExternalEventActivity handler = activity as HandleExternalEventActivity;
            if (handler != null && handler.InterfaceType == interfaceType && handler.EventName == eventName)
            {
                handler.RaiseInvoked(sender, e);
                blnDelivered = true;
            }
            CompositeActivity composite = activity as CompositeActivity;
            if (composite != null)
                foreach (Activity child in composite.Activities)
                    blnDelivered |= Deliver(child, interfaceType, eventName, sender, e);
            return blnDelivered;
        }

        /// <summary> The handler subscribed to one event of one service </summary>
        private sealed class EventRoute
        {
            internal static readonly MethodInfo DeliverMethod = typeof(EventRoute).GetMethod("Deliver", BindingFlags.Instance | BindingFlags.NonPublic);

            private readonly ExternalDataExchangeService m_objService;
            private readonly Type m_typInterface;
            private readonly string m_strEventName;

            internal EventRoute(ExternalDataExchangeService service, Type interfaceType, string eventName)
            {
                m_objService = service;
                m_typInterface = interfaceType;
                m_strEventName = eventName;
            }

            private void Deliver(object sender, ExternalDataEventArgs e)
            {
                m_objService.Deliver(m_typInterface, m_strEventName, sender, e);
            }
        }
    }
}
