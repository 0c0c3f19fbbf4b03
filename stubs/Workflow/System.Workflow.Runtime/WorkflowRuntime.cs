// Stands in for System.Workflow.Runtime.WorkflowRuntime of the WF3 workflow engine: it holds the
// runtime services and creates one instance of a workflow type per instance id.
using System.Collections.Generic;
using System.Reflection;
using System.Workflow.ComponentModel;
using System.Workflow.Runtime.Hosting;

namespace System.Workflow.Runtime
{
    /// <summary> Hosts workflow instances and the services they talk to </summary>
    public class WorkflowRuntime
    {
        #region members

        private readonly List<object> m_lstServices = new List<object>();
        private readonly Dictionary<Guid, WorkflowInstance> m_dicInstances = new Dictionary<Guid, WorkflowInstance>();
        private bool m_blnIsStarted;

        #endregion

        /// <summary> Raised when StopRuntime has stopped a started runtime </summary>
        public event EventHandler<WorkflowRuntimeEventArgs> Stopped;

        public bool IsStarted
        {
            get { return m_blnIsStarted; }
        }

        #region services

        /// <summary> Adds a service; a WorkflowRuntimeService learns its runtime </summary>
        public void AddService(object service)
        {
            if (service == null)
                throw new ArgumentNullException("service");
            lock (m_lstServices)
                m_lstServices.Add(service);
            WorkflowRuntimeService runtimeService = service as WorkflowRuntimeService;
            if (runtimeService != null)
                runtimeService.SetRuntime(this);
        }

        /// <summary> The first service of type T, or null </summary>
        public T GetService<T>()
        {
            lock (m_lstServices)
                foreach (object service in m_lstServices)
                    if (service is T)
                        return (T)service;
            return default(T);
        }

        #endregion

        #region start and stop

        public void StartRuntime()
        {
            m_blnIsStarted = true;
        }

        /// <summary> Drops every instance and raises Stopped </summary>
        public void StopRuntime()
        {
            if (!m_blnIsStarted)
                return;
            lock (m_dicInstances)
                m_dicInstances.Clear();
            m_blnIsStarted = false;
            if (Stopped != null)
                Stopped(this, new WorkflowRuntimeEventArgs(false));
        }

        #endregion

        #region instances

        /// <summary>
        /// Creates the definition object of workflowType, sets its public properties from the named
        /// arguments and keeps it under instanceId. Starts the runtime if it is not started.
        /// </summary>
        public WorkflowInstance CreateWorkflow(Type workflowType, Dictionary<string, object> namedArgumentValues, Guid instanceId)
        {
            if (workflowType == null || !typeof(Activity).IsAssignableFrom(workflowType))
                throw new ArgumentException("The workflow type must derive from Activity.", "workflowType");
            if (!m_blnIsStarted)
                StartRuntime();

            Activity objDefinition = (Activity)Activator.CreateInstance(workflowType);
            if (namedArgumentValues != null)
            {
                foreach (KeyValuePair<string, object> argument in namedArgumentValues)
                {
                    PropertyInfo property = workflowType.GetProperty(argument.Key, BindingFlags.Public | BindingFlags.Instance);
                    if (property == null || !property.CanWrite)
                        throw new ArgumentException("The workflow type has no settable property " + argument.Key + ".", "namedArgumentValues");
                    property.SetValue(objDefinition, argument.Value, null);
                }
            }

            WorkflowInstance objInstance = new WorkflowInstance(this, instanceId, objDefinition);
            lock (m_dicInstances)
            {
                if (m_dicInstances.ContainsKey(instanceId))
                    throw new InvalidOperationException("A workflow instance with the id " + instanceId + " exists already.");
                m_dicInstances.Add(instanceId, objInstance);
            }
            return objInstance;
        }

        /// <summary> The instance with the id; throws when there is none </summary>
        public WorkflowInstance GetWorkflow(Guid instanceId)
        {
            lock (m_dicInstances)
            {
                WorkflowInstance objInstance;
                if (!m_dicInstances.TryGetValue(instanceId, out objInstance))
                    throw new InvalidOperationException("No workflow instance with the id " + instanceId + ".");
                return objInstance;
            }
        }

        internal void RemoveWorkflow(Guid instanceId)
        {
            lock (m_dicInstances)
                m_dicInstances.Remove(instanceId);
        }

        #endregion
    }
}
