// Stands in for System.Workflow.ComponentModel.Activity and CompositeActivity of the WF3 workflow engine:
// a workflow definition is a tree of activities.
using System.Collections.Generic;

namespace System.Workflow.ComponentModel
{
    /// <summary> One step of a workflow definition </summary>
    public class Activity
    {
    }

    /// <summary> An activity made of child activities; the root of a workflow definition </summary>
    public class CompositeActivity : Activity
    {
        private readonly List<Activity> m_lstActivities = new List<Activity>();

        /// <summary> The child activities </summary>
        public IList<Activity> Activities
        {
            get { return m_lstActivities; }
        }
    }
}
