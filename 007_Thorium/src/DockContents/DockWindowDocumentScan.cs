/*
 * Hosts one scan button control that fills the whole window. The window starts docked on the left
 * and has no close button or control box. HideOnClose is set, so closing it only hides it and the
 * same instance can be shown again.
 */
using System.Windows.Forms;
using Platform.WinFormsUIControls.DockControls;
using Thorium.Controls;

namespace Thorium.DockContents
{
    /// <summary>
    /// The dockable window above the search pane that holds the scan button (SCAN module).
    /// </summary>
    public class DockWindowDocumentScan : Platform.WinFormsUIControls.DockControls.DockContent
    {
        private Thorium.Controls.ScanDocumentButtonControl scanDocumentButtonControl1;
        private System.ComponentModel.IContainer components = null;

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
            this.scanDocumentButtonControl1 = new Thorium.Controls.ScanDocumentButtonControl();
            this.SuspendLayout();
            // 
            // scanDocumentButtonControl1
            // 
            this.scanDocumentButtonControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scanDocumentButtonControl1.Location = new System.Drawing.Point(0, 0);
            this.scanDocumentButtonControl1.Name = "scanDocumentButtonControl1";
            this.scanDocumentButtonControl1.Size = new System.Drawing.Size(315, 60);
            this.scanDocumentButtonControl1.TabIndex = 0;
            // 
            // DockWindowDocumentScan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(315, 60);
            this.CloseButton = false;
            this.ControlBox = false;
            this.Controls.Add(this.scanDocumentButtonControl1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.HideOnClose = true;
            this.Name = "DockWindowDocumentScan";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockLeft;
            this.TabText = "Scan";
            this.Text = "Scan";
            this.ResumeLayout(false);
        }

        public DockWindowDocumentScan()
        {
            InitializeComponent();
        }
    }
}
