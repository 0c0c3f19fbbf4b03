/*
 * Describes one database: its name, dates, size, storage path, connection string, version and item
 * totals. It also holds the configuration lists for custom-data columns, item namings, auto
 * folders, lookup tables, workflow groups and workflow types, together with the matching rules.
 */
using System;
using System.Collections.Generic;

namespace Platform.Core.Objects
{
    public interface IDBInfo
    {
        string DatabaseName { get; }
        DateTime CreationDate { get; }
        DateTime LastUpdated { get; }
        long DatabaseSize { get; }
        string ItemStorageFullPath { get; }
        /// <summary>
        /// DatabaseName and ItemStorageFullPath are get-only, so this call is the only member here
        /// that changes them.
        /// </summary>
        void SetDatabaseProperties(string Name, string ItemStorageFullPath);
        /// <summary>
        /// The totals are long, so counts above int.MaxValue (2,147,483,647) still fit.
        /// </summary>
        long TotalUserItems { get; }
        long TotalFiles { get; }
        long TotalWorkFlowItems { get; }
        long TotalDocuments { get; }
        long TotalBatches { get; }
        string ConnectionString { get; }
        string DBVersion { get; }
        bool EXMode { get; }
        List<string> CustomDataColumnNames { get; set; }
        List<CustomDataEXInfo> CustomDataEXColumns { get; set; }
        List<ItemNamingInfo> ItemNamings { get; set; }
        List<AutoFolderInfo> AutoFolders { get; set; }
        List<LookupTable> LookupTables { get; set; }
        List<WFItemGroup> WFItemGroups { get; set; }
        List<WFItemType> WFItemTypes { get; set; }
        MatchingRules MatchingRules { get; }
        void Initialize();
    }
}
