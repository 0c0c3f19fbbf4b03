/*
 * Shows a read-only history list with the date, user and event text of each entry. Callers replace
 * the whole list through Histories and set the parent's caption through Title. It raises no
 * events, and DocumentHistoryControl reuses it unchanged.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Platform.Core.MVP.WinForms;
using Platform.Core.Objects;
using Platform.Core.Presenter.ViewInterfaces;

namespace Thorium.Controls
{
    /// <summary>
    /// The history of a document or a case.
    /// </summary>
    public class HistoryControl : WinUserControlView, IHistoryView
    {
        #region Designer fields
        private ListView lstHistory;
        private ColumnHeader colDate;
        private ColumnHeader colUser;
        private ColumnHeader colText;
        #endregion

        #region Constructor
        public HistoryControl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lstHistory = new ListView();
            colDate = new ColumnHeader();
            colUser = new ColumnHeader();
            colText = new ColumnHeader();
            SuspendLayout();
            // 
            // lstHistory
            // 
            lstHistory.Columns.AddRange(new ColumnHeader[] { colDate, colUser, colText });
            lstHistory.Dock = DockStyle.Fill;
            lstHistory.FullRowSelect = true;
            lstHistory.Name = "lstHistory";
            lstHistory.TabIndex = 0;
            lstHistory.View = View.Details;
            colDate.Text = "Date";
            colDate.Width = 110;
            colUser.Text = "User";
            colUser.Width = 70;
            colText.Text = "Event";
            colText.Width = 200;
            // 
            // HistoryControl
            // 
            Controls.Add(lstHistory);
            Name = "HistoryControl";
            Size = new Size(242, 120);
            ResumeLayout(false);
        }
        #endregion

        #region IHistoryView Members
        public List<History> Histories
        {
            set
            {
                // Rows are cleared before the refill, so a null list empties the view. Dates use
                // the culture's short "g" pattern.
                lstHistory.Items.Clear();
                if (value == null)
                    return;
                foreach (History objHistory in value)
                    lstHistory.Items.Add(new ListViewItem(new string[] { objHistory.DateCreated.ToString("g"), objHistory.HistoryUser, objHistory.HistoryText }));
            }
        }

        public string Title
        {
            set
            {
                if (Parent != null)
                    Parent.Text = value;
            }
        }
        #endregion
    }
}
