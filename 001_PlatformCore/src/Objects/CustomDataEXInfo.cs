/*
 * Describes one user-defined data column: its name, label, data type, display and query flags and,
 * for loaded columns, its ID and document count. An instance is either loaded from a DataRow or
 * built by a typed constructor, which marks it user-created. That flag decides whether
 * CreateColumn may run; CreateColumn asks the client singleton to create the column and keeps the
 * returned ID. Lookup values and related records are fetched through the same client only once the
 * ID is positive. CompareTo sorts by ID, and two static comparisons sort by data type ID or by
 * label.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace Platform.Core.Objects
{
    [Serializable()]
    public class CustomDataEXInfo : PlatformCoreObject, ICustomDataEXInfo, IComparable<CustomDataEXInfo>
    {
        #region Datamembers
        /// <summary>
        /// Each DataColumn name gives the row column that the field corresponds to; the row
        /// constructor passes the whole row to SetObjectFields.
        /// </summary>
        [DataColumn("ID")]
        private int m_intID = 0;
        [DataColumn("ColumnName")]
        private readonly string m_strColumnName;
        [DataColumn("ColumnLabel")]
        private string m_strLabel;
        [DataColumn("IsVisible")]
        private bool m_blnIsVisible = true;
        [DataColumn("IsLookup")]
        private bool m_blnIsLookup;
        [DataColumn("IsTitle")]
        private bool m_blnIsTitle;
        [DataColumn("IsRecordKey")]
        private bool m_blnIsRecordKey;
        [DataColumn("IsQueryable")]
        private bool m_blnIsQueryable = true;
        [DataColumn("DataTypeName")]
        private readonly string m_strDataTypeName;
        [DataColumn("DataTypeID")]
        private int m_intDataTypeID;
        [DataColumn("DocumentCount")]
        private readonly int m_intDocumentCount;
        [DataColumn("ValueString")]
        private readonly string m_strValueString = String.Empty;
        /// <summary>
        /// This field carries no DataColumn tag and only the typed constructors set it, so
        /// row-loaded and default-constructed objects count as existing columns.
        /// </summary>
        private readonly bool m_blnUserCreated = false;
        #endregion

        #region Constructors & Destructors
        public CustomDataEXInfo()
        {
        }

        public CustomDataEXInfo(DataRow dRow)
        {
            SetObjectFields(dRow);
        }

        public CustomDataEXInfo(string columnName, string columnLabel, Type dataType)
        {
            m_strColumnName = columnName;
            m_strLabel = columnLabel;
            // Only five CLR types have names here. Float is stored as "Double", and any other
            // type, such as decimal or bool, falls back to "String".
            if (dataType == typeof(string))
                m_strDataTypeName = "String";
            else if (dataType == typeof(int))
                m_strDataTypeName = "Int32";
            else if (dataType == typeof(double))
                m_strDataTypeName = "Double";
            else if (dataType == typeof(float))
                m_strDataTypeName = "Double";
            else if (dataType == typeof(DateTime))
                m_strDataTypeName = "DateTime";
            else if (dataType == typeof(Int64))
                m_strDataTypeName = "Int64";
            else
                m_strDataTypeName = "String";
            m_blnUserCreated = true;
        }

        /// <summary>
        /// Uses the same type mapping as the three-argument constructor, and also takes the
        /// visibility and queryability flags from the caller.
        /// </summary>
        public CustomDataEXInfo(string columnName, string columnLabel, Type dataType, bool isVisible, bool isQueryable)
        {
            m_strColumnName = columnName;
            m_strLabel = columnLabel;
            m_blnIsVisible = isVisible;
            m_blnIsQueryable = isQueryable;
            if (dataType == typeof(string))
                m_strDataTypeName = "String";
            else if (dataType == typeof(int))
                m_strDataTypeName = "Int32";
            else if (dataType == typeof(double))
                m_strDataTypeName = "Double";
            else if (dataType == typeof(float))
                m_strDataTypeName = "Double";
            else if (dataType == typeof(DateTime))
                m_strDataTypeName = "DateTime";
            else if (dataType == typeof(Int64))
                m_strDataTypeName = "Int64";
            else
                m_strDataTypeName = "String";
            m_blnUserCreated = true;
        }
        #endregion

        #region Properties
        public int ID
        {
            get { return m_intID; }
        }

        public string ColumnName
        {
            get { return m_strColumnName; }
        }

        public string ColumnLabel
        {
            get { return m_strLabel; }
            set { m_strLabel = value; }
        }

        public bool IsVisible
        {
            get { return m_blnIsVisible; }
            set { m_blnIsVisible = value; }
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

        public bool IsQueryable
        {
            get { return m_blnIsQueryable; }
            set { m_blnIsQueryable = value; }
        }

        public int DataTypeID
        {
            get { return m_intDataTypeID; }
        }
        public Type DataType
        {
            get
            {
                return GetDataType(m_strDataTypeName);
            }
        }

        /// <summary>
        /// The type a data type name stands for; CustomDataEX maps its name the same way.
        /// </summary>
        internal static Type GetDataType(string dataTypeName)
        {
                // The name is matched case-insensitively, so "int32" and "Int32" both give int,
                // while a null, empty or unknown name gives string.
                switch ((dataTypeName ?? string.Empty).ToUpper())
                {
                    case ("STRING"):
                        return typeof(string);
                    case ("INT32"):
                        return typeof(int);
                    case ("INT64"):
                        return typeof(Int64);
                    case ("DATETIME"):
                        return typeof(DateTime);
                    case ("DOUBLE"):
                        return typeof(double);
                    default:
                        return typeof(string);
                }
        }

        public string DataTypeName
        {
            get
            {
                // A stored name is returned as stored, casing included. When none is stored,
                // DataType falls to its default and the result is "String".
                if (!String.IsNullOrEmpty(m_strDataTypeName))
                    return m_strDataTypeName;
                else if (DataType == typeof(string))
                    return "String";
                else if (DataType == typeof(int))
                    return "Int32";
                else if (DataType == typeof(Int64))
                    return "Int64";
                else if (DataType == typeof(DateTime))
                    return "DateTime";
                else if (DataType == typeof(double))
                    return "Double";
                else if (DataType == typeof(float))
                    return "Double";
                else
                    return "String";
            }
        }

        public int DocumentCount
        {
            get { return m_intDocumentCount; }
        }

        /// <summary>
        /// If no value has been stored an empty string ("") CAN be returned.
        /// </summary>
        public string ValueString
        {
            get { return m_strValueString; }
        }
        #endregion

        #region Methods
        public void ChangeColumnLabel(string NewColumnLabel)
        {
            // Both change methods throw only for user-created objects, meaning those built by a
            // typed constructor.
            if (m_blnUserCreated)
                throw new Exception("Cannot change the ColumnLabel of a CustomColumnEX that does not exists. Please use this class in correct manner!");
        }

        public void ChangeColumnDataType(Type NewDataDatype)
        {
            if (m_blnUserCreated)
                throw new Exception("Cannot change the ColumnDataType of a CustomColumnEX that does not exists. Please use this class in correct manner!");
        }

        public void CreateColumn()
        {
            // Creation is allowed only for user-created objects. The ID returned by the client
            // replaces 0, which then enables GetLookupValues and GetRelatedCustomDataEXs.
            if (!m_blnUserCreated)
                throw new Exception("Cannot creat a CustomColumnEX that already exists. Please use this class in correct manner!");
            m_intID = Singleton<Client.ClientSide>.Instance().CreateCustomDataColumn(Singleton<Client.ClientSide>.Instance().ClientConnectionString, this);
        }

        public List<string> GetLookupValues()
        {
            // An ID of 0 or less means the column was never created or loaded, so an empty list is
            // returned without calling the client.
            if (m_intID > 0)
                return Singleton<Client.ClientSide>.Instance().GetCustomDataLookupValues(Singleton<Client.ClientSide>.Instance().ClientConnectionString, m_intID);
            else
                return new List<string>();
        }

        public List<CustomDataEX> GetRelatedCustomDataEXs(string keyValue)
        {
            if (m_intID > 0)
                return Singleton<Client.ClientSide>.Instance().GetCustomDataEXRecords(Singleton<Client.ClientSide>.Instance().ClientConnectionString, m_intID, keyValue);
            else
                return new List<CustomDataEX>();
        }

        public override string ToString()
        {
            // Can return null for an instance from the parameterless constructor, whose label is
            // never set.
            return m_strLabel;
        }

        #endregion

        #region Comparison Methods
        public int CompareTo(CustomDataEXInfo other)
        {
            // Orders by ID ascending; a null other throws NullReferenceException.
            return ID.CompareTo(other.ID);
        }

        public static Comparison<CustomDataEXInfo> DataTypeIDComparison = delegate(CustomDataEXInfo item1, CustomDataEXInfo item2)
        {
            return item1.DataTypeID.CompareTo(item2.DataTypeID);
        };

        public static Comparison<CustomDataEXInfo> ColumnLabelComparison = delegate(CustomDataEXInfo item1, CustomDataEXInfo item2)
        {
            // Uses culture-sensitive string comparison, and a null label on the first item throws
            // NullReferenceException.
            return item1.ColumnLabel.CompareTo(item2.ColumnLabel);
        };
        #endregion

    }
}
