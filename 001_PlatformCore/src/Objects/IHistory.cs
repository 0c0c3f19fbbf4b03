/*
 * Defines a history entry's fields: creator, user, date, text, source system and category.
 */
using System;
using Platform.Core.Proxies;
using System.Windows.Forms;

namespace Platform.Core.Objects
{
    /// <summary>
    /// The members run from 1 to 4 and then jump to Other at 100. No member is 0, so
    /// default(HistoryType) is unnamed.
    /// </summary>
    public enum HistoryType
    {
        User = 1,
        UserError = 2,
        System = 3,
        SystemError = 4,
        Other = 100
    }
    public interface IHistory
    {
        int ID { get; }
        string CreatedBy { get; }
        string HistoryUser { get; set; }
        DateTime DateCreated { get; }
        string HistoryText { get; set; }
        string System { get; set; }
        HistoryType Type { get; set; }
        
    }
}
