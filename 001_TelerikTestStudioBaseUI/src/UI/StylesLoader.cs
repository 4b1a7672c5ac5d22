using System;
using System.Linq;
using System.Windows;

namespace Telerik.TestStudio.BaseUI.UI
{
    public static class StylesLoader
    {
        /// <summary>
        /// Merges each dictionary into the element's resources unless the running application
        /// already merges it, as a standalone program does with the theme.
        /// </summary>
        public static void LoadStylesForNonStandalone(FrameworkElement element, params string[] uris)
        {
            foreach (var uri in uris)
            {
                var source = new Uri(uri, UriKind.Absolute);
                if (Application.Current == null || !Application.Current.Resources.MergedDictionaries.Any(dictionary => dictionary.Source == source))
                {
                    element.Resources.MergedDictionaries.Add(new ResourceDictionary { Source = source });
                }
            }
        }
    }
}
