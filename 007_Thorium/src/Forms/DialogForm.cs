/*
 * Builds the shared OK and Cancel bar and its handling for the case dialogs; subclasses override
 * Accept to raise their own event and may refuse OK. WindowResult starts as Cancel and becomes OK
 * only after Accept returns true. Closing the window any other way leaves it at Cancel unless a
 * caller sets it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Platform.Core.MVP.WinForms;

namespace Thorium.Forms
{
    /// <summary>
    /// Base of the small modal dialogs of cases: OK and Cancel in a row along the bottom, whatever the
    /// height that a dialog gives itself. OK closes the
    /// dialog with OK once Accept has handed the choice to the presenter; the caller reads
    /// WindowResult after the dialog is closed.
    /// </summary>
    public class DialogForm : WinFormsView
    {
        #region Designer fields
        protected FlowLayoutPanel pnlButtons;
        protected Button btnOK;
        protected Button btnCancel;
        #endregion

        #region Private fields
        private DialogWindowResultTypes m_enuWindowResult = DialogWindowResultTypes.Cancel;
        #endregion

        #region Constructor
        public DialogForm()
        {
            InitializeComponent();
            // Accept runs before the result is set, so a subclass that returns false keeps the
            // dialog open and the result unchanged.
            btnOK.Click += delegate
            {
                if (!Accept())
                    return;
                m_enuWindowResult = DialogWindowResultTypes.OK;
                Close();
            };
            btnCancel.Click += delegate
            {
                m_enuWindowResult = DialogWindowResultTypes.Cancel;
                Close();
            };
        }

        /// <summary>
        /// The bar flows right to left, so Cancel, added first, sits at the right edge with OK to
        /// its left. AcceptButton and CancelButton make Enter and Esc press these buttons, so the
        /// keys go through the same handlers.
        /// </summary>
        private void InitializeComponent()
        {
            pnlButtons = new FlowLayoutPanel();
            btnOK = new Button();
            btnCancel = new Button();
            pnlButtons.SuspendLayout();
            SuspendLayout();
            // 
            // pnlButtons
            // 
            pnlButtons.Controls.AddRange(new Control[] { btnCancel, btnOK });
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            pnlButtons.Name = "pnlButtons";
            pnlButtons.Padding = new Padding(6);
            pnlButtons.Size = new Size(360, 41);
            pnlButtons.TabIndex = 10;
            // 
            // btnOK
            // 
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 0;
            btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "Cancel";
            // 
            // DialogForm
            // 
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(360, 260);
            Controls.Add(pnlButtons);
            Font = new Font("Verdana", 8.25F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DialogForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            pnlButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

        #region Protected methods
        /// <summary>
        /// Hands the choice to the presenter; false keeps the dialog open.
        /// </summary>
        protected virtual bool Accept()
        {
            return true;
        }
        #endregion

        #region Public properties
        public string Title
        {
            set { Text = value; }
        }

        public string ButtonOKText
        {
            set { btnOK.Text = value; }
        }

        public string ButtonCancelText
        {
            set { btnCancel.Text = value; }
        }

        public DialogWindowResultTypes WindowResult
        {
            get { return m_enuWindowResult; }
            set { m_enuWindowResult = value; }
        }
        #endregion
    }
}
