/*
 * Reports the progress of an import or export run.
 */
namespace Platform.Core.ImportExport
{
    public delegate void ProcessingEventHandler(ProcessEventArgs e);
}
