/*
 * Selection dialog for a case type, built on ListSelectionForm. ValidWFItemTypes fills the list
 * and CurrentWFItemTypeID selects the current type. A confirmed choice raises WFItemTypeSelected
 * through OnItemSelected, and the handler reads SelectedWFItemType.
 */
using System;
using System.Collections.Generic;
using Platform.Core.MVP.WinForms.Configuration;
using Platform.Core.Objects;
using Platform.Core.Presenter;
using Platform.Core.Presenter.ViewInterfaces;

namespace Thorium.Forms
{
    /// <summary>
    /// Chooses the type of one or more cases among the types of their group.
    /// </summary>
    [WinFormsView(TaskType = typeof(MainTask), ViewName = "WFItemTypeSelectionView", ShowModal = true)]
    public class WFItemTypeSelectionForm : ListSelectionForm, IWFItemTypeSelectionView
    {
        public WFItemTypeSelectionForm()
        {
            Name = "WFItemTypeSelectionForm";
        }

        protected override void OnItemSelected()
        {
            if (WFItemTypeSelected != null)
                WFItemTypeSelected(this, EventArgs.Empty);
        }

        #region IWFItemTypeSelectionView Members
        public int CurrentWFItemTypeID
        {
            // Set it after ValidWFItemTypes, since only rows already listed are searched. Each row
            // is cast to WFItemType. If no ID matches, the selection is left unchanged.
            set { SelectItem(objType => ((WFItemType)objType).ID == value); }
        }

        public List<WFItemType> ValidWFItemTypes
        {
            set { SetItems(value); }
        }

        public WFItemType SelectedWFItemType
        {
            // Null when nothing is selected.
            get { return (WFItemType)lstItems.SelectedItem; }
        }

        public event EventHandler WFItemTypeSelected;
        #endregion
    }
}
