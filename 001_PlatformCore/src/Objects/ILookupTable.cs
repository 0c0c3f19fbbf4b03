/*
 * Describes a lookup table by ID, two name fields and an integer custom-data column number.
 */
using Platform.Core.Proxies;

namespace Platform.Core.Objects
{
    public interface ILookupTable
    {
        int ID { get; }
        string Name { get; set; }
        string LookupTableName { get; set; }
        int CustomDataColumnNumber { get; set; }
    }
}
