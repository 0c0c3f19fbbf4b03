/*
 * Write-only captions for six common buttons, inherited by IAdminView.
 */
namespace Platform.Core.Presenter.ViewInterfaces
{
    public interface IButtonTexts
    {
        string ButtonOKText { set; }
        string ButtonCancelText { set; }
        string ButtonAddText { set; }
        string ButtonDeleteText { set; }
        string ButtonApplyText { set; }
        string ButtonSaveText { set; }
    }
}
