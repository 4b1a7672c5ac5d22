/*
 * Checks project creation end to end. With one older project already listed, creating " Demo " in
 * a fresh folder must make a trimmed Demo folder containing Settings.aiis. It must also put Demo
 * first of two recent projects, with type TestStudio, and remember the folder as the next
 * location. A new WelcomeViewModel then proposes TestProject1, then TestProject2 once TestProject1
 * exists. After the location is deleted, it falls back to Documents.
 */
using System;
using System.IO;
using Telerik.TestStudio.BaseUI.Base;
using Telerik.TestStudio.BaseUI.UI.WelcomeView;
using Telerik.TestStudio.BaseUI.UI.WelcomeView.ViewModels;
using Xunit;

namespace Telerik.TestStudio.BaseUI.Tests
{
    public class CreateProjectViewModelTests : RoamingFolderTest
    {
        [Fact]
        public void CreateNewProject_CreatesTheProjectListsItFirstAndRemembersTheLocation()
        {
            var location = MakeFolder("projects");
            var welcome = new WelcomeViewModel();
            RecentItemsHelper.Instance.AddRecentProject(MakeFolder("older", "Settings.aiis"), ProjectType.TestStudio);
            var viewModel = new CreateProjectViewModel(welcome, location, " Demo ");

            viewModel.CreateNewProject();

            var project = Path.Combine(location, "Demo");
            Assert.True(File.Exists(Path.Combine(project, "Settings.aiis")));
            Assert.Equal(project, RecentItemsHelper.Instance.RecentProjects[0].Path);
            Assert.Equal(ProjectType.TestStudio, RecentItemsHelper.Instance.RecentProjects[0].Type);
            Assert.Equal(2, RecentItemsHelper.Instance.RecentProjects.Count);

            var next = new WelcomeViewModel();
            Assert.Equal(location, next.GetNewProjectLocation());
            Assert.Equal(Path.Combine(location, "TestProject1"), next.GetDefaultNewProjectName());
            Directory.CreateDirectory(Path.Combine(location, "TestProject1"));
            Assert.Equal(Path.Combine(location, "TestProject2"), next.GetDefaultNewProjectName());

            Directory.Delete(location, true);
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), next.GetNewProjectLocation());
        }
    }
}
