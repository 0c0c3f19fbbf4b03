using System;
using System.Collections.Generic;
using Platform.Core;
using Platform.Core.Authentication;
using Platform.Core.Objects;
using Platform.Core.Proxies;
using Platform.Core.Server;
using Platform.Core.Plugins;

namespace Platform.Proxies.DCProxy
{
    [Plugin(PluginType.Server)]
    public class DCServerProxy:Singleton<DCServerProxy>,IServerProxyCore
    {
        private DCServerProxy()
        {
        }

        #region IServerProxyImplementation Members
        public ServerCommunicationType CommunicationType
        {
            get { return ServerCommunicationType.DirectConnect; }
        }

        public ServerType TypeOfServer
        {
            get { return ServerType.StandardServer; }
        }

        public bool IsServerSide
        {
            get { return true; }
        }

        public bool IsDuplexCapable
        {
            get { return false; }
        }

        public string ServiceURL
        {
            get{return String.Empty; }
            set{ }
        }
        #endregion

        #region IServerProxyImplementation Methods

        public string About()
        {
            return "This is the DirectConnect Server Version 2008.1 Responding.";
        }

        public void StartServer()
        {
        }

        public void StopServer()
        {
        }

        /// <summary>
        /// Returns the state of the web service
        /// Since this is a direct connect proxy, 
        /// we do not have a way to find out whether
        /// we are connected to a web service
        /// </summary>
        public string GetServerState()
        {
            return "Server is running. This is the direct connect server";
        }

        /// <summary>
        /// Gets information about the speciefied database.
        /// </summary>
        /// <param name="ConnectionString">The Sql Server connectionstring</param>
        /// <returns>DBInfo structure containing  the name of the database, 
        /// whether the database is valid, and the path where the items are stored</returns>
        public DBInfo GetDatabaseInformation(string ConnectionString)
        {
            return ServerSide.GetDatabaseInformation(ConnectionString);
        }

        /// <summary>
        /// Set the database properties of the specified database
        /// </summary>
        /// <param name="ConnectionString">The Sql Server connectionstring</param>
        /// <param name="DatabaseName">The friendly name of the database</param>
        /// <param name="ItemsFullPath">The path where the Items are to be physically stored</param>
        public void SetDatabaseProperties(string ConnectionString,string DatabaseName,string ItemsFullPath)
        {
            ServerSide.SetDatabaseProperties(ConnectionString, DatabaseName, ItemsFullPath);
        }

        /// <summary>
        /// Returns an array of bytes containing the specified file
        /// </summary>
        /// <param name="ConnectionString">The Sql Server connectionstring</param>
        /// <param name="FileName">The full resolvable file or URL name</param>
        /// <returns>array of bytes contained in the specified file</returns>
        public byte[] GetFileByName(string ConnectionString, string FileName)
        {
            return Singleton<ServerSide>.Instance().GetFileByName(ConnectionString, FileName);
        }

        /// <summary>
        /// Returns an array of bytes containing the specified file by FileInfoID
        /// </summary>
        /// <param name="ConnectionString">The Sql Server connectionstring</param>
        /// <param name="FileInfoID">The ID of the file of interest</param>
        /// <returns>array of bytes contained in the specified file</returns>
        public byte[] GetFileByID(string ConnectionString, int FileInfoID)
        {
            return Singleton<ServerSide>.Instance().GetFileByID(ConnectionString, FileInfoID);
        }

        /// <summary>
        /// This method is used when files need to be added/sotres on an exiting document.
        /// Files are associated with documents
        /// </summary>
        /// <param name="ConnectionString">The Sql Server connectionstring</param>
        /// <param name="fileInfo">The file to add</param>
        /// <param name="docInfoID">The associated document ID</param>
        /// <param name="storeInDatabase">Flag, whethe we should store the file in the database, or to items folder</param>
        /// <param name="relativeStoragePath">The relative path to store the file to</param>
        /// <param name="itemsStoragePath">The full physical path of where we are extracting the items</param>
        /// <param name="userName">The user who is performing this action</param>
        public void AddFileToDocument(string ConnectionString, FileInformation fileInfo, int docInfoID, bool storeInDatabase, string relativeStoragePath, string itemsStoragePath, string userName)
        {
            Singleton<ServerSide>.Instance().AddFileToDocument(ConnectionString, fileInfo, docInfoID, storeInDatabase, relativeStoragePath, itemsStoragePath, userName);
        }

        /// <summary>
        /// Removes the specified file from the specified document
        /// </summary>
        /// <param name="ConnectionString">The Sql Server connectionstring</param>
        /// <param name="fileInfoID">The ID of the file to remove from the document</param>
        /// <param name="docInfoID">The docuemnt that the file is associated to</param>
        /// <param name="userName">The user who is performing this action</param>
        public void RemoveFileFromDocument(string ConnectionString, int fileInfoID, int docInfoID, string userName)
        {
            Singleton<ServerSide>.Instance().RemoveFileFromDocument(ConnectionString, fileInfoID, docInfoID, userName);
        }

