/*
 * Describes one platform database: its name, file-store root, version, size and totals, and the
 * lists the client works with (custom-data columns, item namings, auto folders, lookup tables,
 * work-flow groups and types, matching rules). The login hands out DBInfo objects that hold only a
 * connection string; Initialize then loads everything through the ClientSide singleton, which also
 * makes that connection string the client's current one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Platform.Core.Client;

namespace Platform.Core.Objects
{
    /// <summary>
    /// Two sources fill one object: the fields marked DataColumn come from a database row through
    /// the DataRow constructor, or from the server's DBInfo that Initialize copies in. The
    /// connection string and the lists carry no column name, so they are set by the string
    /// constructor, by the list setters or by that same copy. Initialize needs the connection
    /// string first, so it gives a full object only when the string constructor made it. The totals
    /// and dates are read-only here. SetDatabaseProperties is the only way to change the name and
    /// storage path, and it asks the server before changing them locally.
    /// </summary>
    [Serializable]
    public class DBInfo : PlatformCoreObject, IDBInfo
    {
        #region member variables
        [DataColumn("DatabaseName")]
        private string m_strDatabaseName = string.Empty;
        [DataColumn("ItemsFullPath")]
        private string m_strItemStorageFullPath = string.Empty;
        [DataColumn("CreationDate")]
        private DateTime m_datCreationDate;
        [DataColumn("LastUpdated")]
        private DateTime m_datLastUpdated;
        [DataColumn("DatabaseSize")]
        private long m_lngDatabaseSize;
        [DataColumn("TotalUserItems")]
        private long m_lngTotalUserItems;
        [DataColumn("TotalFiles")]
        private long m_lngTotalFiles;
        [DataColumn("TotalWorkFlowItems")]
        private long m_lngTotalWorkFlowItems;
        [DataColumn("TotalDocuments")]
        private long m_lngTotalDocuments;
        [DataColumn("TotalBatches")]
        private long m_lngTotalBatches;
        [DataColumn("DBVersion")]
        private string m_strDBVersion = string.Empty;
        [DataColumn("EXMode")]
        private bool m_blnEXMode;

        /// <summary>
        /// Carries no DataColumn mark, so the DataRow constructor leaves it empty; Initialize
        /// queries with it and puts it back after the copy.
        /// </summary>
        private string m_strConnectionString = string.Empty;
        /// <summary>
        /// None of the lists has an initializer: each stays null until a setter assigns it or
        /// Initialize copies the server's object, so readers must allow null.
        /// </summary>
        private List<string> m_lstCustomDataColumnNames;
        private List<CustomDataEXInfo> m_lstCustomDataEXColumns;
        private List<ItemNamingInfo> m_lstItemNamings;
        private List<AutoFolderInfo> m_lstAutoFolders;
        private List<LookupTable> m_lstLookupTables;
        private List<WFItemGroup> m_lstWFItemGroups;
        private List<WFItemType> m_lstWFItemTypes;
        private MatchingRules m_objMatchingRules;
        #endregion

        #region Constructors
        /// <summary>
        /// Leaves every string empty, every date at DateTime.MinValue, every total at zero and
        /// every list null.
        /// </summary>
        public DBInfo()
        {
        }

        public DBInfo(string connectionString)
        {
            m_strConnectionString = connectionString;
        }

        /// <summary>
        /// Only the row's columns are set; the connection string stays empty.
        /// </summary>
        public DBInfo(DataRow objRow)
        {
            SetObjectFields(objRow);
        }
        #endregion

        #region Properties
        public string DatabaseName
        {
            get { return m_strDatabaseName; }
        }

        public DateTime CreationDate
        {
            get { return m_datCreationDate; }
        }

        public DateTime LastUpdated
        {
            get { return m_datLastUpdated; }
        }

        public long DatabaseSize
        {
            get { return m_lngDatabaseSize; }
        }

        public string ItemStorageFullPath
        {
            get { return m_strItemStorageFullPath; }
        }

        public long TotalUserItems
        {
            get { return m_lngTotalUserItems; }
        }

        public long TotalFiles
        {
            get { return m_lngTotalFiles; }
        }

        public long TotalWorkFlowItems
        {
            get { return m_lngTotalWorkFlowItems; }
        }

        public long TotalDocuments
        {
            get { return m_lngTotalDocuments; }
        }

        public long TotalBatches
        {
            get { return m_lngTotalBatches; }
        }

        public string ConnectionString
        {
            get { return m_strConnectionString; }
        }

        public string DBVersion
        {
            get { return m_strDBVersion; }
        }

        public bool EXMode
        {
            get { return m_blnEXMode; }
        }

        public List<string> CustomDataColumnNames
        {
            get { return m_lstCustomDataColumnNames; }
            // The setter stores the given list itself, so later changes the caller makes to that
            // list show through this property.
            set { m_lstCustomDataColumnNames = value; }
        }

        public List<CustomDataEXInfo> CustomDataEXColumns
        {
            get { return m_lstCustomDataEXColumns; }
            set { m_lstCustomDataEXColumns = value; }
        }

        public List<ItemNamingInfo> ItemNamings
        {
            get { return m_lstItemNamings; }
            set { m_lstItemNamings = value; }
        }

        public List<AutoFolderInfo> AutoFolders
        {
            get { return m_lstAutoFolders; }
            set { m_lstAutoFolders = value; }
        }

        public List<LookupTable> LookupTables
        {
            get { return m_lstLookupTables; }
            set { m_lstLookupTables = value; }
        }

        public List<WFItemGroup> WFItemGroups
        {
            get { return m_lstWFItemGroups; }
            set { m_lstWFItemGroups = value; }
        }

        public List<WFItemType> WFItemTypes
        {
            get { return m_lstWFItemTypes; }
            set { m_lstWFItemTypes = value; }
        }

        /// <summary>
        /// Null until Initialize has loaded the rules.
        /// </summary>
        public MatchingRules MatchingRules
        {
            get { return m_objMatchingRules; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The server call comes first, so if it throws, the local name and path keep their old
        /// values; inside this method the parameter named ItemStorageFullPath hides the property of
        /// the same name.
        /// </summary>
        public void SetDatabaseProperties(string Name, string ItemStorageFullPath)
        {
            Singleton<ClientSide>.Instance().SetDatabaseProperties(m_strConnectionString, Name, ItemStorageFullPath);
            m_strDatabaseName = Name;
            m_strItemStorageFullPath = ItemStorageFullPath;
        }

        /// <summary>
        /// Loads the database's information and lists for this connection string, and the
        /// matching rules. The connection string is kept, since the server's copy has none.
        /// </summary>
        public void Initialize()
        {
            ClientSide objClient = Singleton<ClientSide>.Instance();
            string strConnectionString = m_strConnectionString;
            // May return null; then the fields keep the values they had, and the matching rules
            // below are still fetched.
            DBInfo objInfo = objClient.GetDatabaseInformation(strConnectionString);
            if (objInfo != null)
                CopyPrivateFields(objInfo);
            m_strConnectionString = strConnectionString;
            // Taken after the copy, so the copied fields cannot replace the rules fetched here.
            m_objMatchingRules = objClient.GetMatchingRules(strConnectionString);
        }
        #endregion
    }
}
