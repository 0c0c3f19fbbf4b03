namespace Platform.Core.Presenter.ViewInterfaces
{
    using System;

    public interface ILoginOptionsView
    {
        /// <summary>
        /// Sets the title.
        /// </summary>
        /// <value>The title.</value>
        string Title { set;}

        /// <summary>
        /// Gets or sets a value indicating whether [save user name on current machine].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [save user name on current machine]; otherwise, <c>false</c>.
        /// </value>
        bool SaveUserNameOnCurrentMachine { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [save pass word].
        /// </summary>
        /// <value><c>true</c> if [save pass word]; otherwise, <c>false</c>.</value>
        bool SavePassWord { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is auto login.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is auto login; otherwise, <c>false</c>.
        /// </value>
        bool AutoLogin { get; set; }

        /// <summary>
        /// Sets the save user name label text.
        /// </summary>
        /// <value>The save user name label text.</value>
        string SaveUserNameLabelText { set;}

        /// <summary>
        /// Sets the save pass word label text.
        /// </summary>
        /// <value>The save pass word label text.</value>
        string SavePassWordLabelText { set;}

        /// <summary>
        /// Sets the auto login label text.
        /// </summary>
        /// <value>The auto login label text.</value>
        string AutoLoginLabelText { set;}

        /// <summary>
        /// Occurs when [values changed].
        /// </summary>
        event EventHandler ValuesChanged;
    }
}
