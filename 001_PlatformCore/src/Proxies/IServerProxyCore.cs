/*
 * Defines the WCF service contract that clients call for everything the server offers: logon and
 * account handling, file and document storage, custom-data queries and columns, notes, workflow
 * items and their types, groups and task templates. WCF routes each incoming message by the SOAP
 * Action string on its OperationContract, so changing an Action breaks any client built against
 * the old one even if the method name stays the same. Operations marked IsOneWay send a message
 * and return at once with no reply, while every other operation waits for the server's result. The
 * contract extends IServerCore with these operations.
 */
using System;
using System.Collections.Generic;
using Platform.Core;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Xml.Serialization;
using Platform.Core.Objects;
using Platform.Core.Authentication;

namespace Platform.Core.Proxies
{
    /// <summary>
    /// Namespace fixes the XML namespace of the messages and must match on both ends.
    /// SessionMode.Allowed lets the contract run over bindings with or without a session.
    /// ProtectionLevel.None means the contract itself requires neither signing nor encryption of
    /// messages, so any protection comes from the chosen binding.
    /// </summary>
    [ServiceContract(Namespace = "http://www.dalrotrasoftware.se/Neutron/NService",
        SessionMode = SessionMode.Allowed,
        ProtectionLevel = System.Net.Security.ProtectionLevel.None)]
    public interface IServerProxyCore : IServerCore
    {
        /// <summary>
        /// About, the two logon calls, the three account calls below and the two external
        /// custom-data reads at the end take no connection string. Every other operation carries it
        /// as its first argument on each call.
        /// </summary>
        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/About")]
        string About();

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/GetDatabaseInformation")]
        DBInfo GetDatabaseInformation(string ConnectionString);

        /// <summary>
        /// This is the first one-way operation. The call returns as soon as the message is handed
        /// to the channel, and no return value or fault comes back, so a failure on the server
        /// while applying these properties is invisible to the caller. A one-way operation must
        /// stay void; giving it a result or an out parameter requires removing IsOneWay.
        /// </summary>
        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/SetDatabaseProperties", IsOneWay = true)]
        void SetDatabaseProperties(string ConnectionString, string DatabaseName, string ItemsFullPath);

        /// <summary>
        /// LogonUser and LogonUserGuid differ only in the extra Guid argument. Both return a User
        /// object.
        /// </summary>
        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/LogonUser")]
        User LogonUser(string Username, string Password);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/LogonUserGuid")]
        User LogonUserGuid(string Username, string Password, Guid UserGuid);

        /// <summary>
        /// LogOut, ChangePassword and LockUserAccount identify the account by user name alone. Each
        /// returns a bool that the caller waits for, unlike the one-way calls.
        /// </summary>
        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/LogOut")]
        bool LogOut(string Username);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/ChangePassword")]
        bool ChangePassword(string Username, string OldPassword, string NewPassword);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/LockUserAccount")]
        bool LockUserAccount(string Username);

        /// <summary>
        /// Both file reads return the whole file content as one byte array in a single reply, so
        /// the file's size counts against the binding's message-size and array-length quotas. One
        /// looks the file up by name, the other by its FileInfoID.
        /// </summary>
        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/GetFileByName")]
        byte[] GetFileByName(string ConnectionString, string FileName);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/GetFileByID")]
        byte[] GetFileByID(string ConnectionString, int FileInfoID);

        /// <summary>
        /// The FileInformation, the storeInDatabase flag and both storage paths travel together in
        /// one one-way message. Because nothing is returned, the caller gets no identifier or
        /// confirmation for the stored file.
        /// </summary>
        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/AddFileToDocument", IsOneWay = true)]
        void AddFileToDocument(string ConnectionString, FileInformation fileInfo, int docInfoID, bool storeInDatabase, string relativeStoragePath, string itemsStoragePath, string userName);

        /// <summary>
        /// Removing a file from a document addresses both by ID, while RemoveFile below takes a
        /// whole FileInformation object instead.
        /// </summary>
        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/RemoveFileFromDocument", IsOneWay = true)]
        void RemoveFileFromDocument(string ConnectionString, int fileInfoID, int docInfoID, string userName);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/RemoveFile", IsOneWay = true)]
        void RemoveFile(string ConnectionString, FileInformation fileInformation, string userName);

