using System.Windows;
using Telerik.TestStudio.BaseUI.UI.WelcomeView;
using Telerik.TestStudio.BaseUI.UI.WelcomeView.Helpers;
using Telerik.TestStudio.BaseUI.UI.WelcomeView.ViewModels;
using Telerik.TestStudio.BaseUI.UI.WelcomeView.Views;
using Telerik.TestStudio.Theme;

namespace Telerik.TestStudio
{
    /// <summary>
    /// The program's start: the theme brushes are merged by App.xaml, then the welcome window
    /// opens.
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            // Runs before InitializeComponent creates the resources or any control.
            WpfControlsTrialResolver.Validate();
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            ApplicationHelper.ApplicationOwnerType = ApplicationOwnerType.TestStudio;
            new WelcomeWindow(new WelcomeViewModel()).Show();
        }
    }
}
