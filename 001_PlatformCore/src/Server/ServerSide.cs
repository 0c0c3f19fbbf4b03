using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using Platform.Core.Objects;
using Platform.Core.SQL;
using Platform.Core.UIResources;
using Platform.Core.Server.WorkFlowRuntime;
using Platform.Core.Server.WorkFlow;

namespace Platform.Core.Server
{
    /// <summary> Standard API implementation </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public partial class ServerSide : Singleton<ServerSide>
    {
        #region members...
        /// <summary> Represents the server-side object implements the IGetExternalCustomDataEx interface </summary>
        private IGetExternalCustomDataEX m_objExternalCustomDataProxy = null;
        /// <summary> Represents the workflow local service </summary>
        private WorkFlowLocalService m_WorkflowLocalService = null;
        /// <summary> Represents the Worklfow runtime manager </summary>
        private WorkflowRuntimeManager m_WFRuntimeManager = null;

        #endregion members...

        #region Method...

        #region FileInfo...

        /// <summary> Retreives a source file bytes from the file path or database </summary>
        /// <param name="ConnectionString"> Represents the data source </param>
        /// <param name="FileName"> Represents the file to retreive </param>
        /// <returns> the source file bytes </returns>
        public byte[] GetFileByName(string ConnectionString, string FileName)
        {
            SQLParametersList spl = new SQLParametersList();
            spl.AddParameter("@FileInfoName", DbType.String, FileName);
            spl.AddParameter("@FileBytes", DbType.Binary, ParameterDirection.Output, DBNull.Value, int.MaxValue);
            spl.AddParameter("@FileFullPath", DbType.String, ParameterDirection.Output, string.Empty, int.MaxValue);
            spl.AddParameter("@DBStoredFile", DbType.Boolean, ParameterDirection.Output, false, 1);

            ExecuteSprocs.ExecuteStoredProcedureScalar(ConnectionString, "sp_GetFileBytesByName", spl.Parameters);
            string filePathName = (string)spl.GetParameterValue("@FileFullPath");
            if ((bool)spl.GetParameterValue("@DBStoredFile"))
            {
                byte[] fileBytes = (byte[])spl.GetParameterValue("@FileBytes");
                return fileBytes;
            }
            else
            {
                try
                {
                    return FileFunctions.ReadFile(filePathName.Replace('\\', Path.DirectorySeparatorChar));
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary> Retreives a file bytes from the database </summary>
        /// <param name="ConnectionString"> Represents the data source </param>
        /// <param name="FileInfoID"> Represents the file ID in the database </param>
        /// <returns> The file bytes, or null if the file is not found </returns>
        public byte[] GetFileByID(string ConnectionString, int FileInfoID)
        {
            SQLParametersList spl = new SQLParametersList();
            spl.AddParameter("@FileInfoID", DbType.Int32, FileInfoID);
            spl.AddParameter("@FileBytes", System.Data.DbType.Binary, System.Data.ParameterDirection.Output, DBNull.Value, int.MaxValue);
            spl.AddParameter("@FileFullPath", DbType.String, ParameterDirection.Output, string.Empty, int.MaxValue);
            spl.AddParameter("@DBStoredFile", DbType.Boolean, ParameterDirection.Output, false, 1);

            ExecuteSprocs.ExecuteStoredProcedureScalar(ConnectionString, "sp_GetFileBytesByID", spl.Parameters);
            string filePathName = (string)spl.GetParameterValue("@FileFullPath");
            if ((bool)spl.GetParameterValue("@DBStoredFile"))
            {
                byte[] fileBytes = (byte[])spl.GetParameterValue("@FileBytes");
                return fileBytes;
            }
            else
            {
                try
                {
                    return FileFunctions.ReadFile(filePathName.Replace('\\', Path.DirectorySeparatorChar));
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary> Adds a file to the server, by importing a source file directly from the client file system </summary>
        /// <param name="connection"> Represents the sql connection </param>
        /// <param name="transaction"> Represents the transaction to use </param>
        /// <param name="fileInfo"> The file information object </param>
        /// <param name="docInfoID"> The document info ID </param>
        /// <param name="storeInDB"> The storage flag </param>
        /// <param name="serverStoragePath"> The server storage path </param>
        /// <param name="relativeStoragePath"> The relative storage path </param>
        /// <param name="userName"> The username </param>
        /// <returns> returns the imported file info ID </returns>
        public static int ImportFile(SqlConnection connection, SqlTransaction transaction,
                      IFileInformation fileInfo, int docInfoID, bool storeInDB,
                      string serverStoragePath, string relativeStoragePath, string userName)
        {
            return ImportNewFile(connection, transaction, fileInfo, docInfoID, storeInDB, serverStoragePath, relativeStoragePath, userName);
        }

        #endregion FileInfo...

        #region Archive - AddFileToDocument

        /// <summary> Adds a file to a specific document </summary>
        /// <param name="ConnectionString"> Represents the data source </param>
        /// <param name="fileInfo"> Represents the file information </param>
        /// <param name="docInfoID"> Represents the document information </param>
        /// <param name="storeInDB"> Represents a flag that indicates if the file is to be stored in the database </param>
        /// <param name="relativeStoragePath"> Represents the relative storage path </param>
        /// <param name="itemsStoragePath"> Represents the path where the file is to be stored on the server </param>
        public void AddFileToDocument(string ConnectionString, FileInformation fileInfo, int docInfoID, bool storeInDB, string relativeStoragePath, String itemsStoragePath, string userName)
        {
            using (SqlConnection DatabaseConnection = new SqlConnection(ConnectionString))
            {
                AddFileToDocument(DatabaseConnection, null, fileInfo, docInfoID, storeInDB, relativeStoragePath, itemsStoragePath, userName);
            }
        }

        /// <summary> Adds a file to a specific document, by the file and document ID </summary>
        /// <param name="ConnectionString"> Represents the data source </param>
        /// <param name="fileInfoID"> Represents the file ID in the databse </param>
        /// <param name="docInfoID"> Represents the document ID in the database </param>
        public void AddFileToDocument(string ConnectionString, int fileInfoID, int docInfoID, string userName)
        {
            using (SqlConnection DatabaseConnection = new SqlConnection(ConnectionString))
            {
                AddFileToDocument(DatabaseConnection, null, fileInfoID, docInfoID, userName);
            }
        }

        /// <summary> Adds a file to a specific document </summary>
        /// <param name="Connection"> Represents the sql connection </param>
        /// <param name="transaction"> Represents the sql transaction object </param>
        /// <param name="fileInfo"> Represents the file information </param>
        /// <param name="docInfoID"> Represents the document information </param>
        /// <param name="storeInDB"> Represents a flag that indicates if the file is to be stored in the database </param>
        /// <param name="relativeStoragePath"> Represents the relative storage path </param>
        /// <param name="itemsStoragePath"> Represents the path where the file is to be stored on the server </param>
        public void AddFileToDocument(SqlConnection Connection, SqlTransaction transaction, FileInformation fileInfo, int docInfoID, bool storeInDB, string relativeStoragePath, String itemsStoragePath, string userName)
        {
            AddFileToDoc(Connection, transaction, fileInfo, docInfoID, storeInDB, relativeStoragePath, itemsStoragePath, userName);
        }

        /// <summary> Adds a file to a specific document, by the file and document ID </summary>
        /// <param name="Connection"> Represents the sql connection </param>
        /// <param name="transaction"> Represents the sql transaction object </param>
        /// <param name="fileInfoID"> Represents the file ID in the databse </param>
        /// <param name="docInfoID"> Represents the document ID in the database </param>
        public void AddFileToDocument(SqlConnection Connection, SqlTransaction transaction, int fileInfoID, int docInfoID, string userName)
        {
            AddFileToDoc(Connection, transaction, fileInfoID, docInfoID, userName);
        }

        #endregion Archive - AddFileToDocument

        #region Archive - RemoveFile/RemoveFileFromDocument...

        /// <summary> Removes a file from the database </summary>
        /// <param name="ConnectionString"> The datasource </param>
        /// <param name="fileInfo"> The file information object </param>
        public void RemoveFile(string ConnectionString, FileInformation fileInfo, string userName)
        {
            using (SqlConnection DatabaseConnection = new SqlConnection(ConnectionString))
            {
                DeleteFileInfo(DatabaseConnection, null, fileInfo.ID, userName);
            }
        }

        /// <summary> Removes a file from the database </summary>
        /// <param name="Connection"> The sql connection </param>
        /// <param name="transaction"> The sql transaction </param>
        /// <param name="fileInfo"> The file information object </param>
        public void RemoveFile(SqlConnection Connection, SqlTransaction transaction, FileInformation fileInfo, string userName)
        {
            DeleteFileInfo(Connection, transaction, fileInfo.ID, userName);
        }

        /// <summary> Removes a file from the database </summary>
        /// <param name="Connection"> The sql connection </param>
        /// <param name="transaction"> The sql transaction </param>
        /// <param name="fileInfo"> The file information ID </param>
        public void RemoveFile(SqlConnection Connection, SqlTransaction transaction, int fileInfoID, string userName)
        {
            DeleteFileInfo(Connection, transaction, fileInfoID, userName);
        }

        /// <summary> Removes a file from the document </summary>
        /// <param name="ConnectionString"> The datasource </param>
        /// <param name="fileInfoID"> The file ID to remove </param>
        /// <param name="docInfoID"> The document to remove the file from </param>
        public void RemoveFileFromDocument(string ConnectionString, int fileInfoID, int docInfoID, string userName)
        {
            using (SqlConnection DatabaseConnection = new SqlConnection(ConnectionString))
            {
                RemoveFileFromDocument(DatabaseConnection, null, fileInfoID, docInfoID, userName);
            }
        }

        /// <summary> Removes a file from the document </summary>
        /// <param name="Connection"> The sql connection </param>
        /// <param name="transaction"> The sql transaction </param>
        /// <param name="fileInfoID"> The file ID to remove </param>
        /// <param name="docInfoID"> The document to remove the file from </param>
        public void RemoveFileFromDocument(SqlConnection Connection, SqlTransaction transaction, int fileInfoID, int docInfoID, string userName)
        {
            RemoveFileFromDoc(Connection, transaction, fileInfoID, docInfoID, userName);
        }


        #endregion Archive - RemoveFile/RemoveFileFromDocument...

        #region FileInfo private methods...

        #region Add..

        /// <summary> Adds a file to a specific document </summary>
        /// <param name="connection"> The sql connection </param>
        /// <param name="transaction"> The sql transaction </param>
        /// <param name="fileInfo"> Represents the file information </param>
        /// <param name="docInfoID"> Represents the document information </param>
        /// <param name="storeInDB"> Represents a flag that indicates if the file is to be stored in the database </param>
        /// <param name="relativeStoragePath"> Represents the relative storage path </param>
        /// <param name="itemsStoragePath"> Represents the path where the file is to be stored on the server </param>
        private static void AddFileToDoc(SqlConnection connection, SqlTransaction transaction,
                      IFileInformation fileInfo, int docInfoID, bool storeInDB,
                      string relativeStoragePath, String itemsStoragePath, string userName)
        {
            bool autoCommitTransaction;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out autoCommitTransaction);

            if (fileInfo.FileName != string.Empty && fileInfo.FileSize > 0)
            {
                string description = string.Format(UIStringResources.FileAdded, fileInfo.FileName);
                // Add a history note...
                AddHistoryToDocument(connection, transaction, docInfoID, description, HistoryType.User, userName, userName);

                int fileInfoID = InsertFileInfoRow(connection, transaction, fileInfo, storeInDB, itemsStoragePath, relativeStoragePath, userName);
                ConnectFileToDocument(connection, transaction, fileInfoID, docInfoID);
                if (autoCommitTransaction) transaction.Commit();
            }
            else
            {
            }
        }

        /// <summary> Adds a file to a specific document, by the file and document ID </summary>
        /// <param name="Connection"> Represents the sql connection </param>
        /// <param name="transaction"> Represents the sql transaction object </param>
        /// <param name="fileInfoID"> Represents the file ID in the databse </param>
        /// <param name="docInfoID"> Represents the document ID in the database </param>
        private static void AddFileToDoc(SqlConnection connection, SqlTransaction transaction,
                      int fileInfoID, int docInfoID, string userName)
        {
            bool autoCommitTransaction;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out autoCommitTransaction);

            if (fileInfoID > 0 && docInfoID > 0)
            {
                IFileInformation fileInfo = GetFileInfoByID(connection, transaction, fileInfoID);
                string description = string.Format(UIStringResources.FileAdded, fileInfo.FileName);
                // Add a history note...
                AddHistoryToDocument(connection, transaction, docInfoID, description, HistoryType.User, userName, userName);

                ConnectFileToDocument(connection, transaction, fileInfoID, docInfoID);
                if (autoCommitTransaction) transaction.Commit();
            }
            else
            {
            }
        }
        #endregion Add..

        #region Remove...

        /// <summary> Deletes a file info row including the file if its stored in the database by ID </summary>
        /// <param name="connection"> The sql connection </param>
        /// <param name="transaction"> The sql transaction object </param>
        /// <param name="fileInfoID"> Represents the file ID in the databse </param>
        /// <param name="userName"> The username </param>
        private static void DeleteFileInfo(SqlConnection connection, SqlTransaction transaction, int fileInfoID, string userName)
        {
            bool autoCommitTransaction;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out autoCommitTransaction);

            if (fileInfoID > 0)
            {
                DeleteFileInfoRow(connection, transaction, fileInfoID, userName);
                if (autoCommitTransaction) transaction.Commit();
            }
            else
            {
            }
        }

        /// <summary> Deletes a file info row from the database </summary>
        /// <param name="Connection"> The sql connection </param>
        /// <param name="transaction"> The sql transaction object </param>
        /// <param name="fileInfoID"> Represents the file ID in the databse </param>
        /// <param name="userName"> The username </param>
        private static void DeleteFileInfoRow(SqlConnection Connection, SqlTransaction transaction, int fileInfoID, string userName)
        {
            SQLParametersList spl = new SQLParametersList();

            spl.ClearParameters();
            spl.AddParameter("FileInfoID", DbType.Int32, fileInfoID);
            spl.AddParameter("DeletedBy", DbType.String, userName);

            ExecuteSprocs.ExecuteStoredProcedureScalar(Connection, transaction, "sp_DeleteFileInfo", spl.Parameters);
        }

        /// <summary> Removes the link between a file and a document </summary>
        /// <param name="connection"> The sql connection </param>
        /// <param name="transaction"> The sql transaction </param>
        /// <param name="fileInfoID"> The file ID to remove </param>
        /// <param name="docInfoID"> The document to remove the file from </param>
        private static void RemoveFileFromDoc(SqlConnection connection, SqlTransaction transaction,
                      int fileInfoID, int docInfoID, string userName)
        {
            bool autoCommitTransaction;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out autoCommitTransaction);

            if (fileInfoID > 0 && docInfoID > 0)
            {
                IFileInformation fileInfo = GetFileInfoByID(connection, transaction, fileInfoID);
                string description = string.Format(Platform.Core.UIResources.UIStringResources.FileRemoved, fileInfo.FileName);
                // Add a history note...
                AddHistoryToDocument(connection, transaction, docInfoID, description, HistoryType.User, userName, userName);

                DisconnectFileFromDocument(connection, transaction, fileInfoID, docInfoID);
                if (autoCommitTransaction) transaction.Commit();
            }
            else
            {
            }
        }

        #endregion Remove...

        #region DocInfoXFileInfo...

        /// <summary> Contnects a file to a document in the database </summary>
        /// <param name="Connection"> The sql connection </param>
        /// <param name="transaction"> The sql transaction </param>
        /// <param name="fileInfoID"> The file ID to connect </param>
        /// <param name="docInfoID"> The document ID to connect to </param>
        private static void ConnectFileToDocument(SqlConnection Connection, SqlTransaction transaction, int fileInfoID, int docInfoID)
        {
            SQLParametersList spl = new SQLParametersList();

            spl.ClearParameters();
            spl.AddParameter("DocInfoID", DbType.Int32, docInfoID);
            spl.AddParameter("FileInfoID", DbType.Int32, fileInfoID);
            spl.AddParameter("ID", DbType.Int32, ParameterDirection.Output, DBNull.Value);

            ExecuteSprocs.ExecuteStoredProcedureScalar(Connection, transaction, "sp_InsertDocInfoXFileInfoRow", spl.Parameters);
        }

        /// <summary> Removes the link between a file and a document </summary>
        /// <param name="Connection"> The sql connection </param>
        /// <param name="transaction"> The sql transaction </param>
        /// <param name="fileInfoID"> The file ID to remove </param>
        /// <param name="docInfoID"> The document to remove the file from </param>
        private static void DisconnectFileFromDocument(SqlConnection Connection, SqlTransaction transaction, int fileInfoID, int docInfoID)
        {
            SQLParametersList spl = new SQLParametersList();

            spl.AddParameter("DocInfoID", DbType.Int32, docInfoID);
            spl.AddParameter("FileInfoID", DbType.Int32, fileInfoID);

            ExecuteSprocs.ExecuteStoredProcedureScalar(Connection, transaction, "sp_DeleteDocInfoXFileInfoRow", spl.Parameters);
        }

        #endregion DocInfoXFileInfo...

        /// <summary> Imports a new file on the database and links it to the document information </summary>
        /// <param name="connection"> Represents the sql connection </param>
        /// <param name="transaction"> Represents the sql transaction </param>
        /// <param name="fileInfo"> Represents the file information </param>
        /// <param name="storeInDB"> Represents a flag that indicates if the file is to be stored in the database </param>
        /// <returns> returns the file info ID imported </returns>
        private static int ImportNewFile(SqlConnection connection, SqlTransaction transaction,
                        IFileInformation fileInfo, int docInfoID, bool storeInDB,
                        string serverStoragePath, string fileStoragePath, string userName)
        {
            int fileInfoID = InsertFileInfoRow(connection, transaction, fileInfo, storeInDB, serverStoragePath, fileStoragePath, userName);
            ConnectFileToDocument(connection, transaction, fileInfoID, docInfoID);
            return fileInfoID;
        }

        private static int InsertFileInfoRow(SqlConnection DatabaseConnection, SqlTransaction Transaction, FileInfo fileInfo, bool storeFileInDatabase, string serverStoragePath, string relativeStoragePath, string userName)
        {
            SQLParametersList spl = new SQLParametersList();

            int fileId = 0;

            if (storeFileInDatabase)
            {
                spl.ClearParameters();
                spl.AddParameter("FileBytes", DbType.Binary, FileFunctions.ReadFile(fileInfo.FullName));
                spl.AddParameter("DBFileID", DbType.Int32, ParameterDirection.Output, System.DBNull.Value);

                ExecuteSprocs.ExecuteStoredProcedureScalar(DatabaseConnection, Transaction, "sp_InsertDBFile", spl.Parameters);
                fileId = (int)spl.GetParameterValue("DBFileID");
            }
            else
            {
                if (!Directory.Exists(serverStoragePath))
                    Directory.CreateDirectory(serverStoragePath);

                string storagePath = GetPathWithinStorage(serverStoragePath, serverStoragePath + relativeStoragePath);
                string targetFileName = GetPathWithinStorage(serverStoragePath, storagePath + "\\" + fileInfo.Name);
                if (!Directory.Exists(storagePath))
                    Directory.CreateDirectory(storagePath);

                System.IO.File.Copy(fileInfo.FullName, targetFileName, true);
            }

            spl.ClearParameters();

            spl.AddParameter("FileName", DbType.String, fileInfo.Name);
            spl.AddParameter("OriginalFullFileName", DbType.String, fileInfo.FullName);
            spl.AddParameter("FileSize", DbType.Int64, fileInfo.Length);
            spl.AddParameter("StoreFileInDB", DbType.Boolean, storeFileInDatabase);
            spl.AddParameter("FileDate", DbType.DateTime, fileInfo.CreationTime);
            spl.AddParameter("FileExtension", DbType.String, fileInfo.Extension);
            spl.AddParameter("RelativeStorageFileName", DbType.String, relativeStoragePath + "\\" + fileInfo.Name);
            spl.AddParameter("Version", DbType.Int32, 1);
            spl.AddParameter("CreatedBy", DbType.String, userName);
            spl.AddParameter("DBFileID", DbType.Int32, fileId);
            spl.AddParameter("FileInfoID", DbType.Int32, ParameterDirection.Output, System.DBNull.Value);

            ExecuteSprocs.ExecuteStoredProcedureScalar(DatabaseConnection, Transaction, "sp_InsertFileInfoRow", spl.Parameters);
            int fileInfoID = (int)spl.GetParameterValue("FileInfoID");
            return fileInfoID;
        }

        private static int InsertFileInfoRow(SqlConnection DatabaseConnection, SqlTransaction Transaction, IFileInformation fileInfo, bool storeFileInDatabase, string serverStoragePath, string relativeStoragePath, string userName)
        {
            SQLParametersList spl = new SQLParametersList();


            int fileId = 0;

            if (storeFileInDatabase)
            {
                spl.ClearParameters();
                spl.AddParameter("FileBytes", DbType.Binary, fileInfo.GetFileBytes());
                spl.AddParameter("DBFileID", DbType.Int32, ParameterDirection.Output, System.DBNull.Value);

                ExecuteSprocs.ExecuteStoredProcedureScalar(DatabaseConnection, Transaction, "sp_InsertDBFile", spl.Parameters);
                fileId = (int)spl.GetParameterValue("DBFileID");
            }
            else
            {
                if (!Directory.Exists(serverStoragePath))
                    Directory.CreateDirectory(serverStoragePath);

                string storagePath = GetPathWithinStorage(serverStoragePath, serverStoragePath + relativeStoragePath);
                string targetFileName = GetPathWithinStorage(serverStoragePath, storagePath + "\\" + fileInfo.FileName);
                if (!Directory.Exists(storagePath))
                    Directory.CreateDirectory(storagePath);

                FileFunctions.SaveFile(fileInfo.GetFileBytes(), targetFileName, true);
            }

            spl.ClearParameters();

            spl.AddParameter("FileName", DbType.String, fileInfo.FileName);
            spl.AddParameter("OriginalFullFileName", DbType.String, fileInfo.OriginalFullFileName);
            spl.AddParameter("FileSize", DbType.Int64, fileInfo.FileSize);
            spl.AddParameter("StoreFileInDB", DbType.Boolean, storeFileInDatabase);
            spl.AddParameter("FileDate", DbType.DateTime, fileInfo.FileDate);
            spl.AddParameter("FileExtension", DbType.String, fileInfo.FileExtension);
            spl.AddParameter("RelativeStorageFileName", DbType.String, relativeStoragePath + "\\" + fileInfo.FileName);
            spl.AddParameter("Version", DbType.Int32,1);
            spl.AddParameter("CreatedBy", DbType.String, userName);
            spl.AddParameter("DBFileID", DbType.Int32, fileId);
            spl.AddParameter("FileInfoID", DbType.Int32, ParameterDirection.Output, System.DBNull.Value);

            ExecuteSprocs.ExecuteStoredProcedureScalar(DatabaseConnection, Transaction, "sp_InsertFileInfoRow", spl.Parameters);
            int fileInfoID = (int)spl.GetParameterValue("FileInfoID");
            return fileInfoID;
        }

        /// <summary> Resolves a path and ensures it lies within the server storage folder </summary>
        /// <param name="serverStoragePath"> The server storage path </param>
        /// <param name="path"> The path to resolve </param>
        /// <returns> the full resolved path </returns>
        private static string GetPathWithinStorage(string serverStoragePath, string path)
        {
            string basePath = Path.GetFullPath(serverStoragePath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string fullPath = Path.GetFullPath(path.Replace('\\', Path.DirectorySeparatorChar));
            if (!string.Equals(fullPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar), basePath, StringComparison.OrdinalIgnoreCase)
                && !fullPath.StartsWith(basePath + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                throw new UnauthorizedAccessException("The path is outside the storage folder.");
            return fullPath;
        }

        /// <summary> Gets a file information object by its ID </summary>
        /// <param name="connection"> The sql connection </param>
        /// <param name="transaction"> The sql transaction </param>
        /// <param name="fileInfoID"> Represents the file ID in the database </param>
        /// <returns> a file info object </returns>
        private static IFileInformation GetFileInfoByID(SqlConnection connection, SqlTransaction transaction, int fileInfoID)
        {
            SQLParametersList spl = new SQLParametersList();
            spl.AddParameter("@FileInfoID", DbType.Int32, fileInfoID);
            DataTable dt = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetFileInfoByID", spl.Parameters);
            return CreateFilesInfosFromTable(dt)[0];
        }

        /// <summary> Creates FIle info objects from the data source </summary>
        /// <param name="table"> Represents the data source </param>
        /// <returns> a generic list of file information objects </returns>
        private static List<FileInformation> CreateFilesInfosFromTable(DataTable table)
        {
            List<FileInformation> filesInformation = new List<FileInformation>();
            foreach (DataRow row in table.Rows)
            {
                filesInformation.Add(new FileInformation(row));
            }
            return filesInformation;
        }
        #endregion FileInfo private methods...

        #region WFItem...

        /// <summary> Starts a workflow item </summary>
        /// <param name="connectionString"> Represents the datasource </param>
        /// <param name="wfitemID"> Represents the workflow item ID to start </param>
        /// <param name="itemStatus"> Represents the item status to start</param>
        /// <param name="userName"> The username </param>
        public void StartWFItem(string connectionString, int wfitemID, WFItemStatus itemStatus, string userName)
        {
            using (SqlConnection dbConnection = new SqlConnection(connectionString))
            {
                WFItemStart(dbConnection, null, wfitemID, itemStatus, userName);
            }
        }

        /// <summary> Changes the status of the workflow item </summary>
        /// <param name="connectionString"> Represents the datasource </param>
        /// <param name="wfItemID"> Represents the workflow item ID </param>
        /// <param name="itemStatus"> Represents the new status </param>
        public void ChangeWFItemStatus(string connectionString, int wfItemID, WFItemStatus itemStatus, string userName)
        {
            using (SqlConnection dbConnection = new SqlConnection(connectionString))
            {
                WFItemChangeStatus(dbConnection, null, wfItemID, itemStatus, userName);
            }
        }

        /// <summary> Marks a workflow item as completed </summary>
        /// <param name="connectionString"> Represents the datasource </param>
        /// <param name="wfItemID"> Represents the workflow item ID </param>
        public void WFItemComplete(string connectionString, int wfItemID, string userName)
        {
            using (SqlConnection dbConnection = new SqlConnection(connectionString))
            {
                WFItemCompleted(dbConnection, null, wfItemID, userName);
            }
        }

        /// <summary> Gets a WFItem by its ID </summary>
        /// <param name="connectionString"> Represents the datasource </param>
        /// <param name="wfitemID"> Represents the WFItem ID to get </param>
        /// <returns> a runtime representation of a WFItem </returns>
        public WFItem GetWFItemByID(string connectionString, int wfitemID)
        {
            return GetWFItemByID(connectionString, null, wfitemID);
        }

        /// <summary> Gets a WFItem by its ID </summary>
        /// <param name="connectionString"> Represents the datasource </param>
        /// <param name="transaction"> The sql transaction </param>
        /// <param name="wfitemID"> Represents the WFItem ID to get </param>
        /// <returns> a runtime representation of a WFItem </returns>
        public WFItem GetWFItemByID(string connectionString, SqlTransaction transaction, int wfitemID)
        {
            using (SqlConnection dbConnection = new SqlConnection(connectionString))
            {
                return (WFItem)GetWFItemByID(transaction != null ? transaction.Connection : dbConnection, transaction, wfitemID);
            }
        }
        /// <summary> Checks-out a workflow item from the server </summary>
        /// <param name="connectionString"> Represents the datasource </param>
        /// <param name="wfitemID"> The workflow ID to checkout </param>
        /// <param name="userName"> The user that requested the checkout </param>
        public void CheckOutWFItem(string connectionString, int wfitemID, string userName)
        {
            using (SqlConnection dbConnection = new SqlConnection(connectionString))
            {
                CheckOutWFItem(dbConnection, null, wfitemID, userName);
            }
        }

        /// <summary> Checks-out a workflow item from the server </summary>
        /// <param name="connectionString"> Represents the datasource </param>
        /// <param name="transaction"> The sql transaction </param>
        /// <param name="wfitemID"> The workflow ID to checkout </param>
        /// <param name="userName"> The user that requested the checkout </param>
        public void CheckOutWFItem(string connectionString, SqlTransaction transaction, int wfitemID, string userName)
        {
            using (SqlConnection dbConnection = new SqlConnection(connectionString))
            {
                CheckOutWFItem(transaction != null ? transaction.Connection : dbConnection, transaction, wfitemID, userName);
            }
        }

        /// <summary> Checks-out a workflow item from the server </summary>
        /// <param name="connection"> The sql connection </param>
        /// <param name="transaction"> The sql transaction </param>
        /// <param name="wfitemID"> The workflow ID to checkout </param>
        /// <param name="userName"> The user that requested the checkout </param>
        public void CheckOutWFItem(SqlConnection connection, SqlTransaction transaction, int wfitemID, string userName)
        {
            WFItemCheckOut(connection, transaction, wfitemID, userName);
        }

        /// <summary> Checks-in a workflow item to the server </summary>
        /// <param name="connectionString"> Represents the datasource </param>
        /// <param name="wfitemID"> The workflow ID to checkin </param>
        public void CheckInWFItem(string connectionString, int wfitemID)
        {
            using (SqlConnection dbConnection = new SqlConnection(connectionString))
            {
                CheckInWFItem(dbConnection, null, wfitemID);
            }
        }

        /// <summary> Checks-in a workflow item to the server </summary>
        /// <param name="connectionString"> Represents the datasource </param>
        /// <param name="transaction"> The sql transaction </param>
        /// <param name="wfitemID"> The workflow ID to checkin </param>
        public void CheckInWFItem(string connectionString, SqlTransaction transaction, int wfitemID)
        {
            using (SqlConnection dbConnection = new SqlConnection(connectionString))
            {
                CheckInWFItem(transaction != null ? transaction.Connection : dbConnection, transaction, wfitemID);
            }
        }

        /// <summary> Checks-in a workflow item to the server </summary>
        /// <param name="connection"> The sql connection </param>
        /// <param name="transaction"> The sql transaction </param>
        /// <param name="wfitemID"> The workflow ID to checkin </param>
        public void CheckInWFItem(SqlConnection connection, SqlTransaction transaction, int wfitemID)
        {
            WFItemCheckIn(connection, transaction, wfitemID);
        }

        /// <summary> Adds a new workflow item in the database </summary>
        /// <param name="connectionString"> Represents the datasource </param>
        /// <param name="wfitemInfo"> The workflow item to add </param>
        /// <returns> the newly imported workflow item id </returns>
        public int AddNewWFItem(string connectionString, IWFItem wfitemInfo, string userName)
        {
            return AddNewWFItem(connectionString, null, wfitemInfo, userName);
        }

        /// <summary> Adds a new workflow item in the database </summary>
        /// <param name="connectionString"> Represents the datasource </param>
        /// <param name="transaction"> Represents the sql transaction </param>
        /// <param name="wfitemInfo"> The workflow item to add </param>
        /// <returns> returns the newly added workflow item id </returns>
        public int AddNewWFItem(string connectionString, SqlTransaction transaction, IWFItem wfitemInfo, string userName)
        {
            using (SqlConnection dbConnection = new SqlConnection(connectionString))
            {
                return AddNewWFItem(transaction != null ? transaction.Connection : dbConnection, transaction, wfitemInfo, null, userName);
            }
        }

        /// <summary> Adds a new workflow item in the database </summary>
        /// <param name="connectionString"> Represents the datasource </param>
        /// <param name="wfitemInfo"> The workflow item to add </param>
        /// <param name="docInfoIDs"> The ID list of the documents related to this workflow item </param>
        /// <returns> returns the newly added workflow item id </returns>
        public int AddNewWFItem(string connectionString, IWFItem wfitemInfo, IEnumerable<int> docInfoIDs, string userName)
        {
            return AddNewWFItem(connectionString, null, wfitemInfo, docInfoIDs, userName);
        }

        /// <summary> Adds a new workflow item in the database </summary>
        /// <param name="connectionString"> Represents the datasource </param>
        /// <param name="wfitemInfo"> The workflow item to add </param>
        /// <param name="docInfoIDs"> The ID list of the documents related to this workflow item </param>
        /// <returns> returns the newly added workflow item id </returns>
        public int AddNewWFItem(string connectionString, SqlTransaction transaction, IWFItem wfitemInfo, IEnumerable<int> docInfoIDs, string userName)
        {
            using (SqlConnection dbConnection = new SqlConnection(connectionString))
            {
                return AddNewWFItem(transaction != null ? transaction.Connection : dbConnection, transaction, wfitemInfo, docInfoIDs, userName);
            }
        }

        /// <summary> Adds a new workflow item in the database </summary>
        /// <param name="connection"> Represents the sql connection </param>
        /// <param name="transaction"> Represents the sql tranasction </param>
        /// <param name="wfitemInfo"> The workflow item to add </param>
        /// <returns> returns the newly added workflow item id </returns>
        public int AddNewWFItem(SqlConnection connection, SqlTransaction transaction, IWFItem wfitemInfo, string userName)
        {
            return AddNewWFItem(connection, transaction, wfitemInfo, null, userName);
        }

        /// <summary> Adds a new workflow item in the database </summary>
        /// <param name="connection"> Represents the sql connection </param>
        /// <param name="transaction"> Represents the sql transaction </param>
        /// <param name="wfitemInfo"> The workflow item to add </param>
        /// <param name="docInfoIDs"> The ID list of the documents related to this workflow item </param>
        /// <returns> returns the newly added workflow item id </returns>
        public int AddNewWFItem(SqlConnection connection, SqlTransaction transaction, IWFItem wfitemInfo, IEnumerable<int> docInfoIDs, string userName)
        {
            return InsertNewWFItem(connection, transaction, wfitemInfo, docInfoIDs, userName);
        }

        /// <summary> Imports a new workflow item into the database </summary>
        /// <param name="connection"> Represents the sql connection </param>
        /// <param name="transaction"> Represents the sql transaction </param>
        /// <param name="wfitemInfo"> Represents the wfitem information </param>
        /// <returns> The newly imported workflow item ID </returns>
        public static int ImportNewWFItem(SqlConnection connection, SqlTransaction transaction, IWFItem wfitemInfo, string userName)
        {
            return InsertWFItem(connection, transaction, wfitemInfo, userName);
        }

        /// <summary> Imports a new workflow item into the database </summary>
        /// <param name="connection"> Represents the sql connection </param>
        /// <param name="transaction"> Represents the sql transaction </param>
        /// <returns> The newly imported workflow item ID </returns>
        public static int ImportNewWFItem(SqlConnection connection, SqlTransaction transaction, string title, int groupID, int itemTypeID, int itemStatus, string currentUsername, string previousUsername, DateTime submissionDate, DateTime dueDate, string userName)
        {
            return ImportWFItem(connection, transaction, title, groupID, itemTypeID, itemStatus, currentUsername, previousUsername, submissionDate, dueDate, userName);
        }

        /// <summary> Adds a document to a workflow item </summary>
        /// <param name="connectionString"> Represents the datasource </param>
        /// <param name="wfitemInfoID"> The wfItemInfo ID to add the document to </param>
        /// <param name="docInfoIDs"> A List of documents' information ID to add </param>
        public void AddDocumentsToWFItem(string connectionString, int wfitemInfoID, IEnumerable<int> docInfoIDs, string userName)
        {
            using (SqlConnection DatabaseConnection = new SqlConnection(connectionString))
            {
                AddDocumentsToWFItem(DatabaseConnection, null, wfitemInfoID, docInfoIDs, userName);
            }
        }

        /// <summary> Adds a document to a workflow item </summary>
        /// <param name="connectionString"> Represents the datasource </param>
        /// <param name="transaction"> The sql transcation </param>
        /// <param name="wfitemInfoID"> The wfItemInfo ID to add the document to </param>
        /// <param name="docInfoIDs"> A List of documents' information ID to add </param>
        public void AddDocumentsToWFItem(string connectionString, SqlTransaction transaction, int wfitemInfoID, IEnumerable<int> docInfoIDs, string userName)
        {
            using (SqlConnection DatabaseConnection = new SqlConnection(connectionString))
            {
                AddDocumentsToWFItem(transaction != null ? transaction.Connection : DatabaseConnection, transaction, wfitemInfoID, docInfoIDs, userName);
            }
        }

        /// <summary> Adds a document to a workflow item </summary>
        /// <param name="connection"> The sql connection </param>
        /// <param name="transaction"> The transaction </param>
        /// <param name="wfitemInfoID"> The wfItemInfo ID to add the document to </param>
        /// <param name="docInfoIDs"> A List of documents' information ID to add </param>
        public void AddDocumentsToWFItem(SqlConnection connection, SqlTransaction transaction, int wfitemInfoID, IEnumerable<int> docInfoIDs, string userName)
        {
            ConnectDocumentsToWFItem(connection, transaction, wfitemInfoID, docInfoIDs, userName);
        }

        /// <summary> Imports a document to a workflow item </summary>
        /// <param name="connection"> The sql connection </param>
        /// <param name="transaction"> The sql transaction </param>
        /// <param name="wfitemInfoID"> The wfItemInfo ID to add the document to </param>
        /// <param name="docinfoID"> A documents' information ID to add </param>
        public static void ImportDocumentToWFItem(SqlConnection connection, SqlTransaction transaction, int wfitemInfoID, int docinfoID, string userName)
        {
            InsertDocumentToWFItem(connection, transaction, wfitemInfoID, docinfoID, userName);
        }

        /// <summary> Imports a set of documents to a workflow item </summary>
        /// <param name="connection"> The sql connection </param>
        /// <param name="transaction"> The sql transaction </param>
        /// <param name="wfitemInfoID"> The wfItemInfo ID to add the document to </param>
        /// <param name="docinfoIDs"> A list of documents' information ID to add </param>
        public static void ImportDocumentToWFItem(SqlConnection connection, SqlTransaction transaction, int wfitemInfoID, List<int> docinfoIDs, string userName)
        {
            foreach (int docInfoID in docinfoIDs)
                InsertDocumentToWFItem(connection, transaction, wfitemInfoID, docInfoID, userName);
        }

        /// <summary> Adds a document to a workflow item </summary>
        /// <param name="connectionString"> Represents the datasource </param>
        /// <param name="wfitemInfoID"> The wfItemInfo ID to add the document to </param>
        /// <param name="docInfoID"> The documents' information ID to add </param>
        public void AddDocumentToWFItem(string connectionString, int wfitemInfoID, int docInfoID, string userName)
        {
            using (SqlConnection DatabaseConnection = new SqlConnection(connectionString))
            {
                AddDocumentToWFItem(DatabaseConnection, null, wfitemInfoID, docInfoID, userName);
            }
        }

        /// <summary> Adds a document to a workflow item </summary>
        /// <param name="connectionString"> Represents the datasource </param>
        /// <param name="transaction"> The sql transaction </param>
        /// <param name="wfitemInfoID"> The wfItemInfo ID to add the document to </param>
        /// <param name="docInfoID"> The documents' information ID to add </param>
        public void AddDocumentToWFItem(string connectionString, SqlTransaction transaction, int wfitemInfoID, int docInfoID, string userName)
        {
            using (SqlConnection DatabaseConnection = new SqlConnection(connectionString))
            {
                AddDocumentToWFItem(transaction != null ? transaction.Connection : DatabaseConnection, transaction, wfitemInfoID, docInfoID, userName);
            }
        }

        /// <summary> Adds a document to a workflow item </summary>
        /// <param name="connection"> The sql connection </param>
        /// <param name="transaction"> The transaction </param>
        /// <param name="wfitemInfoID"> The wfItemInfo ID to add the document to </param>
        /// <param name="docInfoID"> The documents' information ID to add </param>
        public void AddDocumentToWFItem(SqlConnection connection, SqlTransaction transaction, int wfitemInfoID, int docInfoID, string userName)
        {
            ConnectDocumentToWFItem(connection, transaction, wfitemInfoID, docInfoID, userName);
        }

        /// <summary> Adds a document to the workflow item using the title </summary>
        /// <param name="connectionString"> Represents the data source </param>
        /// <param name="wfitemTitle"> The workflow item title to connect the document to </param>
        /// <param name="docInfoID">The document ID to connect to the workflow item</param>
        public void AddDocumentToWFItemTitle(string connectionString, string wfitemTitle, int docInfoID, string userName)
        {
            using (SqlConnection DatabaseConnection = new SqlConnection(connectionString))
            {
                AddDocumentToWFItemTitle(DatabaseConnection, null, wfitemTitle, docInfoID, userName);
            }
        }

        /// <summary> Adds a document to the workflow item using the title </summary>
        /// <param name="connectionString"> Represents the data source </param>
        /// <param name="transaction"> The sql transaction </param>
        /// <param name="wfitemTitle"> The workflow item title to connect the document to </param>
        /// <param name="docInfoID">The document ID to connect to the workflow item</param>
        public void AddDocumentToWFItemTitle(string connectionString, SqlTransaction transaction, string wfitemTitle, int docInfoID, string userName)
        {
            using (SqlConnection DatabaseConnection = new SqlConnection(connectionString))
            {
                AddDocumentToWFItemTitle(transaction != null ? transaction.Connection : DatabaseConnection, transaction, wfitemTitle, docInfoID, userName);
            }
        }

        /// <summary> Adds a document to the workflow item using the title </summary>
        /// <param name="connection"> The sql connection </param>
        /// <param name="transaction"> The sql transaction </param>
        /// <param name="wfitemTitle"> The workflow item title to connect the document to </param>
        /// <param name="docInfoID">The document ID to connect to the workflow item</param>
        public void AddDocumentToWFItemTitle(SqlConnection connection, SqlTransaction transaction, string wfitemTitle, int docInfoID, string userName)
        {
            ConnectDocumentToWFItem(connection, transaction, wfitemTitle, docInfoID, userName);
        }

        /// <summary> Removes documents from a workflow item </summary>
        /// <param name="connectionString"> Represents the datasource </param>
        /// <param name="wfitemInfoID"> The wfItemInfo ID to remove the document from </param>
        /// <param name="docInfoIDs"> A List of the documents' information ID to remove </param>
        public void RemoveDocumentsFromWFItem(string connectionString, int wfitemInfoID, List<int> docInfoIDs, string userName)
        {
            using (SqlConnection DatabaseConnection = new SqlConnection(connectionString))
            {
                RemoveDocumentsFromWFItem(DatabaseConnection, null, wfitemInfoID, docInfoIDs, userName);
            }
        }

        /// <summary> Removes documents from a workflow item </summary>
        /// <param name="connection"> The sql connection </param>
        /// <param name="transaction"> The sql transaction </param>
        /// <param name="wfitemInfoID"> The wfItemInfo ID to remove the document from </param>
        /// <param name="docInfoIDs"> A List of the documents' information ID to remove </param>
        public void RemoveDocumentsFromWFItem(SqlConnection connection, SqlTransaction transaction, int wfitemInfoID, List<int> docInfoIDs, string userName)
        {
            DisconnectDocumentsFromWFItem(connection, transaction, wfitemInfoID, docInfoIDs, userName);
        }

        /// <summary> Removes a document from a workflow item </summary>
        /// <param name="connectionString"> Represents the datasource </param>
        /// <param name="wfitemInfoID"> The wfItemInfo ID to remove the document from </param>
        /// <param name="docInfoID"> The documents' information ID to remove </param>
        public void RemoveDocumentFromWFItem(string connectionString, int wfitemInfoID, int docInfoID, string userName)
        {
            using (SqlConnection DatabaseConnection = new SqlConnection(connectionString))
            {
                RemoveDocumentFromWFItem(DatabaseConnection, null, wfitemInfoID, docInfoID, userName);
            }
        }

        /// <summary> Removes a document from a workflow item </summary>
        /// <param name="connection"> The sqlconnection </param>
        /// <param name="transaction"> The sql transaction </param>
        /// <param name="wfitemInfoID"> The wfItemInfo ID to remove the document from </param>
        /// <param name="docInfoID"> The documents' information ID to remove </param>
        public void RemoveDocumentFromWFItem(SqlConnection connection, SqlTransaction transaction, int wfitemInfoID, int docInfoID, string userName)
        {
            DisconnectDocumentFromWFItem(connection, transaction, wfitemInfoID, docInfoID, userName);
        }

        /// <summary> Moves a document from one workflow item to another </summary>
        /// <param name="connectionString"> Represents the datasource </param>
        /// <param name="sourceWFItemID"> The source wfItemInfo ID where the document is currently linked </param>
        /// <param name="documentID"> The documents' information ID to move </param>
        /// <param name="destinationWFItemID"> The wfitem ID to move the document to </param>
        /// <param name="destinationWFItemTitle"> If ID is 0, the wfitem title to move the document to </param>
        public bool MoveDocumentToWFItem(string connectionString, int sourceWFItemID, int documentID, int destinationWFItemID, string destinationWFItemTitle, string userName)
        {
            using (SqlConnection dbConnection = new SqlConnection(connectionString))
            {
                return MoveDocumentToWFItem(dbConnection, null, sourceWFItemID, documentID, destinationWFItemID, destinationWFItemTitle, userName);
            }
        }

        /// <summary> Moves a document from one workflow item to another </summary>
        /// <param name="connectionString"> Represents the datasource </param>
        /// <param name="transaction"> The sql transaction </param>
        /// <param name="sourceWFItemID"> The source wfItemInfo ID where the document is currently linked </param>
        /// <param name="documentID"> The documents' information ID to move </param>
        /// <param name="destinationWFItemID"> The wfitem ID to move the document to </param>
        /// <param name="destinationWFItemTitle"> If ID is 0, the wfitem title to move the document to </param>
        public bool MoveDocumentToWFItem(string connectionString, SqlTransaction transaction, int sourceWFItemID, int documentID, int destinationWFItemID, string destinationWFItemTitle, string userName)
        {
            using (SqlConnection dbConnection = new SqlConnection(connectionString))
            {
                return MoveDocumentToWFItem(transaction != null ? transaction.Connection : dbConnection, transaction, sourceWFItemID, documentID, destinationWFItemID, destinationWFItemTitle, userName);
            }
        }

        #endregion WFItem...

        #endregion Method...
    }
}
