/*
 * Presents the admin view. When a view is assigned, it fills the view's button captions from the
 * localized string resources. It then subscribes handlers to the view's add, change and delete
 * events for item groups, item types and task templates. The View setter is the only caller of
 * both helpers, so assigning a view is what wires everything up.
 */
using System;
using Platform.Core.MVP.Core;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.Core;
using Platform.Core.Objects;
using Platform.Core.UIResources;

namespace Platform.Core.Presenter.Presenters
{
	public class AdminPresenter : PresenterBase<MainTask, IAdminView>
	{
		/// <summary>
		/// Overrides the base View so that assigning a view also sets its captions and
		/// subscriptions.
		/// </summary>
		public override IAdminView View
		{
			get
			{
				return base.View;
			}
			set
			{
				// Stored first because both helpers below read this.View and must see the new
				// value, not the previous one.
				base.View = value;
				this.SetDefaultViewProperties();
				// Subscriptions are added every time a view is assigned and nothing here removes
				// them. Assigning the same view twice binds each handler twice, and a replaced
				// view keeps the handlers it already had.
				this.CreateEventHandlers();
			}
		}

		private void SetDefaultViewProperties()
		{
			// Every caption comes from UIStringResources, so the buttons follow whichever
			// localized resource set is active.
			this.View.ButtonAddText = UIStringResources.Button_Add_Text;
			this.View.ButtonDeleteText = UIStringResources.Button_Delete_Text;
			this.View.ButtonSaveText = UIStringResources.Button_Save_Text;
			this.View.ButtonOKText = UIStringResources.Button_OK_Text;
			this.View.ButtonCancelText = UIStringResources.Button_Cancel_Text;
			this.View.ButtonApplyText = UIStringResources.Button_Apply_Text;
		}

		#region Event Handling

		private void CreateEventHandlers()
		{
			// Nine view events are bound here, each to the View_ handler of the matching name
			// below. The event-args type differs by entity: group, type or task template.
			this.View.WFItemGroupAdded += new EventHandler<WFItemGroupEventArgs>(View_WFItemGroupAdded);
			this.View.WFItemGroupChanged += new EventHandler<WFItemGroupEventArgs>(View_WFItemGroupChanged);
			this.View.WFItemGroupDeleted += new EventHandler<WFItemGroupEventArgs>(View_WFItemGroupDeleted);
			this.View.WFItemTypeAdded += new EventHandler<WFItemTypeEventArgs>(View_WFItemTypeAdded);
			this.View.WFItemTypeChanged += new EventHandler<WFItemTypeEventArgs>(View_WFItemTypeChanged);
			this.View.WFItemTypeDeleted += new EventHandler<WFItemTypeEventArgs>(View_WFItemTypeDeleted);
			this.View.TaskTemplateAdded += new EventHandler<TaskTemplateEventArgs>(View_TaskTemplateAdded);
			this.View.TaskTemplateChanged += new EventHandler<TaskTemplateEventArgs>(View_TaskTemplateChanged);
			this.View.TaskTemplateDeleted += new EventHandler<TaskTemplateEventArgs>(View_TaskTemplateDeleted);
		}
		
		#endregion

		#region System Event Handlers

		void View_WFItemGroupAdded(object sender, WFItemGroupEventArgs e)
		{
		}
		void View_WFItemGroupChanged(object sender, WFItemGroupEventArgs e)
		{
		}
		void View_WFItemGroupDeleted(object sender, WFItemGroupEventArgs e)
		{
		}
		void View_WFItemTypeAdded(object sender, WFItemTypeEventArgs e)
		{
		}
		void View_WFItemTypeChanged(object sender, WFItemTypeEventArgs e)
		{
		}
		void View_WFItemTypeDeleted(object sender, WFItemTypeEventArgs e)
		{
		}
		void View_TaskTemplateAdded(object sender, TaskTemplateEventArgs e)
		{
		}
		void View_TaskTemplateChanged(object sender, TaskTemplateEventArgs e)
		{
		}
		void View_TaskTemplateDeleted(object sender, TaskTemplateEventArgs e)
		{
		}
		#endregion

	}
}
