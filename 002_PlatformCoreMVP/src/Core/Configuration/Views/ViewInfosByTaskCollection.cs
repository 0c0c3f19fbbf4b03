/*
 * View infos grouped by the task type their views belong to.
 */
using System;
using System.Collections.Generic;

namespace Platform.Core.MVP.Core.Configuration.Views
{
	public class ViewInfosByTaskCollection
	{
		private readonly Dictionary<Type, ViewInfoCollection> m_dicViewInfos = new Dictionary<Type, ViewInfoCollection>();

		/// <summary>
		/// Null if no view belongs to the task type.
		/// </summary>
		public ViewInfoCollection this[Type taskType]
		{
			get
			{
				ViewInfoCollection viewInfos;
				m_dicViewInfos.TryGetValue(taskType, out viewInfos);
				return viewInfos;
			}
			set { m_dicViewInfos[taskType] = value; }
		}
	}
}
