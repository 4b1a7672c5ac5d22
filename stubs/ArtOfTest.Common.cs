// Stand-in for the outside ArtOfTest.Common library: trace channels that write to
// System.Diagnostics.Trace, and the install settings read from the registry key
// HKEY_CURRENT_USER\Software\TestStudio (values BinPath, DesignVersion, DisableDialogMatchUpdate).
using System;
using System.Diagnostics;
using Microsoft.Win32;

namespace ArtOfTest.Common
{
    public class TraceInfo
    {
        public static readonly TraceInfo TestStudio = new TraceInfo("TestStudio");
        public static readonly TraceInfo Error = new TraceInfo("Error");
        public static readonly TraceInfo Warning = new TraceInfo("Warning");

        private readonly string channel;

        private TraceInfo(string channel)
        {
            this.channel = channel;
        }

        public void WriteLine(string message)
        {
            Trace.WriteLine(message, channel);
        }

        public void WriteException(Exception exception)
        {
            WriteLine(exception.ToString());
        }

        public void ReportException(Exception exception)
        {
            WriteException(exception);
        }

        public void ReportException(Exception exception, string message)
        {
            WriteLine(message + Environment.NewLine + exception);
        }
    }

    public static class RegistryConstants
    {
        public const string KeyPath = @"Software\TestStudio";

        public static string BinPath
        {
            get { return ReadValue("BinPath") as string; }
        }

        public static string DesignVersion
        {
            get { return ReadValue("DesignVersion") as string; }
        }

        /// <summary>
        /// True when DisableDialogMatchUpdate holds 1 or "true".
        /// </summary>
        public static bool IsDialogMatchUpdateDisabled
        {
            get
            {
                var value = Convert.ToString(ReadValue("DisableDialogMatchUpdate"));
                return value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
            }
        }

        private static object ReadValue(string name)
        {
            using (var key = Registry.CurrentUser.OpenSubKey(KeyPath))
            {
                return key?.GetValue(name);
            }
        }
    }
}
