/*
 * Login-window view for changing a password. It lays out four labelled text boxes and a button,
 * and turns the button click into the ChangePassword event. Handlers can read the four text
 * properties, then report the outcome by calling PasswordChanged or ErrorChangingPassword. Both
 * calls empty the new-password boxes and set the message text and colour. The title and label
 * texts are write-only.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Platform.Core.MVP.Core.Configuration.Views;
using Platform.Core.MVP.WinForms;
using Platform.Core.Presenter;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.WinFormsUIControls.Controls;

namespace Thorium.Controls
{
    /// <summary>
    /// Changes the password of a user, in the options panel of the login window: user name, current
    /// password, and the new one twice. The outcome is shown under the button.
    /// </summary>
    [View(typeof(MainTask), "ChangePasswordView")]
    public class ChangePasswordControl : WinUserControlView, IChangePasswordView
    {
        #region Windows Form Designer generated code
        private LabelCore lblUsername;
        private LabelCore lblPassword;
        private LabelCore lblNewPassword;
        private LabelCore lblRetypePassword;
        private LabelCore lblMessage;
        private TextBoxCore txtUsername;
        private TextBoxCore txtPassword;
        private TextBoxCore txtNewPassword;
        private TextBoxCore txtRetypePassword;
        private GlassButton btnChangePassword;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            lblUsername = new LabelCore(components);
            lblPassword = new LabelCore(components);
            lblNewPassword = new LabelCore(components);
            lblRetypePassword = new LabelCore(components);
            lblMessage = new LabelCore(components);
            txtUsername = new TextBoxCore(components);
            txtPassword = new TextBoxCore(components);
            txtNewPassword = new TextBoxCore(components);
            txtRetypePassword = new TextBoxCore(components);
            btnChangePassword = new GlassButton();
            SuspendLayout();
            SetupRow(lblUsername, txtUsername, "Username", 3, 0);
            SetupRow(lblPassword, txtPassword, "Password", 29, 2);
            SetupRow(lblNewPassword, txtNewPassword, "New Password", 55, 4);
            SetupRow(lblRetypePassword, txtRetypePassword, "Retype New Password", 81, 6);
            txtPassword.UseSystemPasswordChar = true;
            txtNewPassword.UseSystemPasswordChar = true;
            txtRetypePassword.UseSystemPasswordChar = true;
            //
            //btnChangePassword
            //
            btnChangePassword.BackColor = Color.DodgerBlue;
            btnChangePassword.Location = new Point(300, 108);
            btnChangePassword.Name = "btnChangePassword";
            btnChangePassword.Size = new Size(150, 30);
            btnChangePassword.TabIndex = 8;
            btnChangePassword.Text = "Change Password";
            //
            //lblMessage
            //
            lblMessage.AutoEllipsis = true;
            lblMessage.BackColor = Color.Transparent;
            lblMessage.Font = new Font("Verdana", 8.25F, FontStyle.Bold);
            lblMessage.ForeColor = Color.White;
            lblMessage.Location = new Point(3, 108);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(290, 40);
            lblMessage.TabIndex = 9;
            //
            //ChangePasswordControl
            //
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.Transparent;
            Controls.Add(btnChangePassword);
            Controls.Add(lblMessage);
            Margin = new Padding(0);
            MaximumSize = new Size(460, 150);
            MinimumSize = new Size(460, 150);
            Name = "ChangePasswordControl";
            Size = new Size(460, 150);
            ResumeLayout(false);
        }

        /// <summary>
        /// Places the label at the left edge, 3 pixels lower than the text box at x 210 so the two
        /// line up, and adds both to Controls. For example, top 29 with tabIndex 2 gives a label at
        /// (3, 32) with tab 2 and a box at (210, 29) with tab 3.
        /// </summary>
        private void SetupRow(LabelCore label, TextBoxCore textBox, string text, int top, int tabIndex)
        {
            label.BackColor = Color.Transparent;
            label.Font = new Font("Verdana", 9F, FontStyle.Bold);
            label.ForeColor = Color.White;
            label.Location = new Point(3, top + 3);
            label.Size = new Size(200, 18);
            label.TabIndex = tabIndex;
            label.Text = text;
            textBox.Location = new Point(210, top);
            textBox.Size = new Size(240, 22);
            textBox.TabIndex = tabIndex + 1;
            Controls.Add(label);
            Controls.Add(textBox);
        }
        #endregion

        /// <summary>
        /// Holds the labels and text boxes created with it so Dispose can release them together;
        /// the button is not created with it.
        /// </summary>
        private IContainer components = null;

        public ChangePasswordControl()
        {
            InitializeComponent();
            btnChangePassword.Click += delegate
            {
                // The previous message is cleared before the event is raised, so an earlier result
                // is not left showing beside the new attempt.
                lblMessage.Text = string.Empty;
                if (ChangePassword != null)
                    ChangePassword(this, EventArgs.Empty);
            };
        }

        #region IChangePasswordView Members
        public string Title
        {
            // Sets the caption of whatever contains this control; before the control has a parent
            // the value is dropped.
            set
            {
                if (Parent != null)
                    Parent.Text = value;
            }
        }

        public string ChangePasswordButtonText
        {
            set { btnChangePassword.Text = value; }
        }

        public string UsernameLabelText
        {
            set { lblUsername.Text = value; }
        }

        public string PasswordLabelText
        {
            set { lblPassword.Text = value; }
        }

        public string NewPasswordLabelText
        {
            set { lblNewPassword.Text = value; }
        }

        public string RetypeNewPasswordLabelText
        {
            set { lblRetypePassword.Text = value; }
        }

        public string Username
        {
            get { return txtUsername.Text; }
            set { txtUsername.Text = value; }
        }

        public string Password
        {
            get { return txtPassword.Text; }
            set { txtPassword.Text = value; }
        }

        public string NewPassword
        {
            get { return txtNewPassword.Text; }
            set { txtNewPassword.Text = value; }
        }

        public string RetypedPassword
        {
            get { return txtRetypePassword.Text; }
            set { txtRetypePassword.Text = value; }
        }

        public event EventHandler ChangePassword;

        /// <summary>
        /// On success the new password is moved into the Password box as the current one, ready for
        /// a further change, and the message is shown in white.
        /// </summary>
        public void PasswordChanged(string Message)
        {
            txtPassword.Text = txtNewPassword.Text;
            txtNewPassword.Clear();
            txtRetypePassword.Clear();
            lblMessage.ForeColor = Color.White;
            lblMessage.Text = Message;
        }

        /// <summary>
        /// On failure the user name and current password stay as typed and only the new-password
        /// boxes are emptied. The message turns red, and a later success sets it back to white.
        /// </summary>
        public void ErrorChangingPassword(string Message)
        {
            txtNewPassword.Clear();
            txtRetypePassword.Clear();
            lblMessage.ForeColor = Color.Red;
            lblMessage.Text = Message;
        }
        #endregion
    }
}
