/*
 * Shows one work item's number, dates, owner, handler, status, type and group as read-only text in
 * a fixed 730 by 82 grid, and exposes four link-style headers that raise events for a presenter to
 * handle. The presenter drives it through write-only properties: CurrentWFItemInfo fills the text
 * boxes and colours, ClearContents blanks them, and the header setters change the captions. The
 * constructor builds the controls before wiring the link handlers, because the handlers attach to
 * labels created there.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Platform.Core.MVP.ControlArch;
using Platform.WinFormsUIControls.Controls;
using Platform.Core.Objects;
using System.ComponentModel;
using Platform.WinFormsUIControls.DockControls;
using Platform.Core.MVP.WinForms;
using Platform.Core.Presenter.ViewInterfaces;

namespace Thorium.Controls
{
    public class WFItemInfoControl2 : WinUserControlView, IWFItemInfoView
    {
        #region members
        private TableLayoutPanel tblpnlWFItemInfo;
        private LabelCore lblHeaderWFItemDate;
        private LinkLabel lblHeaderWFItemDueDate;
        private LabelCore lblHeaderWFItemUser;
        private LabelCore lblHeaderWFItemTitle;
        private TextBoxCore txtWFItemDueDate;
        private TextBoxCore txtWFItemUser;
        private TextBoxCore txtWFItemDate;
        private TextBoxCore txtWFItemNO;
        private TextBoxCore txtWFItemType;
        private LinkLabel lblHeaderWFItemOwner;
        private TextBoxCore txtWFItemOwner;
        private TextBoxCore txtWFItemState;
        private LabelCore lblHeaderWFItemState;
        private LinkLabel lblHeaderWFItemGroup;
        private TextBoxCore txtWFItemGroup;
        private LinkLabel lblHeaderWFItemType;

        /// <summary>
        /// Holds the LabelCore and TextBoxCore components created with it, so Dispose can release
        /// them; the LinkLabels and the table are not added to it and go away as child controls
        /// instead.
        /// </summary>
        private IContainer components = null;

        #endregion members

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid has 5 columns, where the fourth takes all remaining width and the fifth is a
        /// fixed 5-pixel margin, and 4 rows of 20 pixels (80 of the 82-pixel height); the FixedSize
        /// grow style keeps it at those 20 cells.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            tblpnlWFItemInfo = new TableLayoutPanel();
            lblHeaderWFItemDate = new LabelCore(components);
            lblHeaderWFItemDueDate = new LinkLabel();
            lblHeaderWFItemTitle = new LabelCore(components);
            txtWFItemDueDate = new TextBoxCore(components);
            txtWFItemDate = new TextBoxCore(components);
            txtWFItemNO = new TextBoxCore(components);
            lblHeaderWFItemType = new LinkLabel();
            txtWFItemType = new TextBoxCore(components);
            txtWFItemState = new TextBoxCore(components);
            txtWFItemUser = new TextBoxCore(components);
            txtWFItemOwner = new TextBoxCore(components);
            lblHeaderWFItemOwner = new LinkLabel();
            lblHeaderWFItemUser = new LabelCore(components);
            lblHeaderWFItemState = new LabelCore(components);
            lblHeaderWFItemGroup = new LinkLabel();
            txtWFItemGroup = new TextBoxCore(components);
            tblpnlWFItemInfo.SuspendLayout();
            SuspendLayout();
            // 
            // tblpnlWFItemInfo
            // 
            tblpnlWFItemInfo.AutoScroll = true;
            tblpnlWFItemInfo.BackColor = Color.Transparent;
            tblpnlWFItemInfo.ColumnCount = 5;
            tblpnlWFItemInfo.ColumnStyles.Add(new ColumnStyle());
            tblpnlWFItemInfo.ColumnStyles.Add(new ColumnStyle());
            tblpnlWFItemInfo.ColumnStyles.Add(new ColumnStyle());
            tblpnlWFItemInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tblpnlWFItemInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 5F));
            tblpnlWFItemInfo.Controls.Add(lblHeaderWFItemDate, 0, 1);
            tblpnlWFItemInfo.Controls.Add(lblHeaderWFItemDueDate, 0, 2);
            tblpnlWFItemInfo.Controls.Add(lblHeaderWFItemTitle, 0, 0);
            tblpnlWFItemInfo.Controls.Add(txtWFItemDueDate, 1, 2);
            tblpnlWFItemInfo.Controls.Add(txtWFItemDate, 1, 1);
            tblpnlWFItemInfo.Controls.Add(txtWFItemNO, 1, 0);
            tblpnlWFItemInfo.Controls.Add(lblHeaderWFItemType, 0, 3);
            tblpnlWFItemInfo.Controls.Add(txtWFItemType, 1, 3);
            tblpnlWFItemInfo.Controls.Add(txtWFItemState, 3, 2);
            tblpnlWFItemInfo.Controls.Add(txtWFItemUser, 3, 1);
            tblpnlWFItemInfo.Controls.Add(txtWFItemOwner, 3, 0);
            tblpnlWFItemInfo.Controls.Add(lblHeaderWFItemOwner, 2, 0);
            tblpnlWFItemInfo.Controls.Add(lblHeaderWFItemUser, 2, 1);
            tblpnlWFItemInfo.Controls.Add(lblHeaderWFItemState, 2, 2);
            tblpnlWFItemInfo.Controls.Add(lblHeaderWFItemGroup, 2, 3);
            tblpnlWFItemInfo.Controls.Add(txtWFItemGroup, 3, 3);
            tblpnlWFItemInfo.Dock = DockStyle.Fill;
            tblpnlWFItemInfo.Font = new Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            tblpnlWFItemInfo.GrowStyle = TableLayoutPanelGrowStyle.FixedSize;
            tblpnlWFItemInfo.Location = new Point(0, 0);
            tblpnlWFItemInfo.Margin = new Padding(0);
            tblpnlWFItemInfo.Name = "tblpnlWFItemInfo";
            tblpnlWFItemInfo.RowCount = 4;
            tblpnlWFItemInfo.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tblpnlWFItemInfo.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tblpnlWFItemInfo.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tblpnlWFItemInfo.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tblpnlWFItemInfo.Size = new Size(730, 82);
            tblpnlWFItemInfo.TabIndex = 0;
            // 
            // lblHeaderWFItemDate
            // 
            lblHeaderWFItemDate.AutoEllipsis = true;
            lblHeaderWFItemDate.AutoSize = true;
            lblHeaderWFItemDate.BackColor = Color.Transparent;
            lblHeaderWFItemDate.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblHeaderWFItemDate.ForeColor = Color.Black;
            lblHeaderWFItemDate.Location = new Point(3, 20);
            lblHeaderWFItemDate.Name = "lblHeaderWFItemDate";
            lblHeaderWFItemDate.Size = new Size(94, 15);
            lblHeaderWFItemDate.TabIndex = 1;
            lblHeaderWFItemDate.Text = "Ankomst Datum";
            // 
            // lblHeaderWFItemDueDate
            // 
            lblHeaderWFItemDueDate.ActiveLinkColor = Color.Red;
            lblHeaderWFItemDueDate.AutoEllipsis = true;
            lblHeaderWFItemDueDate.AutoSize = true;
            lblHeaderWFItemDueDate.BackColor = Color.Transparent;
            lblHeaderWFItemDueDate.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblHeaderWFItemDueDate.ForeColor = Color.Black;
            lblHeaderWFItemDueDate.Location = new Point(3, 40);
            lblHeaderWFItemDueDate.Name = "lblHeaderWFItemDueDate";
            lblHeaderWFItemDueDate.Size = new Size(64, 15);
            lblHeaderWFItemDueDate.TabIndex = 2;
            lblHeaderWFItemDueDate.TabStop = true;
            lblHeaderWFItemDueDate.Text = "Bevakning";
            lblHeaderWFItemDueDate.VisitedLinkColor = Color.Purple;
            // 
            // lblHeaderWFItemTitle
            // 
            lblHeaderWFItemTitle.AutoEllipsis = true;
            lblHeaderWFItemTitle.AutoSize = true;
            lblHeaderWFItemTitle.BackColor = Color.Transparent;
            lblHeaderWFItemTitle.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblHeaderWFItemTitle.ForeColor = Color.Black;
            lblHeaderWFItemTitle.Location = new Point(3, 0);
            lblHeaderWFItemTitle.Name = "lblHeaderWFItemTitle";
            lblHeaderWFItemTitle.Size = new Size(53, 15);
            lblHeaderWFItemTitle.TabIndex = 12;
            lblHeaderWFItemTitle.Text = "Ärende#";
            // 
            // txtWFItemDueDate
            // 
            txtWFItemDueDate.BackColor = Color.White;
            txtWFItemDueDate.BorderStyle = BorderStyle.None;
            txtWFItemDueDate.Dock = DockStyle.Fill;
            txtWFItemDueDate.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtWFItemDueDate.ForeColor = Color.Black;
            txtWFItemDueDate.Location = new Point(103, 43);
            txtWFItemDueDate.Name = "txtWFItemDueDate";
            txtWFItemDueDate.ReadOnly = true;
            txtWFItemDueDate.Size = new Size(137, 14);
            txtWFItemDueDate.TabIndex = 3;
            txtWFItemDueDate.Text = "Bevakning";
            // 
            // txtWFItemDate
            // 
            txtWFItemDate.BackColor = Color.White;
            txtWFItemDate.BorderStyle = BorderStyle.None;
            txtWFItemDate.Dock = DockStyle.Fill;
            txtWFItemDate.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtWFItemDate.ForeColor = Color.Black;
            txtWFItemDate.Location = new Point(103, 23);
            txtWFItemDate.Name = "txtWFItemDate";
            txtWFItemDate.ReadOnly = true;
            txtWFItemDate.Size = new Size(137, 14);
            txtWFItemDate.TabIndex = 1;
            txtWFItemDate.Text = "Ankomst Datum";
            // 
            // txtWFItemNO
            // 
            txtWFItemNO.BackColor = Color.White;
            txtWFItemNO.BorderStyle = BorderStyle.None;
            txtWFItemNO.Dock = DockStyle.Fill;
            txtWFItemNO.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtWFItemNO.ForeColor = Color.Black;
            txtWFItemNO.Location = new Point(103, 3);
            txtWFItemNO.Name = "txtWFItemNO";
            txtWFItemNO.ReadOnly = true;
            txtWFItemNO.Size = new Size(137, 14);
            txtWFItemNO.TabIndex = 0;
            txtWFItemNO.Text = "Ärende Nummer";
            // 
            // lblHeaderWFItemType
            // 
            lblHeaderWFItemType.AutoEllipsis = true;
            lblHeaderWFItemType.AutoSize = true;
            lblHeaderWFItemType.BackColor = Color.Transparent;
            lblHeaderWFItemType.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblHeaderWFItemType.ForeColor = Color.Black;
            lblHeaderWFItemType.Location = new Point(3, 60);
            lblHeaderWFItemType.Name = "lblHeaderWFItemType";
            lblHeaderWFItemType.Size = new Size(61, 15);
            lblHeaderWFItemType.TabIndex = 4;
            lblHeaderWFItemType.TabStop = true;
            lblHeaderWFItemType.Text = "Ärendetyp";
            // 
            // txtWFItemType
            // 
            txtWFItemType.BackColor = Color.White;
            txtWFItemType.BorderStyle = BorderStyle.None;
            txtWFItemType.Dock = DockStyle.Fill;
            txtWFItemType.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtWFItemType.ForeColor = Color.Black;
            txtWFItemType.Location = new Point(103, 63);
            txtWFItemType.Name = "txtWFItemType";
            txtWFItemType.ReadOnly = true;
            txtWFItemType.Size = new Size(137, 14);
            txtWFItemType.TabIndex = 5;
            txtWFItemType.Text = "Ärendetyp";
            // 
            // txtWFItemState
            // 
            txtWFItemState.BackColor = Color.White;
            txtWFItemState.BorderStyle = BorderStyle.None;
            txtWFItemState.Dock = DockStyle.Fill;
            txtWFItemState.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtWFItemState.ForeColor = Color.Black;
            txtWFItemState.Location = new Point(335, 43);
            txtWFItemState.Name = "txtWFItemState";
            txtWFItemState.ReadOnly = true;
            txtWFItemState.Size = new Size(387, 14);
            txtWFItemState.TabIndex = 9;
            txtWFItemState.Text = "Ärende Status";
            // 
            // txtWFItemUser
            // 
            txtWFItemUser.BackColor = Color.White;
            txtWFItemUser.BorderStyle = BorderStyle.None;
            txtWFItemUser.Dock = DockStyle.Fill;
            txtWFItemUser.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtWFItemUser.ForeColor = Color.Black;
            txtWFItemUser.Location = new Point(335, 23);
            txtWFItemUser.Name = "txtWFItemUser";
            txtWFItemUser.ReadOnly = true;
            txtWFItemUser.Size = new Size(387, 14);
            txtWFItemUser.TabIndex = 8;
            txtWFItemUser.Text = "Handläggare";
            // 
            // txtWFItemOwner
            // 
            txtWFItemOwner.BackColor = Color.White;
            txtWFItemOwner.BorderStyle = BorderStyle.None;
            txtWFItemOwner.Dock = DockStyle.Fill;
            txtWFItemOwner.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtWFItemOwner.ForeColor = Color.Black;
            txtWFItemOwner.Location = new Point(335, 3);
            txtWFItemOwner.Name = "txtWFItemOwner";
            txtWFItemOwner.ReadOnly = true;
            txtWFItemOwner.Size = new Size(387, 14);
            txtWFItemOwner.TabIndex = 7;
            txtWFItemOwner.Text = "Ägare";
            // 
            // lblHeaderWFItemOwner
            // 
            lblHeaderWFItemOwner.AutoEllipsis = true;
            lblHeaderWFItemOwner.AutoSize = true;
            lblHeaderWFItemOwner.BackColor = Color.Transparent;
            lblHeaderWFItemOwner.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblHeaderWFItemOwner.ForeColor = Color.Black;
            lblHeaderWFItemOwner.Location = new Point(246, 0);
            lblHeaderWFItemOwner.Name = "lblHeaderWFItemOwner";
            lblHeaderWFItemOwner.Size = new Size(39, 15);
            lblHeaderWFItemOwner.TabIndex = 6;
            lblHeaderWFItemOwner.TabStop = true;
            lblHeaderWFItemOwner.Text = "Ägare";
            // 
            // lblHeaderWFItemUser
            // 
            lblHeaderWFItemUser.AutoEllipsis = true;
            lblHeaderWFItemUser.AutoSize = true;
            lblHeaderWFItemUser.BackColor = Color.Transparent;
            lblHeaderWFItemUser.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblHeaderWFItemUser.ForeColor = Color.Black;
            lblHeaderWFItemUser.Location = new Point(246, 20);
            lblHeaderWFItemUser.Name = "lblHeaderWFItemUser";
            lblHeaderWFItemUser.Size = new Size(79, 15);
            lblHeaderWFItemUser.TabIndex = 5;
            lblHeaderWFItemUser.Text = "Handläggare";
            // 
            // lblHeaderWFItemState
            // 
            lblHeaderWFItemState.AutoEllipsis = true;
            lblHeaderWFItemState.AutoSize = true;
            lblHeaderWFItemState.BackColor = Color.Transparent;
            lblHeaderWFItemState.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblHeaderWFItemState.ForeColor = Color.Black;
            lblHeaderWFItemState.Location = new Point(246, 40);
            lblHeaderWFItemState.Name = "lblHeaderWFItemState";
            lblHeaderWFItemState.Size = new Size(83, 15);
            lblHeaderWFItemState.TabIndex = 6;
            lblHeaderWFItemState.Text = "Ärende Status";
            // 
            // lblHeaderWFItemGroup
            // 
            lblHeaderWFItemGroup.AutoEllipsis = true;
            lblHeaderWFItemGroup.AutoSize = true;
            lblHeaderWFItemGroup.BackColor = Color.Transparent;
            lblHeaderWFItemGroup.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblHeaderWFItemGroup.ForeColor = Color.Black;
            lblHeaderWFItemGroup.Location = new Point(246, 60);
            lblHeaderWFItemGroup.Name = "lblHeaderWFItemGroup";
            lblHeaderWFItemGroup.Size = new Size(41, 15);
            lblHeaderWFItemGroup.TabIndex = 10;
            lblHeaderWFItemGroup.TabStop = true;
            lblHeaderWFItemGroup.Text = "Grupp";
            // 
            // txtWFItemGroup
            // 
            txtWFItemGroup.BackColor = Color.White;
            txtWFItemGroup.BorderStyle = BorderStyle.None;
            txtWFItemGroup.Dock = DockStyle.Fill;
            txtWFItemGroup.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtWFItemGroup.ForeColor = Color.Black;
            txtWFItemGroup.Location = new Point(335, 63);
            txtWFItemGroup.Name = "txtWFItemGroup";
            txtWFItemGroup.ReadOnly = true;
            txtWFItemGroup.Size = new Size(387, 14);
            txtWFItemGroup.TabIndex = 11;
            txtWFItemGroup.Text = "Ärende Grupp";
            // 
            // WFItemInfoControl2
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            Controls.Add(tblpnlWFItemInfo);
            Margin = new Padding(0);
            MaximumSize = new Size(730, 82);
            Name = "WFItemInfoControl2";
            Size = new Size(730, 82);
            tblpnlWFItemInfo.ResumeLayout(false);
            tblpnlWFItemInfo.PerformLayout();
            ResumeLayout(false);
        }

        public WFItemInfoControl2()
        {
            InitializeComponent();
            // Must follow InitializeComponent, since the handlers hook the link label fields that
            // it assigns.
            CreateEventHandlers();
        }

        private void CreateEventHandlers()
        {
            // Each click raises the matching view event with this control as sender and empty
            // args, dropping the link-click details; with no subscriber, the click does nothing.
            lblHeaderWFItemGroup.LinkClicked
                += (e, g) => { if (WFItemSetGroup != null) WFItemSetGroup(this, EventArgs.Empty); };
            lblHeaderWFItemType.LinkClicked
                += (e, g) => { if (WFItemSetType != null) WFItemSetType(this, EventArgs.Empty); };
            lblHeaderWFItemDueDate.LinkClicked
                += (e, g) => { if (WFItemSetDueDate != null) WFItemSetDueDate(this, EventArgs.Empty); };
            lblHeaderWFItemOwner.LinkClicked
                += (e, g) => { if (WFItemSetOwner != null) WFItemSetOwner(this, EventArgs.Empty); };
        }

        #region interface implementation

        /// <summary>
        /// Write-only; it toggles only the four link headers, so the read-only text boxes stay
        /// readable while actions are blocked.
        /// </summary>
        public bool ControlEnabled
        {
            set
            {
                lblHeaderWFItemGroup.Enabled = value;
                lblHeaderWFItemType.Enabled = value;
                lblHeaderWFItemDueDate.Enabled = value;
                lblHeaderWFItemOwner.Enabled = value;
            }
        }

        public string ParentControlText
        {
            set
            {
                if (Parent != null)
                {
                    // Walks up the parent chain to the nearest DockContent and sets both its tab
                    // text and its caption; if no ancestor is a DockContent, nothing changes.
                    for (Control parent = Parent; parent != null; parent = parent.Parent)
                    {
                        if (parent is DockContent)
                        {
                            ((DockContent)parent).TabText = value;
                            parent.Text = value;
                            break;
                        }
                    }
                }
            }
        }

        public string Title
        {
            set
            {
                // Sets only the direct parent's text, unlike ParentControlText, which searches up
                // for the docking host.
                if (Parent != null) Parent.Text = value;
            }
        }

        public string ItemTitleHeader
        {
            set
            {
                lblHeaderWFItemTitle.Text = value;
            }
        }

        public string ItemDueDateHeader
        {
            set
            {
                lblHeaderWFItemDueDate.Text = value;
            }
        }

        public string ItemDateHeader
        {
            set
            {
                lblHeaderWFItemDate.Text = value;
            }
        }

        public string ItemStateHeader
        {
            set
            {
                lblHeaderWFItemState.Text = value;
            }
        }

        public string ItemOwnerHeader
        {
            set
            {
                lblHeaderWFItemOwner.Text = value;
            }
        }

        public string ItemUserHeader
        {
            set
            {
                lblHeaderWFItemUser.Text = value;
            }
        }

        public string ItemTypeHeader
        {
            set
            {
                lblHeaderWFItemType.Text = value;
            }
        }

        public string ItemGroupHeader
        {
            set
            {
                lblHeaderWFItemGroup.Text = value;
            }
        }

        public IWFItem CurrentWFItemInfo
        {
            set
            {
                // The item is read without a null check, so pass a real item here and call
                // ClearContents to blank the control.
                PopulateControl(value);
            }
        }

        private void PopulateControl(IWFItem wfItem)
        {
            txtWFItemDate.Text = wfItem.DateCreated.ToShortDateString();
            txtWFItemDueDate.Text = wfItem.DateDue.ToShortDateString();
            txtWFItemNO.Text = wfItem.ItemTitle;
            txtWFItemOwner.Text = wfItem.OwnedBy;
            txtWFItemState.Text = wfItem.StatusText;
            txtWFItemType.Text = wfItem.ItemTypeName;
            txtWFItemUser.Text = wfItem.CheckedOutBy;

            // A missing group shows as empty text rather than failing.
            txtWFItemGroup.Text = wfItem.ItemGroup != null ? wfItem.ItemGroup.DisplayName : String.Empty;

            // Overdue items get white text on red; otherwise the box takes txtWFItemDate's
            // colours, so a red highlight left by a previous item is removed when the control is
            // reused.
            if (wfItem.OverDue)
            {
                txtWFItemDueDate.ForeColor = Color.White;
                txtWFItemDueDate.BackColor = Color.Red;
            }
            else
            {
                txtWFItemDueDate.ForeColor = txtWFItemDate.ForeColor;
                txtWFItemDueDate.BackColor = txtWFItemDate.BackColor;
            }
            

            // Index 0 is used as the text colour and index 1 as the background, so the array needs
            // at least two entries.
            txtWFItemState.ForeColor = wfItem.ItemStatusColors[0];
            txtWFItemState.BackColor = wfItem.ItemStatusColors[1];
        }

        public void ClearContents()
        {
            txtWFItemDate.Text = String.Empty;
            txtWFItemDueDate.Text = String.Empty;
            txtWFItemNO.Text = String.Empty;
            txtWFItemOwner.Text = String.Empty;
            txtWFItemState.Text = String.Empty;
            txtWFItemType.Text = String.Empty;
            txtWFItemUser.Text = String.Empty;
            txtWFItemGroup.Text = String.Empty;

            // txtWFItemDate is never recoloured, so its colours act as the neutral default that
            // both highlighted boxes return to.
            txtWFItemDueDate.ForeColor = txtWFItemDate.ForeColor;
            txtWFItemDueDate.BackColor = txtWFItemDate.BackColor;

            txtWFItemState.ForeColor = txtWFItemDate.ForeColor;
            txtWFItemState.BackColor = txtWFItemDate.BackColor;
        }

        /// <summary>
        /// Raised by clicks on the due-date header link; the other three events follow the same
        /// pattern for their headers.
        /// </summary>
        public event EventHandler WFItemSetDueDate;

        public event EventHandler WFItemSetGroup;

        public event EventHandler WFItemSetType;


        public event EventHandler WFItemSetOwner;

        #endregion interface implementation
    }
}
