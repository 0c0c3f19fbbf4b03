/*
 * Describes a task template carrying the same priority, category, default due-day count and note
 * fields as ITask, with Save, Refresh and Delete for persistence.
 */
using Platform.Core.Proxies;

namespace Platform.Core.Objects
{
    public interface ITaskTemplate
    {
        int ID { get; }
        string TemplateName { get; set; }
        int Priority { get; set; }
        int Category { get; set; }
        int DefaultDaysBeforeDue { get; set; }
        string Note { get; set; }
        void Refresh();
        void Delete();
        void Save();
        string ToString();
        bool FindPredicate(ITaskTemplate objItem);
    }
}
