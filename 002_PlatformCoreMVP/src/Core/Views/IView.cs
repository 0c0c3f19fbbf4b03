/*
 * A view as the MVP engine sees it. ViewName is the key of its interaction point; multi-instance
 * views carry their number in it as well.
 */
namespace Platform.Core.MVP.Core.Views
{
	public interface IView
	{
		IPresenter Presenter { get; set; }

		string ViewName { get; set; }

		int ViewNumber { get; set; }

		/// <summary>
		/// False keeps the engine from binding this view and the views inside it.
		/// </summary>
		bool UseInMVP { get; set; }
	}
}
