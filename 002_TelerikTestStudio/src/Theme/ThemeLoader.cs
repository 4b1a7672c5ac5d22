/*
 * Keeps the process-wide theme in a static field, defaulting to Light, and exposes WinForms colors
 * for the dark look. Setting ActiveTheme to Dark also switches the Telerik application theme to
 * Expression_Dark; setting Light afterward does not switch it back.
 */
using System.Drawing;
using Telerik.Windows.Controls;

namespace Telerik.TestStudio.Theme
{
    public enum TSThemes
    {
        Light,
        Dark
    }

    public class ThemeLoader
    {
        private static TSThemes activeTheme;

        public static TSThemes ActiveTheme
        {
            get
            {
                return ThemeLoader.activeTheme;
            }
            set
            {
                ThemeLoader.activeTheme = value;
                if (ThemeLoader.activeTheme == TSThemes.Dark)
                {
                    StyleManager.ApplicationTheme = ThemeManager.FromName("Expression_Dark");
                }
            }
        }

        public static Color WinFormsDarkBackground = Color.FromArgb(61, 61, 61);
        public static Color WinFormsDarkFontColor = Color.White;
    }
}
