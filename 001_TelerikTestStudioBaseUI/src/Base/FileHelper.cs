/*
 * Checks a candidate file name: a null, empty or whitespace-only name fails, then any character
 * from the platform's invalid file-name set fails, with the reason returned through error.
 */
using System.IO;
using System.Linq;

namespace Telerik.TestStudio.BaseUI.Base
{
    public class FileHelper
    {
        internal const string INVALID_PATH = "{0} is not valid file name. Please avoid using any of the following characters: \\/:*?\"<>|";

        public static bool IsValidFileName(string name, out string error)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                error = "Name cannot be empty!";
                return false;
            }

            // Set before the scan so a valid name returns an empty message, not null.
            error = string.Empty;
            foreach (char invalidFileNameChar in Path.GetInvalidFileNameChars())
            {
                if (name.Contains(invalidFileNameChar))
                {
                    error = string.Format(INVALID_PATH, name);
                    return false;
                }
            }

            return true;
        }

    }
}
