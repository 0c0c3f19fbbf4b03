namespace Platform.Core.Presenter.ViewInterfaces
{
    using System;
    using System.Collections.Generic;
    using Platform.Core.MVP.WinForms;
    using Platform.Core.Objects;

    public interface IWFItemGroupSelectionView
    {
        #region Properties
        /// <summary>
        /// Sets the current WF item group ID.
        /// </summary>
        /// <value>The current WF item group ID.</value>
        int CurrentWFItemGroupID { set;}

        /// <summary>
        /// Sets the title.
        /// </summary>
        /// <value>The title.</value>
        string Title { set; }

        /// <summary>
        /// Sets the button ok text.
        /// </summary>
        /// <value>The button ok text.</value>
        string ButtonOKText { set; }

        /// <summary>
        /// Sets the button cancel text.
        /// </summary>
        /// <value>The button cancel text.</value>
        string ButtonCancelText { set; }

        /// <summary>
        /// Sets the valid WF item groups.
        /// </summary>
        /// <value>The valid WF item groups.</value>
        List<WFItemGroup> ValidWFItemGroups { set; }

        /// <summary>
        /// Gets the selected WF item group.
        /// </summary>
        /// <value>The selected WF item group.</value>
        WFItemGroup SelectedWFItemGroup { get;}

        /// <summary>
        /// Gets the window result.
        /// </summary>
        /// <value>The window result.</value>
        DialogWindowResultTypes WindowResult { get; }
        #endregion

        #region Events
        /// <summary>
        /// Occurs when [WF item group selected].
        /// </summary>
        event EventHandler WFItemGroupSelected;
        #endregion
    }
}
