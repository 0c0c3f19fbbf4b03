/*
 * Hosts the case list control, which fills the whole window. The window opens in the document area
 * rather than in a side dock. It has no close button, and HideOnClose is set, so closing it only
 * hides it and the same instance can be shown again.
 */
using System.Windows.Forms;
using Platform.WinFormsUIControls.DockControls;
using Thorium.Controls;

namespace Thorium.DockContents
{
    /// <summary>
    /// The dockable window of the case inbox.
    /// </summary>
    public class DockWindowWFItemsList : Platform.WinFormsUIControls.DockControls.DockContent
    {
        private Thorium.Controls.WFItemsListControl wfItemsListControl1;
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
            this.wfItemsListControl1 = new Thorium.Controls.WFItemsListControl();
            this.SuspendLayout();
            // 
            // wfItemsListControl1
            // 
            this.wfItemsListControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wfItemsListControl1.Location = new System.Drawing.Point(0, 0);
            this.wfItemsListControl1.Name = "wfItemsListControl1";
            this.wfItemsListControl1.Size = new System.Drawing.Size(725, 505);
            this.wfItemsListControl1.TabIndex = 0;
            // 
            // DockWindowWFItemsList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(725, 505);
            this.CloseButton = false;
            this.ControlBox = false;
            this.Controls.Add(this.wfItemsListControl1);
            this.HideOnClose = true;
            this.Name = "DockWindowWFItemsList";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.Document;
            this.TabText = "Cases";
            this.Text = "Cases";
            this.ResumeLayout(false);
        }

        public DockWindowWFItemsList()
        {
            InitializeComponent();
        }
    }
}
