/*
 * A UI task: a unit of work that runs through a set of views, started by a UITasksManager.
 */
namespace Platform.Core.MVP.Core.Tasks
{
	public interface IUITask
	{
		UITasksManager UITasksManager { get; set; }

		Navigator Navigator { get; set; }

		string CurrentViewName { get; set; }

		void OnStart(object param);
	}
}
