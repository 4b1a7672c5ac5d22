/*
 * Stores news feed items on disk, one indented JSON file for each item, named by its Id plus
 * ".json", inside a folder the caller gives. GetAllItems reads every such file back into a
 * dictionary keyed by Id. SaveItem creates the folder first, then writes or replaces the item's
 * file, and DeleteItem removes one file by Id. All file access goes through SafeFileOperations.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Telerik.TestStudio.BaseUI.Common;
using Telerik.TestStudio.BaseUI.UI.NewsFeed.ViewModels;

namespace Telerik.TestStudio.BaseUI.UI.NewsFeed {
    /// <summary>
    /// Keeps each news feed item as one JSON file, named after the item's Id, in the given folder.
    /// </summary>
    public class NewsFeedCachedItemsRepository : INewsFeedCachedItemsRepository {
        /// <summary>
        /// The folder's items keyed by Id; empty when the folder does not exist.
        /// </summary>
        public IDictionary<string, NewsFeedItemViewViewModel> GetAllItems(string folderPath) {
            var items = new Dictionary<string, NewsFeedItemViewViewModel>();
            if (Directory.Exists(folderPath)) {
                foreach (var file in Directory.GetFiles(folderPath, "*.json")) {
                    // A file holding JSON null gives a null item and is skipped; other parse
                    // failures are not caught here.
                    var item = JsonConvert.DeserializeObject<NewsFeedItemViewViewModel>(SafeFileOperations.ReadFileContent(file));
                    if (item != null) {
                        // Indexer assignment, not Add, so when two files carry the same Id the one
                        // read last wins instead of an exception.
                        items[item.Id] = item;
                    }
                }
            }

            return items;
        }

        public void SaveItem(NewsFeedItemViewViewModel item, string folderPath) {
            this.CreateFolder(folderPath);
            SafeFileOperations.CreateOrUpdateFile(JsonConvert.SerializeObject(item, Formatting.Indented), GetItemPath(item.Id, folderPath));
        }

        public void DeleteItem(string itemId, string folderPath) {
            SafeFileOperations.DeleteFile(GetItemPath(itemId, folderPath), false);
        }

        public void DeleteFolder(string path, bool promptOnError, bool recursive = false) {
            SafeFileOperations.DeleteFolder(path, promptOnError, recursive);
        }

        public void CreateFolder(string folder) {
            SafeFileOperations.CreateFolder(ref folder);
        }

        private static string GetItemPath(string itemId, string folderPath) {
            // Id "42" in folder C:\feed gives C:\feed\42.json; SaveItem and DeleteItem both build
            // the path here, so they address the same file.
            return Path.Combine(folderPath, itemId + ".json");
        }
    }
}
