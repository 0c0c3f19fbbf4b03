/*
 * Reads a delimited text file line by line and turns each line into a new document in one database
 * batch, using the shared ServerSide instance. StartImporting loads the database info and creates
 * the connection, then runs ImportItems on a new thread unless a debugger is attached. ImportItems
 * hashes the file's second line into a checksum and asks the server to open a batch under it,
 * stopping if the server returns 0. Otherwise it splits and unquotes each line, optionally finds
 * the matching file under ImportObjectsPath, and imports the line into a virtual folder. One
 * ProcessEventArgs object carries the start, per-line and finish events, and each step is logged
 * to ImportLog.txt.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Data.SqlClient;

using Platform.Core.Server;
using Platform.Core.Logger;
using Platform.Core.Objects;

namespace Platform.Core.ImportExport
{
	/// <summary>
	/// This class defines the ItemImporter object.
	/// It defines methods and properties needed for the importing of items into Platform database.
	/// </summary>
	public class ItemImporter : IItemImporter
	{
		/// <summary>
		/// Once the per-folder counter passes this limit, a new random folder number is drawn for
		/// the following lines.
		/// </summary>
		private const Int32 MAX_FILES_IN_FOLDER = 5000;

		/// <summary>
		/// Backing delegates for the public events. When StartImporting starts a thread, the On...
		/// methods raise them on that thread, not on the caller's.
		/// </summary>
		private event ProcessingEventHandler FinishedProcessingEvent;
		private event ProcessingEventHandler StartedProcessingEvent;
		private event ProcessingEventHandler NewItemProcessedEvent;

		private DBInfo m_objDBInfo;
		private SqlConnection m_connSqlConnection;
		private CoreLogger objLogger;
		private String m_strConnectionString;
		private String m_strImportFileFullName;
		private String m_strImportFileDelimiter = ";";
		private String m_strImportObjectsPath = String.Empty;
		private Boolean m_blnSaveFilesInDB;
		private Boolean m_blnImportFiles = true;
		private Boolean m_blnSkipFirstLine;
		/// <summary>
		/// Column numbers are zero-based indexes into the split line, so the default of 0 means the
		/// first column.
		/// </summary>
		private Int32 m_intFileNameColumnNumber;
		private Int32 m_intDocumentNameColumnNumber;
		private Int32 m_intSecurityValueColumnNumber;
		private Int32 m_intItemNamingNumber = 1;
		private Int32 m_intAutoFolderNumber = 1;
		
		/// <summary>
		/// Constructor
		/// </summary>
		public ItemImporter(String ConnectionString)
		{
			m_strConnectionString = ConnectionString;
			SetupApplicationLogger();
		}

		/// <summary>
		/// Fired up when the import process has finished
		/// </summary>
		public event ProcessingEventHandler FinishedProcessing
		{
			add
			{
				FinishedProcessingEvent += value;
			}
			remove
			{
				FinishedProcessingEvent -= value;
			}
		}

		/// <summary>
		/// Fired up when the import process has started
		/// </summary>
		public event ProcessingEventHandler StartedProcessing
		{
			add
			{
				StartedProcessingEvent += value;
			}
			remove
			{
				StartedProcessingEvent -= value;
			}
		}

		/// <summary>
		/// Fired up when a new item has been imported
		/// </summary>
		public event ProcessingEventHandler NewItemProcessed
		{
			add
			{
				NewItemProcessedEvent += value;
			}
			remove
			{
				NewItemProcessedEvent -= value;
			}
		}

		/// <summary>
		/// Connection string to the datanase
		/// </summary>
		public String ConnectionString
		{
			get { return m_strConnectionString;}
			set { m_strConnectionString = value; }
		}

		/// <summary>
		/// Gets the database info
		/// </summary>
		public DBInfo DatabaseInfo
		{
			get { return m_objDBInfo;}
		}

		/// <summary>
		/// Gets/Sets The Import file Full Name
		/// </summary>
		public String ImportFileFullName
		{
			get { return m_strImportFileFullName; }
			set { m_strImportFileFullName = value; }
		}

		/// <summary>
		/// Get/Sets the Import file Delimiter char
		/// </summary>
		public String ImportFileDelimiter
		{
			get { return m_strImportFileDelimiter; }
			set { m_strImportFileDelimiter = value; }
		}

		/// <summary>
		/// Gets/Sets the import objects path
		/// </summary>
		public String ImportObjectsPath
		{
			get { return m_strImportObjectsPath; }
			set { m_strImportObjectsPath = value; }
		}

		/// <summary>
		/// Gets/Sets wheter the File should be saved in database or not
		/// </summary>
		public Boolean SaveFilesInDatabase
		{
			get { return m_blnSaveFilesInDB; }
			set { m_blnSaveFilesInDB = value; }
		}

		/// <summary>
		/// Gets/Sets the file name column number
		/// </summary>
		public Int32 FileNameColumnNumber
		{
			get { return m_intFileNameColumnNumber; }
			set { m_intFileNameColumnNumber = value; }
		}

		/// <summary>
		/// Gets/Sets the Document name for each item
		/// </summary>
		public Int32 DocumentNameColumnNumber
		{
			get { return m_intDocumentNameColumnNumber; }
			set { m_intDocumentNameColumnNumber = value; }
		}

		/// <summary>
		/// Gets/Sets the Security Value of the item. (Workspace ID)
		/// </summary>
		public Int32 SecurityValueColumnNumber
		{
			get { return m_intSecurityValueColumnNumber; }
			// Negative values are stored as 0. ImportItems reads 0 as "no workspace column", so a
			// workspace can never come from the first column.
			set { m_intSecurityValueColumnNumber = (value<0) ? 0: value; }
		}

		/// <summary>
		/// This flags the need to import files
		/// </summary>
		public Boolean ImportFiles
		{
			get { return m_blnImportFiles; }
			set { m_blnImportFiles = value; }
		}

		/// <summary>
		/// Figures if first line should be skeeped
		/// </summary>
		public Boolean SkipFirstLine
		{
			get { return m_blnSkipFirstLine; }
			set { m_blnSkipFirstLine = value; }
		}

		/// <summary>
		/// Gets/Sets the item naming number for the items being imported
		/// </summary>
		public Int32 ItemNamingNumber
		{
			get { return m_intItemNamingNumber; }
			set { m_intItemNamingNumber = value; }
		}

		/// <summary>
		/// Gets/Sets the Folder naming number for each document being imported
		/// </summary>
		public Int32 AutoFolderNumber
		{
			get { return m_intAutoFolderNumber; }
			set { m_intAutoFolderNumber = value; }
		}

		/// <summary>
		/// This method starts the import of items into the Platform database.
		/// </summary>
		public void StartImporting()
		{
			// DBInfo must be initialized before the import runs, because ImportItems reads its
			// DatabaseName, CustomDataColumnNames and ItemStorageFullPath.
			LoadDatabaseInfo(this.ConnectionString);
			SetupDatabaseConnection();

			// With a debugger attached, the import runs on the calling thread and StartImporting
			// returns only when it ends. Otherwise StartImporting returns at once, and only
			// FinishedProcessing reports completion.
			if (!Debugger.IsAttached)
			{
				Thread m_trdParsingThread = new Thread(ImportItems);
				m_trdParsingThread.Start();
			}
			else
			{
				ImportItems();
			}
		}

		/// <summary>
		/// Fires up the FinishedProcessingEvent
		/// </summary>
		/// <param name="e"></param>
		protected void OnFinishedProcessing(ProcessEventArgs e)
		{
			if (FinishedProcessingEvent != null)
				FinishedProcessingEvent(e);
		}

		/// <summary>
		/// Fires up the NewItemImportedEvent
		/// </summary>
		/// <param name="e"></param>
		protected void OnNewItemImported(ProcessEventArgs e)
		{
			if (NewItemProcessedEvent != null)
				NewItemProcessedEvent(e);
		}

		/// <summary>
		/// Fires up the StartedProcessingEvent
		/// </summary>
		/// <param name="e"></param>
		protected void OnStartedProcessint(ProcessEventArgs e)
		{
			if (StartedProcessingEvent != null)
				StartedProcessingEvent(e);
		}

		private void LoadDatabaseInfo(String connString)
		{
			m_objDBInfo = new DBInfo(connString);
			m_objDBInfo.Initialize();
		}

		private void SetupApplicationLogger()
		{
			// The log path is fixed from the current directory at construction, so later changes
			// to that directory do not move the log.
			String logFilename = Environment.CurrentDirectory + "\\ImportLog.txt";
			objLogger = new CoreLogger(logFilename, true, CoreLogger.Level.Debug);

			objLogger.Start();
			objLogger.Success("Logging started");
		}

		private void SetupDatabaseConnection()
		{
			// The connection is only created here; ImportItems opens it and always disposes it, so
			// each StartImporting call needs a fresh one.
			m_connSqlConnection = new SqlConnection(m_strConnectionString);
		}

		private void ImportItems()
		{
			ProcessEventArgs e = new ProcessEventArgs();

			m_connSqlConnection.Open();

			objLogger.Success("Connected to database");

			e.StartProcessDateTime = DateTime.Now;
			e.CurrentTitle = "Started ImportProcessing of file: " + ImportFileFullName + "\r\n" + "Into database: " + m_objDBInfo.DatabaseName;
			OnStartedProcessint(e);

			Random rnd = new Random();

			ServerSide svr = Singleton<ServerSide>.Instance();
			Int32 currentItemIndex = 0;
			Int32 currentBatchNr = 0;
			// The first virtual folder gets a random number, which together with the batch number
			// forms the folder path.
			Int32 currentImportFolderNr = rnd.Next();
			Int32 totalInFolder = 0;
			// Counts every line, including any header. With a header plus 10 rows and
			// SkipFirstLine set, total is 11 while the last CurrentItem reported is 10.
			Int32 total = File.Exists(ImportFileFullName) ? GetTotalCountToImport(ImportFileFullName) : 0;

			String line = String.Empty;
			StreamReader sr = File.Exists(ImportFileFullName) ? new StreamReader(ImportFileFullName, Encoding.Default, true) : new StreamReader(Stream.Null);

			// Peek returns -1 at end of stream, so a file with no content ends here before any
			// batch is started.
			if (sr.Peek() <= 0)
			{
				sr.Close();
				m_connSqlConnection.Close();
				m_connSqlConnection.Dispose();

				e.FinishProcessDateTime = DateTime.Now;
				e.TotalNumberOfItems = total;
				e.CurrentItem = 0;
				e.CurrentTitle = "Import file is empty or does not exists. Nothing was imported";
				
				objLogger.Error("Import file " + ImportFileFullName + " is empty or does not exists. Nothing was imported");
				
				OnFinishedProcessing(e);
				return;
			}

			// The checksum identifies the file to the server when the batch is opened and again
			// when it is finished.
			String checkSum = GetBatchCheckSum(ImportFileFullName);
			
			// A return of 0 means a batch with this checksum already exists. Any other value is
			// the batch number, which also starts every virtual folder path.
			try
			{
				currentBatchNr = svr.StartNewBatch(m_connSqlConnection, Environment.UserName, checkSum);
			}
			catch
			{
				sr.Close();
				m_connSqlConnection.Close();
				m_connSqlConnection.Dispose();
				throw;
			}

			if (currentBatchNr == 0) //Batch already exists
			{
				sr.Close();
				m_connSqlConnection.Close();
				m_connSqlConnection.Dispose();

				e.FinishProcessDateTime = DateTime.Now;
				e.TotalNumberOfItems = total;
				e.CurrentItem = 0;
				e.CurrentTitle = "This import file has already been imported. Batch Exists.";
				
				objLogger.Error("This import file " + ImportFileFullName + " has already been imported. Batch Exists.");
				
				OnFinishedProcessing(e);
				return;
			}
			
			//really dets on the user whether to skip the first line or not
			if(SkipFirstLine)
				sr.ReadLine();

			// Set by the catch below, and then FinishedProcessing carries it as its title.
			String failure = null;
			try
			{
				// Peek returns -1 at end of file, so the loop ends after the last line.
				while ( sr.Peek() > 0 )
				{
					currentItemIndex++;
					line = sr.ReadLine();

					// Every character of the delimiter string acts as a separator, so ";," splits
					// on either. Trim then strips quote characters only from the ends of each
					// piece: "\"Report\";\"12\"" gives Report and 12.
					List<String> columnValues = new List<String>(line.Split(ImportFileDelimiter.ToCharArray()));

					for(Int32 i = 0; i <= columnValues.Count - 1; i++)
					{
						columnValues[ i ] = columnValues[ i ].Trim('"');
					}
					
					// The path is built before the rollover check below, so a newly drawn folder
					// number applies from the next line on. For example, batch 42 and folder
					// 123456 give \42\123456.
					String virtualFolder = "\\" + currentBatchNr + "\\" + currentImportFolderNr;

					if (m_blnImportFiles)
					{
						if (totalInFolder > MAX_FILES_IN_FOLDER)
						{
							currentImportFolderNr = rnd.Next();
							totalInFolder = 0;
						}

						// The file name column is read relative to ImportObjectsPath. If the file
						// is not there, every subfolder is searched for the same name and the
						// first match is used. With no match, the exception thrown ends the whole
						// import in the catch below.
						FileInfo fi = new FileInfo(m_strImportObjectsPath + "\\" + columnValues[ m_intFileNameColumnNumber ]);

						if (! fi.Exists)
						{
							string[] fileInfoStr = Directory.GetFiles(m_strImportObjectsPath, fi.Name, SearchOption.AllDirectories);

							if (fileInfoStr.Length <= 0)
								throw new FileNotFoundException();
							else
								fi = new FileInfo(fileInfoStr[0]);
						}


						// A column number of 0 selects the overload without a workspace argument.
						if (m_intSecurityValueColumnNumber == 0) //Workspace? not available owned by user
						{
							svr.ImportNewDocument(m_connSqlConnection,
												  m_objDBInfo.CustomDataColumnNames,
												  columnValues,
												  columnValues[ m_intDocumentNameColumnNumber ],
												  currentBatchNr,
												  m_intItemNamingNumber,
												  m_intAutoFolderNumber,
												  m_blnSaveFilesInDB,
												  virtualFolder,
												  Environment.UserName,
												  fi,
												  m_objDBInfo.ItemStorageFullPath);
						}
						else //Workspace? is available
						{
							svr.ImportNewDocument(m_connSqlConnection,
												  m_objDBInfo.CustomDataColumnNames,
												  columnValues,
												  columnValues[ m_intDocumentNameColumnNumber ],
												  columnValues[ m_intSecurityValueColumnNumber ],
												  currentBatchNr,
												  m_intItemNamingNumber,
												  m_intAutoFolderNumber,
												  m_blnSaveFilesInDB,
												  virtualFolder,
												  Environment.UserName,
												  fi,
												  m_objDBInfo.ItemStorageFullPath);
						}

						// Only lines imported with a file count toward the folder limit.
						totalInFolder++;
					}
					else
					{
						// Without file import, null is passed in place of the FileInfo, and the
						// folder counter never grows.
						if (m_intSecurityValueColumnNumber == 0) //Workspace? not available owned by user
						{
							svr.ImportNewDocument(m_connSqlConnection,
												  m_objDBInfo.CustomDataColumnNames,
												  columnValues,
												  columnValues[ m_intDocumentNameColumnNumber ],
												  currentBatchNr,
												  m_intItemNamingNumber,
												  m_intAutoFolderNumber,
												  m_blnSaveFilesInDB,
												  virtualFolder,
												  Environment.UserName,
												  null,
												  m_objDBInfo.ItemStorageFullPath);
						}
						else //Workspace? is available
						{
							svr.ImportNewDocument(m_connSqlConnection,
												  m_objDBInfo.CustomDataColumnNames,
												  columnValues,
												  columnValues[ m_intDocumentNameColumnNumber ],
												  columnValues[ m_intSecurityValueColumnNumber ],
												  currentBatchNr,
												  m_intItemNamingNumber,
												  m_intAutoFolderNumber,
												  m_blnSaveFilesInDB,
												  virtualFolder,
												  Environment.UserName,
												  null,
												  m_objDBInfo.ItemStorageFullPath);
						}
					}

					// The same args object is reused for every event, so handlers that keep it
					// will see its values change afterwards.
					e.CurrentItem = currentItemIndex;
					e.CurrentTitle = columnValues[m_intDocumentNameColumnNumber];
					e.TotalNumberOfItems = total;
					OnNewItemImported(e);
				}

				// The batch is closed only after every line has imported. Any exception skips this
				// call and leaves the batch unfinished.
				svr.FinishNewBatch(m_connSqlConnection, currentBatchNr, checkSum);

				objLogger.Success("Imported " + total + " items.");
			}
			catch(Exception ex)
			{
				// The lines before the failing one stay imported, and the batch stays unfinished.
				objLogger.Error(ex.Message);
				failure = "Processing Failed: " + ex.Message;
			}
			finally
			{
				// Runs on both success and failure, closing the reader and disposing the
				// connection opened at the start of ImportItems.
				sr.Close();

				m_connSqlConnection.Close();
				m_connSqlConnection.Dispose();

				objLogger.Success("Disconnected from database");
			}

			// Reached after the try block whether or not an exception occurred; the title tells
			// the two apart.
			e.FinishProcessDateTime = DateTime.Now;
			e.CurrentTitle = failure ?? "ImportProcess Finished!";
			OnFinishedProcessing(e);
		}

		/// <summary>
		/// Uses the same Peek loop as the import, so the count covers every line, including any
		/// header.
		/// </summary>
		private static Int32 GetTotalCountToImport(String ImportFileName)
		{
			StreamReader sr = new StreamReader(ImportFileName, Encoding.Default, true);

			Int32 total = 0;

			while ( sr.Peek() > 0)
			{
				sr.ReadLine();
				total++;
			}

			sr.Close();
			sr.Dispose();

			return total;
		}

		/// <summary>
		/// Always skips the first line, whatever SkipFirstLine is set to, and upper-cases the
		/// second. Two files whose second lines differ only in letter case therefore get the same
		/// checksum.
		/// </summary>
		private static String GetBatchCheckSum(String ImportFileName)
		{
			// read the first data line and make a hashcode out of it.
			StreamReader sr = new StreamReader(ImportFileName, Encoding.Default, true);

			// read field header line
			sr.ReadLine();

			// read first data line
			String col = (sr.ReadLine() ?? String.Empty).ToUpper();

			sr.Close();
			sr.Dispose();

			// The hash is returned as a decimal string, and that string is what StartNewBatch and
			// FinishNewBatch receive. It is taken from the line's MD5, which every runtime and process
			// computes alike, so that a file imported again is known by it.
			return BitConverter.ToInt32(System.Security.Cryptography.MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(col)), 0).ToString();
		}
	}
}
