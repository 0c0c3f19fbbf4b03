/*
 * Modal message or yes/no question. The presenter sets the texts, the opacity and which buttons
 * show, then reads WindowResult once the window has closed. OK and Cancel each store their outcome
 * in the private result field before closing the window. The OK and Cancel buttons are also the
 * form's AcceptButton and CancelButton, so Enter and Escape go through the same click handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Platform.Core.MVP.WinForms;
using Platform.Core.MVP.WinForms.Configuration;
using Platform.Core.Presenter;
using Platform.Core.Presenter.ViewInterfaces;

namespace Thorium.Forms
{
    /// <summary>
    /// A message or a question (delete confirmations, validation errors); WindowResult tells the caller
    /// whether it was confirmed.
    /// </summary>
    [WinFormsView(typeof(MainTask), "NotificationView", ShowModal = true)]
    public class NotificationForm : WinFormsView, INotificationView
    {
        #region Designer fields
        private Label lblMessage;
        private Button btnOK;
        private Button btnCancel;
        #endregion

        #region Private fields
        /// <summary>
        /// Starts as Cancel, so a window closed by its title-bar button, without either button
        /// being clicked, reports Cancel.
        /// </summary>
        private DialogWindowResultTypes m_enuWindowResult = DialogWindowResultTypes.Cancel;
        #endregion

        #region Constructor
        public NotificationForm()
        {
            InitializeComponent();
            btnOK.Click += delegate
            {
                // The result is stored before Close, so it is already set when the window closes.
                m_enuWindowResult = DialogWindowResultTypes.OK;
                Close();
            };
            btnCancel.Click += delegate
            {
                m_enuWindowResult = DialogWindowResultTypes.Cancel;
                Close();
            };
        }

        private void InitializeComponent()
        {
            lblMessage = new Label();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            // 
            // lblMessage
            // 
            lblMessage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lblMessage.Location = new Point(12, 12);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(356, 80);
            lblMessage.TabIndex = 0;
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Location = new Point(212, 105);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Location = new Point(293, 105);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            // 
            // NotificationForm
            // 
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(380, 140);
            Controls.AddRange(new Control[] { lblMessage, btnOK, btnCancel });
            Font = new Font("Verdana", 8.25F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "NotificationForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
        #endregion

        #region INotificationView Members
        public string MessageText
        {
            set { lblMessage.Text = value; }
        }

        public string FormText
        {
            set { Text = value; }
        }

        public double FormOpacity
        {
            get { return Opacity; }
            // Goes straight to Form.Opacity, which WinForms holds between 0.0 (invisible) and 1.0
            // (opaque).
            set { Opacity = value; }
        }

        public string ButtonOKText
        {
            set { btnOK.Text = value; }
        }

        public string ButtonCancelText
        {
            set { btnCancel.Text = value; }
        }

        /// <summary>
        /// OK alone shows only the OK button; any other choice shows OK and Cancel.
        /// </summary>
        public MessageBoxButtons Buttons
        {
            set { btnCancel.Visible = value != MessageBoxButtons.OK; }
        }

        /// <summary>
        /// The setter lets a caller set the result before showing the form. A later click on OK or
        /// Cancel overwrites it.
        /// </summary>
        public DialogWindowResultTypes WindowResult
        {
            get { return m_enuWindowResult; }
            set { m_enuWindowResult = value; }
        }
        #endregion
    }
}
