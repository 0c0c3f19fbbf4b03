namespace Platform.Core.Presenter.ViewInterfaces
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Platform.Core.Objects;

    public interface IMainView
    {
        #region Properties

        /// <summary>
        /// Gets or sets the main application icon.
        /// </summary>
        /// <value>The main application icon.</value>
        Icon MainApplicationIcon { set;}

        /// <summary>
        /// Display the database name
        /// </summary>
        /// <value>The name of the database.</value>
        string DatabaseName { set;}
        
        /// <summary>
        /// Display the username
        /// </summary>
        /// <value>The username.</value>
        string Username { set; }


        /// <summary>
        /// Gets or sets the application name.
        /// </summary>
        /// <value>The name of the application.</value>
        string ApplicationName { set;}

        /// <summary>
        /// Gets or sets the window state.
        /// </summary>
        /// <value>The state of the window.</value>
        FormWindowState WindowStateMode { get; set; }
        /// <summary>
        /// Gets or sets the window position.
        /// </summary>
        /// <value>The window position.</value>
        FormStartPosition WindowStartPosition { get; set; }
        /// <summary>
        /// Gets or sets the window location.
        /// </summary>
        /// <value>The window location.</value>
        Point WindowLocation { get; set; }
        /// <summary>
        /// Gets or sets the size of the window.
        /// </summary>
        /// <value>The size of the window.</value>
        Size WindowSize { get; set; }
        /// <summary>
        /// Sets whether the dock windows stay where they are (the user can't move or re-dock them).
        /// </summary>
        bool WindowLayoutLocked { set; }
        
        /// <summary>
        /// Sets a value indicating whether [advanced query viewer visible].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [advanced query viewer visible]; otherwise, <c>false</c>.
        /// </value>
        bool AdvancedQueryViewerVisible { set;}

        /// <summary>
        /// Gets or sets the mode.
        /// </summary>
        /// <value>The mode.</value>
        ApplicationModules ApplicationMode { set; }
        #endregion

        #region Methods

        /// <summary>
        /// Shows the WF item viewer.
        /// </summary>
        /// <param name="wfitemToView">The wfitem to view.</param>
        void ShowWFItemViewer(IWFItem wfitemToView);

        /// <summary>
        /// Closes the all WF item viewers.
        /// </summary>
        void CloseAllWFItemViewers();

        /// <summary>
        /// Closes the current WF item viewer.
        /// </summary>
        void CloseCurrentWFItemViewer();
        #endregion

        /// <summary>
        /// Gets the active viewer number.
        /// </summary>
        int ActiveViewerNumber { get;}

        /// <summary>
        /// Gets the type of the active viewer.
        /// </summary>
        /// <value>The type of the active viewer.</value>
        ViewerType ActiveViewerType { get;}

        #region Events

        /// <summary>
        /// Occurs when [application closed].
        /// </summary>
        event EventHandler ApplicationClosed;
        /// <summary>
        /// Occurs when [WF item viewer opened].
        /// </summary>
        event EventHandler<ViewerEventArgs> WFItemViewerOpened;

        /// <summary>
        /// Occurs when [WF item viewer closed].
        /// </summary>
        event EventHandler<ViewerEventArgs> WFItemViewerClosed;

        /// <summary>
        /// Occurs when [active viewer changed].
        /// </summary>
        event EventHandler<ViewerEventArgs> ActiveViewerChanged;
        #endregion
    }
}
