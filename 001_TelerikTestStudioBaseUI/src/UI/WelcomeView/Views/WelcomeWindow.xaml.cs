/*
 * Backs the welcome window. The constructor fills the category list from the WelcomeViewModel and
 * selects the first entry, and each selection change replaces the right-hand content with a newly
 * built view for that category. One ProjectViewViewModel is made per window and reused each time
 * the New or Project view is built, while the Get Started view binds to the WelcomeViewModel
 * itself. Draw and HideGuidance pass tour requests on to the overlay control.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.TestStudio.BaseUI.UI.WelcomeView.ViewModels;

namespace Telerik.TestStudio.BaseUI.UI.WelcomeView.Views
{
    /// <summary>
    /// The welcome screen: its categories on the left and the selected category's view beside
    /// them, with tour guidance laid over both.
    /// </summary>
    public partial class WelcomeWindow : Window, IGuidanceDraw
    {
        private readonly WelcomeViewModel model;
        private readonly ProjectViewViewModel projectViewModel;

        public WelcomeWindow(WelcomeViewModel model)
        {
            InitializeComponent();
            this.model = model;
            this.projectViewModel = new ProjectViewViewModel(model);
            this.categories.ItemsSource = model.Categories;
            this.categories.SelectedIndex = 0;
        }

        public void Draw(Rect rect)
        {
            this.guidanceControl.Draw(rect);
        }

        public void HideGuidance()
        {
            this.guidanceControl.ViewModel.ShowPopup = false;
            this.guidanceControl.ViewModel.ShowGuidance = false;
        }

        private void Categories_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var category = this.categories.SelectedItem as WelcomeViewCategory;
            // The item is null when the selection is cleared or is not a WelcomeViewCategory; the
            // current view then stays as it is.
            if (category == null)
            {
                return;
            }

            switch (category.CategoryType)
            {
                case WelcomeViewCategoryType.New:
                    this.categoryView.Content = new CreateProjectView { DataContext = this.projectViewModel.CreateProjectViewModel };
                    break;
                case WelcomeViewCategoryType.Project:
                    this.categoryView.Content = new ProjectView { DataContext = this.projectViewModel };
                    break;
                case WelcomeViewCategoryType.GetStarted:
                    this.categoryView.Content = new GetStartedView { DataContext = this.model };
                    break;
                case WelcomeViewCategoryType.Update:
                    // Made here, as it builds its own WPF view.
                    this.categoryView.Content = new InstallationViewModel(true).View;
                    break;
            }
        }
    }
}
