/*
 * Holds settings for a workflow item query: six include flags for item states, a group ID, a type
 * ID, an owner name and a date range from DateRangeFrom to DateRangeTo. IQuery.WFItemQueryByFilter
 * takes a WFItemQueryFilter.
 */
using Platform.Core.Proxies;
using System;
namespace Platform.Core.Objects
{
    public interface IWFItemQueryFilter
    {
        bool IncludeCompleted { get; set; }
        bool IncludeExported { get; set; }
        bool IncludeCheckedOut { get; set; }
        bool IncludeNew { get; set; }
        bool IncludeDeleted { get; set; }
        bool IncludeInProgress { get; set; }
        int GroupID { get; set; }
        int ItemTypeID { get; set; }
        string ItemOwner { get; set; }
        DateTime DateRangeFrom { get; set; }
        DateTime DateRangeTo { get; set; }
    }
}
