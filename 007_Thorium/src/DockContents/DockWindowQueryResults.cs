/*
 * Shows the search results in a window docked on the left that hides instead of closing: a
 * 20-pixel count strip runs along the top and the results panel fills the rest.
 */
using System.Windows.Forms;
using Platform.WinFormsUIControls.DockControls;
using Thorium.Controls;
using Thorium.Panels;

namespace Thorium.DockContents
{
    /// <summary>
    /// The dockable window of the search results: the result counts above the document and case lists.
    /// </summary>
    public class DockWindowQueryResults : Platform.WinFormsUIControls.DockControls.DockContent
    {
        private Thorium.Controls.QueryResultsOverviewViewControl queryResultsOverviewViewControl1;
        private Thorium.Panels.QueryResultsPanel queryResultsPanel1;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel is added before the strip because docking is laid out from the last-added
        /// control first. The strip therefore claims the top, and the fill panel takes what
        /// remains.
        /// </summary>
        private void InitializeComponent()
        {
            this.queryResultsOverviewViewControl1 = new Thorium.Controls.QueryResultsOverviewViewControl();
            this.queryResultsPanel1 = new Thorium.Panels.QueryResultsPanel();
            this.SuspendLayout();
            // 
            // queryResultsOverviewViewControl1
            // 
            this.queryResultsOverviewViewControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.queryResultsOverviewViewControl1.Location = new System.Drawing.Point(0, 0);
            this.queryResultsOverviewViewControl1.Name = "queryResultsOverviewViewControl1";
            this.queryResultsOverviewViewControl1.Size = new System.Drawing.Size(315, 20);
            this.queryResultsOverviewViewControl1.TabIndex = 0;
            // 
            // queryResultsPanel1
            // 
            this.queryResultsPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.queryResultsPanel1.Location = new System.Drawing.Point(0, 20);
            this.queryResultsPanel1.Name = "queryResultsPanel1";
            this.queryResultsPanel1.Size = new System.Drawing.Size(315, 392);
            this.queryResultsPanel1.TabIndex = 1;
            // 
            // DockWindowQueryResults
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(315, 412);
            this.CloseButton = false;
            this.ControlBox = false;
            this.Controls.Add(this.queryResultsPanel1);
            this.Controls.Add(this.queryResultsOverviewViewControl1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.HideOnClose = true;
            this.Name = "DockWindowQueryResults";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockLeft;
            this.TabText = "Search Results";
            this.Text = "Search Results";
            this.ResumeLayout(false);
        }

        public DockWindowQueryResults()
        {
            InitializeComponent();
        }
    }
}
