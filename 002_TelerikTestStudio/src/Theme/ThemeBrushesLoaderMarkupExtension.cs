/*
 * Resource dictionary whose Source is picked once, in its constructor, from
 * ThemeLoader.ActiveTheme: the dark brushes file for Dark, the standard brushes file otherwise.
 * ActiveTheme must be set before this dictionary is created.
 */
using System;
using System.Windows;

namespace Telerik.TestStudio.Theme
{
    public class ThemeBrushesLoaderMarkupExtension : ResourceDictionary
    {
        public ThemeBrushesLoaderMarkupExtension()
        {
            //we have theme - load the right brushes resource
            Uri uri = new Uri(@"pack://application:,,,/Telerik.TestStudio.Theme;component/Styles/Brushes.xaml", UriKind.Absolute);

            if (ThemeLoader.ActiveTheme == TSThemes.Dark)
            {
                uri = new Uri(@"pack://application:,,,/Telerik.TestStudio.Theme;component/Styles/BrushesDark.xaml", UriKind.Absolute);
            }
            this.Source = uri;
        }
    }
}
