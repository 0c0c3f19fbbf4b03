/*
 * Shows a list of history entries in a history view under a caption. Assigning the view sets the
 * default caption. Setting CurrentHistory or HistoryTitle stores the value and pushes it to the
 * view at once, so the view should be assigned first. A view assigned later gets only the default
 * caption; the stored histories are not resent to it.
 */
using System.Collections.Generic;
using Platform.Core.MVP.Core;
using Platform.Core.Objects;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.Core.UIResources;

namespace Platform.Core.Presenter.Presenters
{
    public class DocumentHistoryPresenter :PresenterBase<MainTask, IHistoryView>
    {
        #region View
        public override IHistoryView View
        {
            get
            {
                return base.View;
            }
            set
            {
                base.View = value;
                SetupViewDefaults();
                CreateEventHandlers();
            }
        }
        #endregion

        #region Methods
        private void SetupViewDefaults()
        {
            View.Title = UIStringResources.Document_HistoryCaption;
        }
        /// <summary>
        /// No view events are subscribed; this hook is empty.
        /// </summary>
        private void CreateEventHandlers()
        {

        }
        #endregion

        #region Properties
        List<Platform.Core.Objects.History> m_lstCurrentHistory;
        public List<Platform.Core.Objects.History> CurrentHistory
        {
            get
            {
                return m_lstCurrentHistory;
            }
            set
            {
                m_lstCurrentHistory = value;
                View.Histories=value;
            }
        }
        string m_strHistoryTitle = string.Empty;
        public string HistoryTitle
        {
            get
            {
                return m_strHistoryTitle;
            }
            set
            {
                // Overrides the default caption written by SetupViewDefaults when the view was
                // assigned.
                m_strHistoryTitle = value;         
                View.Title = value;
            }
        }

        #endregion

    }
}
