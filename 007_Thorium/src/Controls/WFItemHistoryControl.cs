namespace Thorium.Controls
{
    /// <summary>
    /// The history of the current case.
    /// </summary>
    public class WFItemHistoryControl : HistoryControl
    {
    }
}
