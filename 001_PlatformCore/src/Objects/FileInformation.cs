/*
 * Describes one stored file and its record fields, and asks the shared client-side singleton to
 * attach it to a document, detach it, delete it or fetch its bytes. An instance is built from a
 * data row handed to the base class's SetObjectFields, or from a path on disk, which fills the
 * name, size, dates and bytes and works out a relative storage name under a date-named folder.
 * AddToDocument works out that storage name again and stamps the creator before it passes this
 * object to the client. Delete stamps the deletion fields only after the client call returns. File
 * bytes are cached in memory and, if they were not read from disk, fetched by ID on first request.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;

namespace Platform.Core.Objects
{
	/// <summary>
	/// Serializable puts every field, including the cached file bytes, into a serialized instance.
	/// </summary>
	[Serializable]
	public class FileInformation : PlatformCoreObject, IFileInformation
	{
		//Member Fields...
		[DataColumnAttribute("ID")]
		readonly int m_intID = 0;
		[DataColumnAttribute("FileName")]
		readonly string m_strFileName = string.Empty;
		[DataColumnAttribute("OriginalFullFileName")]
		readonly string m_strOriginalFullFileName = string.Empty;
		[DataColumnAttribute("FileSize")]
		readonly long m_lngFileSize = 0;
		[DataColumnAttribute("FileDate")]
		readonly DateTime m_datFileDate;
		[DataColumnAttribute("FileExtension")]
		readonly string m_strFileExtension = string.Empty;
		[DataColumnAttribute("RelativeStorageFileName")]
		string m_strRelativeStorageFileName = string.Empty;
		[DataColumnAttribute("StoreFileInDB")]
		readonly bool m_blnStoreFileInDB = false;
		[DataColumnAttribute("DBFileID")]
		readonly int m_intDBFileID = 0;
		[DataColumnAttribute("DateModified")]
		DateTime m_datDateModified;
		[DataColumnAttribute("Version")]
		readonly int m_intVersion = 0;
		[DataColumnAttribute("DateCreated")]
		DateTime m_datDateCreated;
		[DataColumnAttribute("CreatedBy")]
		string m_strCreatedBy = string.Empty;
		[DataColumnAttribute("DeletedBy")]
		string m_strDeletedBy = string.Empty;
		[DataColumnAttribute("DateDeleted")]
		DateTime m_datDateDeleted;
		[DataColumnAttribute("Deleted")]
		bool m_blnDeleted = false;

		/// <summary>
		/// Has no column attribute; it is filled from disk by the path constructors or later by
		/// SetFileBytes, and it is null until then.
		/// </summary>
		byte[] m_bytFileBytes = null;


		/// <summary>
		/// Default Constructor of the FileInformation class.
		/// </summary>
		public FileInformation()
		{
			// Only DateCreated is set; every other field keeps its default, so ID is 0 and the
			// methods that need a positive ID do nothing.
			m_datDateCreated = DateTime.Now;
		}

		/// <summary>
		/// Overloaded Constructor of the FileInformation class.
		/// </summary>
		/// <param name="dRow">A data row containing the member field information</param>
		public FileInformation(DataRow dRow)
		{
			// All field values come from the row through the base class's SetObjectFields.
			SetObjectFields(dRow);
		}

		/// <summary>
		/// Overloaded Constructor of the FileInformation class.
		/// </summary>		
		/// <param name="fullFileName">The fully qualified filename of the file on the file system.</param>
		public FileInformation(string fullFileName)
		{
			FileInfo fi = new FileInfo(fullFileName);

			// A path that doesn't exist leaves every field at its default: empty strings, zero
			// numbers, DateTime.MinValue dates including DateCreated, and null bytes.
			if (fi.Exists)
			{
				m_intID = 0;
				
				m_strFileName = fi.Name;
				m_strFileExtension = fi.Extension;
				
				m_strOriginalFullFileName = fi.FullName;
				m_intVersion = 1;
				
				m_lngFileSize = fi.Length;
				
				// FileDate is the creation time on the file system, while DateCreated is when this
				// object was made.
				m_datFileDate = fi.CreationTime;
				m_datDateCreated = DateTime.Now;

				// Reads the whole file into memory at construction, so a later GetFileBytes call
				// returns these bytes as long as the read produced an array.
				m_bytFileBytes = FileFunctions.ReadFile(fullFileName);

				string tmpSubPath;
				// The folder name is the date as yyyyMMdd, so a.txt gets the storage name
				// \yyyyMMdd\a.txt.
				tmpSubPath = "\\" + DateTime.Now.ToString("yyyyMMdd");

				m_blnStoreFileInDB = false;
							
				m_strRelativeStorageFileName = tmpSubPath + "\\" + m_strFileName;
			}
		}


        /// <summary>
        /// Overloaded Constructor of the FileInformation class.
        /// </summary>		
        /// <param name="fullFileName">The fully qualified filename of the file on the file system.</param>
        /// <param name="relativeStoragePath">The file's storage path.</param>
		public FileInformation(string fullFileName, string relativeStoragePath)
		{
			FileInfo fi = new FileInfo(fullFileName);

			if (fi.Exists)
			{
				m_intID = 0;
				
				m_strFileName = fi.Name;
				m_strFileExtension = fi.Extension;
				
				m_strOriginalFullFileName = fi.FullName;
				m_intVersion = 1;
				
				m_lngFileSize = fi.Length;
				
				m_datFileDate = fi.CreationTime;
				m_datDateCreated = DateTime.Now;

				m_bytFileBytes = FileFunctions.ReadFile(fullFileName);

				m_blnStoreFileInDB = false;

				// relativeStoragePath is used as given, so \archive and report.pdf give
				// \archive\report.pdf.
				m_strRelativeStorageFileName = relativeStoragePath + "\\" + m_strFileName;
			}
		}

		/// <summary>
		/// The ID of the file object in the database.
		/// </summary>
		public int ID
		{
			get{return m_intID;}
		}

		/// <summary>
		/// The File's Name on the file system.
		/// </summary>
		public string FileName
		{
			get{return m_strFileName;}
		}

		/// <summary>
		/// The Full File Name, including Drive and Path of the Original File.
		/// </summary>
		public string OriginalFullFileName
		{
			get{return m_strOriginalFullFileName;}
		}

		/// <summary>
		/// The File's Size in Bytes on the File System.
		/// </summary>
		public long FileSize
		{
			get{return m_lngFileSize;}
		}

		/// <summary>
		/// The File's Creation Date.
		/// </summary>
		public DateTime FileDate
		{
			get{return m_datFileDate;}
		}

		/// <summary>
		/// The File's Extension.
		/// </summary>
		public string FileExtension
		{
			get{return m_strFileExtension;}
		}

		/// <summary>
		/// The File's Relative Storage Path.  The Relative Storage Path
		/// does not contain any drive, path, or file name information.
		/// </summary>
		public string RelativeStorageFileName
		{
			get{return m_strRelativeStorageFileName;}
		}

		/// <summary>
		/// If True, the file's bytes should be stored in the database's file extension table.
		/// </summary>
		public bool StoreFileInDB
		{
			get{return m_blnStoreFileInDB;}
		}


        /// <summary>
        /// The Database's file extension table reference ID.
        /// </summary>
		public int DBFileID
		{
			get{return m_intDBFileID;}
		}

		/// <summary>
		/// The File's [Object] Version Date Modified.
		/// This value does not indicate the File's Date Modified on the file system.
		/// </summary>
		public DateTime DateModified
		{
			get{return m_datDateModified;}
		}

		/// <summary>
		/// The File's [Object] Version.
		/// </summary>
		public int Version
		{
			get{return m_intVersion;}
		}

		/// <summary>
		/// The File's [Object] Creation Date.
		/// This value does not indicate the File's Creation Time on the file system.
		/// </summary>
		public DateTime DateCreated
		{
			get{return m_datDateCreated;}
		}

		/// <summary>
		/// The Username of the File's object.
		/// </summary>
		public string CreatedBy
		{
			get{return m_strCreatedBy;}
		}

		/// <summary>
		/// The File's deleted state.  Please see the documentation for more information on File deletion.
		/// </summary>
		public bool Deleted
		{
			get{return m_blnDeleted;}
		}

		/// <summary>
		/// The File's Date Deleted
		/// </summary>
		public DateTime DateDeleted
		{
			get{return m_datDateDeleted;}
		}

		/// <summary>
		/// The Username of the Person who deleted this File.
		/// </summary>
		public string DeletedBy
		{
			get{return m_strDeletedBy;}
		}

		#region Public Methods

		/// <summary>
		/// Returns this File's bytes from the file system or the database.
		/// </summary>
		/// <returns>The bytes of this file.</returns>
		public byte[] GetFileBytes()
		{
			// Cached bytes are returned first; otherwise SetFileBytes asks the client by ID, and a
			// failed fetch returns null and leaves the cache empty, so the next call tries again.
			if (m_bytFileBytes != null) return m_bytFileBytes;
			else if (SetFileBytes()) return m_bytFileBytes;
			else return null;
		}

		/// <summary>
		/// Adds this File object to a Document object.
		/// </summary>
		/// <param name="docInfoID">The ID of the Document in the database.</param>
		public void AddToDocument(int docInfoID)
		{
			// Does nothing, and reports nothing, when the object has no file name or the original
			// file is no longer on disk.
			if (m_strFileName != string.Empty && File.Exists(m_strOriginalFullFileName))
			{
				Client.ClientSide client = Singleton<Client.ClientSide>.Instance();
				// Reads the item storage root from the client's database information for the
				// current connection; it goes to AddFileToDocument together with the date
				// subfolder.
				string tmpFileStorageFullPath = client.GetDatabaseInformation(client.ClientConnectionString).ItemStorageFullPath;
				string subPath = "\\" + DateTime.Now.ToString("yyyyMMdd");

				// Replaces any storage name set by a constructor, a custom relativeStoragePath
				// included, with the date folder for the day of this call.
				m_strRelativeStorageFileName = subPath + "\\" + m_strFileName;
				
				// These fields are set before the client call because this object itself is passed
				// to AddFileToDocument, which so sees the current user and creation time.
				m_strCreatedBy = client.CurrentUserName;
				m_datDateCreated = DateTime.Now;

				client.AddFileToDocument(
					client.ClientConnectionString,
					this,
					docInfoID,
					false,
					subPath,
					tmpFileStorageFullPath,
					client.CurrentUserName);
			}
		}

        /// <summary>
        /// Removes this File from the document but does not
        /// delete the File object.
        /// </summary>
        /// <param name="docInfoID">The Document's database id.</param>
		public void RemoveFromDocument(int docInfoID)
		{	
			// Skipped without notice unless both IDs are positive; an object built from a path has
			// ID 0, so it cannot be removed this way.
			if (m_intID > 0 && docInfoID > 0)
			{
				Client.ClientSide client = Singleton<Client.ClientSide>.Instance();
				client.RemoveFileFromDocument(
					client.ClientConnectionString, 
					m_intID, 
					docInfoID,
					client.CurrentUserName);
			}
		}

		/// <summary>
		/// Deletes this File from the database and the file system.  Once this
		/// File object is deleted, the Object Deleted fields will be updated
		/// appropriatly.  This method does not fully delete data out of the database.
		/// </summary>
		public void Delete()
		{
			// Objects with ID 0 are ignored. The deletion fields are stamped only after RemoveFile
			// returns, so if the client call throws, Deleted stays false.
			if (m_intID > 0)
			{
				Client.ClientSide client = Singleton<Client.ClientSide>.Instance();
				client.RemoveFile(
					client.ClientConnectionString, 
					this,
					client.CurrentUserName);

				m_strDeletedBy = client.CurrentUserName;
				m_datDateDeleted = DateTime.Now;
				m_blnDeleted = true;
			}
		}

		/// <summary>
		/// Predicate used for searching collections of File objects.
		/// </summary>
		/// <param name="currentObject">An IFileInformation object.</param>
		/// <returns>True when finding the appropriate IFileInformation object, False otherwise.</returns>
		public bool FindPredicate(IFileInformation currentObject)
		{
			// Compares IDs only, for use as a predicate such as list.Find(file.FindPredicate);
			// objects built from a path all have ID 0 and match one another.
			if (currentObject.ID == m_intID) return true;
			else return false;
		}

		#endregion

		#region Private Methods

		private bool SetFileBytes()
		{
			try
			{
				Client.ClientSide client = Singleton<Client.ClientSide>.Instance();
				// The client may return null; that still counts as success, and GetFileBytes then
				// returns null.
				m_bytFileBytes = client.GetFileByID(client.ClientConnectionString, m_intID);
				return true;
			}
			catch (Exception e) 
			{
				// Debug.WriteLine is compiled only in DEBUG builds, so in a release build the
				// false result is the only sign of the failure.
				Debug.WriteLine(e.Message);
				return false;
			}
		}

		#endregion
	}
}
