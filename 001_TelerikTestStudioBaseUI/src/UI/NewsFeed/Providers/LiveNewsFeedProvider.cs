/*
 * Builds the live news feed by combining items cached on disk with items fetched through the
 * connector, and keeps the cache and a JSON settings file up to date. GetNewsFeedItemsAsync loads
 * the settings, drops expired or deleted cached items, and fetches new items only when the read
 * delay has passed. It then merges new items over the cached ones by Id, and orders the result and
 * caps its count. The settings file keeps the last read key and time between runs. The
 * errorMessage field carries a network failure from GetNewItems back to the caller's result.
 */
using ArtOfTest.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Telerik.TestStudio.BaseUI.Base;
using Telerik.TestStudio.BaseUI.UI.NewsFeed.ViewModels;
using Telerik.Windows.Controls;

namespace Telerik.TestStudio.BaseUI.UI.NewsFeed.Providers
{
    /// <summary>
    /// Live news feed provider that caches retrieved items locally.
    /// </summary>
    public class LiveNewsFeedProvider : NewsFeedItemsProviderBase, INewsFeedProvider
    {
        private readonly string newsFeedFolder;
        private readonly string newsFeedSettingsPath;
        private readonly TimeSpan readDelayInterval;
        private readonly INewsFeedConnector connector;
        private readonly INewsFeedCachedItemsRepository newsFeedCachedItemsRepository;
        /// <summary>
        /// Reset at the start of each GetNewsFeedItemsAsync call and only set by GetNewItems, so an
        /// error reflects the current call alone.
        /// </summary>
        private string errorMessage;

        /// <summary>
        /// Initializes a new instance of the <see cref="LiveNewsFeedProvider"/> class.
        /// </summary>
        public LiveNewsFeedProvider(TimeSpan readDelayInterval, INewsFeedConnector connector, INewsFeedCachedItemsRepository newsFeedCachedItemsRepository)
        {
            this.connector = connector;
            this.newsFeedCachedItemsRepository = newsFeedCachedItemsRepository;

            this.readDelayInterval = readDelayInterval;
            base.SupportedEvents.Add("LiveItemsChanged");
            this.newsFeedFolder = Path.Combine(SettingsHelper.GetArtOfTestRoamingPath(true), SettingsHelper.NEWS_FEED_FOLDER);
            this.newsFeedSettingsPath = Path.Combine(SettingsHelper.GetArtOfTestRoamingPath(true), SettingsHelper.NEWS_FEED_SETTINGS_FILE);
        }

        /// <summary>
        /// Gets the latest news feed items.
        /// </summary>
        /// <returns>Returns a list of news items</returns>
        public async Task<GetNewsFeedItemsResult> GetNewsFeedItemsAsync()
        {
            this.errorMessage = string.Empty;
            var result = new GetNewsFeedItemsResult();

            var settings = this.GetNewsFeedSettings();
            // Null means the file could not be read or held no settings object; no cached items
            // are returned in that case.
            if (settings == null)
            {
                result.ErrorMessage = "Error occurred: failed to retrieve news feed settings.";
                return result;
            }

            var cachedItems = this.newsFeedCachedItemsRepository.GetAllItems(this.newsFeedFolder);
            // Removes the items from the dictionary as well as from disk, so they cannot reach
            // MergeItems.
            this.DeleteExpiredCachedItems(cachedItems);

            var newItems = await this.GetNewItems(settings);

            var mergedItems = this.MergeItems(cachedItems, newItems);

            result.NewsFeedItems.AddRange(this.OrderItems(mergedItems).Take(NewsFeedItemsProviderBase.MaxNewsItemsCount));
            // Cached items are still returned when the fetch fails; the error message is returned
            // alongside them.
            result.ErrorMessage = this.errorMessage;

            return result;
        }

