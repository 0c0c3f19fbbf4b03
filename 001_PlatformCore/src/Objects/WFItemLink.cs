/*
 * Holds a named link from one workflow item to another, loaded from a database row. The row
 * constructor passes the row to SetObjectFields, and each field's DataColumn attribute names the
 * column it pairs with. ID, both item ids and the creation date have getters only, so after
 * construction only the name and creator can be changed through the properties.
 */
using System.Data;
using Platform.Core.Utilities;

namespace Platform.Core.Objects {

    /// <summary>
    /// A link is an object with a unique integer identity
    /// </summary>
    [System.Serializable]
    public class WFItemLink : PlatformCoreObject, IWFItemLink {
        #region Fields (6) 

        /// <summary>
        /// Left at DateTime.MinValue when no row is loaded.
        /// </summary>
        [DataColumn("DateCreated")]
        private System.DateTime m_datDateCreated;
        /// <summary>
        /// The id fields stay 0 for a link built with the parameterless constructor.
        /// </summary>
        [DataColumn("ID")]
        private readonly int m_intID = 0;
        [DataColumn("LinkName")]
        private string m_strLinkName = string.Empty;
        [DataColumn("CreatedBy")]
        private string m_strCreatedBy = string.Empty;
        [DataColumn("SourceWFItemID")]
        private readonly int m_intSourceWFItemID = 0;
        [DataColumn("LinkedWFItemID")]
        private readonly int m_intLinkedWFItemID = 0;

        #endregion Fields 

        #region Constructors (2) 

        public WFItemLink() { }
        public WFItemLink(DataRow dRow) { SetObjectFields(dRow); }

        #endregion Constructors 

        #region Properties (6) 

        public int ID { get { return m_intID; } }

        public string LinkName { 
            get { return m_strLinkName; }
            set { m_strLinkName = value; }
        }

        /// <summary>
        /// Returns the username of the user that created this link
        /// </summary>
        public string CreatedBy {
            get { return m_strCreatedBy; }
            set { m_strCreatedBy = value; }
        }

        public System.DateTime DateCreated { get { return m_datDateCreated; } }

        public int SourceWFItemID { get { return m_intSourceWFItemID; } }

        public int LinkedWFItemID { get { return m_intLinkedWFItemID; } }

        #endregion Properties 

        #region Methods (1) 

        /// <summary>
        /// Gives the link name, which is empty unless set or loaded.
        /// </summary>
        public override string ToString() { return m_strLinkName; }

        #endregion Methods 
    }
}
