namespace Platform.Core.Presenter.ViewInterfaces
{
    using System;
    using System.Collections.Generic;
    using Platform.Core.MVP.WinForms;
    using Platform.Core.Objects;

    public interface ICustomDataEXSelectionView
    {
        #region Properties

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        string Title { set; }

        /// <summary>
        /// Gets or sets the message text.
        /// </summary>
        /// <value>The message text.</value>
        string MessageText { set; }

        /// <summary>
        /// Gets or sets the button OK text.
        /// </summary>
        /// <value>The button OK text.</value>
        string ButtonOKText { set; }

        /// <summary>
        /// Gets or sets the button cancel text.
        /// </summary>
        /// <value>The button cancel text.</value>
        string ButtonCancelText { set; }

        /// <summary>
        /// Gets or sets the custom data EX name column label.
        /// </summary>
        /// <value>The custom data EX name column label.</value>
        string CustomDataEXNameColumnLabel { set; }

        /// <summary>
        /// Gets or sets the custom data EX value column label.
        /// </summary>
        /// <value>The custom data EX value column label.</value>
        string CustomDataEXValueColumnLabel { set; }

        /// <summary>
        /// Gets or sets the custom data EX items found column lable.
        /// </summary>
        /// <value>The custom data EX items found column lable.</value>
        string CustomDataEXItemsFoundColumnLable { set; }

        /// <summary>
        /// Gets or sets the select all names text.
        /// </summary>
        /// <value>The select all names text.</value>
        string SelectAllNamesText { set; }

        /// <summary>
        /// Gets or sets the select all values text.
        /// </summary>
        /// <value>The select all values text.</value>
        string SelectAllValuesText { set; }

        /// <summary>
        /// Gets or sets the select all found items text.
        /// </summary>
        /// <value>The select all found items text.</value>
        string SelectAllFoundItemsText { set; }

        /// <summary>
        /// Gets the selected column index.
        /// </summary>
        /// <value>The index of the selected column.</value>
        int SelectedColumnIndex { get; }

        /// <summary>
        /// Gets the selected EX column.
        /// </summary>
        /// <value>The selected EX column.</value>
        ICustomDataEXInfo SelectedEXColumn { get; }

        /// <summary>
        /// Sets the list of valid custom data columns.
        /// </summary>
        /// <value>The columns.</value>
        List<CustomDataEXInfo> PossibleColumns { set; }

        /// <summary>
        /// Gets the window result.
        /// </summary>
        /// <value>The window result.</value>
        DialogWindowResultTypes WindowResult { get; }
        #endregion

        #region Events

        /// <summary>
        /// Occurs when [custom data EX column selected].
        /// </summary>
        event EventHandler CustomDataEXColumnSelected;
        #endregion
    }
}