        /// <summary>
        /// Saves a news feed item.
        /// </summary>
        /// <param name="item">The item to save.</param>
        /// <returns>Returns a task.</returns>
        public async Task SaveItem(NewsFeedItemViewViewModel item)
        {
            // The repository write is done on a thread-pool thread rather than on the caller's
            // thread.
            await Task.Run(() =>
            {
                this.newsFeedCachedItemsRepository.SaveItem(item, this.newsFeedFolder);
            });
        }

        private async Task<List<NewsFeedItemViewViewModel>> GetNewItems(NewsFeedSettings settings)
        {
            var newItems = new List<NewsFeedItemViewViewModel>();

            if (this.IsReadIntervalPassed(settings))
            {
                try
                {
                    newItems = (await this.connector.GetNewsFeedItemsAsync(settings.LastReadKey, 30)).ToList();
                    // Not reached when the connector throws, so a failed fetch leaves
                    // LastReadDateTime unchanged and the next call tries again at once.
                    this.UpdateNewsFeedSettings(settings, newItems);
                }
                catch (WebException)
                {
                    // Only WebException is caught here; any other exception from the connector
                    // propagates out of GetNewsFeedItemsAsync.
                    this.errorMessage = "Failed to retrieve latest news. Please check your internet connection.";
                }
            }

            return newItems;
        }

        private bool IsReadIntervalPassed(NewsFeedSettings settings)
        {
            // True only when the last read time plus the delay lies strictly in the past. Example:
            // last read 10:00 with a 30 minute delay gives false at 10:20 and true at 10:31.
            return settings.LastReadDateTime.Add(this.readDelayInterval).CompareTo(DateTime.Now) < 0;
        }

        private void UpdateNewsFeedSettings(NewsFeedSettings settings, List<NewsFeedItemViewViewModel> newItems)
        {
            if (newItems != null && newItems.Count() != 0)
            {
                // With no new items, the previous key is kept, so the next request resumes from
                // the same point.
                settings.LastReadKey = this.GetLatestKey(newItems);
            }

            // The time is updated even when nothing new arrived, which restarts the delay
            // interval.
            settings.LastReadDateTime = DateTime.Now;

            this.SaveNewsFeedSettings(settings);
        }

        private void DeleteExpiredCachedItems(IDictionary<string, NewsFeedItemViewViewModel> cachedItems)
        {
            if (cachedItems == null)
            {
                return;
            }

            // Iterates over a copy because entries are removed from the dictionary inside the
            // loop.
            foreach (var cachedItem in cachedItems.ToList())
            {
                if (cachedItem.Value.IsExpired || cachedItem.Value.IsDeleted)
                {
                    cachedItems.Remove(cachedItem);
                    this.newsFeedCachedItemsRepository.DeleteItem(cachedItem.Value.Id, this.newsFeedFolder);
                }
            }
        }

        private string GetLatestKey(List<NewsFeedItemViewViewModel> newItems)
        {
            // Compares the keys as strings. For keys in the default yyyyMMddHHmmss format, the
            // later timestamp sorts higher, e.g. "20240102000000.json" beats
            // "20231231235959.json".
            return newItems.Select(x => x.Key).ToList().Max();
        }

        private IEnumerable<NewsFeedItemViewViewModel> MergeItems(IDictionary<string, NewsFeedItemViewViewModel> cachedItems, IEnumerable<NewsFeedItemViewViewModel> newItems)
        {
            var mergedItems = new Dictionary<string, NewsFeedItemViewViewModel>();

            var tempCachedItems = new Dictionary<string, NewsFeedItemViewViewModel>(cachedItems);
            var savedItemIds = new HashSet<string>();

            // Processing in key order lets a later copy of the same Id replace an earlier one.
            foreach (var newItem in newItems.OrderBy(x => x.Key))
            {
                // A new item with a known Id always removes the older cached copy, whether cached
                // before this read or saved earlier in it, even when the new one is deleted or
                // expired, so deletions from the service take effect.
                this.ClearOlderItemsWithSameId(newItem, tempCachedItems, mergedItems, savedItemIds);

                // Deleted or expired new items are neither cached nor shown, but their older
                // copies were already removed above.
                if (!newItem.IsDeleted && !newItem.IsExpired)
                {
                    this.newsFeedCachedItemsRepository.SaveItem(newItem, this.newsFeedFolder);
                    savedItemIds.Add(newItem.Id);

                    // Items that are saved but not yet started stay cached and are left out of the
                    // result.
                    if (newItem.IsStarted)
                    {
                        mergedItems.Add(newItem.Id, newItem);
                    }
                }
            }

            // Cached items whose Id also came in as a new item were removed from tempCachedItems,
            // so only untouched cached items are added here.
            this.AddActiveCachedItems(mergedItems, tempCachedItems);

            return mergedItems.Select(x => x.Value);
        }

