namespace Platform.Core.Presenter.ViewInterfaces
{
    using System;
    using System.Collections.Generic;
    using Platform.Core.Objects;

    /// <summary>
    /// Custom data view interface
    /// </summary>
    public interface ICustomDataEXView : IButtonTexts
    {
        #region Properties
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        string Title { set; }

        /// <summary>
        /// Gets or sets the parent control text.
        /// </summary>
        /// <value>The parent control text.</value>
        string ParentControlText { set; }

        /// <summary>
        /// Sets a value indicating whether [control enabled].
        /// </summary>
        /// <value><c>true</c> if [control enabled]; otherwise, <c>false</c>.</value>
        bool ControlEnabled { set; }

        /// <summary>
        /// Sets the valid custom data EXs.
        /// </summary>
        /// <value>The valid custom data EXs.</value>
        List<CustomDataEX> CurrentCustomDataEXs { set; }

        /// <summary>
        /// Sets the valid custom data EX informations.
        /// </summary>
        /// <value>The valid custom data EX informations.</value>
        List<CustomDataEXInfo> ValidCustomDataEXs { set; }

        /// <summary>
        /// Sets the queried custom data Ex information items.
        /// </summary>
        /// <value>The queried custom data Ex information items.</value>
        List<CustomDataEXInfo> QueriedCustomDataEXs { set; }

        /// <summary>
        /// Sets the current documents title.
        /// </summary>
        /// <value>The current documents title.</value>
        string CurrentDocumentTitle { set; }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when [custom data EX changed].
        /// </summary>
        event EventHandler<CustomDataEXEventArgs> CustomDataEXChanged;

        /// <summary>
        /// Occurs when [custom data EX added].
        /// </summary>
        event EventHandler<CustomDataEXEventArgs> CustomDataEXAdded;

        /// <summary>
        /// Occurs when a [custom data EX selected].
        /// </summary>
        event EventHandler<CustomDataEXEventArgs> CustomDataEXSelected;

        /// <summary>
        /// Occurs when [custom data EX deleted].
        /// </summary>
        event EventHandler CustomDataEXDeleted;

        /// <summary>
        /// Occurs when [cross reference query].
        /// </summary>
        event EventHandler<CustomDataEXEventArgs> CrossReferenceQuery;
        #endregion
    }
}
