/*
 * WPF user control whose layout lives entirely in XAML; the code-behind only loads it.
 */
using System.Windows.Controls;

namespace Telerik.TestStudio.BaseUI.UI.WelcomeView.Views
{
    /// <summary>
    /// Interaction logic for OpenProjectView.xaml
    /// </summary>
    public partial class OpenProjectView : UserControl
    {
        public OpenProjectView()
        {
            // Builds the XAML-declared elements; named elements stay null until this runs.
            this.InitializeComponent();
        }
    }
}