        /// <summary>
        /// Removes the specified file
        /// </summary>
        /// <param name="ConnectionString">The Sql Server connectionstring</param>
        /// <param name="fileInformation">The FileInformation file to remove</param>
        /// <param name="userName">The user who is performing this action</param>
        public void RemoveFile(string ConnectionString, FileInformation fileInformation, string userName)
        {
            Singleton<ServerSide>.Instance().RemoveFile(ConnectionString, fileInformation, userName);
        }
        /// <summary>
        /// Queries the database using the system defined CustomData
        /// </summary>
        /// <param name="ConnectionString">The Sql Server connectionstring</param>
        /// <param name="Name">The name of the field to search for</param>
        /// <param name="Value">The value of the field to search for</param>
        /// <returns>If successful, it returns a QueryResult object containing the document information that matched the specified criteria</returns>
        public QueryResult QueryForDocumentsByCustomData(string ConnectionString, string Name, string Value, QueryLikeness Operand)
        {
            return Singleton<ServerSide>.Instance().QueryForDocumentsByCustomData(ConnectionString, Name, Value, Operand);
        }

        /// <summary>
        /// Queries the database using the system defined CustomData
        /// </summary>
        /// <param name="ConnectionString">The Sql Server connectionstring</param>
        /// <param name="Name">The name of the field to search for</param>
        /// <param name="Value">The value of the field to search for</param>
        /// <returns>If successful, it returns a QueryResult object containing the WFItemInformation that 
        /// matched the specified criteria</returns>
        public QueryResult QueryForWFItemsByDocumentCustomData(string ConnectionString, string Name, string Value, QueryLikeness Operand)
        {
            return Singleton<ServerSide>.Instance().QueryForWFItemsByDocumentCustomData(ConnectionString, Name, Value, Operand);
        }

        /// <summary>
        /// Queries the database using the user defined CustomData
        /// </summary>
        /// <param name="ConnectionString">The Sql Server connectionstring</param>
        /// <param name="Value">The value of the field to search for</param>
        /// <param name="columnID">The ID of the customdata column to use as query criteria</param>
        /// <returns>If successful, it returns a QueryResult object containing the document information that matched the specified criteria</returns>
        public QueryResult QueryForDocumentsByCustomDataEX(string ConnectionString, string Value, int columnID)
        {
            return Singleton<ServerSide>.Instance().QueryForDocumentsByCustomDataEX(ConnectionString, Value, columnID);
        }

        /// <summary>
        /// Queries the database using the user defined CustomData
        /// </summary>
        /// <param name="ConnectionString">The Sql Server connectionstring</param>
        /// <param name="Value">The value of the field to search for</param>
        /// <param name="columnID">The ID of the customdata column to use as query criteria</param>
        /// <returns>If successful, it returns a QueryResult object containing the WFItemInformation that 
        /// matched the specified criteria</returns>
        public QueryResult QueryForWFItemsByDocumentCustomDataEX(string ConnectionString, string Value, int columnID)
        {
            return Singleton<ServerSide>.Instance().QueryForWFItemsByDocumentCustomDataEX(ConnectionString, Value, columnID);
        }

        /// <summary>
        /// Queries the database using the system defined CustomData
        /// </summary>
        /// <param name="ConnectionString">The Sql Server connectionstring</param>
        /// <param name="name">The name of the field to search for</param>
        /// <param name="value">The value of the field to search for</param>
        /// <returns>If successful, it returns a QueryResult object containing the document and wfitem information that matched the specified criteria</returns>
        public QueryResult QueryAllByCustomData(string ConnectionString, string name, string value, QueryLikeness operand)
        {
            return Singleton<ServerSide>.Instance().QueryAllByCustomData(ConnectionString, name, value, operand);
        }

        /// <summary>
        /// Queries the database using the user defined CustomData
        /// </summary>
        /// <param name="ConnectionString">The Sql Server connectionstring</param>
        /// <param name="value">The value of the field to search for</param>
        /// <param name="columnID">The ID of the customdata column to use as query criteria</param>
        /// <returns>If successful, it returns a QueryResult object containing the document information that matched the specified criteria</returns>
        public QueryResult QueryAllByCustomDataEX(string ConnectionString, string value, int columnID)
        {
            return Singleton<ServerSide>.Instance().QueryAllByCustomDataEX(ConnectionString, value, columnID);
        }

        /// <summary>
        /// Queries the database using the user defined CustomData
        /// </summary>
        /// <param name="ConnectionString">The Sql Server connectionstring</param>
        /// <param name="valueFrom">The beginning value of the field to search for</param>
        /// <param name="valueTo">The ending value of the field to search for</param>
        /// <param name="columnID">The ID of the customdata column to use as query criteria</param>
        /// <returns>If successful, it returns a QueryResult object containing the document information that matched the specified criteria</returns>
        public QueryResult QueryAllByCustomDataEXRange(string ConnectionString, string valueFrom, string valueTo, int columnID)
        {
            return Singleton<ServerSide>.Instance().QueryAllByCustomDataEXRange(ConnectionString, valueFrom, valueTo, columnID);
        }

        /// <summary>
        /// Queries the database using the user defined CustomData
        /// </summary>
        /// <param name="ConnectionString">The Sql Server connectionstring</param>
        /// <param name="ValueFrom">The beginning value of the field to search for</param>
        /// <param name="ValueTo">The ending value of the field to search for</param>
        /// <param name="columnID">The ID of the customdata column to use as query criteria</param>
        /// <returns>If successful, it returns a QueryResult object containing the document information that matched the specified criteria</returns>
        public QueryResult QueryForDocumentsByCustomDataEXRange(string ConnectionString, string ValueFrom, string ValueTo, int columnID)
        {
            return Singleton<ServerSide>.Instance().QueryForDocumentsByCustomDataEXRange(ConnectionString, ValueFrom, ValueTo, columnID);
        }

