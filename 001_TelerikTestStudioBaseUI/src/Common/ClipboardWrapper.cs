/*
 * Wraps each Windows Forms clipboard call in a try/catch so that a failure shows an error dialog
 * instead of throwing to the caller. Readers return a fallback when the call fails: false from
 * ContainsData, an empty string from GetText and null from GetData. Writers simply return after
 * the dialog, so callers cannot tell success from failure. A call made off an STA thread throws
 * inside the clipboard API and ends up in the same dialog.
 */
using System;
using System.Windows.Forms;
using Telerik.TestStudio.BaseUI.UI;

namespace Telerik.TestStudio.BaseUI.Common
{
    public static class ClipboardWrapper
    {
        public static bool ContainsData(string format)
        {
            // False covers two cases: the format is absent, or the check itself threw.
            bool result = false;

            try
            {
                result = Clipboard.ContainsData(format);
            }
            catch (Exception ex)
            {
                MessageBoxes.ShowErrorDialog(String.Format("Unable to validate clipboard data. Error: {0}", ex.Message));
            }

            return result;
        }

        internal static string GetText()
        {
            // An empty string is returned on failure, which looks the same as an empty clipboard.
            string result = String.Empty;

            try
            {
                result = Clipboard.GetText();
            }
            catch (Exception ex)
            {
                MessageBoxes.ShowErrorDialog(String.Format("Unable to get clipboard text. Error: {0}", ex.Message));
            }

            return result;
        }

        public static void SetText(string text)
        {
            try
            {
                // The caller gets no result either way; the dialog is the only sign that the copy
                // failed.
                Clipboard.SetText(text);
            }
            catch (Exception ex)
            {
                MessageBoxes.ShowErrorDialog(String.Format("Unable to copy a text to clipboard. Error: {0}", ex.Message));
            }
        }

        public static void SetText(string text, TextDataFormat format)
        {
            try
            {
                Clipboard.SetText(text, format);
            }
            catch (Exception ex)
            {
                MessageBoxes.ShowErrorDialog(String.Format("Unable to copy a text to clipboard. Error: {0}", ex.Message));
            }
        }

        public static void SetData(string format, object data)
        {
            try
            {
                Clipboard.SetData(format, data);
            }
            catch (Exception ex)
            {
                MessageBoxes.ShowErrorDialog(String.Format("Unable to copy a data to clipboard. Error: {0}", ex.Message));
            }
        }

        public static object GetData(string format)
        {
            // Null means either no data in that format or a failed read.
            object result = null;

            try
            {
                result = Clipboard.GetData(format);
            }
            catch (Exception ex)
            {
                MessageBoxes.ShowErrorDialog(String.Format("Unable to get clipboard data. Error: {0}", ex.Message));
            }

            return result;
        }

        public static void Clear()
        {
            try
            {
                Clipboard.Clear();
            }
            catch (Exception ex)
            {
                MessageBoxes.ShowErrorDialog(String.Format("Unable to clear clipboard. Error: {0}", ex.Message));
            }
        }

        internal static void SetDataObject(DataObject data)
        {
            try
            {
                Clipboard.SetDataObject(data);
            }
            catch (Exception ex)
            {
                MessageBoxes.ShowErrorDialog(String.Format("Unable to copy a data object to clipboard. Error: {0}", ex.Message));
            }
        }

    }
}
