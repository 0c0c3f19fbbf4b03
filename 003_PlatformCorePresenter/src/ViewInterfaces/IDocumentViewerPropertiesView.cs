namespace Platform.Core.Presenter.ViewInterfaces
{
    using System;
    using System.Drawing;
    using Platform.Core.Objects;

    /// <summary>
    /// Document viewer properties view interface
    /// </summary>
    public interface IDocumentViewerPropertiesView : ICustomDataEXView, IButtonTexts
    {
        #region Properties
        /// <summary>
        /// Gets or sets the current documents title.
        /// </summary>
        /// <value>The current documents title.</value>
        string CurrentDocumentTitle { set;}
        /// <summary>
        /// Gets or sets the current document.
        /// </summary>
        /// <value>The current document.</value>
        IDocument CurrentDocument { set;}
        /// <summary>
        /// Gets or sets the history title.
        /// </summary>
        /// <value>The history title.</value>
        string HistoryTitle { set;}

        /// <summary>
        /// Gets or sets the notes title.
        /// </summary>
        /// <value>The notes title.</value>
        string NotesTitle { set;}

        /// <summary>
        /// Gets or sets the customdata EX title.
        /// </summary>
        /// <value>The customdata EX title.</value>
        string CustomDataEXTitle { set; }

        /// <summary>
        /// Gets or sets the file info title.
        /// </summary>
        /// <value>The file info title.</value>
        string FileInfoTitle { set; }

        /// <summary>
        /// Gets or sets the doc info title.
        /// </summary>
        /// <value>The doc info title.</value>
        string DocInfoTitle { set; }

        /// <summary>
        /// Gets or sets the select file to add text.
        /// </summary>
        /// <value>The select file to add text.</value>
        string SelectFileToAddText { set; }


        /// <summary>
        /// Sets the color of the documents panel1.
        /// </summary>
        /// <value>The color of the documents panel1.</value>
        Color DocumentsPanelColor1 { set;}

        /// <summary>
        /// Sets the color of the documents panel2.
        /// </summary>
        /// <value>The color of the documents panel2.</value>
        Color DocumentsPanelColor2 { set;}

        /// <summary>
        /// Sets the color of the documents panel3.
        /// </summary>
        /// <value>The color of the documents panel3.</value>
        Color DocumentsPanelColor3 { set;}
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
        /// Occurs when a [file selected].
        /// </summary>
        event EventHandler<FileInfoEventArgs> FileSelected;

        /// <summary>
        /// Occurs when [file deleted].
        /// </summary>
        event EventHandler FileDeleted;

        /// <summary>
        /// Occurs when [view selected item].
        /// </summary>
        event EventHandler<SelectedItemEventArgs> ViewSelectedItem;

        /// <summary>
        /// Occurs when [note added].
        /// </summary>
        event EventHandler<NoteEventArgs> NoteAdded;

        /// <summary>
        /// Occurs when [note deleted].
        /// </summary>
        event EventHandler<NoteEventArgs> NoteDeleted;

        /// <summary>
        /// Occurs when [note changed].
        /// </summary>
        event EventHandler<NoteEventArgs> NoteChanged;
        #endregion
    }
}
