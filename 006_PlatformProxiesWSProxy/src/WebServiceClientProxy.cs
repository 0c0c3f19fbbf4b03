/*
 * Turns the server's web methods into ordinary typed calls. Each method packs its arguments into
 * an object array in parameter order and passes it, with its own name, to the inherited
 * SoapHttpClientProtocol.Invoke. Invoke finds that method's SoapDocumentMethod settings by the
 * name, posts the request to Url and returns the response values as an array. Methods with a
 * result cast element 0 of that array, and void ones ignore it. The only state the calls share is
 * the inherited Url, reached through ServiceURL, which has to be set before the first call; the
 * connection string and user name travel with each call.
 */
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using Platform.Core.Objects;
using Platform.Core.Authentication;
using Platform.Core.Plugins;
using Platform.Core.Proxies;

namespace Platform.Proxies.WSProxy
{
    /// <summary>
    /// The client's connection to the web service (WebServiceProxy.asmx): each call goes as SOAP to the
    /// web method of the same name at ServiceURL, which ClientSide sets from appSettings WebServiceUrl.
    /// </summary>
    [PluginAttribute(PluginType.Client)]
    [WebServiceBinding(Name = "WebServiceProxySoap", Namespace = NS)]
    public class WebServiceClientProxy : SoapHttpClientProtocol, IServerProxyCore
    {
        /// <summary>
        /// Each attribute below builds its SOAPAction from this value plus a slash plus the method
        /// name, and also uses it as the namespace of the request and response elements, so
        /// changing it changes every request.
        /// </summary>
        private const string NS = "http://www.neutron-vendor.example/Neutron/NService";

        #region IServerCore Members

        /// <summary>
        /// Fixed answers: callers that pick a proxy by communication type or server type get
        /// WebService and StandardServer from every instance.
        /// </summary>
        public ServerCommunicationType CommunicationType
        {
            get { return ServerCommunicationType.WebService; }
        }

        public Platform.Core.Proxies.ServerType TypeOfServer
        {
            get { return Platform.Core.Proxies.ServerType.StandardServer; }
        }

        /// <summary>
        /// Maps onto the inherited Url that Invoke posts to; no other field holds the address, so
        /// the getter returns whatever was last set here or on Url directly.
        /// </summary>
        public string ServiceURL
        {
            get { return Url; }
            set { Url = value; }
        }

        /// <summary>
        /// Fixed false, because this class only sends requests and reads replies.
        /// </summary>
        public bool IsServerSide
        {
            get { return false; }
        }

        /// <summary>
        /// Fixed false: Invoke makes one request and reads one response, with no channel open for
        /// the server to call back.
        /// </summary>
        public bool IsDuplexCapable
        {
            get { return false; }
        }

        #endregion

        #region Common Service Functions

        /// <summary>
        /// The string passed to Invoke must match the C# method name, because that is how Invoke
        /// finds this attribute and its SOAPAction.
        /// </summary>
        [SoapDocumentMethod(NS + "/About", RequestNamespace = NS, ResponseNamespace = NS)]
        public string About()
        {
            // An empty array, since About has no parameters; element 0 of the reply is the
            // returned string, and a null there gives null.
            return (string)Invoke("About", new object[0])[0];
        }

        [SoapDocumentMethod(NS + "/GetDatabaseInformation", RequestNamespace = NS, ResponseNamespace = NS)]
        public DBInfo GetDatabaseInformation(string connectionString)
        {
            // Invoke blocks until the response arrives or the inherited Timeout passes; a SOAP
            // fault from the server surfaces here as a SoapException.
            return (DBInfo)Invoke("GetDatabaseInformation", new object[] { connectionString })[0];
        }

        /// <summary>
        /// The parameter names, such as DatabaseName and ItemsFullPath, are the element names
        /// written into the request, so renaming one changes what is sent.
        /// </summary>
        [SoapDocumentMethod(NS + "/SetDatabaseProperties", RequestNamespace = NS, ResponseNamespace = NS)]
        public void SetDatabaseProperties(string connectionString, string DatabaseName, string ItemsFullPath)
        {
            // Void web methods discard Invoke's result array, so the absence of an exception is
            // the only sign of success.
            Invoke("SetDatabaseProperties", new object[] { connectionString, DatabaseName, ItemsFullPath });
        }

        #endregion

        #region File Service Functions

        [SoapDocumentMethod(NS + "/GetFileByName", RequestNamespace = NS, ResponseNamespace = NS)]
        public byte[] GetFileByName(string connectionString, string FileName)
        {
            // The byte array travels as base64 text in the SOAP body, so the whole file arrives in
            // one response and is held in memory as one array.
            return (byte[])Invoke("GetFileByName", new object[] { connectionString, FileName })[0];
        }

        [SoapDocumentMethod(NS + "/GetFileByID", RequestNamespace = NS, ResponseNamespace = NS)]
        public byte[] GetFileByID(string connectionString, int FileInfoID)
        {
            // Result handling matches GetFileByName; the file is picked by an int ID instead of a
            // name.
            return (byte[])Invoke("GetFileByID", new object[] { connectionString, FileInfoID })[0];
        }

