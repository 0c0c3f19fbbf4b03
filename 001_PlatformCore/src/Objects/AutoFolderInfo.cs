/*
 * Holds one auto folder record: an ID, a name and a string, each field tagged with the DataColumn
 * name it corresponds to. The DataRow constructor hands the row to the inherited SetObjectFields,
 * while the parameterless one keeps the defaults of 0 and empty strings.
 */
using System;
using System.Data;

namespace Platform.Core.Objects
{
    /// <summary>
    /// Strongly type Auto Folder object
    /// </summary>
    [Serializable]
    public class AutoFolderInfo : PlatformCoreObject, IAutoFolderInfo
    {

        #region Properties

        [DataColumn("ID")]
        private readonly int m_intID = 0;

        [DataColumn("AutoFolderName")]
        private string m_strAutoFolderName = string.Empty;

        [DataColumn("AutoFolderString")]
        private string m_strAutoFolderString = string.Empty;

        #endregion

        #region Contructors
        public AutoFolderInfo()
        {
        }

        public AutoFolderInfo(DataRow dRow)
        {
            SetObjectFields(dRow);
        }
        #endregion

        #region Public Members

        public int ID
        {
            // ID has no setter and m_intID is readonly, so no code in this class changes it from
            // 0.
            get { return m_intID; }
        }

        public string AutoFolderName
        {
            get
            {
                return m_strAutoFolderName;
            }
            set
            {
                m_strAutoFolderName = value;
            }
        }

        public string AutoFolderString
        {
            get
            {
                return m_strAutoFolderString;
            }
            set
            {
                m_strAutoFolderString = value;
            }
        }

        #endregion
    }
}
