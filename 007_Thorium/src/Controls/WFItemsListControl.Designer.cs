namespace Thorium.Controls
{
    partial class WFItemsListControl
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
            Platform.WinFormsUIControls.Controls.DropDownCheckBox.CheckBoxProperties checkBoxProperties1 = new Platform.WinFormsUIControls.Controls.DropDownCheckBox.CheckBoxProperties();
            Platform.WinFormsUIControls.Controls.DropDownCheckBox.CheckBoxProperties checkBoxProperties2 = new Platform.WinFormsUIControls.Controls.DropDownCheckBox.CheckBoxProperties();
            this.datDateFrom = new System.Windows.Forms.DateTimePicker();
            this.panel1 = new Platform.WinFormsUIControls.Controls.XPGradientPanel();
            this.drpchkWFItemDatesCheckboxes = new Platform.WinFormsUIControls.Controls.DropDownCheckBox.DropDownCheckBox();
            this.drpchkWFItemStatusCheckboxes = new Platform.WinFormsUIControls.Controls.DropDownCheckBox.DropDownCheckBox();
            this.lblWFItemStatus = new Platform.WinFormsUIControls.Controls.LabelCore(this.components);
            this.cbxColumnSorting = new Platform.WinFormsUIControls.Controls.ComboBoxCore(this.components);
            this.btnSortOrder = new System.Windows.Forms.Button();
            this.cbxListStyle = new Platform.WinFormsUIControls.Controls.ComboBoxCore(this.components);
            this.cbxItemTypes = new Platform.WinFormsUIControls.Controls.ComboBoxCore(this.components);
            this.cbxGroups = new Platform.WinFormsUIControls.Controls.ComboBoxCore(this.components);
            this.lblWFItemDateRange = new Platform.WinFormsUIControls.Controls.LabelCore(this.components);
            this.lblWFItemType = new Platform.WinFormsUIControls.Controls.LabelCore(this.components);
            this.lblWFItemGroup = new Platform.WinFormsUIControls.Controls.LabelCore(this.components);
            this.lblWFItemsCount = new Platform.WinFormsUIControls.Controls.LabelCore(this.components);
            this.btnRefresh = new Platform.WinFormsUIControls.Controls.GlassButton();
            this.lblDateHyphen = new System.Windows.Forms.Label();
            this.datDateTo = new System.Windows.Forms.DateTimePicker();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctmnuOpenWFItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmnuWFItemOwner = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmnuDueDate = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmnuItemGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmnuItemType = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmnuCreateWFItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lstWFItems = new Platform.WinFormsUIControls.Controls.ListControls.ObjectListView();
            this.colItemID = new Platform.WinFormsUIControls.Controls.ListControls.OLVColumn();
            this.colItemDate = new Platform.WinFormsUIControls.Controls.ListControls.OLVColumn();
            this.colItemType = new Platform.WinFormsUIControls.Controls.ListControls.OLVColumn();
            this.colItemOwner = new Platform.WinFormsUIControls.Controls.ListControls.OLVColumn();
            this.colItemGroup = new Platform.WinFormsUIControls.Controls.ListControls.OLVColumn();
            this.colNotification = new Platform.WinFormsUIControls.Controls.ListControls.OLVColumn();
            this.colHasPossibleMatches = new Platform.WinFormsUIControls.Controls.ListControls.OLVColumn();
            this.panel1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstWFItems)).BeginInit();
            this.SuspendLayout();
            // 
            // datDateFrom
            // 
            this.datDateFrom.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.datDateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datDateFrom.Location = new System.Drawing.Point(260, 26);
            this.datDateFrom.Name = "datDateFrom";
            this.datDateFrom.Size = new System.Drawing.Size(95, 21);
            this.datDateFrom.TabIndex = 4;
            this.toolTip1.SetToolTip(this.datDateFrom, "Ärendedatum från");
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.drpchkWFItemDatesCheckboxes);
            this.panel1.Controls.Add(this.drpchkWFItemStatusCheckboxes);
            this.panel1.Controls.Add(this.lblWFItemStatus);
            this.panel1.Controls.Add(this.cbxColumnSorting);
            this.panel1.Controls.Add(this.btnSortOrder);
            this.panel1.Controls.Add(this.cbxListStyle);
            this.panel1.Controls.Add(this.cbxItemTypes);
            this.panel1.Controls.Add(this.cbxGroups);
            this.panel1.Controls.Add(this.lblWFItemDateRange);
            this.panel1.Controls.Add(this.lblWFItemType);
            this.panel1.Controls.Add(this.lblWFItemGroup);
            this.panel1.Controls.Add(this.lblWFItemsCount);
            this.panel1.Controls.Add(this.btnRefresh);
            this.panel1.Controls.Add(this.lblDateHyphen);
            this.panel1.Controls.Add(this.datDateTo);
            this.panel1.Controls.Add(this.datDateFrom);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.EndColor = System.Drawing.SystemColors.Highlight;
            this.panel1.Gradient = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.MaximumSize = new System.Drawing.Size(0, 50);
            this.panel1.MinimumSize = new System.Drawing.Size(540, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(725, 50);
            this.panel1.StartColor = System.Drawing.Color.Black;
            this.panel1.TabIndex = 7;
            // 
            // drpchkWFItemDatesCheckboxes
            // 
            this.drpchkWFItemDatesCheckboxes.AllowMultipleChecks = false;
            checkBoxProperties1.AutoSize = true;
            checkBoxProperties1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.drpchkWFItemDatesCheckboxes.CheckBoxProperties = checkBoxProperties1;
            this.drpchkWFItemDatesCheckboxes.DisplayMemberSingleItem = "";
            this.drpchkWFItemDatesCheckboxes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpchkWFItemDatesCheckboxes.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drpchkWFItemDatesCheckboxes.FormattingEnabled = true;
            this.drpchkWFItemDatesCheckboxes.Location = new System.Drawing.Point(372, 3);
            this.drpchkWFItemDatesCheckboxes.Name = "drpchkWFItemDatesCheckboxes";
            this.drpchkWFItemDatesCheckboxes.Size = new System.Drawing.Size(137, 21);
            this.drpchkWFItemDatesCheckboxes.TabIndex = 3;
            // 
            // drpchkWFItemStatusCheckboxes
            // 
            checkBoxProperties2.AutoSize = true;
            checkBoxProperties2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.drpchkWFItemStatusCheckboxes.CheckBoxProperties = checkBoxProperties2;
            this.drpchkWFItemStatusCheckboxes.DisplayMemberSingleItem = "";
            this.drpchkWFItemStatusCheckboxes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpchkWFItemStatusCheckboxes.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drpchkWFItemStatusCheckboxes.FormattingEnabled = true;
            this.drpchkWFItemStatusCheckboxes.Location = new System.Drawing.Point(176, 26);
            this.drpchkWFItemStatusCheckboxes.Name = "drpchkWFItemStatusCheckboxes";
            this.drpchkWFItemStatusCheckboxes.Size = new System.Drawing.Size(78, 21);
            this.drpchkWFItemStatusCheckboxes.TabIndex = 2;
            // 
            // lblWFItemStatus
            // 
            this.lblWFItemStatus.AutoSize = true;
            this.lblWFItemStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblWFItemStatus.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.lblWFItemStatus.ForeColor = System.Drawing.Color.White;
            this.lblWFItemStatus.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblWFItemStatus.Location = new System.Drawing.Point(175, 10);
            this.lblWFItemStatus.Name = "lblWFItemStatus";
            this.lblWFItemStatus.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblWFItemStatus.Size = new System.Drawing.Size(43, 13);
            this.lblWFItemStatus.TabIndex = 19;
            this.lblWFItemStatus.Text = "Status";
            this.lblWFItemStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbxColumnSorting
            // 
            this.cbxColumnSorting.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cbxColumnSorting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxColumnSorting.FormattingEnabled = true;
            this.cbxColumnSorting.Location = new System.Drawing.Point(2085, 2);
            this.cbxColumnSorting.Name = "cbxColumnSorting";
            this.cbxColumnSorting.Size = new System.Drawing.Size(64, 21);
            this.cbxColumnSorting.TabIndex = 18;
            this.toolTip1.SetToolTip(this.cbxColumnSorting, "Sorterings kolumn");
            this.cbxColumnSorting.Visible = false;
            // 
            // btnSortOrder
            // 
            this.btnSortOrder.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnSortOrder.Image = global::Thorium.Properties.Resources.Up1;
            this.btnSortOrder.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSortOrder.Location = new System.Drawing.Point(2117, 1);
            this.btnSortOrder.Name = "btnSortOrder";
            this.btnSortOrder.Size = new System.Drawing.Size(32, 23);
            this.btnSortOrder.TabIndex = 17;
            this.toolTip1.SetToolTip(this.btnSortOrder, "Sorteringsordning");
            this.btnSortOrder.UseVisualStyleBackColor = true;
            this.btnSortOrder.Visible = false;
            // 
            // cbxListStyle
            // 
            this.cbxListStyle.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cbxListStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxListStyle.FormattingEnabled = true;
            this.cbxListStyle.Items.AddRange(new object[] {
            "Details",
            "List"});
            this.cbxListStyle.Location = new System.Drawing.Point(2102, 3);
            this.cbxListStyle.Name = "cbxListStyle";
            this.cbxListStyle.Size = new System.Drawing.Size(47, 21);
            this.cbxListStyle.TabIndex = 16;
            this.toolTip1.SetToolTip(this.cbxListStyle, "Visningsalternativ");
            this.cbxListStyle.Visible = false;
            // 
            // cbxItemTypes
            // 
            this.cbxItemTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxItemTypes.DropDownWidth = 200;
            this.cbxItemTypes.FormattingEnabled = true;
            this.cbxItemTypes.Location = new System.Drawing.Point(89, 26);
            this.cbxItemTypes.Name = "cbxItemTypes";
            this.cbxItemTypes.Size = new System.Drawing.Size(80, 21);
            this.cbxItemTypes.Sorted = true;
            this.cbxItemTypes.TabIndex = 1;
            this.toolTip1.SetToolTip(this.cbxItemTypes, "Ärendetyp");
            // 
            // cbxGroups
            // 
            this.cbxGroups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxGroups.DropDownWidth = 200;
            this.cbxGroups.FormattingEnabled = true;
            this.cbxGroups.Location = new System.Drawing.Point(3, 26);
            this.cbxGroups.Name = "cbxGroups";
            this.cbxGroups.Size = new System.Drawing.Size(80, 21);
            this.cbxGroups.Sorted = true;
            this.cbxGroups.TabIndex = 0;
            this.toolTip1.SetToolTip(this.cbxGroups, "Ärendegrupp");
            // 
            // lblWFItemDateRange
            // 
            this.lblWFItemDateRange.AutoSize = true;
            this.lblWFItemDateRange.BackColor = System.Drawing.Color.Transparent;
            this.lblWFItemDateRange.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.lblWFItemDateRange.ForeColor = System.Drawing.Color.White;
            this.lblWFItemDateRange.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblWFItemDateRange.Location = new System.Drawing.Point(260, 10);
            this.lblWFItemDateRange.Name = "lblWFItemDateRange";
            this.lblWFItemDateRange.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblWFItemDateRange.Size = new System.Drawing.Size(75, 13);
            this.lblWFItemDateRange.TabIndex = 11;
            this.lblWFItemDateRange.Text = "Ank. Datum";
            this.lblWFItemDateRange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblWFItemType
            // 
            this.lblWFItemType.AutoSize = true;
            this.lblWFItemType.BackColor = System.Drawing.Color.Transparent;
            this.lblWFItemType.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.lblWFItemType.ForeColor = System.Drawing.Color.White;
            this.lblWFItemType.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblWFItemType.Location = new System.Drawing.Point(89, 10);
            this.lblWFItemType.Name = "lblWFItemType";
            this.lblWFItemType.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblWFItemType.Size = new System.Drawing.Size(28, 13);
            this.lblWFItemType.TabIndex = 11;
            this.lblWFItemType.Text = "Typ";
            this.lblWFItemType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblWFItemGroup
            // 
            this.lblWFItemGroup.AutoSize = true;
            this.lblWFItemGroup.BackColor = System.Drawing.Color.Transparent;
            this.lblWFItemGroup.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.lblWFItemGroup.ForeColor = System.Drawing.Color.White;
            this.lblWFItemGroup.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblWFItemGroup.Location = new System.Drawing.Point(3, 10);
            this.lblWFItemGroup.Name = "lblWFItemGroup";
            this.lblWFItemGroup.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblWFItemGroup.Size = new System.Drawing.Size(42, 13);
            this.lblWFItemGroup.TabIndex = 11;
            this.lblWFItemGroup.Text = "Grupp";
            this.lblWFItemGroup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblWFItemsCount
            // 
            this.lblWFItemsCount.AutoSize = true;
            this.lblWFItemsCount.BackColor = System.Drawing.Color.Transparent;
            this.lblWFItemsCount.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.lblWFItemsCount.ForeColor = System.Drawing.Color.White;
            this.lblWFItemsCount.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblWFItemsCount.Location = new System.Drawing.Point(547, 4);
            this.lblWFItemsCount.Name = "lblWFItemsCount";
            this.lblWFItemsCount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblWFItemsCount.Size = new System.Drawing.Size(157, 13);
            this.lblWFItemsCount.TabIndex = 11;
            this.lblWFItemsCount.Text = "Showing {0} of {1} Items";
            this.lblWFItemsCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnRefresh.BackColor = System.Drawing.Color.Lime;
            this.btnRefresh.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.btnRefresh.ForeColor = System.Drawing.Color.Black;
            this.btnRefresh.GlowColor = System.Drawing.Color.DarkGreen;
            this.btnRefresh.Location = new System.Drawing.Point(549, 26);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(83, 21);
            this.btnRefresh.TabIndex = 6;
            this.btnRefresh.Text = "Uppdatera";
            this.toolTip1.SetToolTip(this.btnRefresh, "Uppdatera ärendelistan");
            // 
            // lblDateHyphen
            // 
            this.lblDateHyphen.BackColor = System.Drawing.Color.Transparent;
            this.lblDateHyphen.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDateHyphen.ForeColor = System.Drawing.Color.White;
            this.lblDateHyphen.Location = new System.Drawing.Point(356, 26);
            this.lblDateHyphen.Name = "lblDateHyphen";
            this.lblDateHyphen.Size = new System.Drawing.Size(10, 20);
            this.lblDateHyphen.TabIndex = 9;
            this.lblDateHyphen.Text = "-";
            this.lblDateHyphen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // datDateTo
            // 
            this.datDateTo.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.datDateTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datDateTo.Location = new System.Drawing.Point(373, 26);
            this.datDateTo.Name = "datDateTo";
            this.datDateTo.Size = new System.Drawing.Size(95, 21);
            this.datDateTo.TabIndex = 5;
            this.toolTip1.SetToolTip(this.datDateTo, "Ärendedatum till");
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.BackColor = System.Drawing.Color.RoyalBlue;
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctmnuOpenWFItem,
            this.ctmnuWFItemOwner,
            this.ctmnuDueDate,
            this.ctmnuItemGroup,
            this.ctmnuItemType,
            this.ctmnuCreateWFItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.contextMenuStrip1.ShowImageMargin = false;
            this.contextMenuStrip1.Size = new System.Drawing.Size(161, 136);
            // 
            // ctmnuOpenWFItem
            // 
            this.ctmnuOpenWFItem.BackColor = System.Drawing.Color.RoyalBlue;
            this.ctmnuOpenWFItem.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctmnuOpenWFItem.ForeColor = System.Drawing.Color.White;
            this.ctmnuOpenWFItem.Name = "ctmnuOpenWFItem";
            this.ctmnuOpenWFItem.Size = new System.Drawing.Size(160, 22);
            this.ctmnuOpenWFItem.Text = "Öppna  ärende";
            // 
            // ctmnuWFItemOwner
            // 
            this.ctmnuWFItemOwner.Font = new System.Drawing.Font("Verdana", 9F);
            this.ctmnuWFItemOwner.ForeColor = System.Drawing.Color.White;
            this.ctmnuWFItemOwner.Name = "ctmnuWFItemOwner";
            this.ctmnuWFItemOwner.Size = new System.Drawing.Size(160, 22);
            this.ctmnuWFItemOwner.Text = "Handläggare...";
            // 
            // ctmnuDueDate
            // 
            this.ctmnuDueDate.Font = new System.Drawing.Font("Verdana", 9F);
            this.ctmnuDueDate.ForeColor = System.Drawing.Color.White;
            this.ctmnuDueDate.Name = "ctmnuDueDate";
            this.ctmnuDueDate.Size = new System.Drawing.Size(160, 22);
            this.ctmnuDueDate.Text = "Due Date";
            // 
            // ctmnuItemGroup
            // 
            this.ctmnuItemGroup.Font = new System.Drawing.Font("Verdana", 9F);
            this.ctmnuItemGroup.ForeColor = System.Drawing.Color.White;
            this.ctmnuItemGroup.Name = "ctmnuItemGroup";
            this.ctmnuItemGroup.Size = new System.Drawing.Size(160, 22);
            this.ctmnuItemGroup.Text = "ItemGroup";
            // 
            // ctmnuItemType
            // 
            this.ctmnuItemType.Font = new System.Drawing.Font("Verdana", 9F);
            this.ctmnuItemType.ForeColor = System.Drawing.Color.White;
            this.ctmnuItemType.Name = "ctmnuItemType";
            this.ctmnuItemType.Size = new System.Drawing.Size(160, 22);
            this.ctmnuItemType.Text = "ItemType";
            // 
            // ctmnuCreateWFItem
            // 
            this.ctmnuCreateWFItem.Font = new System.Drawing.Font("Verdana", 9F);
            this.ctmnuCreateWFItem.ForeColor = System.Drawing.Color.White;
            this.ctmnuCreateWFItem.Name = "ctmnuCreateWFItem";
            this.ctmnuCreateWFItem.Size = new System.Drawing.Size(160, 22);
            this.ctmnuCreateWFItem.Text = "Create New Case";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            this.splitContainer1.Panel1MinSize = 52;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lstWFItems);
            this.splitContainer1.Size = new System.Drawing.Size(725, 505);
            this.splitContainer1.SplitterDistance = 52;
            this.splitContainer1.SplitterWidth = 2;
            this.splitContainer1.TabIndex = 20;
            // 
            // lstWFItems
            // 
            this.lstWFItems.AllColumns.Add(this.colItemID);
            this.lstWFItems.AllColumns.Add(this.colItemDate);
            this.lstWFItems.AllColumns.Add(this.colItemType);
            this.lstWFItems.AllColumns.Add(this.colItemOwner);
            this.lstWFItems.AllColumns.Add(this.colItemGroup);
            this.lstWFItems.AllColumns.Add(this.colNotification);
            this.lstWFItems.AllColumns.Add(this.colHasPossibleMatches);
            this.lstWFItems.AlternateRowBackColor = System.Drawing.Color.Empty;
            this.lstWFItems.AutoArrange = false;
            this.lstWFItems.BorderSelect = true;
            this.lstWFItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstWFItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colItemID,
            this.colItemDate,
            this.colItemType,
            this.colItemOwner,
            this.colItemGroup,
            this.colNotification,
            this.colHasPossibleMatches});
            this.lstWFItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstWFItems.FullRowSelect = true;
            this.lstWFItems.GroupWithItemCountSingularFormat = "";
            this.lstWFItems.HideSelection = false;
            this.lstWFItems.Location = new System.Drawing.Point(0, 0);
            this.lstWFItems.Name = "lstWFItems";
            this.lstWFItems.OwnerDraw = true;
            this.lstWFItems.SelectedItemBackColor = System.Drawing.Color.LightBlue;
            this.lstWFItems.SelectedItemForeColor = System.Drawing.Color.Black;
            this.lstWFItems.ShowImagesOnSubItems = true;
            this.lstWFItems.ShowItemCountOnGroups = true;
            this.lstWFItems.ShowItemToolTips = true;
            this.lstWFItems.Size = new System.Drawing.Size(725, 451);
            this.lstWFItems.SortGroupItemsByPrimaryColumn = false;
            this.lstWFItems.TabIndex = 0;
            this.lstWFItems.TileColumns = new int[0];
            this.lstWFItems.TileSize = new System.Drawing.Size(250, 80);
            this.lstWFItems.UpdateSpaceFillingColumnsWhenDraggingColumnDivider = true;
            this.lstWFItems.View = System.Windows.Forms.View.Details;
            // 
            // colItemID
            // 
            this.colItemID.AspectName = null;
            this.colItemID.ColorGetter = null;
            this.colItemID.Text = "ColumnHeader";
            this.colItemID.Width = 90;
            // 
            // colItemDate
            // 
            this.colItemDate.AspectName = null;
            this.colItemDate.ColorGetter = null;
            this.colItemDate.Text = "ColumnHeader";
            this.colItemDate.Width = 65;
            // 
            // colItemType
            // 
            this.colItemType.AspectName = null;
            this.colItemType.ColorGetter = null;
            this.colItemType.Text = "ColumnHeader";
            this.colItemType.Width = 180;
            // 
            // colItemOwner
            // 
            this.colItemOwner.AspectName = null;
            this.colItemOwner.ColorGetter = null;
            this.colItemOwner.Text = "ColumnHeader";
            this.colItemOwner.Width = 110;
            // 
            // colItemGroup
            // 
            this.colItemGroup.AspectName = null;
            this.colItemGroup.ColorGetter = null;
            this.colItemGroup.Text = "ColumnHeader";
            this.colItemGroup.Width = 85;
            // 
            // colNotification
            // 
            this.colNotification.AspectName = null;
            this.colNotification.ColorGetter = null;
            this.colNotification.FillsFreeSpace = true;
            this.colNotification.Text = "ColumnHeader";
            // 
            // colHasPossibleMatches
            // 
            this.colHasPossibleMatches.AspectName = null;
            this.colHasPossibleMatches.ColorGetter = null;
            this.colHasPossibleMatches.MaximumWidth = 20;
            this.colHasPossibleMatches.MinimumWidth = 20;
            this.colHasPossibleMatches.Text = "";
            this.colHasPossibleMatches.Width = 20;
            // 
            // WFItemsListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.splitContainer1);
            this.Name = "WFItemsListControl";
            this.Size = new System.Drawing.Size(725, 505);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstWFItems)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Platform.WinFormsUIControls.Controls.ListControls.ObjectListView lstWFItems;
        private Platform.WinFormsUIControls.Controls.ListControls.OLVColumn colItemID;
        private Platform.WinFormsUIControls.Controls.ListControls.OLVColumn colItemGroup;
        private Platform.WinFormsUIControls.Controls.ListControls.OLVColumn colItemType;
        private Platform.WinFormsUIControls.Controls.ListControls.OLVColumn colItemDate;
        private Platform.WinFormsUIControls.Controls.ListControls.OLVColumn colItemOwner;
        private System.Windows.Forms.DateTimePicker datDateFrom;
        private Platform.WinFormsUIControls.Controls.XPGradientPanel panel1;
        private Platform.WinFormsUIControls.Controls.GlassButton btnRefresh;
        private System.Windows.Forms.Label lblDateHyphen;
        private System.Windows.Forms.DateTimePicker datDateTo;
        private Platform.WinFormsUIControls.Controls.LabelCore lblWFItemsCount;
        private Platform.WinFormsUIControls.Controls.ComboBoxCore cbxGroups;
        private Platform.WinFormsUIControls.Controls.ComboBoxCore cbxItemTypes;
        private Platform.WinFormsUIControls.Controls.ComboBoxCore cbxListStyle;
        private System.Windows.Forms.Button btnSortOrder;
        private Platform.WinFormsUIControls.Controls.ComboBoxCore cbxColumnSorting;
        private System.Windows.Forms.ToolTip toolTip1;
        private Platform.WinFormsUIControls.Controls.LabelCore lblWFItemType;
        private Platform.WinFormsUIControls.Controls.LabelCore lblWFItemGroup;
        private Platform.WinFormsUIControls.Controls.LabelCore lblWFItemDateRange;
        private Platform.WinFormsUIControls.Controls.ListControls.OLVColumn colNotification;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ctmnuOpenWFItem;
        private System.Windows.Forms.ToolStripMenuItem ctmnuWFItemOwner;
        private System.Windows.Forms.ToolStripMenuItem ctmnuDueDate;
        private System.Windows.Forms.ToolStripMenuItem ctmnuItemGroup;
        private System.Windows.Forms.ToolStripMenuItem ctmnuItemType;
        private System.Windows.Forms.ToolStripMenuItem ctmnuCreateWFItem;
        private Platform.WinFormsUIControls.Controls.ListControls.OLVColumn colHasPossibleMatches;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Platform.WinFormsUIControls.Controls.LabelCore lblWFItemStatus;
        private Platform.WinFormsUIControls.Controls.DropDownCheckBox.DropDownCheckBox drpchkWFItemStatusCheckboxes;
        private Platform.WinFormsUIControls.Controls.DropDownCheckBox.DropDownCheckBox drpchkWFItemDatesCheckboxes;
    }
}
