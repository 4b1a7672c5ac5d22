/*
 * Keeps a most-recent-first list of project folders for the welcome view, shared through a lazily
 * created single instance. The list is read from settings on first access, filtered to the project
 * type of the running application, and pruned of folders that no longer hold a known settings
 * file. Adding, deleting and pruning each write the whole list back under the same settings tag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Telerik.TestStudio.BaseUI.UI.WelcomeView;
using Telerik.TestStudio.BaseUI.UI.WelcomeView.Helpers;
using Telerik.TestStudio.BaseUI.UI.WelcomeView.ViewModels;
using Telerik.Windows.Controls;

namespace Telerik.TestStudio.BaseUI.Base
{
    public class RecentItemsHelper
    {
        #region Properties

        /// <summary>
        /// Cap on list length; once an insert pushes the count past it, the last (oldest) entry is
        /// dropped.
        /// </summary>
        private const int MAX_PROJECTS_COUNT = 10;

        private static RecentItemsHelper instance;
        /// <summary>
        /// Built on first read; Dispose clears it so the next read builds a fresh helper.
        /// </summary>
        public static RecentItemsHelper Instance
        {
        get
        {
            if (instance == null)
                instance = new RecentItemsHelper();

            return instance;
        }
        }

        private System.Collections.ObjectModel.ObservableCollection<RecentProject> recentProjects;
        /// <summary>
        /// The first read triggers the settings load, so every member that goes through this
        /// property sees a loaded list.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<RecentProject> RecentProjects
        {
        get
        {
            if (recentProjects == null)
                this.LoadRecentProjects();

            return recentProjects;
        }
        }

        #endregion

        public RecentItemsHelper()
        { }

        private void LoadRecentProjects()
        {
            this.recentProjects = new System.Collections.ObjectModel.ObservableCollection<RecentProject>();
            
            // Stays TestStudio unless the owner is MobileStudio or ApiStudio.
            ProjectType applicationOwner = ProjectType.TestStudio;

            switch (ApplicationHelper.ApplicationOwnerType)
            {
                case ApplicationOwnerType.MobileStudio:
                    applicationOwner = ProjectType.Mobile;
                    break;
                case ApplicationOwnerType.ApiStudio:
                    applicationOwner = ProjectType.Api;
                    break;
            }
            // When this returns null, the list stays empty and the load still goes on to the
            // existence check.
            var recentItems = SettingsHelper.Load<System.Collections.ObjectModel.ObservableCollection<RecentProject>>(SettingsHelper.RECENT_PROJECTS_TAG);
            if (recentItems != null)
                recentProjects.AddRange(recentItems.Where(x => x.Type == applicationOwner));

            ValidateExistance();
        }

        public void AddRecentProject(string path, ProjectType projectType)
        {
            // An entry matches only when both path and type are equal.
            RecentProject project = this.RecentProjects.FirstOrDefault(x => x.Path == path && x.Type == projectType);

            if (project != null)
            {
                // Move keeps the order of the other entries and shifts them down by one.
                this.RecentProjects.Move(this.RecentProjects.IndexOf(project), 0);
                SettingsHelper.Save(this.RecentProjects, SettingsHelper.RECENT_PROJECTS_TAG);

                return;
            }

            this.RecentProjects.Insert(0, new RecentProject(path, projectType));

            // With 10 entries, a new insert gives 11, so the entry at index 10 is removed.
            if (this.RecentProjects.Count > MAX_PROJECTS_COUNT)
            {
                this.RecentProjects.RemoveAt(this.RecentProjects.Count - 1);
            }

            this.SaveToFile();
        }

        public void DeleteRecentProject(RecentProject project)
        {
            // Remove returns false for an item not in the list, so nothing is saved.
            if (this.RecentProjects.Remove(project))
            {
                this.SaveToFile();
            }
        }

        private void SaveToFile()
        {
            SettingsHelper.Save(this.RecentProjects, SettingsHelper.RECENT_PROJECTS_TAG);
        }

        public void ValidateExistance()
        {
            bool isChanged = false;
            // Iterates a copy because entries are removed from the live collection inside the
            // loop.
            foreach (var item in new List<RecentProject>(this.RecentProjects))
            {
                string aiisFile = Path.Combine(item.Path, "Settings.aiis");
                string mtxFile = Path.Combine(item.Path, "Settings.mt");
                string jsProjectFile = Path.Combine(item.Path, "project.settings");

                // A folder is kept if any one of the three settings files exists.
                if (!File.Exists(aiisFile) && !File.Exists(mtxFile) && !File.Exists(jsProjectFile))
                {
                    this.RecentProjects.Remove(item);
                    isChanged = true;
                    continue;
                }
            }

            if (isChanged)
                this.SaveToFile();
        }

        /// <summary>
        /// Clears both fields so the next Instance and RecentProjects reads reload from settings.
        /// </summary>
        public void Dispose()
        {
            this.recentProjects = null;
            instance = null;
        }
    }
}
