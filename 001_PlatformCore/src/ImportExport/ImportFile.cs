using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Security.Cryptography;

namespace Platform.Core.ImportExport
{
    /// <summary>
    /// Used for reading and creating Import files.
    /// </summary>
    public class ImportFile : Stream
    {
        public static readonly string IMPORTFILEDATEFORMAT = "yyyy-MM-dd HH:mm:ss";

        #region Private Constants
        private const string IMPORTFILE = "ImportFile";
        private const string ATTR_DATECREATED = "DateCreated";
        private const string ATTR_VERSION = "Version";
        private const string ATTR_CUSTOMER = "Customer";

        private const string WORKFLOWITEM = "WorkflowItem";
        private const string ATTR_TITLE = "Title";
        private const string ATTR_WF_GROUPID = "GroupID";
        private const string ATTR_WF_ITEMTYPEID = "ItemTypeID";
        private const string ATTR_WF_ITEMSTATUS = "ItemStatus";
        private const string ATTR_WF_CURRENTUSER = "CurrentUsername";
        private const string ATTR_WF_PREVIOUSUSER = "PreviousUsername";
        private const string ATTR_WF_SUBMISSIONDATE = "SubmissionDate";
        private const string ATTR_WF_DUEDATE = "DueDate";
        
        private const string MISSINGDOCUMENT = "MissingDocument";
        private const string ATTR_MISSDOC_DOCUMENTNAME = "DocumentName";
        private const string ATTR_MISSDOC_DOCIDENTITY = "DocumentIdentity";

        private const string DOCUMENT = "Document";
        private const string ATTR_DOC_SECURITYCODE = "SecurityCode";
        private const string ATTR_DOC_ITEMNAMINGINFOID = "ItemNamingInfoID";
        private const string ATTR_DOC_AUTOFOLDERINFOID = "AutoFolderInfoID";
        private const string ATTR_DOC_INWORKFLOW = "InWorkflow";
        private const string ATTR_DOC_PARENTWORKFLOW = "ParentWorkflowItem";

        private const string CUSTOMDATA = "CustomData";
        private const string ATTR_CUSTOMDATA_ID = "ExID";

        private const string HISTORY = "History";
        private const string NOTE = "Note";
        private const string USERNAME = "Username";
        private const string ATTR_ITEMTYPE = "ItemType";

        private const string FILE = "File";
        private const string FILE_STOREINDB = "StoreFileInDB";


        private const string ERR_TheFileIsNotInWriteMode = "The file is not in write mode!";
        #endregion

        #region Private Variables
        private readonly string m_strFileName = string.Empty;

        // XML Writer
        private readonly XmlTextWriter txtWriter;

        // XML Reader
        private XmlTextReader txtReader;

        private readonly FileMode m_typFilemode;
        #endregion

        #region Constructors
        /// <summary>
        /// Used for reading an import/export file
        /// </summary>
        /// <param name="filename"></param>
        public ImportFile(string filename)
        {
            m_strFileName = filename;
            m_typFilemode = FileMode.Open;
            txtReader = CreateReader();
        }
        /// <summary>
        /// Used for creating an import/export file
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="customerName"></param>
        /// <param name="fileversion"></param>
        public ImportFile(string filename, string customerName, int fileversion)
        {
            m_strFileName = filename;
            m_typFilemode = FileMode.CreateNew;
            txtWriter = new XmlTextWriter(filename, Encoding.UTF8);

            txtWriter.Formatting = Formatting.Indented;
            txtWriter.WriteStartDocument(true);

            txtWriter.WriteStartElement(ImportFile.IMPORTFILE);
            txtWriter.WriteAttributeString(ATTR_CUSTOMER, customerName);
            txtWriter.WriteAttributeString(ATTR_VERSION, fileversion.ToString());
            txtWriter.WriteAttributeString(ATTR_DATECREATED, DateTime.Now.ToShortDateString());
        }
        #endregion

        #region ImportFile Methods Must Override

