/*
 * The engine's configuration: the tasks with their interaction points (read from the attributes
 * on each task's view-name constants), their view infos and the views manager to create.
 */
using System;
using System.Reflection;
using Platform.Core.MVP.Core.Configuration.Tasks;
using Platform.Core.MVP.Core.Configuration.Views;

namespace Platform.Core.MVP.Core.Configuration
{
	public class MVPConfiguration
	{
		private readonly TaskInfoCollection m_taskInfos = new TaskInfoCollection();
		private Type m_viewsManagerType;

		public TaskInfoCollection TaskInfos
		{
			get { return m_taskInfos; }
		}

		public Type ViewsManagerType
		{
			get { return m_viewsManagerType; }
			set { m_viewsManagerType = value; }
		}

		/// <summary>
		/// Builds the configuration of the given tasks, with the views found in viewsAssembly.
		/// </summary>
		public static MVPConfiguration Create(Assembly viewsAssembly, IViewInfosProvider viewInfosProvider, Type viewsManagerType, params Type[] taskTypes)
		{
			MVPConfiguration config = new MVPConfiguration();
			config.ViewsManagerType = viewsManagerType;
			ViewInfosByTaskCollection viewInfosByTask = viewInfosProvider.GetFromAssembly(viewsAssembly);

			foreach (Type taskType in taskTypes)
			{
				TaskInfo taskInfo = new TaskInfo();
				taskInfo.ViewInfos = viewInfosByTask[taskType] ?? new ViewInfoCollection();

				foreach (FieldInfo field in taskType.GetFields(BindingFlags.Public | BindingFlags.Static))
				{
					InteractionPointAttribute interactionPoint = (InteractionPointAttribute)Attribute.GetCustomAttribute(field, typeof(InteractionPointAttribute));
					if (field.IsLiteral && interactionPoint != null)
						taskInfo.AddInteractionPoint((string)field.GetRawConstantValue(), interactionPoint,
							(NavTargetAttribute[])Attribute.GetCustomAttributes(field, typeof(NavTargetAttribute)));
				}

				config.TaskInfos[taskType] = taskInfo;
			}

			return config;
		}
	}
}
