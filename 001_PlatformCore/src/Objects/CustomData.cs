using System;
using System.Collections.Generic;
using System.Data;
using Platform.Core.Objects;

namespace Platform.Core.Objects
{
    /// <summary>
    /// Simple object that contains all the CustomData for a specific CustomDataID and
    /// Version.  It has one automatically and one as a read/write
    /// </summary>
    [Serializable]
    public class CustomData : PlatformCoreObject, ICustomData
    {
        [DataColumn("ID") ]
        private readonly int m_intID = 0;
        [DataColumn("CustomDataID")]
        private readonly int m_intCustomDataID = 0;
        [DataColumn("Version")]
        private readonly int m_intVersion = 0;
        [DataColumn("DateCreated")]
        private DateTime m_datDateCreated;
        [DataColumn("Username")]
        private readonly string m_strUserName = string.Empty;

        private List<KeyValuePair<string, string>> m_lstDataCollection;

        /// <summary>
        /// Constructor for the class
        /// </summary>
        public CustomData()
        {
            m_lstDataCollection = new List<KeyValuePair<string, string>>();
        }

        /// <summary>
        /// Constructor for the class
        /// </summary>
        /// <param name="dRow">Data row with all the data</param>
        public CustomData(DataRow dRow)
        {
            m_lstDataCollection = new List<KeyValuePair<string, string>>();
            SetObjectFields(dRow);
        }

        #region Properties

        /// <summary>
        /// ID of the row (only set from database)
        /// </summary>
        public int ID
        {
            get { return m_intID; }
        }

        /// <summary>
        /// CustomDataID of the row (only set from database)
        /// </summary>
        public int CustomDataID
        {
            get { return m_intCustomDataID; }
        }

        /// <summary>
        /// Version of the row (only set from database)
        /// </summary>
        public int Version
        {
            get { return m_intVersion; }
        }

        /// <summary>
        /// DateCreated of the row (only set from database)
        /// </summary>
        public DateTime DateCreated
        {
            get { return m_datDateCreated; }
        }

        /// <summary>
        /// Username of the row (only set from database)
        /// </summary>
        public string Username
        {
            get { return m_strUserName; }
        }

        /// <summary>
        /// DataCollection that can be read and written to
        /// </summary>
        public List<KeyValuePair<string, string>> DataCollection
        {
            get { return m_lstDataCollection; }
            set { m_lstDataCollection = value; }
        }

        #endregion
    }
}
