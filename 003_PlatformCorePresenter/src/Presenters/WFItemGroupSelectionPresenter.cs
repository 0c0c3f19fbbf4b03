/*
 * Lets the user move one work item or a set of them to another item group. Assigning View sets the
 * captions, loads the valid groups from the session's database info and preselects the target's
 * current group. It also subscribes to WFItemGroupSelected, whose handler writes the chosen group
 * to the targets, then saves and reloads each one. CurrentWFItem and CurrentWFItems exclude each
 * other: setting one to a non-null value clears the other.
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
    /// Serves as the models WFItemGroupSelectionPresenter and provides the necessary logic to control the views
    /// that implement the IWFItemGroupSelectionView interface.
    /// </summary>
    public class WFItemGroupSelectionPresenter : PresenterBase<MainTask, IWFItemGroupSelectionView>
    {
        private IWFItem m_CurrentWFItem;
        private IEnumerable<IWFItem> m_CurrentWFItems;

        #region Properties
        /// <summary>
        /// Gets or sets the current View
        /// </summary>
        public override IWFItemGroupSelectionView View 
        {
            get
            {
                return base.View; 
            }
            set 
            {
                base.View = value;
                // The preselected group is read only here, so the target item or items must be set
                // before View is assigned.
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
            // Assigning null leaves m_CurrentWFItems untouched.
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
            View.Title = UIStringResources.WFItem_GroupSelectionTitle;
            View.ButtonOKText = UIStringResources.Button_OK_Text;
            View.ButtonCancelText = UIStringResources.Button_Cancel_Text;
            View.ValidWFItemGroups = Session.CurrentDatabaseInfo.WFItemGroups;

            // With a set of items, the first item's group ID is preselected; an empty set leaves
            // the view's selection unchanged.
            if (this.CurrentWFItem != null)
                View.CurrentWFItemGroupID = this.CurrentWFItem.ItemGroupID;
            else if (this.CurrentWFItems != null) foreach (IWFItem item in this.CurrentWFItems)
                {
                    View.CurrentWFItemGroupID = item.ItemGroupID;
                    break;
                }
        }

        private void CreateEventHandlers()
        {
            View.WFItemGroupSelected += this.View_WFItemGroupSelected;
        }

        private void View_WFItemGroupSelected(object sender, EventArgs e)
        {
            if (this.CurrentWFItem != null)
            {
                // Both the group object and its ID are copied from the view's selection; Update
                // then saves the item and Refresh reloads it.
                this.CurrentWFItem.ItemGroup = View.SelectedWFItemGroup;
                this.CurrentWFItem.ItemGroupID = View.SelectedWFItemGroup.ID;

                this.CurrentWFItem.Update();
                this.CurrentWFItem.Refresh();
            }
            // Neither target is cleared after the change is applied, so a further selection is
            // applied to the same items again.
            if (this.CurrentWFItems != null)
            {
                foreach (IWFItem item in CurrentWFItems)
                {
                    item.ItemGroup = View.SelectedWFItemGroup;
                    item.ItemGroupID = View.SelectedWFItemGroup.ID;

                    item.Update();
                    item.Refresh();
                }
            }
        }
        #endregion
    }
}
