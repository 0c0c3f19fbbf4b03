/*
 * The login view of a presenter-driven login: the presenter fills in texts through write-only
 * properties, reads Username and Password, and listens for Login, FormLoaded and
 * ApplicationClosed. Clicking Login clears any red error lines, shows a splash screen and raises
 * Login. The presenter then calls one of the failure methods, which ends the splash, marks the
 * fields red and shows the error pictures, or it calls CloseView. A flag separates closing by the
 * user, which exits the application, from closing by CloseView, which does not.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Platform.WinFormsUIControls.Controls;
using Platform.WinFormsUIControls.Forms;
using Platform.WinFormsUIControls.ThemedControls;

using Platform.Core.MVP.Core.Configuration.Views;
using Platform.Core.MVP.WinForms;
using Platform.Core.Presenter;
using Platform.Core.Presenter.ViewInterfaces;

namespace Thorium.Forms {

    /// <summary>
    /// Summary description for Login.
    /// </summary>
    [View(typeof(MainTask), "UserLoginView")]
    public partial class LoginForm : WinFormsView, ILoginUserView {
        #region Private Fields

        /// <summary>
        /// Normal focus-line colours, captured in the constructor so they can be restored after a
        /// failure has turned a line red.
        /// </summary>
        private readonly Color m_colUserFocusCol;
        private readonly Color m_colPassFocusCol;
        /// <summary>
        /// True until the form is closed in code or the close button has already run, so only a
        /// close by the user exits the application.
        /// </summary>
        private bool m_blnUserClosed = true;

        #endregion Private Fields

        #region Events

        public event EventHandler<EventArgs> Login;
        public event EventHandler<EventArgs> FormLoaded;
        public event EventHandler ApplicationClosed;

        #endregion Events

        #region Public Methods

        /// <summary>
        /// Clearing the flag before Close makes the FormClosed handler skip ApplicationClosed and
        /// Application.Exit.
        /// </summary>
        public void CloseView() {
            m_blnUserClosed = false;
            this.Close();
        }


        /// <summary>
        /// Ends the splash shown by the Login click, then marks only the password box, empties it
        /// and puts the caret there for a retry.
        /// </summary>
        public void BadPassWord() {
            SplashScreenEX.EndDisplay();
            xpTextBoxProvider21.SetFocusLineColor(txtPassword, Color.Red);
            txtPassword.Clear();
            txtPassword.Focus();
            picBadPass.Visible = true;
        }


        public void UserDoesNotExist() {
            SplashScreenEX.EndDisplay();
            xpTextBoxProvider21.SetFocusLineColor(txtUserName, Color.Red);
            txtUserName.Clear();
            txtUserName.Focus();
            picBadUser.Visible = true;
        }

        /// <summary>
        /// Marks both boxes and clears only the password, but puts focus on the user name.
        /// </summary>
        public void UserAccountInactive() {
            SplashScreenEX.EndDisplay();
            xpTextBoxProvider21.SetFocusLineColor(txtPassword, Color.Red);
            txtPassword.Clear();
            picBadPass.Visible = true;
            xpTextBoxProvider21.SetFocusLineColor(txtUserName, Color.Red);
            txtUserName.Focus();
            picBadUser.Visible = true;
        }


        /// <summary>
        /// Marks both boxes but clears neither, so the user can resend the same credentials.
        /// </summary>
        public void ServerError() {
            SplashScreenEX.EndDisplay();
            xpTextBoxProvider21.SetFocusLineColor(txtPassword, Color.Red);
            picBadPass.Visible = true;
            xpTextBoxProvider21.SetFocusLineColor(txtUserName, Color.Red);
            txtPassword.Focus();
            picBadUser.Visible = true;
        }

        #endregion Public Methods

        #region Public Properties

        public string Username {
            get {
                return txtUserName.Text;
            }
            set {
                txtUserName.Text = value;
            }
        }


        public string Password {
            get {
                return txtPassword.Text;
            }
            set {
                txtPassword.Text = value;
            }
        }

        public Icon MainApplicationIcon {
            set {
                Icon = value;
            }
        }


        public string ApplicationName {
            set {
                this.Text = value;
                xpLetterBox1.HeaderText = value;
            }
        }

        public string CopyrightInfo {
            set {
                lblCopyright.Text = value;
            }
        }

        public string CompanyWebSite {
            set {
                lblCopyright.Links.Add(new LinkLabel.Link(0, lblCopyright.Text.Length, value));
            }
        }

        public string LoginHeaderText {
            set {
                lblLoginInformation.Text = value;
            }
        }

        public string LabelUserText {
            set {
                lblUsername.Text = value;
            }
        }

        public string LabelPasswordText {
            set {
                lblPassword.Text = value;
            }
        }

        public string LoginButtonText {
            set {
                btnLogin.Text = value;
            }
        }

        public string OptionsButtonText {
            set {
                btnOptions.Text = value;
            }
        }

        /// <summary>
        /// One text serves both close buttons on the options panels.
        /// </summary>
        public string CloseButtonText {
            set {
                btnCloseChangePassword.Text = value;
                btnCloseLoginOptions.Text = value;
            }
        }

        #endregion Public Properties

        #region Constructor and Destructor
        /// <summary>
        /// Initializes a new instance of the <see cref="Thorium.Forms.LoginForm"></see>
        /// class.
        /// </summary>
        public LoginForm() {
            this.InitializeComponent();
            this.KeyPreview = true;

            CreateEventHandlers();

            // Read after InitializeComponent, so these hold the colours set in the designer, not
            // the red used for errors.
            m_colUserFocusCol = xpTextBoxProvider21.GetFocusLineColor(txtUserName);
            m_colPassFocusCol = xpTextBoxProvider21.GetFocusLineColor(txtPassword);
        }

        /// <summary>
        /// Hook event handlers.
        /// </summary>
        private void CreateEventHandlers() {

            #region Option/Close buttons

            btnOptions.Click += delegate(object e, EventArgs g) {
                // The designer docks the hidden panel at the bottom; docking it to fill makes the
                // options cover the whole letter box while shown.
                pnlLoginOptions.Dock = DockStyle.Fill;
                pnlLoginOptions.Visible = true;
            };

            btnCloseChangePassword.Click += delegate(object e, EventArgs g) {
                pnlLoginOptions.Visible = false;
            };

            btnCloseLoginOptions.Click += delegate(object e, EventArgs g) {
                pnlLoginOptions.Visible = false;
            };

            #endregion

            #region Login

            // Resets both lines first so an earlier error colour does not stay while the new
            // attempt runs.
            btnLogin.Click += delegate(object e, EventArgs g) {
                xpTextBoxProvider21.SetFocusLineColor(txtUserName, m_colUserFocusCol);
                xpTextBoxProvider21.SetFocusLineColor(txtPassword, m_colPassFocusCol);

                SplashScreenEX.SetCommentaryString("Authenticating user...");
                SplashScreenEX.BeginDisplay();
                if (Login != null)
                    Login(this, EventArgs.Empty);
            };

            // KeyPreview lets the form see Enter from any child control; unlike the button, this
            // path shows no splash screen and passes the form as sender.
            this.KeyUp += delegate(object sender, KeyEventArgs e) {
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return) {
                    xpTextBoxProvider21.SetFocusLineColor(txtUserName, m_colUserFocusCol);
                    xpTextBoxProvider21.SetFocusLineColor(txtPassword, m_colPassFocusCol);

                    if (Login != null)
                        Login(sender, EventArgs.Empty);
                }
            };
            #endregion

            #region Unset bad login underlines

            //If either picture is shown the login failed - We try again so remove the error pics on keypress

            txtPassword.KeyPress += delegate(object e, KeyPressEventArgs g) {
                // Both error pictures hide, but only this box's line is restored; the other box
                // stays red until the next login attempt resets both.
                if (picBadUser.Visible || picBadPass.Visible) {
                    picBadPass.Visible = false;
                    picBadUser.Visible = false;
                    xpTextBoxProvider21.SetFocusLineColor(txtPassword, m_colPassFocusCol);
                }
            };

            txtUserName.KeyPress += delegate(object e, KeyPressEventArgs g) {
                if (picBadUser.Visible || picBadPass.Visible) {
                    picBadPass.Visible = false;
                    picBadUser.Visible = false;
                    xpTextBoxProvider21.SetFocusLineColor(txtUserName, m_colUserFocusCol);
                }
            };
            #endregion

            #region Application eventhandlers

            // The flag is cleared before exiting so the FormClosed handler, if the form then
            // closes, does not raise ApplicationClosed a second time.
            btnClose.Click += delegate(object e, EventArgs g) {
                if (m_blnUserClosed) {
                    m_blnUserClosed = false;
                    if (ApplicationClosed != null)
                        ApplicationClosed(this, EventArgs.Empty);
                    Application.Exit();
                }
            };

            // Covers closing by other means than the close button, such as Alt+F4; skipped after
            // CloseView or after the close button has run.
            this.FormClosed += delegate(object e, FormClosedEventArgs g) {
                if (m_blnUserClosed) {
                    if (ApplicationClosed != null)
                        ApplicationClosed(this, EventArgs.Empty);
                    Application.Exit();
                }
            };

            // Ends any splash still showing once the form is first visible, then tells the
            // presenter the view is ready; the event args are null, not EventArgs.Empty.
            this.Shown += delegate(object e, EventArgs g) {
                SplashScreenEX.EndDisplay();
                if (FormLoaded != null)
                    FormLoaded(this, null);
            };

            lblCopyright.LinkClicked += (sender, e) => LabelVisitWebsite_Click(sender, e);


            #endregion

        }

        #endregion Constructor and Destructor

        #region Private Event Handlers

        /// <summary>
        /// Shows website
        /// </summary>
        private void LabelVisitWebsite_Click(object sender, LinkLabelLinkClickedEventArgs e) {
            // The link data is the string given to CompanyWebSite, passed unchanged to
            // Process.Start.
            Process.Start(new ProcessStartInfo(e.Link.LinkData.ToString()) {
                WindowStyle = ProcessWindowStyle.Normal
            });
        }

        #endregion Private Event Handlers

    }
}
