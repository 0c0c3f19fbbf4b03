using System;

namespace Platform.Core.Objects
{
	/// <summary>
	/// Event argument for a task template added, changed or deleted in the admin view.
	/// </summary>
	public class TaskTemplateEventArgs : EventArgs
	{
	}
}