        /// <summary>
        /// The custom-data queries come in three argument shapes. The first takes a name and value
        /// compared by a QueryLikeness operand, the EX form matches one value in the column given
        /// by columnID, and the range form takes a from and a to value for that column. Each shape
        /// exists for documents, for workflow items found through their documents' custom data, and
        /// in an All variant, and all of them return a QueryResult.
        /// </summary>
        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/QueryForDocumentsByCustomData")]
        QueryResult QueryForDocumentsByCustomData(string ConnectionString, string name, string value, QueryLikeness operand);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/QueryForDocumentsByCustomDataEX")]
        QueryResult QueryForDocumentsByCustomDataEX(string ConnectionString, string value, int columnID);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/QueryForWFItemsByDocumentCustomData")]
        QueryResult QueryForWFItemsByDocumentCustomData(string ConnectionString, string name, string value, QueryLikeness operand);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/")]
        QueryResult QueryForWFItemsByDocumentCustomDataEX(string ConnectionString, string value, int columnID);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/QueryAllByCustomData")]
        QueryResult QueryAllByCustomData(string ConnectionString, string name, string value, QueryLikeness operand);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/QueryAllByCustomDataEX")]
        QueryResult QueryAllByCustomDataEX(string ConnectionString, string value, int columnID);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/QueryAllByCustomDataEXRange")]
        QueryResult QueryAllByCustomDataEXRange(string ConnectionString, string valueFrom, string valueTo, int columnID);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/QueryForDocumentsByCustomDataEXRange")]
        QueryResult QueryForDocumentsByCustomDataEXRange(string ConnectionString, string ValueFrom, string ValueTo, int columnID);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/QueryForWFItemsByDocumentCustomDataRange")]
        QueryResult QueryForWFItemsByDocumentCustomDataRange(string ConnectionString, string ValueFrom, string ValueTo, int columnID);

        /// <summary>
        /// QueryWFItemsUsingFilter is the only query that takes a filter object and a user name
        /// rather than custom-data values.
        /// </summary>
        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/QueryWFItemsUsingFilter")]
        QueryResult QueryWFItemsUsingFilter(string connectionString, WFItemQueryFilter filter, string userName);

        /// <summary>
        /// AddNewItemNamingInfo is request-reply and returns an int. The modify and apply
        /// operations that follow are one-way and address an entry by its int ItemNamingID, and
        /// ApplyItemNamingInfoToDocuments sends all the document IDs as one list in a single
        /// message.
        /// </summary>
        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/AddNewItemNamingInfo")]
        int AddNewItemNamingInfo(string ConnectionString, string ItemNamingName, string ItemNamingString);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/ModifyItemNamingInfo", IsOneWay = true)]
        void ModifyItemNamingInfo(string ConnectionString, int ItemNamingID, string ItemNamingName, string ItemNamingString);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/ApplyItemNamingInfoToDocuments", IsOneWay = true)]
        void ApplyItemNamingInfoToDocuments(string ConnectionString, int ItemNamingID, List<int> DocumentIDs);

        /// <summary>
        /// CreateCustomDataColumn returns an int, and the lookup and record reads below address a
        /// column by an int customDataColumnID.
        /// </summary>
        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/CreateCustomDataColumn")]
        int CreateCustomDataColumn(string ConnectionString, CustomDataEXInfo customDataExColumn);

        /// <summary>
        /// ModifyCustomDataEX sends the value before the change separately from the new
        /// CustomDataEX record. Like removing a record or attaching one to a document, it is
        /// one-way.
        /// </summary>
        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/ModifyCustomDataEX", IsOneWay = true)]
        void ModifyCustomDataEX(string ConnectionString, string originalValue, CustomDataEX newCustomDataEX, string userName);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/RemoveCustomDataEX", IsOneWay = true)]
        void RemoveCustomDataEX(string ConnectionString, CustomDataEX customdataEX, string userName);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/AddCustomDataEXToDocument", IsOneWay = true)]
        void AddCustomDataEXToDocument(string ConnectionString, CustomDataEX customdataEX, int docInfoID, string userName);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/GetCustomDataLookupValues")]
        List<string> GetCustomDataLookupValues(string connectionstring, int customDataColumnID);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/GetCustomDataEXRecords")]
        List<CustomDataEX> GetCustomDataEXRecords(string connectionString, int customDataColumnID, string keyValue);

        /// <summary>
        /// For documents, fetching by ID and adding are request-reply, with the add returning an
        /// int. Deleting and updating are one-way, so the call itself does not tell the caller
        /// whether the change was applied.
        /// </summary>
        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/GetDocumentByID")]
        Document GetDocumentByID(string ConnectionString, int docInfoID);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/AddNewDocument")]
        int AddNewDocument(string connectionString, Document document, string userName);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/DeleteDocumentByID", IsOneWay = true)]
        void DeleteDocumentByID(string ConnectionString, int docinfoID, string userName);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/UpdateDocument", IsOneWay = true)]
        void UpdateDocument(string connectonString, Document document, string userName);

