namespace Thorium.Controls
{
    partial class WFItemInfoControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tblpnlWFItemInfo = new System.Windows.Forms.TableLayoutPanel();
            this.lblHeaderWFItemGroup = new System.Windows.Forms.LinkLabel();
            this.lblHeaderWFItemDate = new Platform.WinFormsUIControls.Controls.LabelCore(this.components);
            this.lblHeaderWFItemDueDate = new System.Windows.Forms.LinkLabel();
            this.lblHeaderWFItemTitle = new Platform.WinFormsUIControls.Controls.LabelCore(this.components);
            this.txtWFItemDueDate = new Platform.WinFormsUIControls.Controls.TextBoxCore(this.components);
            this.txtWFItemDate = new Platform.WinFormsUIControls.Controls.TextBoxCore(this.components);
            this.txtWFItemNO = new Platform.WinFormsUIControls.Controls.TextBoxCore(this.components);
            this.lblHeaderWFItemType = new System.Windows.Forms.LinkLabel();
            this.txtWFItemType = new Platform.WinFormsUIControls.Controls.TextBoxCore(this.components);
            this.txtWFItemState = new Platform.WinFormsUIControls.Controls.TextBoxCore(this.components);
            this.lblHeaderWFItemState = new Platform.WinFormsUIControls.Controls.LabelCore(this.components);
            this.txtWFItemUser = new Platform.WinFormsUIControls.Controls.TextBoxCore(this.components);
            this.lblHeaderWFItemUser = new Platform.WinFormsUIControls.Controls.LabelCore(this.components);
            this.lblHeaderWFItemOwner = new System.Windows.Forms.LinkLabel();
            this.txtWFItemOwner = new Platform.WinFormsUIControls.Controls.TextBoxCore(this.components);
            this.txtWFItemGroup = new Platform.WinFormsUIControls.Controls.TextBoxCore(this.components);
            this.btnChangeWFItemGroup = new Platform.WinFormsUIControls.Controls.GlassButton();
            this.btnChangeDueDate = new Platform.WinFormsUIControls.Controls.GlassButton();
            this.btnChangeWFItemType = new Platform.WinFormsUIControls.Controls.GlassButton();
            this.tblpnlWFItemInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblpnlWFItemInfo
            // 
            this.tblpnlWFItemInfo.BackColor = System.Drawing.Color.Transparent;
            this.tblpnlWFItemInfo.ColumnCount = 4;
            this.tblpnlWFItemInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblpnlWFItemInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblpnlWFItemInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tblpnlWFItemInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblpnlWFItemInfo.Controls.Add(this.lblHeaderWFItemGroup, 0, 7);
            this.tblpnlWFItemInfo.Controls.Add(this.lblHeaderWFItemDate, 0, 1);
            this.tblpnlWFItemInfo.Controls.Add(this.lblHeaderWFItemDueDate, 0, 2);
            this.tblpnlWFItemInfo.Controls.Add(this.lblHeaderWFItemTitle, 0, 0);
            this.tblpnlWFItemInfo.Controls.Add(this.txtWFItemDueDate, 1, 2);
            this.tblpnlWFItemInfo.Controls.Add(this.txtWFItemDate, 1, 1);
            this.tblpnlWFItemInfo.Controls.Add(this.txtWFItemNO, 1, 0);
            this.tblpnlWFItemInfo.Controls.Add(this.lblHeaderWFItemType, 0, 3);
            this.tblpnlWFItemInfo.Controls.Add(this.txtWFItemType, 1, 3);
            this.tblpnlWFItemInfo.Controls.Add(this.txtWFItemState, 1, 6);
            this.tblpnlWFItemInfo.Controls.Add(this.lblHeaderWFItemState, 0, 6);
            this.tblpnlWFItemInfo.Controls.Add(this.txtWFItemUser, 1, 5);
            this.tblpnlWFItemInfo.Controls.Add(this.lblHeaderWFItemUser, 0, 5);
            this.tblpnlWFItemInfo.Controls.Add(this.lblHeaderWFItemOwner, 0, 4);
            this.tblpnlWFItemInfo.Controls.Add(this.txtWFItemOwner, 1, 4);
            this.tblpnlWFItemInfo.Controls.Add(this.txtWFItemGroup, 1, 7);
            this.tblpnlWFItemInfo.Controls.Add(this.btnChangeWFItemGroup, 2, 7);
            this.tblpnlWFItemInfo.Controls.Add(this.btnChangeDueDate, 2, 2);
            this.tblpnlWFItemInfo.Controls.Add(this.btnChangeWFItemType, 2, 3);
            this.tblpnlWFItemInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblpnlWFItemInfo.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tblpnlWFItemInfo.Location = new System.Drawing.Point(0, 0);
            this.tblpnlWFItemInfo.Margin = new System.Windows.Forms.Padding(0);
            this.tblpnlWFItemInfo.Name = "tblpnlWFItemInfo";
            this.tblpnlWFItemInfo.RowCount = 8;
            this.tblpnlWFItemInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblpnlWFItemInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblpnlWFItemInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblpnlWFItemInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblpnlWFItemInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblpnlWFItemInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblpnlWFItemInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblpnlWFItemInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblpnlWFItemInfo.Size = new System.Drawing.Size(354, 178);
            this.tblpnlWFItemInfo.TabIndex = 2;
            // 
            // lblHeaderWFItemGroup
            // 
            this.lblHeaderWFItemGroup.AutoSize = true;
            this.lblHeaderWFItemGroup.BackColor = System.Drawing.Color.Transparent;
            this.lblHeaderWFItemGroup.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderWFItemGroup.ForeColor = System.Drawing.Color.Black;
            this.lblHeaderWFItemGroup.Location = new System.Drawing.Point(3, 154);
            this.lblHeaderWFItemGroup.Name = "lblHeaderWFItemGroup";
            this.lblHeaderWFItemGroup.Size = new System.Drawing.Size(46, 16);
            this.lblHeaderWFItemGroup.TabIndex = 9;
            this.lblHeaderWFItemGroup.TabStop = true;
            this.lblHeaderWFItemGroup.Text = "Grupp";
            // 
            // lblHeaderWFItemDate
            // 
            this.lblHeaderWFItemDate.AutoSize = true;
            this.lblHeaderWFItemDate.BackColor = System.Drawing.Color.Transparent;
            this.lblHeaderWFItemDate.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderWFItemDate.ForeColor = System.Drawing.Color.Black;
            this.lblHeaderWFItemDate.Location = new System.Drawing.Point(3, 22);
            this.lblHeaderWFItemDate.Name = "lblHeaderWFItemDate";
            this.lblHeaderWFItemDate.Size = new System.Drawing.Size(111, 16);
            this.lblHeaderWFItemDate.TabIndex = 1;
            this.lblHeaderWFItemDate.Text = "Ankomst Datum";
            // 
            // lblHeaderWFItemDueDate
            // 
            this.lblHeaderWFItemDueDate.AutoSize = true;
            this.lblHeaderWFItemDueDate.BackColor = System.Drawing.Color.Transparent;
            this.lblHeaderWFItemDueDate.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderWFItemDueDate.ForeColor = System.Drawing.Color.Black;
            this.lblHeaderWFItemDueDate.Location = new System.Drawing.Point(3, 44);
            this.lblHeaderWFItemDueDate.Name = "lblHeaderWFItemDueDate";
            this.lblHeaderWFItemDueDate.Size = new System.Drawing.Size(74, 16);
            this.lblHeaderWFItemDueDate.TabIndex = 4;
            this.lblHeaderWFItemDueDate.Text = "Bevakning";
            // 
            // lblHeaderWFItemTitle
            // 
            this.lblHeaderWFItemTitle.AutoSize = true;
            this.lblHeaderWFItemTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblHeaderWFItemTitle.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderWFItemTitle.ForeColor = System.Drawing.Color.Black;
            this.lblHeaderWFItemTitle.Location = new System.Drawing.Point(3, 0);
            this.lblHeaderWFItemTitle.Name = "lblHeaderWFItemTitle";
            this.lblHeaderWFItemTitle.Size = new System.Drawing.Size(64, 16);
            this.lblHeaderWFItemTitle.TabIndex = 0;
            this.lblHeaderWFItemTitle.Text = "Ärende#";
            // 
            // txtWFItemDueDate
            // 
            this.txtWFItemDueDate.BackColor = System.Drawing.Color.White;
            this.txtWFItemDueDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtWFItemDueDate.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtWFItemDueDate.ForeColor = System.Drawing.Color.Black;
            this.txtWFItemDueDate.Location = new System.Drawing.Point(120, 47);
            this.txtWFItemDueDate.Name = "txtWFItemDueDate";
            this.txtWFItemDueDate.ReadOnly = true;
            this.txtWFItemDueDate.Size = new System.Drawing.Size(193, 16);
            this.txtWFItemDueDate.TabIndex = 4;
            this.txtWFItemDueDate.Text = "Bevakning";
            // 
            // txtWFItemDate
            // 
            this.txtWFItemDate.BackColor = System.Drawing.Color.White;
            this.txtWFItemDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtWFItemDate.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtWFItemDate.ForeColor = System.Drawing.Color.Black;
            this.txtWFItemDate.Location = new System.Drawing.Point(120, 25);
            this.txtWFItemDate.Name = "txtWFItemDate";
            this.txtWFItemDate.ReadOnly = true;
            this.txtWFItemDate.Size = new System.Drawing.Size(193, 16);
            this.txtWFItemDate.TabIndex = 1;
            this.txtWFItemDate.Text = "Ankomst Datum";
            // 
            // txtWFItemNO
            // 
            this.txtWFItemNO.BackColor = System.Drawing.Color.White;
            this.txtWFItemNO.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtWFItemNO.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtWFItemNO.ForeColor = System.Drawing.Color.Black;
            this.txtWFItemNO.Location = new System.Drawing.Point(120, 3);
            this.txtWFItemNO.Name = "txtWFItemNO";
            this.txtWFItemNO.ReadOnly = true;
            this.txtWFItemNO.Size = new System.Drawing.Size(193, 16);
            this.txtWFItemNO.TabIndex = 7;
            this.txtWFItemNO.TabStop = false;
            this.txtWFItemNO.Text = "Ärende Nummer";
            // 
            // lblHeaderWFItemType
            // 
            this.lblHeaderWFItemType.AutoSize = true;
            this.lblHeaderWFItemType.BackColor = System.Drawing.Color.Transparent;
            this.lblHeaderWFItemType.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderWFItemType.ForeColor = System.Drawing.Color.Black;
            this.lblHeaderWFItemType.Location = new System.Drawing.Point(3, 66);
            this.lblHeaderWFItemType.Name = "lblHeaderWFItemType";
            this.lblHeaderWFItemType.Size = new System.Drawing.Size(76, 16);
            this.lblHeaderWFItemType.TabIndex = 3;
            this.lblHeaderWFItemType.Text = "Ärendetyp";
            // 
            // txtWFItemType
            // 
            this.txtWFItemType.BackColor = System.Drawing.Color.White;
            this.txtWFItemType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtWFItemType.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtWFItemType.ForeColor = System.Drawing.Color.Black;
            this.txtWFItemType.Location = new System.Drawing.Point(120, 69);
            this.txtWFItemType.Name = "txtWFItemType";
            this.txtWFItemType.ReadOnly = true;
            this.txtWFItemType.Size = new System.Drawing.Size(193, 16);
            this.txtWFItemType.TabIndex = 3;
            this.txtWFItemType.Text = "Ärendetyp";
            // 
            // txtWFItemState
            // 
            this.txtWFItemState.BackColor = System.Drawing.Color.White;
            this.txtWFItemState.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtWFItemState.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtWFItemState.ForeColor = System.Drawing.Color.Black;
            this.txtWFItemState.Location = new System.Drawing.Point(120, 135);
            this.txtWFItemState.Name = "txtWFItemState";
            this.txtWFItemState.ReadOnly = true;
            this.txtWFItemState.Size = new System.Drawing.Size(193, 16);
            this.txtWFItemState.TabIndex = 6;
            this.txtWFItemState.Text = "Ärende Status";
            // 
            // lblHeaderWFItemState
            // 
            this.lblHeaderWFItemState.AutoSize = true;
            this.lblHeaderWFItemState.BackColor = System.Drawing.Color.Transparent;
            this.lblHeaderWFItemState.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderWFItemState.ForeColor = System.Drawing.Color.Black;
            this.lblHeaderWFItemState.Location = new System.Drawing.Point(3, 132);
            this.lblHeaderWFItemState.Name = "lblHeaderWFItemState";
            this.lblHeaderWFItemState.Size = new System.Drawing.Size(103, 16);
            this.lblHeaderWFItemState.TabIndex = 6;
            this.lblHeaderWFItemState.Text = "Ärende Status";
            // 
            // txtWFItemUser
            // 
            this.txtWFItemUser.BackColor = System.Drawing.Color.White;
            this.txtWFItemUser.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtWFItemUser.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtWFItemUser.ForeColor = System.Drawing.Color.Black;
            this.txtWFItemUser.Location = new System.Drawing.Point(120, 113);
            this.txtWFItemUser.Name = "txtWFItemUser";
            this.txtWFItemUser.ReadOnly = true;
            this.txtWFItemUser.Size = new System.Drawing.Size(193, 16);
            this.txtWFItemUser.TabIndex = 5;
            this.txtWFItemUser.Text = "Handläggare";
            // 
            // lblHeaderWFItemUser
            // 
            this.lblHeaderWFItemUser.AutoSize = true;
            this.lblHeaderWFItemUser.BackColor = System.Drawing.Color.Transparent;
            this.lblHeaderWFItemUser.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderWFItemUser.ForeColor = System.Drawing.Color.Black;
            this.lblHeaderWFItemUser.Location = new System.Drawing.Point(3, 110);
            this.lblHeaderWFItemUser.Name = "lblHeaderWFItemUser";
            this.lblHeaderWFItemUser.Size = new System.Drawing.Size(89, 16);
            this.lblHeaderWFItemUser.TabIndex = 5;
            this.lblHeaderWFItemUser.Text = "Handläggare";
            // 
            // lblHeaderWFItemOwner
            // 
            this.lblHeaderWFItemOwner.AutoSize = true;
            this.lblHeaderWFItemOwner.BackColor = System.Drawing.Color.Transparent;
            this.lblHeaderWFItemOwner.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderWFItemOwner.ForeColor = System.Drawing.Color.Black;
            this.lblHeaderWFItemOwner.Location = new System.Drawing.Point(3, 88);
            this.lblHeaderWFItemOwner.Name = "lblHeaderWFItemOwner";
            this.lblHeaderWFItemOwner.Size = new System.Drawing.Size(46, 16);
            this.lblHeaderWFItemOwner.TabIndex = 5;
            this.lblHeaderWFItemOwner.Text = "Ägare";
            // 
            // txtWFItemOwner
            // 
            this.txtWFItemOwner.BackColor = System.Drawing.Color.White;
            this.txtWFItemOwner.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtWFItemOwner.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtWFItemOwner.ForeColor = System.Drawing.Color.Black;
            this.txtWFItemOwner.Location = new System.Drawing.Point(120, 91);
            this.txtWFItemOwner.Name = "txtWFItemOwner";
            this.txtWFItemOwner.ReadOnly = true;
            this.txtWFItemOwner.Size = new System.Drawing.Size(193, 16);
            this.txtWFItemOwner.TabIndex = 5;
            this.txtWFItemOwner.Text = "Handläggare";
            // 
            // txtWFItemGroup
            // 
            this.txtWFItemGroup.BackColor = System.Drawing.Color.White;
            this.txtWFItemGroup.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtWFItemGroup.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtWFItemGroup.ForeColor = System.Drawing.Color.Black;
            this.txtWFItemGroup.Location = new System.Drawing.Point(120, 157);
            this.txtWFItemGroup.Name = "txtWFItemGroup";
            this.txtWFItemGroup.ReadOnly = true;
            this.txtWFItemGroup.Size = new System.Drawing.Size(193, 16);
            this.txtWFItemGroup.TabIndex = 8;
            this.txtWFItemGroup.Text = "Ärende Grupp";
            // 
            // btnChangeWFItemGroup
            // 
            this.btnChangeWFItemGroup.Location = new System.Drawing.Point(319, 157);
            this.btnChangeWFItemGroup.Name = "btnChangeWFItemGroup";
            this.btnChangeWFItemGroup.Size = new System.Drawing.Size(22, 14);
            this.btnChangeWFItemGroup.TabIndex = 10;
            this.btnChangeWFItemGroup.Text = "...";
            // 
            // btnChangeDueDate
            // 
            this.btnChangeDueDate.Location = new System.Drawing.Point(319, 47);
            this.btnChangeDueDate.Name = "btnChangeDueDate";
            this.btnChangeDueDate.Size = new System.Drawing.Size(22, 14);
            this.btnChangeDueDate.TabIndex = 11;
            this.btnChangeDueDate.Text = "glassButton1";
            // 
            // btnChangeWFItemType
            // 
            this.btnChangeWFItemType.Location = new System.Drawing.Point(319, 69);
            this.btnChangeWFItemType.Name = "btnChangeWFItemType";
            this.btnChangeWFItemType.Size = new System.Drawing.Size(22, 14);
            this.btnChangeWFItemType.TabIndex = 12;
            this.btnChangeWFItemType.Text = "glassButton2";
            // 
            // WFItemInfoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkGray;
            this.Controls.Add(this.tblpnlWFItemInfo);
            this.Name = "WFItemInfoControl";
            this.Size = new System.Drawing.Size(354, 178);
            this.tblpnlWFItemInfo.ResumeLayout(false);
            this.tblpnlWFItemInfo.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblpnlWFItemInfo;
        private Platform.WinFormsUIControls.Controls.LabelCore lblHeaderWFItemDate;
        private System.Windows.Forms.LinkLabel lblHeaderWFItemDueDate;
        private Platform.WinFormsUIControls.Controls.LabelCore lblHeaderWFItemUser;
        private Platform.WinFormsUIControls.Controls.LabelCore lblHeaderWFItemTitle;
        private Platform.WinFormsUIControls.Controls.TextBoxCore txtWFItemDueDate;
        private Platform.WinFormsUIControls.Controls.TextBoxCore txtWFItemUser;
        private Platform.WinFormsUIControls.Controls.TextBoxCore txtWFItemDate;
        private Platform.WinFormsUIControls.Controls.TextBoxCore txtWFItemNO;
        private Platform.WinFormsUIControls.Controls.TextBoxCore txtWFItemType;
        private System.Windows.Forms.LinkLabel lblHeaderWFItemOwner;
        private Platform.WinFormsUIControls.Controls.TextBoxCore txtWFItemOwner;
        private Platform.WinFormsUIControls.Controls.TextBoxCore txtWFItemState;
        private Platform.WinFormsUIControls.Controls.LabelCore lblHeaderWFItemState;
        private Platform.WinFormsUIControls.Controls.TextBoxCore txtWFItemGroup;
        private System.Windows.Forms.LinkLabel lblHeaderWFItemGroup;
        private System.Windows.Forms.LinkLabel lblHeaderWFItemType;
        private Platform.WinFormsUIControls.Controls.GlassButton btnChangeWFItemGroup;
        private Platform.WinFormsUIControls.Controls.GlassButton btnChangeDueDate;
        private Platform.WinFormsUIControls.Controls.GlassButton btnChangeWFItemType;
    }
}
