/*
 * Describes a task with a user, audit fields, dates and a note, which can be assigned to a
 * document or a workflow item by ID. Priority, Category and Status are plain integers with no enum
 * shown. Completed is settable while CompletedDate is read-only, and the TaskCompleted and
 * TaskOverDue events notify listeners.
 */
using System;
using Platform.Core.Proxies;
using System.Windows.Forms;

namespace Platform.Core.Objects
{
    public interface ITask
    {
        event EventHandler TaskCompleted;
        event EventHandler TaskOverDue;
        int ID { get; }
        string Name { get; set; }
        string TaskUser { get; set; }
        string CreatedBy { get; }
        string ModifiedBy { get; }
        string DeletedBy { get; }
        DateTime DateModified { get; }
        bool Completed { get; set; }
        bool Deleted { get; }
        DateTime DateCreated { get; }
        DateTime CompletedDate { get; }
        DateTime StartDate { get; set; }
        DateTime DueDate { get; set; }
        int Priority { get; set; }
        int Category { get; set; }
        int Status { get; set; }
        int DefaultDaysBeforeDue { get; set; }
        string Note { get; set; }
        void AssignToDocument(int DocumentID);
        void AssingToWFItem(int WFItemID);

    }
}
