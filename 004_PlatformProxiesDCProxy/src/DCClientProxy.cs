/*
 * Provides the client-side implementation of IServerProxyCore by passing every interface call to
 * the object returned by Singleton<DCServerProxy>.Instance(). Arguments go over unchanged and in
 * the same order, and any result comes straight back. The class has no fields, so each call
 * fetches the instance again, and any state between calls lives in DCServerProxy rather than here.
 * The fixed properties describe a direct-connect, standard-server, client-side, non-duplex proxy
 * with no service URL. Nothing here checks arguments or catches exceptions, so null inputs and
 * failures reach the caller just as DCServerProxy produces them.
 */
using System;
using System.Collections.Generic;
using Platform.Core.Proxies;
using Platform.Core;
using Platform.Core.Objects;
using Platform.Core.Authentication;
using Platform.Core.Plugins;
using System.Security.Permissions;

namespace Platform.Proxies.DCProxy
{
    /// <summary>
    /// The attribute tags this type as PluginType.Client, which agrees with IsServerSide returning
    /// false further down.
    /// </summary>
    [PluginAttribute(PluginType.Client)]
    public class DCClientProxy : IServerProxyCore
    {
        /// <summary>
        /// The proxy needs no address because every call is made directly on the DCServerProxy
        /// instance.
        /// </summary>
        public string ServiceURL
        {
            // Always returns string.Empty, whatever was assigned before.
            get
            {
                return string.Empty;
            }
            // The assigned value is dropped and no field holds it. Setting any address and then
            // reading the property still gives string.Empty.
            set
            {
                //Not needed for DCProxy
            }
        }

        /// <summary>
        /// Fixed at DirectConnect, which matches the empty ServiceURL. Every member reaches
        /// DCServerProxy as an ordinary method call, not through a service endpoint.
        /// </summary>
        public ServerCommunicationType CommunicationType
        {
            get
            {
                return ServerCommunicationType.DirectConnect;
            }
        }

        /// <summary>
        /// Always reports StandardServer. Nothing in this class varies by server type, so the value
        /// stays constant.
        /// </summary>
        public ServerType TypeOfServer
        {
            get
            {
                return ServerType.StandardServer;
            }
        }

        /// <summary>
        /// Always false, so callers that branch on this flag treat the instance as the client side.
        /// </summary>
        public bool IsServerSide
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Always false. Every member here is a plain call that returns once DCServerProxy does,
        /// with no callbacks or events exposed.
        /// </summary>
        public bool IsDuplexCapable
        {
            get
            {
                return false;
            }
        }

        #region IServerProxyCore Members

        /// <summary>
        /// Returns whatever text DCServerProxy.About produces, unchanged.
        /// </summary>
        public string About()
        {
            return Singleton<DCServerProxy>.Instance().About();
        }

        /// <summary>
        /// The connection string is not parsed or checked here. An empty or malformed value reaches
        /// DCServerProxy as given, and the DBInfo it returns comes back unchanged.
        /// </summary>
        public Platform.Core.Objects.DBInfo GetDatabaseInformation(string connectionString)
        {
            return Singleton<DCServerProxy>.Instance().GetDatabaseInformation(connectionString);
        }

        /// <summary>
        /// Returns nothing, so the only way a failure can show up is an exception thrown by
        /// DCServerProxy.
        /// </summary>
        public void SetDatabaseProperties(string connectionString, string DatabaseName, string ItemsFullPath)
        {
            Singleton<DCServerProxy>.Instance().SetDatabaseProperties(connectionString, DatabaseName, ItemsFullPath);
        }

        /// <summary>
        /// Looks the file up by name and returns the byte array from DCServerProxy unchanged. What
        /// an unknown name yields, null, empty or an exception, is decided there.
        /// </summary>
        public byte[] GetFileByName(string connectionString, string FileName)
        {
            return Singleton<DCServerProxy>.Instance().GetFileByName(connectionString, FileName);
        }

        /// <summary>
        /// Same as GetFileByName but keyed by the integer file ID. The bytes are passed back
        /// without copying.
        /// </summary>
        public byte[] GetFileByID(string connectionString, int FileInfoID)
        {
            return Singleton<DCServerProxy>.Instance().GetFileByID(connectionString, FileInfoID);
        }

