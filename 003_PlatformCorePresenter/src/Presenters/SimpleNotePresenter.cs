/*
 * Edits the note text of a single WFItem. Assigning View sets the captions and copies the item's
 * Note into the view, so CurrentWFItem has to be set before View or the view starts without the
 * note. Saving writes the view text back and calls Update. Deleting empties the note and calls
 * Update. Both do nothing when no item is set.
 */
using System;
using Platform.Core.MVP.Core;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.Core.Objects;
using Platform.Core.UIResources;

namespace Platform.Core.Presenter.Presenters
{
	public class SimpleNotePresenter : PresenterBase<MainTask, ISimpleNoteView>
	{
        #region Member variables

        private IWFItem m_wfItem;

        #endregion Member variables

        #region Properties

		public override ISimpleNoteView View
		{
			get{ return base.View; }
			set
			{
				base.View = value;
				this.SetupViewProperties();
				this.CreateEventHandlers();
			}
		}

		public IWFItem CurrentWFItem
		{
			get{ return m_wfItem; }
			set{ m_wfItem = value; }
		}

        #endregion Properties

        #region Methods
        private void SetupViewProperties()
		{
			View.ButtonCloseText = UIStringResources.Button_Close_Text;
			View.ButtonDeleteText = UIStringResources.Button_Delete_Text;
			View.Title = UIStringResources.SimpleNote_Caption;
			if( CurrentWFItem != null )
				View.NoteText = CurrentWFItem.Note;
		}

		private void CreateEventHandlers()
		{
			View.SaveNote += new EventHandler(View_WFItemSimpleNoteAddedChanged);
			View.DeleteNote += new EventHandler(View_WFItemSimpleNoteDeleted);
		}

		private void View_WFItemSimpleNoteDeleted(object sender, System.EventArgs e)
		{
			// Without an item the delete is ignored and nothing is persisted.
			if( CurrentWFItem != null )
			{
				CurrentWFItem.Note = string.Empty;
				CurrentWFItem.Update();
			}
		}

		private void View_WFItemSimpleNoteAddedChanged(object sender, System.EventArgs e)
		{
			if( CurrentWFItem != null )
			{
				CurrentWFItem.Note = View.NoteText;
				CurrentWFItem.Update();
			}
		}

        #endregion Methods

	}
}
