/*
 * Declares the read-only metadata of a stored file, along with operations that read its bytes,
 * attach it to or detach it from documents by ID, delete it, and compare it with another file.
 */
using System;
using Platform.Core.Proxies;
using System.Windows.Forms;
using Platform.Core.Data;

namespace Platform.Core.Objects
{
    public interface IFileInformation
    {
        int ID { get; }
        string FileName { get; }
        string OriginalFullFileName { get; }
        long FileSize { get; }
        DateTime FileDate { get; }
        string FileExtension { get; }
        string RelativeStorageFileName { get; }
        bool Deleted { get; }
        bool StoreFileInDB { get; }
        int DBFileID { get; }
        DateTime DateModified { get; }
        int Version { get; }
        DateTime DateCreated { get; }
        DateTime DateDeleted { get; }
        string CreatedBy { get; }
        string DeletedBy { get; }
         byte[] GetFileBytes();
        void AddToDocument(int docInfoID);
        void RemoveFromDocument(int docInfoID);
        void Delete();
        /// <summary>
        /// Its signature matches Predicate&lt;IFileInformation&gt;, so this method can be passed as
        /// a delegate to list searches.
        /// </summary>
        bool FindPredicate(IFileInformation currentObject);
    }
}
