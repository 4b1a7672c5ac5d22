/*
 * Replaces a TextBlock header with a new bold, 10-point, grey TextBlock holding its upper-cased
 * text and its DataContext. Any other value, null included, passes through unchanged, and
 * ConvertBack returns its input as is.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Telerik.TestStudio.Theme.Converters
{
    public class RadGridHeaderTextBlockConverter : IValueConverter 
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            TextBlock source = value as TextBlock;
            if (source == null)
            {
                return value;
            }
            TextBlock destination = new TextBlock();

            Color color = (Color)ColorConverter.ConvertFromString("#ff9f9f9f");

            // This will force the color to work since the selected Color enumeration was not working properly
            destination.Foreground = new SolidColorBrush(color);
            destination.FontWeight = FontWeights.Bold;
            destination.FontSize = 10;

            destination.DataContext = source.DataContext;
            // The text is copied once and not bound, so later changes to the source's Text do not
            // reach the copy; ToUpper uses the current culture, not the culture argument.
            destination.Text = source.Text.ToUpper();
            return destination;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
