/*
 * Runs file and folder operations that catch their own exceptions and return a success flag, or
 * empty content, instead of throwing. Copy, read, create and save failures always show a dialog;
 * the delete methods write to the trace and show a dialog only when asked. File deletion first
 * clears the read-only attribute. In an interactive session it then uses the shell delete with
 * undo allowed, owned by the main window handle captured in the static constructor.
 * Non-interactive processes use File.Delete.
 */
using ArtOfTest.Common;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace Telerik.TestStudio.BaseUI.Common
{
    using Telerik.TestingFramework.Interop.Win32;
    using Telerik.TestStudio.BaseUI.UI;

    static class SafeFileOperations
    {
        /// <summary>
        /// Read once at type initialization; a main window created later is not picked up, and a
        /// zero handle means the shell delete has no owner window.
        /// </summary>
        private static Nullable<IntPtr> mainWindowHandle;

        static SafeFileOperations()
        {
            Process p = Process.GetCurrentProcess();
            mainWindowHandle = p?.MainWindowHandle;
        }

        public static bool CopyFile(string source, string destination)
        {
            try
            {
                // With overwrite false, an existing destination makes File.Copy throw, which
                // becomes a dialog and a false result.
                File.Copy(source, destination, false);
                return true;
            }
            catch (Exception ex)
            {
                MessageBoxes.ShowErrorDialog(string.Format("Unable to copy file '{0}' to '{1}'. Error:\r\n{2}", source, destination, ex.ToString()), MessageBoxButtons.OK);
                return false;
            }
        }

        /// <summary>
        /// On success, folder is replaced with the absolute path of the directory, whether it was
        /// created or already existed. For example, a relative "out" becomes the full path under
        /// the current directory. On failure, folder is left as passed.
        /// </summary>
        public static bool CreateFolder(ref string folder)
        {
            var originalFolder = folder;
            try
            {
                DirectoryInfo info = Directory.CreateDirectory(folder);
                folder = info.FullName;
                return true;
            }
            catch (Exception ex)
            {
                TraceInfo.TestStudio.ReportException(ex, "SafeFileOperations.CreateFolder");
                MessageBoxes.ShowErrorDialog(string.Format("Unable to create folder '{0}'. Error: '{1}'", originalFolder, ex.Message), MessageBoxButtons.OK);
                return false;
            }
        }

        public static string ReadFileContent(string filePath)
        {
            try
            {
                return File.ReadAllText(filePath);
            }
            catch (Exception ex)
            {
                MessageBoxes.ShowErrorDialog(string.Format("Unable to read file '{0}'.  Error:\r\n{1}", filePath, ex.ToString()), MessageBoxButtons.OK);
                // A failed read returns an empty string, the same as an empty file.
                return string.Empty;
            }
        }

        public static bool CreateOrUpdateFile(string content, string filePath)
        {

            try
            {
                // File.CreateText truncates an existing file, so content fully replaces it,
                // written as UTF-8.
                using (StreamWriter sw = File.CreateText(filePath))
                {
                    sw.Write(content);
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBoxes.ShowErrorDialog(string.Format("Unable to create file '{0}'.  Error:\r\n{1}", filePath, ex.ToString()), MessageBoxButtons.OK);
                return false;
            }
        }

        public static bool DeleteFile(string path, bool promptOnError)
        {
            try
            {
                // Cleared first because File.Delete throws on a read-only file. A path that does
                // not exist still counts as success.
                RemoveReadOnlyAttribute(path);
                if (File.Exists(path))
                {
                    DeleteFileInternal(path);
                }
                return true;
            }
            catch (Exception ex)
            {
                TraceInfo.TestStudio.ReportException(ex, "SafeFileOperations.DeleteFile");
                if (promptOnError)
                {
                    MessageBoxes.ShowErrorDialog(string.Format("Unable to delete file '{0}'.  Error:\r\n{1}", path, ex.ToString()), MessageBoxButtons.OK);
                }
                return false;
            }
        }

        public static bool DeleteFolder(string path, bool promptOnError, bool recursive = false)
        {
            try
            {
                if (Directory.Exists(path))
                {

                    // Only files directly inside the folder are made writable; subfolder contents
                    // keep their attributes. With recursive false, a non-empty folder makes
                    // Directory.Delete throw, and the method returns false.
                    RemoveReadOnlyAttribute(Directory.GetFiles(path));
                    Directory.Delete(path, recursive);
                }
                return true;
            }
            catch (Exception ex)
            {
                TraceInfo.TestStudio.ReportException(ex, "SafeFileOperations.DeleteFolder");
                if (promptOnError)
                {
                    MessageBoxes.ShowErrorDialog(string.Format("Unable to delete folder '{0}'.  Error:\r\n{1}", path, ex.ToString()), MessageBoxButtons.OK);
                }
                return false;
            }
        }

        public static bool SaveBitmapToDisk(Bitmap image, string path, bool overwriteIfExists, System.Drawing.Imaging.ImageFormat format)
        {

            try
            {
                // With overwrite off, an existing file is left alone and true is still returned.
                // True therefore means the file exists, not that this image was written.
                if (File.Exists(path))
                {
                    if (overwriteIfExists)
                    {
                        File.Delete(path);
                    }
                    else
                    {
                        return true;
                    }
                }
                image.Save(path, format);
                return true;
            }
            catch (Exception ex)
            {
                MessageBoxes.ShowErrorDialog(string.Format("Unable to create file '{0}'.  Error:\r\n{1}", path, ex.ToString()), MessageBoxButtons.OK);
                return false;
            }
        }


        /// <summary>
        /// Remove ReadOnly attribute from given list of files.
        /// </summary>
        /// <param name="filePaths">Array of file paths</param>
        public static void RemoveReadOnlyAttribute(params string[] filePaths)
        {
            // Each path is handled on its own: a failure is only written to the trace and the loop
            // continues. Missing files are skipped.
            foreach (string path in filePaths)
            {
                try
                {
                    if ((System.IO.File.Exists(path)) && (System.IO.File.GetAttributes(path) & System.IO.FileAttributes.ReadOnly) != 0)
                    {
                        // Clears only the ReadOnly bit and keeps the other attributes, such as
                        // Hidden.
                        System.IO.File.SetAttributes(path, System.IO.File.GetAttributes(path) & ~System.IO.FileAttributes.ReadOnly);
                    }
                }
                catch (Exception ex)
                {
                    TraceInfo.TestStudio.WriteException(ex);
                }
            }
        }

        private static void DeleteFileInternal(string path)
        {
            // Interactive sessions delete through the shell with FOF_ALLOWUNDO, so the file goes
            // to the Recycle Bin with no confirmation, progress or error UI. Other processes
            // delete it permanently.
            if (Environment.UserInteractive)
            {
                // The shell reads pFrom as a list ended by an extra null character, so one is
                // appended here.
                path = path + "\0";
                SHFILEOPSTRUCT file_op = new SHFILEOPSTRUCT()
                {
                    fFlags = FILEOP_FLAGS.FOF_ALLOWUNDO | FILEOP_FLAGS.FOF_NOCONFIRMATION | FILEOP_FLAGS.FOF_NOCONFIRMMKDIR | FILEOP_FLAGS.FOF_NOERRORUI | FILEOP_FLAGS.FOF_SILENT,
                    wFunc = ShellFileOperationCode.FO_DELETE,
                    pFrom = path,
                    pTo = path,
                    hNameMappings = (UINT_PTR)IntPtr.Zero,
                    hwnd = (HWND)(mainWindowHandle.HasValue ? mainWindowHandle.Value : IntPtr.Zero)
                };

                // A non-zero shell result becomes an IOException, which DeleteFile catches, traces
                // and optionally shows.
                int result = SHELL32.SHFileOperation(ref file_op);
                if (result != 0)
                {
                    throw new IOException(string.Format("The shell could not delete the file. Error code: {0}", result));
                }
            }
            else
            {
                File.Delete(path);
            }

        }
    }
}
