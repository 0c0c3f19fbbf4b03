/*
 * A modal, borderless WinForms view for entering the data that goes with a scanned document. When
 * it receives the field descriptions, it builds a label and text box for each queryable field,
 * plus a multiline notes box, on the gradient panel, then resizes the form to fit them. Button
 * clicks and lookup validation become events for the presenter; OK first gathers every field box's
 * text into CreatedCustomData and then raises SaveDocument. NotesCaption must be set before
 * ValidCustomDataEXs, which measures and shows it. ValidCustomDataEXs must be set before
 * CurrentCustomDataEXs or DocumentNote are used, because the field boxes and txtNote are created
 * only there.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Platform.WinFormsUIControls.Controls;
using Platform.Core.Objects;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.Core.MVP.WinForms.Configuration;
using Platform.Core.Presenter;

namespace Thorium.Controls
{
    [WinFormsViewAttribute(TaskType = typeof(MainTask), ViewName = "ScanDocumentView", ShowModal = true)]
    public class ScanDocumentForm : Platform.Core.MVP.WinForms.WinFormsView, IScanDocumentView
    {
        /// <summary>
        /// Win32 non-client mouse-down message and caption hit-test code; sending them after a
        /// press makes Windows treat it as a title-bar click, so the borderless form can be
        /// dragged.
        /// </summary>
        private const int WM_NCLBUTTONDOWN = 0xA1;
        private const int HTCAPTION = 2;
        private XPGradientPanel xpGradientPanel1;
        private GlassButton btnScan;
        private GlassButton btnScanSettings;
        private GlassButton btnOK;
        private GlassButton btnCancel;
        private XPanderPanelList xPanderPanelList1;
        private XPanderPanel xPanderPanel1;
        /// <summary>
        /// Container for all generated labels and text boxes; building, focusing, filling and
        /// reading the fields all walk its Controls collection, where the buttons also sit but are
        /// skipped by the type checks.
        /// </summary>
        private readonly Control DynamicControlsParent;
        private TextBoxCore txtNote;

        /// <summary>
        /// Frees the mouse capture held by the pressed control so the system's window-move loop can
        /// take it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool ReleaseCapture();
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Static layout: a full-dock expander panel whose 35-pixel caption serves as the drag
        /// handle, wrapping the gradient panel with four right-anchored buttons; Cancel is also the
        /// form's CancelButton, so Escape triggers it.
        /// </summary>
        private void InitializeComponent()
        {
            this.xpGradientPanel1 = new XPGradientPanel();
            this.btnScan = new GlassButton();
            this.btnOK = new GlassButton();
            this.btnScanSettings = new GlassButton();
            this.btnCancel = new GlassButton();
            this.xPanderPanelList1 = new XPanderPanelList();
            this.xPanderPanel1 = new XPanderPanel();
            this.xpGradientPanel1.SuspendLayout();
            this.xPanderPanelList1.SuspendLayout();
            this.xPanderPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // xpGradientPanel1
            // 
            this.xpGradientPanel1.Controls.Add(this.btnScan);
            this.xpGradientPanel1.Controls.Add(this.btnOK);
            this.xpGradientPanel1.Controls.Add(this.btnScanSettings);
            this.xpGradientPanel1.Controls.Add(this.btnCancel);
            this.xpGradientPanel1.Dock = DockStyle.Fill;
            this.xpGradientPanel1.EndColor = Color.Black;
            this.xpGradientPanel1.Location = new Point(0, 35);
            this.xpGradientPanel1.Name = "xpGradientPanel1";
            this.xpGradientPanel1.Size = new Size(632, 309);
            this.xpGradientPanel1.StartColor = Color.Purple;
            this.xpGradientPanel1.TabIndex = 1;
            // 
            // btnScan
            // 
            this.btnScan.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnScan.BackColor = System.Drawing.Color.Indigo;
            this.btnScan.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Bold);
            this.btnScan.GlowColor = System.Drawing.Color.FromArgb(255, 192, 255);
            this.btnScan.Location = new System.Drawing.Point(465, 56);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(156, 57);
            this.btnScan.TabIndex = 14;
            this.btnScan.Text = "SCAN";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new Point(465, 275);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 14;
            this.btnOK.Text = "OK";
            // 
            // btnScanSettings
            // 
            this.btnScanSettings.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnScanSettings.AutoSize = true;
            this.btnScanSettings.BackColor = System.Drawing.Color.MediumOrchid;
            this.btnScanSettings.GlowColor = System.Drawing.Color.White;
            this.btnScanSettings.Location = new System.Drawing.Point(465, 234);
            this.btnScanSettings.Name = "btnScanSettings";
            this.btnScanSettings.Size = new System.Drawing.Size(156, 23);
            this.btnScanSettings.TabIndex = 15;
            this.btnScanSettings.Text = "Settings";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.AutoSize = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new Point(546, 275);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "Cancel";
            // 
            // xPanderPanelList1
            // 
            this.xPanderPanelList1.CaptionStyle = CaptionStyle.Normal;
            this.xPanderPanelList1.ColorScheme = ColorScheme.Custom;
            this.xPanderPanelList1.Controls.Add(this.xPanderPanel1);
            this.xPanderPanelList1.Dock = DockStyle.Fill;
            this.xPanderPanelList1.GradientBackground = Color.Empty;
            this.xPanderPanelList1.Location = new Point(0, 0);
            this.xPanderPanelList1.Name = "xPanderPanelList1";
            this.xPanderPanelList1.Padding = new Padding(3);
            this.xPanderPanelList1.PanelStyle = PanelStyle.Office2003;
            this.xPanderPanelList1.ShowBorder = false;
            this.xPanderPanelList1.Size = new Size(638, 350);
            this.xPanderPanelList1.TabIndex = 2;
            this.xPanderPanelList1.Text = "xPanderPanelList1";
            // 
            // xPanderPanel1
            // 
            this.xPanderPanel1.BackColor = Color.Transparent;
            this.xPanderPanel1.BorderColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xPanderPanel1.CaptionFont = new Font("Verdana", 10F, FontStyle.Bold);
            this.xPanderPanel1.CaptionForeColor = Color.White;
            this.xPanderPanel1.CaptionHeight = 35;
            this.xPanderPanel1.CloseIconForeColor = SystemColors.ActiveCaptionText;
            this.xPanderPanel1.ColorCaptionGradientBegin = Color.Purple;
            this.xPanderPanel1.ColorCaptionGradientEnd = Color.Black;
            this.xPanderPanel1.ColorCaptionGradientMiddle = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xPanderPanel1.ColorFlatCaptionGradientBegin = System.Drawing.Color.FromArgb(248, 248, 248);
            this.xPanderPanel1.ColorFlatCaptionGradientEnd = System.Drawing.Color.FromArgb(252, 252, 252);
            this.xPanderPanel1.ColorScheme = ColorScheme.Custom;
            this.xPanderPanel1.Controls.Add(this.xpGradientPanel1);
            this.xPanderPanel1.Expand = true;
            this.xPanderPanel1.ForeColor = SystemColors.ControlText;
            this.xPanderPanel1.Image = null;
            this.xPanderPanel1.InnerBorderColor = Color.White;
            this.xPanderPanel1.Name = "xPanderPanel1";
            this.xPanderPanel1.PanelStyle = PanelStyle.Office2003;
            this.xPanderPanel1.Size = new Size(632, 344);
            this.xPanderPanel1.TabIndex = 0;
            this.xPanderPanel1.Text = "xPanderPanel1";
            // 
            // ScanDocumentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(638, 350);
            this.Controls.Add(this.xPanderPanelList1);
            this.Font = new Font("Verdana", 8.25F);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MinimumSize = new Size(638, 350);
            this.Name = "ScanDocumentForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ScanDocumentForm";
            this.xpGradientPanel1.ResumeLayout(false);
            this.xpGradientPanel1.PerformLayout();
            this.xPanderPanelList1.ResumeLayout(false);
            this.xPanderPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        public ScanDocumentForm()
        {
            InitializeComponent();
            CreateEventHandlers();
            // Assigned after InitializeComponent, since xpGradientPanel1 is null until then.
            DynamicControlsParent = xpGradientPanel1;
        }

        private void MoveForm(object sender, MouseEventArgs e)
        {
            // Only the left button drags, and the user32 calls are skipped when running on Unix.
            if (e.Button == System.Windows.Forms.MouseButtons.Left && Environment.OSVersion.Platform != PlatformID.Unix)
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HTCAPTION, 0);
            }
        }

        private void CreateEventHandlers()
        {

            // Cancel closes without collecting values or raising any event.
            this.btnCancel.Click += new EventHandler((e, g) =>
                               {
                                   this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                                   this.Close();
                               }
                );

            // Okay button event handler -
            // Raises the SaveDocument event
            this.btnOK.Click += new EventHandler((e, g) =>
                               {
                                   // Values must be collected before SaveDocument fires so its
                                   // handler can read CreatedCustomData.
                                   CreateCustomDataEXs();
                                   OnSaveDocument(EventArgs.Empty);
                                   this.DialogResult = System.Windows.Forms.DialogResult.OK;
                                   this.Close();
                               }
                );

            this.btnScanSettings.Click += new EventHandler((e, g) => this.OnSetupScanner(EventArgs.Empty));

            this.btnScan.Click += new EventHandler((e, g) => this.OnScanDocument(EventArgs.Empty));

            // Pressing on the expander panel, including its caption, starts a window drag.
            this.xPanderPanel1.MouseDown += new MouseEventHandler(MoveForm);

            // Focus is set on Shown because controls cannot take focus before the form is visible.
            this.Shown += new EventHandler((e, g) => SetFocusInFirstTextBox());

        }

        #region Public Properties

        public string Title
        {
            set
            {
                this.xPanderPanel1.Text = value;
                this.Text = value;
            }
        }

        /// <summary>
        /// Callers can only write it; it is read while the fields are being built.
        /// </summary>
        public string NotesCaption { private get; set; }

        public string DocumentNote
        {
            get { return this.txtNote.Text; }
        }
        public List<CustomDataEXInfo> ValidCustomDataEXs
        {
            set { SetupControlsInUI(value); }
        }

        /// <summary>
        /// Stays null until OK is clicked, and is replaced on each OK click.
        /// </summary>
        public List<CustomDataEX> CreatedCustomData { get; private set; }

        /// <summary>
        /// Copies values into text boxes that already exist; it creates no controls.
        /// </summary>
        public List<CustomDataEX> CurrentCustomDataEXs
        {
            set { SetCustomDatasInTextboxes(value); }
        }

        public string ButtonOKText
        {
            set { this.btnOK.Text = value; }
        }

        public string ButtonCancelText
        {
            set { this.btnCancel.Text = value; }
        }

        public string ButtonScanDocumentText
        {
            set { this.btnScan.Text = value; }
        }

        public string ButtonScannerSettingsText
        {
            set { this.btnScanSettings.Text = value; }
        }
        #endregion

        #region Private Methods

        private void SetupControlsInUI(ICollection<CustomDataEXInfo> value)
        {
            this.SuspendLayout();

            // Rows start at (4, 40) inside the gradient panel; btnScan.Top is later set to 40 so
            // the scan button lines up with the first row.
            Point curLocation = new Point(4, 40);
            int biggestLabelWidth = 0;

            // Throwaway controls give the default text box height and label font used for
            // measuring.
            var tempBox = new TextBoxCore();
            int textBoxHeight = tempBox.Size.Height;
            var tempLabel = new LabelCore();
            var font = tempLabel.Font;

            Graphics g = CreateGraphics();

            // First pass finds the widest caption among every non-null entry, queryable or not, so
            // fields that get no row can still widen the label column.
            foreach (ICustomDataEXInfo data in value)
            {
                if (data != null)
                {
                    var stringsize = g.MeasureString(data.ColumnLabel, font);
                    if (stringsize.Width > biggestLabelWidth)
                        biggestLabelWidth = (int)stringsize.Width;
                }
            }
            var notessize = g.MeasureString(NotesCaption, font);
            g.Dispose();
            if (notessize.Width > biggestLabelWidth)
                biggestLabelWidth = (int)notessize.Width;

            // The 15-pixel gap separates labels from boxes; a widest caption of 85.6 px truncates
            // to 85, so the boxes start at x = 100.
            biggestLabelWidth += 15;

            foreach (CustomDataEXInfo data in value)
            {
                if (data != null)
                {
                    // Entries that are not queryable get no label or box.
                    if (data.IsQueryable)
                    {
                        var label = new LabelCore();
                        label.Text = data.ColumnLabel;
                        label.BackColor = Color.Transparent;
                        label.ForeColor = Color.White;
                        label.AutoSize = true;
                        label.Location = curLocation;
                        DynamicControlsParent.Controls.Add(label);

                        curLocation.X = biggestLabelWidth;

                        TextBoxCore txtBox = CreateNewTextBox(data);
                        txtBox.Location = curLocation;
                        txtBox.Size = new Size(200, textBoxHeight);

                        DynamicControlsParent.Controls.Add(txtBox);

                        // Title fields get an asterisk 5 px to the right of their 200-pixel box.
                        if (data.IsTitle)
                        {
                            var starLabel = new LabelCore();
                            starLabel.Text = "*";
                            starLabel.BackColor = Color.Transparent;
                            starLabel.ForeColor = Color.White;
                            starLabel.Location = new Point(curLocation.X + txtBox.Width + 5, curLocation.Y);
                            DynamicControlsParent.Controls.Add(starLabel);
                        }

                        curLocation.X = 4;

                        // Each row moves down by the box height plus 4; with 20-pixel boxes the
                        // rows sit at y 40, 64, 88.
                        curLocation.Y += txtBox.Height + 4;
                    }
                }
            }
            // An extra 8-pixel gap separates the notes row from the last field row.
            curLocation.Y += 8;
            LabelCore labelNotes = new LabelCore();
            labelNotes.Text = NotesCaption;
            labelNotes.AutoSize = true;
            labelNotes.BackColor = Color.Transparent;
            labelNotes.ForeColor = Color.White;
            labelNotes.Location = curLocation;
            DynamicControlsParent.Controls.Add(labelNotes);
            curLocation.X = biggestLabelWidth;

            txtNote = new TextBoxCore();
            txtNote.Multiline = true;
            txtNote.Location = curLocation;
            txtNote.Size = new Size(200, 60);

            DynamicControlsParent.Controls.Add(txtNote);

            btnScan.Top = 40;

            // Height is the notes bottom plus the OK button, a 16-pixel margin and the chrome
            // outside the panel. For example, Y 120, notes 60, OK 23, form 350 and panel 309 give
            // 120+60+23+16+41 = 260, which is then raised to the 350 minimum.
            this.Height = curLocation.Y + txtNote.Height + btnOK.Height + 16 + (this.Height - DynamicControlsParent.Height);

            if (this.Height < this.MinimumSize.Height)
                this.Height = this.MinimumSize.Height;
            this.ResumeLayout();
        }

        /// <summary>
        /// Focuses the first TextBoxCore in control order: the first field's box, or the notes box
        /// when no field is queryable.
        /// </summary>
        private void SetFocusInFirstTextBox()
        {
            foreach (Control ctrl in DynamicControlsParent.Controls)
            {
                if (ctrl is TextBoxCore)
                {
                    ctrl.Focus();
                    break;
                }
            }
        }

        /// <summary>
        /// The notes box is left out because its Tag is never set, so only field boxes become
        /// CustomDataEX entries.
        /// </summary>
        private void CreateCustomDataEXs()
        {
            CreatedCustomData = new List<CustomDataEX>();

            foreach (Control ctrl in DynamicControlsParent.Controls)
            {
                if (ctrl is TextBoxCore && ctrl.Tag is ICustomDataEXInfo)
                {
                    var columnInfo = (ctrl as TextBoxCore).Tag as ICustomDataEXInfo;
                    var data = new CustomDataEX(ctrl.Text, columnInfo);
                    this.CreatedCustomData.Add(data);
                }
            }
        }

        /// <summary>
        /// Each value is matched by ColumnID against the ID in every box's Tag; values with no
        /// matching box are ignored, and the cost grows with values times controls.
        /// </summary>
        private void SetCustomDatasInTextboxes(ICollection<CustomDataEX> dataEXs)
        {
            foreach (CustomDataEX data in dataEXs)
            {
                foreach (Control ctrl in DynamicControlsParent.Controls)
                {
                    if (ctrl is TextBoxCore)
                    {
                        var txtcore = (TextBoxCore)ctrl;
                        if (txtcore.Tag is CustomDataEXInfo)
                        {
                            var cusInfo = (CustomDataEXInfo)txtcore.Tag;
                            if (cusInfo.ID == data.ColumnID)
                                txtcore.Text = data.Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The Tag links the box back to its field info, which CreateCustomDataEXs and
        /// txt_Validated read later; the box is named after ColumnName.
        /// </summary>
        private TextBoxCore CreateNewTextBox(ICustomDataEXInfo customData)
        {
            var txt = new TextBoxCore();

            // Store the data source
            txt.Tag = customData;

            // Set the name
            txt.Name = customData.ColumnName;

            //if it's a lookup then set up up things
            if (customData.IsLookup)
            {
                txt.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                txt.AutoCompleteSource = AutoCompleteSource.CustomSource;
                var source = new AutoCompleteStringCollection();

                // Lookup values are loaded once, when the box is created, and serve as its
                // suggest-append autocomplete list.
                source.AddRange(customData.GetLookupValues().ToArray());

                txt.AutoCompleteCustomSource = source;
                txt.Validated += new EventHandler(txt_Validated);
            }

            return txt;
        }

        /// <summary>
        /// Runs after a lookup box loses focus and passes validation; only a non-empty record-key
        /// field raises GetCustomDataRecords, passing the field ID and the typed text.
        /// </summary>
        private void txt_Validated(object sender, EventArgs e)
        {
            var txtbox = (TextBoxCore)sender;
            if (txtbox.Text != string.Empty)
            {
                var custInfo = (CustomDataEXInfo)txtbox.Tag;
                if (custInfo.IsRecordKey)
                {
                    var args = new SelectedItemEventArgs(ItemType.CustomDataEX, custInfo.ID, txtbox.Text);
                    this.OnGetCustomDataRecords(args);
                }
            }
        }

        #endregion

        #region Events
        public event EventHandler ScanDocument;
        public event EventHandler SetupScanner;
        public event EventHandler SaveDocument;
        public event EventHandler<SelectedItemEventArgs> GetCustomDataRecords;

        /// <summary>
        /// Each raiser calls its event only when a handler is attached; they are virtual so
        /// subclasses can intercept them.
        /// </summary>
        public virtual void OnGetCustomDataRecords(SelectedItemEventArgs ea)
        {
            if (GetCustomDataRecords != null)
                GetCustomDataRecords(this, ea);
        }

        public virtual void OnScanDocument(EventArgs ea)
        {
            if (ScanDocument != null)
                ScanDocument(this, ea);
        }

        public virtual void OnSetupScanner(EventArgs ea)
        {
            if (SetupScanner != null)
                SetupScanner(this, ea);
        }

        public virtual void OnSaveDocument(EventArgs ea)
        {
            if (SaveDocument != null)
                SaveDocument(this, ea);
        }
        #endregion
    }
}
