/*
 * Docking window that holds a single QueryControl filling its client area. It docks on the left by
 * default and offers no close button. HideOnClose hides it rather than disposing it, so it can be
 * shown again.
 */
using System.Windows.Forms;
using Platform.WinFormsUIControls.DockControls;
using Thorium.Controls;

namespace Thorium.DockContents
{
    public class DockWindowQuery : Platform.WinFormsUIControls.DockControls.DockContent
    {
        private Thorium.Controls.QueryControl queryControl1;
        protected override void Dispose(bool disposing)
        {
              if (disposing && (components != null))
              {
                    components.Dispose();
              }
              base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.queryControl1 = new Thorium.Controls.QueryControl();
            this.SuspendLayout();
            // 
            // queryControl1
            // 
            this.queryControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.queryControl1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.queryControl1.Location = new System.Drawing.Point(0, 0);
            this.queryControl1.Name = "queryControl1";
            this.queryControl1.Size = new System.Drawing.Size(315, 280);
            this.queryControl1.TabIndex = 0;
            // 
            // DockWindowQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(315, 280);
            this.CloseButton = false;
            this.ControlBox = false;
            this.Controls.Add(this.queryControl1);
            this.HideOnClose = true;
            this.Name = "DockWindowQuery";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockLeft;
            this.TabText = @"DockWindowQuery";
            this.Text = @"Search";
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components = null;

        public DockWindowQuery()
        {
            InitializeComponent();
        }
    }
}
