/*
 * A modal, borderless dialog that builds its input rows at runtime and reports what the user
 * entered through two events. Assigning DocumentCustomData lays out a label and a text box for
 * each queryable custom-data entry, and then adds a list of missing documents with a remove button
 * beside it. MissingDocumentLabelText and MatchingRules are read during that layout, so they must
 * be set before DocumentCustomData. CurrentMissingDocuments needs the list that the layout
 * creates, so it must be set afterwards. OK gathers every text box into CreatedCustomData, raises
 * MissingDocumentCreated and closes the dialog, while the minus button raises
 * MissingDocumentRemoved and leaves it open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Platform.Core.MVP.WinForms;
using Platform.Core.MVP.WinForms.Configuration;
using Platform.Core.Objects;
using Platform.Core.Presenter;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.WinFormsUIControls.Controls;
using Platform.WinFormsUIControls.Controls.ListControls;
using System.Runtime.InteropServices;

namespace Thorium.Controls
{

	[WinFormsView(TaskType = typeof(MainTask), ViewName = "AddEditMissingDocumentView", ShowModal = true)]
	public class AddEditMissingDocumentForm : WinFormsView, IAddEditMissingDocumentView
	{
		private Platform.WinFormsUIControls.Controls.XPGradientPanel xpGradientPanel1;
		private GlassButton btnCancel;
		private GlassButton btnOK;
		private XPanderPanelList xPanderPanelList1;
		private XPanderPanel xPanderPanel1;
		private GlassButton btnDeleteMissingDocument;
		/// <summary>
		/// Container for every control built at runtime; the OK handler and the focus logic scan
		/// its Controls collection to find the text boxes.
		/// </summary>
		private readonly Control DynamicControlsParent;
		private Platform.WinFormsUIControls.Controls.ListControls.ListView lstMissingDocuments;
		/// <summary>
		/// Win32 message and hit-test values that tell Windows the left button went down on a
		/// caption, so the system starts a window move.
		/// </summary>
		private const int WM_NCLBUTTONDOWN = 161;
		private const int HTCAPTION = 2;



		[DllImport("user32.dll")]
		private static extern bool ReleaseCapture();

		[DllImport("user32.dll")]
		private static extern int SendMessage(nint hWnd, int Msg, int wParam, int lParam);

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.xpGradientPanel1 = new Platform.WinFormsUIControls.Controls.XPGradientPanel();
			this.btnCancel = new Platform.WinFormsUIControls.Controls.GlassButton();
			this.btnDeleteMissingDocument = new Platform.WinFormsUIControls.Controls.GlassButton();
			this.btnOK = new Platform.WinFormsUIControls.Controls.GlassButton();
			this.xPanderPanelList1 = new Platform.WinFormsUIControls.Controls.XPanderPanelList();
			this.xPanderPanel1 = new Platform.WinFormsUIControls.Controls.XPanderPanel();
			this.xpGradientPanel1.SuspendLayout();
			this.xPanderPanelList1.SuspendLayout();
			this.xPanderPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// xpGradientPanel1
			// 
			this.xpGradientPanel1.Controls.Add(this.btnCancel);
			this.xpGradientPanel1.Controls.Add(this.btnDeleteMissingDocument);
			this.xpGradientPanel1.Controls.Add(this.btnOK);
			this.xpGradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xpGradientPanel1.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(85)))), ((int)(((byte)(255)))));
			this.xpGradientPanel1.Gradient = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.xpGradientPanel1.Location = new System.Drawing.Point(0, 35);
			this.xpGradientPanel1.Name = "xpGradientPanel1";
			this.xpGradientPanel1.Size = new System.Drawing.Size(444, 409);
			this.xpGradientPanel1.StartColor = System.Drawing.Color.Black;
			this.xpGradientPanel1.TabIndex = 1;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.AutoSize = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FadeOnFocus = true;
			this.btnCancel.GlowColor = System.Drawing.Color.White;
			this.btnCancel.Location = new System.Drawing.Point(348, 383);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.ShineColor = System.Drawing.Color.DodgerBlue;
			this.btnCancel.Size = new System.Drawing.Size(85, 23);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			// 
			// btnDeleteMissingDocument
			// 
			this.btnDeleteMissingDocument.BackColor = System.Drawing.Color.Red;
			this.btnDeleteMissingDocument.FadeOnFocus = true;
			this.btnDeleteMissingDocument.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnDeleteMissingDocument.GlowColor = System.Drawing.Color.OrangeRed;
			this.btnDeleteMissingDocument.Location = new System.Drawing.Point(382, 233);
			this.btnDeleteMissingDocument.Name = "btnDeleteMissingDocument";
			this.btnDeleteMissingDocument.ShineColor = System.Drawing.Color.Red;
			this.btnDeleteMissingDocument.Size = new System.Drawing.Size(22, 23);
			this.btnDeleteMissingDocument.TabIndex = 3;
			this.btnDeleteMissingDocument.Text = "-";
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.FadeOnFocus = true;
			this.btnOK.GlowColor = System.Drawing.Color.White;
			this.btnOK.Location = new System.Drawing.Point(241, 383);
			this.btnOK.Name = "btnOK";
			this.btnOK.ShineColor = System.Drawing.Color.DodgerBlue;
			this.btnOK.Size = new System.Drawing.Size(85, 23);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "OK";
			// 
			// xPanderPanelList1
			// 
			this.xPanderPanelList1.CaptionStyle = Platform.WinFormsUIControls.Controls.CaptionStyle.Normal;
			this.xPanderPanelList1.ColorScheme = Platform.WinFormsUIControls.Controls.ColorScheme.Details;
			this.xPanderPanelList1.Controls.Add(this.xPanderPanel1);
			this.xPanderPanelList1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xPanderPanelList1.GradientBackground = System.Drawing.Color.Empty;
			this.xPanderPanelList1.Location = new System.Drawing.Point(0, 0);
			this.xPanderPanelList1.Name = "xPanderPanelList1";
			this.xPanderPanelList1.Padding = new System.Windows.Forms.Padding(3);
			this.xPanderPanelList1.PanelStyle = Platform.WinFormsUIControls.Controls.PanelStyle.Terminal;
			this.xPanderPanelList1.ShowBorder = false;
			this.xPanderPanelList1.Size = new System.Drawing.Size(450, 450);
			this.xPanderPanelList1.TabIndex = 2;
			this.xPanderPanelList1.Text = "Add Edit Missing Document";
			// 
			// xPanderPanel1
			// 
			this.xPanderPanel1.BackColor = System.Drawing.Color.Transparent;
			this.xPanderPanel1.BorderColor = System.Drawing.Color.Transparent;
			this.xPanderPanel1.CaptionFont = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
			this.xPanderPanel1.CaptionForeColor = System.Drawing.Color.White;
			this.xPanderPanel1.CaptionHeight = 35;
			this.xPanderPanel1.CloseIconForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.xPanderPanel1.ColorCaptionGradientBegin = System.Drawing.Color.Black;
			this.xPanderPanel1.ColorCaptionGradientEnd = System.Drawing.Color.Black;
			this.xPanderPanel1.ColorCaptionGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.xPanderPanel1.ColorFlatCaptionGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
			this.xPanderPanel1.ColorFlatCaptionGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
			this.xPanderPanel1.ColorScheme = Platform.WinFormsUIControls.Controls.ColorScheme.Details;
			this.xPanderPanel1.Controls.Add(this.xpGradientPanel1);
			this.xPanderPanel1.Expand = true;
			this.xPanderPanel1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.xPanderPanel1.Image = null;
			this.xPanderPanel1.InnerBorderColor = System.Drawing.Color.White;
			this.xPanderPanel1.Name = "xPanderPanel1";
			this.xPanderPanel1.PanelStyle = Platform.WinFormsUIControls.Controls.PanelStyle.Terminal;
			this.xPanderPanel1.Size = new System.Drawing.Size(444, 444);
			this.xPanderPanel1.TabIndex = 0;
			this.xPanderPanel1.Text = "Add Edit Missing Document";
			// 
			// AddEditMissingDocumentForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(450, 450);
			this.Controls.Add(this.xPanderPanelList1);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "AddEditMissingDocumentForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "AddEditMissingDocumentForm";
			this.xpGradientPanel1.ResumeLayout(false);
			this.xpGradientPanel1.PerformLayout();
			this.xPanderPanelList1.ResumeLayout(false);
			this.xPanderPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion



		private System.ComponentModel.IContainer components = null;

		public AddEditMissingDocumentForm()
		{
			InitializeComponent();
			CreateEventHandlers();
			// Assigned after InitializeComponent so the panel exists; the handlers wired just
			// before only read this field when an event fires.
			DynamicControlsParent = xpGradientPanel1;
		}

		private void MoveForm(object sender, MouseEventArgs e)
		{
			// The user32 calls are skipped on Unix, so dragging the borderless form does nothing
			// there.
			if (e.Button == MouseButtons.Left && Environment.OSVersion.Platform != PlatformID.Unix)
			{
				// Mouse capture is released first so the synthetic caption click can hand the drag
				// to the system move loop.
				ReleaseCapture();
				SendMessage(Handle, WM_NCLBUTTONDOWN, HTCAPTION, 0);
			}
		}

		private void CreateEventHandlers()
		{
			// CreatedCustomData is filled before the event is raised so subscribers can read it,
			// and WindowResult is set before Close.
			btnOK.Click += (e, g) =>
							{
								CreateCustomDataEXs();
								OnMissingDocumentCreated(EventArgs.Empty);
								WindowResult = DialogWindowResultTypes.OK;
								Close();
							};
			// Cancel leaves WindowResult at its default value.
			btnCancel.Click += (e, g) => Close();
			btnDeleteMissingDocument.Click += (e, g) =>
												{
													// With MultiSelect off, at most one item is
													// selected. The Tag is cast with "as", so a tag that
													// is not a Document is passed on as null. The dialog
													// stays open but is marked OK.
													if (lstMissingDocuments.SelectedItems.Count > 0)
													{
														var missingDocumentListViewItem = lstMissingDocuments.SelectedItems[0];
														if (missingDocumentListViewItem != null)
														{
															var ea = new SelectedItemEventArgs(ItemType.Document, 0, missingDocumentListViewItem.Tag as Document);
															OnMissingDocumentRemoved(ea);
															WindowResult = DialogWindowResultTypes.OK;
														}
													}
												};
			xPanderPanel1.MouseDown += MoveForm;

			// Activated fires on every reactivation, so focus returns to the first text box each
			// time the dialog regains focus.
			Activated += (e, g) => SetFocusInFirstTextBox();
		}

		public event EventHandler MissingDocumentCreated;
		public event EventHandler<SelectedItemEventArgs> MissingDocumentRemoved;

		/// <summary>
		/// Sets both the caption panel text and the window text.
		/// </summary>
		public string Title
		{
			set
			{
				xPanderPanel1.Text = value;
				Text = value;
			}
		}

		public string ButtonOKText { set { btnOK.Text = value; } }

		public string ButtonCancelText { set { btnCancel.Text = value; } }

		public string MissingDocumentLabelText { private get; set; }

		/// <summary>
		/// Each assignment adds a new set of controls to the panel without removing earlier ones
		/// and replaces lstMissingDocuments.
		/// </summary>
		public List<CustomDataEXInfo> DocumentCustomData { set { SetupControlsInUI(value); } }

		public List<CustomDataEX> CreatedCustomData { get; private set; }

		/// <summary>
		/// lstMissingDocuments is null until DocumentCustomData has been set.
		/// </summary>
		public List<Document> CurrentMissingDocuments { set { PopulateMissingDocuments(value); } }

		public MatchingRules MatchingRules { private get; set; }

		public DialogWindowResultTypes WindowResult { get; private set; }



		/// <summary>
		/// The first pass measures every non-null label, queryable or not, to find the input
		/// column. For example, if the widest label measures 96.7 px, maxWidth becomes 96 + 15 =
		/// 111, and every text box and the list start at x = 111. The second pass places one row
		/// per queryable entry.
		/// </summary>
		private void SetupControlsInUI(ICollection<CustomDataEXInfo> value)
		{
			SuspendLayout();

			var currentControlLocation = new Point(4, 40);

			var maxWidth = 0;
			var defaultFont = new LabelCore().Font;
			using Graphics graph = CreateGraphics();
			foreach (ICustomDataEXInfo customData in value)
			{
				if (customData != null)
				{
					var sizeF = graph.MeasureString(customData.ColumnLabel, defaultFont);
					if (sizeF.Width > maxWidth) maxWidth = (int)sizeF.Width;
				}
			}
			//the missing-document label stands in the same column as the custom data names
			maxWidth = Math.Max(maxWidth, (int)graph.MeasureString(MissingDocumentLabelText, defaultFont).Width);
			maxWidth += 15;

			foreach (CustomDataEXInfo customData in value)
			{
				// Null and non-queryable entries get no row, but they still count in the label
				// width and in the form height.
				if (customData != null && customData.IsQueryable)
				{
					//show the name of x custom data
					var lblName = new LabelCore();
					lblName.Text = customData.ColumnLabel;
					lblName.BackColor = Color.Transparent;
					lblName.ForeColor = Color.White;
					lblName.AutoSize = true;
					lblName.Location = currentControlLocation;
					DynamicControlsParent.Controls.Add(lblName);

					//make room in x to show the x custom data value
					currentControlLocation.X = maxWidth;

					//show the x custom data value
					TextBoxCore tb = CreateNewTextBox(customData);
					tb.Location = currentControlLocation;
					tb.Size = new Size(200, tb.Size.Height);
					DynamicControlsParent.Controls.Add(tb);

					//add a star if the x custom data is required
					var rule = MatchingRules.Find(r => r.CustomDataEXID == customData.ID && r.Mandatory);
					if (rule != null)
					{
						var lblStar = new LabelCore();
						lblStar.Text = "*";
						lblStar.BackColor = Color.Transparent;
						lblStar.ForeColor = Color.White;
						// The star sits 5 px to the right of the 200 px text box.
						lblStar.Location = new Point(currentControlLocation.X + tb.Width + 5, currentControlLocation.Y);
						DynamicControlsParent.Controls.Add(lblStar);
					}

					currentControlLocation.X = 4;
					// The next row starts at the left margin, 4 px below this text box.
					currentControlLocation.Y += tb.Height + 4;
				}
			}
			// An extra 8 px separates the custom-data rows from the missing-document row.
			currentControlLocation.Y += 8;
			//show missingDocumentLabel
			var lblMissingDocument = new LabelCore();
			lblMissingDocument.Text = MissingDocumentLabelText;
			lblMissingDocument.BackColor = Color.Transparent;
			lblMissingDocument.ForeColor = Color.White;
			lblMissingDocument.AutoSize = true;
			lblMissingDocument.Location = currentControlLocation;
			DynamicControlsParent.Controls.Add(lblMissingDocument);

			//allow room for documents
			currentControlLocation.X = maxWidth;

			//create list of missing documents
			lstMissingDocuments = new Platform.WinFormsUIControls.Controls.ListControls.ListView();
			lstMissingDocuments.MultiSelect = false;
			lstMissingDocuments.BorderStyle = BorderStyle.None;
			lstMissingDocuments.View = View.List;
			lstMissingDocuments.Size = new Size(200, 80);
			lstMissingDocuments.Location = currentControlLocation;
			DynamicControlsParent.Controls.Add(lstMissingDocuments);
			// The remove button sits 4 px to the right of the 80 px tall list.
			currentControlLocation.X += lstMissingDocuments.Width + 4;
			btnDeleteMissingDocument.Location = currentControlLocation;

			//give the form the size of x custom data and the list for missing documents
			Height = (value.Count * 30) + 90 + 80;
			// The height allows 30 px per entry, counting every entry, plus 170; three entries
			// give 260. The width here is the column start, plus the 200 px list, plus the button,
			// plus 16; with maxWidth 111 and a 22 px button that gives 349.
			Width = maxWidth + 200 + btnDeleteMissingDocument.Width + 16;
			ResumeLayout();
		}

		private void PopulateMissingDocuments(IEnumerable<Document> missingDocuments)
		{
			lstMissingDocuments.Clear();
			foreach (var document in missingDocuments)
			{
				// The Document is kept in Tag so the remove handler can read it back from the
				// selected item.
				var item = new ListViewItem(document.DocumentName);
				item.Tag = document;
				lstMissingDocuments.Items.Add(item);
			}
		}

		private void SetFocusInFirstTextBox()
		{
			// Controls are scanned in the order they were added, so the first text box belongs to
			// the first queryable entry.
			foreach (Control control in DynamicControlsParent.Controls)
			{
				if (control is TextBoxCore)
				{
					control.Focus();
					break;
				}
			}
		}


		/// <summary>
		/// The text box is named after ColumnName and keeps the entry in Tag. Lookup entries get
		/// suggest-append autocomplete built from their lookup values.
		/// </summary>
		private static TextBoxCore CreateNewTextBox(ICustomDataEXInfo customData)
		{
			var textBox = new TextBoxCore();
			textBox.Tag = customData;
			textBox.Name = customData.ColumnName;

			if (customData.IsLookup)
			{
				textBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
				textBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
				var autoComplete = new AutoCompleteStringCollection();
				autoComplete.AddRange(customData.GetLookupValues().ToArray());
				textBox.AutoCompleteCustomSource = autoComplete;
			}
			return textBox;
		}

		private void CreateCustomDataEXs()
		{
			// A fresh list is built on every OK press. It holds one CustomDataEX per tagged text
			// box, blank ones included, in the panel's control order.
			CreatedCustomData = new List<CustomDataEX>();

			foreach (Control control in DynamicControlsParent.Controls)
			{
				if (control is TextBoxCore && control.Tag is ICustomDataEXInfo)
				{
					var customDataEXInfo = (control as TextBoxCore).Tag as ICustomDataEXInfo;
					var customDataEX = new CustomDataEX(control.Text, customDataEXInfo);
					CreatedCustomData.Add(customDataEX);
				}
			}
		}

		/// <summary>
		/// Each raiser checks for subscribers first, so raising an event with no handlers does
		/// nothing.
		/// </summary>
		public virtual void OnMissingDocumentRemoved(SelectedItemEventArgs ea) { if (MissingDocumentRemoved != null) MissingDocumentRemoved(this, ea); }

		public virtual void OnMissingDocumentCreated(EventArgs ea) { if (MissingDocumentCreated != null) MissingDocumentCreated(this, ea); }
	}
}