        /// <summary>
        /// Queries the database using the user defined CustomData
        /// </summary>
        /// <param name="ConnectionString">The Sql Server connectionstring</param>
        /// <param name="ValueFrom">The beginning value of the field to search for</param>
        /// <param name="ValueTo">The ending value of the field to search for</param>
        /// <param name="columnID">The ID of the customdata column to use as query criteria</param>
        /// <returns>If successful, it returns a QueryResult object containing the WFItemInformation that 
        /// matched the specified criteria</returns>
        public QueryResult QueryForWFItemsByDocumentCustomDataRange(string ConnectionString, string ValueFrom, string ValueTo, int columnID)
        {
            return Singleton<ServerSide>.Instance().QueryForWFItemsByDocumentCustomDataRange(ConnectionString, ValueFrom, ValueTo, columnID);
        }

        /// <summary>
        /// Queries for WFItems using the specified filter
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <param name="filter">The specified WFItemQueryFilter</param>
        /// <param name="userName">The user who is performing this action</param>
        /// <returns>QueryResult containing any queried records matching the filter</returns>
        public QueryResult QueryWFItemsUsingFilter(string connectionString, WFItemQueryFilter filter, string userName)
        {
            return Singleton<ServerSide>.Instance().QueryWFItemsUsingFilter(connectionString, filter, userName);
        }

        /// <summary>
        /// Authenticates the user on the server and returns the User object.
        /// </summary>
        /// <param name="Username">The username of the user</param>
        /// <param name="Password">The password of the user</param>
        /// <returns>The User object of the user if successful otherwise returns null</returns>
        public User LogonUser(string Username, string Password)
        {
            return Singleton<ServerSide>.Instance().LogonUser(Username, Password);
        }

        public User LogonUserGuid(string Username, string Password, Guid UserGuid)
        {
            return Singleton<ServerSide>.Instance().LogonUser(Username, Password, UserGuid);
        }
        /// <summary>
        /// Calls the LogOut method of the ServerSide class
        /// </summary>
        /// <param name="Username">The username of the user to log off</param>
        /// <returns>True, if successful, otherwise False</returns>
        public bool LogOut(string Username)
        {
            return Singleton<ServerSide>.Instance().LogOut(Username);
        }

        /// <summary>
        /// Allows the changing of the user password
        /// </summary>
        /// <param name="Username">The username of the user to change the password from</param>
        /// <param name="OldPassword">The old password of the user</param>
        /// <param name="NewPassword">The new password to use</param>
        /// <returns>True, if successful, otherwise False</returns>
        public bool ChangePassword(string Username, string OldPassword, string NewPassword)
        {
            return Singleton<ServerSide>.Instance().ChangePassword(Username, OldPassword, NewPassword);
        }

        /// <summary>
        /// Locks a particular use account 
        /// </summary>
        /// <param name="Username">The username of the user to lock</param>
        /// <returns>True, if successful, otherwise False</returns>
        public bool LockUserAccount(string Username)
        {
            return Singleton<ServerSide>.Instance().LockUserAccount(Username);
        }

        /// <summary>
        /// Creates the specified NamngInfo given the naming string
        /// </summary>
        /// <param name="ConnectionString">The Sql Server connectionstring</param>
        /// <param name="ItemNamingName">The friendly name of the NamingInfo</param>
        /// <param name="ItemNamingString">The actual naming string</param>
        /// <returns>The identifier (ID) of the newly created naming info, otherwise -1 on error</returns>
        public int AddNewItemNamingInfo(string ConnectionString, string ItemNamingName, string ItemNamingString)
        {
            return Singleton<ServerSide>.Instance().AddNewItemNamingInfo(ConnectionString, ItemNamingName, ItemNamingString);
        }

        /// <summary>
        /// Modifies the ItemNameInfo
        /// Note that if the Naming String is changed, it is up to 
        /// the client app to re-naming the items/documents
        /// </summary>
        /// <param name="ConnectionString">The Sql Server connectionstring</param>
        /// <param name="ItemNamingID">The identifier of the ItemNamingInfo</param>
        /// <param name="ItemNamingName">The new name of the ItemNamingInfo</param>
        /// <param name="ItemNamingString">The new naming string of the ItemNamingInfo</param>
        public void ModifyItemNamingInfo(string ConnectionString, int ItemNamingID, string ItemNamingName, string ItemNamingString)
        {
            Singleton<ServerSide>.Instance().ModifyItemNamingInfo(ConnectionString, ItemNamingID, ItemNamingName, ItemNamingString);
        }

        /// <summary>
        /// Applies the ItemNameInfo to the specified documents
        /// </summary>
        /// <param name="ConnectionString">The Sql Server connectionstring</param>
        /// <param name="ItemNamingID">The identifier of the ItemNamingInfo</param>
        /// <param name="DocumentIDs">The collection of document IDs</param>
        public void ApplyItemNamingInfoToDocuments(string ConnectionString, int ItemNamingID, List<int> DocumentIDs)
        {
            Singleton<ServerSide>.Instance().ApplyItemNamingInfoToDocuments(ConnectionString, ItemNamingID, DocumentIDs);
        }