        /// <summary>
        /// All seven arguments are forwarded in their declared order. Several are strings, so
        /// swapping relativeStoragePath and itemsStoragePath in the call below would still compile
        /// but would send the paths to the wrong parameters.
        /// </summary>
        public void AddFileToDocument(string connectionString, FileInformation fileInfo, int docInfoID,
                                                   bool storeInDatabase, string relativeStoragePath, string itemsStoragePath, 
                                                   string userName)
        {
            Singleton<DCServerProxy>.Instance().AddFileToDocument(connectionString, fileInfo, docInfoID, storeInDatabase, relativeStoragePath, 
                                                                  itemsStoragePath, userName);
        }

        /// <summary>
        /// Needs both the file ID and the document ID. Both integers go to DCServerProxy unchanged,
        /// with no range or zero check here.
        /// </summary>
        public void RemoveFileFromDocument(string connectionString, int fileInfoID, int docInfoID, string userName)
        {
            Singleton<DCServerProxy>.Instance().RemoveFileFromDocument(connectionString, fileInfoID, docInfoID, userName);
        }

        /// <summary>
        /// Takes a whole FileInformation object rather than an ID. The same object reference is
        /// handed on.
        /// </summary>
        public void RemoveFile(string connectionString, FileInformation fileInformation, string userName)
        {
            Singleton<DCServerProxy>.Instance().RemoveFile(connectionString, fileInformation, userName);
        }

        /// <summary>
        /// The name, value and QueryLikeness operand pass straight through. The QueryResult comes
        /// back from DCServerProxy as is.
        /// </summary>
        public QueryResult QueryForDocumentsByCustomData(string connectionString, string Name, string Value, QueryLikeness Operand)
        {
            return Singleton<DCServerProxy>.Instance().QueryForDocumentsByCustomData(connectionString, Name, Value, Operand);
        }

        /// <summary>
        /// Same arguments as QueryForDocumentsByCustomData, but it calls the DCServerProxy method
        /// that queries WF items by their documents' custom data.
        /// </summary>
        public QueryResult QueryForWFItemsByDocumentCustomData(string connectionString, string Name, string Value, QueryLikeness Operand)
        {
            return Singleton<DCServerProxy>.Instance().QueryForWFItemsByDocumentCustomData(connectionString, Name, Value, Operand);
        }

        /// <summary>
        /// The EX variants select the custom data column by integer columnID instead of by name and
        /// take no operand. Only the value and column reach DCServerProxy.
        /// </summary>
        public QueryResult QueryForDocumentsByCustomDataEX(string connectionString, string Value, int columnID)
        {
            return Singleton<DCServerProxy>.Instance().QueryForDocumentsByCustomDataEX(connectionString, Value, columnID);
        }

        /// <summary>
        /// Same shape as QueryForDocumentsByCustomDataEX but forwards to the WF item query.
        /// </summary>
        public QueryResult QueryForWFItemsByDocumentCustomDataEX(string connectionString, string Value, int columnID)
        {
            return Singleton<DCServerProxy>.Instance().QueryForWFItemsByDocumentCustomDataEX(connectionString, Value, columnID);
        }

        /// <summary>
        /// Takes the same name/value/operand triple as the document and WF item queries and
        /// forwards it to the QueryAll method of DCServerProxy.
        /// </summary>
        public QueryResult QueryAllByCustomData(string connectionString, string name, string value, QueryLikeness operand)
        {
            return Singleton<DCServerProxy>.Instance().QueryAllByCustomData(connectionString, name, value, operand);
        }

        /// <summary>
        /// Column-ID form of QueryAllByCustomData, with only the value and column forwarded.
        /// </summary>
        public QueryResult QueryAllByCustomDataEX(string connectionString, string value, int columnID)
        {
            return Singleton<DCServerProxy>.Instance().QueryAllByCustomDataEX(connectionString, value, columnID);
        }

        /// <summary>
        /// The range variants pass a lower and an upper value as two strings. They are not compared
        /// or ordered here, so a reversed pair reaches DCServerProxy as given.
        /// </summary>
        public QueryResult QueryAllByCustomDataEXRange(string connectionString, string valueFrom, string valueTo, int columnID)
        {
            return Singleton<DCServerProxy>.Instance().QueryAllByCustomDataEXRange(connectionString, valueFrom, valueTo, columnID);
        }

