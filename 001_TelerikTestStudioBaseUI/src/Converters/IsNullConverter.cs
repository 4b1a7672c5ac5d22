/*
 * Binding converter that returns true for a null value and false otherwise, ignoring target type,
 * parameter and culture; it only works one way.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Telerik.TestStudio.BaseUI.Converters
{
    public class IsNullConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
