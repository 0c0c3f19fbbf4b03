using System;

namespace Platform.Core.Objects
{
	/// <summary>
	/// Event argument for a work-item group added, changed or deleted in the admin view.
	/// </summary>
	public class WFItemGroupEventArgs : EventArgs
	{
	}
}
