using System;
using System.Drawing;
using System.Windows.Forms;
using Platform.Core.MVP.WinForms;

namespace Thorium.Forms
{
    /// <summary>
    /// Base of the small modal dialogs of cases: OK and Cancel at the bottom right. OK closes the
    /// dialog with OK once Accept has handed the choice to the presenter; the caller reads
    /// WindowResult after the dialog is closed.
    /// </summary>
    public class DialogForm : WinFormsView
    {
        #region Designer fields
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

        private void InitializeComponent()
        {
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Location = new Point(192, 225);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 10;
            btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Location = new Point(273, 225);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 11;
            btnCancel.Text = "Cancel";
            // 
            // DialogForm
            // 
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(360, 260);
            Controls.AddRange(new Control[] { btnOK, btnCancel });
            Font = new Font("Verdana", 8.25F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DialogForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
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
