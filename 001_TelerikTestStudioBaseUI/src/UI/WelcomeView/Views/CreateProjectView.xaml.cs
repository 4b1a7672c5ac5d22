/*
 * Code-behind for the project-type picker. On first load it preselects the item that matches the
 * hosting application. It hides the Test Studio and mobile items for the standalone API installer
 * and forwards selection changes to the view model's command.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shell;
using Telerik.TestStudio.BaseUI.UI.WelcomeView.Helpers;
using ArtOfTest.Common;
using Telerik.Windows.Controls;

namespace Telerik.TestStudio.BaseUI.UI.WelcomeView.Views
{
    public partial class CreateProjectView : UserControl
    {
        public CreateProjectView()
        {
            InitializeComponent();
            Loaded += CreateProjectView_Loaded;
        }

        private void CreateProjectView_Loaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribes so the preselection runs only once, even though Loaded fires again
            // whenever the control is re-added to the visual tree.
            Loaded -= CreateProjectView_Loaded;
            // Owner types not listed here leave the current selection unchanged.
            switch (ApplicationHelper.ApplicationOwnerType)
            {
                case ApplicationOwnerType.WelcomeView:
                case ApplicationOwnerType.TestStudio:
                    testStudioItem.IsSelected = true;
                    break;
                case ApplicationOwnerType.MobileStudio:
                    mobileItem.IsSelected = true;
                    break;
                case ApplicationOwnerType.ApiStudio:
                    apiItem.IsSelected = true;
                    break;
            }

            testStudioItem.Visibility = ApplicationHelper.IsTestStudioForAPIsStandAloneInstaller ? Visibility.Collapsed : Visibility.Visible;
            mobileItem.Visibility = ApplicationHelper.IsTestStudioForAPIsStandAloneInstaller ? Visibility.Collapsed : Visibility.Visible;
            // Overrides the switch's choice so that the only item left visible is the selected
            // one.
            if (ApplicationHelper.IsTestStudioForAPIsStandAloneInstaller)
            {
                apiItem.IsSelected = true;
            }
        }

        /// <summary>
        /// DataContext must be a CreateProjectViewModel or this cast throws; the raw event args are
        /// passed as the command parameter.
        /// </summary>
        private void ProjectTypes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ((ViewModels.CreateProjectViewModel)DataContext).SelectionChangedCommand.Execute(e);
        }
    }
}