        /// <summary>
        /// Document-only range query with the same from/to/column arguments as
        /// QueryAllByCustomDataEXRange.
        /// </summary>
        public QueryResult QueryForDocumentsByCustomDataEXRange(string connectionString, string ValueFrom, string ValueTo, int columnID)
        {
            return Singleton<DCServerProxy>.Instance().QueryForDocumentsByCustomDataEXRange(connectionString, ValueFrom, ValueTo, columnID);
        }

        /// <summary>
        /// Although its name lacks EX, this method takes a columnID like the EX range methods and
        /// forwards to the DCServerProxy method of the same name.
        /// </summary>
        public QueryResult QueryForWFItemsByDocumentCustomDataRange(string connectionString, string ValueFrom, string ValueTo, int columnID)
        {
            return Singleton<DCServerProxy>.Instance().QueryForWFItemsByDocumentCustomDataRange(connectionString, ValueFrom, ValueTo, columnID);
        }

        /// <summary>
        /// The filter object and the user name go over together. Which criteria the filter applies
        /// is decided by DCServerProxy and WFItemQueryFilter, not here.
        /// </summary>
        public QueryResult QueryWFItemsUsingFilter(string connectionString, WFItemQueryFilter filter, string userName)
        {
            return Singleton<DCServerProxy>.Instance().QueryWFItemsUsingFilter(connectionString, filter, userName);
        }

        /// <summary>
        /// The user name and password strings go to DCServerProxy exactly as received. This layer
        /// neither transforms nor keeps them, and it returns the User it gets back.
        /// </summary>
        public User LogonUser(string Username, string Password)
        {
            return Singleton<DCServerProxy>.Instance().LogonUser(Username, Password);
        }

        /// <summary>
        /// Same as LogonUser, with an extra Guid forwarded as the third argument.
        /// </summary>
        public User LogonUserGuid(string Username, string Password, Guid UserGuid)
        {
            return Singleton<DCServerProxy>.Instance().LogonUserGuid(Username, Password, UserGuid);
        }

        /// <summary>
        /// Returns the bool from DCServerProxy unchanged. This class keeps no session record to
        /// clear on logout.
        /// </summary>
        public bool LogOut(string Username)
        {
            return Singleton<DCServerProxy>.Instance().LogOut(Username);
        }

        /// <summary>
        /// The old and new passwords are forwarded in that order. Swapping them at the call site
        /// would compile, because both are strings.
        /// </summary>
        public bool ChangePassword(string Username, string OldPassword, string NewPassword)
        {
            return Singleton<DCServerProxy>.Instance().ChangePassword(Username, OldPassword, NewPassword);
        }

        /// <summary>
        /// Only the user name is sent. The bool result is the one DCServerProxy reports.
        /// </summary>
        public bool LockUserAccount(string Username)
        {
            return Singleton<DCServerProxy>.Instance().LockUserAccount(Username);
        }

        /// <summary>
        /// Adds new item naming data to the database
        /// </summary>
        /// <param name="connectionString">Connection string information for database to accept information</param>
        public int AddNewItemNamingInfo(string connectionString, string ItemNamingName, string ItemNamingString)
        {
            // The int that DCServerProxy returns is handed back unchanged. No validation of the
            // name or naming string happens at this layer.
            return Singleton<DCServerProxy>.Instance().AddNewItemNamingInfo(connectionString, ItemNamingName, ItemNamingString);
        }

        /// <summary>
        /// Modifies the specified item naming string in the database
        /// </summary>
        /// <param name="connectionString">Connection string information for database to accept information</param>
        /// <param name="ItemNamingID">Specified item naming ID</param>
        public void ModifyItemNamingInfo(string connectionString, int ItemNamingID, string ItemNamingName, string ItemNamingString)
        {
            // The ID, name and naming string are forwarded together, so callers supply the
            // complete new name and string.
            Singleton<DCServerProxy>.Instance().ModifyItemNamingInfo(connectionString, ItemNamingID, ItemNamingName, ItemNamingString);
        }

