// Stand-in for the outside WPF control library (Telerik.Windows.Controls): only the controls,
// theme calls and tree helpers that the project's XAML and code use.
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]

namespace Telerik.Windows.Controls
{
    public class RadButton : Button
    {
    }

    public class RadRibbonButton : RadButton
    {
    }

    public class RadListBox : ListBox
    {
    }

    public class RadListBoxItem : ListBoxItem
    {
    }

    public class Theme
    {
    }

    public static class ThemeManager
    {
        public static Theme FromName(string name)
        {
            return new Theme();
        }
    }

    public static class StyleManager
    {
        public static Theme ApplicationTheme { get; set; }
    }

    public static class TrialKeyAssemblyResolver
    {
        public static Assembly KeyAssembly { get; set; }
    }

    public static class VisualTreeExtensions
    {
        /// <summary>
        /// The nearest ancestor of type T in the visual tree, or null.
        /// </summary>
        public static T ParentOfType<T>(this DependencyObject element) where T : DependencyObject
        {
            for (var parent = VisualTreeHelper.GetParent(element); parent != null; parent = VisualTreeHelper.GetParent(parent))
            {
                if (parent is T)
                {
                    return (T)parent;
                }
            }

            return null;
        }

        /// <summary>
        /// Every descendant of type T in the visual tree, depth first.
        /// </summary>
        public static IEnumerable<T> ChildrenOfType<T>(this DependencyObject element) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                var child = VisualTreeHelper.GetChild(element, i);
                if (child is T)
                {
                    yield return (T)child;
                }

                foreach (var descendant in child.ChildrenOfType<T>())
                {
                    yield return descendant;
                }
            }
        }
    }
}

namespace Telerik.Windows.Controls.Data.PropertyGrid
{
    public class PropertyGridField : ContentControl
    {
    }
}
