namespace Platform.Core.Presenter.ViewInterfaces
{
    using System;
    using System.Collections.Generic;
    using Platform.Core.MVP.WinForms;
    using Platform.Core.Objects;

    /// <summary>
    /// Select WF item type view interface
    /// </summary>
    public interface IWFItemTypeSelectionView
    {
        /// <summary>
        /// Sets the title.
        /// </summary>
        /// <value>The title.</value>
        string Title { set;}

        /// <summary>
        /// Sets the button ok text.
        /// </summary>
        /// <value>The button ok text.</value>
        string ButtonOKText { set;}

        /// <summary>
        /// Sets the button cancel text.
        /// </summary>
        /// <value>The button cancel text.</value>
        string ButtonCancelText { set;}

        /// <summary>
        /// Sets the current WF item type ID.
        /// </summary>
        /// <value>The current WF item type ID.</value>
        int CurrentWFItemTypeID { set; }

        /// <summary>
        /// Sets the valid WF item types.
        /// </summary>
        /// <value>The valid WF item types.</value>
        List<WFItemType> ValidWFItemTypes { set;}

        /// <summary>
        /// Gets the selected WF item type.
        /// </summary>
        /// <value>The selected WF item type.</value>
        WFItemType SelectedWFItemType { get;}

        /// <summary>
        /// Gets the window result.
        /// </summary>
        /// <value>The window result.</value>
        DialogWindowResultTypes WindowResult { get; }

        /// <summary>
        /// Occurs when [WF item type selected].
        /// </summary>
        event EventHandler WFItemTypeSelected;
    }
}