        public override void Flush()
        {
            if (txtWriter != null)
                txtWriter.Flush();
        }

        public override void Close()
        {
            base.Close();

            if (txtReader != null)
                txtReader.Close();

            if (txtWriter != null)
            {
                txtWriter.Close();
            }
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }

        public override bool CanRead
        {
            get
            {
                return (this.m_typFilemode == FileMode.Open);
            }
        }

        public override bool CanSeek
        {
            get
            {
                return false;
            }
        }

        public override bool CanWrite
        {
            get
            {
                return (this.m_typFilemode == FileMode.CreateNew);
            }
        }

        public override long Length
        {
            get
            {
                return 0;
            }
        }
        public override long Position
        {
            get
            {
                return txtReader.LineNumber;
            }
            set
            {
                // unused for fake stream
            }
        }

        #endregion

        #region Properties
        /// <summary>
        /// Returns the file name used by the import/export file
        /// </summary>
        public string ImportFilename
        {
            get
            {
                return m_strFileName;
            }
        }
        /// <summary>
        /// Returns the line position of the reader
        /// </summary>
        public int LinePosition
        {
            get
            {
                return txtReader.LinePosition;
            }
        }
        
        /// <summary>
        /// Returns the line number of the reader
        /// </summary>
        public int LineNumber
        {
            get
            {
                return txtReader.LineNumber;
            }
        }
        #endregion

        #region Import Writing
        /// <summary>
        /// Opens and writes the local data of the Workflow Item
        /// </summary>
        /// <param name="title"></param>
        /// <param name="groupID"></param>
        /// <param name="itemtypeID"></param>
        public void StartWorkflowItem(string title, string groupID, string itemtypeID)
        {
            if (!CanWrite)
                throw new Exception(ERR_TheFileIsNotInWriteMode);

            txtWriter.WriteStartElement(WORKFLOWITEM);
            txtWriter.WriteAttributeString(ATTR_TITLE, title);
            txtWriter.WriteAttributeString(ATTR_WF_GROUPID, groupID);
            txtWriter.WriteAttributeString(ATTR_WF_ITEMTYPEID, itemtypeID);
            txtWriter.WriteAttributeString(ATTR_WF_ITEMSTATUS, string.Empty);
            txtWriter.WriteAttributeString(ATTR_WF_CURRENTUSER, string.Empty);
            txtWriter.WriteAttributeString(ATTR_WF_PREVIOUSUSER, string.Empty);
            txtWriter.WriteAttributeString(ATTR_WF_SUBMISSIONDATE, string.Empty);
            txtWriter.WriteAttributeString(ATTR_WF_DUEDATE, string.Empty);
        }
        /// <summary>
        /// Opens and writes the local data of the Workflow Item
        /// </summary>
        /// <param name="title"></param>
        /// <param name="groupID"></param>
        /// <param name="itemtypeID"></param>
        /// <param name="itemStatus"></param>
        /// <param name="currentUsername"></param>
        /// <param name="previousUser"></param>
        /// <param name="submissionDate"></param>
        /// <param name="dueDate"></param>
        public void StartWorkflowItem(string title, string groupID, string itemtypeID, int itemStatus, string currentUsername, string previousUser, DateTime submissionDate, DateTime dueDate)
        {
            if (!CanWrite)
                throw new Exception(ERR_TheFileIsNotInWriteMode);

            txtWriter.WriteStartElement(WORKFLOWITEM);
            txtWriter.WriteAttributeString(ATTR_TITLE, title);
            txtWriter.WriteAttributeString(ATTR_WF_GROUPID, groupID);
            txtWriter.WriteAttributeString(ATTR_WF_ITEMTYPEID, itemtypeID);
            txtWriter.WriteAttributeString(ATTR_WF_ITEMSTATUS , itemStatus.ToString());
            txtWriter.WriteAttributeString(ATTR_WF_CURRENTUSER, currentUsername);
            txtWriter.WriteAttributeString(ATTR_WF_PREVIOUSUSER, previousUser);
            txtWriter.WriteAttributeString(ATTR_WF_SUBMISSIONDATE, submissionDate.ToString(ImportFile.IMPORTFILEDATEFORMAT));
            txtWriter.WriteAttributeString(ATTR_WF_DUEDATE, dueDate.ToString(ImportFile.IMPORTFILEDATEFORMAT));
        }

