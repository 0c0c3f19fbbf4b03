/*
 * A work-flow item (a case): its title, type, group, owner, status, check-out state and dates,
 * with its documents, notes, history, missing and possibly matched documents. The server fills
 * the lists after the row. Every change of a stored item (ID above 0) goes to the server through
 * the ClientSide singleton and is then reloaded with Refresh; Save adds a new item and keeps the
 * ID the server returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using Platform.Core.Client;

namespace Platform.Core.Objects
{
    /// <summary>
    /// Changes reach the server in two ways. The setters of the editable plain fields only set the
    /// Dirty flag and wait for Update or Save. The document, note, match, work-flow, check-out and
    /// owner methods call the server at once for a stored item and then reload it. The work-flow
    /// and check-out calls send the instance GUID along with the ID. The type and group names
    /// prefer the attached WFItemType and WFItemGroup objects and fall back to the row's text, and
    /// the link, task and history lists are held only in this object.
    /// </summary>
    [Serializable]
    public class WFItem : PlatformCoreObject, IWFItem
    {
        #region member variables
        [DataColumn("ID")]
        private int m_intID;
        /// <summary>
        /// A new item gets both from one fresh GUID; an item read from a row takes them from two
        /// separate columns, so they agree only when the stored values do.
        /// </summary>
        [DataColumn("GUID")]
        private Guid m_guidInstanceGUID = Guid.Empty;
        [DataColumn("GuidString")]
        private string m_strWFGuid = string.Empty;
        [DataColumn("ItemID")]
        private string m_strItemID = string.Empty;
        [DataColumn("ItemTitle")]
        private string m_strItemTitle = string.Empty;
        [DataColumn("Note")]
        private string m_strNote = string.Empty;
        [DataColumn("State")]
        private string m_strState = string.Empty;
        [DataColumn("OwnedBy")]
        private string m_strOwnedBy = string.Empty;
        [DataColumn("ItemType")]
        private int m_intItemTypeID;
        [DataColumn("ItemTypeName")]
        private string m_strItemTypeName = string.Empty;
        [DataColumn("ItemGroup")]
        private int m_intItemGroupID;
        [DataColumn("ItemGroupName")]
        private string m_strItemGroupName = string.Empty;
        /// <summary>
        /// The column is a smallint, so the status is kept as its number.
        /// </summary>
        [DataColumn("ItemStatus")]
        private int m_intItemStatus = (int)WFItemStatus.New;
        [DataColumn("DateCreated")]
        private DateTime m_datDateCreated;
        [DataColumn("CreatedBy")]
        private string m_strCreatedBy = string.Empty;
        [DataColumn("DateDue")]
        private DateTime m_datDateDue;
        [DataColumn("DateStarted")]
        private DateTime m_datDateStarted;
        [DataColumn("CheckedOut")]
        private bool m_blnCheckedOut;
        [DataColumn("CheckedOutBy")]
        private string m_strCheckedOutBy = string.Empty;
        [DataColumn("PreviouslyCheckedOutBy")]
        private string m_strPreviouslyCheckedOutBy = string.Empty;
        [DataColumn("TimesCheckedOut")]
        private int m_intTimesCheckedOut;
        [DataColumn("DateLastCheckOut")]
        private DateTime m_datDateLastCheckOut;
        [DataColumn("Completed")]
        private bool m_blnCompleted;
        [DataColumn("CompletedBy")]
        private string m_strCompletedBy = string.Empty;
        [DataColumn("DateCompleted")]
        private DateTime m_datDateCompleted;
        [DataColumn("Deleted")]
        private bool m_blnDeleted;
        [DataColumn("DeletedBy")]
        private string m_strDeletedBy = string.Empty;
        [DataColumn("DateDeleted")]
        private DateTime m_datDateDeleted;
        [DataColumn("Exported")]
        private bool m_blnExported;
        [DataColumn("DateExported")]
        private DateTime m_datDateExported;
        [DataColumn("HasPossibleMatches")]
        private bool m_blnHasPossibleMatches;
        /// <summary>
        /// Text from the row; the MissedDocuments property falls back to the names in the
        /// missing-documents list only when this is empty.
        /// </summary>
        [DataColumn("MissedDocuments")]
        private string m_strMissedDocuments = string.Empty;

        /// <summary>
        /// No column mark, so a row load leaves both null and the name properties use the row's
        /// text instead.
        /// </summary>
        private WFItemType m_objItemType;
        private WFItemGroup m_objItemGroup;
        /// <summary>
        /// The lists start null and stay so until assigned, or until an Add method below creates
        /// one, so readers must allow null.
        /// </summary>
        private List<Document> m_lstDocuments;
        private List<Note> m_lstNotes;
        private List<History> m_lstHistory;
        private List<Document> m_lstMissingDocuments;
        private List<Document> m_lstPossibleMatchedDocuments;
        private List<WFItemLink> m_lstWFItemLinks;
        private List<Task> m_lstTasks;
        /// <summary>
        /// Set by the setters of the plain editable fields and cleared by Update and Save; the
        /// ItemType, ItemGroup and list setters and SetOwner leave it alone.
        /// </summary>
        private bool m_blnDirty;
        #endregion

        #region Constructors
        /// <summary>
        /// A new item carries the instance GUID that its workflow instance will run under.
        /// </summary>
        public WFItem()
        {
            // Guid.NewGuid gives the GUID, and its default string form, 32 hex digits in
            // hyphenated groups, becomes the text copy.
            m_guidInstanceGUID = Guid.NewGuid();
            m_strWFGuid = m_guidInstanceGUID.ToString();
        }

        /// <summary>
        /// No GUID is made here, so the instance GUID is whatever the row supplies.
        /// </summary>
        public WFItem(DataRow objRow)
        {
            SetObjectFields(objRow);
        }
        #endregion

        #region Properties
        public int ID
        {
            get { return m_intID; }
        }

        public Guid InstanceGUID
        {
            get { return m_guidInstanceGUID; }
        }

        public string WFGuid
        {
            get { return m_strWFGuid; }
        }

        public int TimesCheckedOut
        {
            get { return m_intTimesCheckedOut; }
        }

        public int ItemGroupID
        {
            get { return m_intItemGroupID; }
            // Changes only the number: ItemGroupName still shows an attached WFItemGroup's
            // DisplayName until ItemGroup is replaced.
            set { m_intItemGroupID = value; m_blnDirty = true; }
        }

        public string ItemGroupName
        {
            // For example, with no group object and the row text Claims, the result is Claims;
            // once ItemGroup is set, its DisplayName wins even if ItemGroupID now names another
            // group.
            get { return m_objItemGroup != null ? m_objItemGroup.DisplayName : m_strItemGroupName; }
        }

        public string ItemID
        {
            get { return m_strItemID; }
        }

        public string ItemTitle
        {
            get { return m_strItemTitle; }
            set { m_strItemTitle = value; m_blnDirty = true; }
        }

        public int ItemTypeID
        {
            get { return m_intItemTypeID; }
            set { m_intItemTypeID = value; m_blnDirty = true; }
        }

        public WFItemType ItemType
        {
            get { return m_objItemType; }
            // Neither this setter nor the ItemGroup one marks the item Dirty or changes the
            // matching ID.
            set { m_objItemType = value; }
        }

        public WFItemGroup ItemGroup
        {
            get { return m_objItemGroup; }
            set { m_objItemGroup = value; }
        }

        public string ItemTypeName
        {
            get { return m_objItemType != null ? m_objItemType.DisplayName : m_strItemTypeName; }
        }

        public string Note
        {
            get { return m_strNote; }
            set { m_strNote = value; m_blnDirty = true; }
        }

        public string StatusText
        {
            // Enum ToString gives the member name, or, for a stored number that names no member,
            // the number as text.
            get { return ItemStatus.ToString(); }
        }

        public string OwnedBy
        {
            get { return m_strOwnedBy; }
            // Marks Dirty and waits for Update; SetOwner below sends the owner at once instead.
            set { m_strOwnedBy = value; m_blnDirty = true; }
        }

        public string CreatedBy
        {
            get { return m_strCreatedBy; }
        }

        public string CompletedBy
        {
            get { return m_strCompletedBy; }
        }

        public string DeletedBy
        {
            get { return m_strDeletedBy; }
        }

        public string CheckedOutBy
        {
            get { return m_strCheckedOutBy; }
            // Setting it locally marks Dirty but does not check the item out; CheckOut asks the
            // server.
            set { m_strCheckedOutBy = value; m_blnDirty = true; }
        }

        public string PreviouslyCheckedOutBy
        {
            get { return m_strPreviouslyCheckedOutBy; }
            set { m_strPreviouslyCheckedOutBy = value; m_blnDirty = true; }
        }

        public string State
        {
            get { return m_strState; }
            set { m_strState = value; m_blnDirty = true; }
        }

        /// <summary>
        /// The names of the missing documents: the row's text, or else those of the list the server fills.
        /// </summary>
        public string MissedDocuments
        {
            get
            {
                // With empty row text and missing documents named Invoice and Receipt, the result
                // is Invoice, Receipt; an empty list gives an empty string, and non-empty row text
                // always wins.
                if (string.IsNullOrEmpty(m_strMissedDocuments) && m_lstMissingDocuments != null)
                    return string.Join(", ", m_lstMissingDocuments.ConvertAll(objDocument => objDocument.DocumentName).ToArray());
                return m_strMissedDocuments;
            }
        }

        public bool Deleted
        {
            get { return m_blnDeleted; }
        }

        public bool Completed
        {
            get { return m_blnCompleted; }
        }

        /// <summary>
        /// An open item whose due date has passed.
        /// </summary>
        public bool OverDue
        {
            // DateTime.MinValue means no due date. For example, an open item due yesterday is
            // overdue, the same item once completed is not, and the comparison uses local
            // DateTime.Now.
            get { return !m_blnCompleted && m_datDateDue != DateTime.MinValue && m_datDateDue < DateTime.Now; }
        }

        public bool CheckedOut
        {
            get { return m_blnCheckedOut; }
        }

        /// <summary>
        /// True when the current user has the item checked out.
        /// </summary>
        public bool IsMine
        {
            // An ordinal, case-sensitive comparison of the names, so CheckedOutBy Admin does not
            // match a current user admin.
            get { return m_blnCheckedOut && m_strCheckedOutBy == Singleton<ClientSide>.Instance().CurrentUserName; }
        }

        public bool Exported
        {
            get { return m_blnExported; }
        }

        public bool Dirty
        {
            get { return m_blnDirty; }
        }

        public bool HasPossibleMatches
        {
            // True from either the row's flag or a non-empty list of possible matches, so a flag
            // read from the row stays true even when the list is empty.
            get { return m_blnHasPossibleMatches || (m_lstPossibleMatchedDocuments != null && m_lstPossibleMatchedDocuments.Count > 0); }
        }

        public WFItemStatus ItemStatus
        {
            // The cast does not check the number, so a value outside the enum comes back as an
            // unnamed WFItemStatus.
            get { return (WFItemStatus)m_intItemStatus; }
            set { m_intItemStatus = (int)value; m_blnDirty = true; }
        }

        public DateTime DateCreated
        {
            get { return m_datDateCreated; }
        }

        public DateTime DateDeleted
        {
            get { return m_datDateDeleted; }
        }

        public DateTime DateExported
        {
            get { return m_datDateExported; }
        }

        public DateTime DateCompleted
        {
            get { return m_datDateCompleted; }
        }

        public DateTime DateStarted
        {
            get { return m_datDateStarted; }
        }

        public DateTime DateLastCheckOut
        {
            get { return m_datDateLastCheckOut; }
        }

        public DateTime DateDue
        {
            get { return m_datDateDue; }
            // Marks Dirty; OverDue reads the new date at once, before any Update.
            set { m_datDateDue = value; m_blnDirty = true; }
        }

        public List<Document> Documents
        {
            get { return m_lstDocuments; }
            set { m_lstDocuments = value; }
        }

        public List<Note> Notes
        {
            get { return m_lstNotes; }
            set { m_lstNotes = value; }
        }

        public List<History> History
        {
            get { return m_lstHistory; }
            set { m_lstHistory = value; }
        }

        public List<Document> MissingDocuments
        {
            get { return m_lstMissingDocuments; }
            set { m_lstMissingDocuments = value; }
        }

        public List<Document> PossibleMatchedDocuments
        {
            get { return m_lstPossibleMatchedDocuments; }
            set { m_lstPossibleMatchedDocuments = value; }
        }

        public List<WFItemLink> WFItemLinks
        {
            get { return m_lstWFItemLinks; }
            set { m_lstWFItemLinks = value; }
        }

        public List<Task> Tasks
        {
            get { return m_lstTasks; }
            set { m_lstTasks = value; }
        }

        /// <summary>
        /// Fore and back colour that show the item's state: overdue, checked out, completed or
        /// otherwise.
        /// </summary>
        public List<Color> ItemStatusColors
        {
            get
            {
                // The order sets the priority: OverDue already excludes completed items, and an
                // overdue item that is checked out still shows white on red. Index 0 is the fore
                // colour and index 1 the back colour, and each read builds a new list.
                if (OverDue)
                    return new List<Color> { Color.White, Color.Red };
                if (m_blnCompleted)
                    return new List<Color> { Color.White, Color.DarkGreen };
                if (m_blnCheckedOut)
                    return new List<Color> { Color.Black, Color.Yellow };
                return new List<Color> { Color.Black, Color.White };
            }
        }
        #endregion

        #region Documents, notes and links
        public void AddDocument(Document Document)
        {
            // An unsaved item or a null document does nothing at all, not even locally, unlike
            // AddNote, which keeps the note in memory.
            if (m_intID > 0 && Document != null)
            {
                ClientSide client = Singleton<ClientSide>.Instance();
                client.AddDocumentToWFItem(client.ClientConnectionString, m_intID, Document.ID, client.CurrentUserName);
                Refresh();
            }
        }

        public void RemoveDocument(Document Document)
        {
            if (m_intID > 0 && Document != null)
            {
                ClientSide client = Singleton<ClientSide>.Instance();
                client.RemoveDocumentFromWFItem(client.ClientConnectionString, m_intID, Document.ID, client.CurrentUserName);
                Refresh();
            }
        }

        public void MoveDocument(Document document, int wfitemID)
        {
            // The two public overloads send either an ID with an empty title or zero with a title;
            // the server call receives both.
            MoveDocument(document, wfitemID, string.Empty);
        }

        public void MoveDocument(Document document, string wfitemTitle)
        {
            MoveDocument(document, 0, wfitemTitle);
        }

        private void MoveDocument(Document document, int wfitemID, string wfitemTitle)
        {
            if (m_intID > 0 && document != null)
            {
                ClientSide client = Singleton<ClientSide>.Instance();
                client.MoveDocumentToWFItem(client.ClientConnectionString, m_intID, document.ID, wfitemID, wfitemTitle, client.CurrentUserName);
                Refresh();
            }
        }

        public void AddNote(Note Note)
        {
            if (m_lstNotes == null)
                m_lstNotes = new List<Note>();
            // Added locally first, so an unsaved item keeps the note in memory; a stored item then
            // sends it and reloads.
            m_lstNotes.Add(Note);
            if (m_intID > 0)
            {
                Note.AddToWFItem(m_intID);
                Refresh();
            }
        }

        public void RemoveNote(Note Note)
        {
            if (m_lstNotes != null)
                m_lstNotes.Remove(Note);
            // Runs even for an unsaved item, and a null argument throws here; Refresh then does
            // nothing when the ID is zero.
            Note.Delete();
            Refresh();
        }

        /// <summary>
        /// Kept in memory only; the server writes the history itself.
        /// </summary>
        public void AddHistory(History History)
        {
            if (m_lstHistory == null)
                m_lstHistory = new List<History>();
            m_lstHistory.Add(History);
        }

        public void AddMissingDocument(Document Document)
        {
            if (m_intID > 0 && Document != null)
            {
                ClientSide client = Singleton<ClientSide>.Instance();
                // The whole document is passed, not just its ID as in AddDocument.
                client.AddMissingDocumentToWFItem(client.ClientConnectionString, m_intID, Document, client.CurrentUserName);
                Refresh();
            }
        }

        public void RemoveMissingDocument(Document Document)
        {
            if (m_intID > 0 && Document != null)
            {
                ClientSide client = Singleton<ClientSide>.Instance();
                client.RemoveMissingDocumentFromWFItem(client.ClientConnectionString, m_intID, Document, client.CurrentUserName);
                Refresh();
            }
        }

        public void AcceptPossibleMatch(Document document)
        {
            if (m_intID > 0 && document != null)
            {
                ClientSide client = Singleton<ClientSide>.Instance();
                client.AcceptPossibleMatch(client.ClientConnectionString, m_intID, document.ID, client.CurrentUserName);
                Refresh();
            }
        }

        public void DeclinePossibleMatch(Document document)
        {
            if (m_intID > 0 && document != null)
            {
                ClientSide client = Singleton<ClientSide>.Instance();
                client.DeclinePossibleMatch(client.ClientConnectionString, m_intID, document.ID, client.CurrentUserName);
                Refresh();
            }
        }

        /// <summary>
        /// Links and tasks are kept in memory only; the server has no operations for them.
        /// </summary>
        public void AddWFItemLink(WFItemLink Link)
        {
            if (m_lstWFItemLinks == null)
                m_lstWFItemLinks = new List<WFItemLink>();
            m_lstWFItemLinks.Add(Link);
        }

        public void RemoveWFItemLink(WFItemLink Link)
        {
            if (m_lstWFItemLinks != null)
                m_lstWFItemLinks.Remove(Link);
        }

        public void AddTask(Task Task)
        {
            if (m_lstTasks == null)
                m_lstTasks = new List<Task>();
            m_lstTasks.Add(Task);
        }

        public void RemoveTask(Task Task)
        {
            if (m_lstTasks != null)
                m_lstTasks.Remove(Task);
        }
        #endregion

        #region Data methods
        /// <summary>
        /// Sends the changed fields of a stored item; an unsaved item waits for Save.
        /// </summary>
        public void Update()
        {
            if (m_intID > 0)
            {
                ClientSide client = Singleton<ClientSide>.Instance();
                client.UpdateWFItem(client.ClientConnectionString, this, client.CurrentUserName);
                // Cleared only after the call returns, so a throwing call leaves the item Dirty;
                // unlike the immediate calls, nothing is reloaded afterwards.
                m_blnDirty = false;
            }
        }

        /// <summary>
        /// Reloads the stored item; a null or other result leaves this object unchanged.
        /// </summary>
        public void Refresh()
        {
            if (m_intID > 0)
            {
                WFItem objItem = GetWFItemByID(m_intID);
                // The ID check keeps a different item from being copied over this one.
                if (objItem != null && objItem.ID == m_intID)
                    CopyPrivateFields(objItem);
            }
        }

        /// <summary>
        /// Adds a new item and keeps the ID the server returns; a stored item is updated.
        /// </summary>
        public void Save()
        {
            if (m_intID > 0)
            {
                // A stored item is only updated, not reloaded.
                Update();
                return;
            }
            ClientSide client = Singleton<ClientSide>.Instance();
            // If the returned ID is zero or less, Refresh does nothing and the next Save adds the
            // item again.
            m_intID = client.AddNewWFItem(client.ClientConnectionString, this, client.CurrentUserName);
            m_blnDirty = false;
            Refresh();
        }

        public WFItem GetWFItemByID(int wfitemID)
        {
            ClientSide client = Singleton<ClientSide>.Instance();
            // Leaves this object untouched; it can fetch any item by ID.
            return client.GetWFItemByID(client.ClientConnectionString, wfitemID);
        }

        public void LoadWFItemByID(int wfitemID)
        {
            WFItem objItem = GetWFItemByID(wfitemID);
            // Unlike Refresh there is no ID check, so any item that comes back is copied over this
            // one.
            if (objItem != null)
                CopyPrivateFields(objItem);
        }
        #endregion

        #region Work flow
        /// <summary>
        /// Submits a new item to the work flow, or resumes the work flow of a started one.
        /// </summary>
        public void StartWorkFlow()
        {
            if (m_intID > 0)
            {
                ClientSide client = Singleton<ClientSide>.Instance();
                // New and Untouched items are added to the work flow; any other status is passed
                // to the resume call. Neither branch reloads, so the local status stays as it was
                // until Refresh.
                if (ItemStatus == WFItemStatus.New || ItemStatus == WFItemStatus.Untouched)
                    client.AddWFItemToWorkFlow(client.ClientConnectionString, m_guidInstanceGUID, m_intID, client.CurrentUserName);
                else
                    client.StartWFItemWorkFlow(client.ClientConnectionString, m_guidInstanceGUID, m_intID, ItemStatus, client.CurrentUserName);
            }
        }

        public void CheckOut()
        {
            if (m_intID > 0)
            {
                ClientSide client = Singleton<ClientSide>.Instance();
                client.CheckOutWFItem(client.ClientConnectionString, m_guidInstanceGUID, m_intID, client.CurrentUserName);
                Refresh();
            }
        }

        public void CheckIn()
        {
            if (m_intID > 0)
            {
                ClientSide client = Singleton<ClientSide>.Instance();
                // Check-in, like check-out, passes the instance GUID and reloads afterwards, so
                // CheckedOut and IsMine reflect the server's answer.
                client.CheckInWFItem(client.ClientConnectionString, m_guidInstanceGUID, m_intID, client.CurrentUserName);
                Refresh();
            }
        }

        public void ChangeStatus(WFItemStatus newStatus)
        {
            if (m_intID > 0)
            {
                ClientSide client = Singleton<ClientSide>.Instance();
                // The status is not set locally; it appears only through the reload that follows.
                client.ChangeWFItemStatus(client.ClientConnectionString, m_guidInstanceGUID, m_intID, newStatus, client.CurrentUserName);
                Refresh();
            }
        }

        public void SetOwner(string ownerName)
        {
            // Set locally before the ID check and without marking Dirty, so an unsaved item holds
            // the owner until Save.
            m_strOwnedBy = ownerName;
            if (m_intID > 0)
            {
                ClientSide client = Singleton<ClientSide>.Instance();
                client.SetWFItemOwner(client.ClientConnectionString, m_intID, ownerName, client.CurrentUserName);
                Refresh();
            }
        }
        #endregion

        #region Search and comparison methods
        public override string ToString()
        {
            // Returns the title, which is empty for a new item.
            return m_strItemTitle;
        }

        public bool FindPredicate(WFItem objItem)
        {
            // Matches on ID alone, so all unsaved items, with ID zero, match one another.
            return objItem.ID == m_intID;
        }
        #endregion
    }
}
