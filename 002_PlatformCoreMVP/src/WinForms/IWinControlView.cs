/*
 * A view that is a Windows Forms control of its own type rather than a WinFormsView or
 * WinUserControlView (a menu strip, a dock window).
 */
using System.Windows.Forms;
using Platform.Core.MVP.Core.Views;

namespace Platform.Core.MVP.WinForms
{
	public interface IWinControlView<T> : IView where T : Control
	{
		T ViewControl { get; }
	}
}
