/*
 * Code-behind for the installation panel. The parameterless constructor only builds the markup.
 * The other constructor first loads the brush, text and button style dictionaries, then builds the
 * markup, then binds the given view model.
 */
using Telerik.TestStudio.BaseUI.UI.WelcomeView.ViewModels;
using Telerik.Windows.Controls;
using System.Windows;
using System.Windows.Controls;

namespace Telerik.TestStudio.BaseUI.UI.WelcomeView.Views
{
    public partial class InstallationView : UserControl
    {
        public InstallationView()
        {
            InitializeComponent();
        }

        public InstallationView(InstallationViewModel dataContext)
        {
           // The styles are loaded before InitializeComponent, so the markup is created with these
           // resources already in place.
           StylesLoader.LoadStylesForNonStandalone(this, "pack://application:,,,/Telerik.TestStudio.Theme;component/Styles/Brushes.xaml",
                                                         "pack://application:,,,/Telerik.TestStudio.Theme;component/Styles/TextStyles.xaml",
                                                         "pack://application:,,,/Telerik.TestStudio.Theme;component/Styles/ButtonStyles.xaml");
            InitializeComponent();
            this.DataContext = dataContext;
        }
    }
}
