namespace Thorium.Controls
{
    public partial class TotalWFItemsCountControl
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
            this.components = new System.ComponentModel.Container();
            this.lblTotalWFITemsHeader = new Platform.WinFormsUIControls.Controls.LabelCore(this.components);
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblTotalWFItemsCount = new Platform.WinFormsUIControls.Controls.LabelCore(this.components);
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTotalWFITemsHeader
            // 
            this.lblTotalWFITemsHeader.AutoSize = true;
            this.lblTotalWFITemsHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblTotalWFITemsHeader.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblTotalWFITemsHeader.ForeColor = System.Drawing.Color.DimGray;
            this.lblTotalWFITemsHeader.Location = new System.Drawing.Point(3, 0);
            this.lblTotalWFITemsHeader.Name = "lblTotalWFITemsHeader";
            this.lblTotalWFITemsHeader.Size = new System.Drawing.Size(124, 13);
            this.lblTotalWFITemsHeader.TabIndex = 0;
            this.lblTotalWFITemsHeader.Text = "Totalt Antal Ärenden";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel1.Controls.Add(this.lblTotalWFITemsHeader);
            this.flowLayoutPanel1.Controls.Add(this.lblTotalWFItemsCount);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(180, 16);
            this.flowLayoutPanel1.TabIndex = 1;
            // 
            // lblTotalWFItemsCount
            // 
            this.lblTotalWFItemsCount.AutoSize = true;
            this.lblTotalWFItemsCount.BackColor = System.Drawing.Color.Transparent;
            this.lblTotalWFItemsCount.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblTotalWFItemsCount.Location = new System.Drawing.Point(133, 0);
            this.lblTotalWFItemsCount.Name = "lblTotalWFItemsCount";
            this.lblTotalWFItemsCount.Size = new System.Drawing.Size(42, 13);
            this.lblTotalWFItemsCount.TabIndex = 1;
            this.lblTotalWFItemsCount.Text = "12345";
            // 
            // TotalWFItemsCountControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.flowLayoutPanel1);
            this.MinimumSize = new System.Drawing.Size(180, 16);
            this.Name = "TotalWFItemsCountControl";
            this.Size = new System.Drawing.Size(180, 16);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Platform.WinFormsUIControls.Controls.LabelCore lblTotalWFITemsHeader;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private Platform.WinFormsUIControls.Controls.LabelCore lblTotalWFItemsCount;


    }
}