        /// <summary>
        /// The caller's List&lt;int&gt; is passed on as the same object, not copied. An empty or
        /// null list is not handled here.
        /// </summary>
        public void ApplyItemNamingInfoToDocuments(string connectionString, int ItemNamingID, List<int> DocumentIDs)
        {
            Singleton<DCServerProxy>.Instance().ApplyItemNamingInfoToDocuments(connectionString, ItemNamingID, DocumentIDs);
        }

        /// <summary>
        /// Creates a new custom data column to be added to a database
        /// </summary>
        /// <param name="connectionString">Database connection string</param>
        /// <param name="customDataExColumn">Custom Data Work Flow Object</param>
        /// <returns>ID of newly created custom data in the database</returns>
        public int CreateCustomDataColumn(string connectionString, CustomDataEXInfo customDataExColumn)
        {
            // The CustomDataEXInfo object goes over as is, and the integer result comes straight
            // back.
            return Singleton<DCServerProxy>.Instance().CreateCustomDataColumn(connectionString, customDataExColumn);
        }

        /// <summary>
        /// Modifies the custom dataex column
        /// </summary>
        /// <param name="connectionString">Database connection string</param>
        public void ModifyCustomDataEX(string connectionString, string originalValue, CustomDataEX newCustomDataEX, string userName)
        {
            // Both the original value and the new CustomDataEX are forwarded, so DCServerProxy
            // receives both the old value and the replacement.
            Singleton<DCServerProxy>.Instance().ModifyCustomDataEX(connectionString, originalValue, newCustomDataEX, userName);
        }

        /// <summary>
        /// Removes the custom data EX from the database
        /// </summary>
        /// <param name="connectionString">Database connection information</param>
        /// <param name="customdataEX">Custom Data work flow item to remove from database</param>
        public void RemoveCustomDataEX(string connectionString, CustomDataEX customdataEX, string userName)
        {
            // Forwards the CustomDataEX object together with the acting user name.
            Singleton<DCServerProxy>.Instance().RemoveCustomDataEX(connectionString, customdataEX, userName); 
        }

        /// <summary>
        /// This method will associate the already created CustomDataEX to a document
        /// </summary>
        /// <param name="connectionString">Database connection string</param>
        /// <param name="customdataEX">Custom Data to associate with document</param>
        /// <param name="docInfoID">DocumentInformationID for which to associate custom data</param>
        public void AddCustomDataEXToDocument(string connectionString, CustomDataEX customdataEX, int docInfoID, string userName)
        {
            // Takes the CustomDataEX object and the target document ID, and passes both on with
            // the user name.
            Singleton<DCServerProxy>.Instance().AddCustomDataEXToDocument(connectionString, customdataEX, docInfoID, userName); 
        }

        /// <summary>
        /// Returns all the CustomDataEX key values for the specific custom data column ID
        /// </summary>
        /// <param name="connectionstring">Database connection string</param>
        /// <param name="customDataColumnID">Column ID of the CustomDataEX table to get the key values for</param>
        /// <returns>List of string items that represents the key values for the CustomDataEX column</returns>
        public List<string> GetCustomDataLookupValues(string connectionstring, int customDataColumnID)
        {
            // The parameter is spelled connectionstring here but is forwarded in the same position
            // as the connection string in the other methods.
            return Singleton<DCServerProxy>.Instance().GetCustomDataLookupValues(connectionstring, customDataColumnID);
        }

        /// <summary>
        /// Returns the CustomDataEX records that is associated with the passing [keyValue] parameter
        /// </summary>
        /// <param name="connectionString">Database connection string</param>
        public List<CustomDataEX> GetCustomDataEXRecords(string connectionString, int customDataColumnID, string keyValue)
        {
            // The column ID and key value are forwarded as a pair. The returned list comes back
            // without filtering or copying.
            return Singleton<DCServerProxy>.Instance().GetCustomDataEXRecords(connectionString, customDataColumnID, keyValue); 
        }

        /// <summary>
        /// Returns the Document object DCServerProxy produces for the given ID, with no caching at
        /// this level.
        /// </summary>
        public Document GetDocumentByID(string connectionString, int docInfoID)
        {
            return Singleton<DCServerProxy>.Instance().GetDocumentByID(connectionString, docInfoID);
        }