        /// <summary>
        /// fileInfo is serialized by XmlSerializer from its public read/write members, so any
        /// member it cannot serialize is not sent.
        /// </summary>
        [SoapDocumentMethod(NS + "/AddFileToDocument", RequestNamespace = NS, ResponseNamespace = NS)]
        public void AddFileToDocument(string connectionString, FileInformation fileInfo, int docInfoID, bool storeInDatabase, string relativeStoragePath, string itemsStoragePath, string userName)
        {
            // storeInDatabase and the two path strings are passed on as given; this class does not
            // check them against each other.
            Invoke("AddFileToDocument", new object[] { connectionString, fileInfo, docInfoID, storeInDatabase, relativeStoragePath, itemsStoragePath, userName });
        }

        [SoapDocumentMethod(NS + "/RemoveFileFromDocument", RequestNamespace = NS, ResponseNamespace = NS)]
        public void RemoveFileFromDocument(string connectionString, int fileInfoID, int docInfoID, string userName)
        {
            // The array order of connectionString, fileInfoID, docInfoID and userName follows the
            // parameter order, and Invoke relies on that order to pair values with parameters.
            Invoke("RemoveFileFromDocument", new object[] { connectionString, fileInfoID, docInfoID, userName });
        }

        [SoapDocumentMethod(NS + "/RemoveFile", RequestNamespace = NS, ResponseNamespace = NS)]
        public void RemoveFile(string connectionString, FileInformation fileInformation, string userName)
        {
            // Sends the whole FileInformation object, while RemoveFileFromDocument sends only the
            // two IDs.
            Invoke("RemoveFile", new object[] { connectionString, fileInformation, userName });
        }

        #endregion

        #region Query Service Functions

        /// <summary>
        /// QueryLikeness goes on the wire as the name of the enum member, so renaming a member
        /// changes what the request carries.
        /// </summary>
        [SoapDocumentMethod(NS + "/QueryForDocumentsByCustomData", RequestNamespace = NS, ResponseNamespace = NS)]
        public QueryResult QueryForDocumentsByCustomData(string connectionString, string Name, string Value, QueryLikeness Operand)
        {
            // The QueryResult is a new object built by deserializing the response, not shared with
            // any earlier result.
            return (QueryResult)Invoke("QueryForDocumentsByCustomData", new object[] { connectionString, Name, Value, Operand })[0];
        }

        [SoapDocumentMethod(NS + "/QueryForWFItemsByDocumentCustomData", RequestNamespace = NS, ResponseNamespace = NS)]
        public QueryResult QueryForWFItemsByDocumentCustomData(string connectionString, string Name, string Value, QueryLikeness Operand)
        {
            // Takes the same arguments as QueryForDocumentsByCustomData; only the name string and
            // the SOAPAction tell the two web methods apart.
            return (QueryResult)Invoke("QueryForWFItemsByDocumentCustomData", new object[] { connectionString, Name, Value, Operand })[0];
        }

        [SoapDocumentMethod(NS + "/QueryForDocumentsByCustomDataEX", RequestNamespace = NS, ResponseNamespace = NS)]
        public QueryResult QueryForDocumentsByCustomDataEX(string connectionString, string Value, int columnID)
        {
            // The EX variants drop Name and Operand and send a column ID next to the value
            // instead.
            return (QueryResult)Invoke("QueryForDocumentsByCustomDataEX", new object[] { connectionString, Value, columnID })[0];
        }

        [SoapDocumentMethod(NS + "/QueryForWFItemsByDocumentCustomDataEX", RequestNamespace = NS, ResponseNamespace = NS)]
        public QueryResult QueryForWFItemsByDocumentCustomDataEX(string connectionString, string Value, int columnID)
        {
            return (QueryResult)Invoke("QueryForWFItemsByDocumentCustomDataEX", new object[] { connectionString, Value, columnID })[0];
        }

        [SoapDocumentMethod(NS + "/QueryAllByCustomData", RequestNamespace = NS, ResponseNamespace = NS)]
        public QueryResult QueryAllByCustomData(string connectionString, string name, string value, QueryLikeness operand)
        {
            // The lower-case parameter names here become lower-case element names in the request,
            // unlike the capitalized ones of the earlier queries.
            return (QueryResult)Invoke("QueryAllByCustomData", new object[] { connectionString, name, value, operand })[0];
        }

        [SoapDocumentMethod(NS + "/QueryAllByCustomDataEX", RequestNamespace = NS, ResponseNamespace = NS)]
        public QueryResult QueryAllByCustomDataEX(string connectionString, string value, int columnID)
        {
            return (QueryResult)Invoke("QueryAllByCustomDataEX", new object[] { connectionString, value, columnID })[0];
        }

