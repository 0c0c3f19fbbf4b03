/*
 * Exports every serialized workflow item stored in tbl_WFITEMS to folders on disk. The export runs
 * on a worker thread, which deserializes each row into the nested WFItem graph. For each of the
 * item's documents it writes one semicolon-separated line to an index file, and it writes the
 * document's bytes to a file if the document has one. Output is split into DISCn folders, each
 * capped by DiscSizeInBytes of written document bytes, and each disc into numbered subfolders.
 * Progress goes out as StartedProcessing, then one Status per row, then FinishedProcessing.
 * DestinationFolder and DiscSizeInBytes are read by the worker, so they must be set before
 * StartExport.
 */
#warning This class i used to export from the OLD SmartFlow system. Do NOT use with new system. It is kept for compatibility issues.
using System;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.IO;
using System.Text;
using System.Threading;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO.Compression;

namespace Platform.Core.ImportExport
{
    [Obsolete("This class i used to export from the OLD SmartFlow system. Do NOT use with new system. It is kept for compatibility issues.")]
    public class SmartFlowExporter
    {
        /// <summary>
        /// Subfolder rollover limit: the per-folder index starts at 1 and rises once per written
        /// file, so a subfolder rolls over after 10000 files. The check runs only before each item,
        /// so all documents of one item land in the same subfolder even if that passes the limit.
        /// </summary>
        const int INT_MAXFILESINFOLDER = 10001;
        public event EventHandler<ProcessEventArgs> FinishedProcessing;
        public event EventHandler<ProcessEventArgs> StartedProcessing;
        /// <summary>
        /// All three events are raised on the export thread, not on the thread that called
        /// StartExport, so handlers that touch UI or shared state must marshal themselves.
        /// </summary>
        public event EventHandler<ProcessEventArgs> Status;

        private readonly string m_strConnectionString = string.Empty;
        private string m_strDestinationFolder = string.Empty;
        /// <summary>
        /// Default cap of 650000000 bytes per disc folder. Only document file bytes count toward
        /// it, not the index file, and it is checked before each item, so a disc can end above the
        /// cap by up to one item's bytes.
        /// </summary>
        private long m_lngDiscSizeInBytes = 650000000;

        /// <summary>
        /// The null checks let the export run with no subscribers, since invoking a null event
        /// delegate would throw.
        /// </summary>
        protected void OnFinishedProcessing(ProcessEventArgs e)
        {
            if (this.FinishedProcessing != null)
            {
                FinishedProcessing(this, e);
            }
        }

        protected void OnStatus(ProcessEventArgs e)
        {
            if (this.Status != null)
            {
                Status(this, e);
            }
        }

        protected void OnStartedProcessing(ProcessEventArgs e)
        {
            if (this.StartedProcessing != null)
            {
                StartedProcessing(this, e);
            }
        }

        public SmartFlowExporter(string ConnectionString)
        {
            this.m_strConnectionString = ConnectionString;
        }

        /// <summary>
        /// Returns at once and gives no result; completion is signalled only by FinishedProcessing.
        /// A new Thread is a foreground thread by default, so the process stays alive until the
        /// export ends.
        /// </summary>
        public void StartExport()
        {
            Thread thrdProcess = new Thread(new ThreadStart(this.PerformExport));
            thrdProcess.Start();
        }

