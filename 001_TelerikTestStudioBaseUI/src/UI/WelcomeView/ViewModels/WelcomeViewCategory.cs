/*
 * Holds one welcome view category: a name, an icon and a category type. Each setter stores the
 * value and then raises change notification for that property, so bound views refresh.
 */
using System;
using Telerik.Windows.Controls;

namespace Telerik.TestStudio.BaseUI.UI.WelcomeView.ViewModels
{
    internal class WelcomeViewCategory : ViewModelBase
    {
        private string name;
        private Uri icon;
        private WelcomeViewCategoryType categoryType;

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
                // No equality check runs first, so assigning the same value still raises the
                // notification.
                this.OnPropertyChanged(() => this.Name);
            }
        }

        public Uri Icon
        {
            get
            {
                return this.icon;
            }
            set
            {
                this.icon = value;
                this.OnPropertyChanged(() => this.Icon);
            }
        }


        public WelcomeViewCategoryType CategoryType
        {
            get
            {
                return this.categoryType;
            }
            set
            {
                this.categoryType = value;
                this.OnPropertyChanged(() => this.CategoryType);
            }
        }
    }
}
