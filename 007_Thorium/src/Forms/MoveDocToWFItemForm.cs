/*
 * Dialog that collects the title of the case a document is moved to. The presenter labels the
 * field through WFItemTitleHeader; OK runs Accept, which raises MoveDocument, and the handler
 * reads the trimmed entry from WFItemTitle.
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
    /// Asks for the title of the case that a document goes to.
    /// </summary>
    [WinFormsView(TaskType = typeof(MainTask), ViewName = "MoveDocToWFItemView", ShowModal = true)]
    public class MoveDocToWFItemForm : DialogForm, IMoveDocToWFItemView
    {
        #region Designer fields
        private Label lblWFItemTitle;
        private TextBox txtWFItemTitle;
        #endregion

        #region Constructor
        public MoveDocToWFItemForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblWFItemTitle = new Label();
            txtWFItemTitle = new TextBox();
            SuspendLayout();
            // 
            // lblWFItemTitle
            // 
            lblWFItemTitle.Location = new Point(12, 15);
            lblWFItemTitle.Name = "lblWFItemTitle";
            lblWFItemTitle.Size = new Size(110, 20);
            lblWFItemTitle.Text = "Title";
            // 
            // txtWFItemTitle
            // 
            txtWFItemTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtWFItemTitle.Location = new Point(128, 12);
            txtWFItemTitle.Name = "txtWFItemTitle";
            txtWFItemTitle.Size = new Size(220, 20);
            txtWFItemTitle.TabIndex = 0;
            // 
            // MoveDocToWFItemForm
            // 
            ClientSize = new Size(360, 80);
            Controls.AddRange(new Control[] { lblWFItemTitle, txtWFItemTitle });
            Name = "MoveDocToWFItemForm";
            ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Raises MoveDocument before returning, so the handler reads WFItemTitle while the text
        /// box still holds the entry. An empty or blank title is not refused here: Accept returns
        /// true whatever was typed.
        /// </summary>
        protected override bool Accept()
        {
            if (MoveDocument != null)
                MoveDocument(this, EventArgs.Empty);
            return true;
        }

        #region IMoveDocToWFItemView Members
        public string WFItemTitleHeader
        {
            set { lblWFItemTitle.Text = value; }
        }

        public string WFItemTitle
        {
            // Leading and trailing spaces are cut, so "  Claim 7 " is read as "Claim 7".
            get { return txtWFItemTitle.Text.Trim(); }
        }

        public event EventHandler MoveDocument;
        #endregion
    }
}
