/*
 * Defines the dialog for adding or removing missing-document entries. The presenter sets captions,
 * custom-data definitions, the current entries and matching rules, and reads back the created
 * custom data and the window result.
 */
using System;
using Platform.Core.MVP.Core.Configuration;
using Platform.Core.MVP.WinForms;
using Platform.Core.Objects;
using System.Collections.Generic;

namespace Platform.Core.Presenter.ViewInterfaces
{
    public interface IAddEditMissingDocumentView
    {
        string Title { set; }
        string ButtonOKText { set; }
        string ButtonCancelText { set; }
        string MissingDocumentLabelText { set; }
        List<CustomDataEXInfo> DocumentCustomData { set; }
        List<CustomDataEX> CreatedCustomData { get; }
        List<Document> CurrentMissingDocuments { set; }
        MatchingRules MatchingRules { set; }
        DialogWindowResultTypes WindowResult { get; }

        event EventHandler MissingDocumentCreated;
        event EventHandler<SelectedItemEventArgs> MissingDocumentRemoved;
    }
}
