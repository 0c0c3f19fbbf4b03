namespace Thorium.Controls
{
    /// <summary>
    /// The notes of the current document.
    /// </summary>
    public class DocumentNotesControl : NotesControl
    {
    }
}