        /// <summary>
        /// The range queries send the lower bound before the upper one; swapping them in the array
        /// would swap them for the server too, because positions pair values with parameters.
        /// </summary>
        [SoapDocumentMethod(NS + "/QueryAllByCustomDataEXRange", RequestNamespace = NS, ResponseNamespace = NS)]
        public QueryResult QueryAllByCustomDataEXRange(string connectionString, string valueFrom, string valueTo, int columnID)
        {
            return (QueryResult)Invoke("QueryAllByCustomDataEXRange", new object[] { connectionString, valueFrom, valueTo, columnID })[0];
        }

        [SoapDocumentMethod(NS + "/QueryForDocumentsByCustomDataEXRange", RequestNamespace = NS, ResponseNamespace = NS)]
        public QueryResult QueryForDocumentsByCustomDataEXRange(string connectionString, string ValueFrom, string ValueTo, int columnID)
        {
            // Same range shape as QueryAllByCustomDataEXRange, with capitalized ValueFrom and
            // ValueTo as element names.
            return (QueryResult)Invoke("QueryForDocumentsByCustomDataEXRange", new object[] { connectionString, ValueFrom, ValueTo, columnID })[0];
        }

        /// <summary>
        /// The name has no EX, yet the arguments are the column-based range ones; the string must
        /// stay as written to reach the matching web method.
        /// </summary>
        [SoapDocumentMethod(NS + "/QueryForWFItemsByDocumentCustomDataRange", RequestNamespace = NS, ResponseNamespace = NS)]
        public QueryResult QueryForWFItemsByDocumentCustomDataRange(string connectionString, string ValueFrom, string ValueTo, int columnID)
        {
            return (QueryResult)Invoke("QueryForWFItemsByDocumentCustomDataRange", new object[] { connectionString, ValueFrom, ValueTo, columnID })[0];
        }

        [SoapDocumentMethod(NS + "/QueryWFItemsUsingFilter", RequestNamespace = NS, ResponseNamespace = NS)]
        public QueryResult QueryWFItemsUsingFilter(string connectionString, WFItemQueryFilter filter, string userName)
        {
            // The whole filter object is serialized into the request, followed by userName as the
            // last element.
            return (QueryResult)Invoke("QueryWFItemsUsingFilter", new object[] { connectionString, filter, userName })[0];
        }

        #endregion

        #region Service User Management

        /// <summary>
        /// The logon calls send no connection string; Username and Password go as body elements in
        /// the same way as any other argument.
        /// </summary>
        [SoapDocumentMethod(NS + "/LogonUser", RequestNamespace = NS, ResponseNamespace = NS)]
        public User LogonUser(string Username, string Password)
        {
            // A User is deserialized from element 0, and a null there comes back as null.
            return (User)Invoke("LogonUser", new object[] { Username, Password })[0];
        }

        [SoapDocumentMethod(NS + "/LogonUserGuid", RequestNamespace = NS, ResponseNamespace = NS)]
        public User LogonUserGuid(string Username, string Password, Guid UserGuid)
        {
            // The Guid is written into the XML in its string form.
            return (User)Invoke("LogonUserGuid", new object[] { Username, Password, UserGuid })[0];
        }

        [SoapDocumentMethod(NS + "/LogOut", RequestNamespace = NS, ResponseNamespace = NS)]
        public bool LogOut(string Username)
        {
            // The bool reply is unboxed from element 0; a null there would throw rather than give
            // false.
            return (bool)Invoke("LogOut", new object[] { Username })[0];
        }

        [SoapDocumentMethod(NS + "/ChangePassword", RequestNamespace = NS, ResponseNamespace = NS)]
        public bool ChangePassword(string Username, string OldPassword, string NewPassword)
        {
            // The old and new passwords go in one request, in that order, after the user name.
            return (bool)Invoke("ChangePassword", new object[] { Username, OldPassword, NewPassword })[0];
        }

        [SoapDocumentMethod(NS + "/LockUserAccount", RequestNamespace = NS, ResponseNamespace = NS)]
        public bool LockUserAccount(string Username)
        {
            return (bool)Invoke("LockUserAccount", new object[] { Username })[0];
        }

        #endregion

        #region Service Methods

        /// <summary>
        /// The int reply is unboxed from element 0, in the same way as the bool results above.
        /// </summary>
        [SoapDocumentMethod(NS + "/AddNewItemNamingInfo", RequestNamespace = NS, ResponseNamespace = NS)]
        public int AddNewItemNamingInfo(string connectionString, string ItemNamingName, string ItemNamingString)
        {
            return (int)Invoke("AddNewItemNamingInfo", new object[] { connectionString, ItemNamingName, ItemNamingString })[0];
        }

        [SoapDocumentMethod(NS + "/ModifyItemNamingInfo", RequestNamespace = NS, ResponseNamespace = NS)]
        public void ModifyItemNamingInfo(string connectionString, int ItemNamingID, string ItemNamingName, string ItemNamingString)
        {
            // Sends the ID first, then the new name and the naming string.
            Invoke("ModifyItemNamingInfo", new object[] { connectionString, ItemNamingID, ItemNamingName, ItemNamingString });
        }

