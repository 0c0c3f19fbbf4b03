namespace Thorium.Panels {
    public partial class QueryResultsPanel {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.xPanderPanelList2 = new Platform.WinFormsUIControls.Controls.XPanderPanelList();
            this.xPnlDocResults = new Platform.WinFormsUIControls.Controls.XPanderPanel();
            this.resultList1 = new Thorium.Controls.DocumentResultListControl();
            this.xPnlWFItemResults = new Platform.WinFormsUIControls.Controls.XPanderPanel();
            this.wfItemResultListControl1 = new Thorium.Controls.WFItemResultListControl();
            this.xPanderPanelList2.SuspendLayout();
            this.xPnlDocResults.SuspendLayout();
            this.xPnlWFItemResults.SuspendLayout();
            this.SuspendLayout();
            // 
            // xPanderPanelList2
            // 
            this.xPanderPanelList2.CaptionStyle = Platform.WinFormsUIControls.Controls.CaptionStyle.Text;
            this.xPanderPanelList2.ColorScheme = Platform.WinFormsUIControls.Controls.ColorScheme.Office2007;
            this.xPanderPanelList2.Controls.Add(this.xPnlDocResults);
            this.xPanderPanelList2.Controls.Add(this.xPnlWFItemResults);
            this.xPanderPanelList2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xPanderPanelList2.GradientBackground = System.Drawing.Color.Empty;
            this.xPanderPanelList2.Location = new System.Drawing.Point(0, 0);
            this.xPanderPanelList2.Name = "xPanderPanelList2";
            this.xPanderPanelList2.Padding = new System.Windows.Forms.Padding(3);
            this.xPanderPanelList2.PanelStyle = Platform.WinFormsUIControls.Controls.PanelStyle.Office2007;
            this.xPanderPanelList2.Size = new System.Drawing.Size(295, 392);
            this.xPanderPanelList2.TabIndex = 28;
            this.xPanderPanelList2.Text = "xPanderPanelList2";
            // 
            // xPnlDocResults
            // 
            this.xPnlDocResults.BackColor = System.Drawing.Color.Transparent;
            this.xPnlDocResults.BorderColor = System.Drawing.Color.Transparent;
            this.xPnlDocResults.CaptionFont = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.xPnlDocResults.CaptionForeColor = System.Drawing.Color.White;
            this.xPnlDocResults.CloseIconForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.xPnlDocResults.ColorCaptionGradientBegin = System.Drawing.Color.Purple;
            this.xPnlDocResults.ColorCaptionGradientEnd = System.Drawing.Color.DarkMagenta;
            this.xPnlDocResults.ColorCaptionGradientMiddle = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xPnlDocResults.ColorFlatCaptionGradientBegin = System.Drawing.Color.FromArgb(248, 248, 248);
            this.xPnlDocResults.ColorFlatCaptionGradientEnd = System.Drawing.Color.FromArgb(252, 252, 252);
            this.xPnlDocResults.ColorScheme = Platform.WinFormsUIControls.Controls.ColorScheme.Office2007;
            this.xPnlDocResults.Controls.Add(this.resultList1);
            this.xPnlDocResults.Expand = true;
            this.xPnlDocResults.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.xPnlDocResults.ForeColor = System.Drawing.SystemColors.ControlText;
            this.xPnlDocResults.Image = null;
            this.xPnlDocResults.InnerBorderColor = System.Drawing.Color.White;
            this.xPnlDocResults.Name = "xPnlDocResults";
            this.xPnlDocResults.PanelStyle = Platform.WinFormsUIControls.Controls.PanelStyle.Office2007;
            this.xPnlDocResults.Size = new System.Drawing.Size(289, 361);
            this.xPnlDocResults.TabIndex = 0;
            this.xPnlDocResults.Text = "xPnlDocResults";
            // 
            // resultList1
            // 
            this.resultList1.BackColor = System.Drawing.Color.Transparent;
            this.resultList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultList1.Location = new System.Drawing.Point(0, 25);
            this.resultList1.Margin = new System.Windows.Forms.Padding(0);
            this.resultList1.MinimumSize = new System.Drawing.Size(200, 200);
            this.resultList1.Name = "resultList1";
            this.resultList1.Size = new System.Drawing.Size(289, 336);
            this.resultList1.TabIndex = 9;
            // 
            // xPnlWFItemResults
            // 
            this.xPnlWFItemResults.BackColor = System.Drawing.Color.Transparent;
            this.xPnlWFItemResults.BorderColor = System.Drawing.Color.Transparent;
            this.xPnlWFItemResults.CaptionFont = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.xPnlWFItemResults.CaptionForeColor = System.Drawing.Color.White;
            this.xPnlWFItemResults.CloseIconForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.xPnlWFItemResults.ColorCaptionGradientBegin = System.Drawing.Color.Blue;
            this.xPnlWFItemResults.ColorCaptionGradientEnd = System.Drawing.Color.DarkBlue;
            this.xPnlWFItemResults.ColorCaptionGradientMiddle = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xPnlWFItemResults.ColorFlatCaptionGradientBegin = System.Drawing.Color.FromArgb(248, 248, 248);
            this.xPnlWFItemResults.ColorFlatCaptionGradientEnd = System.Drawing.Color.FromArgb(252, 252, 252);
            this.xPnlWFItemResults.ColorScheme = Platform.WinFormsUIControls.Controls.ColorScheme.Office2007;
            this.xPnlWFItemResults.Controls.Add(this.wfItemResultListControl1);
            this.xPnlWFItemResults.ForeColor = System.Drawing.SystemColors.ControlText;
            this.xPnlWFItemResults.Image = null;
            this.xPnlWFItemResults.InnerBorderColor = System.Drawing.Color.White;
            this.xPnlWFItemResults.Name = "xPnlWFItemResults";
            this.xPnlWFItemResults.PanelStyle = Platform.WinFormsUIControls.Controls.PanelStyle.Office2007;
            this.xPnlWFItemResults.Size = new System.Drawing.Size(289, 25);
            this.xPnlWFItemResults.TabIndex = 1;
            this.xPnlWFItemResults.Text = "xPnlWFItemResults";
            // 
            // wfItemResultListControl1
            // 
            this.wfItemResultListControl1.BackColor = System.Drawing.Color.Transparent;
            this.wfItemResultListControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wfItemResultListControl1.Location = new System.Drawing.Point(0, 25);
            this.wfItemResultListControl1.Margin = new System.Windows.Forms.Padding(0);
            this.wfItemResultListControl1.MinimumSize = new System.Drawing.Size(200, 200);
            this.wfItemResultListControl1.Name = "wfItemResultListControl1";
            this.wfItemResultListControl1.Size = new System.Drawing.Size(289, 200);
            this.wfItemResultListControl1.TabIndex = 21;
            // 
            // QueryResultsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xPanderPanelList2);
            this.Name = "QueryResultsPanel";
            this.Size = new System.Drawing.Size(295, 392);
            this.xPanderPanelList2.ResumeLayout(false);
            this.xPnlDocResults.ResumeLayout(false);
            this.xPnlWFItemResults.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Platform.WinFormsUIControls.Controls.XPanderPanelList xPanderPanelList2;
        private Platform.WinFormsUIControls.Controls.XPanderPanel xPnlDocResults;
        private Thorium.Controls.DocumentResultListControl resultList1;
        private Platform.WinFormsUIControls.Controls.XPanderPanel xPnlWFItemResults;
        private Thorium.Controls.WFItemResultListControl wfItemResultListControl1;
    }
}
