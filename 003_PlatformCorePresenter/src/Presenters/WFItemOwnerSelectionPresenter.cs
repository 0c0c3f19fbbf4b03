/*
 * Sets or clears the owner of either a single workflow item or a batch of them. CurrentWFItem and
 * CurrentWFItems exclude each other: assigning one a non-null value clears the other, so at most
 * one is set. The targets must be set before View is assigned, because setup reads them to show
 * the current owner. After a selection or a delete both targets are cleared, so each new use needs
 * them set again.
 */
using System;
using System.Collections.Generic;
using Platform.Core.MVP.Core;
using Platform.Core.Objects;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.Core.UIResources;

namespace Platform.Core.Presenter.Presenters
{
    /// <summary>
    /// Presenter for a workflow item owner selection view.
    /// </summary>
    public class WFItemOwnerSelectionPresenter : PresenterBase<MainTask, IWFItemOwnerSelectionView>
    {

        /// <summary>
        /// Single target; null whenever a batch is set.
        /// </summary>
        private IWFItem m_currentWFItem;
        /// <summary>
        /// Batch target; null whenever a single item is set.
        /// </summary>
        private IEnumerable<IWFItem> m_currentWFItems;

        #region Properties

        /// <summary>
        /// Get or set the current view.
        /// </summary>
        public override IWFItemOwnerSelectionView View
        {
            get
            {
                return base.View;
            }
            set
            {
                base.View = value;
                this.SetupViewProperties();
                this.CreateEventHandler();
            }
        }

        /// <summary>
        /// Get or set the current WFItem.
        /// </summary>
        public IWFItem CurrentWFItem
        {
            get { return this.m_currentWFItem; }
            // Assigning null clears only this target and leaves a batch in place.
            set { this.m_currentWFItem = value; if (value != null) this.m_currentWFItems = null; }
        }
        public IEnumerable<IWFItem> CurrentWFItems
        {
            get { return this.m_currentWFItems; }
            set { this.m_currentWFItems = value; if (value != null) this.m_currentWFItem = null; }
        }

        #endregion


        /// <summary>
        /// Setup the view.
        /// </summary>
        private void SetupViewProperties()
        {
            this.View.ButtonCancelText = UIStringResources.Button_Cancel_Text;
            this.View.ButtonDeleteText = UIStringResources.Button_Delete_Text;
            this.View.ButtonOKText = UIStringResources.Button_OK_Text;
            this.View.Title = UIStringResources.WFItem_SelectWFItemOwnerCaption;
            this.View.CurrentUser = Session.CurrentUser;
            // Only other users holding the AccessPhysicalDocuments permission are offered as
            // owners.
            this.View.ValidUsers = Session.CurrentUser.OtherSystemUsers( false, PredefinedSystemPermissions.AccessPhysicalDocuments );
            if ( this.CurrentWFItem != null )
            {
                this.View.CurrentOwner = this.CurrentWFItem.OwnedBy;
            }
            else if (CurrentWFItems != null)
            {
                // The loop breaks after one pass, so the batch's first item supplies the owner
                // shown; an empty batch leaves CurrentOwner unset.
                foreach (IWFItem wfItem in CurrentWFItems)
                {
                    View.CurrentOwner = wfItem.OwnedBy;
                    break;
                }
            }
        }


        /// <summary>
        /// Wire up event handlers.
        /// </summary>
        private void CreateEventHandler()
        {
            this.View.WFItemOwnerSelected += new EventHandler( View_WFItemOwnerSelected );
            this.View.WFItemOwnerDeleted += new EventHandler( View_WFItemOwnerDeleted );
        }


        /// <summary>
        /// Set the owner for the current Workflow Item.
        /// </summary>
        private void View_WFItemOwnerSelected( object sender, EventArgs e )
        {
            // Because the two targets exclude each other, only one of these branches does work.
            if (this.CurrentWFItem != null)
                this.CurrentWFItem.SetOwner( this.View.SelectedOwner );

            if (CurrentWFItems != null)
            {
                foreach (IWFItem wfItem in CurrentWFItems)
                    wfItem.SetOwner(View.SelectedOwner);
            }

            // Both targets are cleared, so a repeated event without new targets changes nothing.
            CurrentWFItem = null;
            CurrentWFItems = null;
        }


        /// <summary>
        /// Reset the owner for the currenct Workflow Item as anonymous.
        /// </summary>
        private void View_WFItemOwnerDeleted( object sender, EventArgs e )
        {
            // An empty string is passed as the owner to clear it.
            if (this.CurrentWFItem != null)
                this.CurrentWFItem.SetOwner( string.Empty );

            if (CurrentWFItems != null)
            {
                foreach (IWFItem wfItem in CurrentWFItems)
                    wfItem.SetOwner(string.Empty);
            }

            CurrentWFItem = null;
            CurrentWFItems = null;
        }

    }
}