        /// <summary>
        /// Closes the local data of the Workflow Item
        /// </summary>
        public void EndWorkFlowItem()
        {
            EndCurrentElement();
        }

        /// <summary>
        /// Opens and writes the local data of the Document Item.
        /// </summary>
        /// <param name="documentName"></param>
        /// <param name="securityCode"></param>
        /// <param name="autoFolderID"></param>
        /// <param name="itemNamingID"></param>
        /// <param name="inWorkflow"></param>
        /// <param name="parentWorkflowItem"></param>
        public void StartDocumentItem(string documentName, string securityCode, string itemNamingID, string autoFolderID, string inWorkflow, string parentWorkflowItem)
        {
            if (!CanWrite)
                throw new Exception(ERR_TheFileIsNotInWriteMode);

            txtWriter.WriteStartElement(DOCUMENT);
            txtWriter.WriteAttributeString(ATTR_TITLE, documentName);
            txtWriter.WriteAttributeString(ATTR_DOC_SECURITYCODE, securityCode);
            txtWriter.WriteAttributeString(ATTR_DOC_ITEMNAMINGINFOID, itemNamingID);
            txtWriter.WriteAttributeString(ATTR_DOC_AUTOFOLDERINFOID, autoFolderID);
            txtWriter.WriteAttributeString(ATTR_DOC_INWORKFLOW, inWorkflow);
            txtWriter.WriteAttributeString(ATTR_DOC_PARENTWORKFLOW, parentWorkflowItem);
        }

        /// <summary>
        /// Closes the local data of the Document Item
        /// </summary>
        public void EndDocumentItem()
        {
            EndCurrentElement();
        }

        /// <summary>
        /// Opens and writes the custom data item.
        /// </summary>
        /// <param name="columnID"></param>
        /// <param name="value"></param>
        public void StartCustomDataItem(string columnID, string value)
        {
            if (!CanWrite)
                throw new Exception(ERR_TheFileIsNotInWriteMode);

            txtWriter.WriteStartElement(CUSTOMDATA);
            txtWriter.WriteAttributeString(ATTR_CUSTOMDATA_ID, columnID);
            txtWriter.WriteString(value);
        }

        /// <summary>
        /// Writes the whole custom data item. 
        /// </summary>
        /// <param name="columnID"></param>
        /// <param name="value"></param>
        /// <param name="endElement"></param>
        public void StartCustomDataItem(string columnID, string value, bool endElement)
        {
            StartCustomDataItem(columnID, value);
            
            if (CanWrite && endElement)
                EndCurrentElement();
        }
        /// <summary>
        /// Closes the custom data item
        /// </summary>
        public void EndCustomDataItem()
        {
            EndCurrentElement();
        }


        /// <summary>
        ///  Opens and writes the history item
        /// </summary>
        /// <param name="historyText"></param>
        /// <param name="dateCreated"></param>
        /// <param name="itemType"></param>
        /// <param name="userName"></param>
        public void StartHistoryItem(string historyText, DateTime dateCreated, ItemType itemType, string userName)
        {
            if (!CanWrite)
                throw new Exception(ERR_TheFileIsNotInWriteMode);

            txtWriter.WriteStartElement(HISTORY);
            txtWriter.WriteAttributeString(ATTR_ITEMTYPE, ((int)itemType).ToString());
            txtWriter.WriteAttributeString(ATTR_DATECREATED, dateCreated.ToString(IMPORTFILEDATEFORMAT));
            txtWriter.WriteAttributeString(USERNAME, userName);
            txtWriter.WriteString(historyText);
        }
        /// <summary>
        /// Writes the whole history item
        /// </summary>
        /// <param name="historyText"></param>
        /// <param name="dateCreated"></param>
        /// <param name="itemType"></param>
        /// <param name="userName"></param>
        /// <param name="endElement"></param>
        public void StartHistoryItem(string historyText, DateTime dateCreated, ItemType itemType, string userName, bool endElement)
        {
            StartHistoryItem(historyText, dateCreated, itemType, userName);

            if (CanWrite && endElement)
                EndCurrentElement();
        }
        /// <summary>
        /// Closes the history item
        /// </summary>
        public void EndHistoryItem()
        {
            EndCurrentElement();
        }


