/*
 * Shows the current due date as text and lets the user pick a new one in a short-format date
 * picker. The presenter sets CurrentDate, which also preselects that date in the picker. On OK the
 * dialog raises DateSelected and closes, and SelectedDate remains there to be read.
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
    /// Chooses the due date of one or more cases, starting from the current one.
    /// </summary>
    [WinFormsView(TaskType = typeof(MainTask), ViewName = "DateSelectionView", ShowModal = true)]
    public class DateSelectionForm : DialogForm, IDateSelectionView
    {
        #region Designer fields
        private Label lblCurrentDateHeader;
        private Label lblCurrentDate;
        private Label lblNewDateHeader;
        private DateTimePicker dtpNewDate;
        #endregion

        #region Constructor
        public DateSelectionForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblCurrentDateHeader = new Label();
            lblCurrentDate = new Label();
            lblNewDateHeader = new Label();
            dtpNewDate = new DateTimePicker();
            SuspendLayout();
            // 
            // lblCurrentDateHeader
            // 
            lblCurrentDateHeader.Location = new Point(12, 15);
            lblCurrentDateHeader.Name = "lblCurrentDateHeader";
            lblCurrentDateHeader.Size = new Size(110, 20);
            lblCurrentDateHeader.Text = "Current date";
            // 
            // lblCurrentDate
            // 
            lblCurrentDate.Location = new Point(128, 15);
            lblCurrentDate.Name = "lblCurrentDate";
            lblCurrentDate.Size = new Size(150, 20);
            // 
            // lblNewDateHeader
            // 
            lblNewDateHeader.Location = new Point(12, 45);
            lblNewDateHeader.Name = "lblNewDateHeader";
            lblNewDateHeader.Size = new Size(110, 20);
            lblNewDateHeader.Text = "New date";
            // 
            // dtpNewDate
            // 
            dtpNewDate.Format = DateTimePickerFormat.Short;
            dtpNewDate.Location = new Point(128, 42);
            dtpNewDate.Name = "dtpNewDate";
            dtpNewDate.Size = new Size(150, 20);
            dtpNewDate.TabIndex = 0;
            // 
            // DateSelectionForm
            // 
            ClientSize = new Size(360, 110);
            Controls.AddRange(new Control[] { lblCurrentDateHeader, lblCurrentDate, lblNewDateHeader, dtpNewDate });
            Name = "DateSelectionForm";
            ResumeLayout(false);
        }
        #endregion

        protected override bool Accept()
        {
            if (DateSelected != null)
                DateSelected(this, EventArgs.Empty);
            return true;
        }

        #region IDateSelectionView Members
        public string CurrentDateLabelText
        {
            set { lblCurrentDateHeader.Text = value; }
        }

        public string NewDateLabelText
        {
            set { lblNewDateHeader.Text = value; }
        }

        public DateTime CurrentDate
        {
            set
            {
                // The custom format always gives year, month and day joined by hyphens, whatever
                // the user's date pattern.
                lblCurrentDate.Text = value.ToString("yyyy-MM-dd");
                // The picker throws when given a value outside MinDate..MaxDate, so such a date
                // appears only in the label and the picker keeps its earlier value.
                if (value >= dtpNewDate.MinDate && value <= dtpNewDate.MaxDate)
                    dtpNewDate.Value = value;
            }
        }

        public DateTime SelectedDate
        {
            // Only the date part is returned; any time of day the picker holds becomes midnight.
            get { return dtpNewDate.Value.Date; }
        }

        public event EventHandler DateSelected;
        #endregion
    }
}
