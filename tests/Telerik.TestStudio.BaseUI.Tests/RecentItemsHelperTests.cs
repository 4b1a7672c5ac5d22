/*
 * Tests RecentItemsHelper.Instance, a shared list of recent projects that the base class resets
 * before and after each test. Tests call its Dispose so that the next access loads the saved list
 * again. They cover the ten-entry limit with move-to-front, deletion through
 * RecentProjectsViewModel, and which entries survive a reload.
 */
using System.IO;
using System.Linq;
using Telerik.TestStudio.BaseUI.Base;
using Telerik.TestStudio.BaseUI.UI.WelcomeView;
using Telerik.TestStudio.BaseUI.UI.WelcomeView.ViewModels;
using Xunit;

namespace Telerik.TestStudio.BaseUI.Tests
{
    public class RecentItemsHelperTests : RoamingFolderTest
    {
        private static string[] Paths()
        {
            return RecentItemsHelper.Instance.RecentProjects.Select(x => x.Path).ToArray();
        }

        [Fact]
        public void AddRecentProject_MovesAnExistingEntryToTheFrontAndKeepsTheTenNewest()
        {
            for (int i = 1; i <= 10; i++)
            {
                RecentItemsHelper.Instance.AddRecentProject("p" + i, ProjectType.TestStudio);
            }

            RecentItemsHelper.Instance.AddRecentProject("p3", ProjectType.TestStudio);
            // Re-adding p3 with the same type moves it to the front without a duplicate, and the
            // count stays at ten.
            Assert.Equal(new[] { "p3", "p10", "p9", "p8", "p7", "p6", "p5", "p4", "p2", "p1" }, Paths());

            // The same path as another type is another entry; the oldest one drops out.
            RecentItemsHelper.Instance.AddRecentProject("p3", ProjectType.Api);
            // The new Api entry for p3 goes first, and p1, the oldest, is dropped to keep ten
            // entries.
            Assert.Equal(new[] { "p3", "p3", "p10", "p9", "p8", "p7", "p6", "p5", "p4", "p2" }, Paths());
            Assert.Equal(ProjectType.Api, RecentItemsHelper.Instance.RecentProjects[0].Type);
        }

        [Fact]
        public void DeleteRecentProject_RemovesOneAndSavesIt()
        {
            var kept = MakeFolder("kept", "Settings.aiis");
            var deleted = MakeFolder("deleted", "Settings.aiis");
            var viewModel = new RecentProjectsViewModel(new WelcomeViewModel());
            RecentItemsHelper.Instance.AddRecentProject(kept, ProjectType.TestStudio);
            RecentItemsHelper.Instance.AddRecentProject(deleted, ProjectType.TestStudio);

            // The first entry is the newest one added, which is "deleted".
            viewModel.DeleteRecentProject(viewModel.RecentProjects[0]);
            RecentItemsHelper.Instance.Dispose();

            // After the reload only "kept" remains, so the removal was saved.
            Assert.Equal(new[] { kept }, Paths());
        }

        [Fact]
        public void Reload_DropsFoldersWithoutASettingsFileAndKeepsTheOwnersType()
        {
            var web = MakeFolder("web", "Settings.aiis");
            var mobile = MakeFolder("mobile", "Settings.mt");
            var api = MakeFolder("api", "project.settings");
            var empty = MakeFolder("empty");
            // Four paths are added with the TestStudio type: web and api each have a settings
            // file, "empty" has none, and "missing" does not exist.
            foreach (var path in new[] { web, api, empty, Path.Combine(TempFolder, "missing") })
            {
                RecentItemsHelper.Instance.AddRecentProject(path, ProjectType.TestStudio);
            }

            RecentItemsHelper.Instance.AddRecentProject(mobile, ProjectType.Mobile);
            RecentItemsHelper.Instance.Dispose();
            // After the reload only api and web remain, newest first: the folder without a
            // settings file, the missing path and the Mobile-type entry are all dropped under the
            // TestStudio owner.
            Assert.Equal(new[] { api, web }, Paths());
        }
    }
}
