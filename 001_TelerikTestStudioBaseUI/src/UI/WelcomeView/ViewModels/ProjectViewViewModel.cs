/*
 * Builds the project section of the welcome view from the shared welcome view model. The
 * constructor creates three child view models for recent projects, project creation and opening,
 * and hands each the same main view model. Creation also gets a starting location and default name
 * from it. CreateSectionTitle reads the main view model's studio flags on each get to pick the
 * section label.
 */
using System.IO;
using Telerik.Windows.Controls;

namespace Telerik.TestStudio.BaseUI.UI.WelcomeView.ViewModels {
    internal class ProjectViewViewModel : ViewModelBase {
        public ProjectViewViewModel(WelcomeViewModel mainVM) {
            this.MainViewModel = mainVM;
            this.RecentProjectsViewModel = new RecentProjectsViewModel(this.MainViewModel);
            // Path.GetFileName keeps only the last segment of the default name, so a value such as
            // C:\Projects\MyProject1 reaches the create view model as MyProject1.
            this.CreateProjectViewModel = new CreateProjectViewModel(MainViewModel, this.MainViewModel.GetNewProjectLocation(), Path.GetFileName(this.MainViewModel.GetDefaultNewProjectName()));
            this.OpenProjectViewModel = new OpenProjectViewModel(this.MainViewModel);
        }


        #region Properties

        public WelcomeViewModel MainViewModel {
            get; private set;
        }

        public RecentProjectsViewModel RecentProjectsViewModel {
            get; private set;
        }
        public OpenProjectViewModel OpenProjectViewModel {
            get; private set;
        }

        public CreateProjectViewModel CreateProjectViewModel {
            get;
            private set;
        }
        /// <summary>
        /// This is a plain auto-property with no change notification, so a bound view is not told
        /// when it is set.
        /// </summary>
        public bool IsRecentOpen { get; set; }

        public string CreateSectionTitle {
            get { 
                // The API flag is checked first, so it wins when both flags are true; with neither
                // set, the label falls back to Web Project.
                if(MainViewModel.IsAPIStudio) {
                    return "API Project";

                }
                if(MainViewModel.IsMobileStudio) {
                    return "Mobile Project";
                }
                return "Web Project";
            }
        }
        #endregion 
    }
}
