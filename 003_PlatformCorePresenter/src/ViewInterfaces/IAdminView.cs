/*
 * Defines the admin view for workflow item groups, workflow item types and task templates. Each
 * section has a write-only list, a read-only current selection, and added, changed and deleted
 * events carrying the affected item. The view also inherits the six button captions from
 * IButtonTexts.
 */
using System;
using System.Collections.Generic;
using Platform.Core.MVP.Core.Configuration;
using Platform.Core.Objects;

namespace Platform.Core.Presenter.ViewInterfaces
{
    public interface IAdminView : IButtonTexts
    {
        string Title { set ; }
        string ParentControlText { set; }

        #region WFItemGroup
        List<IWFItemGroup> WFItemGroups { set; }
        IWFItemGroup SelectedWFItemGroup { get; }
        event EventHandler<WFItemGroupEventArgs> WFItemGroupAdded;
        event EventHandler<WFItemGroupEventArgs> WFItemGroupChanged;
        event EventHandler<WFItemGroupEventArgs> WFItemGroupDeleted;
        #endregion

        #region WFItemType
        List<IWFItemType> WFItemTypes { set; }
        IWFItemType SelectedWFItemType { get; }
        event EventHandler<WFItemTypeEventArgs> WFItemTypeAdded;
        event EventHandler<WFItemTypeEventArgs> WFItemTypeChanged;
        event EventHandler<WFItemTypeEventArgs> WFItemTypeDeleted;    
        #endregion

        #region TaskTemplate
        List<TaskTemplate> TaskTemplates { set; }
        TaskTemplate SelectedTaskTemplate { get; }
        event EventHandler<TaskTemplateEventArgs> TaskTemplateAdded;
        event EventHandler<TaskTemplateEventArgs> TaskTemplateChanged;
        event EventHandler<TaskTemplateEventArgs> TaskTemplateDeleted;
        #endregion

        /// <summary>
        /// Each of these opens the add form for the matching section.
        /// </summary>
        void ShowAddWFItemGroup();
        void ShowAddWFItemType();
        void ShowAddTaskTemplate();
    }
}
