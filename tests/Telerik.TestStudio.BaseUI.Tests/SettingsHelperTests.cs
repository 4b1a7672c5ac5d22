/*
 * Tests SettingsHelper inside the per-test roaming folder. Each application owner type reads and
 * writes its own JSON settings file. An older settings file that wraps values in "__value" objects
 * is read and rewritten flat. Per-user settings are written only into a file that already exists,
 * and XML settings round-trip a list.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;
using Telerik.TestStudio.BaseUI.Base;
using Telerik.TestStudio.BaseUI.UI.WelcomeView;
using Telerik.TestStudio.BaseUI.UI.WelcomeView.Helpers;
using Xunit;

namespace Telerik.TestStudio.BaseUI.Tests
{
    public class SettingsHelperTests : RoamingFolderTest
    {
        [Fact]
        public void SaveAndLoad_RoundTripInTheOwnersOwnFile()
        {
            // The roaming path lies under the temporary folder, which shows that the
            // XDG_CONFIG_HOME redirect has taken effect.
            Assert.StartsWith(TempFolder, RoamingFolder);
            ApplicationHelper.ApplicationOwnerType = ApplicationOwnerType.MobileStudio;
            SettingsHelper.Save("mobile", "Node");
            SettingsHelper.Save(new List<int> { 1, 2 }, "Other");

            Assert.Equal("mobile", SettingsHelper.Load<string>("Node"));
            Assert.Equal(new List<int> { 1, 2 }, SettingsHelper.Load<List<int>>("Other"));
            // Settings saved while MobileStudio is the owner go to the mobile file.
            Assert.True(File.Exists(Path.Combine(RoamingFolder, SettingsHelper.RECENT_PROJECTS_AND_TFS_BINDING_SETTINGS_MOBILEFILE)));

            ApplicationHelper.ApplicationOwnerType = ApplicationOwnerType.ApiStudio;
            // ApiStudio reads its own file, which does not hold "Node" yet.
            Assert.Null(SettingsHelper.Load<string>("Node"));
            SettingsHelper.Save("api", "Node");

            ApplicationHelper.ApplicationOwnerType = ApplicationOwnerType.TestStudio;
            Assert.Null(SettingsHelper.Load<string>("Node"));
            // Nothing was saved while TestStudio was the owner, so its file does not exist.
            Assert.False(File.Exists(Path.Combine(RoamingFolder, SettingsHelper.RECENT_PROJECTS_AND_TFS_BINDING_SETTINGS_FILE)));

            ApplicationHelper.ApplicationOwnerType = ApplicationOwnerType.MobileStudio;
            // The ApiStudio save did not overwrite the value in the mobile file.
            Assert.Equal("mobile", SettingsHelper.Load<string>("Node"));
        }

        [Fact]
        public void OlderValueWrapper_IsReadAndRewrittenWithoutDroppedKeys()
        {
            // The older file wraps the whole object, and also the "Nested" value, in "__value".
            File.WriteAllText(Path.Combine(RoamingFolder, SettingsHelper.WEB_UI_TEST_STUDIO_SETTINGS_FILE),
                "{ \"__value\": { \"Old\": \"kept\", \"Nested\": { \"__value\": 7 }, \"ShowQuickStartOnCreateNew\": true } }");

            Assert.Equal("kept", SettingsHelper.Load<string>("Old"));
            Assert.Equal(7, SettingsHelper.Load<int>("Nested"));

            // The save writes the recent-projects file and carries over the keys read from the
            // older file.
            SettingsHelper.Save("added", "New");

            var written = JObject.Parse(File.ReadAllText(Path.Combine(RoamingFolder, SettingsHelper.RECENT_PROJECTS_AND_TFS_BINDING_SETTINGS_FILE)));
            Assert.Equal("kept", (string)written["Old"]);
            Assert.Equal("added", (string)written["New"]);
            // ShowQuickStartOnCreateNew is present in the older file but is not carried over.
            Assert.Null(written["ShowQuickStartOnCreateNew"]);
        }

        [Fact]
        public void PerUserSettings_AreWrittenIntoTheExistingFileAndReadBack()
        {
            Assert.Null(SettingsHelper.ReadPerUserSetting<string>("Theme"));
            SettingsHelper.WritePerUserSettingValue("Theme", "Dark");
            // Writing with no per-user file raises no error and creates no file.
            Assert.False(File.Exists(Path.Combine(RoamingFolder, SettingsHelper.PER_USER_SETTINGS)));

            File.WriteAllText(Path.Combine(RoamingFolder, SettingsHelper.PER_USER_SETTINGS), "{ \"__value\": { \"Other\": \"x\" } }");
            SettingsHelper.WritePerUserSettingValue("Theme", "Dark");

            // Once the file exists, the new value is written and the wrapped "Other" value is
            // kept.
            Assert.Equal("Dark", SettingsHelper.ReadPerUserSetting<string>("Theme"));
            Assert.Equal("x", SettingsHelper.ReadPerUserSetting<string>("Other"));
        }

        [Fact]
        public void XmlSettings_SaveAndLoad()
        {
            // A missing XML file loads as null.
            Assert.Null(SettingsHelper.LoadXmlSettings<List<string>>(SettingsHelper.RECENTS_FILE_NAME));

            SettingsHelper.SaveXmlSettings(new List<string> { "a", "b" }, SettingsHelper.RECENTS_FILE_NAME);

            Assert.Equal(new List<string> { "a", "b" }, SettingsHelper.LoadXmlSettings<List<string>>(SettingsHelper.RECENTS_FILE_NAME));
        }
    }
}
