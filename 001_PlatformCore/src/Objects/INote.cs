/*
 * Describes a versioned note with audit fields. NoteText is read-only and changes only through
 * EditNote. The same note can be attached to a document or to a workflow item by ID.
 */
using System;
using Platform.Core.Proxies;
using System.Windows.Forms;
using Platform.Core.Data;

namespace Platform.Core.Objects
{
    public interface INote
    {
        int ID { get; }
        string CreatedBy { get; }
        bool Deleted { get; }
        DateTime DateCreated { get; }
        DateTime DateModified { get; }
        DateTime DateDeleted { get; }
        string DeletedBy { get; }
        string ModifiedBy { get; }
        string NoteText { get; }
        int Version { get; }
        void EditNote(string NewText);
        void AddToDocument(int docInfoID);
        void AddToWFItem(int wfItemID);
        void Delete();
        bool FindPredicate(INote currentObject);
    }
}