        /// <summary>
        /// The int that DCServerProxy returns for the new document comes back unchanged.
        /// </summary>
        public int AddNewDocument(string connectionString, Document document, string userName)
        {
            return Singleton<DCServerProxy>.Instance().AddNewDocument(connectionString, document, userName);
        }

        /// <summary>
        /// Deletion is keyed by ID only. The user name is forwarded along with it.
        /// </summary>
        public void DeleteDocumentByID(string connectionString, int docinfoID, string userName)
        {
            Singleton<DCServerProxy>.Instance().DeleteDocumentByID(connectionString, docinfoID, userName);
        }

        /// <summary>
        /// The whole Document object is passed, so the update sent to DCServerProxy reflects every
        /// field the caller set on it.
        /// </summary>
        public void UpdateDocument(string connectonString, Document document, string userName)
        {
            Singleton<DCServerProxy>.Instance().UpdateDocument(connectonString, document, userName);
        }

        /// <summary>
        /// Notes attach to documents here and to WF items in AddNoteToWFItem. Both forward the same
        /// Note object and return DCServerProxy's int.
        /// </summary>
        public int AddNoteToDocument(string connectionString, Note note, int docInfoID, string userName)
        {
            return Singleton<DCServerProxy>.Instance().AddNoteToDocument(connectionString, note, docInfoID, userName);
        }

        public int AddNoteToWFItem(string connectionString, Note note, int wfItemID, string userName)
        {
            return Singleton<DCServerProxy>.Instance().AddNoteToWFItem(connectionString, note, wfItemID, userName);
        }

        /// <summary>
        /// Removal takes the Note object rather than an ID.
        /// </summary>
        public void RemoveNote(string connectionString, Note note, string userName)
        {
            Singleton<DCServerProxy>.Instance().RemoveNote(connectionString, note, userName);
        }

        /// <summary>
        /// The fourth argument is named name here but occupies the position the other methods use
        /// for the acting user name. It is forwarded as is.
        /// </summary>
        public void ModifyNote(string connectionString, Note note, string newNoteText, string name)
        {
            Singleton<DCServerProxy>.Instance().ModifyNote(connectionString, note, newNoteText, name); 
        }

        /// <summary>
        /// Fetches by integer WF item ID and returns the object unchanged.
        /// </summary>
        public WFItem GetWFItemByID(string connectionString, int wfitemID)
        {
            return Singleton<DCServerProxy>.Instance().GetWFItemByID(connectionString, wfitemID);
        }   

        /// <summary>
        /// The int result from DCServerProxy is returned as received.
        /// </summary>
        public int AddNewWFItem(string connectionString, WFItem wfitem, string userName)
        {
            return Singleton<DCServerProxy>.Instance().AddNewWFItem(connectionString, wfitem, userName);
        }

        /// <summary>
        /// The workflow methods take both a Guid instance ID and an integer WF item ID. This layer
        /// does not check that the two belong together.
        /// </summary>
        public void AddWFItemToWorkFlow(string connectionString, Guid wfitemInstanceID, int wfitemID, string userName)
        {
            Singleton<DCServerProxy>.Instance().AddWFItemToWorkFlow(connectionString, wfitemInstanceID, wfitemID, userName);
        }

        /// <summary>
        /// The status argument is forwarded alongside both identifiers. Start and stop differ only
        /// in which DCServerProxy method they call.
        /// </summary>
        public void StartWFItemWorkFlow(string connectionString, Guid wfitemInstanceID, int wfitemID, WFItemStatus itemStatus, string userName)
        {
            Singleton<DCServerProxy>.Instance().StartWFItemWorkFlow(connectionString, wfitemInstanceID, wfitemID, itemStatus, userName);
        }

        /// <summary>
        /// Mirrors StartWFItemWorkFlow with the same five arguments.
        /// </summary>
        public void StopWFItemWorkFlow(string connectionString, Guid wfitemInstanceID, int wfitemID, WFItemStatus itemStatus, string userName)
        {
            Singleton<DCServerProxy>.Instance().StopWFItemWorkFlow(connectionString, wfitemInstanceID, wfitemID, itemStatus, userName);
        }

