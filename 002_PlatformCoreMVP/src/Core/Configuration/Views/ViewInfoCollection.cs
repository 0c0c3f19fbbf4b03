/*
 * The view infos of one task, keyed by view name.
 */
using System.Collections.Generic;

namespace Platform.Core.MVP.Core.Configuration.Views
{
	public class ViewInfoCollection
	{
		private readonly Dictionary<string, ViewInfo> m_dicViewInfos = new Dictionary<string, ViewInfo>();

		/// <summary>
		/// Null if no view has the name.
		/// </summary>
		public ViewInfo this[string viewName]
		{
			get
			{
				ViewInfo viewInfo;
				m_dicViewInfos.TryGetValue(viewName, out viewInfo);
				return viewInfo;
			}
			set { m_dicViewInfos[viewName] = value; }
		}

		public bool Contains(string viewName)
		{
			return m_dicViewInfos.ContainsKey(viewName);
		}
	}
}
