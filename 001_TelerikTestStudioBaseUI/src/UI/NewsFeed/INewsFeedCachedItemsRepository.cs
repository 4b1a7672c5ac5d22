/*
 * Stores news feed item view models in folders: reading all items of a folder keyed by string,
 * saving or deleting one item, and creating or deleting folders. Recursive deletion defaults to
 * false.
 */
using System.Collections.Generic;
using Telerik.TestStudio.BaseUI.UI.NewsFeed.ViewModels;

namespace Telerik.TestStudio.BaseUI.UI.NewsFeed {
    public interface INewsFeedCachedItemsRepository {
        IDictionary<string, NewsFeedItemViewViewModel> GetAllItems(string folderPath);
        void SaveItem(NewsFeedItemViewViewModel item, string folderPath);
        void DeleteItem(string itemId, string folderPath);
        void DeleteFolder(string path, bool promptOnError, bool recursive = false);
        void CreateFolder(string folder);
    }
}
