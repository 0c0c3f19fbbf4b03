/*
 * Lets the user pick a workflow item type for either one item or a collection of items, then
 * applies the choice. CurrentWFItem or CurrentWFItems must be set before View, because assigning
 * the view fills the type list once. The list is filtered to the target item's group, or holds all
 * types of the current database when neither target is set. When the view raises
 * WFItemTypeSelected, the chosen type and its ID are written to each target item, which is then
 * updated and refreshed.
 */
using System.Windows.Forms;
using System;
using System.Collections;
using System.Collections.Generic;
using Platform.Core.MVP.Core;
using Platform.Core.Objects;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.Core.UIResources;
namespace Platform.Core.Presenter.Presenters
{
    public class WFItemTypeSelectionPresenter: PresenterBase<MainTask, IWFItemTypeSelectionView>
    {

        #region View
        public override IWFItemTypeSelectionView View
        {
            get
            {
                return base.View;
            }
            set
            {
                base.View = value;
                SetupViewProperties();
                CreateEventHandlers();
            }
        }

        

        #endregion

        #region Properties
      

        private IWFItem m_objCurrentWFItem = null;

        /// <summary>
        /// Setting a non-null single item clears the collection, and the CurrentWFItems setter does
        /// the reverse, so at most one target is active. Assigning null clears nothing.
        /// </summary>
        public IWFItem CurrentWFItem
        {
            get
            {
                return m_objCurrentWFItem;
            }
            set
            {
                m_objCurrentWFItem = value;
                if (value != null) m_arrCurrentWFItems = null;
            }
        }

        private IEnumerable<IWFItem> m_arrCurrentWFItems = null;
        public IEnumerable<IWFItem> CurrentWFItems
        {
            get
            {
                return m_arrCurrentWFItems;
            }
            set
            {
                m_arrCurrentWFItems = value;
                if (value != null) m_objCurrentWFItem = null;
            }
        }
        #endregion

        #region Methods


       private void SetupViewProperties()
	   {
            View.Title = UIStringResources.WFItem_ItemTypeSelectionTitle;
		    View.ButtonOKText= UIStringResources.Button_OK_Text;
            View.ButtonCancelText= UIStringResources.Button_Cancel_Text;

            // The single item takes precedence. For a collection, only the first item's group and
            // type drive the list and preselection, and an empty collection leaves
            // ValidWFItemTypes unset.
            if (CurrentWFItem != null)
            {
                View.ValidWFItemTypes = SetValidWFItemTypesForSelectedGroup(CurrentWFItem.ItemGroupID);
                View.CurrentWFItemTypeID = CurrentWFItem.ItemTypeID;
            }
            else if (CurrentWFItems != null)
            {
                foreach (IWFItem objWFItem in CurrentWFItems)
                {
                    View.ValidWFItemTypes = SetValidWFItemTypesForSelectedGroup(objWFItem.ItemGroupID);
                    View.CurrentWFItemTypeID = objWFItem.ItemTypeID;
                    break;
                }
            }
            else
                View.ValidWFItemTypes = Session.CurrentDatabaseInfo.WFItemTypes;
	   }


       private void CreateEventHandlers()
	   {
            this.View.WFItemTypeSelected += new EventHandler(this.View_WFItemTypeSelected);
	   }

       #endregion

        #region Event Handlers

       private void View_WFItemTypeSelected(object sender, EventArgs e)
       {
           // Because the two targets exclude each other, at most one of these blocks runs. With
           // neither set, the selection changes nothing.
           if (CurrentWFItem != null)
           {
               CurrentWFItem.ItemType = View.SelectedWFItemType;
               CurrentWFItem.ItemTypeID = View.SelectedWFItemType.ID;
               // Update runs before Refresh on each item, so the item is reloaded after the new
               // type has been written.
               CurrentWFItem.Update();
               CurrentWFItem.Refresh();
           }
           
           if (CurrentWFItems != null)
           {
               foreach (IWFItem objCurrentWFItem in CurrentWFItems)
               {
                   objCurrentWFItem.ItemType = View.SelectedWFItemType;
                   objCurrentWFItem.ItemTypeID = View.SelectedWFItemType.ID;
                   objCurrentWFItem.Update();
                   objCurrentWFItem.Refresh();
               }
           }
       }

        #endregion

        #region Helper Methodes
       /// <summary>
       /// Works on a copy of the session's type list, so removals do not alter
       /// Session.CurrentDatabaseInfo.WFItemTypes. A negative group ID returns every type.
       /// Otherwise, types whose Groups lack the ID are dropped, while types with null Groups stay.
       /// For group 3 and types A{3}, B{1}, C(null), the result is A, C.
       /// </summary>
       private static List<WFItemType> SetValidWFItemTypesForSelectedGroup(int groupID)
       {
           List<WFItemType> lstAllItemTypes = Session.CurrentDatabaseInfo.WFItemTypes;
           WFItemType[] objArrayItemTypes = new WFItemType[lstAllItemTypes.Count];
           lstAllItemTypes.CopyTo(objArrayItemTypes);

           List<WFItemType> lstValidTypes = new List<WFItemType>(objArrayItemTypes);

           if (groupID >= 0)
           {
               List<WFItemType> lstWrongWFItemTypes = new List<WFItemType>();

               foreach (WFItemType objWFItemType in lstValidTypes)
               {
                   if (objWFItemType.Groups != null && !objWFItemType.Groups.Exists(objGroup => objGroup.ID == groupID))
                       lstWrongWFItemTypes.Add(objWFItemType);
               }

               // Removal happens in a second pass because removing from lstValidTypes while
               // enumerating it would throw.
               foreach (WFItemType objWFItemType in lstWrongWFItemTypes)
                   lstValidTypes.Remove(objWFItemType);

           }
           return lstValidTypes;
       }

        #endregion
    }
}