        [SoapDocumentMethod(NS + "/ApplyItemNamingInfoToDocuments", RequestNamespace = NS, ResponseNamespace = NS)]
        public void ApplyItemNamingInfoToDocuments(string connectionString, int ItemNamingID, List<int> DocumentIDs)
        {
            // DocumentIDs is serialized as one list inside the request, so all IDs travel in a
            // single call.
            Invoke("ApplyItemNamingInfoToDocuments", new object[] { connectionString, ItemNamingID, DocumentIDs });
        }

        [SoapDocumentMethod(NS + "/CreateCustomDataColumn", RequestNamespace = NS, ResponseNamespace = NS)]
        public int CreateCustomDataColumn(string connectionString, CustomDataEXInfo customDataExColumn)
        {
            // customDataExColumn is serialized from its public members, and the int reply is
            // unboxed from element 0.
            return (int)Invoke("CreateCustomDataColumn", new object[] { connectionString, customDataExColumn })[0];
        }

        [SoapDocumentMethod(NS + "/ModifyCustomDataEX", RequestNamespace = NS, ResponseNamespace = NS)]
        public void ModifyCustomDataEX(string connectionString, string originalValue, CustomDataEX newCustomDataEX, string userName)
        {
            // originalValue is sent beside the new CustomDataEX object, so one request carries
            // both the old value and the new record.
            Invoke("ModifyCustomDataEX", new object[] { connectionString, originalValue, newCustomDataEX, userName });
        }

        [SoapDocumentMethod(NS + "/RemoveCustomDataEX", RequestNamespace = NS, ResponseNamespace = NS)]
        public void RemoveCustomDataEX(string connectionString, CustomDataEX customdataEX, string userName)
        {
            // Sends the whole CustomDataEX object rather than an ID.
            Invoke("RemoveCustomDataEX", new object[] { connectionString, customdataEX, userName });
        }

        [SoapDocumentMethod(NS + "/AddCustomDataEXToDocument", RequestNamespace = NS, ResponseNamespace = NS)]
        public void AddCustomDataEXToDocument(string connectionString, CustomDataEX customdataEX, int docInfoID, string userName)
        {
            // The record and the document ID go in one request, followed by the user name.
            Invoke("AddCustomDataEXToDocument", new object[] { connectionString, customdataEX, docInfoID, userName });
        }

        [SoapDocumentMethod(NS + "/GetCustomDataLookupValues", RequestNamespace = NS, ResponseNamespace = NS)]
        public List<String> GetCustomDataLookupValues(string connectionstring, int customDataColumnID)
        {
            // connectionstring is written in lower case here, and that spelling is the element
            // name sent.
            return (List<String>)Invoke("GetCustomDataLookupValues", new object[] { connectionstring, customDataColumnID })[0];
        }

        [SoapDocumentMethod(NS + "/GetCustomDataEXRecords", RequestNamespace = NS, ResponseNamespace = NS)]
        public List<CustomDataEX> GetCustomDataEXRecords(string connectionString, int customDataColumnID, string keyValue)
        {
            // The list comes back as a new List<CustomDataEX> built by the deserializer; the cast
            // requires the response to match the declared return type.
            return (List<CustomDataEX>)Invoke("GetCustomDataEXRecords", new object[] { connectionString, customDataColumnID, keyValue })[0];
        }

        [SoapDocumentMethod(NS + "/GetDocumentByID", RequestNamespace = NS, ResponseNamespace = NS)]
        public Document GetDocumentByID(string connectionString, int docInfoID)
        {
            // The Document is a local copy built from the response; changes to it stay local until
            // a later call, such as UpdateDocument, sends the object.
            return (Document)Invoke("GetDocumentByID", new object[] { connectionString, docInfoID })[0];
        }

        [SoapDocumentMethod(NS + "/AddNewDocument", RequestNamespace = NS, ResponseNamespace = NS)]
        public int AddNewDocument(string connectionString, Document document, string userName)
        {
            // The whole Document goes in the request, and the int reply is unboxed from element 0.
            return (int)Invoke("AddNewDocument", new object[] { connectionString, document, userName })[0];
        }

        [SoapDocumentMethod(NS + "/DeleteDocumentByID", RequestNamespace = NS, ResponseNamespace = NS)]
        public void DeleteDocumentByID(string connectionString, int docinfoID, string userName)
        {
            // Only the ID and the user name are sent, not a Document object.
            Invoke("DeleteDocumentByID", new object[] { connectionString, docinfoID, userName });
        }

        [SoapDocumentMethod(NS + "/UpdateDocument", RequestNamespace = NS, ResponseNamespace = NS)]
        public void UpdateDocument(string connectonString, Document document, string userName)
        {
            // connectonString is the element name as spelled, so renaming the parameter changes
            // the element the request carries.
            Invoke("UpdateDocument", new object[] { connectonString, document, userName });
        }

