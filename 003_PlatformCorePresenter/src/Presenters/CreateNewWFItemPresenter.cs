/*
 * Sets up a form for creating a new WFItem, then saves that item when the view raises
 * WFItemCreated. Assigning View fills the captions, creates a fresh WFItem due fourteen days from
 * now, shows it, and subscribes to the view's five events. Each of the four "set" events looks up
 * a selection presenter and its view by the same name through UITask.Navigator. It passes the
 * shared CurrentWFItem to that presenter, activates the view, and repaints this form from the item
 * only when the selection view reports OK. After the created event the field is null, so later
 * events have no item to show or save.
 */
using System;
using Platform.Core.MVP.Core;
using Platform.Core.MVP.WinForms;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.Core.Objects;
using Platform.Core.UIResources;

namespace Platform.Core.Presenter.Presenters
{
	public class CreateNewWFItemPresenter : PresenterBase<MainTask, ICreateNewWFItemView>
	{
        #region Member variables

        /// <summary>
        /// Output format for both date fields; month and day are zero-padded to two digits, so
        /// dates always have the same width.
        /// </summary>
        private const string STR_YYYYMMDD = "yyyy-MM-dd";
        /// <summary>
        /// Item under construction, shared with the selection presenters; it is null after
        /// View_WFItemCreated, which turns RefreshViewProperties into a no-op and makes a second
        /// created event save nothing.
        /// </summary>
        private IWFItem CurrentWFItem;

        #endregion Member variables

		#region Properties

		public override ICreateNewWFItemView View
		{
			get{ return base.View; }
			// base.View must be assigned first because both calls below read View through the
			// getter; assigning View again builds a new item and subscribes the handlers to the
			// new view.
			set
			{
				base.View = value;
				this.SetupViewProperties();
				this.CreateEventHandlers();
			}
		}
        #endregion Properties
        #region Methods

		private void SetupViewProperties()
		{
            View.Title = UIStringResources.WFItem_CreateNewItemTitle;
			View.ButtonOKText = UIStringResources.Button_OK_Text;
            View.ButtonCancelText = UIStringResources.Button_Cancel_Text;
            View.ItemDateHeader = UIStringResources.WFItem_DateLabel;
            View.ItemDueDateHeader = UIStringResources.WFItem_DueDateLabel;
            View.ItemOwnerHeader = UIStringResources.WFItem_OwnerLabel;
            View.ItemTypeHeader = UIStringResources.WFItem_TypeLabel;
            View.ItemGroupHeader = UIStringResources.WFItem_GroupLabel;

            // A new item is made on every View assignment, replacing any earlier unsaved one.
            CurrentWFItem = new WFItem();
            // TimeSpan(14, 0, 0, 0) is 14 days, 0 hours, minutes and seconds, so the due date
            // keeps the current time of day, two weeks ahead.
            CurrentWFItem.DateDue = DateTime.Now.Add(new TimeSpan(14, 0, 0, 0));

            RefreshViewProperties();
		}

		private void CreateEventHandlers()
		{
            View.WFItemCreated += new EventHandler(View_WFItemCreated);
            View.WFItemSetOwner += new EventHandler(View_WFitemSetOwner);
            View.WFItemSetDueDate += new EventHandler(View_WFItemSetDueDate);
            View.WFItemSetType += new EventHandler(View_WFItemSetType);
            View.WFItemSetGroup += new EventHandler(View_WFItemSetGroup);
		}

        private void View_WFItemSetGroup(object sender, EventArgs e)
        {
            // The direct cast throws InvalidCastException if the name resolves to a presenter of
            // another type; the same pattern holds in the three handlers below.
            WFItemGroupSelectionPresenter m_groupPresenter = (WFItemGroupSelectionPresenter)UITask.Navigator.GetPresenter("WFItemGroupSelectionView");
            m_groupPresenter.CurrentWFItem = CurrentWFItem;

            IWFItemGroupSelectionView groupView = (IWFItemGroupSelectionView)UITask.Navigator.ViewsManager.GetView("WFItemGroupSelectionView");
            UITask.Navigator.ActivateView("WFItemGroupSelectionView");

            // WindowResult is read as soon as ActivateView returns; on any result other than OK
            // the form is left as it was.
            if( groupView.WindowResult == DialogWindowResultTypes.OK )
                RefreshViewProperties();
        }

        private void View_WFItemSetType(object sender, EventArgs e)
        {
            WFItemTypeSelectionPresenter m_typePresenter = (WFItemTypeSelectionPresenter)UITask.Navigator.GetPresenter("WFItemTypeSelectionView");
            m_typePresenter.CurrentWFItem = CurrentWFItem;

            IWFItemTypeSelectionView typeView = (IWFItemTypeSelectionView)UITask.Navigator.ViewsManager.GetView("WFItemTypeSelectionView");
            UITask.Navigator.ActivateView("WFItemTypeSelectionView");

            if( typeView.WindowResult == DialogWindowResultTypes.OK )
                RefreshViewProperties();
        }

        private void View_WFItemSetDueDate(object sender, EventArgs e)
        {
            DateSelectionPresenter m_datePresenter = (DateSelectionPresenter)UITask.Navigator.GetPresenter("DateSelectionView");
            m_datePresenter.CurrentWFItem = CurrentWFItem;

            IDateSelectionView dateView = (IDateSelectionView)UITask.Navigator.ViewsManager.GetView("DateSelectionView");
            UITask.Navigator.ActivateView("DateSelectionView");

            if( dateView.WindowResult == DialogWindowResultTypes.OK )
                RefreshViewProperties();
        }

        private void View_WFitemSetOwner(object sender, EventArgs e)
        {
            WFItemOwnerSelectionPresenter m_ownerPresenter = (WFItemOwnerSelectionPresenter)UITask.Navigator.GetPresenter("WFItemOwnerSelectionView");
            m_ownerPresenter.CurrentWFItem = CurrentWFItem;

            IWFItemOwnerSelectionView ownerView = (IWFItemOwnerSelectionView)UITask.Navigator.ViewsManager.GetView("WFItemOwnerSelectionView");
            UITask.Navigator.ActivateView("WFItemOwnerSelectionView");

            if( ownerView.WindowResult == DialogWindowResultTypes.OK )
                RefreshViewProperties();
        }

        /// <summary>
        /// Saves at most once: the field is cleared afterwards whether or not an item was present.
        /// </summary>
        private void View_WFItemCreated(object sender, EventArgs e)
        {
            if( CurrentWFItem != null )
                CurrentWFItem.Save();

            CurrentWFItem = null;
        }

        /// <summary>
        /// Copies the item into the view; ItemDate always shows today's date rather than a value
        /// stored on the item.
        /// </summary>
        private void RefreshViewProperties()
        {
            if (CurrentWFItem != null)
            {
                View.ItemOwner = CurrentWFItem.OwnedBy;
                View.ItemDueDate = CurrentWFItem.DateDue.ToString(STR_YYYYMMDD);
                View.ItemDate = DateTime.Now.ToString(STR_YYYYMMDD);

                // Group and type are written only when set, so a null value leaves whatever text
                // the view already holds.
                if (CurrentWFItem.ItemGroup != null)
                    View.ItemGroup = CurrentWFItem.ItemGroup.DisplayName;

                if (CurrentWFItem.ItemType != null)
                    View.ItemType = CurrentWFItem.ItemType.DisplayName;
            }
        }

		#endregion Methods

	}
}
