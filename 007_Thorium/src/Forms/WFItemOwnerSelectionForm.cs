/*
 * Selection dialog for the owner of cases. The presenter sets CurrentUser, then ValidUsers, which
 * lists the current user first, then CurrentOwner to select by user name. OK raises
 * WFItemOwnerSelected and the handler reads SelectedOwner. Delete raises WFItemOwnerDeleted, marks
 * the result OK and closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Platform.Core.Authentication;
using Platform.Core.MVP.WinForms;
using Platform.Core.MVP.WinForms.Configuration;
using Platform.Core.Presenter;
using Platform.Core.Presenter.ViewInterfaces;

namespace Thorium.Forms
{
    /// <summary>
    /// Chooses the owner of one or more cases: the current user first, then the other users who may
    /// own cases. Delete leaves the cases without an owner.
    /// </summary>
    [WinFormsView(TaskType = typeof(MainTask), ViewName = "WFItemOwnerSelectionView", ShowModal = true)]
    public class WFItemOwnerSelectionForm : ListSelectionForm, IWFItemOwnerSelectionView
    {
        #region Designer fields
        private Button btnDelete;
        #endregion

        #region Private fields
        /// <summary>
        /// Read when ValidUsers is set, so it must be assigned before ValidUsers to appear in the
        /// list.
        /// </summary>
        private User m_objCurrentUser;
        #endregion

        #region Constructor
        public WFItemOwnerSelectionForm()
        {
            InitializeComponent();
            btnDelete.Click += delegate
            {
                if (WFItemOwnerDeleted != null)
                    WFItemOwnerDeleted(this, EventArgs.Empty);
                // Marks the result OK before closing, although the list selection was not accepted
                // through OK.
                WindowResult = DialogWindowResultTypes.OK;
                Close();
            };
        }

        /// <summary>
        /// Runs after the base constructor has built lstItems. It shows each user by DisplayName
        /// and adds Delete to the base class's button panel.
        /// </summary>
        private void InitializeComponent()
        {
            btnDelete = new Button();
            SuspendLayout();
            // 
            // lstItems
            // 
            lstItems.DisplayMember = "DisplayName";
            // 
            // btnDelete
            // 
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(75, 23);
            btnDelete.TabIndex = 2;
            btnDelete.Text = "Delete";
            // 
            // WFItemOwnerSelectionForm
            // 
            pnlButtons.Controls.Add(btnDelete);
            Name = "WFItemOwnerSelectionForm";
            ResumeLayout(false);
        }
        #endregion

        protected override void OnItemSelected()
        {
            if (WFItemOwnerSelected != null)
                WFItemOwnerSelected(this, EventArgs.Empty);
        }

        #region IWFItemOwnerSelectionView Members
        public string ButtonDeleteText
        {
            set { btnDelete.Text = value; }
        }

        public List<User> ValidUsers
        {
            set
            {
                // The current user goes in first, then the given users in their order. If the
                // given list also holds the current user, that user appears twice.
                List<User> lstUsers = new List<User>();
                if (m_objCurrentUser != null)
                    lstUsers.Add(m_objCurrentUser);
                if (value != null)
                    lstUsers.AddRange(value);
                SetItems(lstUsers);
            }
        }

        public User CurrentUser
        {
            get { return m_objCurrentUser; }
            set { m_objCurrentUser = value; }
        }

        /// <summary>
        /// The user name of the chosen user.
        /// </summary>
        public string SelectedOwner
        {
            // Returns an empty string, not null, when no row is selected.
            get { return lstItems.SelectedItem == null ? string.Empty : ((User)lstItems.SelectedItem).UserName; }
        }

        public string CurrentOwner
        {
            // Compares user names with ordinal string equality and selects the first match. If the
            // current user is the owner, the top row is selected.
            set { SelectItem(objUser => ((User)objUser).UserName == value); }
        }

        public event EventHandler WFItemOwnerSelected;
        public event EventHandler WFItemOwnerDeleted;
        #endregion
    }
}
