/*
 * Represents a stored document record whose fields are filled from a data row and kept in step
 * with the server through the ClientSide singleton. Scalar fields tagged with DataColumnAttribute
 * hold the row values, while the child lists (metadata, files, notes, tasks and so on) start null
 * and are created on first add. An ID above zero marks a record the server already knows: several
 * add and remove methods then push the change through the child object and call Refresh, which
 * reloads this record by ID and copies its fields over. Display text comes from naming and
 * auto-folder templates whose %#...# tokens are replaced with dates, IDs and metadata values,
 * giving the title and tree path used for binding and sorting.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Drawing;
using Platform.Core.Client;
using System.Collections.Generic;

namespace Platform.Core.Objects
{
    [Serializable]
    public class Document : PlatformCoreObject, IDocument, IBindableTreeObject, IComparable<Document>
    {
        /// <summary>
        /// Fields tagged with DataColumnAttribute name the data column each value belongs to; those
        /// marked readonly have no setter in this class.
        /// </summary>
        [DataColumnAttribute("ID")]
        private int m_intID = 0;
        [DataColumnAttribute("DocumentName")]
        private string m_strDocumentName = string.Empty;
        [DataColumnAttribute("IsInWorkFlow")]
        private bool m_blnIsInWorkflow = false;
        [DataColumnAttribute("HasFile")]
        private readonly bool m_blnHasFile = false;
        [DataColumnAttribute("BatchesID")]
        private readonly int m_intBatchesID = 0;
        [DataColumnAttribute("Note")]
        private string m_strNote = string.Empty;
        [DataColumnAttribute("HasAnnotations")]
        private readonly bool m_blnHasAnnotations = false;
        [DataColumnAttribute("Enabled")]
        private readonly bool m_blnEnabled = false;
        [DataColumnAttribute("Deleted")]
        private readonly bool m_blnDeleted = false;
        [DataColumnAttribute("SecurityCode")]
        private string m_strSecurityCode = string.Empty;
        [DataColumnAttribute("ModifiedBy")]
        private readonly string m_strModifiedBy = string.Empty;
        [DataColumnAttribute("CreatedBy")]
        private readonly string m_strCreatedBy = string.Empty;
        [DataColumnAttribute("DeletedBy")]
        private readonly string m_strDeletedBy = string.Empty;
        [DataColumnAttribute("Version")]
        private readonly int m_intVersion = 0;
        /// <summary>
        /// Both info IDs default to 1 rather than 0 until a row supplies a value.
        /// </summary>
        [DataColumnAttribute("ItemNamingInfoID")]
        private readonly int m_intItemNamingInfoID = 1;
        [DataColumnAttribute("ItemNamingName")]
        private string m_strItemNamingName = string.Empty;
        /// <summary>
        /// Template for DocumentTitle; when it is null or empty the title is just DocumentName.
        /// </summary>
        [DataColumnAttribute("ItemNamingString")]
        private readonly string m_strItemNamingString = string.Empty;
        [DataColumnAttribute("AutoFolderInfoID")]
        private readonly int m_intAutoFolderInfoID = 1;
        [DataColumnAttribute("AutoFolderName")]
        private string m_strAutoFolderName = string.Empty;
        /// <summary>
        /// Template for BindableTreePath; unlike the naming template it is used even when empty,
        /// and then the path is the title alone as long as some metadata exists.
        /// </summary>
        [DataColumnAttribute("AutoFolderString")]
        private readonly string m_StrAutoFolderString = string.Empty;
        [DataColumnAttribute("DateAdded")]
        private DateTime m_datDateAdded = DateTime.MinValue;
        [DataColumnAttribute("DateDeleted")]
        private DateTime m_datDateDeleted = DateTime.MinValue;
        [DataColumnAttribute("DateModified")]
        private DateTime m_datDateModified = DateTime.MinValue;
        [DataColumnAttribute("ShowAnnotations")]
        private bool m_blnShowAnnotations = false;
        [DataColumnAttribute("IsPossibleMatch")]
        private bool m_blnIsPossibleMatch = false;

        /// <summary>
        /// Child collections stay null until assigned or until the first Add call creates them, so
        /// readers must check for null.
        /// </summary>
        private List<CustomData> m_lstMetadata = null;
        private List<CustomDataEX> m_lstCustomDataEX = null;
        private List<FileInformation> m_lstFiles = null;
        private List<Note> m_lstNotes = null;
        private List<WFItem> m_lstParentWFItems = null;
        private List<History> m_lstHistory = null;
        private List<Annotation> m_lstAnnotations = null;
        private List<Task> m_lstTasks = null;
        /// <summary>
        /// Set by the property setters and cleared by Update and Save; it is not a data column.
        /// </summary>
        private bool m_blnDirty = false;

        public Document()
        {

        }

        /// <summary>
        /// Hands the row to the base SetObjectFields to populate the column-tagged fields.
        /// </summary>
        public Document(System.Data.DataRow dRow)
        {
            this.SetObjectFields(dRow);
        }

        #region [ Properties ]

        public int ID
        {
            get { return m_intID; }
        }

        public string DocumentName
        {
            get { return m_strDocumentName; }
            // Each writable setter only marks the object dirty and does not persist anything; call
            // Update to write the change.
            set
            {
                m_strDocumentName = value;
                m_blnDirty = true;
            }
        }

        public bool IsInWorkFlow
        {
            get { return m_blnIsInWorkflow; }
            set
            {
                m_blnIsInWorkflow = value;
                m_blnDirty = true;
            }
        }

        public bool HasFile
        {
            get { return m_blnHasFile; }
        }

        public int BatchesID
        {
            get { return m_intBatchesID; }
        }

        public string Note
        {
            get { return m_strNote; }
            set
            {
                m_strNote = value;
                m_blnDirty = true;
            }
        }

        public bool HasAnnotations
        {
            get { return m_blnHasAnnotations; }
        }

        public bool ShowAnnotations
        {
            get { return m_blnShowAnnotations; }
            set
            {
                m_blnShowAnnotations = value;
                m_blnDirty = true;
            }
        }

        public bool Enabled
        {
            get { return m_blnEnabled; }
        }

        public bool Deleted
        {
            get { return m_blnDeleted; }
        }

        public string SecurityCode
        {
            get { return m_strSecurityCode; }
            set
            {
                m_strSecurityCode = value;
                m_blnDirty = true;
            }
        }

        public string CreatedBy
        {
            get { return m_strCreatedBy; }
        }

        public string ModifiedBy
        {
            get { return m_strModifiedBy; }
        }

        public string DeletedBy
        {
            get { return m_strDeletedBy; }
        }

        public int Version
        {
            get { return m_intVersion; }
        }

        public bool IsPossibleMatch
        {
            get { return m_blnIsPossibleMatch; }
        }

        /// <summary>
        /// True after any setter has run since the last Update or insert through Save.
        /// </summary>
        public bool Dirty
        {
            get { return m_blnDirty; }
        }

        public int ItemNamingInfoID
        {
            get { return m_intItemNamingInfoID; }
        }

        public int AutoFolderInfoID
        {
            get { return m_intAutoFolderInfoID; }
        }

        /// <summary>
        /// Picks the title source in order: no naming template gives DocumentName; otherwise
        /// CustomDataEXs win over CustomDatas when both have items; with neither, DocumentName
        /// again. The title is rebuilt on every read.
        /// </summary>
        public string DocumentTitle
        {
            get
            {
                if (string.IsNullOrEmpty(m_strItemNamingString))
                    return this.m_strDocumentName;
                else if (this.CustomDataEXs != null && this.CustomDataEXs.Count > 0)
                    return this.GenerateDocumentTitleEX(m_strItemNamingString);
                else if (this.CustomDatas != null && this.CustomDatas.Count > 0)
                    return this.GenerateDocumentTitle(m_strItemNamingString);
                else 
                    return this.m_strDocumentName;
            }
        }

        /// <summary>
        /// Uses the same EX-before-classic priority but does not check whether the auto-folder
        /// template is empty; both generators append DocumentTitle after the expanded template.
        /// </summary>
        public string BindableTreePath
        {
            get
            {
                if (this.CustomDataEXs != null && this.CustomDataEXs.Count > 0)
                    return this.GenerateTreePathEX(m_StrAutoFolderString);
                else if (this.CustomDatas != null && this.CustomDatas.Count > 0)
                    return this.GenerateTreePath(m_StrAutoFolderString);
                else
                    return this.m_strDocumentName;
            }
        }

        /// <summary>
        /// Workflow documents show white text on dark green and others black on white, so this
        /// property and NodeBackColor must change together.
        /// </summary>
        public Color NodeForeColor
        {
            get
            {
                if (this.m_blnIsInWorkflow)
                    return Color.White;
                else
                    return Color.Black;
            }
        }

        public Color NodeBackColor
        {
            get
            {
                if (this.m_blnIsInWorkflow)
                    return Color.DarkGreen;
                else
                    return Color.White;
            }
        }

        public System.DateTime DateAdded
        {
            get
            {
                return m_datDateAdded;
            }
        }

        public System.DateTime DateModified
        {
            get { return m_datDateModified; }
        }
        
        public System.DateTime DateDeleted
        {
            get { return m_datDateDeleted; }
        }

        /// <summary>
        /// List setters replace the reference directly and do not mark the object dirty.
        /// </summary>
        public List<Annotation> Annotations
        {
            get { return m_lstAnnotations; }
            set { m_lstAnnotations = value; }
        }

        public List<FileInformation> Files
        {
            get { return m_lstFiles; }
            set { m_lstFiles = value; }
        }

        public List<History> History
        {
            get { return m_lstHistory; }
            set { m_lstHistory = value; }
        }

        public List<Note> Notes
        {
            get { return m_lstNotes; }
            set { m_lstNotes = value; }
        }

        public List<CustomData> CustomDatas
        {
            get { return m_lstMetadata; }
            set { m_lstMetadata = value; }
        }

        public List<CustomDataEX> CustomDataEXs
        {
            get { return m_lstCustomDataEX; }
            set { m_lstCustomDataEX = value; }
        }

        public List<Task> Tasks
        {
            get { return m_lstTasks; }
            set { m_lstTasks = value; }
        }

        public List<WFItem> ParentWFItems
        {
            get { return m_lstParentWFItems; }
            set { m_lstParentWFItems = value; }
        }
        #endregion

        #region [ Add/Remove Metheods ]

        /// <summary>
        /// History, annotations and tasks are only changed in memory: unlike notes, files and
        /// custom data, these methods make no server call and do not refresh.
        /// </summary>
        public void AddHistory(History history)
        {
            if (m_lstHistory == null)
                m_lstHistory = new List<History>();

            m_lstHistory.Add(history);
        }

        /// <summary>
        /// The note joins the local list first; only when the document already has a server ID is
        /// it attached there, and Refresh then reloads this record. For an unsaved document the
        /// note stays local.
        /// </summary>
        public void AddNote(Note note)
        {
            if (m_lstNotes == null)
                m_lstNotes = new List<Note>();

            m_lstNotes.Add(note);

            if (m_intID > 0)
                note.AddToDocument(m_intID);

            Refresh();
        }

        /// <summary>
        /// Does nothing when no note list exists; otherwise the note is removed locally and its own
        /// Delete is called whether or not this document has an ID.
        /// </summary>
        public void RemoveNote(Note note)
        {
            if (m_lstNotes != null)
            {
                m_lstNotes.Remove(note);
                note.Delete();

                Refresh();
            }
        }

        public void AddAnnotation(Annotation Annotation)
        {
            if (m_lstAnnotations == null)
                m_lstAnnotations = new List<Annotation>();

            m_lstAnnotations.Add(Annotation);
        }

        public void RemoveAnnotation(Annotation Annotation)
        {
            if (m_lstAnnotations != null)
            {
                m_lstAnnotations.Remove(Annotation);
            }
        }

        public void AddCustomDataEX(CustomDataEX customDataEX)
        {
            if (m_lstCustomDataEX == null)
                m_lstCustomDataEX = new List<CustomDataEX>();

            m_lstCustomDataEX.Add(customDataEX);

            if (m_intID > 0)
                customDataEX.AddToDocument(m_intID);

            Refresh();
        }

        /// <summary>
        /// Merges incoming custom data by ColumnID in two passes: existing entries take the
        /// incoming value when it differs, then incoming entries with no matching column are added
        /// through AddCustomDataEX. Example: local {3:'A'} and incoming {3:'B', 7:'C'} modifies
        /// column 3 to 'B' and adds column 7.
        /// </summary>
        public void AddExternalCustomDataEXs(List<CustomDataEX> externalData)
        {
            if (externalData == null) return;
            // Creating the list here lets both loops enumerate CustomDataEXs without a null check.
            if (m_lstCustomDataEX == null)
                m_lstCustomDataEX = new List<CustomDataEX>();
            CustomDataEX temp;
            //update the value of the ones with the same columnID
            foreach (CustomDataEX item in this.CustomDataEXs)
            {
                temp = item;
                for (int i = 0; i < externalData.Count; i++)
                {
                    if (temp.ColumnID == externalData[i].ColumnID)
                    {
                        // ModifyCustomDataEX is called only when the value differs, so unchanged
                        // columns cause no update.
                        if (temp.Value != externalData[i].Value)
                            temp.ModifyCustomDataEX(externalData[i].Value);
                    }
                }
            }

            //add the remainder external data if it doesn't already exist
            for(int i = 0; i < externalData.Count; i++)
            {
                // The inner loop scans the whole list rather than stopping at the first match; the
                // result is the same.
                bool found = false;
                foreach (CustomDataEX item in this.CustomDataEXs)
                {
                    temp = item;
                    if (temp.ColumnID == externalData[i].ColumnID)
                        found = true;
                }

                // Each added column goes through AddCustomDataEX, so a saved document is attached
                // and refreshed once per new column.
                if (!found)
                    this.AddCustomDataEX(externalData[i]);
            }
        }

        /// <summary>
        /// Calls Delete on the item even if it was not in the list, then reloads this record.
        /// </summary>
        public void RemoveCustomDataEX(CustomDataEX customDataEX)
        {
            if (m_lstCustomDataEX != null)
            {
                m_lstCustomDataEX.Remove(customDataEX);
                customDataEX.Delete();

                Refresh();
            }
        }

        /// <summary>
        /// Add the document to a workflow item
        /// </summary>
        /// <param name="wfitemID">The workflow item's ID</param>
        public void AddToWFItem(int wfitemID)
        {
            // Does nothing for a document without a server ID, so save it first. The link is
            // recorded under the client's current user and this record is reloaded afterwards.
            if (m_intID > 0)
            {
                ClientSide client = Singleton<ClientSide>.Instance();

                client.AddDocumentToWFItem(client.ClientConnectionString, wfitemID, this.m_intID, client.CurrentUserName);

                this.Refresh();
            }
        }

        /// <summary>
        /// Add the document to a workflow item
        /// </summary>
        /// <param name="wfitemTitle">The workflow item's Title</param>
        public void AddToWFItem(string wfitemTitle)
        {
            // Same as the ID overload, but the workflow item is passed to the client by its title.
            if (m_intID > 0)
            {
                ClientSide client = Singleton<ClientSide>.Instance();

                client.AddDocumentToWFItemTitle(client.ClientConnectionString, wfitemTitle, this.m_intID, client.CurrentUserName);

                this.Refresh();
            }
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
            {
                m_lstTasks.Remove(Task);
            }
        }

        /// <summary>
        /// Like AddNote: the file is attached on the server only once the document has an ID.
        /// </summary>
        public void AddFile(FileInformation file)
        {
            if (m_lstFiles == null)
                m_lstFiles = new List<FileInformation>();

            m_lstFiles.Add(file);

            if (m_intID > 0)
                file.AddToDocument(m_intID);

            Refresh();
        }

        /// <summary>
        /// The server detach runs only for a saved document, while Refresh is called either way;
        /// for ID 0 Refresh itself does nothing.
        /// </summary>
        public void RemoveFile(FileInformation file)
        {
            if (m_lstFiles != null)
            {
                m_lstFiles.Remove(file);

                if (m_intID > 0)
                    file.RemoveFromDocument(m_intID);

                Refresh();
            }
        }
        #endregion

        #region [ Data Metheods ]

        /// <summary>
        /// Updates an existing record or inserts a new one and stores the returned ID; any ID of
        /// zero or below counts as new. The dirty flag is cleared first, then Refresh reloads the
        /// server's copy of the fields.
        /// </summary>
        public void Update()
        {
            ClientSide client = Singleton<ClientSide>.Instance();

            if (m_intID > 0)
                client.UpdateDocument(client.ClientConnectionString, this, client.CurrentUserName);
            else
                m_intID = client.AddNewDocument(client.ClientConnectionString, this, client.CurrentUserName);

            m_blnDirty = false;
            Refresh();
        }

        /// <summary>
        /// Inserts only when ID is exactly 0; an already saved document is left untouched and stays
        /// dirty, so use Update to persist edits. A negative ID makes Save do nothing while Update
        /// would insert.
        /// </summary>
        public void Save()
        {
            if (m_intID == 0)
            {
                ClientSide client = Singleton<ClientSide>.Instance();

                m_intID = client.AddNewDocument(client.ClientConnectionString, this, client.CurrentUserName);
                m_blnDirty = false;

                Refresh();
            }
        }

        /// <summary>
        /// Copies the reloaded fields only when the returned object exists and has the same ID; a
        /// null result leaves this object unchanged. Unsaved documents are not reloaded.
        /// </summary>
        public void Refresh()
        {
            if (m_intID > 0)
            {
                ClientSide client = Singleton<ClientSide>.Instance();

                Document objDoc = client.GetDocumentByID(client.ClientConnectionString, this.m_intID);

                if (objDoc != null)
                    if (this.m_intID == objDoc.m_intID)
                        CopyPrivateFields(objDoc);
            }
        }

        /// <summary>
        /// Asks the server to delete the record but keeps the local ID and field values unchanged.
        /// </summary>
        public void Delete()
        {
            if (m_intID > 0)
            {
                ClientSide client = Singleton<ClientSide>.Instance();

                client.DeleteDocumentByID(client.ClientConnectionString, this.m_intID, client.CurrentUserName);
            }
        }

        #endregion

        #region [ Public / Private Methods ]
        /// <summary>
        /// Returns the generated title, so anything that displays the object through ToString shows
        /// the template-expanded name.
        /// </summary>
        public override string ToString()
        {
            return DocumentTitle;
        }

        /// <summary>
        /// Generate the Document title
        /// </summary>
        /// <param name="ItemNamingString">
        /// The String Format: %#0# ... where:
        /// 0 is the CustomDatas.DataCollection[0]
        /// D = Date, T = Time
        /// D1 = Date Added, D2 = Date and Time Added, T1 = Time Added, T2 = left as is
        /// BI = Batch ID
        /// ID = Document ID
        /// UI = User ID
        /// </param>
        private string GenerateDocumentTitle(string ItemNamingString)
        {
            // Precondition: CustomDatas[0] exists, which DocumentTitle ensures by checking Count.
            // Numeric tokens are queued only for the indexes of that first item's DataCollection,
            // so a template index at or past its Count is left in the text as written.
            StringBuilder sbDocTitle = new StringBuilder(ItemNamingString);
            string temp;

            Queue<string> ProcessOrder = new Queue<string>();
            // Example: with three entries indexNumber is 2 and tokens %#0#, %#1# and %#2# are
            // queued.
            int indexNumber = this.CustomDatas[0].DataCollection.Count - 1;
            for (int indexItr = 0; indexItr <= indexNumber; indexItr++)
            {
                ProcessOrder.Enqueue("%#" + indexItr + "#");
            }
            ProcessOrder.Enqueue("%#D1#");
            ProcessOrder.Enqueue("%#D2#");
            ProcessOrder.Enqueue("%#T1#");
            ProcessOrder.Enqueue("%#T2#");
            ProcessOrder.Enqueue("%#BI#");
            ProcessOrder.Enqueue("%#ID#");
            ProcessOrder.Enqueue("%#UI#");

            // Tokens are substituted in queue order with every occurrence replaced, so a later
            // token inside a value inserted by an earlier one is also substituted.
            while (ProcessOrder.Count > 0)
            {
                temp = ProcessOrder.Dequeue();
                // Strips the two-character prefix and the trailing '#': for %#D1# (length 5)
                // Substring(2, 2) gives D1, and for %#12# it gives 12.
                string metadataInfo = temp.Substring(2, temp.Length - 3).ToUpper();

                switch (metadataInfo)
                {
                    case "D1":
                        sbDocTitle.Replace(temp, m_datDateAdded.ToShortDateString());
                        break;
                    case "D2":
                        sbDocTitle.Replace(temp, m_datDateAdded.ToString());
                        break;
                    case "UI":
                        sbDocTitle.Replace(temp, m_strCreatedBy);
                        break;
                    case "T1":
                        sbDocTitle.Replace(temp, m_datDateAdded.ToShortTimeString());
                        break;
                    // T2 is queued but never replaced, so it stays in the title as typed.
                    case "T2":
                        break;
                    case "BI":
                        sbDocTitle.Replace(temp, m_intBatchesID.ToString());
                        break;
                    case "ID":
                        sbDocTitle.Replace(temp, m_intID.ToString());
                        break;
                    // Only the queued numeric tokens reach this branch, so the conversion never
                    // meets letters.
                    default:
                        sbDocTitle.Replace(temp
                            , this.CustomDatas[0].DataCollection[Convert.ToInt32(metadataInfo)].Value);
                        break;
                }
            }

            return sbDocTitle.ToString();
        }

        /// <summary>
        /// Generate the Document title
        /// </summary>
        /// <param name="ItemNamingString">
        /// The String Format: %#0# ... where:
        /// 0 is the column ID of a CustomDataEX
        /// D = Date, T = Time
        /// D1 = Date Added, D2 = Date and Time Added, T1 = Time Added, T2 = left as is
        /// BI = Batch ID
        /// ID = Document ID
        /// UI = User ID
        /// </param>
        private string GenerateDocumentTitleEX(string ItemNamingString)
        {
            // Unlike the classic version, numeric tokens do not depend on a collection size:
            // indexes 0 to 50 are always queued and matched against ColumnID, so a token for a
            // column above 50 is never substituted.
            StringBuilder sbDocTitle = new StringBuilder(ItemNamingString);
            string temp;
            Queue<string> ProcessOrder = new Queue<string>();
            for (int indexItr = 0; indexItr <= 50; indexItr++)
            {
                ProcessOrder.Enqueue("%#" + indexItr + "#");
            }
            ProcessOrder.Enqueue("%#D1#");
            ProcessOrder.Enqueue("%#D2#");
            ProcessOrder.Enqueue("%#T1#");
            ProcessOrder.Enqueue("%#T2#");
            ProcessOrder.Enqueue("%#BI#");
            ProcessOrder.Enqueue("%#ID#");
            ProcessOrder.Enqueue("%#UI#");

            while (ProcessOrder.Count > 0)
            {
                temp = ProcessOrder.Dequeue();
                string metadataInfo = temp.Substring(2, temp.Length - 3).ToUpper();

                // continue skips the metadata lookup below for the named tokens; only numeric
                // tokens fall through the switch.
                switch (metadataInfo)
                {
                    case "D1":
                        sbDocTitle.Replace(temp, m_datDateAdded.ToShortDateString());
                        continue;
                    case "D2":
                        sbDocTitle.Replace(temp, m_datDateAdded.ToString());
                        continue;
                    case "UI":
                        sbDocTitle.Replace(temp, m_strCreatedBy);
                        continue;
                    case "T1":
                        sbDocTitle.Replace(temp, m_datDateAdded.ToShortTimeString());
                        continue;
                    case "T2":
                        continue;
                    case "BI":
                        sbDocTitle.Replace(temp, m_intBatchesID.ToString());
                        continue;
                    case "ID":
                        sbDocTitle.Replace(temp, m_intID.ToString());
                        continue;
                }
                
                int metadataId = Convert.ToInt32(metadataInfo);
                bool metadataFound = false;
                // If several items share the column ID, the first replaces every occurrence and
                // later ones find nothing left to replace.
                foreach (CustomDataEX cdEx in this.CustomDataEXs)
                {
                    if (cdEx.ColumnID == metadataId)
                    {
                        sbDocTitle.Replace(temp, cdEx.Value);
                        metadataFound = true;
                    }
                }
                // A column with no matching item is blanked: template '%#4# - %#ID#' with no
                // column 4 and ID 12 yields ' - 12'.
                if(!metadataFound)
                    sbDocTitle.Replace(temp, string.Empty);
            }

            return sbDocTitle.ToString();
        }

        /// <summary>
        /// Generate the tree path.
        /// </summary>
        /// <param name="autoFolderString">The String Format: %#0n#\%D1%\%T1% ... where:
        /// 0n is the CustomDatas.DataCollection[n]
        /// D = Date, T = Time
        /// D1 = Date Added, D2 = Date and Time Added, T1 = Time Added, T2 = left as is
        /// BI = Batch ID
        /// ID = Document ID
        /// UI = User ID</param>
        /// <returns>Returns the document tree path</returns>
        private string GenerateTreePath(string autoFolderString)
        {
            // Same precondition as GenerateDocumentTitle: CustomDatas[0] must exist.
            StringBuilder sbAutoFolder = new StringBuilder(autoFolderString);
            string temp;

            Queue<string> ProcessOrder = new Queue<string>();
            int indexNumber = this.CustomDatas[0].DataCollection.Count - 1;
            for (int indexItr = 0; indexItr <= indexNumber; indexItr++)
            {
                ProcessOrder.Enqueue("%#" + indexItr + "#");
            }
            ProcessOrder.Enqueue("%#D1#");
            ProcessOrder.Enqueue("%#D2#");
            ProcessOrder.Enqueue("%#T1#");
            ProcessOrder.Enqueue("%#T2#");
            ProcessOrder.Enqueue("%#BI#");
            ProcessOrder.Enqueue("%#ID#");
            ProcessOrder.Enqueue("%#UI#");

            while (ProcessOrder.Count > 0)
            {
                temp = ProcessOrder.Dequeue();
                string metadataInfo = temp.Substring(2, temp.Length - 3).ToUpper();

                switch (metadataInfo)
                {
                    case "D1":
                        sbAutoFolder.Replace(temp, m_datDateAdded.ToShortDateString());
                        break;
                    case "D2":
                        sbAutoFolder.Replace(temp, m_datDateAdded.ToString());
                        break;
                    case "UI":
                        sbAutoFolder.Replace(temp, m_strCreatedBy);
                        break;
                    case "T1":
                        sbAutoFolder.Replace(temp, m_datDateAdded.ToShortTimeString());
                        break;
                    case "T2":
                        break;
                    case "BI":
                        sbAutoFolder.Replace(temp, m_intBatchesID.ToString());
                        break;
                    case "ID":
                        sbAutoFolder.Replace(temp, m_intID.ToString());
                        break;
                    // Each metadata value gets a trailing backslash so it becomes a folder level,
                    // while date, ID and user tokens get none. Example: '%#0#%#1#' with values A
                    // and B and title Doc gives A\B\Doc.
                    default:
                        sbAutoFolder.Replace(temp
                            , this.CustomDatas[0].DataCollection[Convert.ToInt32(metadataInfo)].Value + "\\");
                        break;
                }
            }
            // The title is always appended last, so the template only supplies the folder part.
            sbAutoFolder.Append(DocumentTitle);
            return sbAutoFolder.ToString();
        }

        /// <summary>
        /// Generate the tree path.
        /// </summary>
        /// <param name="autoFolderString">The String Format: %#0n#\%D1%\%T1% ... where:
        /// 0n is the column ID of a CustomDataEX
        /// D = Date, T = Time
        /// D1 = Date Added, D2 = Date and Time Added, T1 = Time Added, T2 = left as is
        /// BI = Batch ID
        /// ID = Document ID
        /// UI = User ID</param>
        /// <returns>Returns the document tree path</returns>
        private string GenerateTreePathEX(string autoFolderString)
        {
            StringBuilder sbAutoFolder = new StringBuilder(autoFolderString);
            string temp;

            Queue<string> ProcessOrder = new Queue<string>();
            for (int indexItr = 0; indexItr <= 50; indexItr++)
                ProcessOrder.Enqueue("%#" + indexItr + "#");
            
            ProcessOrder.Enqueue("%#D1#");
            ProcessOrder.Enqueue("%#D2#");
            ProcessOrder.Enqueue("%#T1#");
            ProcessOrder.Enqueue("%#T2#");
            ProcessOrder.Enqueue("%#BI#");
            ProcessOrder.Enqueue("%#ID#");
            ProcessOrder.Enqueue("%#UI#");

            while (ProcessOrder.Count > 0)
            {
                temp = ProcessOrder.Dequeue();
                string metadataInfo = temp.Substring(2, temp.Length - 3).ToUpper();

                switch (metadataInfo)
                {
                    case "D1":
                        sbAutoFolder.Replace(temp, m_datDateAdded.ToShortDateString());
                        continue;
                    case "D2":
                        sbAutoFolder.Replace(temp, m_datDateAdded.ToString());
                        continue;
                    case "UI":
                        sbAutoFolder.Replace(temp, m_strCreatedBy);
                        continue;
                    case "T1":
                        sbAutoFolder.Replace(temp, m_datDateAdded.ToShortTimeString());
                        continue;
                    case "T2":
                        continue;
                    case "BI":
                        sbAutoFolder.Replace(temp, m_intBatchesID.ToString());
                        continue;
                    case "ID":
                        sbAutoFolder.Replace(temp, m_intID.ToString());
                        continue;
                }
                
                // Same lookup as GenerateDocumentTitleEX, but a match adds a trailing backslash
                // and a missing column is dropped with no separator, so it leaves no empty folder
                // level.
                int metadataId = Convert.ToInt32(metadataInfo);
                bool metadataFound = false;
                foreach(CustomDataEX cdEx in this.CustomDataEXs)
                {
                    if (cdEx.ColumnID == metadataId)
                    {
                        sbAutoFolder.Replace(temp
                            , cdEx.Value + "\\");
                            metadataFound = true;
                    }
                }
                if(!metadataFound)
                    sbAutoFolder.Replace(temp, string.Empty);
            }
            
            sbAutoFolder.Append(DocumentTitle);
            return sbAutoFolder.ToString();
        }

        #endregion

        #region IFindable Members

        /// <summary>
        /// Matches solely by ID, so two unsaved documents with ID 0 match each other.
        /// </summary>
        public bool FindPredicate(IDocument objItem)
        {
            if (objItem.ID == this.m_intID)
                return true;
            else
                return false;
        }

        #endregion

        #region <IComparable Members>

        /// <summary>
        /// Orders by DocumentName with string.CompareTo; other and this document's name must not be
        /// null.
        /// </summary>
        public int CompareTo(Document other)
        {
            return this.DocumentName.CompareTo(other.DocumentName);
        }

        /// <summary>
        /// Sorts by the generated title, which is rebuilt from the templates on every comparison.
        /// </summary>
        public static Comparison<Document> TitleComparison = delegate(Document doc1, Document doc2)
        {
            return doc1.DocumentTitle.CompareTo(doc2.DocumentTitle);
        };

        /// <summary>
        /// Sorts by numeric ID, so unsaved documents with ID 0 sort together.
        /// </summary>
        public static Comparison<Document> IDComparison = delegate(Document doc1, Document doc2)
        {
            return doc1.ID.CompareTo(doc2.ID);
        };
        
        #endregion
    }
}
