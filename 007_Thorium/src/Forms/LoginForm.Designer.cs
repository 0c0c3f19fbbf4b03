using System.Windows.Forms;

using Platform.WinFormsUIControls.Controls;
using Platform.WinFormsUIControls.Forms;
using Platform.WinFormsUIControls.ThemedControls;

using Thorium.Controls;

namespace Thorium.Forms {
    /// <summary>
    /// Summary description for Login.
    /// </summary>
    public partial class LoginForm {

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Platform.WinFormsUIControls.ThemedControls.XPLetterBox xpLetterBox1;
        private Platform.WinFormsUIControls.Controls.GlassButton btnLogin;
        internal System.Windows.Forms.Label lblLoginInformation;
        internal System.Windows.Forms.LinkLabel lblCopyright;
        private Platform.WinFormsUIControls.Controls.TextBoxCore txtUserName;
        internal System.Windows.Forms.PictureBox picLoginIdentification;
        internal System.Windows.Forms.PictureBox PictureBox1;
        private Platform.WinFormsUIControls.Controls.TextBoxCore txtPassword;
        internal System.Windows.Forms.Label lblPassword;
        internal System.Windows.Forms.Label lblUsername;
        private Platform.WinFormsUIControls.Providers.XPTextBoxProvider2 xpTextBoxProvider21;
        private GlassButton btnClose;
        private GlassButton btnOptions;
        internal System.Windows.Forms.PictureBox picBadPass;
        internal System.Windows.Forms.PictureBox picBadUser;
        private XPGradientPanel pnlLoginOptions;
        private XPanderPanelList xplstLoginOptions;
        private XPanderPanel xpnlLoginOptions;
        private XPanderPanel xpnlChangePassword;
        private LoginOptionsControl loginOptionsControl1;
        private GlassButton btnCloseLoginOptions;
        private GlassButton btnCloseChangePassword;
        private ChangePasswordControl changePasswordControl1;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
            this.xpLetterBox1 = new Platform.WinFormsUIControls.ThemedControls.XPLetterBox();
            this.pnlLoginOptions = new Platform.WinFormsUIControls.Controls.XPGradientPanel();
            this.xplstLoginOptions = new Platform.WinFormsUIControls.Controls.XPanderPanelList();
            this.xpnlLoginOptions = new Platform.WinFormsUIControls.Controls.XPanderPanel();
            this.btnCloseLoginOptions = new Platform.WinFormsUIControls.Controls.GlassButton();
            this.loginOptionsControl1 = new Thorium.Controls.LoginOptionsControl();
            this.xpnlChangePassword = new Platform.WinFormsUIControls.Controls.XPanderPanel();
            this.changePasswordControl1 = new Thorium.Controls.ChangePasswordControl();
            this.btnCloseChangePassword = new Platform.WinFormsUIControls.Controls.GlassButton();
            this.picBadUser = new System.Windows.Forms.PictureBox();
            this.picBadPass = new System.Windows.Forms.PictureBox();
            this.btnClose = new Platform.WinFormsUIControls.Controls.GlassButton();
            this.btnOptions = new Platform.WinFormsUIControls.Controls.GlassButton();
            this.txtPassword = new Platform.WinFormsUIControls.Controls.TextBoxCore(this.components);
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblUsername = new System.Windows.Forms.Label();
            this.picLoginIdentification = new System.Windows.Forms.PictureBox();
            this.PictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtUserName = new Platform.WinFormsUIControls.Controls.TextBoxCore(this.components);
            this.lblCopyright = new System.Windows.Forms.LinkLabel();
            this.lblLoginInformation = new System.Windows.Forms.Label();
            this.btnLogin = new Platform.WinFormsUIControls.Controls.GlassButton();
            this.xpTextBoxProvider21 = new Platform.WinFormsUIControls.Providers.XPTextBoxProvider2();
            this.xpLetterBox1.SuspendLayout();
            this.pnlLoginOptions.SuspendLayout();
            this.xplstLoginOptions.SuspendLayout();
            this.xpnlLoginOptions.SuspendLayout();
            this.xpnlChangePassword.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBadUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBadPass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLoginIdentification)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // xpLetterBox1
            // 
            this.xpLetterBox1.BackColor = System.Drawing.Color.Transparent;
            this.xpLetterBox1.Controls.Add(this.pnlLoginOptions);
            this.xpLetterBox1.Controls.Add(this.picBadUser);
            this.xpLetterBox1.Controls.Add(this.picBadPass);
            this.xpLetterBox1.Controls.Add(this.btnClose);
            this.xpLetterBox1.Controls.Add(this.btnOptions);
            this.xpLetterBox1.Controls.Add(this.txtPassword);
            this.xpLetterBox1.Controls.Add(this.lblPassword);
            this.xpLetterBox1.Controls.Add(this.lblUsername);
            this.xpLetterBox1.Controls.Add(this.picLoginIdentification);
            this.xpLetterBox1.Controls.Add(this.PictureBox1);
            this.xpLetterBox1.Controls.Add(this.txtUserName);
            this.xpLetterBox1.Controls.Add(this.lblCopyright);
            this.xpLetterBox1.Controls.Add(this.lblLoginInformation);
            this.xpLetterBox1.Controls.Add(this.btnLogin);
            this.xpLetterBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xpLetterBox1.DrawVerticalSplitLine = true;
            this.xpLetterBox1.Font = new System.Drawing.Font("Verdana", 12F);
            this.xpLetterBox1.HeaderText = "ApplicationName";
            this.xpLetterBox1.Location = new System.Drawing.Point(0, 0);
            this.xpLetterBox1.Name = "xpLetterBox1";
            this.xpLetterBox1.Padding = new System.Windows.Forms.Padding(0, 48, 0, 48);
            this.xpLetterBox1.Size = new System.Drawing.Size(580, 400);
            this.xpLetterBox1.TabIndex = 2;
            this.xpLetterBox1.Theme = Platform.WinFormsUIControls.ThemedControls.ThemeStyle.Standard;
            this.xpLetterBox1.ThemeFormat.BottomBodyColor = System.Drawing.Color.Blue;
            this.xpLetterBox1.ThemeFormat.FooterColor = System.Drawing.Color.RoyalBlue;
            this.xpLetterBox1.ThemeFormat.HeaderColor = System.Drawing.Color.RoyalBlue;
            this.xpLetterBox1.ThemeFormat.HeaderTextColor = System.Drawing.Color.White;
            this.xpLetterBox1.ThemeFormat.HeaderTextFont = new System.Drawing.Font("Verdana", 18F, System.Drawing.FontStyle.Bold);
            this.xpLetterBox1.ThemeFormat.TopBodyColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(130)))), ((int)(((byte)(210)))));
            // 
            // pnlLoginOptions
            // 
            this.pnlLoginOptions.Controls.Add(this.xplstLoginOptions);
            this.pnlLoginOptions.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlLoginOptions.EndColor = System.Drawing.Color.DarkBlue;
            this.pnlLoginOptions.Gradient = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pnlLoginOptions.Location = new System.Drawing.Point(0, 283);
            this.pnlLoginOptions.Name = "pnlLoginOptions";
            this.pnlLoginOptions.Size = new System.Drawing.Size(580, 69);
            this.pnlLoginOptions.StartColor = System.Drawing.Color.Blue;
            this.pnlLoginOptions.TabIndex = 20;
            this.pnlLoginOptions.Visible = false;
            // 
            // xplstLoginOptions
            // 
            this.xplstLoginOptions.CaptionStyle = Platform.WinFormsUIControls.Controls.CaptionStyle.Flat;
            this.xplstLoginOptions.ColorScheme = Platform.WinFormsUIControls.Controls.ColorScheme.Blue;
            this.xplstLoginOptions.Controls.Add(this.xpnlLoginOptions);
            this.xplstLoginOptions.Controls.Add(this.xpnlChangePassword);
            this.xplstLoginOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xplstLoginOptions.GradientBackground = System.Drawing.Color.Empty;
            this.xplstLoginOptions.Location = new System.Drawing.Point(0, 0);
            this.xplstLoginOptions.Name = "xplstLoginOptions";
            this.xplstLoginOptions.Padding = new System.Windows.Forms.Padding(3);
            this.xplstLoginOptions.PanelStyle = Platform.WinFormsUIControls.Controls.PanelStyle.Simple;
            this.xplstLoginOptions.ShowBorder = false;
            this.xplstLoginOptions.Size = new System.Drawing.Size(580, 69);
            this.xplstLoginOptions.TabIndex = 0;
            this.xplstLoginOptions.Text = "xPanderPanelList1";
            // 
            // xpnlLoginOptions
            // 
            this.xpnlLoginOptions.BackColor = System.Drawing.Color.Transparent;
            this.xpnlLoginOptions.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xpnlLoginOptions.CaptionFont = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold);
            this.xpnlLoginOptions.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.xpnlLoginOptions.CaptionHeight = 30;
            this.xpnlLoginOptions.CloseIconForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.xpnlLoginOptions.ColorCaptionGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.xpnlLoginOptions.ColorCaptionGradientEnd = System.Drawing.Color.RoyalBlue;
            this.xpnlLoginOptions.ColorCaptionGradientMiddle = System.Drawing.Color.White;
            this.xpnlLoginOptions.ColorFlatCaptionGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.xpnlLoginOptions.ColorFlatCaptionGradientEnd = System.Drawing.Color.RoyalBlue;
            this.xpnlLoginOptions.ColorScheme = Platform.WinFormsUIControls.Controls.ColorScheme.Blue;
            this.xpnlLoginOptions.Controls.Add(this.btnCloseLoginOptions);
            this.xpnlLoginOptions.Controls.Add(this.loginOptionsControl1);
            this.xpnlLoginOptions.Expand = true;
            this.xpnlLoginOptions.ForeColor = System.Drawing.SystemColors.ControlText;
            this.xpnlLoginOptions.Image = null;
            this.xpnlLoginOptions.InnerBorderColor = System.Drawing.Color.White;
            this.xpnlLoginOptions.IsClosable = false;
            this.xpnlLoginOptions.Margin = new System.Windows.Forms.Padding(0);
            this.xpnlLoginOptions.Name = "xpnlLoginOptions";
            this.xpnlLoginOptions.PanelStyle = Platform.WinFormsUIControls.Controls.PanelStyle.Simple;
            this.xpnlLoginOptions.Size = new System.Drawing.Size(574, 33);
            this.xpnlLoginOptions.TabIndex = 0;
            this.xpnlLoginOptions.Text = "Login Options";
            // 
            // btnCloseLoginOptions
            // 
            this.btnCloseLoginOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCloseLoginOptions.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnCloseLoginOptions.GlowColor = System.Drawing.Color.White;
            this.btnCloseLoginOptions.InnerBorderColor = System.Drawing.Color.Transparent;
            this.btnCloseLoginOptions.Location = new System.Drawing.Point(244, 178);
            this.btnCloseLoginOptions.Name = "btnCloseLoginOptions";
            this.btnCloseLoginOptions.OuterBorderColor = System.Drawing.Color.Transparent;
            this.btnCloseLoginOptions.Size = new System.Drawing.Size(86, 35);
            this.btnCloseLoginOptions.TabIndex = 1;
            this.btnCloseLoginOptions.Text = "Stäng";
            // 
            // loginOptionsControl1
            // 
            this.loginOptionsControl1.AutoLogin = false;
            this.loginOptionsControl1.BackColor = System.Drawing.Color.Transparent;
            this.loginOptionsControl1.Location = new System.Drawing.Point(57, 59);
            this.loginOptionsControl1.Margin = new System.Windows.Forms.Padding(0);
            this.loginOptionsControl1.MaximumSize = new System.Drawing.Size(460, 100);
            this.loginOptionsControl1.MinimumSize = new System.Drawing.Size(460, 100);
            this.loginOptionsControl1.Name = "loginOptionsControl1";
            this.loginOptionsControl1.SavePassWord = false;
            this.loginOptionsControl1.SaveUserNameOnCurrentMachine = false;
            this.loginOptionsControl1.Size = new System.Drawing.Size(460, 100);
            this.loginOptionsControl1.TabIndex = 0;
            // 
            // xpnlChangePassword
            // 
            this.xpnlChangePassword.BackColor = System.Drawing.Color.Transparent;
            this.xpnlChangePassword.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xpnlChangePassword.CaptionFont = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold);
            this.xpnlChangePassword.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.xpnlChangePassword.CaptionHeight = 30;
            this.xpnlChangePassword.CloseIconForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.xpnlChangePassword.ColorCaptionGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.xpnlChangePassword.ColorCaptionGradientEnd = System.Drawing.Color.RoyalBlue;
            this.xpnlChangePassword.ColorCaptionGradientMiddle = System.Drawing.Color.White;
            this.xpnlChangePassword.ColorFlatCaptionGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.xpnlChangePassword.ColorFlatCaptionGradientEnd = System.Drawing.Color.RoyalBlue;
            this.xpnlChangePassword.ColorScheme = Platform.WinFormsUIControls.Controls.ColorScheme.Blue;
            this.xpnlChangePassword.Controls.Add(this.changePasswordControl1);
            this.xpnlChangePassword.Controls.Add(this.btnCloseChangePassword);
            this.xpnlChangePassword.ForeColor = System.Drawing.SystemColors.ControlText;
            this.xpnlChangePassword.Image = null;
            this.xpnlChangePassword.InnerBorderColor = System.Drawing.Color.White;
            this.xpnlChangePassword.IsClosable = false;
            this.xpnlChangePassword.Margin = new System.Windows.Forms.Padding(0);
            this.xpnlChangePassword.Name = "xpnlChangePassword";
            this.xpnlChangePassword.PanelStyle = Platform.WinFormsUIControls.Controls.PanelStyle.Simple;
            this.xpnlChangePassword.Size = new System.Drawing.Size(574, 30);
            this.xpnlChangePassword.TabIndex = 1;
            this.xpnlChangePassword.Text = "Change Password";
            // 
            // changePasswordControl1
            // 
            this.changePasswordControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.changePasswordControl1.BackColor = System.Drawing.Color.Transparent;
            this.changePasswordControl1.Location = new System.Drawing.Point(57, 47);
            this.changePasswordControl1.Margin = new System.Windows.Forms.Padding(0);
            this.changePasswordControl1.MaximumSize = new System.Drawing.Size(460, 150);
            this.changePasswordControl1.MinimumSize = new System.Drawing.Size(460, 150);
            this.changePasswordControl1.Name = "changePasswordControl1";
            this.changePasswordControl1.NewPassword = "";
            this.changePasswordControl1.Password = "";
            this.changePasswordControl1.RetypedPassword = "";
            this.changePasswordControl1.Size = new System.Drawing.Size(460, 150);
            this.changePasswordControl1.TabIndex = 3;
            this.changePasswordControl1.Username = "";
            // 
            // btnCloseChangePassword
            // 
            this.btnCloseChangePassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCloseChangePassword.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnCloseChangePassword.GlowColor = System.Drawing.Color.White;
            this.btnCloseChangePassword.InnerBorderColor = System.Drawing.Color.Transparent;
            this.btnCloseChangePassword.Location = new System.Drawing.Point(244, 219);
            this.btnCloseChangePassword.Name = "btnCloseChangePassword";
            this.btnCloseChangePassword.OuterBorderColor = System.Drawing.Color.Transparent;
            this.btnCloseChangePassword.Size = new System.Drawing.Size(86, 35);
            this.btnCloseChangePassword.TabIndex = 2;
            this.btnCloseChangePassword.Text = "Stäng2";
            // 
            // picBadUser
            // 
            this.picBadUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picBadUser.Image = ((System.Drawing.Image)(resources.GetObject("picBadUser.Image")));
            this.picBadUser.Location = new System.Drawing.Point(405, 151);
            this.picBadUser.Name = "picBadUser";
            this.picBadUser.Size = new System.Drawing.Size(50, 50);
            this.picBadUser.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picBadUser.TabIndex = 19;
            this.picBadUser.TabStop = false;
            this.picBadUser.Visible = false;
            // 
            // picBadPass
            // 
            this.picBadPass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picBadPass.Image = ((System.Drawing.Image)(resources.GetObject("picBadPass.Image")));
            this.picBadPass.Location = new System.Drawing.Point(405, 210);
            this.picBadPass.Name = "picBadPass";
            this.picBadPass.Size = new System.Drawing.Size(50, 50);
            this.picBadPass.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picBadPass.TabIndex = 18;
            this.picBadPass.TabStop = false;
            this.picBadPass.Visible = false;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Red;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold);
            this.btnClose.GlowColor = System.Drawing.Color.White;
            this.btnClose.InnerBorderColor = System.Drawing.Color.Gainsboro;
            this.btnClose.Location = new System.Drawing.Point(544, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.OuterBorderColor = System.Drawing.Color.Transparent;
            this.btnClose.ShineColor = System.Drawing.Color.Black;
            this.btnClose.Size = new System.Drawing.Size(33, 28);
            this.btnClose.TabIndex = 17;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "X";
            // 
            // btnOptions
            // 
            this.btnOptions.AutoSize = true;
            this.btnOptions.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnOptions.GlowColor = System.Drawing.Color.White;
            this.btnOptions.InnerBorderColor = System.Drawing.Color.Transparent;
            this.btnOptions.Location = new System.Drawing.Point(305, 271);
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.OuterBorderColor = System.Drawing.Color.Transparent;
            this.btnOptions.Size = new System.Drawing.Size(86, 35);
            this.btnOptions.TabIndex = 16;
            this.btnOptions.Text = "Options";
            // 
            // txtPassword
            // 
            this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.xpTextBoxProvider21.SetFocusLineColor(this.txtPassword, System.Drawing.Color.Lime);
            this.txtPassword.Location = new System.Drawing.Point(305, 229);
            this.txtPassword.Name = "txtPassword";
            this.xpTextBoxProvider21.SetRenderTextbox(this.txtPassword, true);
            this.txtPassword.Size = new System.Drawing.Size(253, 20);
            this.txtPassword.TabIndex = 15;
            this.xpTextBoxProvider21.SetTextBoxShadowPixels(this.txtPassword, 14);
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // lblPassword
            // 
            this.lblPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPassword.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblPassword.ForeColor = System.Drawing.Color.White;
            this.lblPassword.Location = new System.Drawing.Point(302, 210);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(224, 16);
            this.lblPassword.TabIndex = 14;
            this.lblPassword.Text = "Password";
            // 
            // lblUsername
            // 
            this.lblUsername.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUsername.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblUsername.ForeColor = System.Drawing.Color.White;
            this.lblUsername.Location = new System.Drawing.Point(302, 151);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(224, 16);
            this.lblUsername.TabIndex = 13;
            this.lblUsername.Text = "Username";
            // 
            // picLoginIdentification
            // 
            this.picLoginIdentification.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picLoginIdentification.Image = ((System.Drawing.Image)(resources.GetObject("picLoginIdentification.Image")));
            this.picLoginIdentification.Location = new System.Drawing.Point(305, 63);
            this.picLoginIdentification.Name = "picLoginIdentification";
            this.picLoginIdentification.Size = new System.Drawing.Size(73, 73);
            this.picLoginIdentification.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picLoginIdentification.TabIndex = 12;
            this.picLoginIdentification.TabStop = false;
            // 
            // PictureBox1
            // 
            this.PictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.PictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.PictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("PictureBox1.Image")));
            this.PictureBox1.Location = new System.Drawing.Point(77, 170);
            this.PictureBox1.Name = "PictureBox1";
            this.PictureBox1.Size = new System.Drawing.Size(152, 152);
            this.PictureBox1.TabIndex = 11;
            this.PictureBox1.TabStop = false;
            // 
            // txtUserName
            // 
            this.txtUserName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUserName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.xpTextBoxProvider21.SetFocusLineColor(this.txtUserName, System.Drawing.Color.Lime);
            this.txtUserName.Location = new System.Drawing.Point(305, 170);
            this.txtUserName.Name = "txtUserName";
            this.xpTextBoxProvider21.SetRenderTextbox(this.txtUserName, true);
            this.txtUserName.Size = new System.Drawing.Size(253, 20);
            this.txtUserName.TabIndex = 10;
            this.xpTextBoxProvider21.SetTextBoxShadowPixels(this.txtUserName, 14);
            // 
            // lblCopyright
            // 
            this.lblCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCopyright.BackColor = System.Drawing.Color.Transparent;
            this.lblCopyright.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCopyright.ForeColor = System.Drawing.Color.White;
            this.lblCopyright.LinkColor = System.Drawing.Color.White;
            this.lblCopyright.Location = new System.Drawing.Point(4, 383);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(160, 14);
            this.lblCopyright.TabIndex = 9;
            this.lblCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLoginInformation
            // 
            this.lblLoginInformation.BackColor = System.Drawing.Color.Transparent;
            this.lblLoginInformation.Font = new System.Drawing.Font("Verdana", 12F);
            this.lblLoginInformation.ForeColor = System.Drawing.Color.Black;
            this.lblLoginInformation.Location = new System.Drawing.Point(12, 63);
            this.lblLoginInformation.Name = "lblLoginInformation";
            this.lblLoginInformation.Size = new System.Drawing.Size(273, 104);
            this.lblLoginInformation.TabIndex = 4;
            this.lblLoginInformation.Text = "lblLoginInformation";
            this.lblLoginInformation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnLogin
            // 
            this.btnLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLogin.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnLogin.GlowColor = System.Drawing.Color.White;
            this.btnLogin.InnerBorderColor = System.Drawing.Color.Transparent;
            this.btnLogin.Location = new System.Drawing.Point(472, 271);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.OuterBorderColor = System.Drawing.Color.Transparent;
            this.btnLogin.Size = new System.Drawing.Size(86, 35);
            this.btnLogin.TabIndex = 0;
            this.btnLogin.Text = "Login";
            // 
            // LoginForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(580, 400);
            this.Controls.Add(this.xpLetterBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximumSize = new System.Drawing.Size(580, 400);
            this.MinimumSize = new System.Drawing.Size(580, 400);
            this.Name = "LoginForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.xpLetterBox1.ResumeLayout(false);
            this.xpLetterBox1.PerformLayout();
            this.pnlLoginOptions.ResumeLayout(false);
            this.xplstLoginOptions.ResumeLayout(false);
            this.xpnlLoginOptions.ResumeLayout(false);
            this.xpnlChangePassword.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBadUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBadPass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLoginIdentification)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

    }
}
