using System;
using System.IO;
using Telerik.TestStudio.BaseUI.Base;
using Telerik.TestStudio.BaseUI.UI.WelcomeView;
using Telerik.TestStudio.BaseUI.UI.WelcomeView.Helpers;
using Xunit;

// The settings, the recent projects and the guided tours are process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Telerik.TestStudio.BaseUI.Tests
{
    /// <summary>
    /// Gives each test a fresh temporary folder and, under Mono, a fresh roaming settings folder
    /// inside it (ApplicationData follows XDG_CONFIG_HOME), with the TestStudio owner.
    /// </summary>
    public abstract class RoamingFolderTest : IDisposable
    {
        protected readonly string TempFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        protected RoamingFolderTest()
        {
            Directory.CreateDirectory(TempFolder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(TempFolder, "config"));
            ApplicationHelper.ApplicationOwnerType = ApplicationOwnerType.TestStudio;
            RecentItemsHelper.Instance.Dispose();
        }

        protected string RoamingFolder
        {
            get { return SettingsHelper.GetArtOfTestRoamingPath(true); }
        }

        protected string MakeFolder(string name, string settingsFile = null)
        {
            var folder = Directory.CreateDirectory(Path.Combine(TempFolder, name)).FullName;
            if (settingsFile != null)
            {
                File.WriteAllText(Path.Combine(folder, settingsFile), string.Empty);
            }

            return folder;
        }

        public virtual void Dispose()
        {
            RecentItemsHelper.Instance.Dispose();
            Directory.Delete(TempFolder, true);
        }
    }
}
