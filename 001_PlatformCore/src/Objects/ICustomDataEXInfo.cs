/*
 * Describes a custom-data column definition rather than a single value: its name, label, flags,
 * data type and document count, with calls to relabel, retype or create the column. Here
 * GetRelatedCustomDataEXs takes a key value, while the per-value ICustomDataEX version takes none.
 */
using System;
using System.Collections.Generic;

namespace Platform.Core.Objects
{
    public interface ICustomDataEXInfo
    {
        int ID { get; } 
        string ColumnName { get; }
        string ColumnLabel { get; set; }
        bool IsQueryable { get; set; }
        bool IsVisible { get; set; }
        bool IsLookup { get; set; }
        bool IsTitle { get; set; }
        bool IsRecordKey { get; set; }
        int DataTypeID { get; }
        Type DataType { get; }
        string DataTypeName { get; }
        int DocumentCount { get; }
        string ValueString { get; }
        void ChangeColumnLabel(string NewColumnLabel);
        void ChangeColumnDataType(Type NewDataDatype);
        void CreateColumn();
        List<string> GetLookupValues();
        List<CustomDataEX> GetRelatedCustomDataEXs(string keyValue);
    }
}
