/*
 * Holds the application's user options as typed properties, each backed by a private field and
 * tagged with an ApplicationSettingAttribute that names a group, a key and a default value. The
 * class has no load or save code of its own; the constructor only passes the application name to
 * ApplicationSettingsBase. The properties fall into groups for language, login, main-window
 * geometry, the workflow-list filter, the result tree and panel colors. No accessor validates or
 * converts anything, so a property returns exactly the value last assigned.
 * QueryResultsDocumentPresenter reads DocResultsTreeExpansion and the document and workflow-item
 * panel colors from here when its view is set up.
 */
using System;
using Platform.Core.ApplicationSettings;
using Platform.Core;
using Platform.Core.Objects;
using System.Drawing;
using Platform.Core.Presenter;

namespace Platform.Core.Presenter
{
    public class ApplicationSettings : ApplicationSettingsBase
    {
        /// <summary>
        /// Until something assigns them, these fields keep the C# defaults (null, false, 0,
        /// DateTime.MinValue, default Color). The defaults named in the attributes only take effect
        /// through code that reads the attributes and assigns the properties.
        /// </summary>
        private string languageCode_;
        private bool saveUserName_;
        private bool savePassword_;
        private bool autoLogin_;
        private string lastUserName_;
        private string lastPassword_;
        private bool saveWindowStateMode_;
        private int mainWindowStateMode_;
        private int mainWindowStartPosition_;
        private int mainWindowLocationX_;
        private int mainWindowLocationY_;
        private int mainWindowSizeWidth_;
        private int mainWindowSizeHeight_;
        private bool lockWindowLayout_;
        private bool loadWorkFlowItemsAtStartup_;
        private DateTime WFList_StartDate_;
        private DateTime WFList_EndDate_;
        private int WFList_GroupID_;
        private int WFList_TypeID_;
        private bool WFList_Include_Completed_;
        private bool WFList_Include_Deleted_;
        private bool WFList_Include_Exported_;
        private bool WFList_Include_New_;
        private bool WFList_Include_CheckedOut_;
        private bool WFList_Include_InProgress_;
        private int WFList_Selected_DateRangeIndex_;
        private bool ShowDocumentResultsInTree_;
        private int DocResultsTreeExpansion_;
        private Color wfItemsPanelColor1_;
        private Color wfItemsPanelColor2_;
        private Color wfItemsPanelColor3_;
        private Color documentsPanelColor1_;
        private Color documentsPanelColor2_;
        private Color documentsPanelColor3_;
        private Color queryPanelColor_;

        /// <summary>
        /// The application name is the only thing handed to the base class, and no property is set
        /// here.
        /// </summary>
        public ApplicationSettings(string appName) : base(appName) { }

        /// <summary>
        /// The getter returns the stored string unchanged, which is null if nothing was ever
        /// assigned.
        /// </summary>
        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("ApplicationLanguage", "LanguageName", "English")]
        public string LanguageCode
        {
            get { return languageCode_; }
            set { languageCode_ = value; }
        }

        #region Login Info

