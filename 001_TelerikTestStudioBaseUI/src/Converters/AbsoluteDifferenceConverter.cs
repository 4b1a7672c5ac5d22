using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Telerik.TestStudio.BaseUI.Converters
{
    /// <summary>
    /// Returns the non-negative difference of two doubles, e.g. 3.0 and 7.5 give 4.5 in either
    /// order.
    /// </summary>
    public class AbsoluteDifferenceConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Both values must be boxed doubles; an int, a null or an unset value in either slot
            // gives UnsetValue, so the binding falls back instead of failing.
            if (values[0] != null && values[1] != null && (values[0] is double) && (values[1] is double))
            {
                double value1 = (double)values[0];
                double value2 = (double)values[1];

                return value1 > value2
                    ? value1 - value2
                    : value2 - value1;
            }

            return DependencyProperty.UnsetValue;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
