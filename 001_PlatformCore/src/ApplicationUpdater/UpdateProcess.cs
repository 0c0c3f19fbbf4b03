namespace Platform.Core.ApplicationUpdater
{
    /// <summary>
    /// What an update does with a file; stored in the manifest as its number.
    /// </summary>
    public enum UpdateProcess
    {
        Unchanged = 0
    }
}
