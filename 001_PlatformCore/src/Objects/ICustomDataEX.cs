/*
 * Describes one typed custom-data value tied to a named column, with the column's flags, version
 * fields, and calls to change it, delete it or attach it to a document. The value can be read
 * three ways: as the raw Value string, through untyped GetValue(), or through typed GetValue<T>().
 * DataType and DataTypeName tell callers which T fits.
 */
using System;
using System.Collections.Generic;

namespace Platform.Core.Objects
{
    public interface ICustomDataEX
    {
        int ID { get; } 
        int ColumnID { get; }
        string ColumnName { get; }
        string ColumnLabel { get; }
        bool IsQueryable { get; }
        bool IsVisible { get; }
        bool IsLookup { get; set; }
        bool IsTitle { get; set; }
        bool IsRecordKey { get; set; }
        string Value { get; }
        Type DataType { get; }
        string DataTypeName { get; }
        T GetValue<T>();
        object GetValue();
        int Version { get; }
        DateTime DateCreated { get; }
        string Username { get; }
        string ToString();
        void ModifyCustomDataEX(object newValue);
        void Delete();
        void AddToDocument(int docInfoID);
        bool FindPredicate(ICustomDataEX objItem);
        List<string> GetLookupValues();
        List<CustomDataEX> GetRelatedCustomDataEXs();
    } 
}
