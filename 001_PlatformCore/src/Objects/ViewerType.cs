/*
 * Declares two enums: the kind of viewer, and the WFItemStatus values that IWFItem uses.
 */
using System;

namespace Platform.Core.Objects
{
     public enum ViewerType
    {
        WFItemViewer = 0,
        DocumentViewer = 1,
        ViewerTypeUnknown = 99
    }
    /// <summary>
    /// Values step by ten up to 40, then jump to 100 and 9999. Casting any other integer, such as
    /// 15, gives an unnamed WFItemStatus rather than an error.
    /// </summary>
    [Serializable]
    public enum WFItemStatus
    {
        Untouched = 0,
        New = 1,
        Started = 10,
        Incomplete = 20,
        Review = 30,
        NewDocumentAdded = 40,
        Completed = 100,
        Unknown = 9999
    }
}
