/*
 * Finds, creates, binds and shows the views of one task.
 */
using Platform.Core.MVP.Core.Configuration.Views;

namespace Platform.Core.MVP.Core.Views
{
	public interface IViewsManager
	{
		Navigator Navigator { get; set; }

		ViewInfoCollection ViewInfos { get; set; }

		IView GetView(string viewName);

		/// <summary>
		/// Instance viewNumber of a multi-instance view (name plus number).
		/// </summary>
		IView GetView(string viewName, int viewNumber);

		void ActivateView(string viewName);

		bool IsModalView(string viewName);
	}
}
