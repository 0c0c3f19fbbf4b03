namespace Platform.Core.Presenter.Presenters
{
    using System.Collections.Generic;
    using Platform.Core.MVP.Core;
    using Platform.Core.Objects;
    using Platform.Core.Presenter.ViewInterfaces;
    using Platform.Core.UIResources;

    /// <summary>
    /// Serves as the models FileToViewSelectionPresenter and provides the necessary logic to control the views
    /// that implement the IFileToViewSelectionView interface.
    /// </summary>
    public class FileToViewSelectionPresenter : PresenterBase<MainTask, IFileToViewSelectionView>
    {
        #region FileToViewSelectionPresenter Properties
        /// <summary>
        /// Gets or sets the current View
        /// </summary>
        public override IFileToViewSelectionView View 
        {
            get
            {
                return base.View; 
            }
            set 
            {
                base.View = value;
                this.SetupViewDefaults();
            }
        }
        #endregion

        #region FileToViewSelectionPresenter Public Interface

        /// <summary>
        /// Sets the possible files to view.
        /// </summary>
        public List<FileInformation> PossibleFiles
        {
            set
            {
                View.PossibleFiles = value;
                View.Message = string.Format(UIStringResources.FileToViewSelection_Message, value.Count);
            }
        }

        /// <summary>
        /// Gets the selected file.
        /// </summary>
        public IFileInformation SelectedFile
        {
            get 
            { 
                return View.SelectedFile;
            }
        }

        /// <summary>
        /// Gets the index of the selected file.
        /// </summary>
        public int SelectedFileIndex
        {
            get
            {
                return View.SelectedFileIndex;
            }
        }
        #endregion

        #region FileToViewSelectionPresenter Support Routines

        private void SetupViewDefaults()
        {
            View.Title = UIStringResources.FileToViewSelection_Title;
            View.ButtonOKText = UIStringResources.Button_OK_Text;
            View.ButtonCancelText = UIStringResources.Button_Cancel_Text;
            View.NameColumnText = UIStringResources.FileToViewSelection_NameColumnText;
            View.DateColumnText = UIStringResources.FileToViewSelection_DateColumnText;
            View.VersionColumnText = UIStringResources.FileToViewSelection_VersionColumnText;
        }

        #endregion
    }
}
