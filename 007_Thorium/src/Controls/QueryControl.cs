/*
 * A WinForms query panel that implements IStandardQueryView. Its text box and Query, Clear and
 * Cancel buttons raise the PerformQuery, ClearResults and CancelQuery events, and the caller
 * drives the view back through its setters and the QueryStarted/QueryCompleted pair. QueryStarted
 * locks input, shows Cancel and a marquee progress bar, and sets a wait cursor on the parent;
 * QueryCompleted reverses each of these. The constructor must run InitializeComponent before
 * CreateEventHandlers, because the handlers attach to controls that InitializeComponent creates.
 */
namespace Thorium.Controls
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using Platform.Core.MVP.Core.Configuration.Views;
	using Platform.Core.MVP.WinForms;
	using Platform.Core.Presenter;
	using Platform.WinFormsUIControls.Controls;
	using Platform.Core.Presenter.ViewInterfaces;

	[View(typeof(MainTask),"StandardQueryView")]
	public class QueryControl : WinUserControlView, IStandardQueryView
	{
		private LabelCore lblQueryHeader;
		private GlassButton btnPerformQuery;
		private GlassButton btnCancelQuery;
		private GlassButton btnClearQueryResults;
		private TextBoxCore txtQueryString;
		private XPanderPanelList xPanderPanelList1;
		private XPanderPanel xPanderPanel1;
		private XPGradientPanel xpGradientPanel1;
		private ProgressBar progressBar1;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.xPanderPanelList1 = new Platform.WinFormsUIControls.Controls.XPanderPanelList();
			this.xPanderPanel1 = new Platform.WinFormsUIControls.Controls.XPanderPanel();
			this.xpGradientPanel1 = new Platform.WinFormsUIControls.Controls.XPGradientPanel();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.btnPerformQuery = new Platform.WinFormsUIControls.Controls.GlassButton();
			this.lblQueryHeader = new Platform.WinFormsUIControls.Controls.LabelCore(this.components);
			this.txtQueryString = new Platform.WinFormsUIControls.Controls.TextBoxCore(this.components);
			this.btnClearQueryResults = new Platform.WinFormsUIControls.Controls.GlassButton();
			this.btnCancelQuery = new Platform.WinFormsUIControls.Controls.GlassButton();
			this.xPanderPanelList1.SuspendLayout();
			this.xPanderPanel1.SuspendLayout();
			this.xpGradientPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// xPanderPanelList1
			// 
			this.xPanderPanelList1.CaptionStyle = Platform.WinFormsUIControls.Controls.CaptionStyle.StandardOffice;
			this.xPanderPanelList1.ColorScheme = Platform.WinFormsUIControls.Controls.ColorScheme.Luna;
			this.xPanderPanelList1.Controls.Add(this.xPanderPanel1);
			this.xPanderPanelList1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xPanderPanelList1.GradientBackground = System.Drawing.Color.Empty;
			this.xPanderPanelList1.Location = new System.Drawing.Point(0, 0);
			this.xPanderPanelList1.Name = "xPanderPanelList1";
			this.xPanderPanelList1.Padding = new System.Windows.Forms.Padding(3);
			this.xPanderPanelList1.PanelStyle = Platform.WinFormsUIControls.Controls.PanelStyle.OfficeStyle;
			this.xPanderPanelList1.ShowBorder = false;
			this.xPanderPanelList1.Size = new System.Drawing.Size(390, 341);
			this.xPanderPanelList1.TabIndex = 10;
			this.xPanderPanelList1.Text = "xPanderPanelList1";
			// 
			// xPanderPanel1
			// 
			this.xPanderPanel1.BackColor = System.Drawing.Color.Transparent;
			this.xPanderPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.xPanderPanel1.CaptionFont = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
			this.xPanderPanel1.CaptionForeColor = System.Drawing.Color.White;
			this.xPanderPanel1.CaptionHeight = 30;
			this.xPanderPanel1.CloseIconForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.xPanderPanel1.ColorCaptionGradientBegin = System.Drawing.Color.Black;
			this.xPanderPanel1.ColorCaptionGradientEnd = System.Drawing.Color.Black;
			this.xPanderPanel1.ColorCaptionGradientMiddle = System.Drawing.Color.Black;
			this.xPanderPanel1.ColorFlatCaptionGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
			this.xPanderPanel1.ColorFlatCaptionGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
			this.xPanderPanel1.ColorScheme = Platform.WinFormsUIControls.Controls.ColorScheme.Luna;
			this.xPanderPanel1.Controls.Add(this.xpGradientPanel1);
			this.xPanderPanel1.Expand = true;
			this.xPanderPanel1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.xPanderPanel1.Image = null;
			this.xPanderPanel1.InnerBorderColor = System.Drawing.Color.White;
			this.xPanderPanel1.Name = "xPanderPanel1";
			this.xPanderPanel1.PanelStyle = Platform.WinFormsUIControls.Controls.PanelStyle.OfficeStyle;
			this.xPanderPanel1.Size = new System.Drawing.Size(384, 335);
			this.xPanderPanel1.TabIndex = 0;
			this.xPanderPanel1.Text = "xPanderPanel1";
			// 
			// xpGradientPanel1
			// 
			this.xpGradientPanel1.Controls.Add(this.progressBar1);
			this.xpGradientPanel1.Controls.Add(this.btnPerformQuery);
			this.xpGradientPanel1.Controls.Add(this.lblQueryHeader);
			this.xpGradientPanel1.Controls.Add(this.txtQueryString);
			this.xpGradientPanel1.Controls.Add(this.btnClearQueryResults);
			this.xpGradientPanel1.Controls.Add(this.btnCancelQuery);
			this.xpGradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xpGradientPanel1.EndColor = System.Drawing.Color.Blue;
			this.xpGradientPanel1.Gradient = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.xpGradientPanel1.Location = new System.Drawing.Point(0, 30);
			this.xpGradientPanel1.Name = "xpGradientPanel1";
			this.xpGradientPanel1.Size = new System.Drawing.Size(384, 305);
			this.xpGradientPanel1.StartColor = System.Drawing.Color.Black;
			this.xpGradientPanel1.TabIndex = 0;
			// 
			// progressBar1
			// 
			this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar1.Enabled = false;
			this.progressBar1.Location = new System.Drawing.Point(8, 63);
			this.progressBar1.MarqueeAnimationSpeed = 20;
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(287, 23);
			this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.progressBar1.TabIndex = 10;
			this.progressBar1.Visible = false;
			// 
			// btnPerformQuery
			// 
			this.btnPerformQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPerformQuery.BackColor = System.Drawing.Color.Lime;
			this.btnPerformQuery.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnPerformQuery.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
			this.btnPerformQuery.GlowColor = System.Drawing.Color.White;
			this.btnPerformQuery.InnerBorderColor = System.Drawing.Color.DimGray;
			this.btnPerformQuery.Location = new System.Drawing.Point(301, 29);
			this.btnPerformQuery.Name = "btnPerformQuery";
			this.btnPerformQuery.OuterBorderColor = System.Drawing.Color.GhostWhite;
			this.btnPerformQuery.ShineColor = System.Drawing.Color.Lime;
			this.btnPerformQuery.Size = new System.Drawing.Size(75, 26);
			this.btnPerformQuery.TabIndex = 1;
			this.btnPerformQuery.Text = "Query";
			// 
			// lblQueryHeader
			// 
			this.lblQueryHeader.AutoSize = true;
			this.lblQueryHeader.BackColor = System.Drawing.Color.Transparent;
			this.lblQueryHeader.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Italic);
			this.lblQueryHeader.ForeColor = System.Drawing.Color.Gray;
			this.lblQueryHeader.Location = new System.Drawing.Point(5, 10);
			this.lblQueryHeader.Name = "lblQueryHeader";
			this.lblQueryHeader.Size = new System.Drawing.Size(96, 13);
			this.lblQueryHeader.TabIndex = 1;
			this.lblQueryHeader.Text = "lblQueryHeader";
			// 
			// txtQueryString
			// 
			this.txtQueryString.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtQueryString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtQueryString.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtQueryString.Location = new System.Drawing.Point(7, 28);
			this.txtQueryString.Name = "txtQueryString";
			this.txtQueryString.Size = new System.Drawing.Size(288, 27);
			this.txtQueryString.TabIndex = 0;
			// 
			// btnClearQueryResults
			// 
			this.btnClearQueryResults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClearQueryResults.BackColor = System.Drawing.Color.Yellow;
			this.btnClearQueryResults.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnClearQueryResults.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
			this.btnClearQueryResults.GlowColor = System.Drawing.Color.White;
			this.btnClearQueryResults.InnerBorderColor = System.Drawing.Color.DimGray;
			this.btnClearQueryResults.Location = new System.Drawing.Point(301, 60);
			this.btnClearQueryResults.Name = "btnClearQueryResults";
			this.btnClearQueryResults.OuterBorderColor = System.Drawing.Color.GhostWhite;
			this.btnClearQueryResults.ShineColor = System.Drawing.Color.Yellow;
			this.btnClearQueryResults.Size = new System.Drawing.Size(75, 26);
			this.btnClearQueryResults.TabIndex = 2;
			this.btnClearQueryResults.Text = "Clear";
			this.btnClearQueryResults.Visible = false;
			// 
			// btnCancelQuery
			// 
			this.btnCancelQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancelQuery.BackColor = System.Drawing.Color.Red;
			this.btnCancelQuery.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCancelQuery.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
			this.btnCancelQuery.GlowColor = System.Drawing.Color.White;
			this.btnCancelQuery.InnerBorderColor = System.Drawing.Color.DimGray;
			this.btnCancelQuery.Location = new System.Drawing.Point(301, 91);
			this.btnCancelQuery.Name = "btnCancelQuery";
			this.btnCancelQuery.OuterBorderColor = System.Drawing.Color.GhostWhite;
			this.btnCancelQuery.ShineColor = System.Drawing.Color.Red;
			this.btnCancelQuery.Size = new System.Drawing.Size(75, 26);
			this.btnCancelQuery.TabIndex = 3;
			this.btnCancelQuery.Text = "Cancel";
			this.btnCancelQuery.Visible = false;
			// 
			// QueryControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.xPanderPanelList1);
			this.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.MinimumSize = new System.Drawing.Size(210, 120);
			this.Name = "QueryControl";
			this.Size = new System.Drawing.Size(390, 341);
			this.xPanderPanelList1.ResumeLayout(false);
			this.xPanderPanel1.ResumeLayout(false);
			this.xpGradientPanel1.ResumeLayout(false);
			this.xpGradientPanel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region Regular Methods And Functions

		private System.ComponentModel.IContainer components = null;

		public QueryControl()
		{
			InitializeComponent();
			CreateEventHandlers();
		}

		private void CreateEventHandlers()
		{
			this.txtQueryString.KeyUp += new KeyEventHandler(this.txtQueryString_KeyUp);

			// Each event is null-checked because it may have no subscriber. The sender is this
			// control, not the button, and the arguments are always EventArgs.Empty.
			this.btnPerformQuery.Click += delegate(object sender, EventArgs e) { if (this.PerformQuery != null) this.PerformQuery(this, EventArgs.Empty); };
			// Clear hides itself after raising ClearResults. It reappears only when a key-up
			// leaves the text box non-empty.
			this.btnClearQueryResults.Click += delegate(object sender, EventArgs e) { if (this.ClearResults != null) this.ClearResults(this, EventArgs.Empty); this.btnClearQueryResults.Visible = false; };
			this.btnCancelQuery.Click += delegate(object sender, EventArgs e) { if (this.CancelQuery != null) this.CancelQuery(this, EventArgs.Empty); };
			this.Load += delegate(object sender, EventArgs e) { this.txtQueryString.Focus(); };
			this.GotFocus += delegate(object sender, EventArgs e) { this.txtQueryString.Focus(); };

		}

		/// <summary>
		/// Enter raises PerformQuery and passes the KeyEventArgs as its arguments. Paste and undo
		/// are done by hand only when the text box has ShortcutsEnabled set to false.
		/// </summary>
		void txtQueryString_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return && this.PerformQuery != null) this.PerformQuery(this, e);
			if (!this.txtQueryString.ShortcutsEnabled && (ModifierKeys & Keys.Control) == Keys.Control && e.KeyCode == Keys.V) this.txtQueryString.Paste();
			if ((ModifierKeys & Keys.Control) == Keys.Control && e.KeyCode == Keys.X) this.txtQueryString.Cut();
			if (!this.txtQueryString.ShortcutsEnabled && (ModifierKeys & Keys.Control) == Keys.Control && e.KeyCode == Keys.Z) this.txtQueryString.Undo();
			// Visibility tracks the untrimmed text, so whitespace such as "  " still shows the
			// Clear button.
			this.btnClearQueryResults.Visible = (this.txtQueryString.Text != string.Empty);
		}

		#endregion

		#region IStandardQueryView Members

		public string Title
		{
			set
			{
				// The title goes to the panel caption and, when the control is hosted, to the
				// immediate parent's Text.
				this.xPanderPanel1.Text = value;
				if (base.Parent != null)
					base.Parent.Text = value;
			}
		}

		public string ParentControlText
		{
			set
			{
				if (base.Parent != null)
				{
					// Walks up the parent chain to the nearest DockContent and sets both its
					// TabText and Text. If there is no such ancestor, nothing changes.
					Control _objParent = base.Parent;
					while (_objParent != null)
					{
						if (_objParent is Platform.WinFormsUIControls.DockControls.DockContent)
						{
							((Platform.WinFormsUIControls.DockControls.DockContent)_objParent).TabText = value;
							_objParent.Text = value;
							break;
						}
						_objParent = _objParent.Parent;
					}
				}
			}
		}

		public string QueryHeaderText
		{
			set
			{
				this.lblQueryHeader.Text = value;
			}
		}

		public string QueryButtonText
		{
			set
			{
				this.btnPerformQuery.Text = value;
			}
		}

		public string ClearQueryButtonText
		{
			set
			{
				this.btnClearQueryResults.Text = value;
			}
		}

		public string CancelQueryButtonText
		{
			set
			{
				this.btnCancelQuery.Text = value;
			}
		}

		public string QueryString
		{
			// The getter trims, so "  abc " returns "abc"; the setter stores the value unchanged.
			get {return this.txtQueryString.Text.Trim();}
			set {this.txtQueryString.Text = value;}
		}

		public void QueryStarted()
		{
			// When called off the UI thread, Invoke re-runs this method on the owning thread and
			// returns, so the body below runs only on the UI thread.
			if (this.InvokeRequired) { this.Invoke(new System.Windows.Forms.MethodInvoker(this.QueryStarted)); return;}
			// The wait cursor is set on the parent, so the control must be hosted before this is
			// called.
			base.Parent.Cursor = Cursors.WaitCursor;
			this.txtQueryString.Enabled = false;
			this.btnPerformQuery.Enabled = false;
			this.btnClearQueryResults.Enabled = false;
			this.btnCancelQuery.Visible = true;
			this.progressBar1.Visible = true;
			this.progressBar1.Enabled = true;
		}

		public void QueryCompleted()
		{
			if (this.InvokeRequired) { this.Invoke(new System.Windows.Forms.MethodInvoker(this.QueryCompleted)); return;}
			base.Parent.Cursor = Cursors.Default;
			this.txtQueryString.Enabled = true;
			this.btnPerformQuery.Enabled = true;
			this.btnClearQueryResults.Enabled = true;
			this.btnCancelQuery.Visible = false;
			this.progressBar1.Visible = false;
			this.progressBar1.Enabled = false;
		}

		public void QueryCleared()
		{
			// Only the text box is emptied. The Clear button's visibility is left as it is,
			// because it is recomputed only on key-up.
			this.txtQueryString.Clear();
		}

		public event EventHandler PerformQuery;
		public event EventHandler ClearResults;
		public event EventHandler CancelQuery;

		#endregion
	}
}
