/*
 * Holds one history entry: creator, creation date, text, user, system and a HistoryType. An entry
 * built from a DataRow is filled by SetObjectFields, inherited from PlatformCoreObject, and each
 * field carries a DataColumn attribute with a column name. The parameterless constructor leaves
 * every field at its initial value.
 */
using System;
using System.Data;

namespace Platform.Core.Objects
{
    [Serializable]
    #region History class : IHistory
    /// <summary>
    /// Information for publication history
    /// </summary>
    public class History : PlatformCoreObject, IHistory
    {
        /// <summary>
        /// ID and DateCreated have no setters, so outside code gets their values only through the
        /// DataRow constructor; an entry made with new History() reports ID 0 and DateCreated
        /// DateTime.MinValue.
        /// </summary>
        [DataColumn("ID")]
        private int m_intID = 0;
        [DataColumn("CreatedBy")]
        private string m_strCreatedBy = string.Empty;
        [DataColumn("DateCreated")]
        private System.DateTime m_datDateCreated;
        [DataColumn("HistoryText")]
        private string m_strHistoryText = string.Empty;
        /// <summary>
        /// Unlike CreatedBy and HistoryText, the user and system fields start as null rather than
        /// an empty string.
        /// </summary>
        [DataColumn("HistoryUser")]
        private string m_strHistoryUser;
        [DataColumn("System")]
        private string m_strSystem;
        /// <summary>
        /// Holds the HistoryType value; its DataColumn name is HistoryType while the property
        /// exposing it is called Type.
        /// </summary>
        [DataColumn("HistoryType")]
        private HistoryType m_intType;


        /// <summary>
        /// Initializes a new instance of the <see cref="History"/> class.
        /// </summary>
        /// <example>
        /// 	<code>
        /// 	History oPublicationHistory = new History();
        /// 	
        /// 	oPublicationHistory.ID = 123;
        /// 	oPublicationHistory.Type = HistoryType.History;
        /// 	oPublicationHistory.HistoryText = "Changed sizing";
        /// 	</code>
        /// </example>
        public History()
        {
        }

        /// <summary>
        /// Hands the whole row to the inherited SetObjectFields, the only path in this class that
        /// gives ID and DateCreated a value.
        /// </summary>
        public History(DataRow dRow)
        {
            //  POPULATE OBJECT PROPERTIES FROM DATAROW
            SetObjectFields(dRow);
        }

        #region History properties
        /// <summary>
        /// Gets the ID.
        /// </summary>
        /// <value>The ID.</value>
        /// <example>
        /// 	<code>
        /// 	int iHistoryID = oPublicationHistory.ID;
        /// 	</code>
        /// </example>
        public int ID
        {
            get { return m_intID; }
        }

        /// <summary>
        /// Gets or sets the created by.
        /// </summary>
        /// <value>The created by.</value>
        /// <example>
        /// 	<code>
        /// 	string strCreatedBy = oPublicationHistory.CreatedBy;
        /// 	</code>
        /// </example>
        public string CreatedBy
        {
            get { return m_strCreatedBy; }
            set { m_strCreatedBy = value; }
        }


        /// <summary>
        /// Gets the date created.
        /// </summary>
        /// <value>The date created.</value>
        /// <example>
        /// 	<code>
        /// 	Datetime datHistoryEntryDateCreated = oPublicationHistory.DateCreated;
        /// 	</code>
        /// </example>
        public DateTime DateCreated
        {
            // Read-only like ID.
            get { return m_datDateCreated; }
        }

        /// <summary>
        /// Gets or sets the history text.
        /// </summary>
        /// <value>The history text.</value>
        /// <example>
        /// 	<code>
        /// 	string strHistoryText = oPublicationHistory.HistoryText;
        /// 	</code>
        /// </example>
        public string HistoryText
        {
            get { return m_strHistoryText; }
            set { m_strHistoryText = value; }
        }

        /// <summary>
        /// Gets or sets the history user.
        /// </summary>
        /// <value>The history user.</value>
        /// <example>
        /// 	<code>
        /// 	string strHistoryUser = oPublicationHistory.HistoryUser;
        /// 	</code>
        /// </example>
        public string HistoryUser
        {
            get { return m_strHistoryUser; }
            set { m_strHistoryUser = value; }
        }

        /// <summary>
        /// Gets or sets the system.
        /// </summary>
        /// <value>The system.</value>
        /// <example>
        /// 	<code>
        /// 	string strSystemHistoryCreatedFrom = oPublicationHistory.System;
        /// 	</code>
        /// </example>
        public string System
        {
            get { return m_strSystem; }
            set { m_strSystem = value; }
        }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        /// <example>
        /// 	<code>
        /// 	HistoryType ePublication_History_Type = oPublicationHistory.Type;
        /// 	</code>
        /// </example>
        public HistoryType Type
        {
            get { return m_intType; }
            set { m_intType = value; }
        }
        #endregion

    }
    #endregion
}
