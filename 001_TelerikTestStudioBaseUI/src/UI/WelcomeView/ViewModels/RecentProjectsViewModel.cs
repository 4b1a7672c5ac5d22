/*
 * Exposes the welcome screen's recent projects and the current selection. The list itself lives in
 * the RecentItemsHelper singleton rather than in this class. DeleteRecentProject hands each
 * deletion straight to that singleton.
 */
using System.Collections.ObjectModel;
using Telerik.TestStudio.BaseUI.Base;
using Telerik.Windows.Controls;

namespace Telerik.TestStudio.BaseUI.UI.WelcomeView.ViewModels
{
    /// <summary>
    /// The recent projects list of the welcome screen, kept by RecentItemsHelper.
    /// </summary>
    internal class RecentProjectsViewModel : ViewModelBase
    {
        private RecentProject selectedProject;

        public RecentProjectsViewModel(WelcomeViewModel mainVM)
        {
            this.MainViewModel = mainVM;
        }

        public WelcomeViewModel MainViewModel { get; private set; }

        public ObservableCollection<RecentProject> RecentProjects
        {
            get { return RecentItemsHelper.Instance.RecentProjects; }
        }

        public RecentProject SelectedProject
        {
            get { return this.selectedProject; }
            // Raises PropertyChanged on every set, including a set to the project already
            // selected.
            set { this.selectedProject = value; this.OnPropertyChanged(() => this.SelectedProject); }
        }

        public void DeleteRecentProject(RecentProject project)
        {
            RecentItemsHelper.Instance.DeleteRecentProject(project);
        }
    }
}