        /// <summary>
        /// Opens and writes the note item
        /// </summary>
        /// <param name="noteText"></param>
        /// <param name="dateCreated"></param>
        /// <param name="itemType"></param>
        /// <param name="userName"></param>
        public void StartNoteItem(string noteText, DateTime dateCreated, ItemType itemType, string userName)
        {
            if (!CanWrite)
                throw new Exception(ERR_TheFileIsNotInWriteMode);

            txtWriter.WriteStartElement(NOTE);
            txtWriter.WriteAttributeString(ATTR_ITEMTYPE, ((int)itemType).ToString());
            txtWriter.WriteAttributeString(ATTR_DATECREATED, dateCreated.ToString(IMPORTFILEDATEFORMAT));
            txtWriter.WriteAttributeString(USERNAME, userName);
            txtWriter.WriteString(noteText);
        }
        /// <summary>
        /// Writes the whole note item
        /// </summary>
        /// <param name="noteText"></param>
        /// <param name="dateCreated"></param>
        /// <param name="itemType"></param>
        /// <param name="userName"></param>
        /// <param name="endElement"></param>
        public void StartNoteItem(string noteText, DateTime dateCreated, ItemType itemType, string userName, bool endElement)
        {
            StartNoteItem(noteText, dateCreated, itemType, userName);

            if (CanWrite && endElement)
                EndCurrentElement();
        }
        /// <summary>
        /// Closes the note item
        /// </summary>
        public void EndNoteItem()
        {
            EndCurrentElement();
        }


        /// <summary>
        /// Opens and writes the file item
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="storeInDatabase"></param>
        public void StartFileItem(string fileName, bool storeInDatabase)
        {
            if (!CanWrite)
                throw new Exception(ERR_TheFileIsNotInWriteMode);

            txtWriter.WriteStartElement(FILE);
            txtWriter.WriteAttributeString(FILE_STOREINDB, (storeInDatabase ? "1" : "0"));
            txtWriter.WriteString(fileName);
        }
        /// <summary>
        /// Writes the file item
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="storeInDatabase"></param>
        /// <param name="endElement"></param>
        public void StartFileItem(string fileName, bool storeInDatabase, bool endElement)
        {
            StartFileItem(fileName, storeInDatabase);

            if (CanWrite && endElement)
                EndCurrentElement();
        }
        /// <summary>
        /// Closes the file item
        /// </summary>
        public void EndFileItem()
        {
            EndCurrentElement();
        }


        /// <summary>
        /// Writes the missing document item - the item on which the import reformat will be asked to leave, delete or supply a missing file
        /// </summary>
        /// <param name="missingDocument"></param>
        /// <param name="endElement"></param>
        public void StartMissingDocumentItem(string missingDocument, bool endElement)
        {
            if (!CanWrite)
                throw new Exception(ERR_TheFileIsNotInWriteMode);

            txtWriter.WriteStartElement(MISSINGDOCUMENT);
            txtWriter.WriteAttributeString(ATTR_MISSDOC_DOCUMENTNAME, missingDocument);
            txtWriter.WriteAttributeString(ATTR_MISSDOC_DOCIDENTITY, string.Empty);

            if (CanWrite && endElement)
                EndCurrentElement();
        }
        /// <summary>
        /// Writes the missing document item - the item on which the import reformat will be asked to leave, delete or supply a missing file
        /// </summary>
        /// <param name="missingDocument"></param>
        /// <param name="documentIdentity"></param>
        /// <param name="endElement"></param>
        public void StartMissingDocumentItem(string missingDocument, string documentIdentity, bool endElement)
        {
            if (!CanWrite)
                throw new Exception(ERR_TheFileIsNotInWriteMode);

            txtWriter.WriteStartElement(MISSINGDOCUMENT);
            txtWriter.WriteAttributeString(ATTR_MISSDOC_DOCUMENTNAME, missingDocument);
            txtWriter.WriteAttributeString(ATTR_MISSDOC_DOCIDENTITY, documentIdentity);

            if (CanWrite && endElement)
                EndCurrentElement();
        }

