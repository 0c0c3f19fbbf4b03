/*
 * Describes a workflow item and the documents it groups. It carries several identities (an integer
 * ID, a Guid, a WFGuid string and a string ItemID), ownership and check-out state, a status and
 * dates. Its child lists hold documents, notes, history, tasks and links to other workflow items.
 * Documents can also sit in the MissingDocuments and PossibleMatchedDocuments lists, where
 * AcceptPossibleMatch or DeclinePossibleMatch settles a candidate. Lifecycle calls (StartWorkFlow,
 * CheckOut, CheckIn, ChangeStatus and SetOwner) sit alongside Update, Save and Refresh.
 */
using System;
using System.Collections.Generic;
using Platform.Core.Proxies;
using System.Drawing;
using Platform.Core.Exceptions;
using Platform.Core.Data;

namespace Platform.Core.Objects
{
    public interface IWFItem
    {
        int ID { get; }
        Guid InstanceGUID { get; }
        string WFGuid { get; }
        int TimesCheckedOut { get; }
        int ItemGroupID { get; set; }
        string ItemGroupName { get; }
        /// <summary>
        /// ItemID is a string and separate from the integer ID. The MoveDocument overloads likewise
        /// accept either an int ID or a title.
        /// </summary>
        string ItemID { get; }
        string ItemTitle { get; set; }
        int ItemTypeID { get; set; }
        WFItemType ItemType { get; set; }
        WFItemGroup ItemGroup { get; set; }
        string ItemTypeName { get; }
        string Note { get; set; }
        string StatusText { get; }
        string OwnedBy { get; set; }
        string CreatedBy { get; }
        string CompletedBy { get; }
        string DeletedBy { get; }
        string CheckedOutBy { get; }
        string PreviouslyCheckedOutBy { get; }
        string State { get; set; }
        /// <summary>
        /// This is a string, distinct from the MissingDocuments list of Document declared further
        /// down.
        /// </summary>
        string MissedDocuments { get; }
        bool Deleted { get; }
        bool Completed { get; }
        bool OverDue { get; }
        bool CheckedOut { get; }
        bool IsMine { get; }
        bool Exported { get; }
        bool Dirty { get; }
        bool HasPossibleMatches { get; }
        /// <summary>
        /// Its type is WFItemStatus, declared in ViewerType.cs.
        /// </summary>
        WFItemStatus ItemStatus { get; }
        DateTime DateCreated { get; }
        DateTime DateDeleted { get; }
        DateTime DateExported { get; }
        DateTime DateCompleted { get; }
        DateTime DateStarted { get; }
        DateTime DateLastCheckOut { get; }
        DateTime DateDue { get; set; }
        List<Document> Documents { get; set; }
        List<Note> Notes { get; set; }
        List<History> History { get; set; }
        List<Document> MissingDocuments { get; set; }
        List<Document> PossibleMatchedDocuments { get; set; }
        List<WFItemLink> WFItemLinks { get; set; }
        List<Task> Tasks { get; set; }
        List<Color> ItemStatusColors { get; }
        void AddDocument(Document Document);
        void RemoveDocument(Document Document);
        void MoveDocument(Document document, int wfitemID);
        void MoveDocument(Document document, string wfitemTitle);
        void AddNote(Note Note);
        void RemoveNote(Note Note);
        void AddHistory(History History);
        void AddMissingDocument(Document Document);
        void RemoveMissingDocument(Document Document);
        void AcceptPossibleMatch(Document document);
        void DeclinePossibleMatch(Document document);
        void AddWFItemLink(WFItemLink Link);
        void RemoveWFItemLink(WFItemLink Link);
        void AddTask(Task Task);
        void RemoveTask(Task Task);
        void Update();
        void Refresh();
        void Save();
        WFItem GetWFItemByID(int wfitemID);
        void LoadWFItemByID(int wfitemID);

        void StartWorkFlow();
        void CheckOut();
        void CheckIn();
        void ChangeStatus(WFItemStatus newStatus);
        void SetOwner(string ownerName);
        string ToString();
        bool FindPredicate(WFItem objItem);
    }
}
