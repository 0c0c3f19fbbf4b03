/*
 * Lets the user pick a new due date for either one work item or a set of them. Assigning the View
 * sets the captions, preloads the target's current due date and subscribes to the view's
 * DateSelected event. That handler writes the selected date to the targets, saving each with
 * Update and reloading it with Refresh. CurrentWFItem and CurrentWFItems exclude each other:
 * setting one to a non-null value clears the other.
 */
namespace Platform.Core.Presenter.Presenters
{
    using System;
    using System.Collections.Generic;
    using Platform.Core.MVP.Core;
    using Platform.Core.Objects;
    using Platform.Core.Presenter.ViewInterfaces;
    using Platform.Core.UIResources;

    /// <summary>
    /// Serves as the models DateSelectionPresenter and provides the necessary logic to control the views
    /// that implement the IDateSelectionView interface.
    /// </summary>
    public class DateSelectionPresenter : PresenterBase<MainTask,IDateSelectionView>
    {
        private IWFItem m_CurrentWFItem;
        private IEnumerable<IWFItem> m_CurrentWFItems;

        #region Properties
        /// <summary>
        /// Gets or sets the current View
        /// </summary>
        public override IDateSelectionView View 
        {
            get
            {
                return base.View; 
            }
            set 
            {
                base.View = value;
                // The preloaded date is read only at this point, so CurrentWFItem or
                // CurrentWFItems must be set before View is assigned for the view to start on the
                // item's due date.
                this.SetupViewProperties();
                this.CreateEventHandlers();
            }
        }
        /// <summary>
        /// Gets or sets the current WFItem.
        /// </summary>
        public IWFItem CurrentWFItem
        {
            get { return this.m_CurrentWFItem; }
            // Assigning null leaves m_CurrentWFItems as it is, so clearing one target never
            // discards the other.
            set { this.m_CurrentWFItem = value; if (value != null) this.m_CurrentWFItems = null; }
        }

        /// <summary>
        /// Gets or sets the current WF items.
        /// </summary>
        /// <value>The current WF items.</value>
        public IEnumerable<IWFItem> CurrentWFItems
        {
            get { return this.m_CurrentWFItems; }
            set { this.m_CurrentWFItems = value; if (value != null) this.m_CurrentWFItem = null; }
        }
        #endregion

        #region Support Routines

        private void SetupViewProperties()
        {
            View.Title = UIStringResources.WFItem_DateSelectionTitle;
            View.ButtonOKText = UIStringResources.Button_OK_Text;
            View.ButtonCancelText = UIStringResources.Button_Cancel_Text;
            
            // With a set of items, the first item's DateDue is shown; an empty set leaves
            // CurrentDate unchanged.
            if (this.CurrentWFItem != null)
                View.CurrentDate = this.CurrentWFItem.DateDue;
            else if (this.CurrentWFItems != null) foreach (IWFItem item in this.CurrentWFItems)
                {
                    View.CurrentDate = item.DateDue;
                    break;
                }
        }

        private void CreateEventHandlers()
        {
            View.DateSelected += this.View_DateSelected;
        }

        private void View_DateSelected(object sender, EventArgs e)
        {
            if (this.CurrentWFItem != null)
            {
                this.CurrentWFItem.DateDue = View.SelectedDate;
                this.CurrentWFItem.Update();
                this.CurrentWFItem.Refresh();
            }
            // Because the setter only clears the other field for non-null values, nulling the
            // single item here does not reset CurrentWFItems, and the loop below still runs.
            this.CurrentWFItem = null;
            if (this.CurrentWFItems != null)
            {
                foreach (IWFItem item in this.CurrentWFItems)
                {
                    // Every item gets the same date, and each one is saved with Update before
                    // Refresh reloads it.
                    item.DateDue = View.SelectedDate;

                    item.Update();
                    item.Refresh();
                }
            }
        }
        #endregion
    }
}