        /// <summary>
        /// Create a new CustomData column to be aded to the database
        /// </summary>
        /// <param name="ConnectionString">The Sql Server connectionstring</param>
        /// <param name="customDataExColumn">The description of the customdata column to create</param>
        /// <returns>The identifier (ID) of the newly created customdata column, otherwise -1 on error</returns>
        public int CreateCustomDataColumn(string ConnectionString, CustomDataEXInfo customDataExColumn)
        {
            return ServerSide.CreateCustomDataEXColumn(ConnectionString, customDataExColumn);
        }


        /// <summary>
        /// Modifies the user defined customdata
        /// </summary>
        /// <param name="ConnectionString">The Sql Server connectionstring</param>
        /// <param name="newCustomDataEX">The CustomDataEX to modify</param>
        /// <param name="originalValue">The original value</param>
        /// <param name="userName">The user who is performing this action</param>
        public void ModifyCustomDataEX(string ConnectionString, string originalValue, CustomDataEX newCustomDataEX, string userName)
        {
            ServerSide.ModifyCustomDataEX(ConnectionString, originalValue, newCustomDataEX, userName);
        }


        /// <summary>
        /// Removes the user defined customdata
        /// </summary>
        /// <param name="ConnectionString">The Sql Server connectionstring</param>
        /// <param name="customdataEX">The CustomDataEX to remove</param>
        /// <param name="userName">The user who is performing this action</param>
        public void RemoveCustomDataEX(string ConnectionString, CustomDataEX customdataEX, string userName)
        {
            ServerSide.RemoveCustomDataEX(ConnectionString, customdataEX, userName);
        }

        /// <summary>
        /// Adds the specified userdefined customdata to the specified document
        /// </summary>
        /// <param name="ConnectionString">The Sql Server connectionstring</param>
        /// <param name="customdataEX">The CustomDataEX to add</param>
        /// <param name="docInfoID">The document to add the customdata to</param>
        /// <param name="userName">The user who is performing this action</param>
        public void AddCustomDataEXToDocument(string ConnectionString, Platform.Core.Objects.CustomDataEX customdataEX, int docInfoID, string userName)
        {
            Platform.Core.Server.ServerSide.AddCustomDataEXToDocument(ConnectionString, customdataEX, docInfoID, userName);
        }

        /// <summary>
        /// Gets a list of possible users defined customdata values
        /// </summary>
        /// <param name="connectionstring">The Sql Server connection string</param>
        /// <param name="customDataColumnID">The ID of the customdata column to query</param>
        /// <returns>If successful, it returns a list containing the possible users defined customdata values. Otherwise null</returns>
        public List<string> GetCustomDataLookupValues(string connectionstring, int customDataColumnID)
        {
            return ServerSide.GetCustomDataLookupValues(connectionstring, customDataColumnID);
        }


        /// <summary>
        /// Gets a list of userdefined customdata values using the key field
        /// </summary>
        /// <param name="connectionString">The Sql Server connection string</param>
        /// <param name="customDataColumnID">The ID of the customdata column to query</param>
        /// <param name="keyValue">The value of the key field</param>
        /// <returns>If successful, it returns a list containing the matching users defined customdata. Otherwise null</returns>
        public List<CustomDataEX> GetCustomDataEXRecords(string connectionString, int customDataColumnID, string keyValue)
        {
            return ServerSide.GetCustomDataEXRecords(connectionString, customDataColumnID, keyValue);
        }

        /// <summary>
        /// Gets Document information using the document identifier in the database that the server is connected to
        /// </summary>
        /// <param name="ConnectionString">The Sql Server connectionstring</param>
        /// <param name="docInfoID">The identifier of the document 
        /// which information will be retrieved</param>
        /// <returns>A Document of the specified ID</returns>
        public Document GetDocumentByID(string ConnectionString, int docInfoID)
        {
            return Singleton<ServerSide>.Instance().GetDocumentByID(ConnectionString, docInfoID);
        }

        /// <summary>
        /// Calls the  ServerSide method AddNewDocument
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <param name="document">The actual Document object to add</param>
        /// <param name="userName">The user who is performing this action</param>
        /// <returns>The identifier of the newly added document</returns>
        public int AddNewDocument(string connectionString, Document document, string userName)
        {
            return Singleton<ServerSide>.Instance().AddNewDocument(connectionString, document, userName);
        }

        /// <summary>
        /// Calls the ServerSide method DeleteDocumentByID
        /// </summary>
        /// <param name="ConnectionString">The Sql Server connectionstring</param>
        /// <param name="docinfoID">The identifier of the document to remove</param>
        /// <param name="userName">The user who is performing this action</param>
        public void DeleteDocumentByID(string ConnectionString, int docinfoID, string userName)
        {
            Singleton<ServerSide>.Instance().DeleteDocumentByID(ConnectionString, docinfoID, userName);
        }

        /// <summary>
        /// Calls the ServerSide method UpdateDocument
        /// </summary>
        /// <param name="connectonString">The Sql Server connectionstring</param>
        /// <param name="document">The Document information to use when updated</param>
        /// <param name="userName">The user who is performing this action</param>
        public void UpdateDocument(string connectonString, Document document, string userName)
        {
            Singleton<ServerSide>.Instance().UpdateDocument(connectonString, document, userName);
        }

        /// <summary>
        /// Calls the ServerSide method AddNoteToDocument
        /// </summary>
        /// <param name="ConnectionString">The Sql Server connectionstring</param>
        /// <param name="note">The Note to add</param>
        /// <param name="docInfoID">The identifier of the Document to add the note to</param>
        /// <param name="userName">The user who is performing this action</param>
        /// <returns>The identifier of the newly added note</returns>
        public int AddNoteToDocument(string ConnectionString, Note note, int docInfoID, string userName)
        {
            return Singleton<ServerSide>.Instance().AddNoteToDocument(ConnectionString, note, docInfoID, userName);
        }