        /// <summary>
        /// Runs the whole export: it counts rows, streams the Object column, and rolls subfolders
        /// and discs as it writes each document. It closes the index, reader and connection before
        /// raising FinishedProcessing.
        /// </summary>
        private void PerformExport()
        {
            SqlConnection conConnection = new SqlConnection(this.m_strConnectionString);
            SqlCommand cmdCommandText = new SqlCommand();
            cmdCommandText.Connection = conConnection;
            conConnection.Open();

            //Get COunt
            cmdCommandText.CommandText = "SELECT Count(*) FROM tbl_WFITEMS";
            // The count comes from its own query, run before the reader is opened, and is used
            // only for the progress totals in the events.
            int intTotalItems = Convert.ToInt32(cmdCommandText.ExecuteScalar());

            cmdCommandText.CommandText = "Select Object from tbl_WFITEMS";
            // The reader streams one serialized item per row, and only column 0 is read below.
            SqlDataReader lstReader = cmdCommandText.ExecuteReader();

            ProcessEventArgs staEvent = new ProcessEventArgs();
            staEvent.CurrentTitle = "Starting Process";
            staEvent.StartProcessDateTime = DateTime.Now;
            staEvent.TotalNumberOfItems = intTotalItems;
            this.OnStartedProcessing(staEvent);

            // Progress index is 1-based, so the first Status event reports CurrentItem 1 of
            // TotalNumberOfItems.
            int intCurrentIndex = 1;
            int intDisc = 1;
            var strDiscFolder = "DISC" + intDisc;

            //Check Folders
            if (!Directory.Exists(this.m_strDestinationFolder)) Directory.CreateDirectory(this.m_strDestinationFolder);

            var lngTotalFileSizeForDisc = (long)0;
            int lngCurrentFolder = 1;
            WFItem currentItem;
            int lngCurrentFolderIndex = 1;

            // The first output location is DestinationFolder\DISC1\1; later subfolders and discs
            // are created as the counters roll over.
            if (!Directory.Exists(this.m_strDestinationFolder + "\\" + strDiscFolder + "\\" + lngCurrentFolder))
            {
                Directory.CreateDirectory(this.m_strDestinationFolder + "\\" + strDiscFolder + "\\" + lngCurrentFolder);
            }

            // Index file name is the disc folder name, then "_Index", then today's date as
            // yyyyMMdd, then ".txt". The file sits directly in the disc folder, beside its
            // numbered subfolders.
            var strIndexFile = strDiscFolder + "_Index" + DateTime.Now.ToString("yyyyMMdd") + ".txt";

            var file = this.m_strDestinationFolder + "\\" + strDiscFolder + "\\" + strIndexFile;

            // Passing false overwrites an index file of the same name from an earlier run on the
            // same day. Encoding.Default writes in the system's default code page on .NET
            // Framework.
            var sr = new StreamWriter(file, false, Encoding.Default);


            if (lstReader != null)
                while (lstReader.Read())
                {
                    // A new subfolder number is created on the same disc, and the per-folder file
                    // count restarts at 1.
                    if (lngCurrentFolderIndex == INT_MAXFILESINFOLDER)
                    {
                        lngCurrentFolder++;

                        Directory.CreateDirectory(this.m_strDestinationFolder + "\\" + strDiscFolder + "\\" + lngCurrentFolder);
                        lngCurrentFolderIndex = 1;
                    }

                    // Disc rollover: the current index is closed, numbering restarts at subfolder
                    // 1 and byte count 0, and a fresh DISCn folder and index file are opened. For
                    // example, once DISC1 has 650000000 written bytes, the next item goes to
                    // DISC2\1 and is listed in DISC2's index.
                    if (lngTotalFileSizeForDisc >= this.m_lngDiscSizeInBytes)
                    {
                        //Save Index File
                        sr.Flush();
                        sr.Close();

                        //Start new Disc
                        lngCurrentFolder = 1;
                        lngCurrentFolderIndex = 1;
                        lngTotalFileSizeForDisc = 0;
                        intDisc++;

                        strDiscFolder = "DISC" + intDisc;
                        strIndexFile = strDiscFolder + "_Index" + DateTime.Now.ToString("yyyyMMdd") + ".txt";
                        file = this.m_strDestinationFolder + "\\" + strDiscFolder + "\\" + strIndexFile;
                        //Check Folders
                        if (!Directory.Exists(this.m_strDestinationFolder + "\\" + strDiscFolder + "\\" + lngCurrentFolder))
                        {
                            Directory.CreateDirectory(this.m_strDestinationFolder + "\\" + strDiscFolder + "\\" + lngCurrentFolder);
                        }


                        sr = new StreamWriter(file, false, Encoding.Default);

                    }

                    // The column is cast straight to a byte array, so a NULL value in Object
                    // throws InvalidCastException and ends the export thread.
                    byte[] bytSerializedObject = (byte[])lstReader[0];
                    currentItem = new WFItem();

                    // Deserialize does not use the instance it is called on; the new WFItem only
                    // hosts the call, and the returned graph replaces it.
                    currentItem = currentItem.Deserialize(bytSerializedObject);

                    foreach (ItemObject objTemp in currentItem.Documents)
                    {
                        //Write to file
                        var fileForDocument = this.m_strDestinationFolder + "\\" + strDiscFolder + "\\" + lngCurrentFolder + "\\" + objTemp.FileName;
                        // A document without a file keeps its empty path, so that no file is written for it.
                        if (objTemp.FileName != string.Empty)
                            objTemp.FullFileName = "\\" + lngCurrentFolder + "\\" + objTemp.FileName;

                        //Write to Index file
                        var strDocument = GetItemObjectString(objTemp);

                        // Every document gets an index line, with or without a file. Its
                        // FullFileName has been rewritten relative to the disc folder, for example
                        // \3\page.tif, so the index can locate files when the disc folder is
                        // moved.
                        sr.WriteLine(strDocument);


                        // HasFile is true when FullFileName is non-empty. BinaryItem decompresses
                        // afresh on each access when the document is compressed, so the file on
                        // disc always holds the uncompressed bytes.
                        if (objTemp.HasFile)
                        {
                            // FileMode.Create replaces an existing file, so two documents with the
                            // same FileName in the same subfolder leave only the later one's
                            // bytes.
                            var fileStreamForDocument = new FileStream(fileForDocument, FileMode.Create, FileAccess.ReadWrite);
                            fileStreamForDocument.Write(objTemp.BinaryItem, 0, objTemp.BinaryItem.Length);
                            fileStreamForDocument.Flush();
                            fileStreamForDocument.Close();
                            fileStreamForDocument.Dispose();

                            // Uses the uncompressed length, the same bytes just written, so the
                            // disc cap is measured in bytes on disk.
                            lngTotalFileSizeForDisc = lngTotalFileSizeForDisc + objTemp.BinaryItem.Length;

                            // Only documents that produce a file advance the subfolder's count
                            // toward the rollover limit.
                            lngCurrentFolderIndex++;
                        }
                    }

                    // Raised once per row after all of its documents are written; CurrentTitle is
                    // the item's title.
                    var preEvent = new ProcessEventArgs
                    {
                        CurrentTitle = currentItem.ItemTitle,
                        TotalNumberOfItems = intTotalItems, CurrentItem = intCurrentIndex
                    };

                    this.OnStatus(preEvent);

                    intCurrentIndex++;
                }

            // CurrentItem is set to the counted total, not to the number of rows actually read.
            staEvent = new ProcessEventArgs();
            staEvent.CurrentTitle = "Finished Processing";
            staEvent.FinishProcessDateTime = DateTime.Now;
            staEvent.TotalNumberOfItems = intTotalItems;
            staEvent.CurrentItem = intTotalItems;

            // The index writer is closed before the reader and connection, and all of them before
            // FinishedProcessing, so handlers see complete files.
            sr.Flush();
            sr.Close();
            sr.Dispose();

            if (lstReader != null)
            {
                lstReader.Close();
                lstReader.Dispose();
            }

            conConnection.Close();
            conConnection.Dispose();
            cmdCommandText.Dispose();

            this.OnFinishedProcessing(staEvent);
        }

