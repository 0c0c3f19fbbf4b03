/*
 * One annotation drawn on a document: text or image, its position, and an optional link. The
 * server only reads annotations, so apart from the position every field comes from the row.
 */
using System;
using System.Data;

namespace Platform.Core.Objects
{
    /// <summary>
    /// Each field carries the name of the row column it is tied to. The Serializable attribute
    /// requires every field type, including AnnotationLinkType, to be serializable as well.
    /// </summary>
    [Serializable]
    public class Annotation : PlatformCoreObject, IAnnotation
    {
        #region member variables
        [DataColumn("ID")]
        private int m_intID;
        /// <summary>
        /// The string fields start as empty, so an Annotation made with the parameterless
        /// constructor returns empty texts rather than null.
        /// </summary>
        [DataColumn("AnnotationName")]
        private string m_strAnnotationName = string.Empty;
        [DataColumn("PositionX")]
        private int m_intPositionX;
        [DataColumn("PositionY")]
        private int m_intPositionY;
        /// <summary>
        /// The DateTime fields stay at DateTime.MinValue unless the row sets them.
        /// </summary>
        [DataColumn("DateCreated")]
        private DateTime m_datDateCreated;
        [DataColumn("CreatedBy")]
        private string m_strCreatedBy = string.Empty;
        [DataColumn("ModifiedBy")]
        private string m_strModifiedBy = string.Empty;
        [DataColumn("DeletedBy")]
        private string m_strDeletedBy = string.Empty;
        [DataColumn("DateModified")]
        private DateTime m_datDateModified;
        /// <summary>
        /// This field has no initializer, so it is null until loaded. The getter hands out the
        /// array itself, so changing its bytes changes this annotation.
        /// </summary>
        [DataColumn("AnnotationImage")]
        private byte[] m_bytAnnotationImage;
        [DataColumn("AnnotationText")]
        private string m_strAnnotationText = string.Empty;
        [DataColumn("AnnotationType")]
        private string m_strAnnotationType = string.Empty;
        [DataColumn("AnnotationLink")]
        private string m_strAnnotationLink = string.Empty;
        [DataColumn("Deleted")]
        private bool m_blnDeleted;
        [DataColumn("DateDeleted")]
        private DateTime m_datDateDeleted;
        [DataColumn("LinkType")]
        private AnnotationLinkType m_enmLinkType;
        #endregion

        #region Constructors
        /// <summary>
        /// Everything keeps its default here: ID 0, empty texts, no image, position (0, 0), and the
        /// zero value of AnnotationLinkType.
        /// </summary>
        public Annotation()
        {
        }

        public Annotation(DataRow objRow)
        {
            // SetObjectFields is inherited from PlatformCoreObject and fills the attributed fields
            // from objRow.
            SetObjectFields(objRow);
        }
        #endregion

        #region Properties
        public int ID
        {
            get { return m_intID; }
        }

        public string AnnotationName
        {
            get { return m_strAnnotationName; }
        }

        /// <summary>
        /// PositionX and PositionY are the only members that can change after construction. Nothing
        /// in this class writes them back to the row or the server.
        /// </summary>
        public int PositionX
        {
            get { return m_intPositionX; }
            set { m_intPositionX = value; }
        }

        public int PositionY
        {
            get { return m_intPositionY; }
            set { m_intPositionY = value; }
        }

        public DateTime DateCreated
        {
            get { return m_datDateCreated; }
        }

        public string CreatedBy
        {
            get { return m_strCreatedBy; }
        }

        public string ModifiedBy
        {
            get { return m_strModifiedBy; }
        }

        public string DeletedBy
        {
            get { return m_strDeletedBy; }
        }

        public DateTime DateModified
        {
            get { return m_datDateModified; }
        }

        public byte[] AnnotationImage
        {
            // The same array as m_bytAnnotationImage is returned, and it is null when no image was
            // loaded.
            get { return m_bytAnnotationImage; }
        }

        public string AnnotationText
        {
            get { return m_strAnnotationText; }
        }

        public string AnnotationType
        {
            get { return m_strAnnotationType; }
        }

        public string AnnotationLink
        {
            get { return m_strAnnotationLink; }
        }

        public bool Deleted
        {
            get { return m_blnDeleted; }
        }

        public DateTime DateDeleted
        {
            get { return m_datDateDeleted; }
        }

        public AnnotationLinkType LinkType
        {
            // This reads 0 as the enum value when the row gave no link type.
            get { return m_enmLinkType; }
        }
        #endregion
    }
}