        /// <summary>
        /// Calls the ServerSide method AddNoteToWFItem
        /// </summary>
        /// <param name="ConnectionString">The Sql Server connectionstring</param>
        /// <param name="note">The Note to add</param>
        /// <param name="wfItemID">The identifier of the WFItem to add the note to</param>
        /// <param name="userName">The user who is performing this action</param>
        /// <returns>The identifier of the newly added note</returns>
        public int AddNoteToWFItem(string ConnectionString, Note note, int wfItemID, string userName)
        {
            return Singleton<ServerSide>.Instance().AddNoteToWFItem(ConnectionString, note, wfItemID, userName);
        }

        /// <summary>
        /// CallsOthe ServerSide method RemoveNote
        /// </summary>
        /// <param name="ConnectionString">The Sql Server connectionstring</param>
        /// <param name="note">The Note to remove</param>
        /// <param name="userName">The user who is performing this action</param>
        public void RemoveNote(string ConnectionString, Note note, string userName)
        {
            Singleton<ServerSide>.Instance().RemoveNote(ConnectionString, note, userName);
        }

        /// <summary>
        /// Calls the ServerSide method ModifyNote
        /// </summary>
        /// <param name="ConnectionString">The Sql Server connectionstring</param>
        /// <param name="note">The Note to modify</param>
        /// <param name="newNoteText">The new text of the note</param>
        /// <param name="userName">The user who is performing this action</param>
        public void ModifyNote(string ConnectionString, Note note, string newNoteText, string userName)
        {
            Singleton<ServerSide>.Instance().ModifyNote(ConnectionString, note, newNoteText, userName);
        }

        /// <summary>
        /// Calls the ServerSide method GetWFItemByID
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <param name="wfitemID">The identifier of the WFItem to retrieve</param>
        /// <returns>A WFItem of the specified ID</returns>
        public WFItem GetWFItemByID(string connectionString, int wfitemID)
        {
            return Singleton<ServerSide>.Instance().GetWFItemByID(connectionString, wfitemID);
        }

        /// <summary>
        /// Calls the ServerSide method AddNewWFItem
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <param name="wfitem">The WFItem to add</param>
        /// <param name="userName">The user who is performing this action</param>
        /// <returns>The identifier of the newly added WFItem</returns>
        public int AddNewWFItem(string connectionString, WFItem wfitem, string userName)
        {
            return Singleton<ServerSide>.Instance().AddNewWFItem(connectionString, wfitem, userName);
        }

        /// <summary>
        /// Calls the ServerSide method AddWFItemToWorkFlow
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <param name="wfitemInstanceID">The Guid of the WFItem to add to the workflow</param>
        /// <param name="wfitemID">The identifier of the WFItem to add to the workflow</param>
        /// <param name="userName">The user who is performing this action</param>
        public void AddWFItemToWorkFlow(string connectionString, Guid wfitemInstanceID, int wfitemID, string userName)
        {
            Singleton<ServerSide>.Instance().AddWFItemToWorkFlow(connectionString, wfitemInstanceID, wfitemID, userName);
        }

        /// <summary>
        /// Calls the ServerSide method StartWFItemWorkFlow
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <param name="wfitemInstanceID">The Guid of the WFItem to start</param>
        /// <param name="wfitemID">The identifier of the WFItem to start</param>
        /// <param name="userName">The user who is performing this action</param>
        public void StartWFItemWorkFlow(string connectionString, Guid wfitemInstanceID, int wfitemID, WFItemStatus itemStatus, string userName)
        {
            Singleton<ServerSide>.Instance().StartWFItemWorkFlow(connectionString, wfitemInstanceID, wfitemID, itemStatus, userName);
        }

        /// <summary>
        /// Calls the ServerSide method StopWFItemWorkFlow
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <param name="wfitemInstanceID">The Guid of the WFItem to stop</param>
        /// <param name="wfitemID">The identifier of the WFItem to stop</param>
        /// <param name="userName">The user who is performing this action</param>
        public void StopWFItemWorkFlow(string connectionString, Guid wfitemInstanceID, int wfitemID, WFItemStatus itemStatus, string userName)
        {
            Singleton<ServerSide>.Instance().StopWFItemWorkFlow(connectionString, wfitemInstanceID, wfitemID, itemStatus, userName);
        }

        /// <summary>
        /// Calls the ServerSide method AddDocumentsToWFItem
        /// </summary>
        /// <param name="connectionString">The connectionString of DC Server</param>
        /// <param name="wfitemID">The WFItem identifier</param>
        /// <param name="docinfoIDs">A list of document identifiers</param>
        /// <param name="userName">The user who is performing this action</param>
        public void AddDocumentsToWFItem(string connectionString, int wfitemID, List<int> docinfoIDs, string userName)
        {
            Singleton<ServerSide>.Instance().AddDocumentsToWFItem(connectionString, wfitemID, docinfoIDs, userName);
        }

        /// <summary>
        /// Calls the ServerSide method AddDocumentToWFItem
        /// </summary>
		public void AddDocumentToWFItem(string connectionString, int wfitemID, int docinfoID, string userName)
		{
			Singleton<ServerSide>.Instance().AddDocumentToWFItem(connectionString, wfitemID, docinfoID, userName);
		}

