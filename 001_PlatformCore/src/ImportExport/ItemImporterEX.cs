/*
 * Imports a batch of documents into the database from a delimited text file or an XML import file,
 * inside one SQL transaction, and then runs item matching on the committed batch. StartImporting
 * loads the database info, creates a new connection and picks one of three import routines from
 * the file type and the database's EX mode. The chosen routine runs on a worker thread unless a
 * debugger is attached. Each routine opens the connection and starts a batch keyed on a checksum
 * of the file. It then imports every row or XML element through ServerSide, finishes the batch and
 * commits, closes and disposes the connection, and raises FinishedProcessing. Subscribers get one
 * shared ProcessEventArgs instance that is changed between events, on whichever thread runs the
 * import.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data.SqlClient;

using Platform.Core.Objects;
using Platform.Core.Server;
using Platform.Core.Logger;

namespace Platform.Core.ImportExport
{
	/// <summary>
	/// Implements ImportEX Version of Import Mechanism
	/// </summary>
	public class ItemImporterEX : IItemImporter
	{
		/// <summary>
		/// Null until StartImporting calls LoadDatabaseInfo. It supplies the EX mode, the custom
		/// data columns, the item storage path and the database name to the import routines.
		/// </summary>
		private DBInfo m_objDBInfo;
		/// <summary>
		/// A new connection is created on each StartImporting call, and every import path disposes
		/// it, so a second import has to go through StartImporting again.
		/// </summary>
		private SqlConnection m_connSqlConnection;
		private CoreLogger objLogger;

		private string        m_strConnectionString;
		private string	      m_strImportFileFullName;
		/// <summary>
		/// Rows are split on this string's char array, so every character is a separator of its
		/// own; ";," would split on either a semicolon or a comma.
		/// </summary>
		private string	      m_strImportFileDelimiter = ";";
		private string        m_strImportObjectsPath = string.Empty;

		/// <summary>
		/// Passed unchanged to each document import in the CSV routines; the XML routine takes the
		/// store flag from each file element instead.
		/// </summary>
		private bool          m_blnSaveFilesInDB = false;
		private bool          m_blnSkipFirstLine = false;
		/// <summary>
		/// Zero-based index into the row's fields. In EX mode it indexes the custom data list,
		/// which holds the same leading fields in the same order.
		/// </summary>
		private int		      m_intFileNameColumnNumber;
		private int           m_intDocumentNameColumnNumber;
		/// <summary>
		/// Zero means the rows carry no security value and an empty string is passed instead, so
		/// column 0 itself cannot be used as the security column.
		/// </summary>
		private int		      m_intSecurityValueColumnNumber;
		private ImportFileType m_typImportFileType;

		/// <summary>
		/// When false, CSV rows create documents with no file attached, and the per-folder file
		/// counter does not advance.
		/// </summary>
		private bool          m_blnImportFiles = true;

		/// <summary>
		/// Passed as-is to every CSV document import. The XML routine reads naming and auto folder
		/// ids per document from the file, and missing documents always use 1 for both.
		/// </summary>
		private int			  m_intItemNamingNumber = 1;
		private int			  m_intAutoFolderNumber = 1;

		/// <summary>
		/// Once more than this many files share one random folder number, a new number is drawn;
		/// the loops show the exact count.
		/// </summary>
		const int MAX_FILES_IN_FOLDER = 5000; // Current limit is 5000

		public event ProcessingEventHandler FinishedProcessing;
		public event ProcessingEventHandler StartedProcessing;
		public event ProcessingEventHandler NewItemProcessed;

		/// <summary>
		/// The log file is started here, so ImportLog.txt is opened even if no import ever runs.
		/// </summary>
		public ItemImporterEX(string connectionString, ImportFileType fileType)
		{
			m_strConnectionString = connectionString;
            m_typImportFileType = fileType;

			SetupApplicationLogger();
		}

		#region "Public Properties"

		/// <summary>
		/// string containing connection string to database
		/// </summary>
		public string ConnectionString
		{
			get
			{ return m_strConnectionString; }
			set
			{ m_strConnectionString = value; }
		}

		/// <summary>
		/// string containing full filename of import file to use
		/// </summary>
		public string ImportFileFullName
		{
			get
			{ return m_strImportFileFullName; }
			set
			{ m_strImportFileFullName = value; }
		}

		public string ImportFileDelimiter
		{
			get
			{ return m_strImportFileDelimiter; }
			set
			{ m_strImportFileDelimiter = value; }
		}

		/// <summary>
		/// Path where objects reside that are only to be linked and not stored in database
		/// </summary>
		public string ImportObjectsPath
		{
			get
			{ return m_strImportObjectsPath; }
			set
			{ m_strImportObjectsPath = value; }
		}

		public bool SaveFilesInDatabase
		{
			get
			{ return m_blnSaveFilesInDB; }
			set
			{ m_blnSaveFilesInDB = value; }
		}
		
		public int FileNameColumnNumber
		{
			get
			{ return m_intFileNameColumnNumber; }
			set
			{ m_intFileNameColumnNumber = value; }
		}

		public int DocumentNameColumnNumber
		{
			get
			{ return m_intDocumentNameColumnNumber; }
			set
			{ m_intDocumentNameColumnNumber = value; }
		}

		public int SecurityValueColumnNumber
		{
			get
			{ return m_intSecurityValueColumnNumber; }
			// Negative values are clamped to 0, which turns the security column off.
			set
			{ m_intSecurityValueColumnNumber = value < 0 ? 0 : value; }
		}

		public bool ImportFiles
		{
			get
			{ return m_blnImportFiles; }
			set
			{ m_blnImportFiles = value; }
		}

		public bool SkipFirstLine
		{
			get
			{ return m_blnSkipFirstLine; }
			set
			{ m_blnSkipFirstLine = value; }
		}

		public int ItemNamingNumber
		{
			get
			{ return m_intItemNamingNumber; }
			set
			{ m_intItemNamingNumber = value; }
		}

		public int AutoFolderNumber
		{
			get
			{ return m_intAutoFolderNumber; }
			set
			{ m_intAutoFolderNumber = value; }
		}

		/// <summary>
		/// Null until StartImporting has run.
		/// </summary>
		public DBInfo DatabaseInfo
		{
			get 
			{ return m_objDBInfo; }
		}

		#endregion

		/// <summary>
		/// Set the properties before calling this. The database info is loaded first because the
		/// choice of CSV routine depends on its EX mode.
		/// </summary>
		public void StartImporting()
		{
			LoadDatabaseInfo(this.ConnectionString);

			SetupDatabaseConnection();

			// Under a debugger the import runs on the calling thread, so the call blocks and
			// exceptions reach the caller. Otherwise the call returns at once, and exceptions that
			// escape the routine surface on the worker thread.
			if (!System.Diagnostics.Debugger.IsAttached) {
				System.Threading.Thread objThread;
				// Choose between import method
				if (m_typImportFileType == ImportFileType.XML)
					objThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.ImportItemsXmlEX));
				else
					objThread = m_objDBInfo.EXMode ? new System.Threading.Thread(new System.Threading.ThreadStart(this.ImportItemsEX)) : new System.Threading.Thread(new System.Threading.ThreadStart(this.ImportItems));
				objThread.Start();
			} else {
				// Choose between import method
				if (m_typImportFileType == ImportFileType.XML)
					this.ImportItemsXmlEX();
				else {
					if (m_objDBInfo.EXMode)
						this.ImportItemsEX();
					else
						this.ImportItems();
				}
			}
		}

		#region "OnEvents"
		/// <summary>
		/// Handlers run on the import thread, which is not necessarily the thread that called
		/// StartImporting.
		/// </summary>
		protected void OnFinishedProcessing(ProcessEventArgs e)
		{
			if (this.FinishedProcessing != null) 
			{
				FinishedProcessing(e);
			}
		}

		protected void OnNewItemImported(ProcessEventArgs e)
		{
			if (this.NewItemProcessed != null) 
			{
				NewItemProcessed(e);
			}
		}

		protected void OnStartedProcessint(ProcessEventArgs e)
		{
			if (this.StartedProcessing != null) 
			{
				StartedProcessing(e);
			}
		}
		#endregion

        /// <summary>
        /// Loads and initializes database information
        /// </summary>
		private void LoadDatabaseInfo(string connString)
		{            
            // Get the database information
            m_objDBInfo = new DBInfo(connString);
			m_objDBInfo.Initialize();
		}

        /// <summary>
        /// Builds instance for logger.
        /// </summary>
        private void SetupApplicationLogger()
        {
            // The log is written to the process's current directory, not next to the import file.
            string strLogFileName = System.Environment.CurrentDirectory + "\\ImportLog.txt";
            objLogger = new CoreLogger(strLogFileName, true, CoreLogger.Level.Debug);
            objLogger.Start();
            objLogger.Success("Logging started");
        }

		/// <summary>
		/// Builds instance of database connection object.
		/// </summary>
        private void SetupDatabaseConnection()
        {
            // The connection is only constructed here; each import routine opens it itself.
            m_connSqlConnection = new SqlConnection(m_strConnectionString);
        }

		/// <summary>
		/// Import function.  This one will find and import all the files in the specified directory.
		/// </summary>
		private void ImportItemsEX()
		{
			// This one args object is reused for every event of the run, so a handler that keeps a
			// reference sees its values change later.
			ProcessEventArgs argsProcEventArgs = new ProcessEventArgs();

			// The connection is opened before the empty-file check, so even a missing file opens a
			// connection. A failure here is thrown before any event is raised.
			m_connSqlConnection.Open();
            objLogger.Success("Connected to database");

			// Using transactions
			SqlTransaction transaction = m_connSqlConnection.BeginTransaction();

			// StartedProcessing fires before the file has been checked, so it is raised for empty
			// and duplicate files too.
			argsProcEventArgs.StartProcessDateTime = DateTime.Now;
			argsProcEventArgs.CurrentTitle = "Started ImportProcessing of file: " + this.ImportFileFullName + "\r\nInto database: " + m_objDBInfo.DatabaseName;
			OnStartedProcessint(argsProcEventArgs);

			Random objRandomGenerator = new Random();

			// Server side class instantiation
			ServerSide objServer = Singleton<ServerSide>.Instance();

			int intCurrentRow = 0;
			// A Random seeded once per run. Its numbers name the storage subfolder inside the
			// source reference.
			int intRandomFolderNumber = objRandomGenerator.Next();
			int intFilesInCurrentDirCounter = 0;

			// Counts every line, including a skipped header. With SkipFirstLine set, a 101-line
			// file reports a total of 101 while 100 rows are imported.
			int intTotalNumberOfItemsToImport = File.Exists(this.ImportFileFullName) ? GetTotalCountToImport(this.ImportFileFullName) : 0;

			// A missing file gets a reader over Stream.Null, whose Peek returns -1, so control
			// falls through to the empty-file branch below.
			StreamReader objSR = File.Exists(this.ImportFileFullName) ? new StreamReader(this.ImportFileFullName, System.Text.Encoding.Default, true) : new StreamReader(Stream.Null);

			// Check for empty or non-existing file
			if (objSR.Peek() > 0)
			{
				// The checksum comes from the file's second line only, so two files with the same
				// second line get the same checksum.
				string strBatchChecksum = GetBatchCheckSum(this.ImportFileFullName);

				int intBATCH_ID;
				try
				{
					// If starting the batch throws, the reader and the connection are released and
					// the exception is rethrown without a FinishedProcessing event.
					intBATCH_ID = ServerSide.StartNewBatch(m_connSqlConnection, transaction, System.Environment.UserName, strBatchChecksum);
				}
				catch
				{
					objSR.Close();
					m_connSqlConnection.Dispose();
					throw;
				}

				// A zero batch id is handled as an already imported file, and no rows are read.
				if (intBATCH_ID != 0)
				{
					// The checksum has already read the second line, whatever this setting is.
					if (SkipFirstLine)
						objSR.ReadLine();

					// Set by the catch below, and then FinishedProcessing carries it as its title.
					string strFailure = null;
					try
					{
						// A new row is read only while Peek returns a positive character code; at
						// end of stream it returns -1.
						while (objSR.Peek() > 0)
						{
							intCurrentRow++;
							List<string> lsAllFields = new List<string>();

							// Quoted fields are not kept together: a delimiter inside quotes still
							// splits the field.
							lsAllFields.AddRange(objSR.ReadLine().Split(this.ImportFileDelimiter.ToCharArray()));

							// Only leading and trailing quote characters are removed; quotes in
							// the middle stay.
							for (int i = 0; i <= lsAllFields.Count - 1; i++)
							{
								// Trim double quotes
								lsAllFields[i] = lsAllFields[i].Trim(new char[] { '"' });
							}

							// CUSTOM DATA V2
							List<CustomDataEX> customDataEXlist = new List<CustomDataEX>();
							// The first N fields become custom data with ids 1 to N, where N is
							// the configured EX column count. A row shorter than N throws, so the
							// batch is never committed.
							for (int i = 0; i < m_objDBInfo.CustomDataEXColumns.Count; i++)
							{
								customDataEXlist.Add(new CustomDataEX(i + 1, lsAllFields[i]));
							}

							// Batch 42 with folder number 12345 gives "\42\12345". The reference
							// is built before the rotation check below, so a newly drawn number
							// first applies to the next row.
							string strSourceReference = @"\" + intBATCH_ID + @"\" + intRandomFolderNumber;

							if (m_blnImportFiles == true)
							{
								// With the limit at 5000, the counter must reach 5001 before a new
								// number is drawn. Rows imported without files do not count.
								if (intFilesInCurrentDirCounter > MAX_FILES_IN_FOLDER)
								{
									intRandomFolderNumber = objRandomGenerator.Next();
									intFilesInCurrentDirCounter = 0;
								}

								// The file name is resolved under ImportObjectsPath, and a name
								// that resolves outside that path throws.
								FileInfo objFileInfo = new FileInfo(GetImportObjectFullName(customDataEXlist[m_intFileNameColumnNumber].Value));

								// Fallback: every subfolder is searched for the bare file name,
								// and the first hit the file system lists is used. Any folder part
								// of the original name is ignored here.
								if (!objFileInfo.Exists)
								{
									string[] files = Directory.GetFiles(m_strImportObjectsPath, objFileInfo.Name, SearchOption.AllDirectories);

									// If no match is found anywhere, the exception reaches the
									// catch below and the whole batch stays uncommitted.
									if (files.Length == 0)
										throw new FileNotFoundException();

									objFileInfo = new FileInfo(files[0]);
								}

                                if (m_intSecurityValueColumnNumber == 0)
                                {
                                    objServer.ImportNewDocument(m_connSqlConnection, transaction, customDataEXlist, customDataEXlist[m_intDocumentNameColumnNumber].Value, string.Empty, intBATCH_ID, m_intItemNamingNumber, m_intAutoFolderNumber, m_blnSaveFilesInDB, strSourceReference, System.Environment.UserName, objFileInfo, m_objDBInfo.ItemStorageFullPath);
                                }
                                else
                                {
                                    objServer.ImportNewDocument(m_connSqlConnection, transaction, customDataEXlist, customDataEXlist[m_intDocumentNameColumnNumber].Value, customDataEXlist[m_intSecurityValueColumnNumber].Value, intBATCH_ID, m_intItemNamingNumber, m_intAutoFolderNumber, m_blnSaveFilesInDB, strSourceReference, System.Environment.UserName, objFileInfo, m_objDBInfo.ItemStorageFullPath);
                                }
								intFilesInCurrentDirCounter++;
							}
							else
							{
                                // A null FileInfo is passed, so the document is created without
                                // content.
                                if (m_intSecurityValueColumnNumber == 0)
                                {
                                    objServer.ImportNewDocument(m_connSqlConnection, transaction, customDataEXlist, customDataEXlist[m_intDocumentNameColumnNumber].Value, string.Empty, intBATCH_ID, m_intItemNamingNumber, m_intAutoFolderNumber, m_blnSaveFilesInDB, strSourceReference, System.Environment.UserName, null, m_objDBInfo.ItemStorageFullPath);
                                }
                                else
                                {
                                    objServer.ImportNewDocument(m_connSqlConnection, transaction, customDataEXlist, customDataEXlist[m_intDocumentNameColumnNumber].Value, customDataEXlist[m_intSecurityValueColumnNumber].Value, intBATCH_ID, m_intItemNamingNumber, m_intAutoFolderNumber, m_blnSaveFilesInDB, strSourceReference, System.Environment.UserName, null, m_objDBInfo.ItemStorageFullPath);
                                }
							}

							// Progress is reported after each row is imported. CurrentItem counts
							// data rows and excludes a skipped header.
							argsProcEventArgs.CurrentItem = intCurrentRow;
							argsProcEventArgs.CurrentTitle = customDataEXlist[m_intDocumentNameColumnNumber].Value;
							argsProcEventArgs.TotalNumberOfItems = intTotalNumberOfItemsToImport;
							OnNewItemImported(argsProcEventArgs);
						}

						// The batch is finished inside the same transaction before the commit, so
						// a failure here also leaves everything uncommitted.
						ServerSide.FinishNewBatch(m_connSqlConnection, transaction, intBATCH_ID, strBatchChecksum);
						objLogger.Success("Imported " + intTotalNumberOfItemsToImport + " items.");

						// Sent through NewItemProcessed, with CurrentItem still holding the last
						// row's number.
						argsProcEventArgs.CurrentTitle = "Trying to find matches!";
						OnNewItemImported(argsProcEventArgs);

						// Nothing is committed before this point. The connection is closed in the
						// finally block, and closing it discards an uncommitted transaction.
						transaction.Commit();

						// Matching runs after the commit, so it works on committed rows. It
						// receives the DBInfo and the batch id, not this connection.
						MatchImportedBatch(intBATCH_ID);
					}
					catch (Exception ex)
					{
						objLogger.Error(ex.Message);
						objLogger.Error("The transaction is rolled back!");
						strFailure = "Processing Failed: " + ex.Message;
					}
					finally
					{
						// Runs on success and on failure, so the connection is not left open, and
						// FinishedProcessing fires only after this cleanup.
						m_connSqlConnection.Close();
                        m_connSqlConnection.Dispose();
                        objLogger.Success("Disconnected from database");

                        if (objSR != null)
                        {
                            objSR.Close();
                            objSR.Dispose();
                        }
					}

					// Raised once on either outcome; the title tells success from failure.
					argsProcEventArgs.FinishProcessDateTime = DateTime.Now;
					argsProcEventArgs.CurrentTitle = strFailure ?? "ImportProcess Finished!";
					OnFinishedProcessing(argsProcEventArgs);
				}
				else
				{
					// Batch already exists
					objSR.Close();
					// Disposing also closes the connection opened at the start, which discards the
					// transaction that StartNewBatch ran in.
					m_connSqlConnection.Dispose();
					argsProcEventArgs.FinishProcessDateTime = DateTime.Now;
					argsProcEventArgs.TotalNumberOfItems = intTotalNumberOfItemsToImport;
					argsProcEventArgs.CurrentItem = 0;
					argsProcEventArgs.CurrentTitle = "This import file has already been imported. Batch Exists.";
					objLogger.Error("This import file " + this.ImportFileFullName + " has already been imported. Batch Exists.");
					OnFinishedProcessing(argsProcEventArgs);
				}
			}
			else
			{
				// File is NULL, zero, does not exist
				objSR.Close();
				// The connection was opened above, so disposing it here releases it without any
				// batch having been started.
				m_connSqlConnection.Dispose();
				argsProcEventArgs.FinishProcessDateTime = DateTime.Now;
				argsProcEventArgs.TotalNumberOfItems = intTotalNumberOfItemsToImport;
				argsProcEventArgs.CurrentItem = 0;
				argsProcEventArgs.CurrentTitle = "Import file is empty or does not exists. Nothing was imported";
				objLogger.Error("Import file " + this.ImportFileFullName + " is empty or does not exists. Nothing was imported");
				OnFinishedProcessing(argsProcEventArgs);
			}
		}

		/// <summary>
		/// Import function.  This one will find and import all the files in the specified directory.
		/// </summary>
		private void ImportItems()
		{
			// Same flow as ImportItemsEX, but the raw field list goes to ServerSide together with
			// the database's custom data column names, and the column numbers index the raw fields
			// directly.
			ProcessEventArgs argsProcEventArgs = new ProcessEventArgs();

            m_connSqlConnection.Open();
            objLogger.Success("Connected to database");

			// Using transactions
			SqlTransaction transaction = m_connSqlConnection.BeginTransaction();

			argsProcEventArgs.StartProcessDateTime = DateTime.Now;
			argsProcEventArgs.CurrentTitle = "Started ImportProcessing of file: " + this.ImportFileFullName + "\r\nInto database: " + m_objDBInfo.DatabaseName;
			OnStartedProcessint(argsProcEventArgs);

			Random objRandomGenerator = new Random();

			// Server side class instantiation
			ServerSide objServer = Singleton<ServerSide>.Instance();

			int intCurrentRow = 0;
			int intRandomFolderNumber = objRandomGenerator.Next();
			int intFilesInCurrentDirCounter = 0;

			int intTotalNumberOfItemsToImport = File.Exists(this.ImportFileFullName) ? GetTotalCountToImport(this.ImportFileFullName) : 0;

			// As in the EX routine, a missing file yields a reader over Stream.Null that reads as
			// empty.
			StreamReader objSR = File.Exists(this.ImportFileFullName) ? new StreamReader(this.ImportFileFullName, System.Text.Encoding.Default, true) : new StreamReader(Stream.Null);

			// Check for empty or non-existing file
			if (objSR.Peek() > 0)
			{
				string strBatchChecksum = GetBatchCheckSum(this.ImportFileFullName);

				int intBATCH_ID;
				try
				{
					intBATCH_ID = ServerSide.StartNewBatch(m_connSqlConnection, transaction, System.Environment.UserName, strBatchChecksum);
				}
				catch
				{
					objSR.Close();
					m_connSqlConnection.Dispose();
					throw;
				}

				// A zero batch id means the file was already imported.
				if (intBATCH_ID != 0)
				{
					if (SkipFirstLine)
						objSR.ReadLine();

					// Set by the catch below, and then FinishedProcessing carries it as its title.
					string strFailure = null;
					try
					{
						while (objSR.Peek() > 0)
						{
							intCurrentRow++;
							List<string> lsAllFields = new List<string>();

							lsAllFields.AddRange(objSR.ReadLine().Split(this.ImportFileDelimiter.ToCharArray()));

							for (int i = 0; i <= lsAllFields.Count - 1; i++)
							{
								// Trim double quotes
								lsAllFields[i] = lsAllFields[i].Trim(new char[] { '"' });
							}

							string strSourceReference = @"\" + intBATCH_ID + @"\" + intRandomFolderNumber;

							if (m_blnImportFiles == true)
							{
								// Same rotation rule as the EX routine: a new folder number takes
								// effect from the next row.
								if (intFilesInCurrentDirCounter > MAX_FILES_IN_FOLDER)
								{
									intRandomFolderNumber = objRandomGenerator.Next();
									intFilesInCurrentDirCounter = 0;
								}

								FileInfo objFileInfo = new FileInfo(GetImportObjectFullName(lsAllFields[m_intFileNameColumnNumber]));

								// Same fallback search by bare file name across all subfolders,
								// taking the first hit.
								if (!objFileInfo.Exists)
								{
									string[] files = Directory.GetFiles(m_strImportObjectsPath, objFileInfo.Name, SearchOption.AllDirectories);

									if(files.Length == 0)
										throw new FileNotFoundException();

									objFileInfo = new FileInfo(files[0]);
								}

                                if (m_intSecurityValueColumnNumber == 0)
                                {
                                    // Column names and field values are passed as separate lists;
                                    // ServerSide pairs them up.
                                    objServer.ImportNewDocument(m_connSqlConnection, transaction, m_objDBInfo.CustomDataColumnNames, lsAllFields, lsAllFields[m_intDocumentNameColumnNumber], string.Empty, intBATCH_ID, m_intItemNamingNumber, m_intAutoFolderNumber, m_blnSaveFilesInDB, strSourceReference, System.Environment.UserName, objFileInfo, m_objDBInfo.ItemStorageFullPath);
                                }
                                else
                                {
                                    objServer.ImportNewDocument(m_connSqlConnection, transaction, m_objDBInfo.CustomDataColumnNames, lsAllFields, lsAllFields[m_intDocumentNameColumnNumber], lsAllFields[m_intSecurityValueColumnNumber], intBATCH_ID, m_intItemNamingNumber, m_intAutoFolderNumber, m_blnSaveFilesInDB, strSourceReference, System.Environment.UserName, objFileInfo, m_objDBInfo.ItemStorageFullPath);
                                }
								intFilesInCurrentDirCounter++;
							}
							else
							{
                                if (m_intSecurityValueColumnNumber == 0)
                                {
                                    objServer.ImportNewDocument(m_connSqlConnection, transaction, m_objDBInfo.CustomDataColumnNames, lsAllFields, lsAllFields[m_intDocumentNameColumnNumber], string.Empty, intBATCH_ID, m_intItemNamingNumber, m_intAutoFolderNumber, m_blnSaveFilesInDB, strSourceReference, System.Environment.UserName, null, m_objDBInfo.ItemStorageFullPath);
                                }
                                else
                                {
                                    objServer.ImportNewDocument(m_connSqlConnection, transaction, m_objDBInfo.CustomDataColumnNames, lsAllFields, lsAllFields[m_intDocumentNameColumnNumber], lsAllFields[m_intSecurityValueColumnNumber], intBATCH_ID, m_intItemNamingNumber, m_intAutoFolderNumber, m_blnSaveFilesInDB, strSourceReference, System.Environment.UserName, null, m_objDBInfo.ItemStorageFullPath);
                                }
							}

							argsProcEventArgs.CurrentItem = intCurrentRow;
							// The progress title is this row's document name field.
							argsProcEventArgs.CurrentTitle = lsAllFields[m_intDocumentNameColumnNumber];
							argsProcEventArgs.TotalNumberOfItems = intTotalNumberOfItemsToImport;
							OnNewItemImported(argsProcEventArgs);
						}

						ServerSide.FinishNewBatch(m_connSqlConnection, transaction, intBATCH_ID, strBatchChecksum);
						objLogger.Success("Imported " + intTotalNumberOfItemsToImport + " items.");

						argsProcEventArgs.CurrentTitle = "Trying to find matches!";
						OnNewItemImported(argsProcEventArgs);

						// Commit comes before matching, so matching sees committed rows.
						transaction.Commit();

						MatchImportedBatch(intBATCH_ID);
					}
					catch (Exception ex)
					{
						objLogger.Error(ex.Message);
						objLogger.Error("The transaction is rolled back!");
						strFailure = "Processing Failed: " + ex.Message;
					}
					finally
					{
						// Closing an uncommitted transaction's connection discards it, which is
						// the rollback the log reports.
						m_connSqlConnection.Close();
                        m_connSqlConnection.Dispose();
                        objLogger.Success("Disconnected from database");

                        if (objSR != null)
                        {
                            objSR.Close();
                            objSR.Dispose();
                        }
					}

					argsProcEventArgs.FinishProcessDateTime = DateTime.Now;
					argsProcEventArgs.CurrentTitle = strFailure ?? "ImportProcess Finished!";
					OnFinishedProcessing(argsProcEventArgs);
				}
				else
				{
					// Batch already exists
					objSR.Close();
					m_connSqlConnection.Dispose();
					argsProcEventArgs.FinishProcessDateTime = DateTime.Now;
					argsProcEventArgs.TotalNumberOfItems = intTotalNumberOfItemsToImport;
					argsProcEventArgs.CurrentItem = 0;
					argsProcEventArgs.CurrentTitle = "This import file has already been imported. Batch Exists.";
					objLogger.Error("This import file " + this.ImportFileFullName + " has already been imported. Batch Exists.");
					OnFinishedProcessing(argsProcEventArgs);
				}
			}
			else
			{
				// File is NULL, zero, does not exist
				objSR.Close();
				m_connSqlConnection.Dispose();
				argsProcEventArgs.FinishProcessDateTime = DateTime.Now;
				argsProcEventArgs.TotalNumberOfItems = intTotalNumberOfItemsToImport;
				argsProcEventArgs.CurrentItem = 0;
				argsProcEventArgs.CurrentTitle = "Import file is empty or does not exists. Nothing was imported";
				objLogger.Error("Import file " + this.ImportFileFullName + " is empty or does not exists. Nothing was imported");
				OnFinishedProcessing(argsProcEventArgs);
			}
		}

		/// <summary>
		/// Drives an event-based reader over the XML import file. Handlers registered here share
		/// the current document id and workflow item id through captured locals, so history, notes,
		/// custom data and files attach to whichever item came before them.
		/// </summary>
		private void ImportItemsXmlEX()
		{
			ProcessEventArgs argsProcEventArgs = new ProcessEventArgs();

            m_connSqlConnection.Open();
            objLogger.Success("Connected to database");

			// Using transactions
			SqlTransaction transaction = m_connSqlConnection.BeginTransaction();

			Random objRandomGenerator = new Random();

			int intCurrentRow = 0;
			int intRandomFolderNumber = objRandomGenerator.Next();
			int intFilesInCurrentDirCounter = 0;
			
			// Required during the import process
			int currentDocID = 0;
			int currentWFItemID = 0;
			bool currentIsWFItem = false;
			Objects.WFItem currentWfItem = null;
			
			// Unlike the CSV routines, there is no separate empty-file check; ImportFile supplies
			// the total and the checksum.
			ImportFile objFile = new ImportFile(this.ImportFileFullName);

			int intTotalNumberOfItemsToImport = objFile.GetTotalItems();
			string strBatchChecksum = objFile.GetCheckSum();
			int intBATCH_ID;
			try
			{
				// A failure here releases the file and the connection and rethrows, with no
				// FinishedProcessing event.
				intBATCH_ID = ServerSide.StartNewBatch(m_connSqlConnection, transaction, System.Environment.UserName, strBatchChecksum);
			}
			catch
			{
				objFile.Close();
				m_connSqlConnection.Dispose();
				throw;
			}

			// A zero batch id means the file was already imported, so the routine returns early
			// without reading any element.
			if (intBATCH_ID == 0)
			{
				objFile.Close();
				m_connSqlConnection.Dispose();
				argsProcEventArgs.FinishProcessDateTime = DateTime.Now;
				argsProcEventArgs.TotalNumberOfItems = intTotalNumberOfItemsToImport;
				argsProcEventArgs.CurrentItem = 0;
				argsProcEventArgs.CurrentTitle = "This import file has already been imported. Batch Exists.";
				objLogger.Error("This import file " + this.ImportFileFullName + " has already been imported. Batch Exists.");
				OnFinishedProcessing(argsProcEventArgs);

				return;
			}

			// Set by the catch below, and then FinishedProcessing carries it as its title.
			string strFailure = null;
			// Every handler must be attached before Read is called.
			try
			{
				// Wire up all events
				objFile.ReadingStarted += delegate(object sender, StartOfFileEventArgs e)
				{
					// StartedProcessing fires from ReadingStarted, not before the batch starts.
					argsProcEventArgs.StartProcessDateTime = DateTime.Now;
					argsProcEventArgs.CurrentTitle = "Started ImportProcessing of file: " + this.ImportFileFullName + "\r\nInto database: " + m_objDBInfo.DatabaseName;
					OnStartedProcessint(argsProcEventArgs);
				};

				objFile.WFItemFound += delegate(object sender, WFItemEventArgs e)
				{
					// Store WF Item information to be used later
					currentIsWFItem = true;
					// Kept so that later documents can be linked to this workflow item by
					// comparing titles.
					currentWfItem = new Objects.WFItem();
					currentWfItem.ItemTitle = e.Title;
					currentWfItem.ItemTypeID = e.ItemTypeID;
					currentWfItem.ItemGroupID = e.GroupID;
					currentWfItem.ItemStatus = (Objects.WFItemStatus)e.ItemStatus;
					currentWfItem.CheckedOutBy = e.CurrentUsername;
					currentWfItem.PreviouslyCheckedOutBy = e.PreviousUsername;
					
					// Insert new Workflow item
					currentWFItemID = ServerSide.ImportNewWFItem(m_connSqlConnection, transaction, e.Title, e.GroupID, e.ItemTypeID, e.ItemStatus, e.CurrentUsername, e.PreviousUsername, e.SubmissionDate, e.DueDate, System.Environment.UserName);

					// CurrentItem reports the documents read so far; workflow items do not advance
					// it.
					argsProcEventArgs.CurrentItem = intCurrentRow;
					argsProcEventArgs.CurrentTitle = "Workflow Item: " + e.Title;
					argsProcEventArgs.TotalNumberOfItems = intTotalNumberOfItemsToImport;
					OnNewItemImported(argsProcEventArgs);
				};

				objFile.HistoryItemFound += delegate(object sender, HistoryItemEventArgs e)
				{
					// Workflow history goes to the last workflow item and document history to the
					// last document; other item types are dropped. If no such item has been read
					// yet, id 0 is passed.
					if (e.CurrentItemType == ItemType.Workflow)
						ServerSide.ImportHistory(m_connSqlConnection, transaction, currentWFItemID, Objects.CoreObjectItemType.WFItem, e.DateCreated, e.Text, Objects.HistoryType.User, e.Username, e.Username);
					else if (e.CurrentItemType == ItemType.Document)
						ServerSide.ImportHistory(m_connSqlConnection, transaction, currentDocID, Objects.CoreObjectItemType.Document, e.DateCreated, e.Text, Objects.HistoryType.User, e.Username, e.Username);
				};

				objFile.NoteItemFound += delegate(object sender, NoteItemEventArgs e)
				{
					// Notes follow the same rule as history: they attach to the last workflow item
					// or document, or use id 0 if none has been read.
					if (e.CurrentItemType == ItemType.Workflow)
						ServerSide.ImportNote(m_connSqlConnection, transaction, currentWFItemID, Objects.CoreObjectItemType.WFItem, e.DateCreated, e.Text, e.Username);
					else if (e.CurrentItemType == ItemType.Document)
						ServerSide.ImportNote(m_connSqlConnection, transaction, currentDocID, Objects.CoreObjectItemType.Document, e.DateCreated, e.Text, e.Username);
				};
			
				objFile.DocumentFound += delegate(object sender, DocumentItemEventArgs e)
				{
					currentIsWFItem = false;
					
					// This id becomes the target for the custom data, file, history and note
					// elements that follow, until the next document.
					currentDocID = ServerSide.ImportNewDocument(m_connSqlConnection, transaction,
						e.Title, intBATCH_ID, e.SecurityCode, e.ItemNamingInfoID, e.AutoFolderInfoID, System.Environment.UserName);

					// Do we need to do anytinhg asociating the document to the current WF Item?
					if (e.InWorkflow && currentWfItem != null)
						if (e.ParentWorkflow == currentWfItem.ItemTitle)
							ServerSide.ImportDocumentToWFItem(m_connSqlConnection, transaction, currentWFItemID, currentDocID, System.Environment.UserName);
					
					// Only documents advance the row counter.
					intCurrentRow++;
					argsProcEventArgs.CurrentItem = intCurrentRow;
					argsProcEventArgs.CurrentTitle = "Document Item: " + e.Title;
					argsProcEventArgs.TotalNumberOfItems = intTotalNumberOfItemsToImport;
					OnNewItemImported(argsProcEventArgs);
				};

				objFile.CustomDataExFound += delegate(object sender, CustomDataItemEventArgs e)
				{
					Objects.CustomDataEX objCD = new Objects.CustomDataEX(e.CustomDataEXID, e.Value);
					// Custom data that appears before the first document is dropped, because
					// currentDocID is still 0.
					if (currentDocID > 0)
						ServerSide.ImportCustomDataEX(m_connSqlConnection, transaction, objCD, currentDocID, System.Environment.UserName);
				};

				objFile.FileItemFound += delegate(object sender, FileItemEventArgs e)
				{
					// File is a child document
					string strSourceReference = @"\" + intBATCH_ID + @"\" + intRandomFolderNumber;

					// Same rotation rule as the CSV routines: the reference was built just above
					// with the old number.
					if (intFilesInCurrentDirCounter > MAX_FILES_IN_FOLDER)
					{
						intRandomFolderNumber = objRandomGenerator.Next();
						intFilesInCurrentDirCounter = 0;
					}

					FileInfo objFileInfo = new FileInfo(GetImportObjectFullName(e.Filename));

					// Fallback search across all subfolders by bare file name, taking the first
					// hit.
					if (!objFileInfo.Exists)
					{
						string[] files = Directory.GetFiles(m_strImportObjectsPath, objFileInfo.Name, SearchOption.AllDirectories);

						if (files.Length == 0)
							throw new FileNotFoundException(string.Format("File was not found in: {0} or any of its subdirectories.", m_strImportObjectsPath), objFileInfo.Name);

						objFileInfo = new FileInfo(files[0]);
					}

					FileInformation fileInfo = new FileInformation(objFileInfo.FullName, strSourceReference);

					// The file is attached to the last imported document. The store flag comes
					// from the XML element, not from SaveFilesInDatabase.
					ServerSide.ImportFile(m_connSqlConnection, transaction, fileInfo, currentDocID, e.StoreFileInDB, m_objDBInfo.ItemStorageFullPath, strSourceReference, System.Environment.UserName);
					

					intFilesInCurrentDirCounter++;
				};

				objFile.MissingDocumentItemFound += delegate(object sender, MissingDocumentItemEventArgs e)
				{
					currentIsWFItem = false;
					
					// A missing document is created with batch 0, an empty security code, and
					// naming and auto folder ids of 1, unlike regular documents, which carry the
					// batch id.
					currentDocID = ServerSide.ImportNewDocument(m_connSqlConnection, transaction,
						e.DocumentName, 0, string.Empty, 1, 1, System.Environment.UserName);

					// Linked to the last workflow item, or to id 0 if none has been read.
					ServerSide.AddMissingDocumentToWFItem(m_connSqlConnection, transaction, currentWFItemID, currentDocID);
				};

				objFile.ReadingEnded += delegate(object sender, EndOfFileEventArgs e)
				{
					// The commit happens only inside this handler, so the batch is never committed
					// if reading ends without raising ReadingEnded.
					ServerSide.FinishNewBatch(m_connSqlConnection, transaction, intBATCH_ID, strBatchChecksum);
					objLogger.Success("Imported " + intTotalNumberOfItemsToImport + " items.");

					transaction.Commit();
				};

				// Read drives all of the handlers above.
				objFile.Read();
			}
			catch (Exception ex)
			{
				// LineNumber and LinePosition show where in the XML the failure occurred.
				objLogger.Error("Line: " + objFile.LineNumber + " Column: " + objFile.LinePosition + " " + ex.Message);
				objLogger.Error("The transaction is rolled back!");
				strFailure = "Processing Failed: " + ex.Message;
			}
			finally
			{
				// Runs on both outcomes, before matching or the finish event.
				m_connSqlConnection.Close();
				m_connSqlConnection.Dispose();
				objLogger.Success("Disconnected from database");

				if (objFile != null)
				{
					objFile.Close();
					objFile.Dispose();
				}
			}

			// A rolled-back batch holds nothing to match.
			if (strFailure == null)
			{
				argsProcEventArgs.CurrentTitle = "Trying to find matches!";
				OnNewItemImported(argsProcEventArgs);

				MatchImportedBatch(intBATCH_ID);
			}

			argsProcEventArgs.FinishProcessDateTime = DateTime.Now;
			argsProcEventArgs.CurrentTitle = strFailure ?? "ImportProcess Finished!";
			OnFinishedProcessing(argsProcEventArgs);
		}

		/// <summary>
		/// Counts lines until Peek is no longer positive. An empty file gives 0, and blank lines in
		/// the middle are counted.
		/// </summary>
		private static int GetTotalCountToImport(string ImportFileName)
		{
			int intReturn = 0;

			StreamReader objSR = new StreamReader(ImportFileName, System.Text.Encoding.Default, true);

			while (objSR.Peek() > 0)
			{
				objSR.ReadLine();
				intReturn++;
			}

			objSR.Close();
            objSR.Dispose();

			return intReturn;
		}

		/// <summary>
		/// Retrieves second line of import document and calculates hashcode to use as signature
		/// </summary>
		/// <param name="ImportFileName"></param>
		/// <returns></returns>
		private static string GetBatchCheckSum(string ImportFileName)
		{
			// Uses the same encoding and byte-order-mark detection as the import readers.
			StreamReader objSR = new StreamReader(ImportFileName, System.Text.Encoding.Default, true);
						
			// The first line is skipped. A file with only one line hashes an empty string.
			objSR.ReadLine();

			// The line is uppercased, so lines that differ only in letter case give the same
			// checksum. The value returned is the first four bytes of the MD5 hash read as a
			// signed int, so the string can be negative.
			string strBatchChecksum = (objSR.ReadLine() ?? string.Empty).ToUpper();

			objSR.Close();
            objSR.Dispose();

			// From the line's MD5, which every runtime and process computes alike.
			return BitConverter.ToInt32(System.Security.Cryptography.MD5.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(strBatchChecksum)), 0).ToString();
		}

		/// <summary>
		/// Resolves a file name from the import file to a full path inside the import objects path
		/// </summary>
		private string GetImportObjectFullName(string fileName)
		{
			// With path C:\Import, the name sub\a.pdf gives C:\Import\sub\a.pdf, which passes. The
			// name ..\a.pdf gives C:\a.pdf, which fails the prefix check and throws. The trailing
			// separator on the base also keeps a sibling such as C:\Import2 from passing.
			string strBasePath = Path.GetFullPath(m_strImportObjectsPath + "\\");
			string strFullName = Path.GetFullPath(m_strImportObjectsPath + "\\" + fileName);

			if (!strFullName.StartsWith(strBasePath, StringComparison.OrdinalIgnoreCase))
				throw new UnauthorizedAccessException(string.Format("File {0} is not located in: {1} or any of its subdirectories.", fileName, m_strImportObjectsPath));

			return strFullName;
		}

		private void MatchImportedBatch(int BatchID)
		{
			// A new matcher is created for each call. It receives the DBInfo and the batch id, not
			// the import connection.
			ItemMatching objItemMatching = new ItemMatching();

			objItemMatching.RunMatches(m_objDBInfo, BatchID);
		}
	}
}