        /// <summary>
        /// Builds one index line of 19 fields, each wrapped in double quotes and joined by
        /// semicolons, in a fixed order ending with FullFileName. For example, InsuranceNO a and
        /// SSNNo b start the line as "a";"b";. Values are appended as they are, with no escaping of
        /// quotes or semicolons inside them. A null value gives an empty pair of quotes.
        /// </summary>
        private static string GetItemObjectString(ItemObject objDocument)
        {
            var sb = new StringBuilder();

            sb.Append("\"");
            sb.Append(objDocument.InsuranceNO);
            sb.Append("\";\"");
            sb.Append(objDocument.SSNNo);
            sb.Append("\";\"");
            sb.Append(objDocument.CompanyNo);
            sb.Append("\";\"");
            sb.Append(objDocument.DealNo);
            sb.Append("\";\"");
            sb.Append(objDocument.StartDate);
            sb.Append("\";\"");
            sb.Append(objDocument.Product);
            sb.Append("\";\"");
            sb.Append(objDocument.DocumentType);
            sb.Append("\";\"");
            sb.Append(objDocument.Pages);
            sb.Append("\";\"");
            sb.Append(objDocument.Owner);
            sb.Append("\";\"");
            sb.Append(objDocument.Payer);
            sb.Append("\";\"");
            sb.Append(objDocument.Pawner);
            sb.Append("\";\"");
            sb.Append(objDocument.InsuranceNOBA);
            sb.Append("\";\"");
            sb.Append(objDocument.Secured);
            sb.Append("\";\"");
            sb.Append(objDocument.ItemState);
            sb.Append("\";\"");
            sb.Append(objDocument.BatchNo);
            sb.Append("\";\"");
            sb.Append(objDocument.BatchID);
            sb.Append("\";\"");
            sb.Append(objDocument.BatchDate);
            sb.Append("\";\"");
            sb.Append(objDocument.Representer);
            sb.Append("\";\"");
            sb.Append(objDocument.FullFileName);
            sb.Append("\"");

            return sb.ToString();
        }

