/*
 * Builds a preview feed with no network access from two local folders: original items in the
 * editor cache folder and edited items in the dirty items folder. GetNewsFeedItemsAsync loads both
 * through the repository. MergeActiveItems overlays the edited items on the originals by key, and
 * the result is ordered and capped with the base class helpers. No error message is set on the
 * result.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Telerik.TestStudio.BaseUI.Base;
using Telerik.TestStudio.BaseUI.UI.NewsFeed.ViewModels;
using Telerik.Windows.Controls;

namespace Telerik.TestStudio.BaseUI.UI.NewsFeed.Providers
{
    /// <summary>
    /// News feed items provider based on file system
    /// </summary>
    public class LocalPreviewNewsFeedProvider : NewsFeedItemsProviderBase, INewsFeedProvider
    {
        private readonly string editorCacheFolder;
        private readonly string editorDirtyItemsFolder;
        private readonly INewsFeedCachedItemsRepository newsFeedCachedItemsRepository;

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalPreviewNewsFeedProvider"/> class.
        /// </summary>
        public LocalPreviewNewsFeedProvider(INewsFeedCachedItemsRepository newsFeedCachedItemsRepository)
        {
            this.newsFeedCachedItemsRepository = newsFeedCachedItemsRepository;

            this.editorCacheFolder = Path.Combine(SettingsHelper.GetArtOfTestRoamingPath(true), SettingsHelper.NEWS_FEED_EDITOR_CACHE_FOLDER);
            this.editorDirtyItemsFolder = Path.Combine(SettingsHelper.GetArtOfTestRoamingPath(true), SettingsHelper.NEWS_FEED_EDITOR_DIRTY_ITEMS_FOLDER);
            base.SupportedEvents.Add("LocalItemsChanged");
        }

        /// <summary>
        /// Gets the latest local news feed items.
        /// </summary>
        /// <returns>Returns a list of news items</returns>
        public async Task<GetNewsFeedItemsResult> GetNewsFeedItemsAsync()
        {
            var dirtyItems = this.newsFeedCachedItemsRepository.GetAllItems(this.editorDirtyItemsFolder);
            var cachedOriginalItems = this.newsFeedCachedItemsRepository.GetAllItems(this.editorCacheFolder);

            // Dirty items are passed second, so they take precedence over originals with the same
            // key.
            var newsFeedItems = this.MergeActiveItems(cachedOriginalItems, dirtyItems);

            var result = new GetNewsFeedItemsResult();
            // Ordering happens before the cap, so the first MaxNewsItemsCount items in base-class
            // order are kept.
            result.NewsFeedItems.AddRange(this.OrderItems(newsFeedItems).Take(NewsFeedItemsProviderBase.MaxNewsItemsCount));
            return result;
        }

        /// <summary>
        /// Saves a news feed item.
        /// </summary>
        /// <param name="item">The item to save.</param>
        /// <returns>Returns a task.</returns>
        public async Task SaveItem(NewsFeedItemViewViewModel item)
        {
        }

        private IEnumerable<NewsFeedItemViewViewModel> MergeActiveItems(IDictionary<string, NewsFeedItemViewViewModel> cachedOriginalItems, IDictionary<string, NewsFeedItemViewViewModel> dirtyItems)
        {
            // Inactive originals are dropped before any dirty item is considered.
            var result = cachedOriginalItems
                .Where(originalItem => originalItem.Value.IsActive)
                .ToDictionary(originalItem => originalItem.Key, originalItem => originalItem.Value);

            foreach (var dirtyItem in dirtyItems)
            {
                if (result.ContainsKey(dirtyItem.Key))
                {
                    // Any original with the same key is removed first, so an inactive dirty item
                    // hides its original. Example: original "a" active and dirty "a" inactive
                    // leaves no "a" in the result.
                    result.Remove(dirtyItem.Key);
                }

                if (dirtyItem.Value.IsActive)
                {
                    // Safe to Add because any entry with this key was removed just above.
                    result.Add(dirtyItem.Key, dirtyItem.Value);
                }
            }

            return result.Select(x => x.Value);
        }
    }
}