        public void AddDocumentToWFItemTitle(string connectionString, string wfitemTitle, int docinfoID, string userName)
        {
            Singleton<ServerSide>.Instance().AddDocumentToWFItemTitle(connectionString, wfitemTitle, docinfoID, userName);
        }

	    public void AddMissingDocumentToWFItem(string connectionString, int wfitemID, Document docInfo, string userName)
	    {
            Singleton<ServerSide>.Instance().AddMissingDocumentToWFItem(connectionString, wfitemID, docInfo, userName);
	    }

	    public void RemoveMissingDocumentFromWFItem(string connectionString, int wfitemID, Document docInfo, string userName)
	    {
            Singleton<ServerSide>.Instance().RemoveMissingDocumentFromWFItem(connectionString, wfitemID, docInfo, userName);
	    }
        /// <summary>
        /// Calls the ServerSide method ChangeWFItemStatusWorkFlow
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <param name="wfitemInstanceID">The WFItem guid identifier</param>
        /// <param name="wfitemID">The WFItem identifier</param>
        /// <param name="itemStatus">The new WFItemStatus to give</param>
        /// <param name="userName">The user who is performing this action</param>
        public void ChangeWFItemStatus(string connectionString, Guid wfitemInstanceID, int wfitemID, WFItemStatus itemStatus, string userName)
        {
            Singleton<ServerSide>.Instance().ChangeWFItemStatusWorkFlow(connectionString, wfitemInstanceID, wfitemID, itemStatus, userName);
        }

        /// <summary>
        /// Calls the ServerSide method CheckOutWFItemWorkFlow
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <param name="wfitemInstanceID">The WFItem guid identifier</param>
        /// <param name="wfitemID">The WFItem identifier</param>
        /// <param name="userName">The user who is performing this action</param>
        public void CheckOutWFItem(string connectionString, Guid wfitemInstanceID, int wfitemID, string userName)
        {
            Singleton<ServerSide>.Instance().CheckOutWFItemWorkFlow(connectionString, wfitemInstanceID, wfitemID, userName);
        }

        /// <summary>
        /// Calls the ServerSide method CheckInWFItemWorkFlow
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <param name="wfitemInstanceID">The WFItem guid identifier</param>
        /// <param name="wfitemID">The WFItem identifier</param>
        /// <param name="userName">The user who is performing this action</param>
        public void CheckInWFItem(string connectionString, Guid wfitemInstanceID, int wfitemID, string userName)
        {
            Singleton<ServerSide>.Instance().CheckInWFItemWorkFlow(connectionString, wfitemInstanceID, wfitemID, userName);
        }

        /// <summary>
        /// Calls the ServerSide method UpdateWFItem
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <param name="wfitem">The WFItem to be updated</param>
        /// <param name="userName">The user who is performing this action</param>
        public void UpdateWFItem(string connectionString, WFItem wfitem, string userName)
        {
            Singleton<ServerSide>.Instance().UpdateWFItem(connectionString, wfitem, userName);
        }

        /// <summary>
        /// Calls the ServerSide method RemoveDocumentsFromWFItem
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <param name="wfitemID">The WFItem identifier</param>
        /// <param name="docinfoIDs">The document identifiers to remove</param>
        /// <param name="userName">The user who is performing this action</param>
        public void RemoveDocumentsFromWFItem(string connectionString, int wfitemID, List<int> docinfoIDs, string userName)
        {
            Singleton<ServerSide>.Instance().RemoveDocumentsFromWFItem(connectionString, wfitemID, docinfoIDs, userName);
        }

        /// <summary>
        /// Calls the ServerSide method RemoveDocumentFromWFItem
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <param name="wfitemID">The WFItem identifier</param>
        /// <param name="docinfoID">The document identifier to remove</param>
        /// <param name="userName">The user who is performing this action</param>
        public void RemoveDocumentFromWFItem(string connectionString, int wfitemID, int docinfoID, string userName)
        {
            Singleton<ServerSide>.Instance().RemoveDocumentFromWFItem(connectionString, wfitemID, docinfoID, userName);
        }

        /// <summary>
        /// Calls the ServerSide method MoveDocumentToWFItem
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <param name="sourceWFItemID">The source WFItem identifier to remove the document from</param>
        /// <param name="documentID">The document identifier</param>
        /// <param name="destinationWFItemID">The destination WFItem identifier to add the document to</param>
        /// <param name="destinationWFItemTitle">The destination WFItem title</param>
        /// <param name="userName">The user who is performing this action</param>
        public bool MoveDocumentToWFItem(string connectionString, int sourceWFItemID, int documentID, int destinationWFItemID, string destinationWFItemTitle, string userName)
        {
            return Singleton<ServerSide>.Instance().MoveDocumentToWFItem(connectionString, sourceWFItemID, documentID, destinationWFItemID, destinationWFItemTitle, userName);
        }

        /// <summary>
        /// Calls the ServerSide method SetWFItemOwner
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <param name="wfitemID">The WFItem identifier</param>
        /// <param name="ownedBy">A string describing the owner of the WFItem</param>
        /// <param name="userName">The user who is performing this action</param>
        public void SetWFItemOwner(string connectionString, int wfitemID, string ownedBy, string userName)
        {
            Singleton<ServerSide>.Instance().SetWFItemOwner(connectionString, wfitemID, ownedBy, userName);
        }


