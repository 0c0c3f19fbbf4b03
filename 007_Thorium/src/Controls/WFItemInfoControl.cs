/*
 * Shows the read-only details of one work item in a grid of text boxes, and turns clicks on link
 * labels and small buttons into four public events for changing the group, type, due date or
 * owner. A caller pushes data in through write-only properties: header texts, the item itself
 * through CurrentWFItemInfo, and ControlEnabled, which switches all seven clickable controls
 * together. Setting the item fills every box and marks an overdue due date in red. ClearContents
 * blanks the boxes again. The control raises events but never changes the item it shows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Platform.WinFormsUIControls.Controls;

using Platform.Core.Objects;
using Platform.Core.MVP.WinForms;
using Platform.Core.Presenter.Presenters;
using Platform.Core.Presenter.ViewInterfaces;

namespace Thorium.Controls
{
    public partial class WFItemInfoControl : WinUserControlView, IWFItemInfoView
    {
        /// <summary>
        /// Create a new <see cref="WFItemInfoControl"/> instance.
        /// </summary>
		public WFItemInfoControl(): base()
        {
            // InitializeComponent has to run before CreateEventHandlers, because the handlers
            // attach to controls it creates; in the other order those fields would still be null.
            this.InitializeComponent();
            this.CreateEventHandlers();
        }
        #region CreateEventHandlers


         /// <summary>
         /// Every handler forwards with this control as sender and empty event args, so subscribers
         /// receive the control, not the label or button that was clicked. Due date, group and type
         /// each have two triggers, a link label and a button; owner has only its link label.
         /// </summary>
         void CreateEventHandlers()
        {

            this.lblHeaderWFItemGroup.LinkClicked += delegate(object sender, LinkLabelLinkClickedEventArgs e)
            {
                OnSetGroup(this, EventArgs.Empty);
            };

            this.lblHeaderWFItemType.LinkClicked += delegate(object sender, LinkLabelLinkClickedEventArgs e)
            {
                OnSetType(this, EventArgs.Empty);
            };

            this.lblHeaderWFItemDueDate.LinkClicked += delegate(object sender, LinkLabelLinkClickedEventArgs e)
            {
                OnSetDueDate(this, EventArgs.Empty);
            };

            this.lblHeaderWFItemOwner.LinkClicked += delegate(object sender, LinkLabelLinkClickedEventArgs e)
            {
                OnSetOwner(this, EventArgs.Empty);
            };



            this.btnChangeDueDate.Click += delegate(object sender, EventArgs e)
            {
                OnSetDueDate(this, EventArgs.Empty);
            };
            this.btnChangeWFItemGroup.Click += delegate(object sender, EventArgs e)
            {
                OnSetGroup(this, EventArgs.Empty);
            };
            this.btnChangeWFItemType.Click += delegate(object sender, EventArgs e)
            {
                OnSetType(this, EventArgs.Empty);
            };



	}
        #endregion

        #region IWFItemInfoView Members

        /// <summary>
        /// Write-only. The value goes to all four link labels and three buttons at once, so they
        /// stay in step. The text boxes are not touched, because they are read-only from design
        /// time.
        /// </summary>
        public bool ControlEnabled
        {  
            set 
            {
                if (value)
                {
                    lblHeaderWFItemGroup.Enabled = true;
                    lblHeaderWFItemType.Enabled = true;
                    lblHeaderWFItemDueDate.Enabled = true;
                    lblHeaderWFItemOwner.Enabled = true;
                    btnChangeDueDate.Enabled = true;
                    btnChangeWFItemGroup.Enabled = true;
                    btnChangeWFItemType.Enabled = true;
                }
                else
                {
                    lblHeaderWFItemGroup.Enabled = false;
                    lblHeaderWFItemType.Enabled = false;
                    lblHeaderWFItemDueDate.Enabled = false;
                    lblHeaderWFItemOwner.Enabled = false;
                    btnChangeDueDate.Enabled = false;
                    btnChangeWFItemGroup.Enabled = false;
                    btnChangeWFItemType.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Starts at the immediate parent and walks up through the ancestors to the first
        /// DockContent, where it sets both TabText and Text, then stops. With no parent, or no
        /// DockContent among the ancestors, nothing changes.
        /// </summary>
        public string ParentControlText
        {
            set
            {
                if (this.Parent != null)
                    for (Control ctl = this.Parent; ctl != null; ctl = ctl.Parent)
                    {
                        if (ctl is  Platform.WinFormsUIControls.DockControls.DockContent)
                        {
                            ((Platform.WinFormsUIControls.DockControls.DockContent)ctl).TabText = value;
                            ctl.Text = value;
                            break;
                        }
                    }
            }
        }

        /// <summary>
        /// Sets only the direct parent's Text and does no ancestor search, unlike
        /// ParentControlText. A null parent makes this a no-op.
        /// </summary>
        public string Title
        {
            set 
            { 
                if (this.Parent != null)
                    this.Parent.Text = value;
 
            }
        }

        /// <summary>
        /// The header setters replace the design-time label texts. The owner, due-date, type and
        /// group headers are LinkLabels and stay clickable after the change.
        /// </summary>
        public string ItemTitleHeader
        {
            set { lblHeaderWFItemTitle.Text = value; }
        }
       
        public string ItemDueDateHeader
        {
            set { lblHeaderWFItemDueDate.Text = value; }
        }
       
        public string ItemDateHeader
        {
            set { lblHeaderWFItemDate.Text = value; }
        }
       
        public string ItemStateHeader
        {
            set { lblHeaderWFItemState.Text = value; }
        }
       
        public string ItemOwnerHeader
        {
            set { lblHeaderWFItemOwner.Text = value; }
        }
       
        public string ItemUserHeader
        {
            set { lblHeaderWFItemUser.Text = value; }
        }
       
        public string ItemTypeHeader
        {
            set { lblHeaderWFItemType.Text = value; }
        }
        
        public string ItemGroupHeader
        {
            set { lblHeaderWFItemGroup.Text = value; }
        }
        
        /// <summary>
        /// Write-only. Assigning an item fills the boxes at once through PopulateControl. A null
        /// item throws on its first member access there.
        /// </summary>
        public IWFItem CurrentWFItemInfo
        {
            set
            {
                PopulateControl(value);
            }
        }

        #endregion



        #region PopulateControl


         void PopulateControl(IWFItem wfItem)
        {
            // ToShortDateString formats with the current culture, so the same date can display
            // differently on different machines.
            txtWFItemDate.Text = wfItem.DateCreated.ToShortDateString();
            txtWFItemDueDate.Text = wfItem.DateDue.ToShortDateString();

            txtWFItemNO.Text = wfItem.ItemID;
            txtWFItemOwner.Text = wfItem.OwnedBy;
            txtWFItemState.Text = wfItem.StatusText;
            txtWFItemType.Text =wfItem.ItemTypeName;
            txtWFItemUser.Text = wfItem.CheckedOutBy;

            // A missing group shows as empty text instead of failing on DisplayName.
            if (wfItem.ItemGroup != null) txtWFItemGroup.Text = wfItem.ItemGroup.DisplayName;
            else txtWFItemGroup.Text = string.Empty;

            // In the non-overdue branch the colours are copied back from txtWFItemDate. Without
            // that, the red from an earlier overdue item would stay when a later item is not
            // overdue.
            if (wfItem.OverDue)
            {
                txtWFItemDueDate.BackColor = Color.Red;
                txtWFItemDueDate.ForeColor = Color.White;
            }
            else
            {
                txtWFItemDueDate.BackColor = txtWFItemDate.BackColor;
                txtWFItemDueDate.ForeColor = txtWFItemDate.ForeColor;
            }
        }

        #endregion

        /// <summary>
        /// Empties all eight text boxes and resets the due-date colours in the same way as the
        /// non-overdue branch, so a cleared control shows no leftover red.
        /// </summary>
        public void ClearContents()
        {
            txtWFItemDate.Text = string.Empty;
            txtWFItemDueDate.Text = string.Empty;
            txtWFItemNO.Text =string.Empty;
            txtWFItemOwner.Text = string.Empty;
            txtWFItemState.Text = string.Empty;
            txtWFItemType.Text = string.Empty;
            txtWFItemUser.Text = string.Empty;
            txtWFItemGroup.Text = string.Empty;
            
            txtWFItemDueDate.BackColor = txtWFItemDate.BackColor;
            txtWFItemDueDate.ForeColor = txtWFItemDate.ForeColor;
        }

        #region Events

        /// <summary>
        /// Occurs when the set due date event trigger
        /// </summary>
        public event EventHandler WFItemSetDueDate;
        /// <summary>
        /// Raises the event only when at least one handler is attached; with no subscriber, the
        /// click has no effect.
        /// </summary>
        void OnSetDueDate(object o, EventArgs e)
        {
            if (this.WFItemSetDueDate != null)
                this.WFItemSetDueDate(o, e);
        }


        /// <summary>
        /// Occurs when the set Group event trigger
        /// </summary>
        public event EventHandler WFItemSetGroup;
        void OnSetGroup(object o, EventArgs e)
        {
            if (this.WFItemSetGroup != null)
                this.WFItemSetGroup(o, e);
        }

        /// <summary>
        /// Occurs when the set type event trigger
        /// </summary>
        public event EventHandler WFItemSetType;
        void OnSetType(object o, EventArgs e)
        {
            if (this.WFItemSetType != null)
                this.WFItemSetType(o, e);
        }


        /// <summary>
        /// Occurs when the set owner event trigger
        /// </summary>
        public event EventHandler WFItemSetOwner;
        /// <summary>
        /// The owner event comes only from its link label click, because no owner button exists.
        /// </summary>
        void OnSetOwner(object o, EventArgs e)
        {
            if (this.WFItemSetOwner != null)
                this.WFItemSetOwner(o, e);
        }
        #endregion

    }
}
