namespace Platform.Core.Presenter.ViewInterfaces
{
    using System;
    using System.Collections.Generic;
    using Platform.Core.Objects;

    public interface IFileInfoView :  IButtonTexts
    {
        #region Properties

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        string Title { set;}

        /// <summary>
        /// Sets a value indicating whether [control enabled].
        /// </summary>
        /// <value><c>true</c> if [control enabled]; otherwise, <c>false</c>.</value>
        bool ControlEnabled { set; }

        /// <summary>
        /// Sets the current file inf.
        /// </summary>
        /// <value>The current file inf.</value>
        List<FileInformation> CurrentFileInfos { set;}

        /// <summary>
        /// Sets the select file to add text.
        /// </summary>
        /// <value>The select file to add text.</value>
        string SelectFileToAddText { set;}

        /// <summary>
        /// Sets the current documents title.
        /// </summary>
        /// <value>The current documents title.</value>
        string CurrentDocumentTitle { set;}

        #endregion

        #region Events

        /// <summary>
        /// Occurs when [file changed].
        /// </summary>
        event EventHandler<FileInfoEventArgs> FileChanged;
        /// <summary>
        /// Occurs when [file added].
        /// </summary>
        event EventHandler<FileInfoEventArgs> FileAdded;
        /// <summary>
        /// Occurs when [file deleted].
        /// </summary>
        event EventHandler FileDeleted;

        /// <summary>
        /// Occurs when a [file selected].
        /// </summary>
        event EventHandler<FileInfoEventArgs> FileSelected;

        /// <summary>
        /// Occurs when [view selected item].
        /// </summary>
        event EventHandler<SelectedItemEventArgs> ViewSelectedItem;
        #endregion
    }
}