        /// <summary>
        /// A note is added to either a document or a workflow item by ID, and both add calls return
        /// an int. Removing and modifying take the Note object itself, and ModifyNote passes the
        /// new text as a separate string.
        /// </summary>
        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/AddNoteToDocument")]
        int AddNoteToDocument(string ConnectionString, Note note, int docInfoID, string userName);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/AddNoteToWFItem")]
        int AddNoteToWFItem(string ConnectionString, Note note, int wfItemID, string userName);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/RemoveNote", IsOneWay = true)]
        void RemoveNote(string ConnectionString, Note note, string userName);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/ModifyNote", IsOneWay = true)]
        void ModifyNote(string ConnectionString, Note note, string newNoteText, string userName);

        /// <summary>
        /// GetWFItemByID and AddNewWFItem are request-reply. The lifecycle operations that follow
        /// are one-way and identify the item by both a workflow instance Guid and its int wfitemID.
        /// </summary>
        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/GetWFItemByID")]
        WFItem GetWFItemByID(string connectionString, int wfitemID);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/AddNewWFItem")]
        int AddNewWFItem(string connectionString, WFItem wfitem, string userName);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/AddWFItemToWorkFlow", IsOneWay = true)]
        void AddWFItemToWorkFlow(string connectionString, Guid wfitemInstanceID, int wfitemID, string userName);

        /// <summary>
        /// Start, stop and status change all carry the target WFItemStatus next to the two
        /// identifiers.
        /// </summary>
        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/StartWFItemWorkFlow", IsOneWay = true)]
        void StartWFItemWorkFlow(string connectionString, Guid wfitemInstanceID, int wfitemID, WFItemStatus itemStatus, string userName);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/StopWFItemWorkFlow", IsOneWay = true)]
        void StopWFItemWorkFlow(string connectionString, Guid wfitemInstanceID, int wfitemID, WFItemStatus itemStatus, string userName);

        /// <summary>
        /// Documents are linked to a workflow item either as a list of IDs in one message or one at
        /// a time. A single document can also be linked by the item's title instead of its ID. The
        /// list and single-ID forms are mirrored by the remove operations further down.
        /// </summary>
        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/AddDocumentsToWFItem", IsOneWay = true)]
        void AddDocumentsToWFItem(string connectionString, int wfitemID, List<int> docinfoIDs, string userName);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/AddDocumentToWFItem", IsOneWay = true)]
        void AddDocumentToWFItem(string connectionString, int wfitemID, int docinfoID, string userName);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/AddDocumentToWFItemTitle", IsOneWay = true)]
        void AddDocumentToWFItemTitle(string connectionString, string wfitemTitle, int docinfoID, string userName);

        /// <summary>
        /// The missing-document operations send a whole Document rather than a document ID.
        /// </summary>
        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/AddMissingDocumentToWFItem", IsOneWay = true)]
        void AddMissingDocumentToWFItem(string connectionString, int wfitemID, Document docInfo, string userName);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/RemoveMissingDocumentFromWFItem", IsOneWay = true)]
        void RemoveMissingDocumentFromWFItem(string connectionString, int wfitemID, Document docInfo, string userName);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/ChangeWFItemStatus", IsOneWay = true)]
        void ChangeWFItemStatus(string connectionString, Guid wfitemInstanceID, int wfitemID, WFItemStatus itemStatus, string userName);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/CheckOutWFItem", IsOneWay = true)]
        void CheckOutWFItem(string connectionString, Guid wfitemInstanceID, int wfitemID, string userName);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/CheckInWFItem", IsOneWay = true)]
        void CheckInWFItem(string connectionString, Guid wfitemInstanceID, int wfitemID, string userName);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/UpdateWFItem", IsOneWay = true)]
        void UpdateWFItem(string connectonString, WFItem wfitem, string userName);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/RemoveDocumentsFromWFItem", IsOneWay = true)]
        void RemoveDocumentsFromWFItem(string connectionString, int wfitemID, List<int> docinfoIDs, string userName);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/RemoveDocumentFromWFItem", IsOneWay = true)]
        void RemoveDocumentFromWFItem(string connectionString, int wfitemID, int docinfoID, string userName);

        /// <summary>
        /// Unlike the surrounding link operations, MoveDocumentToWFItem is request-reply and
        /// returns a bool. It takes the source item and the document, and it names the destination
        /// by both an ID and a title.
        /// </summary>
        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/MoveDocumentToWFItem")]
        bool MoveDocumentToWFItem(string connectionString, int sourceWFItemID, int documentID, int destinationWFItemID, string destinationWFItemTitle, string userName);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/SetWFItemOwner", IsOneWay = true)]
        void SetWFItemOwner(string connectionString, int wfitemID, string ownedBy, string userName);