        /// <summary>
        /// Workflow item graph as stored in tbl_WFITEMS. BinaryFormatter stores private fields by
        /// name and type, so renaming or retyping any field here changes what Deserialize can fill
        /// from existing rows.
        /// </summary>
        [Serializable]
        private class WFItem
        {
            private readonly Guid m_intGuidID;
            private WFItemStatus m_statStatus = WFItemStatus.New;
            private string m_strUserName = string.Empty;
            private string m_strGroupName = string.Empty;
            private string m_strItemType = string.Empty;
            private string m_strItemID = string.Empty;
            private string m_strItemTitle = string.Empty;
            private string m_strNote = string.Empty;
            private string m_strPreviousUser = string.Empty;
            private DateTime m_datScanDate;
            private DateTime m_datDueDate;
            private System.Drawing.Image m_imgItemIcon;
            private WFItemCheckInOutStatus m_statCheckedInOutState = WFItemCheckInOutStatus.CheckedIn;
            private List<ItemObject> m_lstDocuments;
            private List<WFNote> m_lstWFNotes;
            private List<WFItemHistory> m_lstWFItemHistory;
            private List<string> m_lstMissingDocuments;

            public WFItem()
            {
                m_lstDocuments = new List<ItemObject>();
                m_lstWFNotes = new List<WFNote>();
                m_lstWFItemHistory = new List<WFItemHistory>();
                m_lstMissingDocuments = new List<string>();
                m_imgItemIcon = null;
                // Defaults apply only to items built with this constructor. BinaryFormatter does
                // not run constructors when it rebuilds [Serializable] objects, so deserialized
                // items keep their stored values.
                m_datDueDate = DateTime.Now.Add(new TimeSpan(30, 0, 0, 0));
                m_datScanDate = DateTime.Now;
                m_intGuidID = Guid.NewGuid();
            }

            public Guid ID
            {
                get { return m_intGuidID; }
            }

            public System.Drawing.Image Icon
            {
                get { return m_imgItemIcon; }
                set { m_imgItemIcon = value; }
            }

            public WFItemStatus Status
            {
                get { return m_statStatus; }
                set { m_statStatus = value; }
            }

            public string UserName
            {
                get { return m_strUserName; }
                set { m_strUserName = value; }
            }

            public string PreviousUser
            {
                get { return m_strPreviousUser; }
                set { m_strPreviousUser = value; }
            }

            public string GroupName
            {
                get { return m_strGroupName; }
                set { m_strGroupName = value; }
            }

            public DateTime SubmissionDate
            {
                get { return m_datScanDate; }
                set { m_datScanDate = value; }
            }

            public DateTime DueDate
            {
                get { return m_datDueDate; }
                set { m_datDueDate = value; }
            }

            public string ItemType
            {
                get { return m_strItemType; }
                set { m_strItemType = value; }
            }

            public string ItemTitle
            {
                get { return m_strItemTitle; }
                set { m_strItemTitle = value; }
            }

            /// <summary>
            /// Maps each defined status to a fixed display text. Values outside the enum, such as
            /// an integer cast to WFItemStatus, fall to the default text.
            /// </summary>
            public string StatusText
            {
                get
                {
                    string strReturnValue;
                    switch (m_statStatus)
                    {
                        case WFItemStatus.New:
                            strReturnValue = "Nytt";
                            break;
                        case WFItemStatus.Incomplete:
                            strReturnValue = "Komplettering";
                            break;
                        case WFItemStatus.Review:
                            strReturnValue = "Under bearbetning";
                            break;
                        case WFItemStatus.Completed:
                            strReturnValue = "Klart";
                            break;
                        case WFItemStatus.NewDocumentAdded:
                            strReturnValue = "Nytt Dokument";
                            break;
                        default:
                            strReturnValue = "Ogiltigt";
                            break;
                    }
                    return strReturnValue;
                }
            }

            public string ItemID
            {
                get { return m_strItemID; }
                set { m_strItemID = value; }
            }

            public string Note
            {
                get { return m_strNote; }
                set { m_strNote = value; }
            }

            public List<ItemObject> Documents
            {
                get { return m_lstDocuments; }
                set { m_lstDocuments = value; }
            }

            public WFItemCheckInOutStatus CheckedState
            {
                get { return m_statCheckedInOutState; }
                set { m_statCheckedInOutState = value; }
            }

            public List<WFItemHistory> History
            {
                get { return m_lstWFItemHistory; }
                set { m_lstWFItemHistory = value; }
            }

            public List<string> MissingDocuments
            {
                get { return m_lstMissingDocuments; }
                set { m_lstMissingDocuments = value; }
            }

            public List<WFNote> Notes
            {
                get { return m_lstWFNotes; }
                set { m_lstWFNotes = value; }
            }

            public void AddDocument(ItemObject Document)
            {
                this.m_lstDocuments.Add(Document);
            }

