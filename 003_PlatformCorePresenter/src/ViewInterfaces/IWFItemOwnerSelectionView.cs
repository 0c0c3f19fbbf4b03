namespace Platform.Core.Presenter.ViewInterfaces
{
    using System;
    using System.Collections.Generic;
    using Platform.Core.Authentication;
    using Platform.Core.MVP.WinForms;
    using Platform.Core.Objects;

    /// <summary>
    /// Select WF item owner view interface
    /// </summary>
    public interface IWFItemOwnerSelectionView
    {
        #region Properties

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        string Title { set;}

        /// <summary>
        /// Gets or sets the button ok text.
        /// </summary>
        /// <value>The button ok text.</value>
        string ButtonOKText { set;}

        /// <summary>
        /// Gets or sets the button cancel text.
        /// </summary>
        /// <value>The button cancel text.</value>
        string ButtonCancelText { set;}

        /// <summary>
        /// Gets or sets the button delete text.
        /// </summary>
        /// <value>The button delete text.</value>
        string ButtonDeleteText { set;}

        /// <summary>
        /// Sets the valid users.
        /// </summary>
        /// <value>The valid users.</value>
        List<User> ValidUsers { set;}

        /// <summary>
        /// Gets or sets the current user.
        /// </summary>
        /// <value>The current user.</value>
        User CurrentUser { get; set;}
        /// <summary>
        /// Gets the selected owner.
        /// </summary>
        /// <value>The selected owner.</value>
        string SelectedOwner { get;}

        /// <summary>
        /// Sets the current owner.
        /// </summary>
        /// <value>The current owner.</value>
        string CurrentOwner { set;}

        /// <summary>
        /// Gets the window result.
        /// </summary>
        /// <value>The window result.</value>
        DialogWindowResultTypes WindowResult { get; }
        #endregion

        #region Events

        /// <summary>
        /// Occurs when [WF item owner selected].
        /// </summary>
        event EventHandler WFItemOwnerSelected;

        /// <summary>
        /// Occurs when [WF item owner deleted].
        /// </summary>
        event EventHandler WFItemOwnerDeleted;
        #endregion
    }
}
