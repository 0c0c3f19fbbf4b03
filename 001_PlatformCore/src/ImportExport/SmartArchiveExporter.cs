/*
 * Exports every joined tbl_ITEMS/tbl_USERVALUES row on a background thread. Each row's user
 * columns are written as one quoted line in a per-disc text index and as one document entry in a
 * per-disc XML import file, and the row's stored file is copied into a numbered block folder. The
 * caller sets the properties first, and they must not change afterwards, because PerformExport
 * reads the fields while it runs. A new block folder starts when the per-folder file count reaches
 * its limit, and a new DISCn folder with fresh index files starts once the copied bytes reach
 * DiscSizeInBytes. Start, per-row status and finish are reported through the three events.
 */
using System;
using System.IO;
using System.Text;
using System.Data.SqlClient;
using System.Threading;
using System.Collections.Generic;

namespace Platform.Core.ImportExport
{
    [System.Obsolete("This class i used to export documents from the old SmartArchive system. Do Not use with new systems based on Sylphide DB. Kept for compatibility use only!")]
    public class SmartArchiveExporter
    {
        /// <summary>
        /// The folder counter starts at 1 and rolls over when it equals this value, so each block
        /// folder holds at most 10000 copied files.
        /// </summary>
        private const int INT_MAXFILESINFOLDER = 10001;

        /// <summary>
        /// Set only by the constructor and used to open the one connection that serves both the
        /// count query and the row reader.
        /// </summary>
        private readonly string m_strConnectionString = string.Empty;

        private string m_strItemsStorageFullPath = string.Empty;
        private string m_strDestinationFolder = string.Empty;

        /// <summary>
        /// The per-disc byte threshold, in bytes. It is compared against the summed lengths of the
        /// files copied into the current disc.
        /// </summary>
        private long m_lngDiscSizeInBytes = 650000000;
        private ImportFileType m_typExportFileType = ImportFileType.Text;
        /// <summary>
        /// A 1-based user column number, mapped to reader index 10 + value. For example, 1 selects
        /// index 11, the first exported column.
        /// </summary>
        private int m_intImageColumnNumber;
        private int m_intDocumentTitleColumnNumber;

        public event EventHandler<ProcessEventArgs> FinishedProcessing;
        public event EventHandler<ProcessEventArgs> StartedProcessing;
        public event EventHandler<ProcessEventArgs> Status;

        public SmartArchiveExporter(string ConnectionString)
        {
            m_strConnectionString = ConnectionString;
        }

        public long DiscSizeInBytes
        {
            get { return m_lngDiscSizeInBytes; }
            set { m_lngDiscSizeInBytes = value; }
        }

        public int ImageColumnNumber
        {
            get { return m_intImageColumnNumber; }
            set { m_intImageColumnNumber = value; }
        }

        public int DocumentTitleColumnNumber
        {
            get { return m_intDocumentTitleColumnNumber; }
            set { m_intDocumentTitleColumnNumber = value; }
        }

        public string ItemsStorageFullPath
        {
            get { return m_strItemsStorageFullPath; }
            set { m_strItemsStorageFullPath = value; }
        }

        public string DestinationFolder
        {
            get { return m_strDestinationFolder; }
            set { m_strDestinationFolder = value; }
        }

        public ImportFileType ExportFileType
        {
            get { return m_typExportFileType; }
            set { m_typExportFileType = value; }
        }

        //Raise event FinishedProcessing.
        protected void OnFinishedProcessing(ProcessEventArgs e)
        {
            if (FinishedProcessing != null)
                FinishedProcessing(this, e);
        }

        //Raise event Status.
        protected void OnStatus(ProcessEventArgs e)
        {
            if (Status != null)
                Status(this, e);
        }

        //Raise event StartedProcessing.
        protected void OnStartedProcessing(ProcessEventArgs e)
        {
            if (StartedProcessing != null)
                StartedProcessing(this, e);
        }

        /// <summary>
        /// Runs PerformExport on a new thread and returns immediately. All three events are
        /// therefore raised on that worker thread, not on the caller's thread.
        /// </summary>
        public void StartExport()
        {
            ThreadStart ts = new ThreadStart(PerformExport);
            Thread t = new Thread(ts);
            t.Start();
        }

