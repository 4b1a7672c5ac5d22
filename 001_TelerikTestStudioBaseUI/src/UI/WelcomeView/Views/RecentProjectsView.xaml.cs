/*
 * Code-behind for the recent-projects list. Double-clicking the selected entry opens it as an
 * existing project without a tour, using the same arguments as ProjectView. The delete button on
 * an entry asks the view model to remove it.
 */
using Telerik.TestStudio.BaseUI.UI.WelcomeView.ViewModels;
using Telerik.Windows.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Telerik.TestStudio.BaseUI.UI.WelcomeView.Views
{
    public partial class RecentProjectsView
    {
        public RecentProjectsView()
        {
            InitializeComponent();
        }

        private RecentProjectsViewModel ViewModel
        {
            get
            {
                return DataContext as RecentProjectsViewModel;
            }
        }

        private void recentProjects_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (e.OriginalSource is StackPanel)
            {
                // A double-click whose original source is a StackPanel is marked handled and opens
                // nothing.
                e.Handled = true;
                return;
            }
            if (ViewModel.SelectedProject != null)
            {
                // The project is not new, no tour is started, and QuickExecuteFlow with an empty
                // step ID is passed.
                ViewModel.MainViewModel.StartApp(ViewModel.SelectedProject.Path, false, ViewModel.SelectedProject.Type, false, GuidanceFlows.QuickExecuteFlow, "");
            }
        }

        private void deleteRecentProjectButton_Click(object sender, RoutedEventArgs e)
        {
            // The entry comes from the button's DataContext. Anything other than a RecentProject
            // is ignored.
            var recentProject = (sender as RadButton).DataContext as RecentProject;
            if (recentProject != null)
            {
                ViewModel.DeleteRecentProject(recentProject);
            }
        }
    }
}
