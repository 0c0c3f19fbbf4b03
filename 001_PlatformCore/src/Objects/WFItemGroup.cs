/*
 * Represents a named, versioned group of work-item types, built either from a database row or from
 * a name. ID has no setter and no constructor here assigns it, so a group built from a name has
 * ID 0 until Save. Every change method works through the ClientSide singleton. It updates the local copy,
 * sends the change to the server with the current user name, and then calls Refresh to reload the
 * stored group over this object's fields. All of these except Save do nothing while ID is 0 or
 * less, which separates an unsaved group from a stored one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using Platform.Core;
using Platform.Core.Client;
using Platform.Core.Server;
using Platform.Core.Server.WorkFlow;
using System.Workflow.Runtime;

namespace Platform.Core.Objects
{
    [Serializable]
    public class WFItemGroup : PlatformCoreObject, IWFItemGroup, IComparable<WFItemGroup>
    {

        #region Constructors

        public WFItemGroup()
        {

        }

        /// <summary>
        /// Hands the row to SetObjectFields. The name-based constructors below leave ID at 0.
        /// </summary>
        public WFItemGroup(DataRow objRow)
        {
            SetObjectFields(objRow);
        }

        public WFItemGroup(string name)
        {
            m_strGroupName = name;
            m_strDisplayName = name;
            m_intVersion = 1; // Initial version number is always 1
        }
        public WFItemGroup(string name, string displayName)
        {
            m_strGroupName = name;
            m_strDisplayName = displayName;
            m_intVersion = 1; // Initial version number is always 1
        }
        /// <summary>
        /// This is the only constructor that takes the version from the caller. The other
        /// name-based ones fix it at 1.
        /// </summary>
        public WFItemGroup(string name, string displayName, int version)
        {
            m_strGroupName = name;
            m_strDisplayName = displayName;
            m_intVersion = version;
        }

        #endregion


        #region member variables

        [DataColumn("ID")]
        private int m_intID;

        [DataColumn("GroupName")]
        private string m_strGroupName = String.Empty;

        [DataColumn("DisplayName")]
        private string m_strDisplayName = String.Empty;

        [DataColumn("Version")]
        private int m_intVersion;

        /// <summary>
        /// Created on the first AddWFItemType call if it is still null. RemoveWFItemType tolerates
        /// it being null.
        /// </summary>
        private List<WFItemType> m_lstWFItemType;

        #endregion


        #region Properties

        public int ID
        {
            get
            {
                return m_intID;
            }
        }
        public string GroupName
        {
            get
            {
                return m_strGroupName;
            }
        }
        public string DisplayName
        {
            get
            {
                return m_strDisplayName;
            }
        }

        public int Version
        {
            get
            {
                return m_intVersion;
            }
        }

        #endregion


        #region Member methods

        /// <summary>
        /// For an unsaved group (ID 0) nothing happens, and the new name is not even kept locally.
        /// For a stored group, the name is sent to the server and Refresh then overwrites it with
        /// whatever the server returns.
        /// </summary>
        public void ChangeDisplayName(String newDisplayName)
        {
            if (m_intID > 0)
            {
                ClientSide objClient = Singleton<ClientSide>.Instance();
                m_strDisplayName = newDisplayName;
                objClient.ModifyWFItemGroup(objClient.ClientConnectionString, m_intID, this, objClient.CurrentUserName);
                Refresh();
            }
        }

        public void AddWFItemType(IWFItemType wfitemType)
        {
            if (m_intID > 0 && wfitemType != null)
            {
                if (m_lstWFItemType == null)
                    m_lstWFItemType = new List<WFItemType>();

                // The cast throws InvalidCastException for any other IWFItemType implementation,
                // before the server is called.
                m_lstWFItemType.Add((WFItemType)wfitemType);
                ClientSide objClient = Singleton<ClientSide>.Instance();
                // Only the type's ID and the group's ID go to the server. The local list was
                // changed first, so it already holds the type if this call throws.
                objClient.AddWFItemTypeToGroup(objClient.ClientConnectionString, wfitemType.ID, m_intID, objClient.CurrentUserName);
                Refresh();
            }
        }

        public void RemoveWFItemType(IWFItemType wfitemType)
        {
            if (m_intID > 0 && wfitemType != null)
            {
                // List.Remove returns false when the item is absent, and the server call still
                // goes ahead.
                if (m_lstWFItemType != null)
                    m_lstWFItemType.Remove((WFItemType)wfitemType);

                ClientSide objClient = Singleton<ClientSide>.Instance();
                objClient.RemoveWFItemTypeFromGroup(objClient.ClientConnectionString, wfitemType.ID, m_intID, objClient.CurrentUserName);
                Refresh();
            }
        }

        /// <summary>
        /// Reloads by ID and copies fields only when the server returns a group with this same ID.
        /// A null or mismatched result leaves the object unchanged.
        /// </summary>
        public void Refresh()
        {
            if (m_intID > 0)
            {
                ClientSide objClient = Singleton<ClientSide>.Instance();
                WFItemGroup newWFitemGroup = objClient.GetWFItemGroupByID(objClient.ClientConnectionString, m_intID);
                if (newWFitemGroup != null && newWFitemGroup.ID == m_intID)
                {
                    CopyPrivateFields(newWFitemGroup);
                }
            }
        }

        /// <summary>
        /// Only the server row is deleted. This object keeps its fields, including ID.
        /// </summary>
        public void Delete()
        {
            if (m_intID > 0)
            {
                // Call client/service to delete
                ClientSide objClient = Singleton<ClientSide>.Instance();
                objClient.DeleteWFItemGroupByID(objClient.ClientConnectionString, m_intID);
            }
        }

        /// <summary>
        /// Chooses between modify and add by ID. A loaded group (ID &gt; 0) is modified, and a
        /// group built from a name is added and keeps the ID the server returns.
        /// </summary>
        public void Save()
        {
            ClientSide objClient = Singleton<ClientSide>.Instance();
            if (m_intID > 0)
                // Call client/service to modify
                objClient.ModifyWFItemGroup(objClient.ClientConnectionString, m_intID, this, objClient.CurrentUserName);
            else
                // Call client/service to add
                m_intID = objClient.AddNewWFItemGroup(objClient.ClientConnectionString, this, objClient.CurrentUserName);
        }

        /// <summary>
        /// Controls that display objects through ToString show the display name, not the group
        /// name.
        /// </summary>
        public override string ToString()
        {
            return m_strDisplayName;
        }

        #endregion


        #region Search and comparison methods

        /// <summary>
        /// Predicate to find a specific WFItemGroup
        /// </summary>
        /// <param name="objItem"></param>
        /// <returns></returns>
        public bool FindPredicate(IWFItemGroup objItem)
        {
            // Matches by ID alone, so two unsaved groups (both ID 0) match each other.
            if (objItem.ID == m_intID)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Orders groups by GroupName using the culture-sensitive string comparison. A null other
        /// throws NullReferenceException.
        /// </summary>
        public int CompareTo(WFItemGroup other)
        {
            return GroupName.CompareTo(other.GroupName);
        }

        #endregion
    }
}
