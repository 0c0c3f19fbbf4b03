/*
 * Describes a workflow item type: its type and display names, a filter string, a note, a default
 * day count before an item is overdue, and a version. It keeps lists of linked groups and task
 * templates. Each list has a setter as well as Add and Remove calls, and the type also offers
 * Save, Refresh and Delete.
 */
using System;
using System.Collections.Generic;
using Platform.Core.Proxies;
using Platform.Core.Exceptions;
using System.Windows.Forms;
using Platform.Core.Data;

namespace Platform.Core.Objects
{
    public interface IWFItemType
    {
        int ID { get; }
        int DefaultDaysBeforeOverDue { get; set; }
        string TypeName { get; set; }
        string DisplayName { get; set; }
        string TypeFilterString { get; set; }
        string Note { get; set; }
        int Version { get; }
        List<WFItemGroup> Groups { get; set; }
        List<TaskTemplate> TaskTemplates { get; set; }
        void AddGroup(WFItemGroup group);
        void RemoveGroup(WFItemGroup group);
        void AddTaskTemplate(TaskTemplate taskTemplate);
        void RemoveTaskTemplate(TaskTemplate taskTemplate);
        void Refresh();
        void Delete();
        void Save();
        string ToString();
        bool FindPredicate(IWFItemType objItem);
    }
}
