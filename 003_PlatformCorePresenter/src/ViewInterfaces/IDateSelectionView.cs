namespace Platform.Core.Presenter.ViewInterfaces
{
    using System;
    using Platform.Core.MVP.WinForms;

    /// <summary>
    /// Date selection view interface
    /// </summary>
    public interface IDateSelectionView
    {
        #region Properties

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        string Title { set; }

        /// <summary>
        /// Gets or sets the button ok text.
        /// </summary>
        /// <value>The button ok text.</value>
        string ButtonOKText { set; }

        /// <summary>
        /// Gets or sets the button cancel text.
        /// </summary>
        /// <value>The button cancel text.</value>
        string ButtonCancelText { set; }

        /// <summary>
        /// Gets or sets the current date label text.
        /// </summary>
        /// <value>The current date label text.</value>
        string CurrentDateLabelText { set; }

        /// <summary>
        /// Gets or sets the new date label text.
        /// </summary>
        /// <value>The new date label text.</value>
        string NewDateLabelText { set; }

        /// <summary>
        /// Sets the current date.
        /// </summary>
        /// <value>The current date.</value>
        DateTime CurrentDate { set; }

        /// <summary>
        /// Gets the selected date.
        /// </summary>
        /// <value>The selected date.</value>
        DateTime SelectedDate { get; }

        /// <summary>
        /// Gets the window result.
        /// </summary>
        /// <value>The window result.</value>
        DialogWindowResultTypes WindowResult { get; }
        #endregion

        #region Events

        /// <summary>
        /// Occurs when [date selected].
        /// </summary>
        event EventHandler DateSelected;
        #endregion

    }
}