        private void ClearOlderItemsWithSameId(NewsFeedItemViewViewModel newItem, Dictionary<string, NewsFeedItemViewViewModel> tempCachedItems, Dictionary<string, NewsFeedItemViewViewModel> mergedItems, HashSet<string> savedItemIds)
        {
            // If Remove succeeds, the saved set is not checked. Example: two new items with Id X,
            // saved in turn. For the second, X is in savedItemIds, so the first copy's file is
            // deleted before the second is saved.
            if (tempCachedItems.Remove(newItem.Id) || savedItemIds.Contains(newItem.Id))
            {
                this.newsFeedCachedItemsRepository.DeleteItem(newItem.Id, this.newsFeedFolder);
            }

            if (mergedItems.ContainsKey(newItem.Id))
            {
                mergedItems.Remove(newItem.Id);
            }
        }

        private void AddActiveCachedItems(Dictionary<string, NewsFeedItemViewViewModel> mergedItems, Dictionary<string, NewsFeedItemViewViewModel> tempCachedItems)
        {
            foreach (var cachedItem in tempCachedItems)
            {
                if (cachedItem.Value.IsStarted)
                {
                    mergedItems.Add(cachedItem.Key, cachedItem.Value);
                }
            }
        }

        private NewsFeedSettings GetNewsFeedSettings()
        {
            NewsFeedSettings settings = null;

            try
            {
                if (File.Exists(this.newsFeedSettingsPath))
                {
                    using (StreamReader file = File.OpenText(this.newsFeedSettingsPath))
                    {
                        var reader = new JsonTextReader(file);
                        // If deserialization yields no NewsFeedSettings, the result is null, and
                        // the caller reports the settings error.
                        settings = JsonSerializer.Create().Deserialize(reader, typeof(NewsFeedSettings)) as NewsFeedSettings;
                    }
                }
                else
                {
                    // DateTime.MinValue makes the read interval count as passed on first use. The
                    // key is built in the same format that GetLatestKey compares.
                    settings = new NewsFeedSettings()
                    {
                        LastReadKey = DateTime.UtcNow.AddYears(-2).ToString("yyyyMMddHHmmss") + ".json",
                        LastReadDateTime = DateTime.MinValue
                    };
                }
            }
            catch (Exception ex)
            {
                // Any exception leaves settings null, so it is reported to the user through
                // GetNewsFeedItemsAsync.
                TraceInfo.Warning.ReportException(ex, "Failed to read news feed settings.");
            }

            return settings;
        }

        private void SaveNewsFeedSettings(NewsFeedSettings settings)
        {
            try
            {
                // CreateText overwrites the whole file each time.
                using (StreamWriter file = File.CreateText(this.newsFeedSettingsPath))
                {
                    var writer = new JsonTextWriter(file);
                    writer.Formatting = Newtonsoft.Json.Formatting.Indented;
                    JsonSerializer.Create().Serialize(writer, settings);
                }
            }
            catch (Exception ex)
            { 
                // A failed save is only logged. The in-memory settings were already changed but
                // are not written back, so the next run reads the old file again.
                TraceInfo.Warning.ReportException(ex, "Failed to save news feed settings.");
            }
        }
    }
}
