/*
 * Creates the engine's objects (tasks, views managers, presenters, views) from their types.
 */
using System;

namespace Platform.Core.MVP.Core
{
	public static class CreateObjectsHelper
	{
		/// <summary>
		/// Creates an instance through the parameterless constructor, also a non-public one.
		/// </summary>
		public static object Create(Type type)
		{
			return Activator.CreateInstance(type, true);
		}
	}
}
