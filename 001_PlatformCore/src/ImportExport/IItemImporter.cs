/*
 * What every importer offers: where the import file and its objects are, how the file's columns
 * map to documents, whether files are stored in the database, the run itself and its progress events.
 */
using System;
using Platform.Core.Objects;

namespace Platform.Core.ImportExport
{
    public interface IItemImporter
    {
        event ProcessingEventHandler FinishedProcessing;
        event ProcessingEventHandler StartedProcessing;
        event ProcessingEventHandler NewItemProcessed;

        String ConnectionString { get; set; }
        DBInfo DatabaseInfo { get; }
        String ImportFileFullName { get; set; }
        String ImportFileDelimiter { get; set; }
        String ImportObjectsPath { get; set; }
        Boolean SaveFilesInDatabase { get; set; }
        Int32 FileNameColumnNumber { get; set; }
        Int32 DocumentNameColumnNumber { get; set; }
        Int32 SecurityValueColumnNumber { get; set; }
        Boolean ImportFiles { get; set; }
        Boolean SkipFirstLine { get; set; }
        Int32 ItemNamingNumber { get; set; }
        Int32 AutoFolderNumber { get; set; }

        /// <summary>
        /// Imports the whole file into the database of ConnectionString
        /// </summary>
        void StartImporting();
    }
}
