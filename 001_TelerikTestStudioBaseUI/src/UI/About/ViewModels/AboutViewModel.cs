/*
 * Gives the About screen a fixed title through a read-only property.
 */
using Telerik.Windows.Controls;

namespace Telerik.TestStudio.BaseUI.UI.About.ViewModels
{
    public class AboutViewModel : ViewModelBase
    {
        public string Title
        {
            get { return "About Test Studio"; }
        }
    }
}
