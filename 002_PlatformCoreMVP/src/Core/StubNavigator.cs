/*
 * Navigator that skips all navigation logic: every call only records the given name as the task's
 * current view name, with trigger names treated as view names.
 */
namespace Platform.Core.MVP.Core
{
  public class StubNavigator : Navigator
  {
    public override void Navigate(string triggerName)
    {
      this.ActivateView(triggerName);
    }

    public override void NavigateDirectly(string viewName)
    {
      this.ActivateView(viewName);
    }

    public override void TryNavigateToView(string viewName) 
    {
      this.ActivateView(viewName);
    }

    public override void ActivateView(string viewName)
    {
      UITask.CurrentViewName = viewName;
    }
  }
}
