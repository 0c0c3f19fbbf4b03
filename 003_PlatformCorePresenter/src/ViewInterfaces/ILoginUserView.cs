namespace Platform.Core.Presenter.ViewInterfaces
{
    using System;
    using System.Drawing;
    
    /// <summary>
    /// Defines the contract for the login user view
    /// </summary>
    public interface ILoginUserView
    {
        #region Properties

        /// <summary>
        /// Gets or sets the main application icon.
        /// </summary>
        /// <value>The main application icon.</value>
        Icon MainApplicationIcon { set;}

        /// <summary>
        /// Gets the name of the application.
        /// </summary>
        /// <value>The name of the application.</value>
        string ApplicationName { set;}

        /// <summary>
        /// Gets the copyright info.
        /// </summary>
        /// <value>The copyright info.</value>
        string CopyrightInfo { set;}

        /// <summary>
        /// Gets the company web site.
        /// </summary>
        /// <value>The company web site.</value>
        string CompanyWebSite { set;}

        /// <summary>
        /// Sets the login header text.
        /// </summary>
        /// <value>The login header text.</value>
        string LoginHeaderText { set;}

        /// <summary>
        /// Sets the label user text.
        /// </summary>
        /// <value>The label user text.</value>
        string LabelUserText { set; }

        /// <summary>
        /// Sets the label password text.
        /// </summary>
        /// <value>The label password text.</value>
        string LabelPasswordText { set; }


        /// <summary>
        /// Gets/sets the username
        /// </summary>
        /// <value>The username.</value>
        string Username { get; set; }

        /// <summary>
        /// Gets/sets the password
        /// </summary>
        /// <value>The password.</value>
        string Password { get; set; }

        /// <summary>
        /// Sets the text of the login button.
        /// </summary>
        /// <value>The login button text.</value>
        string LoginButtonText { set;}
        /// <summary>
        /// Sets the text of the options button.
        /// </summary>
        /// <value>The options button text.</value>
        string OptionsButtonText { set;}
        /// <summary>
        /// Sets the text of the close button.
        /// </summary>
        /// <value>The close button text.</value>
        string CloseButtonText { set;}
        #endregion

        #region Events

        /// <summary>
        /// Occurs when [user login].
        /// </summary>
        event EventHandler<EventArgs> Login;

        /// <summary>
        /// Occurs when [form loaded].
        /// </summary>
        event EventHandler<EventArgs> FormLoaded;

        #endregion

        #region Methods

        /// <summary>
        /// Closes the view.
        /// </summary>
        void CloseView();

        #region User Messages

        /// <summary>
        /// Users the bad password.
        /// </summary>
        void BadPassWord();

        /// <summary>
        /// Users the does not exist.
        /// </summary>
        void UserDoesNotExist();

        /// <summary>
        /// Users the account inactive.
        /// </summary>
        void UserAccountInactive();

        /// <summary>
        /// Servers the error.
        /// </summary>
        void ServerError();
        #endregion
        #endregion
        /// <summary>
        /// Occurs when [application closed].
        /// </summary>
        event EventHandler ApplicationClosed;
    }
}
