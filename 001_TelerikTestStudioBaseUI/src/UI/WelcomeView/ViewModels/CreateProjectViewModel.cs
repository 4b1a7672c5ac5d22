/*
 * Backs the welcome screen's new-project form. It keeps one combined path: the last segment is the
 * project name and the parent is the location. It also keeps the chosen project type. The
 * selection command sets the type from the chosen item's tag, and the browse command swaps only
 * the folder part of the path. The create command runs CreateNewProject, which validates and trims
 * the path and then asks the main welcome view model to start the app, passing flow and step ids
 * chosen by the guidance state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using ArtOfTest.Common;
using System.IO;
using Telerik.Windows.Controls;
using Telerik.TestStudio.BaseUI.Base;
using Telerik.TestStudio.Analytics;
using Telerik.TestStudio.BaseUI;

namespace Telerik.TestStudio.BaseUI.UI.WelcomeView.ViewModels
{
    internal class CreateProjectViewModel : ViewModelBase
    {
        /// <summary>
        /// Full project path, for example "C:\Projects\MyTest"; the location and the name are both
        /// derived from this one string and are never stored separately.
        /// </summary>
        private string selectedPath;
        private CommandHandler selectionChangedCommand;
        private CommandHandler browserButtonClickCommand;
        private CommandHandler createCommand;

        public CreateProjectViewModel(WelcomeViewModel mainVM, string defaultPath, string defaultName)
        {
            this.MainViewModel = mainVM;
            // Joins location and name into one path; Validate and the browse command later split
            // it back apart with Path.GetDirectoryName and Path.GetFileName.
            this.SelectedPath = Path.Combine(defaultPath, defaultName);
        }

        public WelcomeViewModel MainViewModel { get; private set; }

        public string SelectedPath
        {
            get
            {
                return this.selectedPath;
            }
            set
            {
                this.selectedPath = value; OnPropertyChanged("SelectedPath");
            }
        }

        public ProjectType SelectedType { get; set; }

        public CommandHandler SelectionChangedCommand
        {
            get
            {
                // Built on first access and cached in the field, so every later read returns the
                // same command instance.
                return this.selectionChangedCommand ?? (this.selectionChangedCommand = new CommandHandler(
                  param =>
                  {
                      // Only the first newly added item is read, and the project type comes from
                      // the string form of that element's Tag.
                      var newItem = (param as SelectionChangedEventArgs).AddedItems[0];
                      var tag = ((newItem as FrameworkElement).Tag);
                      switch (tag.ToString())
                      {
                          case "Mobile":
                              SelectedType = ProjectType.Mobile;
                              break;
                          case "Api":
                              SelectedType = ProjectType.Api;
                              break;
                          // Any tag other than "Mobile" or "Api" selects the standard project
                          // type.
                          default:
                              SelectedType = ProjectType.TestStudio;
                              break;
                      }
                  }
                ));
            }
        }

        public CommandHandler BrowserButtonClickCommand
        {
            get
            {
                return this.browserButtonClickCommand ?? (this.browserButtonClickCommand = new CommandHandler(
                  param =>
                  {
                      var folderDialog = new FolderBrowserDialog();
                      // The dialog opens at the current location, and the project name is kept
                      // aside so only the folder changes; for example "C:\Projects\MyTest" with
                      // "D:\Work" chosen becomes "D:\Work\MyTest". Cancelling leaves the path as
                      // it was.
                      folderDialog.SelectedPath = Path.GetDirectoryName(this.SelectedPath);
                      var fileName = Path.GetFileName(this.SelectedPath);
                      if (folderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                      {
                          this.SelectedPath = Path.Combine(folderDialog.SelectedPath, fileName);
                      }
                  }
                ));
            }
        }

        public CommandHandler CreateCommand
        {
            get
            {
                return this.createCommand ?? (this.createCommand = new CommandHandler(
                  param =>
                  {
                      // The guidance step is advanced only after the project start call returns.
                      this.CreateNewProject();
                      if (GuidanceHelper.Current.HasActiveFlow)
                      {
                          GuidanceHelper.Current.NextStep();
                      }
                  }
                ));
            }
        }

        /// <summary>
        /// Checks the name first and then the location, showing an error dialog and returning false
        /// at the first failure. On success it rebuilds the path from the trimmed parts, so
        /// "C:\Projects\ My Test " becomes "C:\Projects\My Test".
        /// </summary>
        public bool Validate()
        {
            var projectName = Path.GetFileName(SelectedPath);
            string trimmedProjectName = projectName.Trim();
            string illegalCharactersError = string.Empty;

            if (string.IsNullOrEmpty(trimmedProjectName))
            {
                MessageBoxes.ShowErrorDialog("Please specify a project name.");
                return false;
            }

            // The message for the dialog comes back from FileHelper through the out parameter.
            if (!FileHelper.IsValidFileName(trimmedProjectName, out illegalCharactersError))
            {
                MessageBoxes.ShowErrorDialog(illegalCharactersError);
                return false;
            }

            var projectLocation = Path.GetDirectoryName(SelectedPath);
            string trimmedProjectLocation = projectLocation.Trim();

            if (string.IsNullOrEmpty(trimmedProjectLocation))
            {
                MessageBoxes.ShowErrorDialog("Please select location.");
                return false;
            }

            if (!Directory.Exists(trimmedProjectLocation))
            {
                MessageBoxes.ShowErrorDialog("Please select existing location.");
                return false;
            }

            try
            {
                // Written to the field rather than the property, so no change notification is
                // raised for the trimmed path.
                this.selectedPath = Path.Combine(trimmedProjectLocation, trimmedProjectName);
            }
            catch (Exception e)
            {
                MessageBoxes.ShowErrorDialog("Unable to save the project. Error: " + e.Message);
                return false;
            }
            return true;
        }

        public void CreateNewProject()
        {
            if (!Validate())
            {
                return;
            }

            // Read after Validate so the trimmed path is used.
            string projectPath = this.SelectedPath;
            
            // An existing folder can be reused, but only after the user confirms; answering No
            // returns before anything is saved, tracked or started.
            if (Directory.Exists(projectPath))
            {
                if (MessageBoxes.ShowWarningDialog(string.Format("Folder '{0}' already exists on disk. Would you like to still use it?", projectPath),
                    MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
            }

            //create project
            SettingsHelper.Save(Path.GetDirectoryName(this.SelectedPath), SettingsHelper.LAST_NEW_PROJECT_LOCATION);
            // The parent folder has just been stored as the last new-project location, and the
            // event carries the project type name as its label.
            AnalyticsManager.Instance.TrackEvent("WelcomeView", "CreateProject", this.SelectedType.ToString(), 1);

            // With an active guidance flow, its current flow and step ids are passed on and the
            // app starts guided. Otherwise it starts unguided with the quick-execute flow and an
            // empty step id.
            if (GuidanceHelper.Current.HasActiveFlow)
            {
                MainViewModel.StartApp(projectPath, isNew: true, selectedProjectType: this.SelectedType, isGuidingApp: true,
                    guidanceFlowID: GuidanceHelper.Current.CurrentFlow, guidanceStepID: GuidanceHelper.Current.CurrentStep);
            }
            else
            {
                MainViewModel.StartApp(projectPath, isNew: true, selectedProjectType: this.SelectedType, isGuidingApp: false,
                    guidanceFlowID: GuidanceFlows.QuickExecuteFlow, guidanceStepID: "");
            }
        }
    }
}
