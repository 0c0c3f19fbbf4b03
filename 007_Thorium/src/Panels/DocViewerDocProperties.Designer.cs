using Platform.WinFormsUIControls.Controls;
using Thorium.Controls;

namespace Thorium.Panels
{
	partial class DocViewerDocProperties
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
			this.xPanderPanelList1 = new XPanderPanelList();
			this.xPanderPanel5 = new XPanderPanel();
			this.customDataEXControl1 = new CustomDataEXControl();
			this.xPanderPanel1 = new XPanderPanel();
			this.documentNotesControl1 = new DocumentNotesControl();
			this.xPanderPanel2 = new XPanderPanel();
			this.documentHistoryControl1 = new DocumentHistoryControl();
			this.xPanderPanel3 = new XPanderPanel();
			this.documentInfoControl1 = new DocumentInfoControl();
			this.xPanderPanel4 = new XPanderPanel();
			this.fileInfoControl1 = new FileInfoControl();
			this.xPanderPanelList1.SuspendLayout();
			this.xPanderPanel5.SuspendLayout();
			this.xPanderPanel1.SuspendLayout();
			this.xPanderPanel2.SuspendLayout();
			this.xPanderPanel3.SuspendLayout();
			this.xPanderPanel4.SuspendLayout();
			this.SuspendLayout();
			// 
			// xPanderPanelList1
			// 
			this.xPanderPanelList1.BackColor = System.Drawing.Color.Transparent;
			this.xPanderPanelList1.CaptionStyle = CaptionStyle.Normal;
			this.xPanderPanelList1.ColorScheme = ColorScheme.Custom;
			this.xPanderPanelList1.Controls.Add(this.xPanderPanel5);
			this.xPanderPanelList1.Controls.Add(this.xPanderPanel1);
			this.xPanderPanelList1.Controls.Add(this.xPanderPanel2);
			this.xPanderPanelList1.Controls.Add(this.xPanderPanel3);
			this.xPanderPanelList1.Controls.Add(this.xPanderPanel4);
			this.xPanderPanelList1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xPanderPanelList1.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.xPanderPanelList1.GradientBackground = System.Drawing.Color.Empty;
			this.xPanderPanelList1.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
			this.xPanderPanelList1.Location = new System.Drawing.Point(0, 0);
			this.xPanderPanelList1.Name = "xPanderPanelList1";
			this.xPanderPanelList1.Padding = new System.Windows.Forms.Padding(3);
			this.xPanderPanelList1.PanelStyle = PanelStyle.Office2007;
			this.xPanderPanelList1.ShowBorder = false;
			this.xPanderPanelList1.ShowGradientBackground = true;
			this.xPanderPanelList1.Size = new System.Drawing.Size(400, 581);
			this.xPanderPanelList1.TabIndex = 0;
			this.xPanderPanelList1.Text = "xPanderPanelList1";
			// 
			// xPanderPanel5
			// 
			this.xPanderPanel5.BackColor = System.Drawing.Color.Transparent;
			this.xPanderPanel5.BorderColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.xPanderPanel5.CaptionFont = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
			this.xPanderPanel5.CaptionForeColor = System.Drawing.Color.White;
			this.xPanderPanel5.CloseIconForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.xPanderPanel5.ColorCaptionGradientBegin = System.Drawing.Color.Purple;
			this.xPanderPanel5.ColorCaptionGradientEnd = System.Drawing.Color.DarkMagenta;
			this.xPanderPanel5.ColorCaptionGradientMiddle = System.Drawing.Color.FromArgb(242, 242, 242);
			this.xPanderPanel5.ColorFlatCaptionGradientBegin = System.Drawing.Color.FromArgb(248, 248, 248);
			this.xPanderPanel5.ColorFlatCaptionGradientEnd = System.Drawing.Color.FromArgb(252, 252, 252);
			this.xPanderPanel5.ColorScheme = ColorScheme.Custom;
			this.xPanderPanel5.Controls.Add(this.customDataEXControl1);
			this.xPanderPanel5.Expand = true;
			this.xPanderPanel5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.xPanderPanel5.Image = null;
			this.xPanderPanel5.InnerBorderColor = System.Drawing.Color.White;
			this.xPanderPanel5.Name = "xPanderPanel5";
			this.xPanderPanel5.PanelStyle = PanelStyle.Office2007;
			this.xPanderPanel5.Size = new System.Drawing.Size(394, 475);
			this.xPanderPanel5.TabIndex = 4;
			this.xPanderPanel5.Text = "xPanderPanel5";
			// 
			// customDataEXControl1
			// 
			this.customDataEXControl1.BackColor = System.Drawing.Color.Transparent;
			this.customDataEXControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.customDataEXControl1.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.customDataEXControl1.Location = new System.Drawing.Point(0, 25);
			this.customDataEXControl1.MinimumSize = new System.Drawing.Size(165, 147);
			this.customDataEXControl1.Name = "customDataEXControl1";
			this.customDataEXControl1.Size = new System.Drawing.Size(394, 450);
			this.customDataEXControl1.TabIndex = 0;
			// 
			// xPanderPanel1
			// 
			this.xPanderPanel1.BackColor = System.Drawing.Color.Transparent;
			this.xPanderPanel1.BorderColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.xPanderPanel1.CaptionFont = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
			this.xPanderPanel1.CaptionForeColor = System.Drawing.Color.White;
			this.xPanderPanel1.CloseIconForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.xPanderPanel1.ColorCaptionGradientBegin = System.Drawing.Color.Purple;
			this.xPanderPanel1.ColorCaptionGradientEnd = System.Drawing.Color.DarkMagenta;
			this.xPanderPanel1.ColorCaptionGradientMiddle = System.Drawing.Color.FromArgb(242, 242, 242);
			this.xPanderPanel1.ColorFlatCaptionGradientBegin = System.Drawing.Color.FromArgb(248, 248, 248);
			this.xPanderPanel1.ColorFlatCaptionGradientEnd = System.Drawing.Color.FromArgb(252, 252, 252);
			this.xPanderPanel1.ColorScheme = ColorScheme.Custom;
			this.xPanderPanel1.Controls.Add(this.documentNotesControl1);
			this.xPanderPanel1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.xPanderPanel1.Image = null;
			this.xPanderPanel1.InnerBorderColor = System.Drawing.Color.White;
			this.xPanderPanel1.Name = "xPanderPanel1";
			this.xPanderPanel1.PanelStyle = PanelStyle.Office2007;
			this.xPanderPanel1.Size = new System.Drawing.Size(394, 25);
			this.xPanderPanel1.TabIndex = 0;
			this.xPanderPanel1.Text = "xPanderPanel1";
			// 
			// documentNotesControl1
			// 
			this.documentNotesControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.documentNotesControl1.Location = new System.Drawing.Point(0, 25);
			this.documentNotesControl1.Name = "documentNotesControl1";
			this.documentNotesControl1.Size = new System.Drawing.Size(394, 0);
			this.documentNotesControl1.TabIndex = 0;
			// 
			// xPanderPanel2
			// 
			this.xPanderPanel2.BackColor = System.Drawing.Color.Transparent;
			this.xPanderPanel2.BorderColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.xPanderPanel2.CaptionFont = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
			this.xPanderPanel2.CaptionForeColor = System.Drawing.Color.White;
			this.xPanderPanel2.CloseIconForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.xPanderPanel2.ColorCaptionGradientBegin = System.Drawing.Color.Purple;
			this.xPanderPanel2.ColorCaptionGradientEnd = System.Drawing.Color.DarkMagenta;
			this.xPanderPanel2.ColorCaptionGradientMiddle = System.Drawing.Color.FromArgb(242, 242, 242);
			this.xPanderPanel2.ColorFlatCaptionGradientBegin = System.Drawing.Color.FromArgb(248, 248, 248);
			this.xPanderPanel2.ColorFlatCaptionGradientEnd = System.Drawing.Color.FromArgb(252, 252, 252);
			this.xPanderPanel2.ColorScheme = ColorScheme.Custom;
			this.xPanderPanel2.Controls.Add(this.documentHistoryControl1);
			this.xPanderPanel2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.xPanderPanel2.Image = null;
			this.xPanderPanel2.InnerBorderColor = System.Drawing.Color.White;
			this.xPanderPanel2.Name = "xPanderPanel2";
			this.xPanderPanel2.PanelStyle = PanelStyle.Office2007;
			this.xPanderPanel2.Size = new System.Drawing.Size(394, 25);
			this.xPanderPanel2.TabIndex = 1;
			this.xPanderPanel2.Text = "xPanderPanel2";
			// 
			// documentHistoryControl1
			// 
			this.documentHistoryControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.documentHistoryControl1.Location = new System.Drawing.Point(0, 25);
			this.documentHistoryControl1.Name = "documentHistoryControl1";
			this.documentHistoryControl1.Size = new System.Drawing.Size(394, 0);
			this.documentHistoryControl1.TabIndex = 0;
			// 
			// xPanderPanel3
			// 
			this.xPanderPanel3.BackColor = System.Drawing.Color.Transparent;
			this.xPanderPanel3.BorderColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.xPanderPanel3.CaptionFont = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
			this.xPanderPanel3.CaptionForeColor = System.Drawing.Color.White;
			this.xPanderPanel3.CloseIconForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.xPanderPanel3.ColorCaptionGradientBegin = System.Drawing.Color.Purple;
			this.xPanderPanel3.ColorCaptionGradientEnd = System.Drawing.Color.DarkMagenta;
			this.xPanderPanel3.ColorCaptionGradientMiddle = System.Drawing.Color.FromArgb(242, 242, 242);
			this.xPanderPanel3.ColorFlatCaptionGradientBegin = System.Drawing.Color.FromArgb(248, 248, 248);
			this.xPanderPanel3.ColorFlatCaptionGradientEnd = System.Drawing.Color.FromArgb(252, 252, 252);
			this.xPanderPanel3.ColorScheme = ColorScheme.Custom;
			this.xPanderPanel3.Controls.Add(this.documentInfoControl1);
			this.xPanderPanel3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.xPanderPanel3.Image = null;
			this.xPanderPanel3.InnerBorderColor = System.Drawing.Color.White;
			this.xPanderPanel3.Name = "xPanderPanel3";
			this.xPanderPanel3.PanelStyle = PanelStyle.Office2007;
			this.xPanderPanel3.Size = new System.Drawing.Size(394, 25);
			this.xPanderPanel3.TabIndex = 2;
			this.xPanderPanel3.Text = "xPanderPanel3";
			this.xPanderPanel3.Visible = false;
			// 
			// documentInfoControl1
			// 
			this.documentInfoControl1.BackColor = System.Drawing.Color.Transparent;
			this.documentInfoControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.documentInfoControl1.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.documentInfoControl1.Location = new System.Drawing.Point(0, 25);
			this.documentInfoControl1.MinimumSize = new System.Drawing.Size(165, 147);
			this.documentInfoControl1.Name = "documentInfoControl1";
			this.documentInfoControl1.Size = new System.Drawing.Size(394, 147);
			this.documentInfoControl1.TabIndex = 0;
			// 
			// xPanderPanel4
			// 
			this.xPanderPanel4.BackColor = System.Drawing.Color.Transparent;
			this.xPanderPanel4.BorderColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.xPanderPanel4.CaptionFont = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
			this.xPanderPanel4.CaptionForeColor = System.Drawing.Color.White;
			this.xPanderPanel4.CloseIconForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.xPanderPanel4.ColorCaptionGradientBegin = System.Drawing.Color.Purple;
			this.xPanderPanel4.ColorCaptionGradientEnd = System.Drawing.Color.DarkMagenta;
			this.xPanderPanel4.ColorCaptionGradientMiddle = System.Drawing.Color.FromArgb(242, 242, 242);
			this.xPanderPanel4.ColorFlatCaptionGradientBegin = System.Drawing.Color.FromArgb(248, 248, 248);
			this.xPanderPanel4.ColorFlatCaptionGradientEnd = System.Drawing.Color.FromArgb(252, 252, 252);
			this.xPanderPanel4.ColorScheme = ColorScheme.Custom;
			this.xPanderPanel4.Controls.Add(this.fileInfoControl1);
			this.xPanderPanel4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.xPanderPanel4.Image = null;
			this.xPanderPanel4.InnerBorderColor = System.Drawing.Color.White;
			this.xPanderPanel4.Name = "xPanderPanel4";
			this.xPanderPanel4.PanelStyle = PanelStyle.Office2007;
			this.xPanderPanel4.Size = new System.Drawing.Size(394, 25);
			this.xPanderPanel4.TabIndex = 3;
			this.xPanderPanel4.Text = "xPanderPanel4";
			// 
			// fileInfoControl1
			// 
			this.fileInfoControl1.BackColor = System.Drawing.Color.Transparent;
			this.fileInfoControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fileInfoControl1.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.fileInfoControl1.Location = new System.Drawing.Point(0, 25);
			this.fileInfoControl1.MinimumSize = new System.Drawing.Size(165, 147);
			this.fileInfoControl1.Name = "fileInfoControl1";
			this.fileInfoControl1.Size = new System.Drawing.Size(394, 147);
			this.fileInfoControl1.TabIndex = 0;
			// 
			// DocViewerDocProperties
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.xPanderPanelList1);
			this.Name = "DocViewerDocProperties";
			this.Size = new System.Drawing.Size(400, 581);
			this.xPanderPanelList1.ResumeLayout(false);
			this.xPanderPanel5.ResumeLayout(false);
			this.xPanderPanel1.ResumeLayout(false);
			this.xPanderPanel2.ResumeLayout(false);
			this.xPanderPanel3.ResumeLayout(false);
			this.xPanderPanel4.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private XPanderPanelList xPanderPanelList1;
		private XPanderPanel xPanderPanel1;
		private DocumentNotesControl documentNotesControl1;
		private XPanderPanel xPanderPanel2;
		private DocumentHistoryControl documentHistoryControl1;
		private XPanderPanel xPanderPanel3;
		private DocumentInfoControl documentInfoControl1;
		private XPanderPanel xPanderPanel4;
		private FileInfoControl fileInfoControl1;
		private XPanderPanel xPanderPanel5;
		private CustomDataEXControl customDataEXControl1;
	}
}