        /// <summary>
        /// List form of AddDocumentToWFItem. The list object is handed on uncopied.
        /// </summary>
        public void AddDocumentsToWFItem(string connectionString, int wfitemID, List<int> docinfoIDs, string userName)
        {
            Singleton<DCServerProxy>.Instance().AddDocumentsToWFItem(connectionString, wfitemID, docinfoIDs, userName);
        }

        public void AddDocumentToWFItem(string connectionString, int wfitemID, int docinfoID, string userName)
        {
            Singleton<DCServerProxy>.Instance().AddDocumentToWFItem(connectionString, wfitemID, docinfoID, userName);
        }

        /// <summary>
        /// Identifies the WF item by title instead of ID. How a title is matched is left to
        /// DCServerProxy.
        /// </summary>
        public void AddDocumentToWFItemTitle(string connectionString, string wfitemTitle, int docinfoID, string userName)
        {
            Singleton<DCServerProxy>.Instance().AddDocumentToWFItemTitle(connectionString, wfitemTitle, docinfoID, userName);
        }

        /// <summary>
        /// Passes a full Document rather than a document ID, unlike AddDocumentToWFItem.
        /// </summary>
        public void AddMissingDocumentToWFItem(string connectionString, int wfitemID, Document docInfo, string userName)
        {
            Singleton<DCServerProxy>.Instance().AddMissingDocumentToWFItem(connectionString, wfitemID, docInfo, userName);        
        }

        /// <summary>
        /// Removes a missing document from a WFItem
        /// </summary>
        /// <param name="connectionString">Database connection string</param>
        /// <param name="wfitemID">WFItem ID of where the missing document was</param>
        /// <param name="docInfo">Document Information that is "missing" from the WFItem</param>
        public void RemoveMissingDocumentFromWFItem(string connectionString, int wfitemID, Document docInfo, string userName)
        {
            Singleton<DCServerProxy>.Instance().RemoveMissingDocumentFromWFItem(connectionString, wfitemID, docInfo, userName);        
        }

        /// <summary>
        /// Same identifier pair as the workflow start and stop methods, plus the new status.
        /// </summary>
        public void ChangeWFItemStatus(string connectionString, Guid wfitemInstanceID, int wfitemID, WFItemStatus itemStatus, string userName)
        {
            Singleton<DCServerProxy>.Instance().ChangeWFItemStatus(connectionString, wfitemInstanceID, wfitemID, itemStatus, userName);        
        }

        /// <summary>
        /// Check-out and check-in forward identical argument lists and differ only in the
        /// DCServerProxy method called.
        /// </summary>
        public void CheckOutWFItem(string connectionString, Guid wfitemInstanceID, int wfitemID, string userName)
        {
            Singleton<DCServerProxy>.Instance().CheckOutWFItem(connectionString, wfitemInstanceID, wfitemID, userName);            
        }

        public void CheckInWFItem(string connectionString, Guid wfitemInstanceID, int wfitemID, string userName)
        {
            Singleton<DCServerProxy>.Instance().CheckInWFItem(connectionString, wfitemInstanceID, wfitemID, userName);            
        }

        /// <summary>
        /// The parameter is spelled connectonString but is forwarded as the connection string, like
        /// in UpdateDocument.
        /// </summary>
        public void UpdateWFItem(string connectonString, WFItem wfitem, string userName)
        {
            Singleton<DCServerProxy>.Instance().UpdateWFItem(connectonString, wfitem, userName);            
        }

        /// <summary>
        /// List form of RemoveDocumentFromWFItem, with the list passed uncopied.
        /// </summary>
        public void RemoveDocumentsFromWFItem(string connectionString, int wfitemID, List<int> docinfoIDs, string userName)
        {
            Singleton<DCServerProxy>.Instance().RemoveDocumentsFromWFItem(connectionString, wfitemID, docinfoIDs, userName);            
        }

        public void RemoveDocumentFromWFItem(string connectionString, int wfitemID, int docinfoID, string userName)
        {
            Singleton<DCServerProxy>.Instance().RemoveDocumentFromWFItem(connectionString, wfitemID, docinfoID, userName);            
        }

