/*
 * Lists the kinds of core object as a plain enum numbered 0 to 13 with no gaps. These values are
 * not bit flags: Document | Envelope gives 3, which reads back as Note.
 */
using System;
using Platform.Core.Data;
using Platform.Core.Data.DatabasePlugins;
using Platform.Core.Data.Filters;
using Platform.Core.Exceptions;
using Platform.Core.Authentication;

namespace Platform.Core.Objects
{
    [Serializable]
    public enum CoreObjectItemType
    {
        WFItem = 0,
        Document = 1,
        Envelope = 2,
        Note = 3,
        ItemName = 4,
        FileInfo = 5,
        History = 6,
        Task = 7,
        TaskTemplate = 8,
        LookupTable = 9,
        CustomDataEX = 10,
        CustomData = 11,
        AutoFolderInfo = 12,
        Annotation = 13
    }
}
