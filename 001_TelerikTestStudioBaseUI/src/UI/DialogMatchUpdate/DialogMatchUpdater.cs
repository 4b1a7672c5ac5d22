/*
 * Checks a remote bucket for a newer dialog match assembly and swaps it into the installation's
 * bin folder. The availability check and the update both call
 * GetLatestDialogMatchAssemblyFileNameIfNewerAsync. That method reads the local DLL's file version
 * and fetches a JSON manifest through the connector. It returns the manifest entry for the local
 * major.minor only when that entry parses as a higher version. The update downloads that object
 * beside the DLL and replaces the DLL, keeping the old one under a backup name.
 * CleanUpDialogMatchAssemblyBackUpAsync deletes that backup afterwards.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ArtOfTest.Common;
using Newtonsoft.Json;
using Telerik.TestStudio.Aws;

namespace Telerik.TestStudio.BaseUI.UI.DialogMatchUpdate
{
    public class DialogMatchUpdater : IDialogMatchUpdater
    {
        private const string dialogsDllName = "Telerik.TestStudio.DialogMatches.dll";
        /// <summary>
        /// File.Replace renames the previous DLL to this name; it is the restore source after a
        /// failed swap and is deleted by CleanUpDialogMatchAssemblyBackUpAsync.
        /// </summary>
        private const string dialogsDllBackupName = "Telerik.TestStudio.DialogMatches.backup";
        /// <summary>
        /// Serves both the manifest text and the assembly download, always from the same bucket.
        /// </summary>
        private readonly IConnector connector;
        private readonly string bucket;

        public DialogMatchUpdater(IConnector connector, string bucket)
        {
            this.connector = connector;
            this.bucket = bucket;
        }

        public async Task<bool> IsNewDialogMatchAssemblyAvailableAsync()
        {
            // This registry switch is consulted only here; UpdateCurrentDialogMatchAssemblyAsync
            // does its own manifest lookup without checking it.
            if (RegistryConstants.IsDialogMatchUpdateDisabled)
            {
                return false;
            }

            return await this.GetLatestDialogMatchAssemblyFileNameIfNewerAsync() != null;
        }

        public async Task<bool> UpdateCurrentDialogMatchAssemblyAsync()
        {
            // The manifest is queried again here rather than relying on an earlier availability
            // check, so the update acts on the current remote state.
            var latestDialogMatchAssemblyFileName = await this.GetLatestDialogMatchAssemblyFileNameIfNewerAsync();
            if (latestDialogMatchAssemblyFileName == null)
            {
                return false;
            }

            try
            {
                var binPath = RegistryConstants.BinPath;
                if (binPath == null)
                {
                    TraceInfo.Error.WriteLine("TestStudio bin path key could not be found in Windows Registry.");
                    return false;
                }

                var backupMatchesFilePath = Path.Combine(binPath, dialogsDllBackupName);
                var matchesAssemblyFilePath = Path.Combine(binPath, dialogsDllName);
                // The manifest value is used directly as the remote object key and as the
                // temporary file name inside bin.
                var newAssemblyFilePath = Path.Combine(binPath, latestDialogMatchAssemblyFileName);

                var directoryInfo = new DirectoryInfo(binPath);
                var directoryInfoAttributes = directoryInfo.Attributes;
                try
                {
                    // Read-only is cleared on the bin directory only while downloading and
                    // swapping; the finally block puts the saved attributes back.
                    directoryInfo.Attributes &= ~FileAttributes.ReadOnly;

                    // try to download the latest dialog match assembly
                    TraceInfo.TestStudio.WriteLine("Trying to download the latest dialog match assembly: " + latestDialogMatchAssemblyFileName + ".");
                    await connector.GetObjectAsync(latestDialogMatchAssemblyFileName, bucket, newAssemblyFilePath);

                    // replace the dialog match assembly used by TestStudio 
                    TraceInfo.TestStudio.WriteLine("Trying to update the old dialog match assembly " + matchesAssemblyFilePath + ".");
                    // Moves the downloaded file onto the DLL path and renames the old DLL to the
                    // backup name in one call, so after success the temporary file no longer
                    // exists.
                    File.Replace(newAssemblyFilePath, matchesAssemblyFilePath, backupMatchesFilePath);
                }
                catch (Exception ex)
                {
                    TraceInfo.TestStudio.ReportException(ex, "Browser dialog match assembly update has failed!");
                    // Restores only when the DLL is gone and a backup exists, for example when the
                    // old DLL was renamed but the new file never arrived; a DLL still in place is
                    // left alone.
                    if (!File.Exists(matchesAssemblyFilePath) && File.Exists(backupMatchesFilePath))
                    {
                        TraceInfo.TestStudio.WriteLine("Trying to restore the original dialog match assembly.");
                        File.Copy(backupMatchesFilePath, matchesAssemblyFilePath);
                    }

                    return false;
                }
                finally
                {
                    // Also runs after the return inside the catch, so a partially downloaded file
                    // is removed on both success and failure paths.
                    if (File.Exists(newAssemblyFilePath))
                    {
                        TraceInfo.TestStudio.WriteLine("Deleting temp dialog match update file: " + newAssemblyFilePath + ".");
                        File.Delete(newAssemblyFilePath);
                    }

                    directoryInfo.Attributes = directoryInfoAttributes;
                }
            }
            catch (Exception ex)
            {
                TraceInfo.TestStudio.ReportException(ex, "Error while updating the dialog match assembly.");
                return false;
            }

            TraceInfo.TestStudio.WriteLine("The dialog match assembly was successfully updated.");
            return true;
        }

        public async Task CleanUpDialogMatchAssemblyBackUpAsync()
        {
            // Runs the file check and delete on a thread-pool thread so the caller is not blocked
            // by disk I/O.
            await Task.Run(() =>
            {
                try
                {
                    // A null BinPath makes Path.Combine throw; the catch below logs that the
                    // backup could not be deleted.
                    var backupMatchesFilePath = Path.Combine(RegistryConstants.BinPath, dialogsDllBackupName);
                    if (File.Exists(backupMatchesFilePath))
                    {
                        File.Delete(backupMatchesFilePath);
                    }
                }
                catch (Exception)
                {
                    TraceInfo.TestStudio.WriteLine("The dialog matches backup \'" + dialogsDllBackupName + "\' could not be deleted.");
                }
            });
        }

        /// <summary>
        /// Gets the name of the latest dialog match assembly if it is newer than the current one.
        /// </summary>
        private async Task<string> GetLatestDialogMatchAssemblyFileNameIfNewerAsync()
        {
            try
            {
                // Null means the local DLL's version could not be read; the reason has already
                // been logged.
                var currentDialogMatchAssemblyVersion = this.GetCurrentDialogMatchAssemblyVersion();
                if (currentDialogMatchAssemblyVersion == null)
                {
                    return null;
                }

                // Get the dialog match assembly manifest from the remote bucket
                var manifestJson = await connector.GetObjectAsync("TestStudioDialogMatchesManifest", bucket);
                // A null response is treated as no update available.
                if (manifestJson == null)
                {
                    return null;
                }

                var retrievedDialogMatchManifest = JsonConvert.DeserializeObject<DialogMatchManifest>(manifestJson);

                // Compare the versions and get the latest dialog match assembly
                var currentVersion = $"{currentDialogMatchAssemblyVersion.ProductMajorPart}.{currentDialogMatchAssemblyVersion.ProductMinorPart}";

                string remoteMatchesVersion;
                // A manifest whose dictionary is absent throws here, and the catch below turns
                // that into null.
                if (retrievedDialogMatchManifest != null && retrievedDialogMatchManifest.ReleaseDialogMatchAssemblies.TryGetValue(currentVersion, out remoteMatchesVersion))
                {
                    Version remoteVersion;
                    Version localVersion;

                    if (Version.TryParse(currentDialogMatchAssemblyVersion.ProductVersion, out localVersion)
                        && Version.TryParse(remoteMatchesVersion, out remoteVersion)
                        && remoteVersion > localVersion)
                    {
                        return remoteMatchesVersion;
                    }
                }
            }
            catch (Exception ex)
            {
                TraceInfo.TestStudio.ReportException(ex, "Error while getting the latest dialog match assembly.");
            }

            // Null means there is no newer assembly, there is no entry for this version, or an
            // error occurred.
            return null;
        }

        private FileVersionInfo GetCurrentDialogMatchAssemblyVersion()
        {
            FileVersionInfo currentDialogMatchesAssemblyFileVersion = null;
            try
            {
                var binPath = RegistryConstants.BinPath;
                // A missing DLL or a null bin path throws; the exception is logged and null is
                // returned.
                currentDialogMatchesAssemblyFileVersion = FileVersionInfo.GetVersionInfo(Path.Combine(binPath, dialogsDllName));
            }
            catch (Exception ex)
            {
                TraceInfo.TestStudio.ReportException(ex, "Error getting current dialog match assembly version.");
            }

            return currentDialogMatchesAssemblyFileVersion;
        }
    }
}
