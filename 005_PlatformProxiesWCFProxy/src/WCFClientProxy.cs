/*
 * WCF client for the IServerProxyCore contract, in which each operation passes its arguments
 * unchanged to the private Channel property and returns the service's result. Channel hides
 * ClientBase.Channel behind a transparent proxy that is built on first use. Every call reaches
 * ChannelWithoutSynchronizationContext.Invoke as a message; Invoke clears the thread's
 * SynchronizationContext, calls the matching method on the real WCF channel by reflection, and
 * then restores the context. A return value or an exception thrown by the channel is packed into a
 * ReturnMessage, so callers see the same result or exception as if they had called the channel
 * directly. The fixed properties describe a client-side, duplex-capable WCF proxy for a standard
 * server.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;

using Platform.Core.Authentication;
using Platform.Core.Objects;
using Platform.Core.Plugins;
using Platform.Core.Proxies;

namespace Platform.Proxies.WCFProxy
{
    /// <summary>
    /// The Client Proxy Class for communicating via WCF 
    /// </summary>
    [DebuggerStepThrough]
    [PluginAttribute(PluginType.Client)]
    public class WCFClientProxy : ClientBase<IServerProxyCore>, IServerProxyCore
    {
        /// <summary>
        /// Holds the transparent proxy. It stays null until Channel is first read, and after that
        /// the same proxy serves every call made through this client.
        /// </summary>
        private IServerProxyCore m_objChannel;

        #region Constructor
        #endregion

        #region Channel
        /// <summary>
        /// The service channel, whose calls run without the calling thread's synchronization context:
        /// under Mono the HTTP transport now and then hands a step of a call to that context and waits
        /// for it, so a call from the Windows Forms thread, whose context runs nothing while the thread
        /// waits, would never end
        /// </summary>
        private new IServerProxyCore Channel
        {
            get
            {
                // This must read base.Channel rather than Channel, because inside this class
                // Channel means this property, and reading it here would recurse until the stack
                // overflows.
                if (m_objChannel == null)
                    m_objChannel = (IServerProxyCore)new ChannelWithoutSynchronizationContext(base.Channel).GetTransparentProxy();
                return m_objChannel;
            }
        }

        /// <summary>
        /// Remoting proxy for the IServerProxyCore interface. Passing typeof(IServerProxyCore) to
        /// the base constructor is what lets the object from GetTransparentProxy be cast to that
        /// interface, and every interface call on that object is delivered to Invoke as a message.
        /// </summary>
        private sealed class ChannelWithoutSynchronizationContext : RealProxy
        {
            /// <summary>
            /// The real WCF channel (base.Channel) that every intercepted call is forwarded to.
            /// </summary>
            private readonly IServerProxyCore m_objChannel;

            public ChannelWithoutSynchronizationContext(IServerProxyCore channel)
                : base(typeof(IServerProxyCore))
            {
                m_objChannel = channel;
            }

            /// <summary>
            /// Runs once per call on the calling thread, so the context is cleared only for that
            /// thread and only while that one call lasts.
            /// </summary>
            public override IMessage Invoke(IMessage msg)
            {
                // Interface calls on a transparent proxy arrive as method call messages, which
                // carry the called method's MethodBase and its argument array.
                IMethodCallMessage objCall = (IMethodCallMessage)msg;
                // Kept so it can be put back afterwards. It may already be null, for example on a
                // thread-pool thread, and in that case null is restored.
                SynchronizationContext objContext = SynchronizationContext.Current;
                // From here until the finally block, SynchronizationContext.Current is null on
                // this thread, so nothing inside the WCF call can post work back to the caller's
                // context.
                SynchronizationContext.SetSynchronizationContext(null);
                try
                {
                    // Invokes the same method on the real channel with the caller's arguments; for
                    // a void method Invoke yields null, which becomes the return value. The
                    // message reports no out arguments (null, count 0) and hands the caller's
                    // LogicalCallContext back with the result.
                    return new ReturnMessage(objCall.MethodBase.Invoke(m_objChannel, objCall.Args), null, 0, objCall.LogicalCallContext, objCall);
                }
                catch (TargetInvocationException ex)
                {
                    // Reflection wraps whatever the channel throws, such as a FaultException, in a
                    // TargetInvocationException. Returning the inner exception makes the
                    // transparent proxy throw the channel's own exception at the caller's call
                    // site rather than the wrapper. Exceptions raised by MethodBase.Invoke itself,
                    // rather than by the channel, are not caught and leave Invoke directly.
                    return new ReturnMessage(ex.InnerException, objCall);
                }
                finally
                {
                    // This sits in finally so the context comes back after success and after an
                    // exception alike. If it were left null, later code on a Windows Forms thread
                    // would find no SynchronizationContext.Current to post to the UI thread with.
                    SynchronizationContext.SetSynchronizationContext(objContext);
                }
            }
        }
        #endregion

        #region Properties
        ///<summary>
        /// Returns the address of the service endpoint this proxy talks to
        ///</summary>
        public string ServiceURL
        {
            // Derived from the ClientBase endpoint address, so it reflects the endpoint from
            // configuration or from the constructor; AbsoluteUri gives the full escaped URI
            // string.
            get { return this.Endpoint.Address.Uri.AbsoluteUri; }
            set{}
        }

        ///<summary>
        /// Is the Proxy Server Side?
        ///</summary>
        ///<remarks>
        ///   <para>
        /// IsServerSide is a property that helps the engine know where the server proxy is used/located.
        /// If a Proxy is running embedded on a user's machine, this value should
        /// be false.  If a Proxy is running centrally on a server, this value should
        /// be true.
        /// </para>
        /// </remarks>
        public bool IsServerSide
        {
            get { return false; }
        }

        ///<summary>
        /// Is the particular communication channel Duplex Capable?
        ///</summary>
        public bool IsDuplexCapable
        {
            get { return true; }
        }

        ///<summary>
        /// Returns the type of communication this particular server proxy uses
        ///</summary>
        public ServerCommunicationType CommunicationType { get { return ServerCommunicationType.WCFService; } }

        ///<summary>
        /// Returns the type of Server this proxy represents
        ///</summary>
        public ServerType TypeOfServer { get { return ServerType.StandardServer; } }
        #endregion

        /// <summary>
        /// About and every operation below go through the wrapped Channel. They therefore run
        /// without the caller's synchronization context, and they fail with the channel's own
        /// exception type.
        /// </summary>
        public string About() { return Channel.About(); }

        /// <summary>
        /// The connection string is sent to the service as given, and the DBInfo comes back from
        /// it; this class opens no database itself.
        /// </summary>
        public DBInfo GetDatabaseInformation(string ConnectionString) { return Channel.GetDatabaseInformation(ConnectionString); }

        public void SetDatabaseProperties(string ConnectionString, string DatabaseName, string ItemsFullPath)
        {
            Channel.SetDatabaseProperties(ConnectionString, DatabaseName, ItemsFullPath);
        }

        /// <summary>
        /// The whole file comes back as one byte array in a single reply, whether it is looked up
        /// by name here or by ID in GetFileByID.
        /// </summary>
        public byte[] GetFileByName(string ConnectionString, string FileName) { return Channel.GetFileByName(ConnectionString, FileName); }

        public byte[] GetFileByID(string ConnectionString, int FileInfoID) { return Channel.GetFileByID(ConnectionString, FileInfoID); }

        /// <summary>
        /// All seven arguments go to the service in the same order. The combination of
        /// storeInDatabase and the two paths is not checked here, so the service decides what it
        /// means.
        /// </summary>
        public void AddFileToDocument(
            string ConnectionString, 
            FileInformation fileInfo, 
            int docInfoID, 
            bool storeInDatabase, 
            string relativeStoragePath, 
            string itemsStoragePath,
            string userName)
        {
            Channel.AddFileToDocument(
                ConnectionString, 
                fileInfo, 
                docInfoID, 
                storeInDatabase, 
                relativeStoragePath, 
                itemsStoragePath, 
                userName);
        }

        public void RemoveFileFromDocument(string ConnectionString, int fileInfoID, int docInfoID, string userName)
        {
            Channel.RemoveFileFromDocument(ConnectionString, fileInfoID, docInfoID, userName);
        }

        public void RemoveFile(string ConnectionString, FileInformation fileInformation, string userName)
        {
            Channel.RemoveFile(ConnectionString, fileInformation, userName);
        }

        /// <summary>
        /// The four document and WFItem custom-data queries differ only in what they forward. The
        /// plain forms send a Name, a Value and a QueryLikeness operand, while the EX forms send a
        /// Value and a columnID; the QueryResult is whatever the service builds.
        /// </summary>
        public QueryResult QueryForDocumentsByCustomData(string ConnectionString, string Name, string Value, QueryLikeness Operand)
        {
            return Channel.QueryForDocumentsByCustomData(ConnectionString, Name, Value, Operand);
        }

        public QueryResult QueryForWFItemsByDocumentCustomData(string ConnectionString, string Name, string Value, QueryLikeness Operand)
        {
            return Channel.QueryForWFItemsByDocumentCustomData(ConnectionString, Name, Value, Operand);
        }

        public QueryResult QueryForDocumentsByCustomDataEX(string ConnectionString, string Value, int columnID)
        {
            return Channel.QueryForDocumentsByCustomDataEX(ConnectionString, Value, columnID);
        }

        public QueryResult QueryForWFItemsByDocumentCustomDataEX(string ConnectionString, string Value, int columnID)
        {
            return Channel.QueryForWFItemsByDocumentCustomDataEX(ConnectionString, Value, columnID);
        }


        /// <summary>
        /// The QueryAll forms forward the same argument shapes as the queries above. The range
        /// forms add a from and to pair that is passed as strings, with no parsing or ordering done
        /// here.
        /// </summary>
        public QueryResult QueryAllByCustomData(string ConnectionString, string name, string value, QueryLikeness operand)
        {
            return Channel.QueryAllByCustomData(ConnectionString, name, value, operand);
        }

        public QueryResult QueryAllByCustomDataEX(string ConnectionString, string value, int columnID)
        {
            return Channel.QueryAllByCustomDataEX(ConnectionString, value, columnID);
        }

        public QueryResult QueryAllByCustomDataEXRange(string ConnectionString, string valueFrom, string valueTo, int columnID)
        {
            return Channel.QueryAllByCustomDataEXRange(ConnectionString, valueFrom, valueTo, columnID);
        }

        public QueryResult QueryForDocumentsByCustomDataEXRange(string ConnectionString, string ValueFrom, string ValueTo, int columnID)
        {
            return Channel.QueryForDocumentsByCustomDataEXRange(ConnectionString, ValueFrom, ValueTo, columnID);
        }

        public QueryResult QueryForWFItemsByDocumentCustomDataRange(string ConnectionString, string ValueFrom, string ValueTo, int columnID)
        {
            return Channel.QueryForWFItemsByDocumentCustomDataRange(ConnectionString, ValueFrom, ValueTo, columnID);
        }
        /// <summary>
        /// Query for WFItems based on a filter.
        /// </summary>
        public QueryResult QueryWFItemsUsingFilter(string connectionString, WFItemQueryFilter filter, string userName)
        {
            // The filter travels as one argument and this method adds nothing to it, so an empty
            // or null filter reaches the service as it is.
            return Channel.QueryWFItemsUsingFilter(connectionString, filter, userName);
        }

        public User LogonUser(string Username, string Password)
        {
            // The logon and account methods forward credentials unchanged. The User or bool
            // result, including what a failed logon returns, comes from the service.
            return Channel.LogonUser(Username, Password);
        }

        public User LogonUserGuid(string Username, string Password, Guid UserGuid)
        {
            return Channel.LogonUserGuid(Username, Password, UserGuid);
        }

        public bool LogOut(string Username)
        {
            return Channel.LogOut(Username);
        }

        public bool ChangePassword(string Username, string OldPassword, string NewPassword)
        {
            return Channel.ChangePassword(Username, OldPassword, NewPassword);
        }

        public bool LockUserAccount(string Username)
        {
            return Channel.LockUserAccount(Username);
        }

        public int AddNewItemNamingInfo(string ConnectionString, string ItemNamingName, string ItemNamingString)
        {
            // The int returned comes straight from the service; the two naming methods that follow
            // take an ItemNamingID from the caller as their second argument.
            return Channel.AddNewItemNamingInfo(ConnectionString, ItemNamingName, ItemNamingString);
        }

        public void ModifyItemNamingInfo(string ConnectionString, int ItemNamingID, string ItemNamingName, string ItemNamingString)
        {
            Channel.ModifyItemNamingInfo(ConnectionString, ItemNamingID, ItemNamingName, ItemNamingString);
        }

        public void ApplyItemNamingInfoToDocuments(string ConnectionString, int ItemNamingID, List<int> DocumentIDs)
        {
            // The whole DocumentIDs list goes in one call, so the service receives every ID in a
            // single request rather than one request per document.
            Channel.ApplyItemNamingInfoToDocuments(ConnectionString, ItemNamingID, DocumentIDs);
        }

        public int CreateCustomDataColumn(string ConnectionString, CustomDataEXInfo customDataExColumn)
        {
            return Channel.CreateCustomDataColumn(ConnectionString, customDataExColumn);
        }

        
        public void ModifyCustomDataEX(string ConnectionString, string originalValue, CustomDataEX newCustomDataEX, string userName)
        {
            // originalValue travels alongside the new CustomDataEX, so the service gets both the
            // old value and its replacement in one call.
            Channel.ModifyCustomDataEX(ConnectionString, originalValue, newCustomDataEX, userName);
        }

        public void RemoveCustomDataEX(string ConnectionString, CustomDataEX customdataEX, string userName)
        {
            Channel.RemoveCustomDataEX(ConnectionString, customdataEX, userName);
        }

        
        public void AddCustomDataEXToDocument(string ConnectionString, CustomDataEX customdataEX, int docInfoID, string userName)
        {
            Channel.AddCustomDataEXToDocument(ConnectionString, customdataEX, docInfoID, userName);
        }


        public List<string> GetCustomDataLookupValues(string connectionstring, int customDataColumnID)
        {
            // The lookup values and the EX records come back as lists that the service builds for
            // the given customDataColumnID.
            return Channel.GetCustomDataLookupValues(connectionstring, customDataColumnID);
        }


        public List<CustomDataEX> GetCustomDataEXRecords(string connectionString, int customDataColumnID, string keyValue)
        {
            return Channel.GetCustomDataEXRecords(connectionString, customDataColumnID, keyValue);
        }


        public Document GetDocumentByID(string ConnectionString, int docInfoID)
        {
            return Channel.GetDocumentByID(ConnectionString, docInfoID);
        }

        public int AddNewDocument(string connectionString, Document document, string userName)
        {
            // AddNewDocument returns the service's int. DeleteDocumentByID and UpdateDocument
            // return nothing, so a failure in them shows only as an exception thrown through the
            // channel.
            return Channel.AddNewDocument(connectionString, document, userName);
        }

        public void DeleteDocumentByID(string ConnectionString, int docinfoID, string userName)
        {
            Channel.DeleteDocumentByID(ConnectionString, docinfoID, userName);
        }

        public void UpdateDocument(string connectonString, Document document, string userName)
        {
            Channel.UpdateDocument(connectonString, document, userName);
        }

        public int AddNoteToDocument(string ConnectionString, Note note, int docInfoID, string userName)
        {
            // Both note adders return the int the service gives back. They differ only in whether
            // the note is attached by docInfoID or by wfItemID.
            return Channel.AddNoteToDocument(ConnectionString, note, docInfoID, userName);
        }

        public int AddNoteToWFItem(string ConnectionString, Note note, int wfItemID, string userName)
        {
            return Channel.AddNoteToWFItem(ConnectionString, note, wfItemID, userName);
        }

        public void RemoveNote(string ConnectionString, Note note, string userName)
        {
            Channel.RemoveNote(ConnectionString, note, userName);
        }

        
        public void ModifyNote(string ConnectionString, Note note, string newNoteText, string userName)
        {
            Channel.ModifyNote(ConnectionString, note, newNoteText, userName);
        }

        public WFItem GetWFItemByID(string connectionString, int wfitemID)
        {
            return Channel.GetWFItemByID(connectionString, wfitemID);
        }

        public int AddNewWFItem(string connectionString, WFItem wfitem, string userName)
        {
            return Channel.AddNewWFItem(connectionString, wfitem, userName);
        }

        public void AddWFItemToWorkFlow(string connectionString, Guid wfitemInstanceID, int wfitemID, string userName)
        {
            // The workflow calls from here through CheckInWFItem each pass the item both as a Guid
            // instance ID and as an int wfitemID, and the service receives both unchanged.
            Channel.AddWFItemToWorkFlow(connectionString, wfitemInstanceID, wfitemID, userName);
        }

        public void StartWFItemWorkFlow(string connectionString, Guid wfitemInstanceID, int wfitemID, WFItemStatus itemStatus, string userName)
        {
            Channel.StartWFItemWorkFlow(connectionString, wfitemInstanceID, wfitemID, itemStatus, userName);
        }

        public void StopWFItemWorkFlow(string connectionString, Guid wfitemInstanceID, int wfitemID, WFItemStatus itemStatus, string userName)
        {
            Channel.StopWFItemWorkFlow(connectionString, wfitemInstanceID, wfitemID, itemStatus, userName);
        }

        public void AddDocumentsToWFItem(string connectionString, int wfitemID, List<int> docinfoIDs, string userName)
        {
            // The list form sends every docinfoID in one call, while AddDocumentToWFItem sends one
            // ID per call. AddDocumentToWFItemTitle names the target WFItem by title instead of by
            // ID.
            Channel.AddDocumentsToWFItem(connectionString, wfitemID, docinfoIDs, userName);
        }

        public void AddDocumentToWFItem(string connectionString, int wfitemID, int docinfoID, string userName)
        {
            Channel.AddDocumentToWFItem(connectionString, wfitemID, docinfoID, userName);
        }

        public void AddDocumentToWFItemTitle(string connectionString, string wfitemTitle, int docinfoID, string userName)
        {
            Channel.AddDocumentToWFItemTitle(connectionString, wfitemTitle, docinfoID, userName);
        }

        public void AddMissingDocumentToWFItem(string connectionString, int wfitemID, Document docInfo, string userName)
        {
            Channel.AddMissingDocumentToWFItem(connectionString, wfitemID, docInfo, userName);
        }

        public void RemoveMissingDocumentFromWFItem(string connectionString, int wfitemID, Document docInfo, string userName)
        {
            Channel.RemoveMissingDocumentFromWFItem(connectionString, wfitemID, docInfo, userName);
        }

        public void ChangeWFItemStatus(string connectionString, Guid wfitemInstanceID, int wfitemID, WFItemStatus itemStatus, string userName)
        {
            Channel.ChangeWFItemStatus(connectionString, wfitemInstanceID, wfitemID, itemStatus, userName);
        }

        public void CheckOutWFItem( string connectionString, Guid wfitemInstanceID, int wfitemID, string userName)
        {
            Channel.CheckOutWFItem(connectionString, wfitemInstanceID, wfitemID, userName);
        }

        public void CheckInWFItem(string connectionString, Guid wfitemInstanceID, int wfitemID, string userName)
        {
            Channel.CheckInWFItem(connectionString, wfitemInstanceID, wfitemID, userName);
        }

        public void UpdateWFItem(string connectonString, WFItem wfitem, string userName)
        {
            Channel.UpdateWFItem(connectonString, wfitem, userName);
        }

        public void RemoveDocumentsFromWFItem(string connectionString, int wfitemID, List<int> docinfoIDs, string userName)
        {
            Channel.RemoveDocumentsFromWFItem(connectionString, wfitemID, docinfoIDs, userName);
        }

        public void RemoveDocumentFromWFItem(string connectionString, int wfitemID, int docinfoID, string userName)
        {
            Channel.RemoveDocumentFromWFItem(connectionString, wfitemID, docinfoID, userName);
        }

        public bool MoveDocumentToWFItem(string connectionString, int sourceWFItemID, int documentID, int destinationWFItemID, string destinationWFItemTitle, string userName)
        {
            // This is the only WFItem method that returns a bool. Both destinationWFItemID and
            // destinationWFItemTitle are forwarded, and the service chooses which of them it uses.
            return Channel.MoveDocumentToWFItem(connectionString, sourceWFItemID, documentID, destinationWFItemID, destinationWFItemTitle, userName);
        }

        public void SetWFItemOwner(string connectionString, int wfitemID, string ownedBy, string userName)
        {
            Channel.SetWFItemOwner(connectionString, wfitemID, ownedBy, userName);
        }

        public void AcceptPossibleMatch(string connectionString, int wfitemID, int docinfoID, string userName)
        {
            // Accept and decline take the same arguments and differ only in the channel operation
            // they call.
            Channel.AcceptPossibleMatch(connectionString, wfitemID, docinfoID, userName);
        }

        public void DeclinePossibleMatch(string connectionString, int wfitemID, int docinfoID, string userName)
        {
            Channel.DeclinePossibleMatch(connectionString, wfitemID, docinfoID, userName);
        }

        public MatchingRules GetMatchingRules(string connnectionString)
        {
            return Channel.GetMatchingRules(connnectionString);
        }

        public WFItemType GetWFItemTypeByID(string connectionString, int wfitemTypeID)
        {
            // The WFItemType, WFItemGroup and TaskTemplate methods all follow one pattern. Each
            // has GetXByID and DeleteXByID, AddNewX returning the service's int, ModifyX taking an
            // ID plus a changes object, and GetAllX returning a list.
            return Channel.GetWFItemTypeByID(connectionString, wfitemTypeID);
        }

        public void DeleteWFItemTypeByID(string connectionString, int wfitemTypeID)
        {
            // Unlike the add and modify methods, the delete-by-ID methods for types, groups and
            // templates send no userName.
            Channel.DeleteWFItemTypeByID(connectionString, wfitemTypeID);
        }

        public int AddNewWFItemType(string connectionString, WFItemType wfitemTypeToAdd, string userName)
        {
            return Channel.AddNewWFItemType(connectionString, wfitemTypeToAdd, userName);
        }

        public void ModifyWFItemType(string connectionString, int wfitemTypeID, WFItemType wfitemTypeChanges, string userName)
        {
            Channel.ModifyWFItemType(connectionString, wfitemTypeID, wfitemTypeChanges, userName);
        }

        public void AddWFItemTypeToGroup(string connectionString, int wfitemTypeID, int groupID, string userName)
        {
            // Group and task-template links are added and removed by ID pair, and each of these
            // four calls sends the type ID first and the other ID second.
            Channel.AddWFItemTypeToGroup(connectionString, wfitemTypeID, groupID, userName);
        }

        public void RemoveWFItemTypeFromGroup(string connectionString, int wfitemTypeID, int groupID, string userName)
        {
            Channel.RemoveWFItemTypeFromGroup(connectionString, wfitemTypeID, groupID, userName);
        }

        public void AddTaskTemplateToWFItemType(string connectionString, int wfitemTypeID, int taskTemplateID, string userName)
        {
            Channel.AddTaskTemplateToWFItemType(connectionString, wfitemTypeID, taskTemplateID, userName);
        }        

        public void RemoveTaskTemplateFromWFItemType(string connectionString, int wfitemTypeID, int taskTemplateID, string userName)
        {
            Channel.RemoveTaskTemplateFromWFItemType(connectionString, wfitemTypeID, taskTemplateID, userName);
        }

        public List<WFItemType> GetAllWFItemTypes(string connectionString)
        {
            return Channel.GetAllWFItemTypes(connectionString);
        }

        public WFItemGroup GetWFItemGroupByID(string connectionString, int wfitemGroupID)
        {
            return Channel.GetWFItemGroupByID(connectionString, wfitemGroupID);
        }

        public void DeleteWFItemGroupByID(string connectionString, int wfitemGroupID)
        {
            Channel.DeleteWFItemGroupByID(connectionString, wfitemGroupID);
        }

        public void ModifyWFItemGroup(string connectionString, int wfitemGroupID, WFItemGroup wfitemGroupChanges, string userName)
        {
            Channel.ModifyWFItemGroup(connectionString, wfitemGroupID, wfitemGroupChanges, userName);
        }

        public int AddNewWFItemGroup(string connectionString, WFItemGroup wfitemGroupToAdd, string userName)
        {
            return Channel.AddNewWFItemGroup(connectionString, wfitemGroupToAdd, userName);
        }

        public List<WFItemGroup> GetAllWFItemGroups(string connectionString)
        {
            return Channel.GetAllWFItemGroups(connectionString);
        }

        public TaskTemplate GetTaskTemplateByID(string connectionString, int taskTemplateID)
        {
            return Channel.GetTaskTemplateByID(connectionString, taskTemplateID);
        }

        public void DeleteTaskTemplateByID(string connectionString, int taskTemplateID)
        {
            Channel.DeleteTaskTemplateByID(connectionString, taskTemplateID);
        }

        public int AddNewTaskTemplate(string connectionString, TaskTemplate taskTemplateToAdd, string userName)
        {
            return Channel.AddNewTaskTemplate(connectionString, taskTemplateToAdd, userName);
        }

        public void ModifyTaskTemplate(string connectionString, int taskTemplateID, TaskTemplate taskTemplateChanges, string userName)
        {
            Channel.ModifyTaskTemplate(connectionString, taskTemplateID, taskTemplateChanges, userName);
        }

        public List<TaskTemplate> GetAllTaskTemplates(string connectionString)
        {
            return Channel.GetAllTaskTemplates(connectionString);
        }

        public List<CustomDataEX> GetExternalCustomDataEX(string queryColumn, string queryValue)
        {
            // The two external custom-data queries take no connection string. The column and
            // value, or the SQL text, are sent to the service unchanged.
            return Channel.GetExternalCustomDataEX(queryColumn, queryValue);
        }

        public List<CustomDataEX> GetExternalCustomDataEXUsingSQL(string sqlQueryString)
        {
            return Channel.GetExternalCustomDataEXUsingSQL(sqlQueryString);
        }
    }
}