        /// <summary>
        /// Calls the ServerSide method AcceptPossibleMatch
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <param name="wfitemID">The WFItem identifier</param>
        /// <param name="docinfoID">The document identifier of the document to add</param>
        /// <param name="userName">The user who is performing this action</param>
        public void AcceptPossibleMatch(string connectionString, int wfitemID, int docinfoID, string userName)
        {
            Singleton<ServerSide>.Instance().AcceptPossibleMatch(connectionString, wfitemID, docinfoID, userName);
        }

        /// <summary>
        /// Calls the ServerSide method DeclinePossibleMatch
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <param name="wfitemID">The WFItem identifier</param>
        /// <param name="docinfoID">The document identifier of the document to decline the match to</param>
        /// <param name="userName">The user who is performing this action</param>
        public void DeclinePossibleMatch(string connectionString, int wfitemID, int docinfoID, string userName)
        {
            Singleton<ServerSide>.Instance().DeclinePossibleMatch(connectionString, wfitemID, docinfoID, userName);
        }

        /// <summary>
        /// Calls the ServerSide method GetMatchingRules
        /// </summary>
        /// <param name="connnectionString">The Sql Server connectionstring</param>
        /// <returns>The MatchingRules object containing the matching rules for the WFItem</returns>
        public MatchingRules GetMatchingRules(string connnectionString)
        {
            return Singleton<ServerSide>.Instance().GetMatchingRules(connnectionString);
        }

        /// <summary>
        /// Calls the ServerSide method GetWFItemTypeByID
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <param name="wfitemTypeID">The WFItemType identifier</param>
        /// <returns>The WFItemType specified by the identifier</returns>
        public WFItemType GetWFItemTypeByID(string connectionString, int wfitemTypeID)
        {
            return Singleton<ServerSide>.Instance().GetWFItemTypeByID(connectionString, wfitemTypeID);
        }

        /// <summary>
        /// Calls the ServerSide method DeleteWFItemTypeByID
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <param name="wfitemTypeID">The WFItemType identifier</param>
        public void DeleteWFItemTypeByID(string connectionString, int wfitemTypeID)
        {
             Singleton<ServerSide>.Instance().DeleteWFItemTypeByID(connectionString, wfitemTypeID);
        }

        /// <summary>
        /// Calls the ServerSide method AddNewWFItemType
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <param name="wfitemTypeToAdd">The WFItemType to add</param>
        /// <param name="userName">The user who is performing this action</param>
        /// <returns>The newly created WFItemTypeID</returns>
        public int AddNewWFItemType(string connectionString, WFItemType wfitemTypeToAdd, string userName)
        {
            return Singleton<ServerSide>.Instance().AddNewWFItemType(connectionString, wfitemTypeToAdd, userName);
        }

        /// <summary>
        /// Calls the ServerSide method ModifyWFItemType
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <param name="wfitemTypeID">The WFItemType identifier</param>
        /// <param name="wfitemTypeChanges">The new values of the WFItemType</param>
        /// <param name="userName">The user who is performing this action</param>
        public void ModifyWFItemType(string connectionString, int wfitemTypeID, WFItemType wfitemTypeChanges, string userName)
        {
            Singleton<ServerSide>.Instance().ModifyWFItemType(connectionString, wfitemTypeID, wfitemTypeChanges, userName);
        }

        /// <summary>
        /// Calls the ServerSide method AddWFItemTypeToGroup
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <param name="wfitemTypeID">The WFItemType identifier</param>
        /// <param name="groupID">The WFItemGroup identifier</param>
        /// <param name="userName">The user who is performing this action</param>
        public void AddWFItemTypeToGroup(string connectionString, int wfitemTypeID, int groupID, string userName)
        {
            Singleton<ServerSide>.Instance().AddWFItemTypeToGroup(connectionString, wfitemTypeID, groupID, userName);
        }

        /// <summary>
        /// Calls the ServerSide method RemoveWFItemTypeFromGroup
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <param name="wfitemTypeID">The WFItemType identifier</param>
        /// <param name="groupID">The WFItemGroup identifier</param>
        /// <param name="userName">The user who is performing this action</param>
        public void RemoveWFItemTypeFromGroup(string connectionString, int wfitemTypeID, int groupID, string userName)
        {
            Singleton<ServerSide>.Instance().RemoveWFItemTypeFromGroup(connectionString, wfitemTypeID, groupID, userName);
        }

        /// <summary>
        /// Calls the ServerSide method AddTaskTemplateToWFItemType
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <param name="wfitemTypeID">The WFItemType identifier</param>
        /// <param name="taskTemplateID">The TaskTemplate identifier</param>
        /// <param name="userName">The user who is performing this action</param>
        public void AddTaskTemplateToWFItemType(string connectionString, int wfitemTypeID, int taskTemplateID, string userName)
        {
            Singleton<ServerSide>.Instance().AddTaskTemplateToWFItemType(connectionString, wfitemTypeID, taskTemplateID, userName);
        }

        /// <summary>
        /// Calls the ServerSide method RemoveTaskTemplateFromWFItemType
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <param name="wfitemTypeID">The WFItemType identifier</param>
        /// <param name="taskTemplateID">The TaskTemplate identifier</param>
        /// <param name="userName">The user who is performing this action</param>
        public void RemoveTaskTemplateFromWFItemType(string connectionString, int wfitemTypeID, int taskTemplateID, string userName)
        {
            Singleton<ServerSide>.Instance().RemoveTaskTemplateFromWFItemType(connectionString, wfitemTypeID, taskTemplateID, userName);
        }

