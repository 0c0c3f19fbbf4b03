namespace Platform.WinFormsUIControls.Controls.ListControls
{
    /// <summary>
    /// The platform's list view.
    /// </summary>
    public class ListView : System.Windows.Forms.ListView
    {
    }
}
