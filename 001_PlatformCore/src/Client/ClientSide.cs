/*
 * Exposes one shared client-side object that implements the server interfaces by passing each call
 * to a single proxy plug-in, chosen when the instance is built. The Singleton base creates the
 * object on the first Instance() call through the protected internal constructor. That constructor
 * empties the user name and connection string and then runs SetupClientSideProxy.
 * SetupClientSideProxy looks for client-type proxy plug-ins beside the executing assembly, or
 * failing that in a folder named in app settings, then builds them and picks one. After that, most
 * members hand their arguments to m_objProxy and return its result unchanged. The logon methods
 * and GetDatabaseInformation also record state on the shared instance.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using Platform.Core.Objects;
using Platform.Core.Proxies;
using Platform.Core.ImportExport;
using Platform.Core.Plugins;
using Platform.Core.Authentication;
using Platform.Core.Resources;

namespace Platform.Core.Client
{
	/// <summary>
	/// Class representing the client side of the Platform project that serves as the proxy communicator between clients and servers.
	/// </summary>
	public class ClientSide : Singleton<ClientSide>, IServerProxyCore, IServerCore
	{
		#region private members

		/// <summary>
		/// The one transport used by every forwarding member. It is assigned only in
		/// SetupClientSideProxy and stays null if no plug-in could be built, in which case each
		/// forwarding member throws NullReferenceException.
		/// </summary>
		private IServerProxyCore m_objProxy;
		/// <summary>
		/// Emptied by the constructor and overwritten by GetDatabaseInformation or the property
		/// setter; within this class only the property getter reads it.
		/// </summary>
		private string m_strClientConnectionString;
		/// <summary>
		/// Emptied by the constructor, then set by each logon call that returns normally from the
		/// proxy; a logon whose proxy call throws leaves it unchanged.
		/// </summary>
		private string m_strCurrentUserName;

		#endregion

		#region public interface

		#region IProxyClient member functions

        /// <summary>
        /// Asks the proxy to authenticate and records who logged on. If the proxy returns a User,
        /// CurrentUserName takes that object's UserName. If it returns null, CurrentUserName takes
        /// the name passed in and null goes back to the caller.
        /// </summary>
        public User LogonUser(String Username, String Password)
        {
            User loggedOnUser;

            try
            {
                loggedOnUser = m_objProxy.LogonUser(Username, Password);

                if (loggedOnUser != null)
                    CurrentUserName = loggedOnUser.UserName;
                else
                    CurrentUserName = Username;
            }
            catch (Exception)
            {
                // Reached when the proxy throws, including when m_objProxy is null. The exception
                // is swallowed and the caller gets a new User that carries only the given name, so
                // a non-null result does not by itself show the logon succeeded.
                loggedOnUser = new User();
                loggedOnUser.UserName = Username;
            }

            return loggedOnUser;
        }

        /// <summary>
        /// Same flow as LogonUser, with the extra guid passed on to the proxy. CurrentUserName is
        /// set from the returned User, or from Username when null comes back. On any exception a
        /// bare User holding only the given name is returned, and CurrentUserName keeps its earlier
        /// value.
        /// </summary>
        public User LogonUserGuid(String Username, String Password, System.Guid TicketGuid)
        {
            User loggedOnUser;

            try
            {
                loggedOnUser = m_objProxy.LogonUserGuid(Username, Password, TicketGuid);

                if (loggedOnUser != null)
                    CurrentUserName = loggedOnUser.UserName;
                else
                    CurrentUserName = Username;
            }
            catch (Exception)
            {
                loggedOnUser = new User();
                loggedOnUser.UserName = Username;
            }

            return loggedOnUser;
        }

		/// <summary>
		/// Only forwards to the proxy; CurrentUserName is not cleared here, so it still holds the
		/// last logged-on name after a logout.
		/// </summary>
		public bool LogOut(String Username)
		{
			return m_objProxy.LogOut( Username );
		}
		
		/// <summary>
		/// Call the server side to change the specified user's password.
		/// </summary>
		/// <param name="Username"></param>
		/// <param name="OldPassword"></param>
		/// <param name="NewPassword"></param>
		/// <returns></returns>
		public bool ChangePassword(String Username,String OldPassword,String NewPassword)
		{
			return m_objProxy.ChangePassword(Username,OldPassword,NewPassword);
		}
		
		/// <summary>
		/// Like every member below, exceptions from the proxy are not caught here and reach the
		/// caller, unlike in the two logon methods.
		/// </summary>
		public bool LockUserAccount(String userName)
		{
			return m_objProxy.LockUserAccount( userName );
		}
		#endregion

		#region IPlatformCore member functions

		#region Document
        /// <summary>
        /// The document members send the connection string given on each call, not
        /// ClientConnectionString; the id returned by AddNewDocument is whatever the proxy returns.
        /// </summary>
        public Document GetDocumentByID(String ConnectionString, int docinfoID)
        {
            return m_objProxy.GetDocumentByID(ConnectionString, docinfoID);
        }

        public int AddNewDocument(String connectionString, Document document, String userName)
        {
            return m_objProxy.AddNewDocument(connectionString, document, userName);
        }

        public void DeleteDocumentByID(String ConnectionString, int docinfoID, String userName)
        {
            m_objProxy.DeleteDocumentByID(ConnectionString, docinfoID, userName);
        }

        public void UpdateDocument(String connectionString, Document docInfo, String userName)
        {
            m_objProxy.UpdateDocument(connectionString, docInfo, userName);
        }
		#endregion

		#region CustomDataEX

		/// <summary>
		/// The custom data members forward their objects and names as given; the column id returned
		/// here comes straight from the proxy.
		/// </summary>
		public int CreateCustomDataColumn(String ConnectionString, CustomDataEXInfo customDataExColumn)
		{
			return m_objProxy.CreateCustomDataColumn(ConnectionString, customDataExColumn);
		}

		public void ModifyCustomDataEX(String ConnectionString, String originalValue, CustomDataEX newCustomData, String userName)
		{
			m_objProxy.ModifyCustomDataEX(ConnectionString, originalValue, newCustomData, userName);
		}

		public void RemoveCustomDataEX(String ConnectionString, CustomDataEX customdataEX, String userName)
		{
			m_objProxy.RemoveCustomDataEX(ConnectionString, customdataEX, userName);
		}

		public void AddCustomDataEXToDocument(String ConnectionString, CustomDataEX customDataEX, int docInfoID, String Username)
		{
			m_objProxy.AddCustomDataEXToDocument(ConnectionString, customDataEX, docInfoID, Username);
		}

		public List<String> GetCustomDataLookupValues( String connectionstring, int customDataColumnID )
		{
		    return m_objProxy.GetCustomDataLookupValues( connectionstring, customDataColumnID );
		}

		public List<CustomDataEX> GetCustomDataEXRecords(String connectionString, int customDataColumnID, String keyValue)
		{
			return m_objProxy.GetCustomDataEXRecords(connectionString, customDataColumnID, keyValue);
		}
		/// <summary>
		/// This and the next member take no connection string, so only the query column and value,
		/// or the query text, reach the proxy.
		/// </summary>
		public List<CustomDataEX> GetExternalCustomDataEX(String queryColumn, String queryValue)
		{
			return m_objProxy.GetExternalCustomDataEX(queryColumn, queryValue);
		}
		/// <summary>
		/// The SQL text goes to the proxy exactly as given, with no checks or changes made here.
		/// </summary>
		public List<CustomDataEX> GetExternalCustomDataEXUsingSQL(String sqlQueryString)
		{
			return m_objProxy.GetExternalCustomDataEXUsingSQL(sqlQueryString);
		}
		#endregion

		#region MatchingRules
        /// <summary>
        /// Returns the proxy's MatchingRules object for the given connection string, including null
        /// if that is what the proxy returns.
        /// </summary>
        public MatchingRules GetMatchingRules(String connectionString)
        {
            return m_objProxy.GetMatchingRules(connectionString);
        }
		#endregion

		#region WFItemType
        public WFItemType GetWFItemTypeByID(String connectionString, int wfitemTypeID)
        {
            return m_objProxy.GetWFItemTypeByID(connectionString, wfitemTypeID);
        }

        /// <summary>
        /// The delete members take no user name, unlike the add, modify and group members, so none
        /// is sent to the proxy for deletions.
        /// </summary>
        public void DeleteWFItemTypeByID(String connectionString, int wfitemTypeID)
        {
            m_objProxy.DeleteWFItemTypeByID(connectionString, wfitemTypeID);
        }

        public int AddNewWFItemType(String connectionString, WFItemType wfitemTypeToAdd, String userName)
        {
            return m_objProxy.AddNewWFItemType(connectionString, wfitemTypeToAdd, userName);
        }

        /// <summary>
        /// Adding to and removing from a group both pass the item type id and group id together
        /// with the user name.
        /// </summary>
        public void AddWFItemTypeToGroup(String connectionString, int wfitemTypeID, int groupID, String userName)
        {
            m_objProxy.AddWFItemTypeToGroup(connectionString, wfitemTypeID, groupID, userName);
        }

        public void RemoveWFItemTypeFromGroup(String connectionString, int wfitemTypeID, int groupID, String userName)
        {
            m_objProxy.RemoveWFItemTypeFromGroup(connectionString, wfitemTypeID, groupID, userName);
        }

        public List<WFItemType> GetAllWFItemTypes(String connectionString)
        {
            return m_objProxy.GetAllWFItemTypes(connectionString);
        }

        public void ModifyWFItemType(String connectionString, int wfitemTypeID, WFItemType wfitemTypeChanges, String userName)
        {
            m_objProxy.ModifyWFItemType(connectionString, wfitemTypeID, wfitemTypeChanges, userName);
        }

        /// <summary>
        /// Task templates are linked to or unlinked from an item type by id pair; nothing here
        /// checks that either id exists.
        /// </summary>
        public void AddTaskTemplateToWFItemType(String connectionString, int wfitemTypeID, int taskTemplateID, String userName)
        {
            m_objProxy.AddTaskTemplateToWFItemType(connectionString, wfitemTypeID, taskTemplateID, userName);
        }

        public void RemoveTaskTemplateFromWFItemType(String connectionString, int wfitemTypeID, int taskTemplateID, String userName)
        {
            m_objProxy.RemoveTaskTemplateFromWFItemType(connectionString, wfitemTypeID, taskTemplateID, userName);
        }
		#endregion

		#region TaskTemplate
        /// <summary>
        /// The task template members follow the same pattern as the item type members: delete takes
        /// no user name, while add and modify pass one.
        /// </summary>
        public TaskTemplate GetTaskTemplateByID(String connectionString, int taskTemplateID)
        {
            return m_objProxy.GetTaskTemplateByID(connectionString,taskTemplateID);
        }

        public void DeleteTaskTemplateByID(String connectionString, int taskTemplateID)
        {
            m_objProxy.DeleteTaskTemplateByID(connectionString, taskTemplateID);
        }

        public int AddNewTaskTemplate(String connectionString, TaskTemplate taskTemplateToAdd, String userName)
        {
            return m_objProxy.AddNewTaskTemplate(connectionString, taskTemplateToAdd, userName);
        }

        public void ModifyTaskTemplate(String connectionString, int taskTemplateID, TaskTemplate taskTemplateChanges, String userName)
        {
            m_objProxy.ModifyTaskTemplate(connectionString, taskTemplateID, taskTemplateChanges, userName);
        }

        public List<TaskTemplate> GetAllTaskTemplates(String connectionString)
        {
            return m_objProxy.GetAllTaskTemplates(connectionString);
        }
		#endregion

		#region DBInfo

        /// <summary>
        /// Stores the connection string in ClientConnectionString before calling the proxy, so it
        /// is kept even when the proxy call then throws.
        /// </summary>
        public DBInfo GetDatabaseInformation(string ConnectionString)
        {
            this.ClientConnectionString = ConnectionString;

            return m_objProxy.GetDatabaseInformation(ConnectionString);
        }


        /// <summary>
        /// Does not update ClientConnectionString, even though it receives a connection string.
        /// </summary>
        public void SetDatabaseProperties(string ConnectionString, string DatabaseName, String ItemsFullPath)
        {
            m_objProxy.SetDatabaseProperties(ConnectionString, DatabaseName, ItemsFullPath);
        }
		#endregion


		#endregion

		#region Constructors

		/// <summary>
		/// Not public because the Singleton base's static constructor throws if the type has any
		/// public constructor; Singleton&lt;ClientSide&gt;.Instance() reaches it by reflection.
		/// Plug-in discovery runs only here, so it happens once, when the shared instance is first
		/// made; app settings changed later do not change the chosen transport.
		/// </summary>
		protected internal ClientSide()
		{
			CurrentUserName = String.Empty;
			ClientConnectionString = String.Empty;
			// Runs after both fields are set, so a transport that cannot be chosen still leaves
			// the names empty rather than null.
			SetupClientSideProxy();
		}

		#endregion

		#region Properties
        /// <summary>
        /// A clients connectionstring holder
        /// </summary>
        public string ClientConnectionString
        {
            set { m_strClientConnectionString = value; }
            get { return m_strClientConnectionString; }
        }

        public string CurrentUserName
        {
            set { m_strCurrentUserName = value; }
            get { return m_strCurrentUserName; }
        }

		/// <summary>
		/// Always false for this class, unlike the members below that read from the proxy.
		/// </summary>
		public bool IsServerSide
		{
            get { return false; }
		}

        /// <summary>
        /// Read from the chosen proxy on every access, not cached here.
        /// </summary>
        public bool IsDuplexCapable
        {
            get { return m_objProxy.IsDuplexCapable; }
        }

		public ServerCommunicationType CommunicationType
		{
            get { return m_objProxy.CommunicationType; }
		}

		public ServerType TypeOfServer
		{
            get { return m_objProxy.TypeOfServer; }
		}

		/// <summary>
		/// Both get and set go straight to the proxy. SetupClientSideProxy already sets it from app
		/// settings when the chosen transport is WebService; setting it later replaces that value
		/// on the proxy.
		/// </summary>
		public String ServiceURL
		{
            get { return m_objProxy.ServiceURL; }
            set { m_objProxy.ServiceURL = value; }
		}


		#endregion

		#region IServerCore member functions

		/// <summary>
		/// Returns the proxy's text as it is.
		/// </summary>
		public string About()
		{
            return m_objProxy.About();
		}

	    #endregion
	
		#endregion

        /// <summary>
        /// Builds the list of client proxy plug-ins, creates one object for each, and assigns
        /// m_objProxy. It searches the executing assembly's folder first and falls back to the
        /// configured plug-in folder only when the first search found no client plug-ins. Each kept
        /// plug-in is built from the first class name it lists, and one is chosen by transport name
        /// from app settings.
        /// </summary>
        private void SetupClientSideProxy()
        {
            List<PluginInfo> pluginInfos = new List<PluginInfo>();
            String tmpStr;
            List<FileInfo> filesProxyPluginList;
            List<PluginInfo> piPluginInfoList;

			// Any exception in this first search is swallowed. Plug-ins collected before the
			// failure are kept, and the configured-folder search below runs only if none were
			// collected.
			try {
				// this could be a file or this proxy could be embeded within an application
				tmpStr = ApplicationEnvironment.GetExecutingAssemblyPath();
				filesProxyPluginList = PluginUtilities.GetPluginFileList(tmpStr, StringResources.strProxyFilesExtension, typeof(IServerProxyCore));
				if(filesProxyPluginList.Count > 0) {
					// There should be a default one here (i.e. core proxy)
					foreach(FileInfo componentDllFile in filesProxyPluginList) {
						piPluginInfoList = PluginUtilities.GetPluginInfos(componentDllFile.FullName, typeof(IServerProxyCore));
						foreach(PluginInfo pi in piPluginInfoList) {
							// Only client-type entries are kept, and each entry found in each DLL
							// is checked.
							if(pi.PluginType == PluginType.Client) {
								pluginInfos.Add(pi);
							}
						}
					}
				}
			}
			catch {
			}

			// Runs only when the first search kept nothing. A missing or empty app setting skips
			// it, and exceptions here are not caught.
			if(pluginInfos.Count == 0) {
				tmpStr = ConfigurationManager.AppSettings.Get(StringResources.strProxyPluginDirectoryKey);
				if ( !String.IsNullOrEmpty(tmpStr) ) {
					filesProxyPluginList = PluginUtilities.GetPluginFileList(tmpStr, StringResources.strProxyFilesExtension, typeof(IServerProxyCore));
					if(filesProxyPluginList.Count > 0) {
						// There should be a default one here (i.e. core proxy)
						foreach(FileInfo componentDllFile in filesProxyPluginList) {
							piPluginInfoList = PluginUtilities.GetPluginInfos(componentDllFile.FullName, typeof(IServerProxyCore));
							foreach(PluginInfo pi in piPluginInfoList) {
								if(pi.PluginType == PluginType.Client) {
									pluginInfos.Add(pi);
								}
							}
						}
					}
				}
			}

			// Keyed by the upper-cased CommunicationType name, so plug-ins with the same transport
			// overwrite one another and the last one built is kept.
			Dictionary<String, IServerProxyCore> dicPlugins;
			dicPlugins = new Dictionary<String, IServerProxyCore>();
			foreach(PluginInfo pi in pluginInfos) {
				// The file must still exist, and the client type is checked again; only
				// PluginClasses[0] of each entry is instantiated.
				if(File.Exists(pi.PluginDLLFile) && pi.PluginType == PluginType.Client) {
					Assembly plugInAssembly = Assembly.LoadFile(pi.PluginDLLFile);
					IServerProxyCore newObject;
					try {
						newObject = (IServerProxyCore)plugInAssembly.CreateInstance(pi.PluginClasses[0]);
					} catch(TargetInvocationException) {
						// A proxy that cannot be built without its settings (WCF without a client endpoint) is left out
						continue;
					}
					String tmpType = newObject.CommunicationType.ToString();
					// Upper-casing the key here and the setting below makes the match ignore case:
					// a setting of webservice becomes WEBSERVICE and matches the key built from
					// ServerCommunicationType.WebService.
					dicPlugins[tmpType.ToUpper()] = newObject; 
				}
			}

			if(dicPlugins.Count > 0) {
				//
				// Use the assigned transport or use the core
				//
				try {
					// AppSettings.Get returns null for a missing key, so ToUpper throws
					// NullReferenceException, which is caught and treated like an empty setting.
					tmpStr = ConfigurationManager.AppSettings.Get(StringResources.strConfigFileProxyKey).ToUpper();
				} catch(System.NullReferenceException) {
					tmpStr = String.Empty;
				}
				// An empty setting, or one naming no built plug-in, falls back to the first value
				// the dictionary enumerates; a matching name selects that plug-in.
				if(tmpStr == String.Empty || !dicPlugins.ContainsKey(tmpStr)) {
					// Use the core plug-in: the first one that could be built
					this.m_objProxy = new List<IServerProxyCore>(dicPlugins.Values)[0];
				} else {
					// Use the assigned plug-in
					this.m_objProxy = dicPlugins[tmpStr];
				}

				//
				// Finish the initialization of the selected transport
				//
				if(m_objProxy.CommunicationType == ServerCommunicationType.WebService) {
					// Only a WebService transport gets its URL from app settings; if that key is
					// missing, the URL is set to null.
					m_objProxy.ServiceURL = ConfigurationManager.AppSettings.Get(StringResources.strConfigFileWebServiceUrlKey);
				}
			}
		}

		#region WFItem functions

	    /// <summary>
	    /// The workflow members send the instance guid and the numeric item id together; nothing
	    /// here checks that they refer to the same item.
	    /// </summary>
	    public void AddWFItemToWorkFlow(String connectionString, Guid wfitemInstanceID, int wfitemID, String userName)
	    {
		    m_objProxy.AddWFItemToWorkFlow(connectionString, wfitemInstanceID, wfitemID, userName);
	    }

	    /// <summary>
	    /// Start, stop and status change all send the same arguments, including the WFItemStatus
	    /// chosen by the caller.
	    /// </summary>
	    public void StartWFItemWorkFlow(String connectionString, Guid wfitemInstanceID, int wfitemID, Objects.WFItemStatus itemStatus, String userName)
	    {
		    m_objProxy.StartWFItemWorkFlow(connectionString, wfitemInstanceID, wfitemID, itemStatus, userName);
	    }

	    public void StopWFItemWorkFlow(String connectionString, Guid wfitemInstanceID, int wfitemID, Objects.WFItemStatus itemStatus, String userName)
	    {
		    m_objProxy.StopWFItemWorkFlow(connectionString, wfitemInstanceID, wfitemID, itemStatus, userName);
	    }

	    public void ChangeWFItemStatus(String connectionString, Guid wfitemInstanceID, int wfitemID, Objects.WFItemStatus itemStatus, String userName)
	    {
		    m_objProxy.ChangeWFItemStatus(connectionString, wfitemInstanceID, wfitemID, itemStatus, userName);
	    }

	    /// <summary>
	    /// Check-out and check-in pass the same guid, id and user name, and neither changes state
	    /// on this object.
	    /// </summary>
	    public void CheckOutWFItem(String connectionString, Guid wfitemInstanceID, int wfitemID, String userName)
	    {
		    m_objProxy.CheckOutWFItem(connectionString, wfitemInstanceID, wfitemID, userName);
	    }

	    public void CheckInWFItem(String connectionString, Guid wfitemInstanceID, int wfitemID, String userName)
	    {
		    m_objProxy.CheckInWFItem(connectionString, wfitemInstanceID, wfitemID, userName);
	    }

		#endregion

		#region QueryResult functions

        /// <summary>
        /// The query members return the proxy's QueryResult unchanged, with name, value and
        /// likeness operand passed through as given.
        /// </summary>
        public Objects.QueryResult QueryForDocumentsByCustomData(String ConnectionString, string Name, string Value, Objects.QueryLikeness Operand)
        {
            return m_objProxy.QueryForDocumentsByCustomData(ConnectionString, Name, Value, Operand);
        }

		public Objects.QueryResult QueryForWFItemsByDocumentCustomData(String ConnectionString, string Name, string Value, Objects.QueryLikeness Operand)
		{
			return m_objProxy.QueryForWFItemsByDocumentCustomData(ConnectionString, Name, Value, Operand);
		}

		public Objects.QueryResult QueryAllByCustomData(String ConnectionString, string name, string value, Objects.QueryLikeness operand)
		{
			return m_objProxy.QueryAllByCustomData(ConnectionString, name, value, operand);
		}

		/// <summary>
		/// Shorthand for the three-argument overload with columnID -1. For example,
		/// QueryAllByCustomDataEX(cs, "42") sends (cs, "42", -1) to the proxy.
		/// </summary>
		public Objects.QueryResult QueryAllByCustomDataEX(String ConnectionString, string value)
		{
			return m_objProxy.QueryAllByCustomDataEX(ConnectionString, value, -1);
		}

		public Objects.QueryResult QueryAllByCustomDataEX(String ConnectionString, string value, int columnID)
		{
			return m_objProxy.QueryAllByCustomDataEX(ConnectionString, value, columnID);
		}

		/// <summary>
		/// The range queries send both bounds and the column id as given, with no check here on
		/// their order.
		/// </summary>
		public Objects.QueryResult QueryAllByCustomDataEXRange(String ConnectionString, string valueFrom, string valueTo, int columnID)
		{
			return m_objProxy.QueryAllByCustomDataEXRange(ConnectionString, valueFrom, valueTo, columnID);
		}

		public Objects.QueryResult QueryForDocumentsByCustomDataEXRange(String ConnectionString, string ValueFrom, string ValueTo, int columnID)
		{
			return m_objProxy.QueryForDocumentsByCustomDataEXRange(ConnectionString, ValueFrom, ValueTo, columnID);
		}

		public Objects.QueryResult QueryForWFItemsByDocumentCustomDataRange(String ConnectionString, string ValueFrom, string ValueTo, int columnID)
		{
			return m_objProxy.QueryForWFItemsByDocumentCustomDataRange(ConnectionString, ValueFrom, ValueTo, columnID);
		}

		/// <summary>
		/// The filter object and user name go to the proxy unchanged.
		/// </summary>
		public Objects.QueryResult QueryWFItemsUsingFilter(String connectionString, Objects.WFItemQueryFilter filter, String userName)
		{
			return m_objProxy.QueryWFItemsUsingFilter(connectionString, filter, userName);
		}

		/// <summary>
		/// Sends columnID -1 to the proxy, the same as calling the three-argument overload with -1.
		/// </summary>
		public Objects.QueryResult QueryForDocumentsByCustomDataEX(String ConnectionString, string Value)
		{
			return m_objProxy.QueryForDocumentsByCustomDataEX(ConnectionString, Value, -1);
		}

		public Objects.QueryResult QueryForDocumentsByCustomDataEX(String ConnectionString, string Value, int columnID)
		{
			return m_objProxy.QueryForDocumentsByCustomDataEX(ConnectionString, Value, columnID);
		}

		/// <summary>
		/// Sends columnID -1 to the proxy, as the other two-argument CustomDataEX queries do.
		/// </summary>
		public Objects.QueryResult QueryForWFItemsByDocumentCustomDataEX(String ConnectionString, string Value)
		{
			return m_objProxy.QueryForWFItemsByDocumentCustomDataEX(ConnectionString, Value, -1);
		}

		public Objects.QueryResult QueryForWFItemsByDocumentCustomDataEX(String ConnectionString, string Value, int columnID)
		{
			return m_objProxy.QueryForWFItemsByDocumentCustomDataEX(ConnectionString, Value, columnID);
		}
		#endregion

		#region FileInformation functions

        /// <summary>
        /// Returns the proxy's byte array as it is, including null; by name and by id differ only
        /// in the key sent.
        /// </summary>
        public byte[] GetFileByName(String ConnectionString, String FileName)
        {
            return m_objProxy.GetFileByName(ConnectionString, FileName);
        }
        public byte[] GetFileByID(String ConnectionString, int FileInfoID)
        {
            return m_objProxy.GetFileByID(ConnectionString, FileInfoID);
        }

        /// <summary>
        /// The storeInDatabase flag and both storage paths go to the proxy unchanged; nothing here
        /// reads or writes the file itself.
        /// </summary>
        public void AddFileToDocument(String ConnectionString, FileInformation fileInfo, int docInfoID, bool storeInDatabase, String relativeStoragePath, String itemsStoragePath, String userName)
        {
            m_objProxy.AddFileToDocument(ConnectionString, fileInfo, docInfoID, storeInDatabase, relativeStoragePath, itemsStoragePath, userName);
        }

        /// <summary>
        /// RemoveFile sends the whole FileInformation object, while RemoveFileFromDocument sends
        /// only the file and document ids.
        /// </summary>
        public void RemoveFile(String ConnectionString, FileInformation fileInformation, String userName)
        {
            m_objProxy.RemoveFile(ConnectionString, fileInformation, userName);
        }

        public void RemoveFileFromDocument(String ConnectionString, int fileInfoID, int docInfoID, String userName)
        {
            m_objProxy.RemoveFileFromDocument(ConnectionString, fileInfoID, docInfoID, userName);
        }


		#endregion

        #region Note
        /// <summary>
        /// Returns the id the proxy gives the new note, for both documents and workflow items.
        /// </summary>
        public int AddNoteToDocument(String ConnectionString, Note note, int docInfoID, String userName)
        {
            return m_objProxy.AddNoteToDocument(ConnectionString, note, docInfoID, userName);
        }
        public int AddNoteToWFItem(String ConnectionString, Note note, int wfItemID, String userName) 
        {
            return m_objProxy.AddNoteToWFItem(ConnectionString, note, wfItemID, userName);
        }

        public void RemoveNote(String ConnectionString, Note note, String userName)
        {
            m_objProxy.RemoveNote(ConnectionString, note, userName);
        }

        /// <summary>
        /// The note object and its replacement text are sent separately; the Note passed in is not
        /// changed here.
        /// </summary>
        public void ModifyNote(String ConnectionString, Note note, String newNoteText, String userName)
        {
            m_objProxy.ModifyNote(ConnectionString, note, newNoteText, userName);
        }
		#endregion

        #region WFItemGroup
        /// <summary>
        /// The group members follow the same pattern as the item type members: get and delete take
        /// no user name, while modify and add pass one.
        /// </summary>
        public WFItemGroup GetWFItemGroupByID(String connectionString, int wfitemGroupID)
        {
            return m_objProxy.GetWFItemGroupByID(connectionString,wfitemGroupID);
        }

        public void DeleteWFItemGroupByID(String connectionString, int wfitemGroupID)
        {
            m_objProxy.DeleteWFItemGroupByID(connectionString,wfitemGroupID);
        }

        public void ModifyWFItemGroup(String connectionString, int wfitemGroupID, WFItemGroup wfitemGroupChanges, String userName)
        {
            m_objProxy.ModifyWFItemGroup(connectionString,wfitemGroupID,wfitemGroupChanges,userName);
        }

        public int AddNewWFItemGroup(String connectionString, WFItemGroup wfitemGroupToAdd, String userName)
        {
            return m_objProxy.AddNewWFItemGroup(connectionString,wfitemGroupToAdd,userName);
        }

        public List<WFItemGroup> GetAllWFItemGroups(String connectionString)
        {
            return m_objProxy.GetAllWFItemGroups(connectionString);
        }
		#endregion

        #region ItemNamingInfo
        /// <summary>
        /// Returns the proxy's id for the new naming entry; modify sends name and pattern string by
        /// id.
        /// </summary>
        public int AddNewItemNamingInfo(String ConnectionString, String ItemNamingName, String ItemNamingString)
        {
            return m_objProxy.AddNewItemNamingInfo(ConnectionString, ItemNamingName, ItemNamingString);
        }

        public void ModifyItemNamingInfo(String ConnectionString, int ItemNamingID, String ItemNamingName, String ItemNamingString)
        {
            m_objProxy.ModifyItemNamingInfo(ConnectionString, ItemNamingID, ItemNamingName, ItemNamingString);
        }
        #endregion

        #region ItemNaming
        /// <summary>
        /// The id list is handed to the proxy as it is, with no copying or checks for duplicates or
        /// emptiness.
        /// </summary>
        public void ApplyItemNamingInfoToDocuments(String ConnectionString, int ItemNamingID, List<int> DocumentIDs)
        {
            m_objProxy.ApplyItemNamingInfoToDocuments(ConnectionString, ItemNamingID, DocumentIDs);
        }
        #endregion

        #region WFItem
        /// <summary>
        /// Returns the proxy's WFItem for the id, or null if that is what the proxy returns.
        /// </summary>
        public WFItem GetWFItemByID(String connectionString, int wfitemID)
        {
            return m_objProxy.GetWFItemByID(connectionString, wfitemID);
        }

        public int AddNewWFItem(String connectionString, WFItem wfitem, String userName)
        {
            return m_objProxy.AddNewWFItem(connectionString, wfitem, userName);
        }

        /// <summary>
        /// The list and single-document forms both forward to separate proxy members; neither loops
        /// or checks ids here.
        /// </summary>
        public void AddDocumentsToWFItem(String connectionString, int wfitemID, List<int> docinfoIDs, String userName)
        {
            m_objProxy.AddDocumentsToWFItem(connectionString, wfitemID, docinfoIDs, userName);
        }

        public void AddDocumentToWFItem(String connectionString, int wfitemID, int docinfoID, String userName)
        {
            m_objProxy.AddDocumentToWFItem(connectionString, wfitemID, docinfoID, userName);
        }

        /// <summary>
        /// Targets the workflow item by title instead of by id.
        /// </summary>
        public void AddDocumentToWFItemTitle(String connectionString, String wfitemTitle, int docinfoID, String userName)
        {
            m_objProxy.AddDocumentToWFItemTitle(connectionString, wfitemTitle, docinfoID, userName);
        }

        /// <summary>
        /// Adding and removing a missing document send the whole Document object rather than its
        /// id.
        /// </summary>
        public void AddMissingDocumentToWFItem(String connectionString, int wfitemID, Document docInfo, String userName)
        {
            m_objProxy.AddMissingDocumentToWFItem(connectionString, wfitemID, docInfo, userName);
        }

        public void RemoveMissingDocumentFromWFItem(String connectionString, int wfitemID, Document docInfo, String userName) 
        {
            m_objProxy.RemoveMissingDocumentFromWFItem(connectionString, wfitemID, docInfo, userName);
        }

        public void UpdateWFItem(String connectionString, WFItem wfitem, String userName)
        {
            m_objProxy.UpdateWFItem(connectionString, wfitem, userName);
        }

        public void RemoveDocumentFromWFItem(String connectionString, int wfitemID, int docInfoID, String userName)
        {
            m_objProxy.RemoveDocumentFromWFItem(connectionString, wfitemID, docInfoID, userName);
        }

        /// <summary>
        /// Returns the proxy's bool. The destination is given both as an id and as a title, and
        /// both are forwarded.
        /// </summary>
        public bool MoveDocumentToWFItem(String connectionString, int sourceWFItemID, int documentID, int destinationWFItemID, String destinationWFItemTitle, String userName)
        {
            return m_objProxy.MoveDocumentToWFItem(connectionString, sourceWFItemID, documentID, destinationWFItemID, destinationWFItemTitle, userName);
        }

        public void SetWFItemOwner(String connectionString, int wfitemID, String ownedBy, String userName)
        {
            m_objProxy.SetWFItemOwner(connectionString, wfitemID, ownedBy, userName);
        }

        /// <summary>
        /// Accepting and declining a possible match both send the item id and document id pair.
        /// </summary>
        public void AcceptPossibleMatch(String connectionString, int wfitemID, int docinfoID, String userName)
        {
            m_objProxy.AcceptPossibleMatch(connectionString, wfitemID, docinfoID, userName);
        }

        public void DeclinePossibleMatch(String connectionString, int wfitemID, int docinfoID, String userName)
        {
            m_objProxy.DeclinePossibleMatch(connectionString, wfitemID, docinfoID, userName);
        }

        /// <summary>
        /// Plural form of RemoveDocumentFromWFItem; the list is passed unchanged, as in
        /// AddDocumentsToWFItem.
        /// </summary>
        public void RemoveDocumentsFromWFItem(String connectionString, int wfitemID, List<int> docInfoIDs, String userName)
        {
            m_objProxy.RemoveDocumentsFromWFItem(connectionString, wfitemID, docInfoIDs, userName);
        }
		#endregion
	}

}
