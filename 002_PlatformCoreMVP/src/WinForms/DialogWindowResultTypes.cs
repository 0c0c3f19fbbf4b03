/*
 * How a dialog view was closed: OK when its action was confirmed or done, Cancel otherwise
 * (also when the window was closed without a choice, the default).
 */
namespace Platform.Core.MVP.WinForms
{
	public enum DialogWindowResultTypes
	{
		Cancel,
		OK
	}
}
