/*
 * The configured tasks, keyed by task type.
 */
using System;
using System.Collections.Generic;

namespace Platform.Core.MVP.Core.Configuration.Tasks
{
	public class TaskInfoCollection
	{
		private readonly Dictionary<Type, TaskInfo> m_dicTaskInfos = new Dictionary<Type, TaskInfo>();

		/// <summary>
		/// Null if the task type is not configured.
		/// </summary>
		public TaskInfo this[Type taskType]
		{
			get
			{
				TaskInfo taskInfo;
				m_dicTaskInfos.TryGetValue(taskType, out taskInfo);
				return taskInfo;
			}
			set { m_dicTaskInfos[taskType] = value; }
		}
	}
}
