namespace Platform.Core.Presenter.ViewInterfaces
{
    using System;
    using System.Collections.Generic;
    using Platform.Core.Presenter.ViewInterfaces;
    using Platform.Core.Objects;

    public interface IScanDocumentView
    {
        #region Properties

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        string Title { set; }

        string ButtonOKText { set; }

        /// <summary>
        /// Sets the button cancel text.
        /// </summary>
        /// <value>The button cancel text.</value>
        string ButtonCancelText { set; }

        /// <summary>
        /// Sets the button scan document text.
        /// </summary>
        /// <value>The button scan document text.</value>
        string ButtonScanDocumentText { set; }

        /// <summary>
        /// Sets the button scanner settings text.
        /// </summary>
        /// <value>The button scanner settings text.</value>
        string ButtonScannerSettingsText { set; }

        /// <summary>
        /// Sets the notes caption.
        /// </summary>
        /// <value>The notes caption.</value>
        string NotesCaption { set; }

        /// <summary>
        /// Gets the document note.
        /// </summary>
        /// <value>The document note.</value>
        string DocumentNote { get; }

        /// <summary>
        /// Sets the valid custom data EXs.
        /// </summary>
        /// <value>The valid custom data EXs.</value>
        List<CustomDataEXInfo> ValidCustomDataEXs { set; }

        /// <summary>
        /// Gets the created custom data.
        /// </summary>
        /// <value>The created custom data.</value>
        List<CustomDataEX> CreatedCustomData { get; }

        /// <summary>
        /// Sets the current custom data EXs.
        /// </summary>
        /// <value>The current custom data EXs.</value>
        List<CustomDataEX> CurrentCustomDataEXs { set; }

        #endregion

        #region Events
        /// <summary>
        /// Occurs when [get custom data records].
        /// </summary>
        event EventHandler<SelectedItemEventArgs> GetCustomDataRecords;

        /// <summary>
        /// Occurs when [scan document].
        /// </summary>
        event EventHandler ScanDocument;
        /// <summary>
        /// Occurs when [setup scanner].
        /// </summary>
        event EventHandler SetupScanner;
        /// <summary>
        /// Occurs when [save document].
        /// </summary>
        event EventHandler SaveDocument;
        #endregion
    }
}
