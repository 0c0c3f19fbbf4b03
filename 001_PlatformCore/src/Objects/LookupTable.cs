/*
 * Names a lookup table and the custom-data column whose values it lists; read with the database
 * information.
 */
using System;
using System.Data;

namespace Platform.Core.Objects
{
    /// <summary>
    /// The four fields are marked with the row column they are read from, and the DataRow
    /// constructor hands the row to SetObjectFields. The parameterless constructor leaves ID and
    /// CustomDataColumnNumber at zero and both names empty. ID has no setter, so it keeps the value
    /// read from the row, while the other three can be changed afterwards.
    /// </summary>
    [Serializable]
    public class LookupTable : PlatformCoreObject, ILookupTable
    {
        #region member variables
        [DataColumn("ID")]
        private int m_intID;
        [DataColumn("Name")]
        private string m_strName = string.Empty;
        [DataColumn("LookupTableName")]
        private string m_strLookupTableName = string.Empty;
        [DataColumn("CustomDataColumnNumber")]
        private int m_intCustomDataColumnNumber;
        #endregion

        #region Constructors
        public LookupTable()
        {
        }

        public LookupTable(DataRow objRow)
        {
            SetObjectFields(objRow);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Zero for an object not built from a row.
        /// </summary>
        public int ID
        {
            get { return m_intID; }
        }

        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        public string LookupTableName
        {
            get { return m_strLookupTableName; }
            set { m_strLookupTableName = value; }
        }

        public int CustomDataColumnNumber
        {
            get { return m_intCustomDataColumnNumber; }
            set { m_intCustomDataColumnNumber = value; }
        }
        #endregion
    }
}