        /// <summary>
        /// Forwards both a destination ID and a destination title. The bool that DCServerProxy
        /// returns comes back unchanged.
        /// </summary>
        public bool MoveDocumentToWFItem(string connectionString, int sourceWFItemID, int documentID, int destinationWFItemID, string destinationWFItemTitle, string userName)
        {
            return Singleton<DCServerProxy>.Instance().MoveDocumentToWFItem(connectionString, sourceWFItemID, documentID, destinationWFItemID, destinationWFItemTitle, userName); 
        }

        /// <summary>
        /// The owner name and the acting user name are separate strings, forwarded in that order.
        /// </summary>
        public void SetWFItemOwner(string connectionString, int wfitemID, string ownedBy, string userName)
        {
            Singleton<DCServerProxy>.Instance().SetWFItemOwner(connectionString, wfitemID, ownedBy, userName);            
        }

        /// <summary>
        /// Accept and decline take the same WF item and document IDs and differ only in the
        /// DCServerProxy method called.
        /// </summary>
        public void AcceptPossibleMatch(string connectionString, int wfitemID, int docinfoID, string userName)
        {
            Singleton<DCServerProxy>.Instance().AcceptPossibleMatch(connectionString, wfitemID, docinfoID, userName);            
        }

        public void DeclinePossibleMatch(string connectionString, int wfitemID, int docinfoID, string userName)
        {
            Singleton<DCServerProxy>.Instance().DeclinePossibleMatch(connectionString, wfitemID, docinfoID, userName);            
        }

        /// <summary>
        /// Needs only the connection string. The MatchingRules object comes back as produced.
        /// </summary>
        public MatchingRules GetMatchingRules(string connnectionString)
        {
            return Singleton<DCServerProxy>.Instance().GetMatchingRules(connnectionString);
        }

        public WFItemType GetWFItemTypeByID(string connectionString, int wfitemTypeID)
        {
            return Singleton<DCServerProxy>.Instance().GetWFItemTypeByID(connectionString, wfitemTypeID);            
        }

        /// <summary>
        /// Unlike AddNewWFItemType and ModifyWFItemType, deletion forwards no user name. The same
        /// holds for the group and task template deletes below.
        /// </summary>
        public void DeleteWFItemTypeByID(string connectionString, int wfitemTypeID)
        {
            Singleton<DCServerProxy>.Instance().DeleteWFItemTypeByID(connectionString, wfitemTypeID);            
        }

        public int AddNewWFItemType(string connectionString, WFItemType wfitemTypeToAdd, string userName)
        {
            return Singleton<DCServerProxy>.Instance().AddNewWFItemType(connectionString, wfitemTypeToAdd, userName);
        }

        /// <summary>
        /// Passes the type ID and the changes object separately, so both go to DCServerProxy as
        /// given.
        /// </summary>
        public void ModifyWFItemType(string connectionString, int wfitemTypeID, WFItemType wfitemTypeChanges, string userName)
        {
            Singleton<DCServerProxy>.Instance().ModifyWFItemType(connectionString, wfitemTypeID, wfitemTypeChanges, userName);            
        }

        /// <summary>
        /// Group membership changes forward the type ID and group ID with the user name. The add
        /// and remove calls are symmetrical.
        /// </summary>
        public void AddWFItemTypeToGroup(string connectionString, int wfitemTypeID, int groupID, string userName)
        {
            Singleton<DCServerProxy>.Instance().AddWFItemTypeToGroup(connectionString, wfitemTypeID, groupID, userName);            
        }

        public void RemoveWFItemTypeFromGroup(string connectionString, int wfitemTypeID, int groupID, string userName)
        {
            Singleton<DCServerProxy>.Instance().RemoveWFItemTypeFromGroup(connectionString, wfitemTypeID, groupID, userName);            
        }

        /// <summary>
        /// Links a task template to a WF item type by their two integer IDs.
        /// RemoveTaskTemplateFromWFItemType takes the same arguments.
        /// </summary>
        public void AddTaskTemplateToWFItemType(string connectionString, int wfitemTypeID, int taskTemplateID, string userName)
        {
            Singleton<DCServerProxy>.Instance().AddTaskTemplateToWFItemType(connectionString, wfitemTypeID, taskTemplateID, userName);            
        }