        /// <summary>
        /// Closes the missing document item
        /// </summary>
        public void EndMissingDocumentItem()
        {
            EndCurrentElement();
        }

        private void EndCurrentElement()
        {
            if (!CanWrite)
                throw new Exception(ERR_TheFileIsNotInWriteMode);

            txtWriter.WriteEndElement();
        }
        #endregion

        #region Import Reading
        /// <summary>
        /// Main method for invoking the read of the import file.
        /// </summary>
        public void Read()
        {
            RunImportFileReading();
        }

        /// <summary>
        /// Returns the checksum for the send data of the file.
        /// <remarks>Specially for import for checking data after importing a file Previewed on the server</remarks>
        /// </summary>
        public string GetCheckSum()
        {
            StringBuilder filedata = new StringBuilder();

            while (!txtReader.EOF)
            {
                txtReader.Read();

                if (txtReader.NodeType == XmlNodeType.Element)
                {
                    switch (txtReader.Name)
                    {
                        case CUSTOMDATA:
                            filedata.Append(txtReader.ReadElementContentAsString());
                            break;
                    }
                }
            }

            txtReader.Close();
            txtReader = CreateReader();

            return CreateMd5Checksum(filedata.ToString(), Encoding.UTF8);
        }    
        
        /// <summary>
        /// Creates a string based checksum
        /// </summary>
        /// <remarks>Specially for import for checking data after importing a file Previewed on the server</remarks>
        /// <param name="fileData">The data of the file</param>
        private static string CreateMd5Checksum(string fileData, Encoding fileEncode)
        {
            // step 1, calculate MD5 hash from input
            byte[] inputBytes = fileEncode.GetBytes(fileData);

            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] hash = md5.ComputeHash(inputBytes);

            // step 2, convert byte array to hex string
            string returnval = string.Empty;

            foreach (byte b in hash)
            {
                if (b < 16)
                    returnval = returnval + "0" + b.ToString("x");
                else
                    returnval += b.ToString("x");
            }

            return returnval;
        }

        /// <summary>
        /// Calculates and returns the total of documents that are in the file.
        /// </summary>
        public int GetTotalItems()
        {
            int totItems = 0;

            while (!txtReader.EOF)
            {
                txtReader.Read();

                if (txtReader.NodeType == XmlNodeType.Element)
                {
                    switch (txtReader.Name)
                    {
                        case DOCUMENT:

                            totItems++;
                            break;
                    }
                }
            }

            txtReader.Close();
            txtReader = CreateReader();

            return totItems;
        }

        private XmlTextReader CreateReader()
        {
            XmlTextReader reader = new XmlTextReader(new FileStream(m_strFileName, m_typFilemode, FileAccess.Read));
            reader.XmlResolver = null;
            return reader;
        }

