/*
 * Defines the add-document dialog: captions, valid custom-data definitions and current values go
 * in, while files, note text and created custom data come back out.
 */
using System;
using Platform.Core.MVP.Core.Configuration;
using Platform.Core.MVP.WinForms;
using Platform.Core.Objects;
using System.Collections.Generic;

namespace Platform.Core.Presenter.ViewInterfaces
{
    public interface IAddNewDocumentView
    {
        string Title { set; }
        string ButtonOKText { set; }
        string ButtonCancelText { set; }
        string NotesCaption { set; }
        string FilesCaption { set; }
        List<CustomDataEXInfo> ValidCustomDataEXs { set; }
        List<CustomDataEX> CurrentCustomDataEXs { set; }
        /// <summary>
        /// DocumentFiles and WindowResult are the only members here that can be both read and set,
        /// so the presenter can also replace the file list or the result.
        /// </summary>
        List<string> DocumentFiles { get; set; }
        string DocumentNote { get; }
        List<CustomDataEX> CreatedCustomData { get; }
        DialogWindowResultTypes WindowResult { get; set; }
                
        event EventHandler DocumentCreated;
        event EventHandler<SelectedItemEventArgs> GetCustomDataRecords;
    }
}
