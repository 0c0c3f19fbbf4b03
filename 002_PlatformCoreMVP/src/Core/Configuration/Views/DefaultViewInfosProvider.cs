/*
 * Scans every type in an assembly for ViewAttribute instances and groups the resulting view infos
 * by task type, then by view name. Multi-instance views get extra entries keyed by name plus
 * number. The two protected virtual factories are what subclasses override to build
 * platform-specific view infos.
 */
using System.Reflection;

namespace Platform.Core.MVP.Core.Configuration.Views
{
	public class DefaultViewInfosProvider : IViewInfosProvider
	{
		#region IViewInfosProvider Members

	    public ViewInfosByTaskCollection GetFromAssembly(Assembly assembly)
		{
			ViewInfosByTaskCollection viewInfosByTasks = new ViewInfosByTaskCollection();

			foreach (System.Type type in assembly.GetTypes())
			{
				// Passing false means attributes declared only on a base class are not picked up.
				foreach (ViewAttribute attr in type.GetCustomAttributes(typeof(ViewAttribute), false))
				{
					if (viewInfosByTasks[attr.TaskType] == null)
						viewInfosByTasks[attr.TaskType] = new ViewInfoCollection();

					viewInfosByTasks[attr.TaskType][attr.ViewName] = CreateNewViewInfo(type, attr);

					if (attr.IsMultiInstanceView)
					{
						// The numbered instances run from 1 to ViewInstancesCount: with count 3
						// and name "Edit" this adds "Edit1" to "Edit3" beside "Edit".
						for (int iViewNumber = 1; iViewNumber <= attr.ViewInstancesCount; iViewNumber++)
						{
							viewInfosByTasks[attr.TaskType][attr.ViewName + iViewNumber] = 
								CreateNewViewInfo(type, attr, iViewNumber);
						}
					}
				}
			}

			return viewInfosByTasks;
		}

		#endregion

		protected virtual ViewInfo CreateNewViewInfo(System.Type viewType, ViewAttribute viewAttr)
		{
			return new ViewInfo(viewAttr.ViewName, viewType);
		}

        protected virtual ViewInfo CreateNewViewInfo(System.Type viewType, ViewAttribute viewAttr, int viewNumber)
        {
            return new ViewInfo(viewAttr.ViewName, viewType, viewNumber);
        }
	}
}