        /// <summary>
        /// Accepting or declining a possible match names the workflow item and the document by ID.
        /// GetMatchingRules returns the MatchingRules for one connection string.
        /// </summary>
        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/AcceptPossibleMatch", IsOneWay = true)]
        void AcceptPossibleMatch(string connectionString, int wfitemID, int docinfoID, string userName);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/DeclinePossibleMatch", IsOneWay = true)]
        void DeclinePossibleMatch(string connectionString, int wfitemID, int docinfoID, string userName);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/GetMatchingRules")]
        MatchingRules GetMatchingRules(string connnectionString);

        /// <summary>
        /// Workflow item types, groups and task templates each have the same set of operations.
        /// They are a get by ID, a one-way delete by ID that takes no user name, an add that
        /// returns an int, a one-way modify by ID with a changes object, and a get-all that returns
        /// a list.
        /// </summary>
        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/GetWFItemTypeByID")]
        WFItemType GetWFItemTypeByID(string connectionString, int wfitemTypeID);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/DeleteWFItemTypeByID", IsOneWay = true)]
        void DeleteWFItemTypeByID(string connectionString, int wfitemTypeID);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/AddNewWFItemType")]
        int AddNewWFItemType(string connectionString, WFItemType wfitemTypeToAdd, string userName);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/ModifyWFItemType", IsOneWay = true)]
        void ModifyWFItemType(string connectionString, int wfitemTypeID, WFItemType wfitemTypeChanges, string userName);

        /// <summary>
        /// Links between a type and a group, or between a type and a task template, are made and
        /// removed by the two int IDs, and each of these calls is one-way.
        /// </summary>
        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/AddWFItemTypeToGroup", IsOneWay = true)]
        void AddWFItemTypeToGroup(string connectionString, int wfitemTypeID, int groupID, string userName);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/RemoveWFItemTypeFromGroup", IsOneWay = true)]
        void RemoveWFItemTypeFromGroup(string connectionString, int wfitemTypeID, int groupID, string userName);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/AddTaskTemplateToWFItemType", IsOneWay = true)]
        void AddTaskTemplateToWFItemType(string connectionString, int wfitemTypeID, int taskTemplateID, string userName);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/RemoveTaskTemplateFromWFItemType", IsOneWay = true)]
        void RemoveTaskTemplateFromWFItemType(string connectionString, int wfitemTypeID, int taskTemplateID, string userName);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/GetAllWFItemTypes")]
        List<WFItemType> GetAllWFItemTypes(string connectionString);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/GetWFItemGroupByID")]
        WFItemGroup GetWFItemGroupByID(string connectionString, int wfitemGroupID);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/DeleteWFItemGroupByID", IsOneWay = true)]
        void DeleteWFItemGroupByID(string connectionString, int wfitemGroupID);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/ModifyWFItemGroup", IsOneWay = true)]
        void ModifyWFItemGroup(string connectionString, int wfitemGroupID, WFItemGroup wfitemGroupChanges, string userName);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/AddNewWFItemGroup")]
        int AddNewWFItemGroup(string connectionString, WFItemGroup wfitemGroupToAdd, string userName);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/GetAllWFItemGroups")]
        List<WFItemGroup> GetAllWFItemGroups(string connectionString);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/GetTaskTemplateByID")]
        TaskTemplate GetTaskTemplateByID(string connectionString, int taskTemplateID);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/DeleteTaskTemplateByID", IsOneWay = true)]
        void DeleteTaskTemplateByID(string connectionString, int taskTemplateID);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/AddNewTaskTemplate")]
        int AddNewTaskTemplate(string connectionString, TaskTemplate taskTemplateToAdd, string userName);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/ModifyTaskTemplate", IsOneWay = true)]
        void ModifyTaskTemplate(string connectionString, int taskTemplateID, TaskTemplate taskTemplateChanges, string userName);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/GetAllTaskTemplates")]
        List<TaskTemplate> GetAllTaskTemplates(string connectionString);

        /// <summary>
        /// The two external custom-data reads take no connection string, so the data source is not
        /// named in the call. One passes a column and a value, the other a complete SQL query
        /// string.
        /// </summary>
        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/GetExternalCustomDataEX")]
        List<CustomDataEX> GetExternalCustomDataEX(string queryColumn, string queryValue);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/GetExternalCustomDataEXUsingSQL")]
        List<CustomDataEX> GetExternalCustomDataEXUsingSQL(string sqlQueryString);
    }
}
