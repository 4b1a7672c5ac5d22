/*
 * Code-behind for the project panel of the welcome screen. It picks the project type that matches
 * the running application, opens or deletes recent projects from the list, and drives the guided
 * tour. During an active tour it registers a step that highlights the create row. Loading the
 * recent list, pressing on a TestStudio item, or pressing Return in the name box each advance the
 * tour through GuidanceHelper.Current.
 */
using Telerik.TestStudio.BaseUI.UI.WelcomeView.Helpers;
using Telerik.TestStudio.BaseUI.UI.WelcomeView.ViewModels;
using Telerik.Windows.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.TestStudio.BaseUI.Common;
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace Telerik.TestStudio.BaseUI.UI.WelcomeView.Views
{
    public partial class ProjectView
    {
        public ProjectView()
        {
            InitializeComponent();
            // ProjectView_Loaded reads ProjectViewViewModel, so it needs the DataContext that is
            // set by the time the view loads.
            this.Loaded += ProjectView_Loaded;
            if (GuidanceHelper.Current.HasActiveFlow)
            {
                // Unlike GetStartedView, this replaces steps only in the current flow, and only
                // when a tour is running.
                UpdadateGuidanceCurrentFlow();
            }

            this.recentProjects.Loaded += RecentProjects_Loaded;
        }

        private void RecentProjects_Loaded(object sender, RoutedEventArgs e)
        {
            this.recentProjects.Loaded -= RecentProjects_Loaded;

            // The tour advances only if it is waiting at the select-project-tab step, so other
            // flows are not pushed forward.
            if (GuidanceHelper.Current.HasActiveFlow && GuidanceHelper.Current.IsCurrentGuidanceFlowItem(GuidanceConstants.SelectProjectTab))
            {
                GuidanceHelper.Current.NextStep();
            }
        }

        public void UpdadateGuidanceCurrentFlow()
        {
            List<Tuple<string, Action>> steps = new List<Tuple<string, Action>>();
            steps.Add(new Tuple<string, Action>(GuidanceConstants.SelectCreateProject, SelectCreateProject));
            GuidanceHelper.Current.UpdateCurrentFlowSteps(steps);
        }

        private void SelectCreateProject()
        {
            Window owner = this.ParentOfType<Window>();
            Point controlPositionInWindow = createRow.TransformToAncestor(owner).Transform(new Point(0, 0));
            (owner as IGuidanceDraw).Draw(new Rect(
                controlPositionInWindow.X,
                controlPositionInWindow.Y,
                createRow.ActualWidth,
                createRow.ActualHeight
                ));
        }

        private void SetProjectName()
        {
            Window owner = this.ParentOfType<Window>();
            Point controlPositionInWindow = createRow.TransformToAncestor(owner).Transform(new Point(0, 0));
            (owner as IGuidanceDraw).Draw(new Rect(
                controlPositionInWindow.X,
                controlPositionInWindow.Y,
                projectName.ActualWidth,
                projectName.ActualHeight
                ));
        }

        private ProjectViewViewModel ProjectViewViewModel
        {
            get
            {
                return DataContext as ProjectViewViewModel;
            }
        }

        private void ProjectView_Loaded(object sender, RoutedEventArgs e)
        {
            this.Loaded -= ProjectView_Loaded;
            // The owner type maps to a project type, for example MobileStudio selects Mobile. Any
            // other owner leaves the selection unchanged.
            switch (ApplicationHelper.ApplicationOwnerType)
            {
                case ApplicationOwnerType.TestStudio:
                    ProjectViewViewModel.CreateProjectViewModel.SelectedType = ProjectType.TestStudio;
                    break;

                case ApplicationOwnerType.MobileStudio:
                    ProjectViewViewModel.CreateProjectViewModel.SelectedType = ProjectType.Mobile;
                    break;

                case ApplicationOwnerType.ApiStudio:
                    ProjectViewViewModel.CreateProjectViewModel.SelectedType = ProjectType.Api;
                    break;

                default:
                    break;
            }
        }

        private void deleteRecentProjectButton_Click(object sender, RoutedEventArgs e)
        {
            // The clicked button's DataContext is the list item it sits in. Any other context is
            // ignored.
            var recentProject = (sender as RadButton).DataContext as RecentProject;
            if (recentProject != null)
            {
                ProjectViewViewModel.RecentProjectsViewModel.DeleteRecentProject(recentProject);
                // The event is handled only when a project was actually removed.
                e.Handled = true;
            }
        }

        private void TestStudioItem_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (GuidanceHelper.Current.HasActiveFlow)
            {
                GuidanceHelper.Current.NextStep();
            }
        }

        private void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return && GuidanceHelper.Current.HasActiveFlow)
            {
                // Unsubscribing makes only the first Return advance the tour.
                this.projectName.PreviewKeyDown -= TextBox_PreviewKeyDown;
                //next step is done after clicking create new project
                GuidanceHelper.Current.NextStep();
            }
        }

        private void RecentProjects_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A press whose original source is a StackPanel is swallowed and opens nothing.
            if (e.OriginalSource is StackPanel)
            {
                e.Handled = true;
                return;
            }
            if (e.OriginalSource is RadButton)
            {
                // Presses on buttons, such as the delete button, are left to the button's own
                // Click handler.
                return;
            }
            if (ProjectViewViewModel.RecentProjectsViewModel.SelectedProject != null)
            {
                // Opens the selected project as an existing one, without a tour, using
                // QuickExecuteFlow and an empty step ID. IsRecentOpen is then set on the view
                // model.
                ProjectViewViewModel.RecentProjectsViewModel.MainViewModel.StartApp(ProjectViewViewModel.RecentProjectsViewModel.SelectedProject.Path, false, ProjectViewViewModel.RecentProjectsViewModel.SelectedProject.Type, false, GuidanceFlows.QuickExecuteFlow, "");
                ProjectViewViewModel.IsRecentOpen = true;
            }
        }
    }
}
