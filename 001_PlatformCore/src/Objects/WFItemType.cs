/*
 * A kind of work-flow item: its names, filter string, note, the days before an item is overdue,
 * and the groups and task templates it belongs to. The server fills the two lists after the row.
 * Changes of a stored type (ID above 0) go to the server through the ClientSide singleton and are
 * then reloaded with Refresh; Save adds a new type and keeps the ID the server returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Platform.Core.Client;

namespace Platform.Core.Objects
{
    /// <summary>
    /// Marked Serializable, so a binary-serialized copy carries every field below, including the
    /// group and template lists.
    /// </summary>
    [Serializable]
    public class WFItemType : PlatformCoreObject, IWFItemType
    {
        #region member variables
        /// <summary>
        /// An ID of 0 means the type is not stored yet. Every server call in this class is skipped
        /// for such an object, and Save adds it instead of modifying it, then writes the server's
        /// new ID here.
        /// </summary>
        [DataColumn("ID")]
        private int m_intID;
        [DataColumn("TypeName")]
        private string m_strTypeName = string.Empty;
        [DataColumn("DisplayName")]
        private string m_strDisplayName = string.Empty;
        [DataColumn("TypeFilterString")]
        private string m_strTypeFilterString = string.Empty;
        [DataColumn("Note")]
        private string m_strNote = string.Empty;
        [DataColumn("DefaultDaysBeforeOverDue")]
        private int m_intDefaultDaysBeforeOverDue;
        [DataColumn("Version")]
        private int m_intVersion;

        /// <summary>
        /// Neither constructor sets the two lists, so they stay null until assigned. Code that
        /// reads Groups or TaskTemplates must allow for null.
        /// </summary>
        private List<WFItemGroup> m_lstGroups;
        private List<TaskTemplate> m_lstTaskTemplates;
        #endregion

        #region Constructors
        public WFItemType()
        {
        }

        /// <summary>
        /// Fills the fields from a database row through SetObjectFields. The group and template
        /// lists are left unset here.
        /// </summary>
        public WFItemType(DataRow objRow)
        {
            SetObjectFields(objRow);
        }
        #endregion

        #region Properties
        /// <summary>
        /// ID has no setter, so outside code cannot retarget the object at another stored type.
        /// </summary>
        public int ID
        {
            get { return m_intID; }
        }

        public int DefaultDaysBeforeOverDue
        {
            get { return m_intDefaultDaysBeforeOverDue; }
            set { m_intDefaultDaysBeforeOverDue = value; }
        }

        public string TypeName
        {
            get { return m_strTypeName; }
            set { m_strTypeName = value; }
        }

        public string DisplayName
        {
            get { return m_strDisplayName; }
            set { m_strDisplayName = value; }
        }

        public string TypeFilterString
        {
            get { return m_strTypeFilterString; }
            set { m_strTypeFilterString = value; }
        }

        public string Note
        {
            get { return m_strNote; }
            set { m_strNote = value; }
        }

        public int Version
        {
            get { return m_intVersion; }
        }

        public List<WFItemGroup> Groups
        {
            get { return m_lstGroups; }
            set { m_lstGroups = value; }
        }

        public List<TaskTemplate> TaskTemplates
        {
            get { return m_lstTaskTemplates; }
            set { m_lstTaskTemplates = value; }
        }
        #endregion

        #region Member methods
        /// <summary>
        /// Links this stored type to the group on the server under the current user name, then
        /// reloads through Refresh. A new type (ID 0) or a null group makes the call do nothing.
        /// </summary>
        public void AddGroup(WFItemGroup group)
        {
            if (m_intID > 0 && group != null)
            {
                ClientSide objClient = Singleton<ClientSide>.Instance();
                objClient.AddWFItemTypeToGroup(objClient.ClientConnectionString, m_intID, group.ID, objClient.CurrentUserName);
                Refresh();
            }
        }

        /// <summary>
        /// Mirrors AddGroup, unlinking the group on the server and then reloading.
        /// </summary>
        public void RemoveGroup(WFItemGroup group)
        {
            if (m_intID > 0 && group != null)
            {
                ClientSide objClient = Singleton<ClientSide>.Instance();
                objClient.RemoveWFItemTypeFromGroup(objClient.ClientConnectionString, m_intID, group.ID, objClient.CurrentUserName);
                Refresh();
            }
        }

        /// <summary>
        /// Links the template to this stored type on the server and reloads. An unsaved type or a
        /// null template is skipped.
        /// </summary>
        public void AddTaskTemplate(TaskTemplate taskTemplate)
        {
            if (m_intID > 0 && taskTemplate != null)
            {
                ClientSide objClient = Singleton<ClientSide>.Instance();
                objClient.AddTaskTemplateToWFItemType(objClient.ClientConnectionString, m_intID, taskTemplate.ID, objClient.CurrentUserName);
                Refresh();
            }
        }

        /// <summary>
        /// Mirrors AddTaskTemplate, removing the link on the server and then reloading.
        /// </summary>
        public void RemoveTaskTemplate(TaskTemplate taskTemplate)
        {
            if (m_intID > 0 && taskTemplate != null)
            {
                ClientSide objClient = Singleton<ClientSide>.Instance();
                objClient.RemoveTaskTemplateFromWFItemType(objClient.ClientConnectionString, m_intID, taskTemplate.ID, objClient.CurrentUserName);
                Refresh();
            }
        }

        /// <summary>
        /// Reloads the stored type; a null or other result leaves this object unchanged.
        /// </summary>
        public void Refresh()
        {
            // A type with no ID has nothing on the server to reload, so Refresh does nothing until
            // Save has given it an ID.
            if (m_intID > 0)
            {
                ClientSide objClient = Singleton<ClientSide>.Instance();
                WFItemType objType = objClient.GetWFItemTypeByID(objClient.ClientConnectionString, m_intID);
                if (objType != null && objType.ID == m_intID)
                    CopyPrivateFields(objType);
            }
        }

        /// <summary>
        /// Deletes on the server only. This object keeps its ID and fields, so a later Save takes
        /// the modify path with that ID.
        /// </summary>
        public void Delete()
        {
            if (m_intID > 0)
            {
                ClientSide objClient = Singleton<ClientSide>.Instance();
                objClient.DeleteWFItemTypeByID(objClient.ClientConnectionString, m_intID);
            }
        }

        /// <summary>
        /// The ID picks the path: a stored type is sent whole to ModifyWFItemType, and a new one
        /// goes to AddNewWFItemType, whose returned ID is kept. Example: a type with ID 0 is saved,
        /// the server returns 17, and a second Save then modifies type 17.
        /// </summary>
        public void Save()
        {
            ClientSide objClient = Singleton<ClientSide>.Instance();
            if (m_intID > 0)
                objClient.ModifyWFItemType(objClient.ClientConnectionString, m_intID, this, objClient.CurrentUserName);
            else
                m_intID = objClient.AddNewWFItemType(objClient.ClientConnectionString, this, objClient.CurrentUserName);
        }

        /// <summary>
        /// List controls that show items through ToString therefore show DisplayName. An empty
        /// display name shows as blank.
        /// </summary>
        public override string ToString()
        {
            return m_strDisplayName;
        }

        /// <summary>
        /// Matches by ID alone, for use as a list search predicate, so two unsaved types (both ID
        /// 0) match each other.
        /// </summary>
        public bool FindPredicate(IWFItemType objItem)
        {
            return objItem.ID == m_intID;
        }
        #endregion
    }
}
