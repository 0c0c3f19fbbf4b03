using System;

namespace Platform.Core.Objects
{
	/// <summary>
	/// Event argument carrying the work-item list filter the user has set.
	/// </summary>
	public class WFItemFilterEventArgs : EventArgs
	{
		private readonly WFItemQueryFilter m_objItemQueryFilter;

		public WFItemFilterEventArgs(WFItemQueryFilter itemQueryFilter)
		{
			m_objItemQueryFilter = itemQueryFilter;
		}

		public WFItemQueryFilter ItemQueryFilter
		{
			get { return m_objItemQueryFilter; }
		}
	}
}
