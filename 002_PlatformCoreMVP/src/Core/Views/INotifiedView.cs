/*
 * A view that wants to hear when the engine has bound it and when it gains or loses activation.
 */
namespace Platform.Core.MVP.Core.Views
{
	public interface INotifiedView
	{
		void Initialize();

		void Activate(bool activate);
	}
}
