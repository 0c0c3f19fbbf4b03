/*
 * Describes a named link from one workflow item to another by their two integer IDs, with a
 * creator and a creation date.
 */
using System;

namespace Platform.Core.Objects
{
    public interface IWFItemLink
    {
        int ID { get; }
        string LinkName { get; set; }
        string CreatedBy { get; set; }
        DateTime DateCreated { get; }
        int SourceWFItemID { get; }
        int LinkedWFItemID { get; }
    }
}
