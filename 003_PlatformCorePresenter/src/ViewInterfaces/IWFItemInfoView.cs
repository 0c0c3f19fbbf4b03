namespace Platform.Core.Presenter.ViewInterfaces
{
    using System;
    using Platform.Core.Objects;

    public interface IWFItemInfoView
    {
        #region Properties

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        string Title { set;}

        /// <summary>
        /// Gets or sets a value indicating whether [WF item info enabled].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [WF item info enabled]; otherwise, <c>false</c>.
        /// </value>
        bool ControlEnabled { set;}

        /// <summary>
        /// Gets or sets the parent control text.
        /// </summary>
        /// <value>The parent control text.</value>
        string ParentControlText { set;}

        /// <summary>
        /// Gets or sets the item title header.
        /// </summary>
        /// <value>The item title header.</value>
        string ItemTitleHeader { set;}

        /// <summary>
        /// Gets or sets the item due date header.
        /// </summary>
        /// <value>The item due date header.</value>
        string ItemDueDateHeader { set;}

        /// <summary>
        /// Gets or sets the item date header.
        /// </summary>
        /// <value>The item date header.</value>
        string ItemDateHeader { set;}

        /// <summary>
        /// Gets or sets the item state header.
        /// </summary>
        /// <value>The item state header.</value>
        string ItemStateHeader { set;}

        /// <summary>
        /// Gets or sets the item owner header.
        /// </summary>
        /// <value>The item owner header.</value>
        string ItemOwnerHeader { set;}

        /// <summary>
        /// Gets or sets the item user header.
        /// </summary>
        /// <value>The item user header.</value>
        string ItemUserHeader { set;}

        /// <summary>
        /// Gets or sets the item type header.
        /// </summary>
        /// <value>The item type header.</value>
        string ItemTypeHeader { set;}

        /// <summary>
        /// Gets or sets the item group header.
        /// </summary>
        /// <value>The item group header.</value>
        string ItemGroupHeader { set;}

        /// <summary>
        /// Gets or sets the current WF item info.
        /// </summary>
        /// <value>The current WF item info.</value>
        IWFItem CurrentWFItemInfo { set;}
        #endregion

        /// <summary>
        /// Clears the contents.
        /// </summary>
        void ClearContents();

        #region Events

        /// <summary>
        /// Occurs when [WF item set due date].
        /// </summary>
        event EventHandler WFItemSetDueDate;

        /// <summary>
        /// Occurs when [WF item set group].
        /// </summary>
        event EventHandler WFItemSetGroup;

        /// <summary>
        /// Occurs when [WF item set type].
        /// </summary>
        event EventHandler WFItemSetType;

        /// <summary>
        /// Occurs when [WF item set owner].
        /// </summary>
        event EventHandler WFItemSetOwner;
        #endregion
    }
}
