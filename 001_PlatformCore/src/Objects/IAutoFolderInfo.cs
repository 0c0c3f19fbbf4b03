/*
 * Describes an auto-folder entry: a read-only ID plus settable AutoFolderName and AutoFolderString
 * values.
 */
namespace Platform.Core.Objects
{
    public interface IAutoFolderInfo
    {
        int ID { get; }
        string AutoFolderName { get; set; }
        string AutoFolderString { get; set; }
    }
}
