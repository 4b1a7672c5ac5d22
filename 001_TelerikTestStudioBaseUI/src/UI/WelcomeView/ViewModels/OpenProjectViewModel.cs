/*
 * Holds the shared WelcomeViewModel, set once in the constructor, for the open-project view to
 * reach.
 */
using Telerik.Windows.Controls;

namespace Telerik.TestStudio.BaseUI.UI.WelcomeView.ViewModels
{
    internal class OpenProjectViewModel : ViewModelBase
    {
        public OpenProjectViewModel(WelcomeViewModel mainVM)
        {
            this.MainViewModel = mainVM;
        }

        public WelcomeViewModel MainViewModel { get; private set; }
    }
}
