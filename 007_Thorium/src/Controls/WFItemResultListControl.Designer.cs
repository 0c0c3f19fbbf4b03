namespace Thorium.Controls {
  partial class WFItemResultListControl {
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WFItemResultListControl));
            this.colItemID = new Platform.WinFormsUIControls.Controls.ListControls.OLVColumn();
            this.lstResultListbox = new Platform.WinFormsUIControls.Controls.ListControls.ObjectListView();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.toolStripTopStrip = new Platform.WinFormsUIControls.Controls.ToolStrip.VistaToolStrip();
            this.lblResultsHeader = new System.Windows.Forms.ToolStripLabel();
            this.btnAdd = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.btnClearResults = new System.Windows.Forms.ToolStripButton();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctmnuOpenWFItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmnuWFItemOwner = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.lstResultListbox)).BeginInit();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.toolStripTopStrip.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // colItemID
            // 
            this.colItemID.AspectName = null;
            this.colItemID.ColorGetter = null;
            this.colItemID.FillsFreeSpace = true;
            this.colItemID.Text = "";
            this.colItemID.Width = 90;
            // 
            // lstResultListbox
            // 
            this.lstResultListbox.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lstResultListbox.AllColumns.Add(this.colItemID);
            this.lstResultListbox.AlternateRowBackColor = System.Drawing.Color.Empty;
            this.lstResultListbox.BorderSelect = true;
            this.lstResultListbox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstResultListbox.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colItemID});
            this.lstResultListbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstResultListbox.Font = new System.Drawing.Font("Verdana", 10F);
            this.lstResultListbox.FullRowSelect = true;
            this.lstResultListbox.HideSelection = false;
            this.lstResultListbox.Location = new System.Drawing.Point(0, 0);
            this.lstResultListbox.MultiSelect = false;
            this.lstResultListbox.Name = "lstResultListbox";
            this.lstResultListbox.ShowGroups = false;
            this.lstResultListbox.ShowItemToolTips = true;
            this.lstResultListbox.Size = new System.Drawing.Size(254, 303);
            this.lstResultListbox.Sorting = System.Windows.Forms.SortOrder.Descending;
            this.lstResultListbox.TabIndex = 5;
            this.lstResultListbox.TileColumns = new int[] {
        1};
            this.lstResultListbox.View = System.Windows.Forms.View.Details;
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.AutoScroll = true;
            this.toolStripContainer1.ContentPanel.Controls.Add(this.lstResultListbox);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(254, 303);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(254, 334);
            this.toolStripContainer1.TabIndex = 6;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStripTopStrip);
            // 
            // toolStripTopStrip
            // 
            this.toolStripTopStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripTopStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripTopStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStripTopStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblResultsHeader,
            this.btnAdd,
            this.btnDelete,
            this.btnClearResults});
            this.toolStripTopStrip.Location = new System.Drawing.Point(3, 0);
            this.toolStripTopStrip.Name = "toolStripTopStrip";
            this.toolStripTopStrip.Size = new System.Drawing.Size(205, 31);
            this.toolStripTopStrip.Stretch = true;
            this.toolStripTopStrip.TabIndex = 0;
            // 
            // lblResultsHeader
            // 
            this.lblResultsHeader.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResultsHeader.Name = "lblResultsHeader";
            this.lblResultsHeader.Size = new System.Drawing.Size(109, 28);
            this.lblResultsHeader.Text = "Query Results";
            // 
            // btnAdd
            // 
            this.btnAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(37, 28);
            this.btnAdd.Text = "Add";
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(28, 28);
            this.btnDelete.Text = "Delete";
            // 
            // btnClearResults
            // 
            this.btnClearResults.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnClearResults.Image = ((System.Drawing.Image)(resources.GetObject("btnClearResults.Image")));
            this.btnClearResults.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClearResults.Name = "btnClearResults";
            this.btnClearResults.Size = new System.Drawing.Size(28, 28);
            this.btnClearResults.Text = "Clear Results";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.BackColor = System.Drawing.Color.RoyalBlue;
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctmnuOpenWFItem,
            this.ctmnuWFItemOwner});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.contextMenuStrip1.ShowImageMargin = false;
            this.contextMenuStrip1.Size = new System.Drawing.Size(145, 70);
            // 
            // ctmnuOpenWFItem
            // 
            this.ctmnuOpenWFItem.BackColor = System.Drawing.Color.RoyalBlue;
            this.ctmnuOpenWFItem.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctmnuOpenWFItem.ForeColor = System.Drawing.Color.White;
            this.ctmnuOpenWFItem.Name = "ctmnuOpenWFItem";
            this.ctmnuOpenWFItem.Size = new System.Drawing.Size(144, 22);
            this.ctmnuOpenWFItem.Text = "Öppna  ärende";
            // 
            // ctmnuWFItemOwner
            // 
            this.ctmnuWFItemOwner.Font = new System.Drawing.Font("Verdana", 9F);
            this.ctmnuWFItemOwner.ForeColor = System.Drawing.Color.White;
            this.ctmnuWFItemOwner.Name = "ctmnuWFItemOwner";
            this.ctmnuWFItemOwner.Size = new System.Drawing.Size(144, 22);
            this.ctmnuWFItemOwner.Text = "Handläggare...";
            // 
            // WFItemResultListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.toolStripContainer1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(200, 200);
            this.Name = "WFItemResultListControl";
            this.Size = new System.Drawing.Size(254, 334);
            ((System.ComponentModel.ISupportInitialize)(this.lstResultListbox)).EndInit();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.toolStripTopStrip.ResumeLayout(false);
            this.toolStripTopStrip.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

    }

    #endregion

    private Platform.WinFormsUIControls.Controls.ListControls.OLVColumn colItemID;
    private Platform.WinFormsUIControls.Controls.ListControls.ObjectListView lstResultListbox;
    private System.Windows.Forms.ToolStripContainer toolStripContainer1;
    private Platform.WinFormsUIControls.Controls.ToolStrip.VistaToolStrip toolStripTopStrip;
    private System.Windows.Forms.ToolStripLabel lblResultsHeader;
    private System.Windows.Forms.ToolStripDropDownButton btnAdd;
    private System.Windows.Forms.ToolStripButton btnDelete;
    private System.Windows.Forms.ToolStripButton btnClearResults;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
    private System.Windows.Forms.ToolStripMenuItem ctmnuOpenWFItem;
    private System.Windows.Forms.ToolStripMenuItem ctmnuWFItemOwner;
  }
}
