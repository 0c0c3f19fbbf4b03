/*
 * One typed value of a user-defined column, attached to a document. A value read from the server
 * carries its column's description; a new value is built from a column ID or a CustomDataEXInfo and
 * a text. The changes go to the server through the ClientSide singleton. Values sort by column ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Platform.Core.Client;

namespace Platform.Core.Objects
{
    [Serializable]
    public class CustomDataEX : PlatformCoreObject, ICustomDataEX, IComparable<CustomDataEX>
    {
        #region Datamembers
        [DataColumn("ID")]
        private int m_intID = 0;
        [DataColumn("ColumnID")]
        private int m_intColumnID = 0;
        [DataColumn("ColumnName")]
        private string m_strColumnName = string.Empty;
        [DataColumn("ColumnLabel")]
        private string m_strColumnLabel = string.Empty;
        [DataColumn("DataTypeName")]
        private string m_strDataTypeName = string.Empty;
        [DataColumn("IsVisible")]
        private bool m_blnIsVisible = true;
        [DataColumn("IsQueryable")]
        private bool m_blnIsQueryable = true;
        [DataColumn("IsLookup")]
        private bool m_blnIsLookup;
        [DataColumn("IsTitle")]
        private bool m_blnIsTitle;
        [DataColumn("IsRecordKey")]
        private bool m_blnIsRecordKey;
        [DataColumn("ValueString")]
        private string m_strValue = string.Empty;
        [DataColumn("Version")]
        private int m_intVersion = 0;
        [DataColumn("DateCreated")]
        private DateTime m_datDateCreated;
        [DataColumn("Username")]
        private string m_strUsername = string.Empty;
        #endregion

        #region Constructors
        public CustomDataEX()
        {
        }

        public CustomDataEX(DataRow dRow)
        {
            SetObjectFields(dRow);
        }

        /// <summary>
        /// A new value for the column with the given ID; the column's description stays empty.
        /// </summary>
        public CustomDataEX(int columnID, string value)
        {
            m_intColumnID = columnID;
            m_strValue = value;
        }

        /// <summary>
        /// A new value for the given column, carrying the column's description.
        /// </summary>
        public CustomDataEX(string value, ICustomDataEXInfo column)
        {
            m_strValue = value;
            m_intColumnID = column.ID;
            m_strColumnName = column.ColumnName;
            m_strColumnLabel = column.ColumnLabel;
            m_strDataTypeName = column.DataTypeName;
            m_blnIsVisible = column.IsVisible;
            m_blnIsQueryable = column.IsQueryable;
            m_blnIsLookup = column.IsLookup;
            m_blnIsTitle = column.IsTitle;
            m_blnIsRecordKey = column.IsRecordKey;
        }
        #endregion

        #region Properties
        public int ID
        {
            get { return m_intID; }
        }

        public int ColumnID
        {
            get { return m_intColumnID; }
        }

        public string ColumnName
        {
            get { return m_strColumnName; }
        }

        public string ColumnLabel
        {
            get { return m_strColumnLabel; }
        }

        public bool IsQueryable
        {
            get { return m_blnIsQueryable; }
        }

        public bool IsVisible
        {
            get { return m_blnIsVisible; }
        }

        public bool IsLookup
        {
            get { return m_blnIsLookup; }
            set { m_blnIsLookup = value; }
        }

        public bool IsTitle
        {
            get { return m_blnIsTitle; }
            set { m_blnIsTitle = value; }
        }

        public bool IsRecordKey
        {
            get { return m_blnIsRecordKey; }
            set { m_blnIsRecordKey = value; }
        }

        public string Value
        {
            get { return m_strValue; }
        }

        /// <summary>
        /// Mapped from DataTypeName as CustomDataEXInfo does; an unknown or empty name gives string.
        /// </summary>
        public Type DataType
        {
            get { return CustomDataEXInfo.GetDataType(m_strDataTypeName); }
        }

        public string DataTypeName
        {
            get { return string.IsNullOrEmpty(m_strDataTypeName) ? "String" : m_strDataTypeName; }
        }

        public int Version
        {
            get { return m_intVersion; }
        }

        public DateTime DateCreated
        {
            get { return m_datDateCreated; }
        }

        public string Username
        {
            get { return m_strUsername; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The value converted to T, or T's default when the text does not convert (the server
        /// stores such typed values as NULL).
        /// </summary>
        public T GetValue<T>()
        {
            try
            {
                return (T)Convert.ChangeType(m_strValue, typeof(T));
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        /// <summary>
        /// The value converted to DataType, or the text itself when it does not convert.
        /// </summary>
        public object GetValue()
        {
            try
            {
                return Convert.ChangeType(m_strValue, DataType);
            }
            catch (Exception)
            {
                return m_strValue;
            }
        }

        public override string ToString()
        {
            return m_strValue;
        }

        /// <summary>
        /// Changes the value; a stored value (ID above 0) is changed on the server too.
        /// </summary>
        public void ModifyCustomDataEX(object newValue)
        {
            string strOriginalValue = m_strValue;
            m_strValue = newValue == null ? string.Empty : newValue.ToString();
            if (m_intID > 0)
            {
                ClientSide client = Singleton<ClientSide>.Instance();
                client.ModifyCustomDataEX(client.ClientConnectionString, strOriginalValue, this, client.CurrentUserName);
            }
        }

        public void Delete()
        {
            if (m_intID > 0)
            {
                ClientSide client = Singleton<ClientSide>.Instance();
                client.RemoveCustomDataEX(client.ClientConnectionString, this, client.CurrentUserName);
            }
        }

        public void AddToDocument(int docInfoID)
        {
            ClientSide client = Singleton<ClientSide>.Instance();
            client.AddCustomDataEXToDocument(client.ClientConnectionString, this, docInfoID, client.CurrentUserName);
        }

        public bool FindPredicate(ICustomDataEX objItem)
        {
            return objItem.ID == m_intID;
        }

        public int CompareTo(CustomDataEX other)
        {
            return m_intColumnID.CompareTo(other.m_intColumnID);
        }

        public List<string> GetLookupValues()
        {
            if (m_intColumnID <= 0)
                return new List<string>();
            ClientSide client = Singleton<ClientSide>.Instance();
            return client.GetCustomDataLookupValues(client.ClientConnectionString, m_intColumnID);
        }

        /// <summary>
        /// The other values stored with the record whose key column holds this value.
        /// </summary>
        public List<CustomDataEX> GetRelatedCustomDataEXs()
        {
            if (m_intColumnID <= 0)
                return new List<CustomDataEX>();
            ClientSide client = Singleton<ClientSide>.Instance();
            return client.GetCustomDataEXRecords(client.ClientConnectionString, m_intColumnID, m_strValue);
        }

        /// <summary>
        /// Fetches values from the external data source through the server.
        /// </summary>
        public static List<CustomDataEX> GetExternalCustomDataEX(string queryColumn, string queryValue)
        {
            return Singleton<ClientSide>.Instance().GetExternalCustomDataEX(queryColumn, queryValue);
        }
        #endregion
    }
}
