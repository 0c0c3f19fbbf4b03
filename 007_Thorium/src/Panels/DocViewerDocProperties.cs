/*
 * Hosts five stacked expandable panels that hold notes, history, document info, file info and
 * custom-data controls, and sits between a presenter and those controls. Property setters push a
 * document's parts, localized texts and caption colors down into the child controls. Child-control
 * events are re-raised as this view's own events. The constructor must build the controls before
 * wiring those events, because the wiring subscribes to the instances that InitializeComponent
 * creates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Platform.Core.MVP.Core.Configuration.Views;
using Platform.Core.MVP.WinForms;
using Platform.Core.Objects;
using Platform.Core.Presenter;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.WinFormsUIControls.Controls;

namespace Thorium.Panels
{
	// ReSharper disable once ClassNeverInstantiated.Global
	[View(typeof (MainTask), "DocumentViewerPropertiesView")]
	public partial class DocViewerDocProperties : WinUserControlView, IDocumentViewerPropertiesView, ICustomDataEXView, IButtonTexts
	{
		#region Constructors and Destructors

		public DocViewerDocProperties()
		{
			InitializeComponent();
			// Runs after InitializeComponent because it subscribes to the child control fields,
			// which are null until the designer code assigns them.
			CreateEventHandlders();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Writes through to the hosting container's caption; if the control has no parent yet, the
		/// value is dropped rather than stored for later.
		/// </summary>
		public string Title { set { if (Parent != null) Parent.Text = value; } }
		public string ParentControlText { set { } }
		public bool ControlEnabled { set { } }
		public List<CustomDataEX> CurrentCustomDataEXs { set { } }
		/// <summary>
		/// A non-null document is split into its parts (History, Files, Notes, CustomDataEXs), and
		/// each part goes to the control that shows it. Null clears all five controls, so none of
		/// them keeps showing the previous document.
		/// </summary>
		public IDocument CurrentDocument { 
			set
			{
				if (value != null)
				{
					documentInfoControl1.CurrentDocument = value;
					documentHistoryControl1.Histories = value.History;
					fileInfoControl1.CurrentFileInfos = value.Files;
					documentNotesControl1.Notes = value.Notes;
					customDataEXControl1.CurrentCustomDataEXs = value.CustomDataEXs;
				}
				else
				{
					documentInfoControl1.CurrentDocument = null;
					documentHistoryControl1.Histories = null;
					fileInfoControl1.CurrentFileInfos = null;
					documentNotesControl1.Notes = null;
					customDataEXControl1.CurrentCustomDataEXs = null;
				}
			}
		}
		public string CurrentDocumentTitle
		{
			// The chained assignment evaluates right to left and gives the same string to three
			// controls; the notes and history controls do not receive the title.
			set { fileInfoControl1.CurrentDocumentTitle = customDataEXControl1.CurrentDocumentTitle = documentInfoControl1.CurrentDocumentTitle = value; }
		}
		/// <summary>
		/// Delete-confirmation texts are used only by the custom data control, so no other control
		/// receives them.
		/// </summary>
		public string DeleteCustomDataTitle {set { customDataEXControl1.DeleteCustomDataTitle = value; }}
		public string DeleteNameValueQuestion {set{customDataEXControl1.DeleteNameValueQuestion=value;}}
		public string HistoryTitle {set{documentHistoryControl1.Title = value;}}
		public string NotesTitle {set{documentNotesControl1.Title = value;}}
		public string CustomDataEXTitle {set{customDataEXControl1.Title = value;}}
		public string FileInfoTitle {set{fileInfoControl1.Title=value;}}
		public string DocInfoTitle {set{documentInfoControl1.Title = value;}}

		#region IButtonTexts Members

		/// <summary>
		/// The Add caption is shared by the notes, file info and custom data controls; the history
		/// control gets none.
		/// </summary>
		public string ButtonAddText
		{
			set { documentNotesControl1.ButtonAddText = fileInfoControl1.ButtonAddText = customDataEXControl1.ButtonAddText = value; }
		}
		public string ButtonDeleteText {
			set { documentNotesControl1.ButtonDeleteText = fileInfoControl1.ButtonDeleteText =
				customDataEXControl1.ButtonDeleteText = value; }
		}
		public string ButtonApplyText {set{}}
		public string ButtonSaveText {set{}}
		/// <summary>
		/// OK and Cancel captions go only to the custom data and notes controls.
		/// </summary>
		public string ButtonOKText {set { customDataEXControl1.ButtonOKText = documentNotesControl1.ButtonOKText = value; }}
		public string ButtonCancelText {set { customDataEXControl1.ButtonCancelText = documentNotesControl1.ButtonCancelText = value; }}
		public string SelectFileToAddText {set{fileInfoControl1.SelectFileToAddText = value;}}
		/// <summary>
		/// Replaces the caption gradient start color set by the designer on all five panels,
		/// including xPanderPanel3, which the designer leaves hidden.
		/// </summary>
		public Color DocumentsPanelColor1 {set
		{
			xPanderPanel5.ColorCaptionGradientBegin = xPanderPanel4.ColorCaptionGradientBegin = xPanderPanel3.ColorCaptionGradientBegin = xPanderPanel2.ColorCaptionGradientBegin = xPanderPanel1.ColorCaptionGradientBegin = value;
		}}
		/// <summary>
		/// Same fan-out as DocumentsPanelColor1, for the gradient end color.
		/// </summary>
		public Color DocumentsPanelColor2 {set
		{
			xPanderPanel5.ColorCaptionGradientEnd = xPanderPanel4.ColorCaptionGradientEnd = xPanderPanel3.ColorCaptionGradientEnd = xPanderPanel2.ColorCaptionGradientEnd = xPanderPanel1.ColorCaptionGradientEnd = value;
		}}
		/// <summary>
		/// Sets the caption text color on all five panels.
		/// </summary>
		public Color DocumentsPanelColor3 {set
		{
			xPanderPanel5.CaptionForeColor=xPanderPanel4.CaptionForeColor=xPanderPanel3.CaptionForeColor=xPanderPanel2.CaptionForeColor=xPanderPanel1.CaptionForeColor = value;
		}}
		/// <summary>
		/// Lookup lists pass straight through to the custom data control; this view keeps no copy
		/// of them.
		/// </summary>
		public List<CustomDataEXInfo> QueriedCustomDataEXs { set { customDataEXControl1.QueriedCustomDataEXs = value; } }
	    public List<CustomDataEXInfo> ValidCustomDataEXs { set { customDataEXControl1.ValidCustomDataEXs = value; } }

	    #endregion

		#endregion

		#region Events

		/// <summary>
		/// These events are raised only by the forwarding handlers in CreateEventHandlders, so the
		/// sender a subscriber sees is the child control, not this view.
		/// </summary>
		public event EventHandler<FileInfoEventArgs> FileChanged;
		public event EventHandler<FileInfoEventArgs> FileAdded;
		public event EventHandler<FileInfoEventArgs> FileSelected;
		public event EventHandler FileDeleted;
		public event EventHandler<SelectedItemEventArgs> ViewSelectedItem;
		public event EventHandler<NoteEventArgs> NoteAdded;
		public event EventHandler<NoteEventArgs> NoteDeleted;
		public event EventHandler<NoteEventArgs> NoteChanged;
		public event EventHandler<CustomDataEXEventArgs> CustomDataEXChanged;
		public event EventHandler<CustomDataEXEventArgs> CustomDataEXAdded;
		public event EventHandler<CustomDataEXEventArgs> CustomDataEXSelected;
		public event EventHandler CustomDataEXDeleted;
		public event EventHandler<CustomDataEXEventArgs> CrossReferenceQuery;

		#endregion

		#region Methods

		/// <summary>
		/// Each lambda checks the outer event for null, so a child event that fires with no
		/// subscriber here is silently ignored; arguments pass through unchanged.
		/// </summary>
		private void CreateEventHandlders()
		{
			documentNotesControl1.NoteAdded += (sender, e) => { if (NoteAdded != null) NoteAdded(sender, e); };
			documentNotesControl1.NoteChanged += (sender, e) => { if (NoteChanged != null) NoteChanged(sender, e); };
			documentNotesControl1.NoteDeleted += (sender, e) => { if (NoteDeleted != null) NoteDeleted(sender, e); };
			customDataEXControl1.CrossReferenceQuery += (sender, e) => { if (CrossReferenceQuery != null) CrossReferenceQuery(sender, e); };
			customDataEXControl1.CustomDataEXAdded += (sender, e) => { if (CustomDataEXAdded != null) CustomDataEXAdded(sender, e); };
			customDataEXControl1.CustomDataEXChanged += (sender, e) => { if (CustomDataEXChanged != null) CustomDataEXChanged(sender, e); };
			customDataEXControl1.CustomDataEXSelected += (sender, e) => { if (CustomDataEXSelected != null) CustomDataEXSelected(sender, e); };
			customDataEXControl1.CustomDataEXDeleted += (sender, e) => { if (CustomDataEXDeleted != null) CustomDataEXDeleted(sender, e); };
			fileInfoControl1.FileAdded += (sender, e) => { if (FileAdded != null) FileAdded(sender, e); };
			fileInfoControl1.FileChanged += (sender, e) => { if (FileChanged != null) FileChanged(sender, e); };
			fileInfoControl1.FileDeleted += (sender, e) => { if (FileDeleted != null) FileDeleted(sender, e); };
			fileInfoControl1.FileSelected += (sender, e) => { if (FileSelected != null) FileSelected(sender, e); };
			fileInfoControl1.ViewSelectedItem += (sender, e) => { if (ViewSelectedItem != null) ViewSelectedItem(sender, e); };
		}

		#endregion
	}
}
