/*
 * Presents the column-selection dialog for CustomDataEX entries. On view assignment it sets the
 * title, button and column captions. Both then and whenever candidate columns are supplied, it
 * formats the message and select-all texts with the document count from the main presenter's
 * current query results. It reaches that count by looking up the presenter registered as
 * "MainView" through the navigator. That presenter and its QueryResults must therefore exist
 * before either the view or PossibleColumns is set.
 */
using System.Collections.Generic;
using Platform.Core.MVP.Core;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.Core;
using Platform.Core.Objects;
using Platform.Core.UIResources;

namespace Platform.Core.Presenter.Presenters
{
	public class CustomDataEXSelectionPresenter : PresenterBase<MainTask, ICustomDataEXSelectionView>
	{
		public override ICustomDataEXSelectionView View
		{
			get
			{
				return base.View;
			}
			set
			{
				base.View = value;
				this.SetupViewDefaults();
			}
		}

		/// <summary>
		/// Write-only. Handing the list to the view also rebuilds both count texts, so they reflect
		/// the query results at the moment the columns are supplied.
		/// </summary>
		public List<CustomDataEXInfo> PossibleColumns
		{
			set
			{
				this.View.PossibleColumns = value;
				// If the navigator does not return a MainPresenter, the as cast yields null and
				// reading QueryResults throws.
				IQueryResult qr = (UITask.Navigator.GetPresenter("MainView") as MainPresenter).QueryResults;
				// The document count fills the placeholder of each format string. For example,
				// with 42 documents found, 42 appears in both the message and the select-all text.
				this.View.MessageText = string.Format(UIStringResources.QueryColumnSelection_MesssageText, qr.ResultCountDocuments);
				this.View.SelectAllFoundItemsText = string.Format(UIStringResources.QueryColumnSelection_AllCountText, qr.ResultCountDocuments);
			}
		}

		private void SetupViewDefaults()
		{
			this.View.Title = UIStringResources.QueryColumnSelection_Title;
			this.View.ButtonOKText = UIStringResources.Button_OK_Text;
			this.View.ButtonCancelText = UIStringResources.Button_Cancel_Text;
			this.View.SelectAllNamesText = UIStringResources.QueryColumnSelection_AllNamesText;
			this.View.SelectAllValuesText = UIStringResources.QueryColumnSelection_AllValuesText;
			this.View.CustomDataEXNameColumnLabel = UIStringResources.QueryColumnSelection_NameColumnText;
			this.View.CustomDataEXValueColumnLabel = UIStringResources.QueryColumnSelection_ValueColumnText;
			this.View.CustomDataEXItemsFoundColumnLable = UIStringResources.QueryColumnSelection_CountColumnText;
			IQueryResult qr = (UITask.Navigator.GetPresenter("MainView") as MainPresenter).QueryResults;
			this.View.MessageText = string.Format(UIStringResources.QueryColumnSelection_MesssageText, qr.ResultCountDocuments);
			this.View.SelectAllFoundItemsText = string.Format(UIStringResources.QueryColumnSelection_AllCountText, qr.ResultCountDocuments);
		}
	}
}
