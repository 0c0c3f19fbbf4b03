namespace Platform.Core.Presenter.ViewInterfaces
{
    using System;
    using Platform.Core.MVP.WinForms;

    public interface ICreateNewWFItemView
    {
        #region Properties

        /// <summary>
        /// Sets the title.
        /// </summary>
        /// <value>The title.</value>
        string Title { set; }

        /// <summary>
        /// Sets the button OK text.
        /// </summary>
        /// <value>The button OK text.</value>
        string ButtonOKText { set; }

        /// <summary>
        /// Sets the button cancel text.
        /// </summary>
        /// <value>The button cancel text.</value>
        string ButtonCancelText { set; }

        /// <summary>
        /// Sets the item due date header.
        /// </summary>
        /// <value>The item due date header.</value>
        string ItemDueDateHeader { set; }

        /// <summary>
        /// Sets the item date header.
        /// </summary>
        /// <value>The item date header.</value>
        string ItemDateHeader { set; }

        /// <summary>
        /// Sets the item owner header.
        /// </summary>
        /// <value>The item owner header.</value>
        string ItemOwnerHeader { set; }

        /// <summary>
        /// Sets the item type header.
        /// </summary>
        /// <value>The item type header.</value>
        string ItemTypeHeader { set; }

        /// <summary>
        /// Sets the item group header.
        /// </summary>
        /// <value>The item group header.</value>
        string ItemGroupHeader { set; }

        /// <summary>
        /// Sets the owner of the item.
        /// </summary>
        /// <value>The item owner.</value>
        string ItemOwner { set; }

        /// <summary>
        /// Sets the item due date.
        /// </summary>
        /// <value>The item due date.</value>
        string ItemDueDate { set; }

        /// <summary>
        /// Sets the item date.
        /// </summary>
        /// <value>The item date.</value>
        string ItemDate { set; }

        /// <summary>
        /// Sets the item group.
        /// </summary>
        /// <value>The item group.</value>
        string ItemGroup { set; }

        /// <summary>
        /// Sets the type of the item.
        /// </summary>
        /// <value>The type of the item.</value>
        string ItemType { set; }

        // Have to set this on the view because the Dialog will close before event is handled in presenter
        /// <summary>
        /// Gets or sets the window result.
        /// </summary>
        /// <value>The window result.</value>
        DialogWindowResultTypes WindowResult { get; set; }
        #endregion

        #region Events

        /// <summary>
        /// Occurs when [WF item created].
        /// </summary>
        event EventHandler WFItemCreated;

        /// <summary>
        /// Occurs when [WF item new owner].
        /// </summary>
        event EventHandler WFItemSetOwner;

        /// <summary>
        /// Occurs when [WF item new group].
        /// </summary>
        event EventHandler WFItemSetGroup;

        /// <summary>
        /// Occurs when [WF item new type].
        /// </summary>
        event EventHandler WFItemSetType;

        /// <summary>
        /// Occurs when [WF item new due date].
        /// </summary>
        event EventHandler WFItemSetDueDate;

        #endregion
    }
}
