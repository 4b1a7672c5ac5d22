using System;
using System.IO;
using System.Threading.Tasks;
using ArtOfTest.Common;
using Microsoft.Win32;
using Telerik.TestStudio.Aws;
using Telerik.TestStudio.BaseUI.UI.DialogMatchUpdate;
using Xunit;

namespace Telerik.TestStudio.BaseUI.Tests
{
    /// <summary>
    /// The bin folder holds this test assembly, product version 3.4.5.6, as the current
    /// dialog-match assembly; the connector serves the manifest and the newer file.
    /// </summary>
    public class DialogMatchUpdaterTests : RoamingFolderTest
    {
        /// <summary>
        /// Both connector methods assert that they receive this bucket name, so a test fails if the
        /// updater asks for any other bucket.
        /// </summary>
        private const string Bucket = "dialog-matches";
        private readonly string binFolder;
        private readonly string currentDll;
        private readonly string backup;
        private readonly FolderConnector connector;

        public DialogMatchUpdaterTests()
        {
            binFolder = MakeFolder("bin");
            currentDll = Path.Combine(binFolder, "Telerik.TestStudio.DialogMatches.dll");
            backup = Path.Combine(binFolder, "Telerik.TestStudio.DialogMatches.backup");
            // A real assembly is copied, so the updater has a version to read from it, and the
            // tests can compare its bytes after an update.
            File.Copy(typeof(DialogMatchUpdaterTests).Assembly.Location, currentDll);
            connector = new FolderConnector(MakeFolder("remote"));
            File.WriteAllText(Path.Combine(connector.Folder, "3.4.7.0"), "newer dialog matches");
            using (var key = Registry.CurrentUser.CreateSubKey(RegistryConstants.KeyPath))
            {
                key.SetValue("BinPath", binFolder);
            }
        }

        public override void Dispose()
        {
            // Passing false means no exception when the key is already gone; deleting the whole
            // key also clears the DisableDialogMatchUpdate value that one test sets.
            Registry.CurrentUser.DeleteSubKeyTree(RegistryConstants.KeyPath, false);
            base.Dispose();
        }

        private void ServeManifest(string version)
        {
            // The manifest key is fixed; the "3.4" entry carries the version a test wants to
            // offer, next to a constant "3.3" entry.
            File.WriteAllText(Path.Combine(connector.Folder, "TestStudioDialogMatchesManifest"),
                "{ \"ReleaseDialogMatchAssemblies\": { \"3.3\": \"3.3.9.0\", \"3.4\": \"" + version + "\" } }");
        }

        private DialogMatchUpdater Updater()
        {
            return new DialogMatchUpdater(connector, Bucket);
        }

        [Fact]
        public async Task IsNewDialogMatchAssemblyAvailable_OnlyForANewerVersionOfTheCurrentMajorMinor()
        {
            // No manifest file exists yet, so the connector returns null and no update is
            // reported.
            Assert.False(await Updater().IsNewDialogMatchAssemblyAvailableAsync());

            ServeManifest("3.4.1.0");
            Assert.False(await Updater().IsNewDialogMatchAssemblyAvailableAsync());

            ServeManifest("3.4.7.0");
            Assert.True(await Updater().IsNewDialogMatchAssemblyAvailableAsync());

            using (var key = Registry.CurrentUser.CreateSubKey(RegistryConstants.KeyPath))
            {
                key.SetValue("DisableDialogMatchUpdate", 1);
            }

            Assert.False(await Updater().IsNewDialogMatchAssemblyAvailableAsync());
        }

        [Fact]
        public async Task Update_ReplacesTheAssemblyKeepsTheBackupAndCleanUpRemovesIt()
        {
            var original = File.ReadAllBytes(currentDll);
            ServeManifest("3.4.7.0");

            Assert.True(await Updater().UpdateCurrentDialogMatchAssemblyAsync());

            Assert.Equal("newer dialog matches", File.ReadAllText(currentDll));
            Assert.Equal(original, File.ReadAllBytes(backup));
            // No file named after the new version is left in the bin folder once the swap is done.
            Assert.False(File.Exists(Path.Combine(binFolder, "3.4.7.0")));

            // A new updater instance still finds the backup at its fixed path and deletes it.
            await Updater().CleanUpDialogMatchAssemblyBackUpAsync();
            Assert.False(File.Exists(backup));
        }

        [Fact]
        public async Task Update_WithoutANewerVersionChangesNothing()
        {
            var original = File.ReadAllBytes(currentDll);
            // The manifest offers exactly the current version, and an equal version does not count
            // as newer.
            ServeManifest("3.4.5.6");

            Assert.False(await Updater().UpdateCurrentDialogMatchAssemblyAsync());

            Assert.Equal(original, File.ReadAllBytes(currentDll));
            // The dll is the only file, so neither a backup nor a downloaded file was created.
            Assert.Single(Directory.GetFiles(binFolder));
        }

        /// <summary>
        /// Answers the updater's requests by reading files named by the key from a local folder.
        /// </summary>
        private class FolderConnector : IConnector
        {
            public readonly string Folder;

            public FolderConnector(string folder)
            {
                Folder = folder;
            }

            public Task<string> GetObjectAsync(string key, string bucket)
            {
                Assert.Equal(Bucket, bucket);
                var path = Path.Combine(Folder, key);
                // A missing key gives a null result instead of an exception; this is how the first
                // availability check sees no manifest.
                return Task.FromResult(File.Exists(path) ? File.ReadAllText(path) : null);
            }

            public Task GetObjectAsync(string key, string bucket, string filePath)
            {
                Assert.Equal(Bucket, bucket);
                // Copies the file straight to the path the updater asks for; File.Copy throws if
                // that path already exists or the key's file is missing.
                File.Copy(Path.Combine(Folder, key), filePath);
                return Task.CompletedTask;
            }
        }
    }
}
