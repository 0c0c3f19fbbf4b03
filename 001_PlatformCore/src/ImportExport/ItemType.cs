/*
 * Tells which kind of item a history or note entry of an import file belongs to. The value is
 * written to the file and read back as an int; a value that does not parse becomes 0, which no
 * importer acts on.
 */
namespace Platform.Core.ImportExport
{
    public enum ItemType
    {
        Document = 1,
        Workflow = 2
    }
}
