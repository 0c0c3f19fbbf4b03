/*
 * Reads the view infos of an assembly's view classes.
 */
using System.Reflection;

namespace Platform.Core.MVP.Core.Configuration.Views
{
	public interface IViewInfosProvider
	{
		ViewInfosByTaskCollection GetFromAssembly(Assembly assembly);
	}
}