        public void RemoveTaskTemplateFromWFItemType(string connectionString, int wfitemTypeID, int taskTemplateID, string userName)
        {
            Singleton<DCServerProxy>.Instance().RemoveTaskTemplateFromWFItemType(connectionString, wfitemTypeID, taskTemplateID, userName);            
        }

        /// <summary>
        /// Returns the list from DCServerProxy without copying or sorting.
        /// </summary>
        public List<WFItemType> GetAllWFItemTypes(string connectionString)
        {
            return Singleton<DCServerProxy>.Instance().GetAllWFItemTypes(connectionString);
        }

        public WFItemGroup GetWFItemGroupByID(string connectionString, int wfitemGroupID)
        {
            return Singleton<DCServerProxy>.Instance().GetWFItemGroupByID(connectionString, wfitemGroupID);
        }

        public void DeleteWFItemGroupByID(string connectionString, int wfitemGroupID)
        {
            Singleton<DCServerProxy>.Instance().DeleteWFItemGroupByID(connectionString, wfitemGroupID);
        }

        /// <summary>
        /// Same ID-plus-changes pattern as ModifyWFItemType.
        /// </summary>
        public void ModifyWFItemGroup(string connectionString, int wfitemGroupID, WFItemGroup wfitemGroupChanges, string userName)
        {
            Singleton<DCServerProxy>.Instance().ModifyWFItemGroup(connectionString, wfitemGroupID, wfitemGroupChanges, userName);
        }

        public int AddNewWFItemGroup(string connectionString, WFItemGroup wfitemGroupToAdd, string userName)
        {
            return Singleton<DCServerProxy>.Instance().AddNewWFItemGroup(connectionString, wfitemGroupToAdd, userName);
        }

        public List<WFItemGroup> GetAllWFItemGroups(string connectionString)
        {
            return Singleton<DCServerProxy>.Instance().GetAllWFItemGroups(connectionString);
        }

        public TaskTemplate GetTaskTemplateByID(string connectionString, int taskTemplateID)
        {
            return Singleton<DCServerProxy>.Instance().GetTaskTemplateByID(connectionString, taskTemplateID);
        }

        public void DeleteTaskTemplateByID(string connectionString, int taskTemplateID)
        {
            Singleton<DCServerProxy>.Instance().DeleteTaskTemplateByID(connectionString, taskTemplateID);
        }

        /// <summary>
        /// Returns DCServerProxy's int for the added template unchanged.
        /// </summary>
        public int AddNewTaskTemplate(string connectionString, TaskTemplate taskTemplateToAdd, string userName)
        {
            return Singleton<DCServerProxy>.Instance().AddNewTaskTemplate(connectionString, taskTemplateToAdd, userName);
        }

        public void ModifyTaskTemplate(string connectionString, int taskTemplateID, TaskTemplate taskTemplateChanges, string userName)
        {
            Singleton<DCServerProxy>.Instance().ModifyTaskTemplate(connectionString, taskTemplateID, taskTemplateChanges, userName);            
        }

        public List<TaskTemplate> GetAllTaskTemplates(string connectionString)
        {
            return Singleton<DCServerProxy>.Instance().GetAllTaskTemplates(connectionString);
        }

        /// <summary>
        /// Gets all the related CustomDataEX records from an external database
        /// </summary>
        /// <param name="queryColumn">Column to use to query out of the Custom Data table</param>
        /// <param name="queryValue">Value to query when querying the external database</param>
        /// <returns>List of CustomDataEX items</returns>
        public List<CustomDataEX> GetExternalCustomDataEX(string queryColumn, string queryValue)
        {
            // Unlike every other data method here, this one takes no connection string. Any
            // database details come from DCServerProxy, not from the caller.
            return Singleton<DCServerProxy>.Instance().GetExternalCustomDataEX(queryColumn, queryValue);
        }

        public List<CustomDataEX> GetExternalCustomDataEXUsingSQL(string sqlQueryString)
        {
            // The query text is forwarded exactly as received. Nothing here builds, alters or
            // inspects it, and the resulting list comes back unchanged.
            return Singleton<DCServerProxy>.Instance().GetExternalCustomDataEXUsingSQL(sqlQueryString);
        }

        #endregion
    }
}
