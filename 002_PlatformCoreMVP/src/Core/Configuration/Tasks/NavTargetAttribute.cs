/*
 * Placed on fields to map a navigation trigger name to the view it leads to; AllowMultiple lets
 * one field carry several trigger-to-view pairs.
 */
using System;

namespace Platform.Core.MVP.Core.Configuration.Tasks
{
	[AttributeUsage(AttributeTargets.Field, AllowMultiple=true)]
	public class NavTargetAttribute : Attribute
	{
		private string triggerName;
		private string viewName;

		public NavTargetAttribute(string triggerName, string viewName)
		{
			this.triggerName = triggerName;
			this.viewName = viewName;
		}

		public string TriggerName
		{
			get { return triggerName; }
			set { triggerName = value; }
		}

		public string ViewName
		{
			get { return viewName; }
			set { viewName = value; }
		}
	}
}