            /// <summary>
            /// Matches by ID rather than by reference, so a separately deserialized copy still
            /// removes the stored entry. The break is required because removing inside foreach
            /// makes the enumerator throw on its next step.
            /// </summary>
            public void RemoveDocument(ItemObject Document)
            {
                foreach (ItemObject objTemp in this.m_lstDocuments)
                {
                    if (objTemp.ID.Equals(Document.ID))
                    {
                        this.m_lstDocuments.Remove(objTemp);
                        break;
                    }
                }
            }

            public override string ToString()
            {
                return this.m_strItemTitle;
            }

            public void AddNote(WFNote noteItem)
            {
                this.m_lstWFNotes.Add(noteItem);
            }

            /// <summary>
            /// Same ID match as RemoveDocument; only the first note with that ID is removed.
            /// </summary>
            public void RemoveNote(WFNote noteItem)
            {
                foreach (WFNote objNote in this.m_lstWFNotes)
                {
                    if (objNote.ID.Equals(noteItem.ID))
                    {
                        this.m_lstWFNotes.Remove(objNote);
                        break;
                    }
                }
            }

            public void AddHistory(WFItemHistory history)
            {
                this.m_lstWFItemHistory.Add(history);
            }

            /// <summary>
            /// Inverse of Deserialize: the whole graph reachable from this item, including
            /// documents, notes and history, is written into one byte array.
            /// </summary>
            public byte[] SerializeThis()
            {
                var stream = new MemoryStream();
                var bf = new BinaryFormatter();
                bf.Serialize(stream, this);
                stream.Seek(0, SeekOrigin.Begin);

                return stream.ToArray();
            }

            /// <summary>
            /// The formatter uses PlatformTypeBinder to resolve types while reading the graph. The
            /// cast requires the root object to be a WFItem.
            /// </summary>
            public WFItem Deserialize(byte[] ObjectGraph)
            {
                var stream = new MemoryStream(ObjectGraph);
                stream.Seek(0, SeekOrigin.Begin);

                var bf = new BinaryFormatter { Binder = new Security.PlatformTypeBinder() };
                return (WFItem)bf.Deserialize(stream);
            }
        }

        /// <summary>
        /// One document of an item. Its payload is kept in m_bytBinaryItem, either as given or
        /// GZip-compressed according to m_blnIsCompressed, and BinaryItem converts on each get and
        /// set.
        /// </summary>
        [Serializable]
        private class ItemObject
        {
            private readonly Guid m_intGuidID;
            private string m_strFileName = string.Empty;
            private string m_strFullFileName = string.Empty;
            private readonly string m_strTitle = string.Empty;
            private string m_strFileExtension = string.Empty;
            /// <summary>
            /// The stored flag is recomputed from FullFileName every time HasFile is read, so the
            /// value here can lag until then.
            /// </summary>
            private bool m_blnHasFile;
            private bool m_blnIsCompressed;
            private byte[] m_bytBinaryItem;
            private string m_strItemState = string.Empty;
            private string m_strBatchNO = string.Empty;
            private string m_strBachID = string.Empty;
            private string m_strBatchDate = string.Empty;
            private string m_strPages = string.Empty;
            private string m_strInsuranceNo = string.Empty;
            private string m_strSSNNo = string.Empty;
            private string m_strCompanyNo = string.Empty;
            private string m_strDealNo = string.Empty;
            private string m_strStartDate = string.Empty;
            private string m_strProduct = string.Empty;
            private string m_strDocumentType = string.Empty;

            private string m_strOwner = string.Empty;
            private string m_strPayer = string.Empty;
            private string m_strPawner = string.Empty;
            private string m_strInsuranceNOBA = string.Empty;
            private string m_strRepresenter = string.Empty;
            private string m_strSecured = string.Empty;
            private string m_strName = string.Empty;

            private readonly List<WFNote> m_lstNotes;
            private readonly List<WFItemHistory> m_lstHistory;

            public ItemObject()
            {
                this.m_intGuidID = Guid.NewGuid();
                m_lstNotes = new List<WFNote>();
                m_lstHistory = new List<WFItemHistory>();
            }

            /// <summary>
            /// Setting FullFileName only parses the path; no file bytes are loaded until
            /// AcceptChanges or a BinaryItem set.
            /// </summary>
            public ItemObject(string FullFileName, bool Compress)
            {
                this.m_intGuidID = Guid.NewGuid();
                m_lstNotes = new List<WFNote>();
                m_lstHistory = new List<WFItemHistory>();

                this.FullFileName = FullFileName;
                m_blnIsCompressed = Compress;
            }

            public string Secured
            {
                get { return this.m_strSecured; }
                set { this.m_strSecured = value; }
            }

            public string Representer
            {
                get { return this.m_strRepresenter; }
                set { this.m_strRepresenter = value; }
            }

