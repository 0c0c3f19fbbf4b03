using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Platform.Core;
using Platform.Core.Server;
using Platform.Core.Objects;
using Platform.Core.Authentication;

using System.ComponentModel;
using Platform.Core.Plugins;

namespace Platform.Proxies.WSProxy
{
    [PluginAttribute(PluginType.Server)]
    [WebService(Namespace = "http://www.neutron-vendor.example/Neutron/NService")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1, Namespace = "http://www.neutron-vendor.example/Neutron/NService")]
    [ToolboxItem(false)]
    public class WebServiceProxy : System.Web.Services.WebService, Platform.Core.Proxies.IServerProxyCore
    {
        #region IServerProxyCore Members

        public Platform.Core.Proxies.ServerCommunicationType CommunicationType
        {
            get { return Platform.Core.Proxies.ServerCommunicationType.WebService; }
        }

        public Platform.Core.Proxies.ServerType TypeOfServer
        {
            get { return Platform.Core.Proxies.ServerType.StandardServer; }
        }

        public string ServiceURL
        {
            get
            {
                return Context.ApplicationInstance.Request.Url.AbsolutePath;
            }
            set
            {
                // no setter needed
            }
        }

        public bool IsServerSide
        {
            get { return true; }
        }

        #endregion

        #region IServerCore Members

        public void StartServer()
        {
            // server is already up and running
        }

        public void StopServer()
        {
            // NO way to stop IIS
            // nothing to do here
        }

        public string GetServerState()
        {
            return "Server Is Running. This is the Neutron Webservice server.";
        }

        public bool IsDuplexCapable
        {
            get { return false; }
        }

        #endregion

        #region Common Service Functions

        /// <summary>
        /// Returns proxy version
        /// useful for testing connectivity
        /// </summary>
        /// <returns></returns>
        [WebMethod(MessageName = "About")]
        public string About()
        {
            return "This is the Neutron Webservice Version 2008.1 Responding.";
        }


        /// <summary>
        /// Returns Database Information of a Connection String
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        [WebMethod(MessageName = "GetDatabaseInformation")]
        public DBInfo GetDatabaseInformation(string connectionString)
        {
            return ServerSide.GetDatabaseInformation(connectionString);
        }

        /// <summary>
        /// Sets the Database and Items Paths (db row 1)
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="DatabaseName"></param>
        /// <param name="ItemsFullPath"></param>
        [WebMethod(MessageName = "SetDatabaseProperties")]
        public void SetDatabaseProperties(string connectionString, string DatabaseName, string ItemsFullPath)
        {
            ServerSide.SetDatabaseProperties(connectionString, DatabaseName, ItemsFullPath);
        }


        #endregion

        #region File Service Functions


        /// <summary>
        /// Gets a file by the given name
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="FileName"></param>
        /// <returns></returns>
        [WebMethod(MessageName = "GetFileByName")]
        public byte[] GetFileByName(string connectionString, string FileName)
        {
            return Singleton<ServerSide>.Instance().GetFileByName(connectionString, FileName);
        }


        /// <summary>
        /// Gets a file by the given ID
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="FileInfoID"></param>
        /// <returns></returns>
        [WebMethod(MessageName = "GetFileByID")]
        public byte[] GetFileByID(string connectionString, int FileInfoID)
        {
            return Singleton<ServerSide>.Instance().GetFileByID(connectionString, FileInfoID);
        }


        /// <summary>
        /// Add a File to a Document
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="fileInfo"></param>
        /// <param name="docInfoID"></param>
        [WebMethod(MessageName = "AddFileToDocument")]
        public void AddFileToDocument(string connectionString, FileInformation fileInfo, int docInfoID, bool storeInDatabase, string relativeStoragePath, string itemsStoragePath, string userName)
        {
            Singleton<ServerSide>.Instance().AddFileToDocument(connectionString, fileInfo, docInfoID, storeInDatabase, relativeStoragePath, itemsStoragePath, userName);
        }


        /// <summary>
        /// Remove a File From a Document
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="fileInfoID"></param>
        /// <param name="docInfoID"></param>
        [WebMethod(MessageName = "RemoveFileFromDocument")]
        public void RemoveFileFromDocument(string connectionString, int fileInfoID, int docInfoID, string userName)
        {
            Singleton<ServerSide>.Instance().RemoveFileFromDocument(connectionString, fileInfoID, docInfoID, userName);
        }


        /// <summary>
        /// Remove an existing file from the database
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="fileInformation"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "RemoveFile")]
        public void RemoveFile(string connectionString, FileInformation fileInformation, string userName)
        {
            Singleton<ServerSide>.Instance().RemoveFile(connectionString, fileInformation, userName);
        }
        #endregion

        #region Query Service Functions

        /// <summary>
        /// Query the server for documents having data with the specified name and value 
        /// with Similarity or Equality being determined by the QueryLikeness
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="Name"></param>
        /// <param name="Value"></param>
        /// <returns>List of Doc Info Objects</returns>
        [WebMethod(MessageName = "QueryForDocumentsByCustomData")]
        public QueryResult QueryForDocumentsByCustomData(string connectionString, string Name, string Value, QueryLikeness Operand)
        {
            return Singleton<ServerSide>.Instance().QueryForDocumentsByCustomData(connectionString, Name, Value, Operand);
        }

        /// <summary>
        /// Query the server for Work Flow Items having documents with the specified name and value 
        /// with Similarity or Equality being determined by the QueryLikeness
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="Name"></param>
        /// <param name="Value"></param>
        /// <returns>List of Doc Info Objects</returns>
        [WebMethod(MessageName = "QueryForWFItemsByDocumentCustomData")]
        public QueryResult QueryForWFItemsByDocumentCustomData(string connectionString, string Name, string Value, QueryLikeness Operand)
        {
            return Singleton<ServerSide>.Instance().QueryForWFItemsByDocumentCustomData(connectionString, Name, Value, Operand);
        }


        /// <summary>
        /// Query the server for Documents having data equal to the value specified
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="Value"></param>
        /// <returns>List of Doc Info Objects</returns>
        [WebMethod(MessageName = "QueryForDocumentsByCustomDataEX")]
        public QueryResult QueryForDocumentsByCustomDataEX(string connectionString, string Value, int columnID)
        {
            return Singleton<ServerSide>.Instance().QueryForDocumentsByCustomDataEX(connectionString, Value, columnID);
        }


        /// <summary>
        /// Query the server for Work Flow Items having documents with data equal to the value specified
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="Value"></param>
        /// <returns>List of Work Flow Item Info Objects</returns>
        [WebMethod(MessageName = "QueryForWFItemsByDocumentCustomDataEX")]
        public QueryResult QueryForWFItemsByDocumentCustomDataEX(string connectionString, string Value, int columnID)
        {
            return Singleton<ServerSide>.Instance().QueryForWFItemsByDocumentCustomDataEX(connectionString, Value, columnID);
        }


        /// <summary>
        /// Query the server for all records that have data with the specified name and value 
        /// with Similarity or Equality being determined by the QueryLikeness
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="Name"></param>
        /// <param name="Value"></param>
        /// <returns>List of Doc Info Objects</returns>
        [WebMethod(MessageName = "QueryAllByCustomData")]
        public QueryResult QueryAllByCustomData(string connectionString, string name, string value, QueryLikeness operand)
        {
            return Singleton<ServerSide>.Instance().QueryAllByCustomData(connectionString, name, value, operand);
        }

        /// <summary>
        /// Query the server for all records that have data equal to the value specified
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="Value"></param>
        /// <returns>List of Doc Info Objects</returns>
        [WebMethod(MessageName = "QueryAllByCustomDataEX")]
        public QueryResult QueryAllByCustomDataEX(string connectionString, string value, int columnID)
        {
            return Singleton<ServerSide>.Instance().QueryAllByCustomDataEX(connectionString, value, columnID);
        }

        /// <summary>
        /// Query the server for all records that have data Ranging from Value A to Value B
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="Value"></param>
        /// <returns>List of Doc Info Objects</returns>
        [WebMethod(MessageName = "QueryAllByCustomDataEXRange")]
        public QueryResult QueryAllByCustomDataEXRange(string connectionString, string valueFrom, string valueTo, int columnID)
        {
            return Singleton<ServerSide>.Instance().QueryAllByCustomDataEXRange(connectionString, valueFrom, valueTo, columnID);
        }


        /// <summary>
        /// Query the server for Documents having data that range from Value A to Value B
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="ValueFrom"></param>
        /// <param name="ValueTo"></param>
        /// <returns></returns>
        [WebMethod(MessageName = "QueryForDocumentsByCustomDataEXRange")]
        public QueryResult QueryForDocumentsByCustomDataEXRange(string connectionString, string ValueFrom, string ValueTo, int columnID)
        {
            return Singleton<ServerSide>.Instance().QueryForDocumentsByCustomDataEXRange(connectionString, ValueFrom, ValueTo, columnID);
        }


        /// <summary>
        /// Query the server for WF items having documents that have data ranging from Value A to Value B
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="ValueFrom"></param>
        /// <param name="ValueTo"></param>
        /// <returns></returns>
        [WebMethod(MessageName = "QueryForWFItemsByDocumentCustomDataRange")]
        public QueryResult QueryForWFItemsByDocumentCustomDataRange(string connectionString, string ValueFrom, string ValueTo, int columnID)
        {
            return Singleton<ServerSide>.Instance().QueryForWFItemsByDocumentCustomDataRange(connectionString, ValueFrom, ValueTo, columnID);
        }
        /// <summary>
        /// Query the server for Work Flow Items based on an WFItemQueryFilter Object
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="userName"></param>
        /// <returns></returns>
        [WebMethod(MessageName = "QueryWFItemsUsingFilter")]
        public QueryResult QueryWFItemsUsingFilter(string connectionString, WFItemQueryFilter filter, string userName)
        {
            return Singleton<ServerSide>.Instance().QueryWFItemsUsingFilter(connectionString, filter, userName);
        }
        #endregion

        #region Service User Management

        /// <summary>
        /// Logs on a user
        /// </summary>
        /// <param name="Username"></param>
        /// <param name="Password"></param>
        /// <returns></returns>
        [WebMethod(MessageName = "LogonUser")]
        public User LogonUser(string Username, string Password)
        {
            return Singleton<ServerSide>.Instance().LogonUser(Username, Password);
        }

        /// <summary>
        /// Logs on a user (for duplex channels)
        /// </summary>
        /// <param name="Username"></param>
        /// <param name="Password"></param>
        /// <returns></returns>
        [WebMethod(MessageName = "LogonUserGuid")]
        public User LogonUserGuid(string Username, string Password, Guid UserGuid)
        {
            return Singleton<ServerSide>.Instance().LogonUser(Username, Password, UserGuid);
        }


        /// <summary>
        /// Logs out a user
        /// </summary>
        /// <param name="Username"></param>
        /// <returns></returns>
        [WebMethod(MessageName = "LogOut")]
        public bool LogOut(string Username)
        {
            return Singleton<ServerSide>.Instance().LogOut(Username);
        }

        /// <summary>
        /// Changes the password of a user
        /// </summary>
        /// <param name="Username"></param>
        /// <param name="OldPassword"></param>
        /// <param name="NewPassword"></param>
        /// <returns></returns>
        [WebMethod(MessageName = "ChangePassword")]
        public bool ChangePassword(string Username, string OldPassword, string NewPassword)
        {
            return Singleton<ServerSide>.Instance().ChangePassword(Username, OldPassword, NewPassword);
        }


        /// <summary>
        /// Locks a user account
        /// </summary>
        /// <param name="Username"></param>
        /// <returns></returns>
        [WebMethod(MessageName = "LockUserAccount")]
        public bool LockUserAccount(string Username)
        {
            return Singleton<ServerSide>.Instance().LockUserAccount(Username);
        }
        #endregion

        #region Service Methods


        /// <summary>
        /// Adds a new Item Naming Information to the database
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="ItemNamingName"></param>
        /// <param name="ItemNamingString"></param>
        [WebMethod(MessageName = "AddNewItemNamingInfo")]
        public int AddNewItemNamingInfo(string connectionString, string ItemNamingName, string ItemNamingString)
        {
            return Singleton<ServerSide>.Instance().AddNewItemNamingInfo(connectionString, ItemNamingName, ItemNamingString);
        }


        /// <summary>
        /// Modifies the Item Naming Information using the Item Naming ID
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="ItemNamingID"></param>
        /// <param name="ItemNamingName"></param>
        /// <param name="ItemNamingString"></param>
        [WebMethod(MessageName = "ModifyItemNamingInfo")]
        public void ModifyItemNamingInfo(string connectionString, int ItemNamingID, string ItemNamingName, string ItemNamingString)
        {
            Singleton<ServerSide>.Instance().ModifyItemNamingInfo(connectionString, ItemNamingID, ItemNamingName, ItemNamingString);
        }

        /// <summary>
        /// Applies Item Naming information to a list of Document IDS
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="ItemNamingID"></param>
        /// <param name="DocumentIDS"></param>
        [WebMethod(MessageName = "ApplyItemNamingInfoToDocuments")]
        public void ApplyItemNamingInfoToDocuments(string connectionString, int ItemNamingID, List<int> DocumentIDs)
        {
            Singleton<ServerSide>.Instance().ApplyItemNamingInfoToDocuments(connectionString, ItemNamingID, DocumentIDs);
        }


        /// <summary>
        /// Creates a New Custom Data Column
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="customDataExColumn"></param>
        [WebMethod(MessageName = "CreateCustomDataColumn")]
        public int CreateCustomDataColumn(string connectionString, CustomDataEXInfo customDataExColumn)
        {
            return ServerSide.CreateCustomDataEXColumn(connectionString, customDataExColumn);
        }

        /// <summary>
        /// Modifies a CustomDataEX entry ie. Value of the entry
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="originalValue"></param>
        /// <param name="newCustomDataEX"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "ModifyCustomDataEX")]
        public void ModifyCustomDataEX(string connectionString, string originalValue, CustomDataEX newCustomDataEX, string userName)
        {
            ServerSide.ModifyCustomDataEX(connectionString, originalValue, newCustomDataEX, userName);
        }

        /// <summary>
        /// Removes the CustomDataEX entry from the document (docinfoid must be specified) 
        /// and from the dabase
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="customdataEX"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "RemoveCustomDataEX")]
        public void RemoveCustomDataEX(string connectionString, CustomDataEX customdataEX, string userName)
        {
            ServerSide.RemoveCustomDataEX(connectionString, customdataEX, userName);
        }

        /// <summary>
        /// Adds a CustomDataEX to a Document
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="customdataEX"></param>
        /// <param name="docInfoID"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "AddCustomDataEXToDocument")]
        public void AddCustomDataEXToDocument(string connectionString, CustomDataEX customdataEX, int docInfoID, string userName)
        {
            ServerSide.AddCustomDataEXToDocument(connectionString, customdataEX, docInfoID, userName);
        }


        /// <summary>
        /// Gets all look up values from a column
        /// </summary>
        /// <param name="connectionstring"></param>
        /// <param name="customDataColumnID"></param>
        /// <returns></returns>
        [WebMethod(MessageName = "GetCustomDataLookupValues")]
        public List<String> GetCustomDataLookupValues(string connectionstring, int customDataColumnID)
        {
            return ServerSide.GetCustomDataLookupValues(connectionstring, customDataColumnID);
        }

        /// <summary>
        /// Gets all records for a certain  value for a key column
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="customDataColumnID"></param>
        /// <param name="keyValue"></param>
        /// <returns></returns>
        [WebMethod(MessageName = "GetCustomDataEXRecords")]
        public List<CustomDataEX> GetCustomDataEXRecords(string connectionString, int customDataColumnID, string keyValue)
        {
            return ServerSide.GetCustomDataEXRecords(connectionString, customDataColumnID, keyValue);
        }


        /// <summary>
        /// Gets a Document by the given DocInfoID
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="docInfoID"></param>
        /// <returns></returns>
        [WebMethod(MessageName = "GetDocumentByID")]
        public Document GetDocumentByID(string connectionString, int docInfoID)
        {
            return Singleton<ServerSide>.Instance().GetDocumentByID(connectionString, docInfoID);
        }

        /// <summary>
        /// Adds a new Document to the database
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="Document"></param>
        /// <returns></returns>
        [WebMethod(MessageName = "AddNewDocument")]
        public int AddNewDocument(string connectionString, Document document, string userName)
        {
            return Singleton<ServerSide>.Instance().AddNewDocument(connectionString, document, userName);
        }

        /// <summary>
        /// Deletes a Document from the database using a DocInfoID 
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="docinfoID"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "DeleteDocumentByID")]
        public void DeleteDocumentByID(string connectionString, int docinfoID, string userName)
        {
            Singleton<ServerSide>.Instance().DeleteDocumentByID(connectionString, docinfoID, userName);
        }


        /// <summary>
        /// Updates an existing Document
        /// </summary>
        /// <param name="connectonString"></param>
        /// <param name="document"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "UpdateDocument")]
        public void UpdateDocument(string connectonString, Document document, string userName)
        {
            Singleton<ServerSide>.Instance().UpdateDocument(connectonString, document, userName);
        }

        /// <summary>
        /// Adds a note to document 
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="note"></param>
        /// <param name="docInfoID"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "AddNoteToDocument")]
        public int AddNoteToDocument(string connectionString, Note note, int docInfoID, string userName)
        {
            return Singleton<ServerSide>.Instance().AddNoteToDocument(connectionString, note, docInfoID, userName);
        }

        /// <summary>
        /// Adds a note to work flow item 
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="note"></param>
        /// <param name="wfItemID"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "AddNoteToWFItem")]
        public int AddNoteToWFItem(string connectionString, Note note, int wfItemID, string userName)
        {
            return Singleton<ServerSide>.Instance().AddNoteToWFItem(connectionString, note, wfItemID, userName);
        }


        /// <summary>
        /// Removes an existing note 
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="note"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "RemoveNote")]
        public void RemoveNote(string connectionString, Note note, string userName)
        {
            Singleton<ServerSide>.Instance().RemoveNote(connectionString, note, userName);
        }


        /// <summary>
        /// Modifies an existing note 
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="note"></param>
        /// <param name="newNoteText"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "ModifyNote")]
        public void ModifyNote(string connectionString, Note note, string newNoteText, string userName)
        {
            Singleton<ServerSide>.Instance().ModifyNote(connectionString, note, newNoteText, userName);
        }

        /// <summary>
        /// Gets a Work Flow Item by the given WFItemID
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="wfitemID"></param>
        /// <returns></returns>
        [WebMethod(MessageName = "GetWFItemByID")]
        public WFItem GetWFItemByID(string connectionString, int wfitemID)
        {
            return Singleton<ServerSide>.Instance().GetWFItemByID(connectionString, wfitemID);
        }

        /// <summary>
        /// Adds a New Work Flow Item to the database
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="wfitem"></param>
        /// <param name="userName"></param>
        /// <returns></returns>
        [WebMethod(MessageName = "AddNewWFItem")]
        public int AddNewWFItem(string connectionString, WFItem wfitem, string userName)
        {
            return Singleton<ServerSide>.Instance().AddNewWFItem(connectionString, wfitem as IWFItem, userName);
        }



        /// <summary>
        /// Adds a work flow item to a work flow instance
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="wfitemInstanceID"></param>
        /// <param name="wfitemID"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "AddWFItemToWorkFlow")]
        public void AddWFItemToWorkFlow(string connectionString, Guid wfitemInstanceID, int wfitemID, string userName)
        {
            Singleton<ServerSide>.Instance().AddWFItemToWorkFlow(connectionString, wfitemInstanceID, wfitemID, userName);
        }


        /// <summary>
        /// Starts a Work Flow Item Instance
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="wfitemInstanceID"></param>
        /// <param name="wfitemID"></param>
        /// <param name="itemStatus"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "StartWFItemWorkFlow")]
        public void StartWFItemWorkFlow(string connectionString, Guid wfitemInstanceID, int wfitemID, WFItemStatus itemStatus, string userName)
        {
            Singleton<ServerSide>.Instance().StartWFItemWorkFlow(connectionString, wfitemInstanceID, wfitemID, itemStatus, userName);
        }


        /// <summary>
        /// Pauses a Work Flow Item Instance
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="wfitemInstanceID"></param>
        /// <param name="wfitemID"></param>
        /// <param name="itemStatus"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "StopWFItemWorkFlow")]
        public void StopWFItemWorkFlow(string connectionString, Guid wfitemInstanceID, int wfitemID, WFItemStatus itemStatus, string userName)
        {
            Singleton<ServerSide>.Instance().StopWFItemWorkFlow(connectionString, wfitemInstanceID, wfitemID, itemStatus, userName);
        }


        /// <summary>
        /// Adds a Document to a Work Flow Item (Multiple DocInfoIDs)
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="wfitemID"></param>
        /// <param name="docinfoIDs"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "AddDocumentsToWFItem")]
        public void AddDocumentsToWFItem(string connectionString, int wfitemID, List<int> docinfoIDs, string userName)
        {
            Singleton<ServerSide>.Instance().AddDocumentsToWFItem(connectionString, wfitemID, docinfoIDs, userName);
        }

        /// <summary>
        /// Adds a Document to a Work Flow Item (Single DocInfoID)
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="wfitemID"></param>
        /// <param name="docinfoID"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "AddDocumentToWFItem")]
        public void AddDocumentToWFItem(string connectionString, int wfitemID, int docinfoID, string userName)
        {
            Singleton<ServerSide>.Instance().AddDocumentToWFItem(connectionString, wfitemID, docinfoID, userName);
        }


        /// <summary>
        /// Adds a Document to a Work Flow Item (Single DocInfoID) using a 
        /// Work Flow Item Title (An easier object identifier)
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="wfitemTitle"></param>
        /// <param name="docinfoID"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "AddDocumentToWFItemTitle")]
        public void AddDocumentToWFItemTitle(string connectionString, string wfitemTitle, int docinfoID, string userName)
        {
            Singleton<ServerSide>.Instance().AddDocumentToWFItemTitle(connectionString, wfitemTitle, docinfoID, userName);
        }


        /// <summary>
        /// Adds a Missing Document to a Work Flow Item. A Missing Document is a document
        /// that has been deleted from the database so DocInfo is used to aid identification.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="wfitemID"></param>
        /// <param name="docInfo"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "AddMissingDocumentToWFItem")]
        public void AddMissingDocumentToWFItem(string connectionString, int wfitemID, Document docInfo, string userName)
        {
            Singleton<ServerSide>.Instance().AddMissingDocumentToWFItem(connectionString, wfitemID, docInfo, userName);
        }


        /// <summary>
        /// Removes a Missing Document (see AddMissingDocument) from a Work Flow Item
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="wfitemID"></param>
        /// <param name="docInfo"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "RemoveMissingDocumentFromWFItem")]
        public void RemoveMissingDocumentFromWFItem(string connectionString, int wfitemID, Document docInfo, string userName)
        {
            Singleton<ServerSide>.Instance().RemoveMissingDocumentFromWFItem(connectionString, wfitemID, docInfo, userName);
        }


        /// <summary>
        /// Changes the status of a Work Flow Item - able to set task % and set error, fail, quit and missing documents as well
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="wfitemInstanceID"></param>
        /// <param name="wfitemID"></param>
        /// <param name="itemStatus"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "ChangeWFItemStatus")]
        public void ChangeWFItemStatus(string connectionString, Guid wfitemInstanceID, int wfitemID, WFItemStatus itemStatus, string userName)
        {
            Singleton<ServerSide>.Instance().ChangeWFItemStatusWorkFlow(connectionString, wfitemInstanceID, wfitemID, itemStatus, userName);
        }


        /// <summary>
        /// Checks out a Work Flow Item for editing 
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="wfitemInstanceID"></param>
        /// <param name="wfitemID"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "CheckOutWFItem")]
        public void CheckOutWFItem(string connectionString, Guid wfitemInstanceID, int wfitemID, string userName)
        {
            Singleton<ServerSide>.Instance().CheckOutWFItemWorkFlow(connectionString, wfitemInstanceID, wfitemID, userName);
        }


        /// <summary>
        /// Checks in a Work Flow Item
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="wfitemInstanceID"></param>
        /// <param name="wfitemID"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "CheckInWFItem")]
        public void CheckInWFItem(string connectionString, Guid wfitemInstanceID, int wfitemID, string userName)
        {
            Singleton<ServerSide>.Instance().CheckInWFItemWorkFlow(connectionString, wfitemInstanceID, wfitemID, userName);
        }


        /// <summary>
        /// Update the Work Flow Item serverside
        /// </summary>
        /// <param name="connectonString"></param>
        /// <param name="wfitem"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "UpdateWFItem")]
        public void UpdateWFItem(string connectonString, WFItem wfitem, string userName)
        {
            Singleton<ServerSide>.Instance().UpdateWFItem(connectonString, wfitem, userName);
        }

        /// <summary>
        /// Removes a list of Documents from a Work Flow Item
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="wfitemID"></param>
        /// <param name="docinfoIDs"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "RemoveDocumentsFromWFItem")]
        public void RemoveDocumentsFromWFItem(string connectionString, int wfitemID, List<int> docinfoIDs, string userName)
        {
            Singleton<ServerSide>.Instance().RemoveDocumentsFromWFItem(connectionString, wfitemID, docinfoIDs, userName);
        }

        /// <summary>
        /// Removes a Document from a Work Flow Item
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="wfitemID"></param>
        /// <param name="docinfoID"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "RemoveDocumentFromWFItem")]
        public void RemoveDocumentFromWFItem(string connectionString, int wfitemID, int docinfoID, string userName)
        {
            Singleton<ServerSide>.Instance().RemoveDocumentFromWFItem(connectionString, wfitemID, docinfoID, userName);
        }


        /// <summary>
        /// Moves a document from one Work Flow Item to another based on the destinationWFItemID being greater than 0. If destinationWFItemID
        /// is 0 a new work flow item will be created
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="sourceWFItemID"></param>
        /// <param name="documentID"></param>
        /// <param name="destinationWFItemID"></param>
        /// <param name="destinationWFItemTitle"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "MoveDocumentToWFItem")]
        public bool MoveDocumentToWFItem(string connectionString, int sourceWFItemID, int documentID, int destinationWFItemID, string destinationWFItemTitle, string userName)
        {
            return Singleton<ServerSide>.Instance().MoveDocumentToWFItem(connectionString, sourceWFItemID, documentID, destinationWFItemID, destinationWFItemTitle, userName);
        }



        /// <summary>
        /// Sets the ownership of a Work Flow Item
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="wfitemID"></param>
        /// <param name="ownedBy"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "SetWFItemOwner")]
        public void SetWFItemOwner(string connectionString, int wfitemID, string ownedBy, string userName)
        {
            Singleton<ServerSide>.Instance().SetWFItemOwner(connectionString, wfitemID, ownedBy, userName);
        }


        /// <summary>
        /// Accepts the possible match document to be associated with a work flow item.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="wfitemID"></param>
        /// <param name="docinfoID"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "AcceptPossibleMatch")]
        public void AcceptPossibleMatch(string connectionString, int wfitemID, int docinfoID, string userName)
        {
            Singleton<ServerSide>.Instance().AcceptPossibleMatch(connectionString, wfitemID, docinfoID, userName);
        }


        /// <summary>
        /// Refuses To Add a possible Documents Match to a Work Flow Item
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="wfitemID"></param>
        /// <param name="docinfoID"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "DeclinePossibleMatch")]
        public void DeclinePossibleMatch(string connectionString, int wfitemID, int docinfoID, string userName)
        {
            Singleton<ServerSide>.Instance().DeclinePossibleMatch(connectionString, wfitemID, docinfoID, userName);
        }


        /// <summary>
        /// Gets the Matching Rules
        /// </summary>
        /// <param name="connnectionString"></param>
        /// <returns></returns>
        [WebMethod(MessageName = "GetMatchingRules")]
        public MatchingRules GetMatchingRules(string connnectionString)
        {
            return Singleton<ServerSide>.Instance().GetMatchingRules(connnectionString);
        }



        /// <summary>
        /// Gets a Work Flow Item Type by the given ID
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="wfitemTypeID"></param>
        /// <returns></returns>
        [WebMethod(MessageName = "GetWFItemTypeByID")]
        public WFItemType GetWFItemTypeByID(string connectionString, int wfitemTypeID)
        {
            return Singleton<ServerSide>.Instance().GetWFItemTypeByID(connectionString, wfitemTypeID);
        }


        /// <summary>
        /// Deletes a WFItemType
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="wfitemTypeID"></param>
        [WebMethod(MessageName = "DeleteWFItemTypeByID")]
        public void DeleteWFItemTypeByID(string connectionString, int wfitemTypeID)
        {
            Singleton<ServerSide>.Instance().DeleteWFItemTypeByID(connectionString, wfitemTypeID);
        }

        /// <summary>
        /// Adds a New Work flow Item Type
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="wfitemTypeToAdd"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "AddNewWFItemType")]
        public int AddNewWFItemType(string connectionString, WFItemType wfitemTypeToAdd, string userName)
        {
            return Singleton<ServerSide>.Instance().AddNewWFItemType(connectionString, wfitemTypeToAdd, userName);
        }


        /// <summary>
        /// Modifies an Existing WFItemType with the entries from wfitemTypeChanges aka WFItemType
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="wfitemTypeID"></param>
        /// <param name="wfitemTypeChanges"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "ModifyWFItemType")]
        public void ModifyWFItemType(string connectionString, int wfitemTypeID, WFItemType wfitemTypeChanges, string userName)
        {
            Singleton<ServerSide>.Instance().ModifyWFItemType(connectionString, wfitemTypeID, wfitemTypeChanges, userName);
        }

        /// <summary>
        /// Adds a WFItemType to the given WFItemGroup
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="wfitemTypeID"></param>
        /// <param name="groupID"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "AddWFItemTypeToGroup")]
        public void AddWFItemTypeToGroup(string connectionString, int wfitemTypeID, int groupID, string userName)
        {
            Singleton<ServerSide>.Instance().AddWFItemTypeToGroup(connectionString, wfitemTypeID, groupID, userName);
        }

        /// <summary>
        /// Removes a WFItemType from the give WFItemGroup
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="wfitemTypeID"></param>
        /// <param name="groupID"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "RemoveWFItemTypeFromGroup")]
        public void RemoveWFItemTypeFromGroup(string connectionString, int wfitemTypeID, int groupID, string userName)
        {
            Singleton<ServerSide>.Instance().RemoveWFItemTypeFromGroup(connectionString, wfitemTypeID, groupID, userName);
        }

        /// <summary>
        /// Adds a task template to a WFItemType
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="wfitemTypeID"></param>
        /// <param name="taskTemplateID"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "AddTaskTemplateToWFItemType")]
        public void AddTaskTemplateToWFItemType(string connectionString, int wfitemTypeID, int taskTemplateID, string userName)
        {
            Singleton<ServerSide>.Instance().AddTaskTemplateToWFItemType(connectionString, wfitemTypeID, taskTemplateID, userName);
        }

        /// <summary>
        /// Removes a task template from a WFItemType
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="wfitemTypeID"></param>
        /// <param name="taskTemplateID"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "RemoveTaskTemplateFromWFItemType")]
        public void RemoveTaskTemplateFromWFItemType(string connectionString, int wfitemTypeID, int taskTemplateID, string userName)
        {
            Singleton<ServerSide>.Instance().RemoveTaskTemplateFromWFItemType(connectionString, wfitemTypeID, taskTemplateID, userName);
        }

        /// <summary>
        /// Gets all the Work flow item Types
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        [WebMethod(MessageName = "GetAllWFItemTypes")]
        public List<WFItemType> GetAllWFItemTypes(string connectionString)
        {
            return Singleton<ServerSide>.Instance().GetAllWFItemTypes(connectionString);
        }



        /// <summary>
        /// Gets a Work Flow Item Group by the ID
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="wfitemGroupID"></param>
        /// <returns></returns>
        [WebMethod(MessageName = "GetWFItemGroupByID")]
        public WFItemGroup GetWFItemGroupByID(string connectionString, int wfitemGroupID)
        {
            return Singleton<ServerSide>.Instance().GetWFItemGroupByID(connectionString, wfitemGroupID);
        }

        /// <summary>
        /// Deletes a Work Flow Item Group
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="wfitemGroupID"></param>
        [WebMethod(MessageName = "DeleteWFItemGroupByID")]
        public void DeleteWFItemGroupByID(string connectionString, int wfitemGroupID)
        {
            Singleton<ServerSide>.Instance().DeleteWFItemGroupByID(connectionString, wfitemGroupID);
        }

        /// <summary>
        /// Modifies an existing Work flow item Group
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="wfitemGroupID"></param>
        /// <param name="wfitemGroupChanges"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "ModifyWFItemGroup")]
        public void ModifyWFItemGroup(string connectionString, int wfitemGroupID, WFItemGroup wfitemGroupChanges, string userName)
        {
            Singleton<ServerSide>.Instance().ModifyWFItemGroup(connectionString, wfitemGroupID, wfitemGroupChanges, userName);
        }

        /// <summary>
        /// Adds a New Work Flow Item Group
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="wfitemGroupToAdd"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "AddNewWFItemGroup")]
        public int AddNewWFItemGroup(string connectionString, WFItemGroup wfitemGroupToAdd, string userName)
        {
            return Singleton<ServerSide>.Instance().AddNewWFItemGroup(connectionString, wfitemGroupToAdd, userName);
        }

        /// <summary>
        /// Gets all the Work Flow Item Groups in the database
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        [WebMethod(MessageName = "GetAllWFItemGroups")]
        public List<WFItemGroup> GetAllWFItemGroups(string connectionString)
        {
            return Singleton<ServerSide>.Instance().GetAllWFItemGroups(connectionString);
        }
        #endregion

        #region Task Template Services


        /// <summary>
        /// Gets a Task Template from the database
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="taskTemplateID"></param>
        /// <returns></returns>
        [WebMethod(MessageName = "GetTaskTemplateByID")]
        public TaskTemplate GetTaskTemplateByID(string connectionString, int taskTemplateID)
        {
            return Singleton<ServerSide>.Instance().GetTaskTemplateByID(connectionString, taskTemplateID);
        }

        /// <summary>
        /// Deletes a task template from the database
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="taskTemplateID"></param>
        [WebMethod(MessageName = "DeleteTaskTemplateByID")]
        public void DeleteTaskTemplateByID(string connectionString, int taskTemplateID)
        {
            Singleton<ServerSide>.Instance().DeleteTaskTemplateByID(connectionString, taskTemplateID);
        }

        /// <summary>
        /// Adds a new Task Template to the database
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="taskTemplateToAdd"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "AddNewTaskTemplate")]
        public int AddNewTaskTemplate(string connectionString, TaskTemplate taskTemplateToAdd, string userName)
        {
            return Singleton<ServerSide>.Instance().AddNewTaskTemplate(connectionString, taskTemplateToAdd, userName);
        }

        /// <summary>
        /// Modifies an existing task template
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="taskTemplateID"></param>
        /// <param name="taskTemplateChanges"></param>
        /// <param name="userName"></param>
        [WebMethod(MessageName = "ModifyTaskTemplate")]
        public void ModifyTaskTemplate(string connectionString, int taskTemplateID, TaskTemplate taskTemplateChanges, string userName)
        {
            Singleton<ServerSide>.Instance().ModifyTaskTemplate(connectionString, taskTemplateID, taskTemplateChanges, userName);
        }

        /// <summary>
        /// Returns all the Task Templates in the database
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        [WebMethod(MessageName = "GetAllTaskTemplates")]
        public List<TaskTemplate> GetAllTaskTemplates(string connectionString)
        {
            return Singleton<ServerSide>.Instance().GetAllTaskTemplates(connectionString);
        }

        #endregion


        /// <summary>
        /// This method is for external integration
        /// this method will return all the custom data ex using the specific query column and query value
        /// </summary>
        /// <param name="queryColumn">Name of the column for key (WorkOrderNumber)</param>
        /// <param name="queryValue">value for the column (0000001)</param>
        /// <returns>CustomDataEx list</returns>
        [WebMethod(MessageName = "GetExternalCustomDataEX")]
        public List<CustomDataEX> GetExternalCustomDataEX(string queryColumn, string queryValue)
        {
            //no need for connection string!!
            return Singleton<ServerSide>.Instance().GetExternalCustomDataEx(queryColumn, queryValue);
        }

        /// <summary>
        /// This method is for external integration
        /// this method will return all the custom data ex using the
        /// sql query string specified
        /// </summary>
        /// <param name="sqlQueryString">string contianing the query execute</param>
        /// <returns>CustomDataEx list</returns>
        [WebMethod(MessageName = "GetExternalCustomDataEXUsingSQL")]
        public List<CustomDataEX> GetExternalCustomDataEXUsingSQL(string sqlQueryString)
        {
            //no need for connection string!!
            return Singleton<ServerSide>.Instance().GetExternalCustomDataEx(sqlQueryString);
        }
    }
}