        [SoapDocumentMethod(NS + "/AddNoteToDocument", RequestNamespace = NS, ResponseNamespace = NS)]
        public int AddNoteToDocument(string connectionString, Note note, int docInfoID, string userName)
        {
            // Sends the whole Note with the document ID; AddNoteToWFItem below sends the same
            // shape with an item ID instead.
            return (int)Invoke("AddNoteToDocument", new object[] { connectionString, note, docInfoID, userName })[0];
        }

        [SoapDocumentMethod(NS + "/AddNoteToWFItem", RequestNamespace = NS, ResponseNamespace = NS)]
        public int AddNoteToWFItem(string connectionString, Note note, int wfItemID, string userName)
        {
            return (int)Invoke("AddNoteToWFItem", new object[] { connectionString, note, wfItemID, userName })[0];
        }

        [SoapDocumentMethod(NS + "/RemoveNote", RequestNamespace = NS, ResponseNamespace = NS)]
        public void RemoveNote(string connectionString, Note note, string userName)
        {
            // The Note is sent whole, and the proxy keeps no copy of it.
            Invoke("RemoveNote", new object[] { connectionString, note, userName });
        }

        [SoapDocumentMethod(NS + "/ModifyNote", RequestNamespace = NS, ResponseNamespace = NS)]
        public void ModifyNote(string connectionString, Note note, string newNoteText, string userName)
        {
            // The existing Note and newNoteText are sent side by side; the Note object on the
            // client is left as it was.
            Invoke("ModifyNote", new object[] { connectionString, note, newNoteText, userName });
        }

        [SoapDocumentMethod(NS + "/GetWFItemByID", RequestNamespace = NS, ResponseNamespace = NS)]
        public WFItem GetWFItemByID(string connectionString, int wfitemID)
        {
            // The WFItem is a fresh object built from the response, independent of any held in
            // earlier query results.
            return (WFItem)Invoke("GetWFItemByID", new object[] { connectionString, wfitemID })[0];
        }

        [SoapDocumentMethod(NS + "/AddNewWFItem", RequestNamespace = NS, ResponseNamespace = NS)]
        public int AddNewWFItem(string connectionString, WFItem wfitem, string userName)
        {
            return (int)Invoke("AddNewWFItem", new object[] { connectionString, wfitem, userName })[0];
        }

        [SoapDocumentMethod(NS + "/AddWFItemToWorkFlow", RequestNamespace = NS, ResponseNamespace = NS)]
        public void AddWFItemToWorkFlow(string connectionString, Guid wfitemInstanceID, int wfitemID, string userName)
        {
            // The workflow calls send a Guid instance ID together with the int item ID, in that
            // order.
            Invoke("AddWFItemToWorkFlow", new object[] { connectionString, wfitemInstanceID, wfitemID, userName });
        }

        [SoapDocumentMethod(NS + "/StartWFItemWorkFlow", RequestNamespace = NS, ResponseNamespace = NS)]
        public void StartWFItemWorkFlow(string connectionString, Guid wfitemInstanceID, int wfitemID, WFItemStatus itemStatus, string userName)
        {
            // WFItemStatus is an enum and travels by member name, as QueryLikeness does.
            Invoke("StartWFItemWorkFlow", new object[] { connectionString, wfitemInstanceID, wfitemID, itemStatus, userName });
        }

        [SoapDocumentMethod(NS + "/StopWFItemWorkFlow", RequestNamespace = NS, ResponseNamespace = NS)]
        public void StopWFItemWorkFlow(string connectionString, Guid wfitemInstanceID, int wfitemID, WFItemStatus itemStatus, string userName)
        {
            Invoke("StopWFItemWorkFlow", new object[] { connectionString, wfitemInstanceID, wfitemID, itemStatus, userName });
        }

        [SoapDocumentMethod(NS + "/AddDocumentsToWFItem", RequestNamespace = NS, ResponseNamespace = NS)]
        public void AddDocumentsToWFItem(string connectionString, int wfitemID, List<int> docinfoIDs, string userName)
        {
            // The plural form sends a List<int> of document IDs in one request, while
            // AddDocumentToWFItem below sends a single int.
            Invoke("AddDocumentsToWFItem", new object[] { connectionString, wfitemID, docinfoIDs, userName });
        }

        [SoapDocumentMethod(NS + "/AddDocumentToWFItem", RequestNamespace = NS, ResponseNamespace = NS)]
        public void AddDocumentToWFItem(string connectionString, int wfitemID, int docinfoID, string userName)
        {
            Invoke("AddDocumentToWFItem", new object[] { connectionString, wfitemID, docinfoID, userName });
        }

        [SoapDocumentMethod(NS + "/AddDocumentToWFItemTitle", RequestNamespace = NS, ResponseNamespace = NS)]
        public void AddDocumentToWFItemTitle(string connectionString, string wfitemTitle, int docinfoID, string userName)
        {
            // Picks the item by its title string rather than by an ID.
            Invoke("AddDocumentToWFItemTitle", new object[] { connectionString, wfitemTitle, docinfoID, userName });
        }