            public string InsuranceNOBA
            {
                get { return this.m_strInsuranceNOBA; }
                set { this.m_strInsuranceNOBA = value; }
            }

            public string Pawner
            {
                get { return this.m_strPawner; }
                set { this.m_strPawner = value; }
            }

            public string Payer
            {
                get { return this.m_strPayer; }
                set { this.m_strPayer = value; }
            }

            public string Owner
            {
                get { return this.m_strOwner; }
                set { this.m_strOwner = value; }
            }

            public string DocumentType
            {
                get { return this.m_strDocumentType; }
                set { this.m_strDocumentType = value; }
            }

            public string Product
            {
                get { return this.m_strProduct; }
                set { this.m_strProduct = value; }
            }

            public string StartDate
            {
                get { return this.m_strStartDate; }
                set { this.m_strStartDate = value; }
            }

            public string DealNo
            {
                get { return this.m_strDealNo; }
                set { this.m_strDealNo = value; }
            }

            public string CompanyNo
            {
                get { return this.m_strCompanyNo; }
                set { this.m_strCompanyNo = value; }
            }

            public string SSNNo
            {
                get { return this.m_strSSNNo; }
                set { this.m_strSSNNo = value; }
            }

            public string InsuranceNO
            {
                get { return this.m_strInsuranceNo; }
                set { this.m_strInsuranceNo = value; }
            }

            public string Name
            {
                get { return this.m_strName; }
                set { this.m_strName = value; }
            }

            public Guid ID
            {
                get { return m_intGuidID; }
            }

            /// <summary>
            /// Read-only; it changes only through the FullFileName setter.
            /// </summary>
            public string FileName
            {
                get { return m_strFileName; }
            }

            /// <summary>
            /// Splits the path on the last backslash and the last dot. For example,
            /// C:\scans\a.b.tif gives FileName a.b.tif and FileExtension .tif with its dot. A value
            /// with no backslash becomes the FileName whole, since LastIndexOf returns -1 and the
            /// increment makes it 0. With no dot the extension is empty. A null value throws at
            /// LastIndexOf.
            /// </summary>
            public string FullFileName
            {
                get { return m_strFullFileName; }
                set
                {
                    m_strFullFileName = value;
                    var intPosition = m_strFullFileName.LastIndexOf(@"\");
                    intPosition++;
                    m_strFileName = m_strFullFileName.Substring(intPosition);
                    intPosition = m_strFileName.LastIndexOf(".");
                    m_strFileExtension = intPosition < 0 ? string.Empty : m_strFileName.Substring(intPosition);
                    m_blnHasFile = true;
                }
            }

            public string FileExtension
            {
                get { return m_strFileExtension; }
            }

            public List<WFNote> Notes
            {
                get { return m_lstNotes; }
            }

            public List<WFItemHistory> History
            {
                get { return m_lstHistory; }
            }

            /// <summary>
            /// Get and set both return null when HasFile is false, that is when FullFileName is
            /// empty. The setter encodes with the current compression flag, so FullFileName and
            /// Compress must be set before the bytes are.
            /// </summary>
            public byte[] BinaryItem
            {
                get { return GetByteArray(m_bytBinaryItem, m_blnIsCompressed); }

                set { m_bytBinaryItem = SetByteArray(value, m_blnIsCompressed); }
            }

            /// <summary>
            /// Derived only from whether FullFileName is empty; it does not check that a file
            /// exists or that bytes were loaded.
            /// </summary>
            public bool HasFile
            {
                get
                {
                    if (m_strFullFileName != string.Empty)
                    {
                        m_blnHasFile = true;
                    }
                    else
                    {
                        m_blnHasFile = false;
                    }
                    return m_blnHasFile;
                }
            }

            public bool IsCompressed { get { return m_blnIsCompressed; } }

            public string BatchDate
            {
                get { return m_strBatchDate; }
                set { m_strBatchDate = value; }
            }

            public string BatchID
            {
                get { return m_strBachID; }
                set { m_strBachID = value; }
            }

            public string BatchNo
            {
                get { return m_strBatchNO; }
                set { m_strBatchNO = value; }
            }

            public string ItemState
            {
                get { return m_strItemState; }
                set { m_strItemState = value; }
            }

            public string Pages
            {
                get { return m_strPages; }
                set { m_strPages = value; }
            }

            public void AddNote(WFNote Note)
            {
                this.m_lstNotes.Add(Note);
            }

            public void RemoveNote(WFNote note)
            {
                foreach (WFNote objTmpNote in this.m_lstNotes)
                {
                    if (objTmpNote.ID.Equals(note.ID))
                    {
                        this.m_lstNotes.Remove(objTmpNote);
                        break;
                    }
                }
            }

            public void AddHistory(WFItemHistory history)
            {
                this.m_lstHistory.Add(history);
            }

            /// <summary>
            /// Returns null when the document has no file or when its bytes are not an image
            /// System.Drawing can decode, since the catch swallows any decoding error.
            /// </summary>
            public System.Drawing.Bitmap GetImage()
            {
                if (!this.HasFile) return null;

                try
                {
                    var ms = new MemoryStream(GetByteArray(m_bytBinaryItem, IsCompressed));
                    var bmpRetVal = new System.Drawing.Bitmap(ms);
                    return bmpRetVal;
                }
                catch
                {
                    return null;
                }
            }

            /// <summary>
            /// Only sets the flag; bytes already stored are not re-encoded, so Compress must be
            /// called before BinaryItem is set or AcceptChanges runs.
            /// </summary>
            public void Compress()
            {
                if (!IsCompressed)
                {
                    m_blnIsCompressed = true;
                }
            }

            /// <summary>
            /// Loads the file named by FullFileName into BinaryItem, compressing it if the flag is
            /// set. An empty FullFileName leaves the stored bytes as they are.
            /// </summary>
            public void AcceptChanges()
            {
                if (m_strFullFileName != string.Empty) BinaryItem = CreateByteArrayFromFile(m_strFullFileName);
            }

            public override string ToString()
            {
                return this.m_strTitle;
            }

            /// <summary>
            /// Opens the file read-only while letting other readers share it, sizes the buffer to
            /// the file length, and closes the stream in finally even when opening or reading
            /// throws.
            /// </summary>
            private static byte[] CreateByteArrayFromFile(string FileName)
            {
                FileStream objFileStream = null;
                try
                {
                    objFileStream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read);

                    var intFileLength = objFileStream.Length;

                    var bytTempFile = new byte[intFileLength];

                    objFileStream.Read(bytTempFile, 0, (int)intFileLength);

                    return bytTempFile;
                }
                finally
                {
                    if (objFileStream != null) objFileStream.Close();
                }
            }

