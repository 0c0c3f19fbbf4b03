/*
 * Selection dialog for a case group, built on ListSelectionForm. The presenter sets
 * ValidWFItemGroups to fill the list, then CurrentWFItemGroupID to select the current group. A
 * confirmed choice raises WFItemGroupSelected through OnItemSelected, and the handler reads
 * SelectedWFItemGroup.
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
    /// Chooses the group of one or more cases among the database's groups.
    /// </summary>
    [WinFormsView(TaskType = typeof(MainTask), ViewName = "WFItemGroupSelectionView", ShowModal = true)]
    public class WFItemGroupSelectionForm : ListSelectionForm, IWFItemGroupSelectionView
    {
        public WFItemGroupSelectionForm()
        {
            Name = "WFItemGroupSelectionForm";
        }

        protected override void OnItemSelected()
        {
            if (WFItemGroupSelected != null)
                WFItemGroupSelected(this, EventArgs.Empty);
        }

        #region IWFItemGroupSelectionView Members
        public int CurrentWFItemGroupID
        {
            // Looks only at the rows already in the list, so set it after ValidWFItemGroups. Every
            // row is cast to WFItemGroup. If no ID matches, the selection stays as it was.
            set { SelectItem(objGroup => ((WFItemGroup)objGroup).ID == value); }
        }

        public List<WFItemGroup> ValidWFItemGroups
        {
            set { SetItems(value); }
        }

        public WFItemGroup SelectedWFItemGroup
        {
            // Null when no row is selected.
            get { return (WFItemGroup)lstItems.SelectedItem; }
        }

        public event EventHandler WFItemGroupSelected;
        #endregion
    }
}