        /// <summary>
        /// The three login flags default to false and are independent in this class: setting
        /// AutoLogin or SavePassword does not change SaveUserNameOnMachine. Any link between them
        /// has to be enforced by the code that uses them.
        /// </summary>
        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("LoginOptions", "RememberUsername", false)]
        public bool SaveUserNameOnMachine
        {
            get { return saveUserName_; }
            set { saveUserName_ = value; }
        }

        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("LoginOptions", "SavePassword", false)]
        public bool SavePassword
        {
            get { return savePassword_; }
            set { savePassword_ = value; }
        }

        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("LoginOptions", "AutoLogin", false)]
        public bool AutoLogin
        {
            get { return autoLogin_; }
            set { autoLogin_ = value; }
        }

        /// <summary>
        /// The user name and password both default to an empty string and pass through the
        /// accessors with no transformation.
        /// </summary>
        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("LoginOptions", "LoginUserName", "")]
        public string LoginUserName
        {
            get { return lastUserName_; }
            set { lastUserName_ = value; }
        }

        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("LoginOptions", "LoginPassword", "")]
        public string LoginPassword
        {
            get { return lastPassword_; }
            set { lastPassword_ = value; }
        }

        #endregion

        #region Window Position/Size

        /// <summary>
        /// This switch is separate from the geometry values below; this class stores the geometry
        /// whatever its value is.
        /// </summary>
        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("ApplicationWindows", "SaveWindowStateMode", false)]
        public bool SaveWindowStateMode
        {
            get { return saveWindowStateMode_; }
            set { saveWindowStateMode_ = value; }
        }

        /// <summary>
        /// The window state is kept as an int rather than FormWindowState, so the enum is cast for
        /// the attribute default and callers must cast back, as in
        /// (FormWindowState)MainWindowStateMode. Any int can be stored, including values that match
        /// no enum member.
        /// </summary>
        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("ApplicationWindows", "MainWindowStateMode", (int)System.Windows.Forms.FormWindowState.Maximized)]
        public int MainWindowStateMode
        {
            get { return mainWindowStateMode_; }
            set { mainWindowStateMode_ = value; }
        }

        /// <summary>
        /// Same int-for-enum pattern with FormStartPosition. The default, Manual, makes a WinForms
        /// form take its position from its Location instead of choosing one itself.
        /// </summary>
        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("ApplicationWindows", "MainWindowStartPosition", (int)System.Windows.Forms.FormStartPosition.Manual)]
        public int MainWindowStartPosition
        {
            get { return mainWindowStartPosition_; }
            set { mainWindowStartPosition_ = value; }
        }

        /// <summary>
        /// Location defaults to (1, 1) and size to 1024 by 768. Nothing here keeps the rectangle on
        /// a visible screen or the size positive.
        /// </summary>
        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("ApplicationWindows", "MainWindowLocationX", 1)]
        public int MainWindowLocationX
        {
            get { return mainWindowLocationX_; }
            set { mainWindowLocationX_ = value; }
        }

        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("ApplicationWindows", "MainWindowLocationY", 1)]
        public int MainWindowLocationY
        {
            get { return mainWindowLocationY_; }
            set { mainWindowLocationY_ = value; }
        }

        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("ApplicationWindows", "MainWindowWidth", 1024)]
        public int MainWindowSizeWidth
        {
            get { return mainWindowSizeWidth_; }
            set { mainWindowSizeWidth_ = value; }
        }

        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("ApplicationWindows", "MainWindowHeight", 768)]
        public int MainWindowSizeHeight
        {
            get { return mainWindowSizeHeight_; }
            set { mainWindowSizeHeight_ = value; }
        }

        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("ApplicationWindows", "LockWindowLayout", false)]
        public bool LockWindowLayout
        {
            get { return lockWindowLayout_; }
            set { lockWindowLayout_ = value; }
        }

        #endregion

        #region WorkFlow

        /// <summary>
        /// The workflow-list filter settings below work together: a start and end date, a group ID
        /// and a type ID, six include flags and a selected date-range index.
        /// </summary>
        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("WorkFlow", "LoadWorkFlowItemsAtStartup", true)]
        public bool LoadWorkFlowItemsAtStartup
        {
            get { return loadWorkFlowItemsAtStartup_; }
            set { loadWorkFlowItemsAtStartup_ = value; }
        }

        /// <summary>
        /// C# attribute arguments cannot be DateTime values, so the start and end defaults are
        /// written as text. With 2000-01-01 00:00:01 and 2099-12-31 23:59:59 the window covers
        /// everything in between, and nothing here checks that the start is not after the end.
        /// </summary>
        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("WorkFlow", "ItemsStartDate", "2000-01-01 00:00:01")]
        public DateTime WFItemListStartDate
        {
            get { return WFList_StartDate_; }
            set { WFList_StartDate_ = value; }
        }

        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("WorkFlow", "ItemsEndDate", "2099-12-31 23:59:59")]
        public DateTime WFItemListEndDate
        {
            get { return WFList_EndDate_; }
            set { WFList_EndDate_ = value; }
        }

        /// <summary>
        /// The group and type IDs both default to -1 and accept any int.
        /// </summary>
        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("WorkFlow", "ItemGroupID", -1)]
        public int WFItemListGroupID
        {
            get { return WFList_GroupID_; }
            set { WFList_GroupID_ = value; }
        }

        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("WorkFlow", "ItemTypeID", -1)]
        public int WFItemListTypeID
        {
            get { return WFList_TypeID_; }
            set { WFList_TypeID_ = value; }
        }
        
        /// <summary>
        /// Of the six include flags, completed, deleted and exported default to false, while new,
        /// checked-out and in-progress default to true. Each flag is stored on its own.
        /// </summary>
        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("WorkFlow", "IncludeCompletedItems", false)]
        public bool WFItemListIncludeCompleted
        {
            get { return WFList_Include_Completed_; }
            set { WFList_Include_Completed_ = value; }
        }
        
        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("WorkFlow", "IncludeDeletedItems", false)]
        public bool WFItemListIncludeDeleted
        {
            get { return WFList_Include_Deleted_; }
            set { WFList_Include_Deleted_ = value; }
        }
        
        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("WorkFlow", "IncludeExportedItems", false)]
        public bool WFItemListIncludeExported
        {
            get { return WFList_Include_Exported_; }
            set { WFList_Include_Exported_ = value; }
        }
        
        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("WorkFlow", "IncludeNewItems", true)]
        public bool WFItemListIncludeNew
        {
            get { return WFList_Include_New_; }
            set { WFList_Include_New_ = value; }
        }
        
        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("WorkFlow", "IncludeCheckedOutItems", true)]
        public bool WFItemListIncludeCheckedOut
        {
            get { return WFList_Include_CheckedOut_; }
            set { WFList_Include_CheckedOut_ = value; }
        }
        
        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("WorkFlow", "IncludeInProgressItems", true)]
        public bool WFItemListIncludeInProgress
        {
            get { return WFList_Include_InProgress_; }
            set { WFList_Include_InProgress_ = value; }
        }

        /// <summary>
        /// This index is a plain int defaulting to 2. It is not tied to the start and end dates in
        /// this class, so changing one does not update the others.
        /// </summary>
        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("WorkFlow", "SelectedDateRange", 2)]
        public int WFItemListSelectedDateRange
        {
            get { return WFList_Selected_DateRangeIndex_; }
            set { WFList_Selected_DateRangeIndex_ = value; }
        }
        #endregion

        #region ResultsPresentation

        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("ResultsPresentation", "ShowDocResultsTree", true)]
        public bool ShowDocumentResultsInTree
        {
            get { return ShowDocumentResultsInTree_; }
            set { ShowDocumentResultsInTree_ = value; }
        }

        /// <summary>
        /// The query results presenter copies this value to its view's ExpandTreeNodes when the
        /// view is assigned.
        /// </summary>
        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("ResultsPresentation", "DocResultsTreeExpansion", 1)]
        public int DocResultsTreeExpansion
        {
            get { return DocResultsTreeExpansion_; }
            set { DocResultsTreeExpansion_ = value; }
        }

        #endregion

        #region Colors
        /// <summary>
        /// C# attribute arguments cannot be Color values, so the color defaults are strings of
        /// colon-separated numbers. Turning them into a Color happens outside these accessors.
        /// </summary>
        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("Colors", "WorkflowItemsPanelColor1", "0:0:255:255")]
        public Color WFItemsPanelColor1
        {
            get { return wfItemsPanelColor1_; }
            set { wfItemsPanelColor1_ = value; }
        }

        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("Colors", "WorkflowItemsPanelColor2", "0:0:128:255")]
        public Color WFItemsPanelColor2
        {
            get { return wfItemsPanelColor2_; }
            set { wfItemsPanelColor2_ = value; }
        }

        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("Colors", "WorkflowItemsPanelColor3", "255:255:255:255")]
        public Color WFItemsPanelColor3
        {
            get { return wfItemsPanelColor3_; }
            set { wfItemsPanelColor3_ = value; }
        }

        /// <summary>
        /// The three document-panel colors, like the three workflow-item ones above, are copied to
        /// the query results view in QueryResultsDocumentPresenter.SetDefaultProperties.
        /// </summary>
        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("Colors", "DocumentsPanelColor1", "128:0:128:255")]
        public Color DocumentsPanelColor1
        {
            get { return documentsPanelColor1_; }
            set { documentsPanelColor1_ = value; }
        }

        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("Colors", "DocumentsPanelColor2", "0:0:0:255")]
        public Color DocumentsPanelColor2
        {
            get { return documentsPanelColor2_; }
            set { documentsPanelColor2_ = value; }
        }

        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("Colors", "DocumentsPanelColor3", "255:255:255:255")]
        public Color DocumentsPanelColor3
        {
            get { return documentsPanelColor3_; }
            set { documentsPanelColor3_ = value; }
        }

        [Platform.Core.ApplicationSettings.ApplicationSettingAttribute("Colors", "QueryPanelColor", "")]
        public Color QueryPanelColor
        {
            get { return queryPanelColor_; }
            set { queryPanelColor_ = value; }
        }

        #endregion
    }
}