            /// <summary>
            /// Decompresses in two passes. The first reads through a 100-byte buffer only to count
            /// the output size; a 250-byte payload reads as 100, 100, 50, then 0, giving 250. The
            /// second pass decompresses again from the start into an array of exactly that size.
            /// Uncompressed data is returned as the stored array itself, not a copy.
            /// </summary>
            private byte[] GetByteArray(byte[] ByteArray, bool Compressed)
            {
                if (!HasFile) return null;
                if (Compressed)
                {
                    var ms = new MemoryStream(ByteArray);

                    // The leaveOpen argument keeps the memory stream open when this first GZip
                    // reader is closed, which the second pass needs.
                    var tempZipStream = new GZipStream(ms, CompressionMode.Decompress, true);

                    var intTempLength = 0;

                    //Calculate Size
                    var intSize = 0;
                    var intTempSize = 0;
                    var intTempSizes = new byte[100];

                    while (true)
                    {
                        intTempSize = tempZipStream.Read(intTempSizes, 0, 100);

                        intTempLength = intTempLength + intTempSize;
                        if (intTempSize == 0)
                        {
                            break;
                        }

                        intSize = intSize + intTempSize;
                    }

                    tempZipStream.Close();

                    ms.Seek(0, SeekOrigin.Begin);

                    tempZipStream = new GZipStream(ms, CompressionMode.Decompress);

                    var bytTempSize = new byte[intSize];

                    // A read may return fewer bytes than asked, so reading goes on until all are in.
                    var intRead = 0;
                    while (intRead < intSize && (intTempSize = tempZipStream.Read(bytTempSize, intRead, intSize - intRead)) > 0)
                        intRead = intRead + intTempSize;

                    return bytTempSize;
                }
                return ByteArray;
            }

            /// <summary>
            /// Compresses into memory and returns the result, or stores the caller's array itself
            /// when compression is off. The GZip stream must be closed before ToArray so its
            /// trailer is written; leaveOpen keeps the memory stream readable afterwards. Any
            /// exception, including a null input array, makes the stored payload null.
            /// </summary>
            private byte[] SetByteArray(byte[] ByteArray, bool Compressed)
            {
                if (!HasFile) return null;
                if (Compressed)
                {
                    try
                    {
                        var ms = new MemoryStream();

                        var tempZipStream = new GZipStream(ms, CompressionMode.Compress, true);

                        tempZipStream.Write(ByteArray, 0, ByteArray.Length);
                        tempZipStream.Flush();
                        tempZipStream.Close();
                        ms.Seek(0, SeekOrigin.Begin);
                        return ms.ToArray();
                    }
                    catch
                    {
                        return null;
                    }
                }
                return ByteArray;
            }
        }

