/*
 * The format of an import file: delimited text or the XML import file that ImportFile reads.
 */
namespace Platform.Core.ImportExport
{
    public enum ImportFileType
    {
        Text,
        XML
    }
}
