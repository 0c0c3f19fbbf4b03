/*
 * Checks that ApplicationSettings writes its values to a per-application .ini file and reads them
 * back, and which defaults a fresh file gives. Each instance gets a unique application name, and
 * xUnit makes a new instance for each test, so every test has its own file; Dispose deletes that
 * file from the ApplicationData folder afterwards. The first test saves through one instance and
 * loads through a second, so only what reached the file can pass.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Platform.Core.Communication;
using Platform.Core.Security;
using Xunit;

namespace Platform.Core.Presenter.Tests
{
    public class ApplicationSettingsTests : IDisposable
    {
        private readonly string m_strAppName = "PresenterTests" + Guid.NewGuid().ToString("N");

        public void Dispose()
        {
            // File.Delete does nothing when the file is absent, so a test that never saves still
            // disposes without error.
            File.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), m_strAppName + ".ini"));
        }

        [Fact]
        public void SavedSettingsAreReadBackByANewInstance()
        {
            ApplicationSettings settings = new ApplicationSettings(m_strAppName);
            settings.LoadSettings();
            settings.SaveUserNameOnMachine = true;
            settings.SavePassword = true;
            settings.AutoLogin = true;
            settings.LoginUserName = "anna.berg";
            // The password is stored only in encrypted form, keyed on the machine's MAC address,
            // so the assertion below must decrypt with the same key.
            settings.LoginPassword = Encryption.Encrypt("hemligt=1", Network.NetworkInterfaceMACAddress);
            settings.SaveWindowStateMode = true;
            settings.MainWindowStateMode = (int)FormWindowState.Normal;
            settings.MainWindowLocationX = 40;
            settings.MainWindowLocationY = -8;
            settings.MainWindowSizeWidth = 1280;
            settings.MainWindowSizeHeight = 900;
            // Both dates carry seconds, so the assertions check that the stored form keeps full
            // second precision.
            settings.WFItemListStartDate = new DateTime(2024, 3, 1, 8, 30, 15);
            settings.WFItemListEndDate = new DateTime(2025, 12, 31, 23, 59, 59);
            settings.WFItemListGroupID = 3;
            settings.WFItemListIncludeCompleted = true;
            settings.WFItemListIncludeNew = false;
            settings.WFItemListSelectedDateRange = 4;
            settings.QueryPanelColor = Color.FromArgb(40, 10, 20, 30);
            settings.SaveSettings();

            ApplicationSettings reloaded = new ApplicationSettings(m_strAppName);
            reloaded.LoadSettings();

            Assert.True(reloaded.SaveUserNameOnMachine && reloaded.SavePassword && reloaded.AutoLogin);
            Assert.Equal("anna.berg", reloaded.LoginUserName);
            Assert.Equal("hemligt=1", Encryption.Decrypt(reloaded.LoginPassword, Network.NetworkInterfaceMACAddress));
            Assert.True(reloaded.SaveWindowStateMode);
            Assert.Equal((int)FormWindowState.Normal, reloaded.MainWindowStateMode);
            Assert.Equal(new[] { 40, -8, 1280, 900 }, new[] { reloaded.MainWindowLocationX, reloaded.MainWindowLocationY, reloaded.MainWindowSizeWidth, reloaded.MainWindowSizeHeight });
            Assert.Equal(new DateTime(2024, 3, 1, 8, 30, 15), reloaded.WFItemListStartDate);
            Assert.Equal(new DateTime(2025, 12, 31, 23, 59, 59), reloaded.WFItemListEndDate);
            Assert.Equal(3, reloaded.WFItemListGroupID);
            // WFItemListTypeID was never set, so it keeps its default of -1 through save and load;
            // WFItemsPanelColor1 below likewise keeps its opaque blue default.
            Assert.Equal(-1, reloaded.WFItemListTypeID);
            Assert.True(reloaded.WFItemListIncludeCompleted);
            Assert.False(reloaded.WFItemListIncludeNew);
            Assert.Equal(4, reloaded.WFItemListSelectedDateRange);
            // Colors are compared through ToArgb because Color equality also compares name and
            // known-color state, which a color rebuilt from stored numbers need not share.
            Assert.Equal(Color.FromArgb(40, 10, 20, 30).ToArgb(), reloaded.QueryPanelColor.ToArgb());
            Assert.Equal(Color.FromArgb(255, 0, 0, 255).ToArgb(), reloaded.WFItemsPanelColor1.ToArgb());
        }

        [Fact]
        public void DefaultsApplyWhenNothingIsSaved()
        {
            ApplicationSettings settings = new ApplicationSettings(m_strAppName);
            settings.LoadSettings();

            Assert.Equal("English", settings.LanguageCode);
            // Here Color.Empty itself is expected, not just a zero ARGB value, so an unsaved query
            // panel color stays unset rather than transparent black.
            Assert.Equal(Color.Empty, settings.QueryPanelColor);
            Assert.Equal(Color.FromArgb(255, 128, 0, 128).ToArgb(), settings.DocumentsPanelColor1.ToArgb());
            Assert.Equal(new DateTime(2000, 1, 1, 0, 0, 1), settings.WFItemListStartDate);
            // The default end date lies in the future, so it is checked only against the current
            // time rather than against a fixed value.
            Assert.True(settings.WFItemListEndDate > DateTime.Now);
            Assert.Equal(1024, settings.MainWindowSizeWidth);
        }
    }
}
