namespace Platform.Core.Presenter.ViewInterfaces
{
    using System;

    public interface IChangePasswordView
    {
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        string Title { set; }

        /// <summary>
        /// Gets or sets the change password button text.
        /// </summary>
        /// <value>The change password button text.</value>
        string ChangePasswordButtonText { set; }

        /// <summary>
        /// Gets or sets the username label text.
        /// </summary>
        /// <value>The username label text.</value>
        string UsernameLabelText { set; }

        /// <summary>
        /// Gets or sets the password label text.
        /// </summary>
        /// <value>The password label text.</value>
        string PasswordLabelText { set; }

        /// <summary>
        /// Gets or sets the new password label text.
        /// </summary>
        /// <value>The new password label text.</value>
        string NewPasswordLabelText { set; }

        /// <summary>
        /// Gets or sets the retype new password label text.
        /// </summary>
        /// <value>The retype new password label text.</value>
        string RetypeNewPasswordLabelText { set; }

        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        /// <value>The username.</value>
        string Username { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        string Password { get; set; }

        /// <summary>
        /// Gets or sets the new password.
        /// </summary>
        /// <value>The new password.</value>
        string NewPassword { get; set; }

        /// <summary>
        /// Gets or sets the retyped password.
        /// </summary>
        /// <value>The retyped password.</value>
        string RetypedPassword { get; set; }

        /// <summary>
        /// Occurs when [change password].
        /// </summary>
        event EventHandler ChangePassword;

        /// <summary>
        /// Notifies that the password was changed.
        /// </summary>
        /// <param name="Message">The message.</param>
        void PasswordChanged(string Message);

        /// <summary>
        /// Errors the changing password.
        /// </summary>
        /// <param name="Message">The message.</param>
        void ErrorChangingPassword(string Message);
    }
}
