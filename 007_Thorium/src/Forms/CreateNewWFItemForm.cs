/*
 * Shows a new case as five rows, each a header beside a value, in a two-column table; the
 * presenter fills both headers and values through write-only properties. Clicking the due date,
 * owner, group or type header raises the matching event, so the presenter can open its dialog and
 * then write the value back here. The date header is a plain label and raises nothing. OK raises
 * WFItemCreated and closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Platform.Core.MVP.WinForms.Configuration;
using Platform.Core.Presenter;
using Platform.Core.Presenter.ViewInterfaces;

namespace Thorium.Forms
{
    /// <summary>
    /// Makes a new case: its date, and the due date, owner, group and type, each chosen in its own
    /// dialog through the link of its header. OK stores the case.
    /// </summary>
    [WinFormsView(TaskType = typeof(MainTask), ViewName = "CreateNewWFItemView", ShowModal = true)]
    public class CreateNewWFItemForm : DialogForm, ICreateNewWFItemView
    {
        #region Designer fields
        private TableLayoutPanel tblFields;
        private Label lblHeaderDate;
        private LinkLabel lblHeaderDueDate;
        private LinkLabel lblHeaderOwner;
        private LinkLabel lblHeaderGroup;
        private LinkLabel lblHeaderType;
        private Label lblDate;
        private Label lblDueDate;
        private Label lblOwner;
        private Label lblGroup;
        private Label lblType;
        #endregion

        #region Constructor
        public CreateNewWFItemForm()
        {
            InitializeComponent();
            // Each handler reads the event field when the link is clicked, not when the handler is
            // attached, so subscribers added after construction are still called.
            lblHeaderDueDate.LinkClicked += delegate { Raise(WFItemSetDueDate); };
            lblHeaderOwner.LinkClicked += delegate { Raise(WFItemSetOwner); };
            lblHeaderGroup.LinkClicked += delegate { Raise(WFItemSetGroup); };
            lblHeaderType.LinkClicked += delegate { Raise(WFItemSetType); };
        }

        /// <summary>
        /// The rows come from parallel arrays in one loop: row i puts header i in column 0 and
        /// value i in column 1, in a 26-pixel row. For example, i = 2 pairs lblHeaderOwner with
        /// lblOwner, both named from "Owner".
        /// </summary>
        private void InitializeComponent()
        {
            tblFields = new TableLayoutPanel();
            lblHeaderDate = new Label();
            lblHeaderDueDate = new LinkLabel();
            lblHeaderOwner = new LinkLabel();
            lblHeaderGroup = new LinkLabel();
            lblHeaderType = new LinkLabel();
            lblDate = new Label();
            lblDueDate = new Label();
            lblOwner = new Label();
            lblGroup = new Label();
            lblType = new Label();
            tblFields.SuspendLayout();
            SuspendLayout();
            // 
            // tblFields
            // 
            tblFields.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tblFields.ColumnCount = 2;
            tblFields.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            tblFields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tblFields.Location = new Point(12, 12);
            tblFields.Name = "tblFields";
            tblFields.RowCount = 5;
            tblFields.Size = new Size(336, 130);
            tblFields.TabIndex = 0;
            Label[] arrHeaders = { lblHeaderDate, lblHeaderDueDate, lblHeaderOwner, lblHeaderGroup, lblHeaderType };
            Label[] arrValues = { lblDate, lblDueDate, lblOwner, lblGroup, lblType };
            string[] arrNames = { "Date", "DueDate", "Owner", "Group", "Type" };
            for (int i = 0; i < arrHeaders.Length; i++)
            {
                tblFields.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
                arrHeaders[i].Dock = DockStyle.Fill;
                arrHeaders[i].Name = "lblHeader" + arrNames[i];
                arrHeaders[i].Text = arrNames[i];
                arrHeaders[i].TextAlign = ContentAlignment.MiddleLeft;
                arrValues[i].Dock = DockStyle.Fill;
                arrValues[i].Name = "lbl" + arrNames[i];
                arrValues[i].TextAlign = ContentAlignment.MiddleLeft;
                tblFields.Controls.Add(arrHeaders[i], 0, i);
                tblFields.Controls.Add(arrValues[i], 1, i);
            }
            // 
            // CreateNewWFItemForm
            // 
            ClientSize = new Size(360, 190);
            Controls.Add(tblFields);
            Name = "CreateNewWFItemForm";
            tblFields.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Raises the given event with this form as sender and does nothing when the event has no
        /// subscribers.
        /// </summary>
        private void Raise(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
        #endregion

        /// <summary>
        /// It never returns false, so the dialog closes with OK as soon as the creation event has
        /// run.
        /// </summary>
        protected override bool Accept()
        {
            Raise(WFItemCreated);
            return true;
        }

        #region ICreateNewWFItemView Members
        public string ItemDueDateHeader
        {
            set { lblHeaderDueDate.Text = value; }
        }

        public string ItemDateHeader
        {
            set { lblHeaderDate.Text = value; }
        }

        public string ItemOwnerHeader
        {
            set { lblHeaderOwner.Text = value; }
        }

        public string ItemTypeHeader
        {
            set { lblHeaderType.Text = value; }
        }

        public string ItemGroupHeader
        {
            set { lblHeaderGroup.Text = value; }
        }

        public string ItemOwner
        {
            set { lblOwner.Text = value; }
        }

        public string ItemDueDate
        {
            set { lblDueDate.Text = value; }
        }

        public string ItemDate
        {
            set { lblDate.Text = value; }
        }

        public string ItemGroup
        {
            set { lblGroup.Text = value; }
        }

        public string ItemType
        {
            set { lblType.Text = value; }
        }

        public event EventHandler WFItemCreated;
        public event EventHandler WFItemSetOwner;
        public event EventHandler WFItemSetGroup;
        public event EventHandler WFItemSetType;
        public event EventHandler WFItemSetDueDate;
        #endregion
    }
}
