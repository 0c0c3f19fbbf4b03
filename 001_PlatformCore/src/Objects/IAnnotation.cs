/*
 * Describes an annotation record and the enum for what its link points to. Only PositionX and
 * PositionY are settable; the text, image, type, link and audit fields are read-only.
 */
using System;
using Platform.Core.Data.Objects;

namespace Platform.Core.Objects
{
    public interface IAnnotation
    {
        int ID { get; }
        string AnnotationName { get; }
        int PositionX { get; set; }
        int PositionY { get; set; }
        DateTime DateCreated { get; }

        string CreatedBy { get; }
        string ModifiedBy { get; }
        string DeletedBy { get; }

        DateTime DateModified { get; }
        byte[] AnnotationImage { get; }

        string AnnotationText { get; }
        string AnnotationType { get; }
        string AnnotationLink { get; }
        bool Deleted { get; }
        DateTime DateDeleted { get; }

        AnnotationLinkType LinkType { get; }
    }
    /// <summary>
    /// Numbering starts at 1, so default(AnnotationLinkType), which is 0, matches no named member.
    /// </summary>
    public enum AnnotationLinkType
    {
        HTTP = 1,
        DocInfo = 2,
        WFItemInfo = 3,
        FileInfo = 4,
        
    }
}
