/*
 * Shows a bold message above two buttons and turns their clicks into the Accepted and Declined
 * events, raised with this control as sender and empty arguments. The three properties are
 * write-only and change only the label and button texts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Thorium.Controls
{
    /// <summary>
    /// Asks whether a document that was matched to the case as a possible match belongs to it.
    /// </summary>
    public class AcceptDeclineMatchControl : UserControl
    {
        #region Designer fields
        private Label lblMessage;
        private Button btnAccept;
        private Button btnDecline;
        #endregion

        #region Events
        public event EventHandler Accepted;
        public event EventHandler Declined;
        #endregion

        #region Constructor
        public AcceptDeclineMatchControl()
        {
            InitializeComponent();
            // Each handler checks for subscribers first, so a click with no listener does nothing
            // instead of throwing.
            btnAccept.Click += delegate
            {
                if (Accepted != null)
                    Accepted(this, EventArgs.Empty);
            };
            btnDecline.Click += delegate
            {
                if (Declined != null)
                    Declined(this, EventArgs.Empty);
            };
        }

        private void InitializeComponent()
        {
            lblMessage = new Label();
            btnAccept = new Button();
            btnDecline = new Button();
            SuspendLayout();
            // 
            // lblMessage
            // 
            lblMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblMessage.Font = new Font("Verdana", 9F, FontStyle.Bold);
            lblMessage.Location = new Point(8, 8);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(469, 48);
            lblMessage.TabIndex = 0;
            // 
            // btnAccept
            // 
            btnAccept.BackColor = Color.LightGreen;
            btnAccept.Location = new Point(8, 64);
            btnAccept.Name = "btnAccept";
            btnAccept.Size = new Size(100, 25);
            btnAccept.TabIndex = 1;
            btnAccept.Text = "Accept";
            btnAccept.UseVisualStyleBackColor = false;
            // 
            // btnDecline
            // 
            btnDecline.BackColor = Color.LightCoral;
            btnDecline.Location = new Point(116, 64);
            btnDecline.Name = "btnDecline";
            btnDecline.Size = new Size(100, 25);
            btnDecline.TabIndex = 2;
            btnDecline.Text = "Decline";
            btnDecline.UseVisualStyleBackColor = false;
            // 
            // AcceptDeclineMatchControl
            // 
            Controls.Add(lblMessage);
            Controls.Add(btnAccept);
            Controls.Add(btnDecline);
            Name = "AcceptDeclineMatchControl";
            Size = new Size(485, 97);
            ResumeLayout(false);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Setting this replaces the designer's "Accept" caption; there is no getter.
        /// </summary>
        public string AcceptButtonText
        {
            set { btnAccept.Text = value; }
        }

        public string DeclineButtonText
        {
            set { btnDecline.Text = value; }
        }

        public string MessageText
        {
            set { lblMessage.Text = value; }
        }
        #endregion
    }
}
