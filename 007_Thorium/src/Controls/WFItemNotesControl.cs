namespace Thorium.Controls
{
    /// <summary>
    /// The notes of the current case.
    /// </summary>
    public class WFItemNotesControl : NotesControl
    {
    }
}
