/*
 * Acts as the root UI task: it declares the named views the navigator can open, each bound to a
 * presenter type by an InteractionPoint attribute, and it holds the application settings and a
 * shared Query that presenters reach through their UITask. The constructor loads the settings.
 * When the saved language names Swedish, it switches the string and error-message resources to
 * sv-SE, so strings read afterwards come from the Swedish resources. OnStart opens the login view,
 * and the login presenter opens MainView after a successful login. Presenters also find one
 * another through Navigator.GetPresenter using these same constants, so each constant's value is a
 * lookup key.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Globalization;
using System.Resources;
using Platform.WinFormsUIControls.Forms;
using Platform.Core.Objects;
using Platform.Core.MVP.Core.Configuration;
using Platform.Core.MVP.Core.Configuration.Tasks;
using Platform.Core.MVP.Core.Tasks;

namespace Platform.Core.Presenter
{
    public class MainTask : UITaskBase
    {
        #region Constants
        /// <summary>
        /// Each constant pairs a view name with the presenter that drives it. The string value is
        /// what ActivateView and GetPresenter receive, so changing the value changes the key every
        /// caller looks up, while renaming only the identifier does not. Every entry here sets
        /// IsCommonTarget.
        /// </summary>
        [InteractionPoint(typeof(Presenters.UserLoginPresenter), new string[] { UserLoginView }, IsCommonTarget = true)]
        public const string UserLoginView = "UserLoginView";

        [InteractionPoint(typeof(Presenters.LoginOptionsPresenter), new string[] { LoginOptionsView }, IsCommonTarget = true)]
        public const string LoginOptionsView = "LoginOptionsView";

        [InteractionPoint(typeof(Presenters.ChangePasswordPresenter), new string[] { ChangePasswordView }, IsCommonTarget = true)]
        public const string ChangePasswordView = "ChangePasswordView";

        [InteractionPoint(typeof(Presenters.StandardQueryPresenter), new string[] { StandardQueryView }, IsCommonTarget=true)]
        public const string StandardQueryView = "StandardQueryView";

        [InteractionPoint(typeof(Presenters.AdvancedQueryPresenter), new string[] { AdvancedQueryView }, IsCommonTarget = true)]
        public const string AdvancedQueryView = "AdvancedQueryView";

        [InteractionPoint(typeof(Presenters.QueryResultsOverviewPresenter), new string[] { QueryResultsOverviewView }, IsCommonTarget = true)]
        public const string QueryResultsOverviewView = "QueryResultsOverviewView";

        [InteractionPoint(typeof(Presenters.CustomDataEXSelectionPresenter), new string[] { CustomDataEXSelectionView }, IsCommonTarget = true)]
        public const string CustomDataEXSelectionView = "CustomDataEXSelectionView";
        
        [InteractionPoint(typeof(Presenters.MainPresenter), new string[] { MainView }, IsCommonTarget = true)]
        public const string MainView = "MainView";

        [InteractionPoint(typeof(Presenters.MainMenuPresenter), new string[] { MainMenuView }, IsCommonTarget = true)]
        public const string MainMenuView = "MainMenuView";

        [InteractionPoint(typeof(Presenters.QueryResultsDocumentPresenter), new string[] { QueryResultsDocumentView }, IsCommonTarget = true)]
        public const string QueryResultsDocumentView = "QueryResultsDocumentView";

        [InteractionPoint(typeof(Presenters.CustomDataEXPresenter), new string[] { CustomDataEXView }, IsCommonTarget = true)]
        public const string CustomDataEXView = "CustomDataEXView";

        [InteractionPoint(typeof(Presenters.DocumentPresenter), new string[] { DocumentView }, IsCommonTarget = true)]
        public const string DocumentView = "DocumentView";

        [InteractionPoint(typeof(Presenters.DocumentNotesPresenter), new string[] { DocumentNotesView }, IsCommonTarget = true)]
        public const string DocumentNotesView = "DocumentNotesView";

        [InteractionPoint(typeof(Presenters.DocumentHistoryPresenter), new string[] { DocumentHistoryView }, IsCommonTarget = true)]
        public const string DocumentHistoryView = "DocumentHistoryView";

        [InteractionPoint(typeof(Presenters.DocumentInfoPresenter), new string[] { DocumentInfoView }, IsCommonTarget = true)]
        public const string DocumentInfoView = "DocumentInfoView";

        [InteractionPoint(typeof(Presenters.FileToViewSelectionPresenter), new string[] { FileToViewSelectionView }, IsCommonTarget = true)]
        public const string FileToViewSelectionView = "FileToViewSelectionView";

        [InteractionPoint(typeof(Presenters.DocumentViewerPropertiesPresenter), new string[] { DocumentViewerPropertiesView }, IsCommonTarget = true)]
        public const string DocumentViewerPropertiesView = "DocumentViewerPropertiesView";

        [InteractionPoint(typeof(Presenters.ScanDocumentPresenter), new string[] { ScanDocumentView }, IsCommonTarget = true)]
        public const string ScanDocumentView = "ScanDocumentView";

        [InteractionPoint(typeof(Presenters.AddNewDocumentPresenter), new string[] { AddNewDocumentView }, IsCommonTarget = true)]
        public const string AddNewDocumentView = "AddNewDocumentView";

        [InteractionPoint(typeof(Presenters.ScanDocumentButtonPresenter), new string[] { ScanDocumentButtonView }, IsCommonTarget = true)]
        public const string ScanDocumentButtonView = "ScanDocumentButtonView";

        [InteractionPoint(typeof(Presenters.FileInfoPresenter), new string[] { FileInfoView }, IsCommonTarget = true)]
        public const string FileInfoView = "FileInfoView";

        [InteractionPoint(typeof(Presenters.QueryResultsWFItemPresenter), new string[] { QueryResultsWFItemView }, IsCommonTarget = true)]
        public const string QueryResultsWFItemView = "QueryResultsWFItemView";

        [InteractionPoint(typeof(Presenters.WFItemListPresenter), new string[] { WFItemListView }, IsCommonTarget = true)]
        public const string WFItemListView = "WFItemListView";

        [InteractionPoint(typeof(Presenters.WFItemInfoPresenter), new string[] { WFItemInfoView }, IsCommonTarget = true)]
        public const string WFItemInfoView = "WFItemInfoView";

        [InteractionPoint(typeof(Presenters.WFItemDocumentsPresenter), new string[] { WFItemDocumentsView }, IsCommonTarget = true)]
        public const string WFItemDocumentsView = "WFItemDocumentsView";

        [InteractionPoint(typeof(Presenters.WFItemNotesPresenter), new string[] { WFItemNotesView }, IsCommonTarget = true)]
        public const string WFItemNotesView = "WFItemNotesView";

        [InteractionPoint(typeof(Presenters.WFItemHistoryPresenter), new string[] { WFItemHistoryView }, IsCommonTarget = true)]
        public const string WFItemHistoryView = "WFItemHistoryView";

        [InteractionPoint(typeof(Presenters.CreateNewWFItemPresenter), new string[] { CreateNewWFItemView }, IsCommonTarget = true)]
        public const string CreateNewWFItemView = "CreateNewWFItemView";

        [InteractionPoint(typeof(Presenters.WFItemOwnerSelectionPresenter), new string[] { WFItemOwnerSelectionView }, IsCommonTarget = true)]
        public const string WFItemOwnerSelectionView = "WFItemOwnerSelectionView";

        [InteractionPoint(typeof(Presenters.WFItemGroupSelectionPresenter), new string[] { WFItemGroupSelectionView }, IsCommonTarget = true)]
        public const string WFItemGroupSelectionView = "WFItemGroupSelectionView";

        [InteractionPoint(typeof(Presenters.WFItemTypeSelectionPresenter), new string[] { WFItemTypeSelectionView }, IsCommonTarget = true)]
        public const string WFItemTypeSelectionView = "WFItemTypeSelectionView";

        [InteractionPoint(typeof(Presenters.DateSelectionPresenter), new string[] { DateSelectionView }, IsCommonTarget = true)]
        public const string DateSelectionView = "DateSelectionView";

        [InteractionPoint(typeof(Presenters.AddEditMissingDocumentPresenter), new string[] { AddEditMissingDocumentView }, IsCommonTarget = true)]
        public const string AddEditMissingDocumentView = "AddEditMissingDocumentView";

        [InteractionPoint(typeof(Presenters.SimpleNotePresenter), new string[] { SimpleNoteView }, IsCommonTarget = true)]
        public const string SimpleNoteView = "SimpleNoteView";

        /// <summary>
        /// This is the only point here marked IsMultiViewIPoint, with NumberOfViewsToCreate set to
        /// 10; the other points leave both settings at the attribute's defaults.
        /// </summary>
        [InteractionPoint(typeof(Presenters.WFItemViewerPresenter), new string[] { WFItemViewerView }, IsMultiViewIPoint = true, NumberOfViewsToCreate = 10, IsCommonTarget = true)]
        public const string WFItemViewerView = "WFItemViewerView";

        [InteractionPoint(typeof(Presenters.NotificationPresenter), new string[] { NotificationView }, IsCommonTarget = true)]
        public const string NotificationView = "NotificationView";

        [InteractionPoint(typeof(Presenters.MoveDocToWFItemPresenter), new string[] { MoveDocToWFItemView }, IsCommonTarget = true)]
        public const string MoveDocToWFItemView = "MoveDocToWFItemView";
        #endregion

        #region Private Members
        /// <summary>
        /// The culture name applied to both resource classes when the saved language code matches
        /// either of the two upper-case words below.
        /// </summary>
        private const string STR_svSE = "sv-SE";
        /// <summary>
        /// These are compared against LanguageCode after ToUpper, so they must stay upper case; for
        /// example, a saved "Svenska" becomes "SVENSKA" and matches.
        /// </summary>
        private const string STR_SWEDISH = "SWEDISH";
        private const string STR_SVENSKA = "SVENSKA";
        /// <summary>
        /// Event is raised when the current view has been changed
        /// </summary>
        public event EventHandler CurrentViewChanged;
        //Public settings/properties which will help each view/presenter to change default properties
        private readonly ApplicationSettings m_AppSettings;
        /// <summary>
        /// Created in the constructor and exposed through SystemQuery; the field is readonly, so
        /// the reference is fixed after construction.
        /// </summary>
        private readonly Query m_SystemQuery;
        #endregion

        #region Public Properties
        /// <summary>
        /// Presenters read and write these settings through UITask; the login options presenter
        /// copies its checkboxes into this instance, for example.
        /// </summary>
        public ApplicationSettings AppSettings
        {
            get { return m_AppSettings; }
        }

        public Query SystemQuery
        {
            get { return m_SystemQuery; }
        }

        /// <summary>
        /// Overridden only to raise CurrentViewChanged after the base class has stored the new
        /// name, so listeners that read CurrentViewName see the updated value.
        /// </summary>
        public override string CurrentViewName
        {
            get
            {
                return base.CurrentViewName;
            }
            set
            {
                base.CurrentViewName = value;

                // The event is null when no handler is attached, and this check prevents calling
                // it then. The event fires on every assignment, even when the same name is
                // assigned again.
                if (CurrentViewChanged != null)
                    CurrentViewChanged(this, EventArgs.Empty);
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Creates the settings and the system query, loads the settings, and then picks the
        /// resource culture from the loaded language code.
        /// </summary>
        public MainTask()
        {
            // The settings are built from the application name before any culture change below, so
            // this string comes from whatever culture the resources use at that moment.
            m_AppSettings = new ApplicationSettings(UIResources.UIStringResources.ApplicationName);
            m_SystemQuery = new Query();

            //Automatically load application settings
            m_AppSettings.LoadSettings();

            // This runs after LoadSettings, so it tests whatever LanguageCode holds once loading
            // is done. Any other value, such as "English", leaves both resource classes on their
            // existing culture.
            if (m_AppSettings.LanguageCode.ToUpper() == STR_SWEDISH || m_AppSettings.LanguageCode.ToUpper() == STR_SVENSKA)
            {
                // One CultureInfo instance is shared by both resource classes so their lookups use
                // the same culture.
                CultureInfo culture = new CultureInfo(STR_svSE);
                // Only these two resource classes are switched; this block does not change the
                // thread's culture, so formatting elsewhere is not affected by it.
                UIResources.UIStringResources.Culture = culture;
                UIResources.ErrorMessageResources.Culture = culture;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// The param argument is not used. Start-up always begins at the login view, and
        /// UserLoginPresenter's Login activates MainView once the login result is LOGIN_OK.
        /// </summary>
        public override void OnStart(Object param)
        {
            Navigator.ActivateView(UserLoginView);
        }
        #endregion
    }
}