        private void RunImportFileReading()
        {
            int totWfItems = 0;
            int totDocItems = 0;
            int totWFDocItems = 0;

            DateTime datStart = DateTime.Now;

            while (!txtReader.EOF)
            {
                txtReader.Read();

                if (txtReader.NodeType == XmlNodeType.Element)
                {
                    switch (txtReader.Name)
                    {
                        case IMPORTFILE:
                            OnFileStartFound(new StartOfFileEventArgs(txtReader.GetAttribute(ATTR_CUSTOMER), txtReader.GetAttribute(ATTR_VERSION), txtReader.GetAttribute(ATTR_DATECREATED)));
                            continue;
                        case WORKFLOWITEM:
                            OnWFItemFound(new WFItemEventArgs(txtReader.GetAttribute(ATTR_TITLE), txtReader.GetAttribute(ATTR_WF_GROUPID),
                                                                txtReader.GetAttribute(ATTR_WF_ITEMTYPEID), txtReader.GetAttribute(ATTR_WF_ITEMSTATUS),
                                                                txtReader.GetAttribute(ATTR_WF_CURRENTUSER),txtReader.GetAttribute(ATTR_WF_PREVIOUSUSER),
                                                                txtReader.GetAttribute(ATTR_WF_SUBMISSIONDATE),txtReader.GetAttribute(ATTR_WF_DUEDATE)));
                            totWfItems++;
                            continue;
                        case DOCUMENT:
                            OnDocumentFound(new DocumentItemEventArgs(
                                txtReader.GetAttribute(ATTR_TITLE),
                                txtReader.GetAttribute(ATTR_DOC_SECURITYCODE),
                                txtReader.GetAttribute(ATTR_DOC_AUTOFOLDERINFOID),
                                txtReader.GetAttribute(ATTR_DOC_ITEMNAMINGINFOID),
                                txtReader.GetAttribute(ATTR_DOC_INWORKFLOW),
                                txtReader.GetAttribute(ATTR_DOC_PARENTWORKFLOW)));

                            if (txtReader.GetAttribute(ATTR_DOC_INWORKFLOW) == "1")
                                totWFDocItems++;
                            else
                                totDocItems++;

                            continue;
                        case CUSTOMDATA:
                            OnCustomDataExFound(new CustomDataItemEventArgs(txtReader.GetAttribute(ATTR_CUSTOMDATA_ID), txtReader.ReadElementContentAsString()));
                            continue;
                        case HISTORY:
                            int iItemType;

                            if (!int.TryParse(txtReader.GetAttribute(ATTR_ITEMTYPE), out iItemType)) iItemType = 0;

                            OnHistoryItemFound(new HistoryItemEventArgs(txtReader.GetAttribute(ATTR_DATECREATED),
                                                                         (ItemType)iItemType,
                                                                         txtReader.GetAttribute(USERNAME),
                                                                         txtReader.ReadElementContentAsString()));
                            continue;
                        case NOTE:
                            int iHistItemType;

                            if (!int.TryParse(txtReader.GetAttribute(ATTR_ITEMTYPE), out iHistItemType)) iHistItemType = 0;

                            OnNoteItemFound(new NoteItemEventArgs(txtReader.GetAttribute(ATTR_DATECREATED),
                                                                   (ItemType)iHistItemType,
                                                                   txtReader.GetAttribute(USERNAME),
                                                                   txtReader.ReadElementContentAsString()));
                            continue;
                        case FILE:
                            OnFileItemFound(new FileItemEventArgs(txtReader.GetAttribute(FILE_STOREINDB), txtReader.ReadElementContentAsString()));
                            continue;
                        case MISSINGDOCUMENT:
                            OnMissingDocumentFound(new MissingDocumentItemEventArgs(txtReader.GetAttribute(ATTR_MISSDOC_DOCUMENTNAME), txtReader.GetAttribute(ATTR_MISSDOC_DOCIDENTITY)));
                            continue;
                        default:
                            continue;
                    }
                }
            }

            DateTime datEnd = DateTime.Now;

            OnFileEndReached(new EndOfFileEventArgs(datStart, datEnd, totDocItems, totWfItems, totWFDocItems));

            txtReader.Close();
            txtReader = CreateReader();
        }
        #endregion

        #region Events and Delegates

        /// <summary>
        /// Occurs when the processing of the file has begun.
        /// </summary>
        public event EventHandler<StartOfFileEventArgs> ReadingStarted;

        /// <summary>
        /// Occurs when the reader has fetched information about an workflow item
        /// </summary>
        public event EventHandler<WFItemEventArgs> WFItemFound;

