/*
 * Describes a stored document: its identity and audit fields, state flags such as IsInWorkFlow and
 * Dirty, and child lists of annotations, files, history, notes, custom data, tasks and parent
 * workflow items. Most child kinds have paired Add and Remove calls. History can only be added,
 * plain CustomData has neither, and the Notes list has no setter. Persistence is split across
 * Update, Save, Refresh and Delete, and IBindableTreeObject supplies the tree path and node
 * colours.
 */
using System;
using System.Collections.Generic;
using Platform.Core.Proxies;
using Platform.Core.Exceptions;
using Platform.Core.Data.DatabasePlugins;
using Platform.Core.Images;
using Platform.Core.Data;

namespace Platform.Core.Objects
{
    public interface IDocument : IBindableTreeObject
    {
        /// <summary>
        /// IBindableTreeObject also declares ID, and one public int ID property on the class
        /// satisfies both.
        /// </summary>
        int ID { get; }
        string DocumentName { get; set; }
        bool IsInWorkFlow { get; }
        bool HasFile { get; }
        int BatchesID { get; }
        string Note { get; set; }
        bool HasAnnotations { get; }
        bool ShowAnnotations { get; set; }
        bool Enabled { get; }
        bool Deleted { get; }
        string SecurityCode { set; get; }
        string CreatedBy { get; }
        string ModifiedBy { get; }
        string DeletedBy { get; }
        string DocumentTitle { get; }
        int ItemNamingInfoID { get; }
        int AutoFolderInfoID { get; }
        bool IsPossibleMatch { get; }
        bool Dirty { get; }
        int Version { get; }
        DateTime DateAdded { get; }
        DateTime DateModified { get; }
        DateTime DateDeleted { get; }
        List<Annotation> Annotations { get; set; }
        List<FileInformation> Files { get; set; }
        List<History> History { get; set; }
        List<Note> Notes { get; }
        List<CustomData> CustomDatas { get; set; }
        List<CustomDataEX> CustomDataEXs { get; set; }
        List<Task> Tasks { get; set; }
        List<WFItem> ParentWFItems { get; set; }
        void AddHistory(History History);
        void AddNote(Note Note);
        void RemoveNote(Note Note);
        void AddFile(FileInformation File);
        void RemoveFile(FileInformation File);
        void AddTask(Task Task);
        void RemoveTask(Task Task);
        void AddAnnotation(Annotation Annotation);
        void RemoveAnnotation(Annotation Annotation);
        void AddCustomDataEX(CustomDataEX customDataEX);
        /// <summary>
        /// Takes a whole list, the same List&lt;CustomDataEX&gt; shape that
        /// IGetExternalCustomDataEX and IExternalCustomDataEX expose as RetrievedExternalData.
        /// </summary>
        void AddExternalCustomDataEXs(List<CustomDataEX> externalData);
        void RemoveCustomDataEX(CustomDataEX customDataEX);
        /// <summary>
        /// The two overloads choose the workflow item either by its numeric ID or by its title
        /// string.
        /// </summary>
        void AddToWFItem(int wfitemID);
        void AddToWFItem(string wfitemTitle);

        /// <summary>
        /// Every class already inherits a public object.ToString, which satisfies this member.
        /// </summary>
        string ToString();
        void Update();
        void Save();
        void Refresh();
        void Delete();
        bool FindPredicate(IDocument objItem);
    }
}
