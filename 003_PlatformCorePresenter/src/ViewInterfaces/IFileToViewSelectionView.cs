namespace Platform.Core.Presenter.ViewInterfaces
{
    using System;
    using System.Collections.Generic;
    using Platform.Core.MVP.WinForms;
    using Platform.Core.Objects;

    /// <summary>
    /// File to view selection view
    /// </summary>
    public interface IFileToViewSelectionView
    {
        #region Properties

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        string Title { set;}

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>The message.</value>
        string Message { set;}

        /// <summary>
        /// Gets or sets the button ok text.
        /// </summary>
        /// <value>The button ok text.</value>
        string ButtonOKText { set;}

        /// <summary>
        /// Gets or sets the button cancel text.
        /// </summary>
        /// <value>The button cancel text.</value>
        string ButtonCancelText { set;}

        /// <summary>
        /// Gets or sets the name column text.
        /// </summary>
        /// <value>The name column text.</value>
        string NameColumnText { set; }

        /// <summary>
        /// Gets or sets the date column text.
        /// </summary>
        /// <value>The date column text.</value>
        string DateColumnText { set; }

        /// <summary>
        /// Gets or sets the version column text.
        /// </summary>
        /// <value>The version column text.</value>
        string VersionColumnText { set; }

        /// <summary>
        /// Sets the possible files.
        /// </summary>
        /// <value>The possible files.</value>
        List<FileInformation> PossibleFiles { set;}

        /// <summary>
        /// Gets the selected file.
        /// </summary>
        /// <value>The selected file.</value>
        IFileInformation SelectedFile { get;}

        /// <summary>
        /// Gets the index of the selected file.
        /// </summary>
        /// <value>The index of the selected file.</value>
        int SelectedFileIndex { get; }

        // Have to set this on the view because the Dialog will close before event is handled in presenter
        /// <summary>
        /// Gets or sets the window result.
        /// </summary>
        /// <value>The window result.</value>
        DialogWindowResultTypes WindowResult { get; }
        #endregion

        #region Events

        /// <summary>
        /// Occurs when [file info selected].
        /// </summary>
        event EventHandler FileInfoSelected;
        #endregion
    }
}
