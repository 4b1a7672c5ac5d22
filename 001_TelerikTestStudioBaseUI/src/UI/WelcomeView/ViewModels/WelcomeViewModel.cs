using System;
using System.Collections.Generic;
using System.IO;
using Telerik.TestStudio.BaseUI.Base;
using Telerik.TestStudio.BaseUI.Common;
using Telerik.TestStudio.BaseUI.UI.WelcomeView.Helpers;
using Telerik.Windows.Controls;

namespace Telerik.TestStudio.BaseUI.UI.WelcomeView.ViewModels
{
    /// <summary>
    /// Shared state of the welcome screen: where new projects go, and opening a project.
    /// </summary>
    public class WelcomeViewModel : ViewModelBase
    {
        private const string DEFAULT_PROJECT_NAME = "TestProject";

        /// <summary>
        /// The settings file that marks a folder as a project of each type; RecentItemsHelper
        /// keeps a recent folder while one of them exists.
        /// </summary>
        private static readonly Dictionary<ProjectType, string> ProjectSettingsFiles = new Dictionary<ProjectType, string>
        {
            { ProjectType.TestStudio, "Settings.aiis" },
            { ProjectType.Mobile, "Settings.mt" },
            { ProjectType.Api, "project.settings" },
        };

        /// <summary>
        /// The welcome screen's categories, one for each WelcomeViewCategoryType.
        /// </summary>
        internal IList<WelcomeViewCategory> Categories { get; } = new List<WelcomeViewCategory>
        {
            new WelcomeViewCategory { Name = "New", CategoryType = WelcomeViewCategoryType.New },
            new WelcomeViewCategory { Name = "Project", CategoryType = WelcomeViewCategoryType.Project },
            new WelcomeViewCategory { Name = "Get Started", CategoryType = WelcomeViewCategoryType.GetStarted },
            new WelcomeViewCategory { Name = "Updates", CategoryType = WelcomeViewCategoryType.Update },
        };

        public bool IsAPIStudio
        {
            get { return ApplicationHelper.ApplicationOwnerType == ApplicationOwnerType.ApiStudio; }
        }

        public bool IsMobileStudio
        {
            get { return ApplicationHelper.ApplicationOwnerType == ApplicationOwnerType.MobileStudio; }
        }

        /// <summary>
        /// The location of the last created project while that folder exists, else Documents.
        /// </summary>
        public string GetNewProjectLocation()
        {
            string location = SettingsHelper.Load<string>(SettingsHelper.LAST_NEW_PROJECT_LOCATION);
            return Directory.Exists(location) ? location : Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        }

        /// <summary>
        /// The full path of the first numbered project folder that does not exist yet.
        /// </summary>
        public string GetDefaultNewProjectName()
        {
            string location = this.GetNewProjectLocation();
            for (int number = 1; ; number++)
            {
                string path = Path.Combine(location, DEFAULT_PROJECT_NAME + number);
                if (!Directory.Exists(path))
                {
                    return path;
                }
            }
        }

        /// <summary>
        /// A new project gets its folder and its type's settings file; every opened project goes
        /// to the front of the recent projects. The guidance arguments are for the program that
        /// opens the project to carry the tour on.
        /// </summary>
        public void StartApp(string path, bool isNew, ProjectType selectedProjectType, bool isGuidingApp, GuidanceFlows guidanceFlowID, string guidanceStepID)
        {
            if (isNew)
            {
                if (!SafeFileOperations.CreateFolder(ref path))
                {
                    return;
                }

                using (File.Open(Path.Combine(path, ProjectSettingsFiles[selectedProjectType]), FileMode.OpenOrCreate))
                {
                }
            }

            RecentItemsHelper.Instance.AddRecentProject(path, selectedProjectType);
        }
    }
}