        [SoapDocumentMethod(NS + "/AddMissingDocumentToWFItem", RequestNamespace = NS, ResponseNamespace = NS)]
        public void AddMissingDocumentToWFItem(string connectionString, int wfitemID, Document docInfo, string userName)
        {
            // Sends a whole Document object, unlike the ID-based calls around it.
            Invoke("AddMissingDocumentToWFItem", new object[] { connectionString, wfitemID, docInfo, userName });
        }

        [SoapDocumentMethod(NS + "/RemoveMissingDocumentFromWFItem", RequestNamespace = NS, ResponseNamespace = NS)]
        public void RemoveMissingDocumentFromWFItem(string connectionString, int wfitemID, Document docInfo, string userName)
        {
            Invoke("RemoveMissingDocumentFromWFItem", new object[] { connectionString, wfitemID, docInfo, userName });
        }

        [SoapDocumentMethod(NS + "/ChangeWFItemStatus", RequestNamespace = NS, ResponseNamespace = NS)]
        public void ChangeWFItemStatus(string connectionString, Guid wfitemInstanceID, int wfitemID, WFItemStatus itemStatus, string userName)
        {
            Invoke("ChangeWFItemStatus", new object[] { connectionString, wfitemInstanceID, wfitemID, itemStatus, userName });
        }

        [SoapDocumentMethod(NS + "/CheckOutWFItem", RequestNamespace = NS, ResponseNamespace = NS)]
        public void CheckOutWFItem(string connectionString, Guid wfitemInstanceID, int wfitemID, string userName)
        {
            // CheckOutWFItem and CheckInWFItem take identical arguments; only the web method name
            // differs.
            Invoke("CheckOutWFItem", new object[] { connectionString, wfitemInstanceID, wfitemID, userName });
        }

        [SoapDocumentMethod(NS + "/CheckInWFItem", RequestNamespace = NS, ResponseNamespace = NS)]
        public void CheckInWFItem(string connectionString, Guid wfitemInstanceID, int wfitemID, string userName)
        {
            Invoke("CheckInWFItem", new object[] { connectionString, wfitemInstanceID, wfitemID, userName });
        }

        [SoapDocumentMethod(NS + "/UpdateWFItem", RequestNamespace = NS, ResponseNamespace = NS)]
        public void UpdateWFItem(string connectonString, WFItem wfitem, string userName)
        {
            Invoke("UpdateWFItem", new object[] { connectonString, wfitem, userName });
        }

        [SoapDocumentMethod(NS + "/RemoveDocumentsFromWFItem", RequestNamespace = NS, ResponseNamespace = NS)]
        public void RemoveDocumentsFromWFItem(string connectionString, int wfitemID, List<int> docinfoIDs, string userName)
        {
            // The list of document IDs is removed in one request, mirroring AddDocumentsToWFItem.
            Invoke("RemoveDocumentsFromWFItem", new object[] { connectionString, wfitemID, docinfoIDs, userName });
        }

        [SoapDocumentMethod(NS + "/RemoveDocumentFromWFItem", RequestNamespace = NS, ResponseNamespace = NS)]
        public void RemoveDocumentFromWFItem(string connectionString, int wfitemID, int docinfoID, string userName)
        {
            Invoke("RemoveDocumentFromWFItem", new object[] { connectionString, wfitemID, docinfoID, userName });
        }

        [SoapDocumentMethod(NS + "/MoveDocumentToWFItem", RequestNamespace = NS, ResponseNamespace = NS)]
        public bool MoveDocumentToWFItem(string connectionString, int sourceWFItemID, int documentID, int destinationWFItemID, string destinationWFItemTitle, string userName)
        {
            // Both the destination ID and the destination title are sent as given, and the bool
            // reply is unboxed from element 0.
            return (bool)Invoke("MoveDocumentToWFItem", new object[] { connectionString, sourceWFItemID, documentID, destinationWFItemID, destinationWFItemTitle, userName })[0];
        }

        [SoapDocumentMethod(NS + "/SetWFItemOwner", RequestNamespace = NS, ResponseNamespace = NS)]
        public void SetWFItemOwner(string connectionString, int wfitemID, string ownedBy, string userName)
        {
            // ownedBy comes before userName in the array; since both are strings, swapping them
            // would not be caught at compile time.
            Invoke("SetWFItemOwner", new object[] { connectionString, wfitemID, ownedBy, userName });
        }

        [SoapDocumentMethod(NS + "/AcceptPossibleMatch", RequestNamespace = NS, ResponseNamespace = NS)]
        public void AcceptPossibleMatch(string connectionString, int wfitemID, int docinfoID, string userName)
        {
            // AcceptPossibleMatch and DeclinePossibleMatch send the same three IDs plus the user
            // name; only the web method name tells them apart.
            Invoke("AcceptPossibleMatch", new object[] { connectionString, wfitemID, docinfoID, userName });
        }