        /// <summary>
        /// Occurs when the reader has fetched information about an document
        /// </summary>
        public event EventHandler<DocumentItemEventArgs> DocumentFound;

        /// <summary>
        /// Occurs when the reader has found the metadata of the document
        /// </summary>
        public event EventHandler<CustomDataItemEventArgs> CustomDataExFound;

        /// <summary>
        /// Occurs when the reader has found a file item in the import file.
        /// </summary>
        public event EventHandler<FileItemEventArgs> FileItemFound;

        /// <summary>
        /// Occurs when the reader has found a history item in the import file.
        /// </summary>
        public event EventHandler<HistoryItemEventArgs> HistoryItemFound;

        /// <summary>
        /// Occurs when the reader has found a note item in the import file.
        /// </summary>
        public event EventHandler<NoteItemEventArgs> NoteItemFound;

        /// <summary>
        /// Occurs when the reader runs into a missing document item - items that requires on what the reader should do in order to skip or file on the client if it is missing on the server
        /// </summary>
        public event EventHandler<MissingDocumentItemEventArgs> MissingDocumentItemFound;

        /// <summary>
        /// Occurs when the reader has finished reading the file.
        /// </summary>
        public event EventHandler<EndOfFileEventArgs> ReadingEnded;

        /// <summary>
        /// Method used for raising ImportFile.ReadingStarted Event.
        /// </summary>
        /// <param name="ea"></param>
        private void OnFileStartFound(StartOfFileEventArgs ea)
        {
            if (ReadingStarted != null)
                ReadingStarted(this, ea);
        }
        /// <summary>
        /// Method used for raising ImportFile.WFItemFound Event.
        /// </summary>
        /// <param name="ea"></param>
        private void OnWFItemFound(WFItemEventArgs ea)
        {
            if (WFItemFound != null)
                WFItemFound(this, ea);
        }

        /// <summary>
        /// Method used for raising ImportFile.DocumentFound Event.
        /// </summary>
        /// <param name="ea"></param>
        private void OnDocumentFound(DocumentItemEventArgs ea)
        {
            if (DocumentFound != null)
                DocumentFound(this, ea);
        }
        /// <summary>
        /// Method used for raising ImportFile.CustomDataExFound Event.
        /// </summary>
        /// <param name="ea"></param>
        private void OnCustomDataExFound(CustomDataItemEventArgs ea)
        {
            if (CustomDataExFound != null)
                CustomDataExFound(this, ea);
        }

        /// <summary>
        /// Method used for raising ImportFile.FileItemFound Event.
        /// </summary>
        /// <param name="ea"></param>
        private void OnFileItemFound(FileItemEventArgs ea)
        {
            if (FileItemFound != null)
                FileItemFound(this, ea);
        }

        /// <summary>
        /// Method used for raising ImportFile.HistoryItemFound Event.
        /// </summary>
        /// <param name="ea"></param>
        private void OnHistoryItemFound(HistoryItemEventArgs ea)
        {
            if (HistoryItemFound != null)
                HistoryItemFound(this, ea);
        }
        /// <summary>
        /// Method used for raising ImportFile.NoteItemFound Event.
        /// </summary>
        /// <param name="ea"></param>
        private void OnNoteItemFound(NoteItemEventArgs ea)
        {
            if (NoteItemFound != null)
                NoteItemFound(this, ea);
        }

        /// <summary>
        /// Method used for raising ImportFile.ReadingEnded Event.
        /// </summary>
        /// <param name="ea"></param>
        private void OnFileEndReached(EndOfFileEventArgs ea)
        {
            if (ReadingEnded != null)
                ReadingEnded(this, ea);
        }
        /// <summary>
        /// Method used for raising ImportFile.MissingDocumentItemFound Event.
        /// </summary>
        /// <param name="ea"></param>
        private void OnMissingDocumentFound(MissingDocumentItemEventArgs ea)
        {
            if (MissingDocumentItemFound != null)
                MissingDocumentItemFound(this, ea);
        }
        #endregion
    }
}