        private void PerformExport()
        {
            SqlConnection Connection = null;
            SqlCommand command = null;
            SqlDataReader Reader = null;
            StreamWriter sw = null;
            ImportFile xp = null;
            ProcessEventArgs finished = null;

            try
            {
                Connection = new SqlConnection(m_strConnectionString);
                command = new SqlCommand();
                command.Connection = Connection;
                Connection.Open();

                // Uses the same join as the row query, so TotalNumberOfItems matches the rows read
                // while the data is unchanged between the two queries.
                command.CommandText = "SELECT Count(*) FROM tbl_ITEMS, tbl_USERVALUES WHERE tbl_USERVALUES.ID = tbl_ITEMS.USERVALUES_ID";
                int intTotalNoOfItems = Convert.ToInt32(command.ExecuteScalar());

                command.CommandText = "SELECT * FROM tbl_ITEMS, tbl_USERVALUES WHERE tbl_USERVALUES.ID = tbl_ITEMS.USERVALUES_ID";
                Reader = command.ExecuteReader();
                // Starts at 1 so the first Status event reports CurrentItem 1.
                int intProcessedNoOfItems = 1;

                ProcessEventArgs ps = new ProcessEventArgs();
                ps.CurrentTitle = "Starting Process";
                ps.StartProcessDateTime = DateTime.Now;
                ps.TotalNumberOfItems = intTotalNoOfItems;
                OnStartedProcessing(ps);


                int intBlockCount = 1;

                int intNoOfCurrentDocumentInFolder = 1;
                long lngTotalSize = 0;

                int intDiscNumber = 1;
                string strDiscName = "DISC" + intDiscNumber;

                if (!Directory.Exists(m_strDestinationFolder))
                    Directory.CreateDirectory(m_strDestinationFolder);

                if (!Directory.Exists(m_strDestinationFolder + "\\" + strDiscName + "\\" + intBlockCount))
                    Directory.CreateDirectory(m_strDestinationFolder + "\\" + strDiscName + "\\" + intBlockCount);

                // The index names carry the export date in yyyyMMdd form. The XML index has the
                // same path with .xml in place of .txt.
                string strIndexFile = strDiscName + "_Index" + DateTime.Now.ToString("yyyyMMdd") + ".txt";
                string strIndexFileFullPath = m_strDestinationFolder + "\\" + strDiscName + "\\" + strIndexFile;
                string strXmlIndexFileFullPath = strIndexFileFullPath.Replace(".txt",".xml");

                sw = new StreamWriter(strIndexFileFullPath, false, Encoding.Default);
                xp = new ImportFile(strXmlIndexFileFullPath, "SmartArchive",1);
                // The image names given out in each block folder of this export.
                HashSet<string> setImageNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

                if (Reader != null)
                {
                    while (Reader.Read())
                    {
                        // This check runs before the row is handled, so the row that finds the
                        // count at the limit goes into the newly created folder.
                        if (intNoOfCurrentDocumentInFolder == INT_MAXFILESINFOLDER)
                        {
                            intBlockCount++;
                            Directory.CreateDirectory(m_strDestinationFolder + "\\" + strDiscName + "\\" + intBlockCount); //Create Folder
                            intNoOfCurrentDocumentInFolder = 1;
                        }

                        // The size check happens before the current row, so a disc may exceed the
                        // limit by its last file. With a limit of 650000000, a total of 649999000
                        // plus a 5000-byte file gives 650004000, and the next row opens DISC2.
                        if (lngTotalSize >= m_lngDiscSizeInBytes) //start new disc at next document
                        {
                            // The current disc's writers are flushed and closed before being
                            // replaced, so each disc keeps its own complete pair of index files.
                            sw.Flush();
                            sw.Close();
                            xp.Flush();
                            xp.Close();

                            // Block and folder counters restart, so every disc numbers its block
                            // folders from 1.
                            intBlockCount = 1;
                            intNoOfCurrentDocumentInFolder = 1;
                            lngTotalSize = 0;

                            intDiscNumber++;
                            strDiscName = "DISC" + intDiscNumber;

                            strIndexFile = strDiscName + "_Index" + DateTime.Now.ToString("yyyyMMdd") + ".txt";
                            strIndexFileFullPath = m_strDestinationFolder + "\\" + strDiscName + "\\" + strIndexFile;
                            strXmlIndexFileFullPath = strIndexFileFullPath.Replace(".txt", ".xml");

                            if (!Directory.Exists(m_strDestinationFolder + "\\" + strDiscName + "\\" + intBlockCount))
                                Directory.CreateDirectory(m_strDestinationFolder + "\\" + strDiscName + "\\" + intBlockCount);

                            sw = new StreamWriter(strIndexFileFullPath, false, Encoding.Default);
                            xp = new ImportFile(strXmlIndexFileFullPath, "SmartArchive", 1);
                        }

                        string strLine = string.Empty;
                        string strImageDestinationPath = string.Empty;
                        string strDocumentTitle = string.Empty;
                        string strImagePath = string.Empty;

                        Dictionary<int, string> dicColumns = new Dictionary<int, string>(); 


                        int intColCounter = 1;
                        // Indexes 0 to 10 are skipped. Only columns from index 11 onward are
                        // exported, keyed 1, 2, 3 and so on in dicColumns.
                        for (int i = 11; i < Reader.FieldCount; i++)
                        {

                            string strValue = Reader[i].ToString();

                            if (i == (10 + ImageColumnNumber))
                            {
                                // Only the file name is kept from the stored image path, so the
                                // directory part of the database value never reaches the output.
                                FileInfo file = new FileInfo(strValue);
                                strValue = file.Name;
                            }

                            // The dictionary receives the bare file name, because the
                            // block-relative prefix is added only after this call.
                            dicColumns.Add(intColCounter, strValue );

                            if (i == (10 + ImageColumnNumber))
                            {
                                // The copy target is the current disc and block folder. The index
                                // stores the path relative to the disc folder, for example
                                // \3\scan.tif. An image whose name an earlier row of the block already
                                // took gets the row's number in front, for example \3\7_scan.tif.
                                if (!setImageNames.Add(strDiscName + "\\" + intBlockCount + "\\" + strValue))
                                    strValue = intProcessedNoOfItems + "_" + strValue;
                                strImageDestinationPath =  m_strDestinationFolder + "\\" + strDiscName + "\\" + intBlockCount + "\\" + strValue;
                                strValue = "\\" + intBlockCount + "\\" + strValue;
                                strImagePath = strValue;
                            }

                            // This runs after the image rewrite, so if both numbers point to the
                            // same column the title becomes the relative image path.
                            if (i == (10 + DocumentTitleColumnNumber))
                                strDocumentTitle = strValue;
                            
                            // Each value is wrapped in double quotes and followed by a semicolon.
                            // The last semicolon is removed after the loop.
                            strLine += "\"" + strValue + "\";";

                            intColCounter++;
                        }
                        strLine = strLine.Remove(strLine.Length - 1);

                        sw.WriteLine(strLine);


                        // Each row becomes one document entry, titled with the chosen title
                        // column.
                        xp.StartDocumentItem(strDocumentTitle, "", "1", "1", "0", "");
                        foreach(KeyValuePair<int,string> kvp in dicColumns)
                        {
                          // Empty column values get no custom data item in the XML, although they
                          // still appear as "" in the text index.
                          if ( kvp.Value != string.Empty ) 
                          xp.StartCustomDataItem(kvp.Key.ToString(), kvp.Value, true); 
                        }

                        xp.StartFileItem(strImagePath, false, true);

                        xp.EndDocumentItem();



                        // The storage path and the FileName column are joined by plain
                        // concatenation, with no separator added.
                        FileInfo fileInfo = new FileInfo(m_strItemsStorageFullPath + Reader["FileName"]);
                        // A missing source file is skipped silently. Its index entries are still
                        // written, but it adds nothing to the disc size or the folder count.
                        if (fileInfo.Exists)
                        {
                            fileInfo.CopyTo(strImageDestinationPath, true);
                            lngTotalSize += fileInfo.Length;
                            intNoOfCurrentDocumentInFolder++;
                        }

                        ps = new ProcessEventArgs();
                        // The status title is the string at reader index 1.
                        ps.CurrentTitle = Reader.GetString(1);
                        ps.TotalNumberOfItems = intTotalNoOfItems;
                        ps.CurrentItem = intProcessedNoOfItems;
                        OnStatus(ps);

                        intProcessedNoOfItems++;
                    }
                  }

                // Raised only when the loop completes, after the finally block has closed the index.
                // An exception skips it and goes to the catch block.
                ps = new ProcessEventArgs();
                ps.CurrentTitle = "Finished Processing";
                ps.FinishProcessDateTime = DateTime.Now;
                ps.TotalNumberOfItems = intTotalNoOfItems;
                ps.CurrentItem = intTotalNoOfItems;
                finished = ps;

            }
            catch (Exception ex)
            {
                // The error message is written to the console and reported through FinishedProcessing
                // once the finally block has released the resources.
                Console.WriteLine(ex.Message);
                finished = new ProcessEventArgs();
                finished.CurrentTitle = "Processing Failed: " + ex.Message;
                finished.FinishProcessDateTime = DateTime.Now;
            }
            finally
            {
                // This closes whichever writers belong to the current disc. Earlier discs' writers
                // were already closed at rollover.
                if (sw != null)
                {
                    sw.Flush();
                    sw.Close();
                    sw.Dispose();
                }

                if (xp != null)
                {
                    xp.Flush();
                    xp.Close();
                    xp.Dispose();
                }


                if (Reader != null && !Reader.IsClosed)
                {
                    Reader.Close();
                    Reader.Dispose();
                }

                if (Connection != null)
                {
                    Connection.Close();
                    Connection.Dispose();
                }

                if (command != null)
                    command.Dispose();


            }

            if (finished != null)
                OnFinishedProcessing(finished);
        }

    }
}