        /// <summary>
        /// Calls the ServerSide methon GetAllWFItemTypes
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <returns>A list of WFItemTypes</returns>
        public List<WFItemType> GetAllWFItemTypes(string connectionString)
        {
            return Singleton<ServerSide>.Instance().GetAllWFItemTypes(connectionString);
        }


        /// <summary>
        /// Calls the ServerSide method GetWFItemGroupByID
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <param name="wfitemGroupID">The WFItemGroup identifier</param>
        /// <returns>A WFItemGroup specified by the identifier</returns>
        public WFItemGroup GetWFItemGroupByID(string connectionString, int wfitemGroupID)
        {
            return Singleton<ServerSide>.Instance().GetWFItemGroupByID(connectionString, wfitemGroupID);
        }

        /// <summary>
        /// Calls the ServerSide method DeleteWFItemGroupByID
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <param name="wfitemGroupID">The WFItemGroup identifier</param>
        public void DeleteWFItemGroupByID(string connectionString, int wfitemGroupID)
        {
            Singleton<ServerSide>.Instance().DeleteWFItemGroupByID(connectionString, wfitemGroupID);
        }

        /// <summary>
        /// Calls the ServerSide method ModifyWFItemGroup
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <param name="wfitemGroupID">The WFItemGroup identifier</param>
        /// <param name="wfitemGroupChanges">The new WFItemGruop vlaue</param>
        /// <param name="userName">The user who is performing this action</param>
        public void ModifyWFItemGroup(string connectionString, int wfitemGroupID, WFItemGroup wfitemGroupChanges, string userName)
        {
            Singleton<ServerSide>.Instance().ModifyWFItemGroup(connectionString, wfitemGroupID, wfitemGroupChanges, userName);
        }

        /// <summary>
        /// Calls the ServerSide method AddNewWFItemGroup
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <param name="wfitemGroupToAdd">The WFItemGroup to add</param>
        /// <param name="userName">The user who is performing this action</param>
        /// <returns>The newly created WFItemGroupID</returns>
        public int AddNewWFItemGroup(string connectionString, WFItemGroup wfitemGroupToAdd, string userName)
        {
            return Singleton<ServerSide>.Instance().AddNewWFItemGroup(connectionString, wfitemGroupToAdd, userName);
        }

        /// <summary>
        /// Calls the ServerSide method GetAllWFItemGroups
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <returns>A list of all WFItemGroups</returns>
        public List<WFItemGroup> GetAllWFItemGroups(string connectionString)
        {
            return Singleton<ServerSide>.Instance().GetAllWFItemGroups(connectionString);
        }


        /// <summary>
        /// Calls the ServerSide method GetTaskTemplateByID
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <param name="taskTemplateID">The TaskTemplate identifier</param>
        /// <returns>The TaskTemplate specified by the identifier</returns>
        public TaskTemplate GetTaskTemplateByID(string connectionString, int taskTemplateID)
        {
            return Singleton<ServerSide>.Instance().GetTaskTemplateByID(connectionString, taskTemplateID);
        }

        /// <summary>
        /// Calls the ServerSide method DeleteTaskTemplateByID
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <param name="taskTemplateID">The TaskTemplate identifier to be deleted</param>
        public void DeleteTaskTemplateByID(string connectionString, int taskTemplateID)
        {
            Singleton<ServerSide>.Instance().DeleteTaskTemplateByID(connectionString, taskTemplateID);
        }

        /// <summary>
        /// Calls the ServerSide method AddNewTaskTemplate
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <param name="taskTemplateToAdd">The TaskTemplate to add</param>
        /// <param name="userName">The user who is performing this action</param>
        /// <returns>The newly created TaskTemplateID</returns>
        public int AddNewTaskTemplate(string connectionString, TaskTemplate taskTemplateToAdd, string userName)
        {
            return Singleton<ServerSide>.Instance().AddNewTaskTemplate(connectionString, taskTemplateToAdd, userName);
        }

        /// <summary>
        /// Calls the ServerSide method ModifyTaskTemplate
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <param name="taskTemplateID">The TaskTemplate identifier to be modified</param>
        /// <param name="taskTemplateChanges">The new TaskTemplate values</param>
        /// <param name="userName">The user who is performing this action</param>
        public void ModifyTaskTemplate(string connectionString, int taskTemplateID, TaskTemplate taskTemplateChanges, string userName)
        {
            Singleton<ServerSide>.Instance().ModifyTaskTemplate(connectionString, taskTemplateID, taskTemplateChanges, userName);
        }


        /// <summary>
        /// Calls the ServerSide method GetAllTaskTemplates
        /// </summary>
        /// <param name="connectionString">The Sql Server connectionstring</param>
        /// <returns>A list of all TaskTemplates</returns>
        public List<TaskTemplate> GetAllTaskTemplates(string connectionString)
        {
            return Singleton<ServerSide>.Instance().GetAllTaskTemplates(connectionString);
        }

        public List<CustomDataEX> GetExternalCustomDataEX(string queryColumn, string queryValue)
        {
            return Singleton<ServerSide>.Instance().GetExternalCustomDataEx(queryColumn, queryValue);
        }

        public List<CustomDataEX> GetExternalCustomDataEXUsingSQL(string sqlQueryString)
        {
            return Singleton<ServerSide>.Instance().GetExternalCustomDataEx(sqlQueryString);
        }


        #endregion
    }
}