        /// <summary>
        /// Note attached to an item or document. Removal elsewhere matches on ID, so the settable
        /// ID decides which note a RemoveNote call takes out.
        /// </summary>
        [Serializable]
        private class WFNote
        {
            private string m_strUsername = string.Empty;
            private DateTime m_datDateCreated = DateTime.Now;
            private string m_strNoteText = string.Empty;
            private Guid m_ID;

            public WFNote()
            {
                this.m_datDateCreated = DateTime.Now;
                this.m_ID = Guid.NewGuid();
            }
            public string Username
            {
                get { return this.m_strUsername; }
                set { this.m_strUsername = value; }
            }

            public DateTime NoteDate
            {
                get { return this.m_datDateCreated; }
                set { this.m_datDateCreated = value; }
            }

            public string NoteText
            {
                get { return this.m_strNoteText; }
                set { this.m_strNoteText = value; }
            }

            public Guid ID
            {
                get { return this.m_ID; }
                set { this.m_ID = value; }
            }

            public override string ToString()
            {
                // Display form: the text, then a line with the author and date, then a row of
                // asterisks as a separator.
                return this.NoteText + "\r\n" + "Created by: " + this.Username + " on: " + this.NoteDate + "\r\n" + "***************";
            }
        }

        /// <summary>
        /// History entry with the same shape as WFNote: a user, a text, a time defaulting to
        /// creation, and a Guid ID.
        /// </summary>
        [Serializable]
        private class WFItemHistory
        {
            private string m_strHistoryUser = string.Empty;
            private string m_strHistoryText = string.Empty;
            private DateTime m_datHistoryDate = DateTime.Now;
            private Guid m_ID;

            public WFItemHistory()
            {
                this.m_datHistoryDate = DateTime.Now;
                this.m_ID = Guid.NewGuid();
            }

            public string HistoryText
            {
                get { return this.m_strHistoryText; }
                set { this.m_strHistoryText = value; }
            }

            public DateTime HistoryDate
            {
                get { return this.m_datHistoryDate; }
                set { this.m_datHistoryDate = value; }
            }

            public string HistoryUser
            {
                get { return this.m_strHistoryUser; }
                set { this.m_strHistoryUser = value; }
            }
            public Guid ID
            {
                get { return this.m_ID; }
                set { this.m_ID = value; }
            }

            public override string ToString()
            {
                // Display form: the text, a blank line, the user and date, then a row of asterisks
                // as a separator.
                return this.HistoryText + "\r\n\r\n" + "User: " + this.HistoryUser + " done on: " + this.HistoryDate + "\r\n" + "************";
            }
        }

        /// <summary>
        /// Item type settings with a default of 10 days for DefaultDaysBeforeOverDue.
        /// </summary>
        [Serializable]
        private class ItemType
        {
            private string m_strFilterString = string.Empty;
            private string m_strItemTypeName = string.Empty;
            private int m_intDefaultDaysBeforeOverDue = 10;

            public string ItemTypeName
            {
                get { return m_strItemTypeName; }
                set { m_strItemTypeName = value; }
            }

            public string FilteringString
            {
                get { return m_strFilterString; }
                set { m_strFilterString = value; }
            }

            public int DefaultDaysBeforeOverDue
            {
                get { return m_intDefaultDaysBeforeOverDue; }
                set { m_intDefaultDaysBeforeOverDue = value; }
            }
        }

        /// <summary>
        /// BinaryFormatter stores enum members by their numeric value, which here follows
        /// declaration order from New = 0 to NewDocumentAdded = 4. Reordering or inserting members
        /// changes how stored statuses are read.
        /// </summary>
        [Serializable]
        private enum WFItemStatus
        {
            New,
            Incomplete,
            Review,
            Completed,
            NewDocumentAdded
        }

        [Serializable]
        private enum WFItemCheckInOutStatus
        {
            CheckedIn,
            CheckedOut
        }

        /// <summary>
        /// Read by the worker before each item. A value of 0 or below makes the first check pass at
        /// once: DISC1 gets only an empty index, and every item then opens a new disc.
        /// </summary>
        public long DiscSizeInBytes { get { return m_lngDiscSizeInBytes; } set { m_lngDiscSizeInBytes = value; } }

        /// <summary>
        /// Paths are built by joining this value with backslashes, and the worker creates the
        /// folder if it is missing when the export starts.
        /// </summary>
        public string DestinationFolder { get { return m_strDestinationFolder; } set { m_strDestinationFolder = value; } }
    }
}
