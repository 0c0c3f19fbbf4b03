namespace Thorium.Controls
{
    /// <summary>
    /// The history of the current document.
    /// </summary>
    public class DocumentHistoryControl : HistoryControl
    {
    }
}
