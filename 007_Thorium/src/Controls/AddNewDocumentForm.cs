/*
 * A borderless modal dialog that gathers values for a set of custom data fields, a list of file
 * paths and a note for a new document. Setting ValidCustomDataEXs builds a label and textbox for
 * each queryable field inside the gradient panel. It then places the file list and note box below
 * them and resizes the form to fit. CurrentCustomDataEXs fills those textboxes by matching column
 * IDs, so it must be set afterwards. Files enter the list through a browse dialog or drag and
 * drop. On OK, textbox values are collected into CreatedCustomData just before DocumentCreated
 * fires, so subscribers can read them along with DocumentFiles and DocumentNote.
 */
namespace Thorium.Controls
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;

	using Platform.Core.Objects;
	using Platform.Core.MVP.WinForms;
	using Platform.Core.MVP.WinForms.Configuration;
	using Platform.Core.Presenter;
	using Platform.Core.Presenter.ViewInterfaces;
	using Platform.WinFormsUIControls.Controls;
	using Platform.WinFormsUIControls.Controls.ListControls;

	/// <summary>
	/// Ties the form to the view name AddNewDocumentView and marks it to be shown modally under
	/// MainTask.
	/// </summary>
	[WinFormsViewAttribute(ViewName = "AddNewDocumentView", ShowModal = true, TaskType = typeof(MainTask))]
	public class AddNewDocumentForm : WinFormsView, IAddNewDocumentView
	{
		#region some statics to allow drag the form
		[DllImport("user32.dll")]
		private static extern bool ReleaseCapture();
		[DllImport("user32.dll")]
		private static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
		/// <summary>
		/// Sending WM_NCLBUTTONDOWN with HTCAPTION makes Windows treat a click as a press on the
		/// title bar, so the borderless form follows the mouse.
		/// </summary>
		private const int WM_NCLBUTTONDOWN= 0xA1;
		private const int HTCAPTION= 0x2;
		#endregion

		#region fields

		/// <summary>
		/// SetCustomDatasInTextboxes, SetFocusInFirstTextBox and CreateCustomDataEXs all scan this
		/// container's Controls, so every field textbox must be added here and not elsewhere.
		/// </summary>
		readonly Control DynamicControlsParent;
		private Platform.WinFormsUIControls.Controls.ListControls.ListView lstDocumentFiles;
		private TextBoxCore txtNote;

		private EventHandler documentCreated;
		private EventHandler<SelectedItemEventArgs> getCustomDataRecords;
		private XPanderPanelList xPanderPanelList1;
		private XPanderPanel xPanderPanel1;
		private XPGradientPanel xpGradientPanel1;
		private GlassButton btnCancel;
		private GlassButton btnOK;
		private GlassButton btnBrowseFiles;
		private GlassButton btnDelete;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region constructors

		public AddNewDocumentForm()
		{
			InitializeComponent();
			CreateEventHandlers();
			// Creates the list view but gives it no parent; SetupControlsInUI positions it and
			// adds it to the panel.
			SetupDocumentFilesListView();
			DynamicControlsParent = xpGradientPanel1;
		}

		#endregion

		#region UI methods

		private void MoveForm(object sender, MouseEventArgs e)
		{
			// The user32 calls are made only for a left click and only when the platform is not
			// Unix.
			if(e.Button == MouseButtons.Left && Environment.OSVersion.Platform != PlatformID.Unix)
			{
				ReleaseCapture();
				SendMessage(this.Handle, WM_NCLBUTTONDOWN, HTCAPTION, 0);
			}
		}

		void CreateEventHandlers()
		{
			btnOK.Click += new EventHandler(
				delegate(object e, EventArgs g)
				{
					// OK with no DocumentCreated subscriber closes the dialog as a cancel.
					if(this.documentCreated != null)
					{
						// Built before the event fires so handlers read the values as typed.
						this.CreateCustomDataEXs();
						this.documentCreated(this, EventArgs.Empty);
						base.DialogResult = DialogResult.OK;
						WindowResult = DialogWindowResultTypes.OK;
					}
					else
					{
						base.DialogResult = DialogResult.Cancel;
						WindowResult = DialogWindowResultTypes.Cancel;
					}
					Close();
				}
				);
			btnCancel.Click += new EventHandler(
				delegate(object e, EventArgs g)
				{
					base.DialogResult = DialogResult.Cancel;
					WindowResult = DialogWindowResultTypes.Cancel;
					Close();
				}
				);
			btnBrowseFiles.Click += new EventHandler(btnBrowseFiles_Click);

			
			btnDelete.Click += new EventHandler(
				delegate(object e, EventArgs g)
				{
					if(lstDocumentFiles.SelectedItems != null && lstDocumentFiles.SelectedItems.Count > 0)
					{
						foreach(ListViewItem item in lstDocumentFiles.SelectedItems)
							lstDocumentFiles.Items.Remove(item);
					}
				}
				);

			xPanderPanel1.MouseDown += new MouseEventHandler( MoveForm );
			
			this.Shown += new EventHandler(
				delegate(object e, EventArgs g)
				{
					this.SetFocusInFirstTextBox();
				}
				);
		}

		#endregion

		#region public properties

		public string Title
		{
			set 
			{
				this.xPanderPanel1.Text = value;
				this.Text = value;
			}
		}

		/// <summary>
		/// Rebuilds the layout, so NotesCaption and FilesCaption must already be set. txtNote
		/// exists only after this runs, so DocumentNote depends on it too.
		/// </summary>
		public List<CustomDataEXInfo> ValidCustomDataEXs
		{
			set { this.SetupControlsInUI(value); }
		}

		public List<CustomDataEX> CurrentCustomDataEXs
		{
			set 
			{ 
				if(value != null)
					this.SetCustomDatasInTextboxes(value); 
			}
		}
		/// <summary>
		/// Returns each item's Text in list order; with no items the result is an empty list, never
		/// null.
		/// </summary>
		public List<string> DocumentFiles
		{
			get 
			{
				List<string> files = new List<string>();

				if(lstDocumentFiles != null && lstDocumentFiles.Items.Count > 0)
				{
					foreach(ListViewItem item in lstDocumentFiles.Items)
						files.Add(item.Text);
				}

				return files;
			}
			set
			{
				this.lstDocumentFiles.Clear();
				if(value != null)
				{
					ListViewItem item;
					foreach(string file in value)
					{
						item = new ListViewItem(file);
						item.Text = file;
						item.Tag = file;
						item.ToolTipText = file;
						this.lstDocumentFiles.Items.Add(item);
					}
				}
			}
		}
		public string DocumentNote
		{
			get { return this.txtNote.Text; }
		}
		/// <summary>
		/// Remains null until OK is pressed with a DocumentCreated subscriber; each OK replaces it
		/// with a new list.
		/// </summary>
		public List<CustomDataEX> CreatedCustomData { get; private set; }
		public string ButtonOKText
		{
			set { this.btnOK.Text = value; }
		}
		public string ButtonCancelText
		{
			set { this.btnCancel.Text = value; }
		}
		/// <summary>
		/// Read only while SetupControlsInUI lays out the form; later changes have no effect on the
		/// labels.
		/// </summary>
		public string NotesCaption { private get; set; }
		public string FilesCaption { private get; set; }
		/// <summary>
		/// Set together with DialogResult by the OK and Cancel handlers.
		/// </summary>
		public DialogWindowResultTypes WindowResult { get; set; }		

		#endregion

		#region custom methods

		void SetupControlsInUI( ICollection<CustomDataEXInfo> value)
		{
			this.SuspendLayout();

			// Rows start 40 pixels down the panel, with labels 4 pixels from its left edge.
			Point point = new Point(4, 40);
			int labelWidth = 0;

			int textBoxHeight = new TextBoxCore().Size.Height;

			Font f = new LabelCore().Font;
			Graphics g = this.CreateGraphics();
			SizeF size;
			// The first pass measures every non-null field label, queryable or not, plus
			// NotesCaption, to find one shared column width. For example, a widest label of 85.6
			// px truncates to 85, the +15 makes 100, so textboxes sit at x = 100 and the form
			// becomes 100 + 200 + 40 = 340 wide.
			foreach(ICustomDataEXInfo info in value)
			{
				if(info != null)
				{
					size = g.MeasureString(info.ColumnLabel, f);
					if(size.Width > labelWidth) 
						labelWidth = (int)size.Width;
				}
			}
			size = g.MeasureString(this.NotesCaption, f);
			g.Dispose();
			if(size.Width > labelWidth)
				labelWidth = (int)size.Width;

			labelWidth += 15;
			foreach(CustomDataEXInfo info in value)
			{
				// Only queryable fields get a label and textbox; the others affect just the label
				// width.
				if(info != null && info.IsQueryable)
				{
					LabelCore label = new LabelCore();
					label.Text = info.ColumnLabel;
					label.BackColor = Color.Transparent;
					label.ForeColor = Color.White;
					label.AutoSize = true;
					label.Location = point;
					this.DynamicControlsParent.Controls.Add(label);

					point.X = labelWidth;

					TextBoxCore textBox = this.CreateNewTextBox(info);
					textBox.Location = point;
					textBox.Size = new Size(200, textBoxHeight);
					this.DynamicControlsParent.Controls.Add(textBox);

					// Title fields get a "*" marker 5 pixels right of their textbox.
					if(info.IsTitle)
					{
						LabelCore required = new LabelCore();
						required.Text = "*";
						required.BackColor = Color.Transparent;
						required.ForeColor = Color.White;
						required.Location = new Point(point.X + textBox.Width + 5, point.Y);
						this.DynamicControlsParent.Controls.Add(required);
					}
					point.X = 4;
					// Each row advances by the textbox height plus a 4-pixel gap.
					point.Y += textBox.Height + 4;
				}
			}
			
			point.Y += 8;
			LabelCore lblAddDocument = new LabelCore();
			lblAddDocument.Text = this.FilesCaption;
			lblAddDocument.AutoSize = true;
			lblAddDocument.BackColor = Color.Transparent;
			lblAddDocument.ForeColor = Color.White;
			lblAddDocument.Location = point;
			this.DynamicControlsParent.Controls.Add(lblAddDocument);

			point.X = labelWidth;
			this.lstDocumentFiles.Location = point;
			this.lstDocumentFiles.Size = new Size(200, 90);
			DynamicControlsParent.Controls.Add(lstDocumentFiles);

			// The browse and delete buttons keep their designer X but move down to the list view's
			// top, stacked one button height plus 4 apart.
			point = new Point(btnBrowseFiles.Location.X, point.Y);
			btnBrowseFiles.Location = point;
			point.Y += btnBrowseFiles.Height + 4;
			btnDelete.Location = point;
		

			point.X = 4;
			// The notes row starts 8 pixels below the list view.
			point.Y = lstDocumentFiles.Location.Y + lstDocumentFiles.Height + 8;
			LabelCore label1 = new LabelCore();
			label1.Text = this.NotesCaption;
			label1.AutoSize = true;
			label1.BackColor = Color.Transparent;
			label1.ForeColor = Color.White;
			label1.Location = point;
			this.DynamicControlsParent.Controls.Add(label1);

			point.X = labelWidth;
			this.txtNote = new TextBoxCore();
			this.txtNote.Multiline = true;
			this.txtNote.Location = point;
			this.txtNote.Size = new Size(200, 60);
			this.DynamicControlsParent.Controls.Add(this.txtNote);

			// below the note box come a gap and the buttons' row; around the panel, its caption and padding
			this.Height = this.txtNote.Bottom + 8 + this.btnOK.Height
				+ (this.xpGradientPanel1.Height - this.btnOK.Bottom)
				+ (this.Height - this.xpGradientPanel1.Height);

			this.Width = labelWidth + 200 + 40;

			this.ResumeLayout();
		}

		/// <summary>
		/// MultiSelect lets the delete button remove several paths at once. AllowDrop and the two
		/// drag handlers accept files dropped from the shell.
		/// </summary>
		void SetupDocumentFilesListView()
		{
			this.lstDocumentFiles = new Platform.WinFormsUIControls.Controls.ListControls.ListView();
			this.lstDocumentFiles.MultiSelect = true;
			this.lstDocumentFiles.View = System.Windows.Forms.View.List;
			this.lstDocumentFiles.ShowGroups = false;
			this.lstDocumentFiles.Columns.Add(new ColumnHeader());
			this.lstDocumentFiles.Columns[0].Width = 300;
			this.lstDocumentFiles.HeaderStyle = ColumnHeaderStyle.None;
			this.lstDocumentFiles.FullRowSelect = true;
			this.lstDocumentFiles.ShowItemToolTips = true;
			
			this.lstDocumentFiles.AllowDrop = true;
			this.lstDocumentFiles.DragEnter += new DragEventHandler(lstDocumentFiles_DragEnter);
			this.lstDocumentFiles.DragDrop += new DragEventHandler(lstDocumentFiles_DragDrop);
		}

		/// <summary>
		/// For each data item, scans every control in the panel and copies the value into the
		/// textbox whose tagged field ID equals the item's ColumnID; items with no matching textbox
		/// are ignored.
		/// </summary>
		void SetCustomDatasInTextboxes(ICollection<CustomDataEX> dataEXs)
		{
			TextBoxCore txt;
			CustomDataEXInfo info;
			foreach(CustomDataEX dataEX in dataEXs)
			{
				foreach(Control c in DynamicControlsParent.Controls)
				{
					if(c is TextBoxCore)
					{
						txt = (TextBoxCore)c;
						if(txt.Tag is CustomDataEXInfo)
						{
							info = (CustomDataEXInfo) txt.Tag;
							if(info.ID == dataEX.ColumnID)
								txt.Text = dataEX.Value;
						}
					}
				}
			}
		}

		#endregion

		#region event handlers

		/// <summary>
		/// Only file drops are granted an effect; for any other data the effect stays None and the
		/// drop is refused.
		/// </summary>
		static void lstDocumentFiles_DragEnter(object sender, DragEventArgs e)
		{
			if(e.Data.GetDataPresent(DataFormats.FileDrop, false))
				e.Effect = DragDropEffects.All;			
		}
		/// <summary>
		/// Dropped paths are appended as they arrive, with no check for duplicates already in the
		/// list.
		/// </summary>
		void lstDocumentFiles_DragDrop(object sender, DragEventArgs e)
		{
			string[] objPath = (string[])e.Data.GetData(DataFormats.FileDrop);
			ListViewItem item;
			foreach(string path in objPath)
			{
				item = new ListViewItem(path); 
				item.Text = path;
				item.Tag = path;
				item.ToolTipText = path;
				this.lstDocumentFiles.Items.Add(item);			
			}
		}
		/// <summary>
		/// Selected files are appended like dropped ones; the dialog is disposed whether or not the
		/// user confirmed.
		/// </summary>
		private void btnBrowseFiles_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.CheckFileExists = true;
			dlg.CheckPathExists = true;
			dlg.Multiselect = true;
			dlg.ReadOnlyChecked = true;
			dlg.ShowHelp = false;
			if(dlg.ShowDialog(this) == DialogResult.OK)
			{
				ListViewItem item;
				foreach(string path in dlg.FileNames)
				{
					item = new ListViewItem(path); 
					item.Text = path;
					item.Tag = path;
					item.ToolTipText = path;
					this.lstDocumentFiles.Items.Add(item);
				}
			}
			dlg.Dispose();
		}

		/// <summary>
		/// Takes the first TextBoxCore in the panel's control order. With no queryable fields, that
		/// is the note box.
		/// </summary>
		void SetFocusInFirstTextBox()
		{
			foreach(Control control in DynamicControlsParent.Controls)
			{
				if(control is TextBoxCore)
				{
					control.Focus();
					break;
				}
			}
		}

		/// <summary>
		/// Collects every tagged textbox, including empty ones; txtNote has no Tag, so the note is
		/// left out.
		/// </summary>
		void CreateCustomDataEXs()
		{
			this.CreatedCustomData = new List<CustomDataEX>();
			ICustomDataEXInfo ci;
			CustomDataEX cd;
			foreach(Control control in DynamicControlsParent.Controls)
			{
				if(control is TextBoxCore && control.Tag is ICustomDataEXInfo)
				{
					ci = (control as TextBoxCore).Tag as ICustomDataEXInfo;
					cd = new CustomDataEX(control.Text, ci);
					CreatedCustomData.Add(cd);
				}
			}
		}

		/// <summary>
		/// The field info is stored in Tag, which later lookups rely on. Lookup fields get
		/// suggest-and-append autocompletion from GetLookupValues and a Validated handler.
		/// </summary>
		TextBoxCore CreateNewTextBox(ICustomDataEXInfo customData)
		{
			TextBoxCore txt = new TextBoxCore();
			txt.Tag = customData;
			txt.Name = customData.ColumnName;
			if(customData.IsLookup)
			{
				txt.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
				txt.AutoCompleteSource = AutoCompleteSource.CustomSource;
				AutoCompleteStringCollection col = new AutoCompleteStringCollection();
				col.AddRange(customData.GetLookupValues().ToArray());
				txt.AutoCompleteCustomSource = col;
				txt.Validated += new EventHandler(txt_Validated);
			}
			return txt;
		}

		/// <summary>
		/// Fires only for non-empty lookup fields whose info is a record key, sending the field ID
		/// and typed text so a subscriber can fetch related records.
		/// </summary>
		void txt_Validated(object sender, EventArgs e)
		{
			TextBoxCore txt = (TextBoxCore)sender;
			if(txt.Text != String.Empty)
			{
				CustomDataEXInfo info = (CustomDataEXInfo)txt.Tag;
				if(info.IsRecordKey)
				{
					SelectedItemEventArgs ea = new SelectedItemEventArgs(ItemType.CustomDataEX, info.ID, txt.Text);
					this.OnGetCustomDataRecords(ea);
				}
			}
		}

		#endregion

		#region events compliance

		/// <summary>
		/// Does nothing when no handler is attached.
		/// </summary>
		public virtual void OnGetCustomDataRecords(SelectedItemEventArgs ea)
		{
			if(this.getCustomDataRecords != null)
				this.getCustomDataRecords(this, ea);
		}

		/// <summary>
		/// Explicit accessors store handlers in the private delegate field, which the OK handler
		/// checks directly to decide between OK and Cancel.
		/// </summary>
		public event EventHandler DocumentCreated
		{
			add{this.documentCreated += value;}
			remove{this.documentCreated -= value;}
		}
		public event EventHandler<SelectedItemEventArgs> GetCustomDataRecords
		{
			add{this.getCustomDataRecords += value;}
			remove{this.getCustomDataRecords -= value;}
		}

		#endregion

		#region designer methods

		/// <summary>
		/// Disposes the designer container when disposing; base.Dispose handles the form itself.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.xPanderPanelList1 = new Platform.WinFormsUIControls.Controls.XPanderPanelList();
			this.xPanderPanel1 = new Platform.WinFormsUIControls.Controls.XPanderPanel();
			this.xpGradientPanel1 = new Platform.WinFormsUIControls.Controls.XPGradientPanel();
			this.btnDelete = new Platform.WinFormsUIControls.Controls.GlassButton();
			this.btnBrowseFiles = new Platform.WinFormsUIControls.Controls.GlassButton();
			this.btnCancel = new Platform.WinFormsUIControls.Controls.GlassButton();
			this.btnOK = new Platform.WinFormsUIControls.Controls.GlassButton();
			this.xPanderPanelList1.SuspendLayout();
			this.xPanderPanel1.SuspendLayout();
			this.xpGradientPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// xPanderPanelList1
			// 
			this.xPanderPanelList1.CaptionStyle = Platform.WinFormsUIControls.Controls.CaptionStyle.Flat;
			this.xPanderPanelList1.ColorScheme = Platform.WinFormsUIControls.Controls.ColorScheme.Custom;
			this.xPanderPanelList1.Controls.Add(this.xPanderPanel1);
			this.xPanderPanelList1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xPanderPanelList1.GradientBackground = System.Drawing.Color.Empty;
			this.xPanderPanelList1.Location = new System.Drawing.Point(0, 0);
			this.xPanderPanelList1.Name = "xPanderPanelList1";
			this.xPanderPanelList1.Padding = new System.Windows.Forms.Padding(3);
			this.xPanderPanelList1.PanelStyle = Platform.WinFormsUIControls.Controls.PanelStyle.Plain;
			this.xPanderPanelList1.ShowBorder = false;
			this.xPanderPanelList1.Size = new System.Drawing.Size(460, 430);
			this.xPanderPanelList1.TabIndex = 8;
			this.xPanderPanelList1.Text = "xPanderPanelList1";
			// 
			// xPanderPanel1
			// 
			this.xPanderPanel1.BackColor = System.Drawing.Color.Transparent;
			this.xPanderPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.xPanderPanel1.CaptionFont = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
			this.xPanderPanel1.CaptionForeColor = System.Drawing.Color.White;
			this.xPanderPanel1.CaptionHeight = 35;
			this.xPanderPanel1.CloseIconForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.xPanderPanel1.ColorCaptionGradientBegin = System.Drawing.Color.Purple;
			this.xPanderPanel1.ColorCaptionGradientEnd = System.Drawing.Color.Black;
			this.xPanderPanel1.ColorCaptionGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.xPanderPanel1.ColorFlatCaptionGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
			this.xPanderPanel1.ColorFlatCaptionGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
			this.xPanderPanel1.ColorScheme = Platform.WinFormsUIControls.Controls.ColorScheme.Custom;
			this.xPanderPanel1.Controls.Add(this.xpGradientPanel1);
			this.xPanderPanel1.Expand = true;
			this.xPanderPanel1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.xPanderPanel1.Image = null;
			this.xPanderPanel1.InnerBorderColor = System.Drawing.Color.White;
			this.xPanderPanel1.IsClosable = false;
			this.xPanderPanel1.Name = "xPanderPanel1";
			this.xPanderPanel1.PanelStyle = Platform.WinFormsUIControls.Controls.PanelStyle.Plain;
			this.xPanderPanel1.Size = new System.Drawing.Size(454, 424);
			this.xPanderPanel1.TabIndex = 0;
			this.xPanderPanel1.Text = "xPanderPanel1";
			// 
			// xpGradientPanel1
			// 
			this.xpGradientPanel1.Controls.Add(this.btnDelete);
			this.xpGradientPanel1.Controls.Add(this.btnBrowseFiles);
			this.xpGradientPanel1.Controls.Add(this.btnCancel);
			this.xpGradientPanel1.Controls.Add(this.btnOK);
			this.xpGradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xpGradientPanel1.EndColor = System.Drawing.Color.Purple;
			this.xpGradientPanel1.Gradient = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.xpGradientPanel1.Location = new System.Drawing.Point(0, 35);
			this.xpGradientPanel1.Name = "xpGradientPanel1";
			this.xpGradientPanel1.Size = new System.Drawing.Size(454, 389);
			this.xpGradientPanel1.StartColor = System.Drawing.Color.Black;
			this.xpGradientPanel1.TabIndex = 0;
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDelete.BackColor = System.Drawing.Color.Red;
			this.btnDelete.FadeOnFocus = true;
			this.btnDelete.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Bold);
			this.btnDelete.GlowColor = System.Drawing.Color.White;
			this.btnDelete.Location = new System.Drawing.Point(424, 321);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.ShineColor = System.Drawing.Color.Red;
			this.btnDelete.Size = new System.Drawing.Size(27, 23);
			this.btnDelete.TabIndex = 7;
			this.btnDelete.Text = "-";
			this.btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnBrowseFiles
			// 
			this.btnBrowseFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBrowseFiles.FadeOnFocus = true;
			this.btnBrowseFiles.GlowColor = System.Drawing.Color.White;
			this.btnBrowseFiles.Location = new System.Drawing.Point(424, 292);
			this.btnBrowseFiles.Name = "btnBrowseFiles";
			this.btnBrowseFiles.ShineColor = System.Drawing.Color.Purple;
			this.btnBrowseFiles.Size = new System.Drawing.Size(27, 23);
			this.btnBrowseFiles.TabIndex = 7;
			this.btnBrowseFiles.Text = "...";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.AutoSize = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FadeOnFocus = true;
			this.btnCancel.GlowColor = System.Drawing.Color.White;
			this.btnCancel.Location = new System.Drawing.Point(361, 357);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.ShineColor = System.Drawing.Color.Purple;
			this.btnCancel.Size = new System.Drawing.Size(85, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.FadeOnFocus = true;
			this.btnOK.GlowColor = System.Drawing.Color.White;
			this.btnOK.Location = new System.Drawing.Point(254, 357);
			this.btnOK.Name = "btnOK";
			this.btnOK.ShineColor = System.Drawing.Color.Purple;
			this.btnOK.Size = new System.Drawing.Size(85, 23);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "OK";
			// 
			// AddNewDocumentForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(460, 430);
			this.ControlBox = false;
			this.Controls.Add(this.xPanderPanelList1);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MinimumSize = new System.Drawing.Size(460, 430);
			this.Name = "AddNewDocumentForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "AddNewDocumentForm";
			this.xPanderPanelList1.ResumeLayout(false);
			this.xPanderPanel1.ResumeLayout(false);
			this.xpGradientPanel1.ResumeLayout(false);
			this.xpGradientPanel1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

	}
}
