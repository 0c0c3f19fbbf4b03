/*
 * Shows three option checkboxes under the login view and keeps them consistent: checking
 * save-password forces remember-username on and locks it, and checking auto-login forces both
 * others on and locks them. Each checkbox has two CheckedChanged handlers, one applying these
 * rules and one raising ValuesChanged. This means a presenter that reads the properties also sees
 * changes made by the rules. The properties map straight onto the checkbox states, so setting them
 * from code runs the same rules as a click.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Platform.Core.MVP.Core.Configuration.Views;
using Platform.Core.MVP.WinForms;
using Platform.Core.Presenter;
using Platform.Core.Presenter.ViewInterfaces;
using Platform.WinFormsUIControls;
using Platform.WinFormsUIControls.Controls;

namespace Thorium.Controls
{
	/// <summary>
	/// This is a control that appears underneath the login view
	/// </summary>
	[View(typeof(MainTask), "LoginOptionsView")]
	public class LoginOptionsControl : WinUserControlView, ILoginOptionsView
	{
		#region Windows Form Designer generated code

		private CheckBoxCore chkAutoLogin;
		private CheckBoxCore chkSavePassword;
		private CheckBoxCore chkRememberUsername;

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
			chkAutoLogin = new CheckBoxCore(components);
			chkSavePassword = new CheckBoxCore(components);
			chkRememberUsername = new CheckBoxCore(components);
			SuspendLayout();
			//
			//chkAutoLogin
			//
			chkAutoLogin.AutoEllipsis = true;
			chkAutoLogin.AutoSize = true;
			chkAutoLogin.BackColor = Color.Transparent;
			chkAutoLogin.Font = new Font("Verdana", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
			chkAutoLogin.ForeColor = Color.White;
			chkAutoLogin.Location = new Point(3, 71);
			chkAutoLogin.Name = "chkAutoLogin";
			chkAutoLogin.Size = new Size(96, 18);
			chkAutoLogin.TabIndex = 10;
			chkAutoLogin.Text = "Auto Login";
			chkAutoLogin.UseVisualStyleBackColor = false;
			//
			//chkSavePassword
			//
			chkSavePassword.AutoEllipsis = true;
			chkSavePassword.AutoSize = true;
			chkSavePassword.BackColor = Color.Transparent;
			chkSavePassword.Font = new Font("Verdana", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
			chkSavePassword.ForeColor = Color.White;
			chkSavePassword.Location = new Point(3, 37);
			chkSavePassword.Name = "chkSavePassword";
			chkSavePassword.Size = new Size(384, 18);
			chkSavePassword.TabIndex = 9;
			chkSavePassword.Text = "Save My Password on this machine (use with caution)";
			chkSavePassword.UseVisualStyleBackColor = false;
			//
			//chkRememberUsername
			//
			chkRememberUsername.AutoEllipsis = true;
			chkRememberUsername.AutoSize = true;
			chkRememberUsername.BackColor = Color.Transparent;
			chkRememberUsername.Font = new Font("Verdana", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
			chkRememberUsername.ForeColor = Color.White;
			chkRememberUsername.Location = new Point(3, 3);
			chkRememberUsername.Name = "chkRememberUsername";
			chkRememberUsername.Size = new Size(298, 18);
			chkRememberUsername.TabIndex = 8;
			chkRememberUsername.Text = "Remember My Username on this machine";
			chkRememberUsername.UseVisualStyleBackColor = false;
			//
			//LoginOptionsControl
			//
			AutoScaleMode = AutoScaleMode.None;
			BackColor = Color.Transparent;
			Controls.Add(chkAutoLogin);
			Controls.Add(chkSavePassword);
			Controls.Add(chkRememberUsername);
			Margin = new Padding(0);
			MaximumSize = new Size(460, 100);
			MinimumSize = new Size(460, 100);
			Name = "LoginOptionsControl";
			Size = new Size(460, 100);
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion

		private IContainer components = null;
		
		public LoginOptionsControl()
		{
			InitializeComponent();
			CreateEventHandlers();
		}

		#region Implementation
		
		private void CreateEventHandlers()
		{
			//install event handlers for UI state management etc
			chkAutoLogin.CheckedChanged += chkAutoLogin_CheckedChanged;
			chkSavePassword.CheckedChanged += chkSavePassword_CheckedChanged;
			chkRememberUsername.CheckedChanged += chkRememberUsername_CheckedChanged;
			
			//install a central handler for check values change
			chkAutoLogin.CheckedChanged += CheckedValuesChangedHandler;
			// The rule handlers were attached first, so the rules run before ValuesChanged fires
			// for the clicked box. Boxes changed by the rules raise their own ValuesChanged too,
			// so one click can raise it several times.
			chkRememberUsername.CheckedChanged += CheckedValuesChangedHandler;
			chkSavePassword.CheckedChanged += CheckedValuesChangedHandler;
		}

		private void CheckedValuesChangedHandler(object sender, EventArgs e)
		{
			//any checkbox changed
			if (ValuesChanged != null)
			{
				ValuesChanged(this, EventArgs.Empty);
			}
		}

		private void chkRememberUsername_CheckedChanged(object sender, EventArgs e)
		{
			if (chkRememberUsername.Checked)
			{
			}
		}

		private void chkSavePassword_CheckedChanged(object sender, EventArgs e)
		{
			if (chkSavePassword.Checked)
			{
				// Setting this raises the username box's own CheckedChanged and so another
				// ValuesChanged.
				chkRememberUsername.Checked = true;
				chkRememberUsername.Enabled = false;
			}
			else
			{
				chkRememberUsername.Enabled = true;
				chkSavePassword.Checked = false;
			}
		}

		private void chkAutoLogin_CheckedChanged(object sender, EventArgs e)
		{
			if (chkAutoLogin.Checked)
			{
				// Starting with all three unchecked, one click here raises ValuesChanged three
				// times: once for the username box, once for the password box and once for this
				// box.
				chkRememberUsername.Checked = true;
				chkSavePassword.Checked = true;
				chkRememberUsername.Enabled = false;
				chkSavePassword.Enabled = false;
			}
			else
			{
				chkRememberUsername.Enabled = !chkSavePassword.Checked;
				chkSavePassword.Enabled = true;
			}
		}

		#endregion

		#region Public Properties

		public string Title
		{
			set { if (Parent != null) Parent.Text = value; }
		}

		public bool SaveUserNameOnCurrentMachine
		{
			get { return chkRememberUsername.Checked; }
			set { chkRememberUsername.Checked = value; }
		}

		public bool SavePassWord
		{
			get { return chkSavePassword.Checked; }
			set { chkSavePassword.Checked = value; }
		}

		public bool AutoLogin
		{
			get { return chkAutoLogin.Checked; }
			set
			{
				// Setting true from code also checks and locks the other two boxes.
				chkAutoLogin.Checked = value;
			}
		}

		public string SaveUserNameLabelText
		{
			set { chkRememberUsername.Text = value; }
		}

		public string SavePassWordLabelText
		{
			set { chkSavePassword.Text = value; }
		}

		public string AutoLoginLabelText
		{
			set { chkAutoLogin.Text = value; }
		}

		#endregion

		#region Events

		/// <summary>
		/// Carries no data, so handlers must read the properties to learn the current choices.
		/// </summary>
		public event EventHandler ValuesChanged;

		#endregion
	}
}