        [SoapDocumentMethod(NS + "/DeclinePossibleMatch", RequestNamespace = NS, ResponseNamespace = NS)]
        public void DeclinePossibleMatch(string connectionString, int wfitemID, int docinfoID, string userName)
        {
            Invoke("DeclinePossibleMatch", new object[] { connectionString, wfitemID, docinfoID, userName });
        }

        [SoapDocumentMethod(NS + "/GetMatchingRules", RequestNamespace = NS, ResponseNamespace = NS)]
        public MatchingRules GetMatchingRules(string connnectionString)
        {
            // Takes only a connection string, whose three n's are part of the element name sent.
            return (MatchingRules)Invoke("GetMatchingRules", new object[] { connnectionString })[0];
        }

        [SoapDocumentMethod(NS + "/GetWFItemTypeByID", RequestNamespace = NS, ResponseNamespace = NS)]
        public WFItemType GetWFItemTypeByID(string connectionString, int wfitemTypeID)
        {
            return (WFItemType)Invoke("GetWFItemTypeByID", new object[] { connectionString, wfitemTypeID })[0];
        }

        [SoapDocumentMethod(NS + "/DeleteWFItemTypeByID", RequestNamespace = NS, ResponseNamespace = NS)]
        public void DeleteWFItemTypeByID(string connectionString, int wfitemTypeID)
        {
            // DeleteWFItemTypeByID, DeleteWFItemGroupByID and DeleteTaskTemplateByID send no user
            // name, unlike DeleteDocumentByID.
            Invoke("DeleteWFItemTypeByID", new object[] { connectionString, wfitemTypeID });
        }

        [SoapDocumentMethod(NS + "/AddNewWFItemType", RequestNamespace = NS, ResponseNamespace = NS)]
        public int AddNewWFItemType(string connectionString, WFItemType wfitemTypeToAdd, string userName)
        {
            return (int)Invoke("AddNewWFItemType", new object[] { connectionString, wfitemTypeToAdd, userName })[0];
        }

        [SoapDocumentMethod(NS + "/ModifyWFItemType", RequestNamespace = NS, ResponseNamespace = NS)]
        public void ModifyWFItemType(string connectionString, int wfitemTypeID, WFItemType wfitemTypeChanges, string userName)
        {
            // The type ID goes as its own element before the changes object.
            Invoke("ModifyWFItemType", new object[] { connectionString, wfitemTypeID, wfitemTypeChanges, userName });
        }

        [SoapDocumentMethod(NS + "/AddWFItemTypeToGroup", RequestNamespace = NS, ResponseNamespace = NS)]
        public void AddWFItemTypeToGroup(string connectionString, int wfitemTypeID, int groupID, string userName)
        {
            // The type ID and group ID are both ints, so their order in the array is the only
            // thing that keeps them apart.
            Invoke("AddWFItemTypeToGroup", new object[] { connectionString, wfitemTypeID, groupID, userName });
        }

        [SoapDocumentMethod(NS + "/RemoveWFItemTypeFromGroup", RequestNamespace = NS, ResponseNamespace = NS)]
        public void RemoveWFItemTypeFromGroup(string connectionString, int wfitemTypeID, int groupID, string userName)
        {
            Invoke("RemoveWFItemTypeFromGroup", new object[] { connectionString, wfitemTypeID, groupID, userName });
        }

        [SoapDocumentMethod(NS + "/AddTaskTemplateToWFItemType", RequestNamespace = NS, ResponseNamespace = NS)]
        public void AddTaskTemplateToWFItemType(string connectionString, int wfitemTypeID, int taskTemplateID, string userName)
        {
            Invoke("AddTaskTemplateToWFItemType", new object[] { connectionString, wfitemTypeID, taskTemplateID, userName });
        }

        [SoapDocumentMethod(NS + "/RemoveTaskTemplateFromWFItemType", RequestNamespace = NS, ResponseNamespace = NS)]
        public void RemoveTaskTemplateFromWFItemType(string connectionString, int wfitemTypeID, int taskTemplateID, string userName)
        {
            Invoke("RemoveTaskTemplateFromWFItemType", new object[] { connectionString, wfitemTypeID, taskTemplateID, userName });
        }

        [SoapDocumentMethod(NS + "/GetAllWFItemTypes", RequestNamespace = NS, ResponseNamespace = NS)]
        public List<WFItemType> GetAllWFItemTypes(string connectionString)
        {
            // GetAllWFItemTypes, GetAllWFItemGroups and GetAllTaskTemplates send only the
            // connection string and return the whole list in one response.
            return (List<WFItemType>)Invoke("GetAllWFItemTypes", new object[] { connectionString })[0];
        }

        [SoapDocumentMethod(NS + "/GetWFItemGroupByID", RequestNamespace = NS, ResponseNamespace = NS)]
        public WFItemGroup GetWFItemGroupByID(string connectionString, int wfitemGroupID)
        {
            return (WFItemGroup)Invoke("GetWFItemGroupByID", new object[] { connectionString, wfitemGroupID })[0];
        }

