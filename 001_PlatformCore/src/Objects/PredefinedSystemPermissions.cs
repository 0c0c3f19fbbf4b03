namespace Platform.Core.Objects
{
    /// <summary>
    /// Permissions the client checks for; a user has one when one of the user's security keys
    /// is named like it.
    /// </summary>
    public enum PredefinedSystemPermissions
    {
        EditWorkflow,
        AccessPhysicalDocuments
    }
}
