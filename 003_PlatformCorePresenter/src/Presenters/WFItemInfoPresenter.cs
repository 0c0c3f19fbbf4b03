/*
 * Presents the information panel for one workflow item. On view assignment it sets the field
 * headers, clears the panel, and subscribes to the view's set-due-date, set-group, set-type and
 * set-owner commands. Each command hands the current item to the matching selection presenter,
 * activates that dialog view by name, and shows the item again when the dialog reports OK. The
 * current item lives in m_CurrentWFItem and reaches the view through CurrentWFItemInfo.
 */
using System;
using Platform.Core.MVP.Core;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.Core;
using Platform.Core.Objects;
using Platform.Core.UIResources;
using Platform.Core.MVP.WinForms;


namespace Platform.Core.Presenter.Presenters
{
	public class WFItemInfoPresenter : PresenterBase<MainTask, IWFItemInfoView>
	{
		/// <summary>
		/// Holds the last non-null item assigned while a view existed. The four dialog handlers and
		/// the refresh all read it.
		/// </summary>
		private IWFItem m_CurrentWFItem;

		public override IWFItemInfoView View
		{
			get
			{
				return base.View;
			}
			set
			{
				base.View = value;
				this.SetupViewDefaults();
				this.CreateEventHandlers();
			}
		}

		#region Object Properties

		private void SetupViewDefaults()
		{
			View.Title = UIStringResources.WFItem_InfoCaption;
			View.ParentControlText = UIStringResources.WindowCaption_WFItemInformation;
			View.ItemDateHeader = UIStringResources.WFItem_DateLabel;
			View.ItemDueDateHeader = UIStringResources.WFItem_DueDateLabel;
			View.ItemOwnerHeader = UIStringResources.WFItem_OwnerLabel;
			View.ItemStateHeader = UIStringResources.WFItem_StateLabel;
			View.ItemUserHeader = UIStringResources.WFItem_CheckedOutByLabel;
			View.ItemTitleHeader = UIStringResources.WFItem_TitleLabel;
			View.ItemTypeHeader = UIStringResources.WFItem_TypeLabel;
			View.ItemGroupHeader = UIStringResources.WFItem_GroupLabel;
			
			// The panel starts empty until an item is assigned.
			View.ClearContents();
		}

		private void CreateEventHandlers()
		{
			View.WFItemSetDueDate += new EventHandler(View_WFItemSetDueDate);
			View.WFItemSetGroup += new EventHandler(View_WFItemSetGroup);
			View.WFItemSetType += new EventHandler(View_WFItemSetType);
			View.WFItemSetOwner += new EventHandler(View_WFItemSetOwner);
		}

		public IWFItem CurrentWFItem
		{
			get
			{
				return m_CurrentWFItem;
			}
			set
			{
				// The item is stored only when both it and a view are present. A null value with a
				// view clears the panel but leaves the earlier item in the field. With no view,
				// nothing changes, not even the field.
				if (value != null && View != null)
				{
					m_CurrentWFItem = value;
					View.CurrentWFItemInfo = m_CurrentWFItem;
				}
				else if (View != null)
					View.ClearContents();
			}
		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// The selection presenter gets the item before the dialog is activated. The dialog view is
		/// fetched before activation, and its WindowResult is read after ActivateView returns. The
		/// item is shown again only on OK.
		/// </summary>
		private void View_WFItemSetType(object sender, EventArgs e)
		{
			(UITask.Navigator.GetPresenter("WFItemTypeSelectionView") as WFItemTypeSelectionPresenter).CurrentWFItem
				= m_CurrentWFItem;

			IWFItemTypeSelectionView WFITypeSelect = (IWFItemTypeSelectionView)UITask.Navigator.ViewsManager.GetView("WFItemTypeSelectionView");
			UITask.Navigator.ActivateView("WFItemTypeSelectionView");
			
			// Shows m_CurrentWFItem again, the same reference handed to the dialog presenter, so
			// the panel shows that object's state after the dialog.
			if(WFITypeSelect.WindowResult == DialogWindowResultTypes.OK)
			this.RefreshWFItemInCurrentViewer();
		}

		/// <summary>
		/// Same sequence as View_WFItemSetType, using the group-selection presenter and view.
		/// </summary>
		private void View_WFItemSetGroup(object sender, EventArgs e)
		{
			(UITask.Navigator.GetPresenter("WFItemGroupSelectionView") as WFItemGroupSelectionPresenter).CurrentWFItem 
				= m_CurrentWFItem;

			IWFItemGroupSelectionView WFISGroup = (IWFItemGroupSelectionView)UITask.Navigator.ViewsManager.GetView("WFItemGroupSelectionView");
			UITask.Navigator.ActivateView("WFItemGroupSelectionView");

			if (WFISGroup.WindowResult == DialogWindowResultTypes.OK)
			this.RefreshWFItemInCurrentViewer();
		}

		/// <summary>
		/// Same sequence as View_WFItemSetType, using the date-selection presenter and view.
		/// </summary>
		private void View_WFItemSetDueDate(object sender, EventArgs e)
		{
			(UITask.Navigator.GetPresenter("DateSelectionView") as DateSelectionPresenter).CurrentWFItem
				= m_CurrentWFItem;

			IDateSelectionView DateSelect = (IDateSelectionView)UITask.Navigator.ViewsManager.GetView("DateSelectionView");
			UITask.Navigator.ActivateView("DateSelectionView");
			
			if(DateSelect.WindowResult == DialogWindowResultTypes.OK)
			this.RefreshWFItemInCurrentViewer();
		}

		/// <summary>
		/// Same sequence as View_WFItemSetType, using the owner-selection presenter and view.
		/// </summary>
		private void View_WFItemSetOwner(object sender, EventArgs e)
		{
			(UITask.Navigator.GetPresenter("WFItemOwnerSelectionView") as WFItemOwnerSelectionPresenter).CurrentWFItem
				= m_CurrentWFItem;

			IWFItemOwnerSelectionView WFIOwnerView = (IWFItemOwnerSelectionView)UITask.Navigator.ViewsManager.GetView("WFItemOwnerSelectionView");
			UITask.Navigator.ActivateView("WFItemOwnerSelectionView");
			
			if(WFIOwnerView.WindowResult == DialogWindowResultTypes.OK)
			this.RefreshWFItemInCurrentViewer();
		}

		#endregion

		#region Presenter Implementation

		/// <summary>
		/// Pushes the stored item to the view again, so the panel shows that object's current
		/// values.
		/// </summary>
		private void RefreshWFItemInCurrentViewer()
		{
			View.CurrentWFItemInfo = m_CurrentWFItem;
		}

		#endregion
	}
}