        [SoapDocumentMethod(NS + "/DeleteWFItemGroupByID", RequestNamespace = NS, ResponseNamespace = NS)]
        public void DeleteWFItemGroupByID(string connectionString, int wfitemGroupID)
        {
            Invoke("DeleteWFItemGroupByID", new object[] { connectionString, wfitemGroupID });
        }

        [SoapDocumentMethod(NS + "/ModifyWFItemGroup", RequestNamespace = NS, ResponseNamespace = NS)]
        public void ModifyWFItemGroup(string connectionString, int wfitemGroupID, WFItemGroup wfitemGroupChanges, string userName)
        {
            // The group ID is sent as its own element, ahead of the changes object and the user
            // name.
            Invoke("ModifyWFItemGroup", new object[] { connectionString, wfitemGroupID, wfitemGroupChanges, userName });
        }

        [SoapDocumentMethod(NS + "/AddNewWFItemGroup", RequestNamespace = NS, ResponseNamespace = NS)]
        public int AddNewWFItemGroup(string connectionString, WFItemGroup wfitemGroupToAdd, string userName)
        {
            return (int)Invoke("AddNewWFItemGroup", new object[] { connectionString, wfitemGroupToAdd, userName })[0];
        }

        [SoapDocumentMethod(NS + "/GetAllWFItemGroups", RequestNamespace = NS, ResponseNamespace = NS)]
        public List<WFItemGroup> GetAllWFItemGroups(string connectionString)
        {
            return (List<WFItemGroup>)Invoke("GetAllWFItemGroups", new object[] { connectionString })[0];
        }

        #endregion

        #region Task Template Services

        [SoapDocumentMethod(NS + "/GetTaskTemplateByID", RequestNamespace = NS, ResponseNamespace = NS)]
        public TaskTemplate GetTaskTemplateByID(string connectionString, int taskTemplateID)
        {
            // The TaskTemplate is deserialized from element 0, and a null there comes back as
            // null.
            return (TaskTemplate)Invoke("GetTaskTemplateByID", new object[] { connectionString, taskTemplateID })[0];
        }

        [SoapDocumentMethod(NS + "/DeleteTaskTemplateByID", RequestNamespace = NS, ResponseNamespace = NS)]
        public void DeleteTaskTemplateByID(string connectionString, int taskTemplateID)
        {
            Invoke("DeleteTaskTemplateByID", new object[] { connectionString, taskTemplateID });
        }

        [SoapDocumentMethod(NS + "/AddNewTaskTemplate", RequestNamespace = NS, ResponseNamespace = NS)]
        public int AddNewTaskTemplate(string connectionString, TaskTemplate taskTemplateToAdd, string userName)
        {
            // The whole template is sent, and the int reply is unboxed from element 0.
            return (int)Invoke("AddNewTaskTemplate", new object[] { connectionString, taskTemplateToAdd, userName })[0];
        }

        [SoapDocumentMethod(NS + "/ModifyTaskTemplate", RequestNamespace = NS, ResponseNamespace = NS)]
        public void ModifyTaskTemplate(string connectionString, int taskTemplateID, TaskTemplate taskTemplateChanges, string userName)
        {
            // Follows the same ID-then-changes order as ModifyWFItemType and ModifyWFItemGroup.
            Invoke("ModifyTaskTemplate", new object[] { connectionString, taskTemplateID, taskTemplateChanges, userName });
        }

        [SoapDocumentMethod(NS + "/GetAllTaskTemplates", RequestNamespace = NS, ResponseNamespace = NS)]
        public List<TaskTemplate> GetAllTaskTemplates(string connectionString)
        {
            return (List<TaskTemplate>)Invoke("GetAllTaskTemplates", new object[] { connectionString })[0];
        }

        #endregion

        /// <summary>
        /// These two calls sit outside the regions and send no connection string, only the query
        /// column and the value.
        /// </summary>
        [SoapDocumentMethod(NS + "/GetExternalCustomDataEX", RequestNamespace = NS, ResponseNamespace = NS)]
        public List<CustomDataEX> GetExternalCustomDataEX(string queryColumn, string queryValue)
        {
            return (List<CustomDataEX>)Invoke("GetExternalCustomDataEX", new object[] { queryColumn, queryValue })[0];
        }

        [SoapDocumentMethod(NS + "/GetExternalCustomDataEXUsingSQL", RequestNamespace = NS, ResponseNamespace = NS)]
        public List<CustomDataEX> GetExternalCustomDataEXUsingSQL(string sqlQueryString)
        {
            // The query text is sent as one string element exactly as the caller wrote it; this
            // proxy neither reads nor changes it.
            return (List<CustomDataEX>)Invoke("GetExternalCustomDataEXUsingSQL", new object[] { sqlQueryString })[0];
        }
    }
}
