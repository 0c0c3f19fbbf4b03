/*
 * A presenter as the MVP engine sees it: the task it serves and the view it drives.
 */
using Platform.Core.MVP.Core.Tasks;
using Platform.Core.MVP.Core.Views;

namespace Platform.Core.MVP.Core
{
	public interface IPresenter
	{
		IUITask UITask { get; set; }

		IView View { get; set; }
	}
}
