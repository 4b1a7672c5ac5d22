/*
 * Shortens a long path string for display by keeping its root, adding "..." and keeping the tail
 * that starts at the first directory separator within the last maxLength characters. maxLength is
 * 50 unless the converter parameter gives another number. Non-string values, paths within the
 * limit and any path that throws while being processed are returned unchanged.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Data;


namespace Telerik.TestStudio.BaseUI.Converters
{
    public class ProjectPathConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                int maxLength = 50;
                if (parameter != null)
                {
                    // A non-numeric parameter throws, and the catch returns the value unshortened.
                    maxLength = int.Parse(parameter.ToString());
                }

                if (value is string)
                {
                    string path = value as string;
                    int length = path.Length;

                    if (length > maxLength)
                    {
                        StringBuilder converted = new StringBuilder();

                        // Built only to validate: a string that Uri rejects throws, and the catch
                        // returns the original value.
                        new Uri(path);

                        converted.Append(Path.GetPathRoot(path));

                        if (path.StartsWith(@"\"))
                        {
                            length += Path.GetPathRoot(path).Length;
                            converted.Append(@"\");
                        }

                        converted.Append("...");

                        // With maxLength 50 and a 60-character path, the tail starts at index 10.
                        // It is then cut at its first separator, so no partial folder name appears
                        // after the "...".
                        string remaining = path.Substring(length - maxLength);
                        int idx = remaining.IndexOf(Path.DirectorySeparatorChar, 0);

                        if (idx != -1)
                        {
                            converted.Append(remaining.Substring(idx));
                        }
                        else
                            converted.Append(remaining);

                        return converted.ToString();
                    }
                    else
                        return path;
                }
            }
            catch (Exception)
            {
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
