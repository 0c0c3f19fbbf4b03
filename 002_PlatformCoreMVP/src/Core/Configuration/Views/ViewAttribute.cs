/*
 * Marks a class as a view of a task under a view name; a multi-instance view gets numbered view
 * infos as well.
 */
using System;

namespace Platform.Core.MVP.Core.Configuration.Views
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class ViewAttribute : Attribute
	{
		private Type m_taskType;
		private string m_strViewName;
		private bool m_blnIsMultiInstanceView;
		private int m_intViewInstancesCount;

		public ViewAttribute()
		{
		}

		public ViewAttribute(Type taskType, string viewName)
		{
			m_taskType = taskType;
			m_strViewName = viewName;
		}

		public Type TaskType
		{
			get { return m_taskType; }
			set { m_taskType = value; }
		}

		public string ViewName
		{
			get { return m_strViewName; }
			set { m_strViewName = value; }
		}

		public bool IsMultiInstanceView
		{
			get { return m_blnIsMultiInstanceView; }
			set { m_blnIsMultiInstanceView = value; }
		}

		/// <summary>
		/// How many numbered instances (1 to this count) a multi-instance view has.
		/// </summary>
		public int ViewInstancesCount
		{
			get { return m_intViewInstancesCount; }
			set { m_intViewInstancesCount = value; }
		}
	}
}
