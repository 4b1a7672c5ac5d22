/*
 * Tests LiveNewsFeedProvider and LocalPreviewNewsFeedProvider against files in the per-test
 * roaming folder. ListConnector returns items from an in-memory list, counts its calls, and
 * records the key and page size it was asked for, or throws a preset exception. The live provider
 * gets a one-hour refresh interval, this connector and a NewsFeedCachedItemsRepository that saves
 * items as JSON files. The tests cover ordering and which items are shown, caching and the last
 * read key in the settings file, removal of expired, deleted and replaced items, a failed fetch,
 * and dirty editor items overriding the cache in local preview.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Telerik.TestStudio.BaseUI.Base;
using Telerik.TestStudio.BaseUI.UI.NewsFeed;
using Telerik.TestStudio.BaseUI.UI.NewsFeed.Providers;
using Telerik.TestStudio.BaseUI.UI.NewsFeed.ViewModels;
using Xunit;

namespace Telerik.TestStudio.BaseUI.Tests
{
    public class NewsFeedProviderTests : RoamingFolderTest
    {
        private readonly ListConnector connector = new ListConnector();
        private readonly NewsFeedCachedItemsRepository repository = new NewsFeedCachedItemsRepository();

        private string NewsFeedFolder
        {
            get { return Path.Combine(RoamingFolder, SettingsHelper.NEWS_FEED_FOLDER); }
        }

        private string SettingsFile
        {
            get { return Path.Combine(RoamingFolder, SettingsHelper.NEWS_FEED_SETTINGS_FILE); }
        }

        /// <summary>
        /// Times are in hours from now: a negative start has already begun, an end at or below zero
        /// has expired, and by default an item ends a day ahead.
        /// </summary>
        private static NewsFeedItemViewViewModel Item(string id, string key, double startHours, double endHours = 24, int categoryId = 0)
        {
            return new NewsFeedItemViewViewModel
            {
                Id = id,
                Key = key,
                CategoryId = categoryId,
                StartDateTime = DateTime.Now.AddHours(startHours),
                EndDateTime = DateTime.Now.AddHours(endHours),
            };
        }

        private static string[] Ids(GetNewsFeedItemsResult result)
        {
            return result.NewsFeedItems.Select(x => x.Id).ToArray();
        }

        private LiveNewsFeedProvider LiveProvider()
        {
            // The one-hour interval means a second read straight after the first falls inside it.
            return new LiveNewsFeedProvider(TimeSpan.FromHours(1), connector, repository);
        }

        private NewsFeedSettings ReadSettings()
        {
            return JsonConvert.DeserializeObject<NewsFeedSettings>(File.ReadAllText(SettingsFile));
        }

        [Fact]
        public async Task Live_FirstReadFetchesCachesAndOrders_SecondReadInsideTheIntervalUsesTheCache()
        {
            // Item si started i hours ago, so s1 is the newest and s27 the oldest.
            for (int i = 1; i <= 27; i++)
            {
                connector.Items.Add(Item("s" + i, "k" + (100 + i), -i));
            }

            connector.Items.Add(Item("priority", "k050", -30, categoryId: NewsFeedMetadata.PriorityNewsCategoryId));
            connector.Items.Add(Item("future", "k300", 5));

            var result = await LiveProvider().GetNewsFeedItemsAsync();

            // The priority item comes first although it started 30 hours ago, followed by s1 to
            // s24 newest first; s25 to s27 and the not-yet-started future item are not shown.
            var expected = new[] { "priority" }.Concat(Enumerable.Range(1, 24).Select(i => "s" + i)).ToArray();
            Assert.Equal(expected, Ids(result));
            Assert.Equal(string.Empty, result.ErrorMessage);
            // The provider asks for a page of 30, so all 29 listed items come back in one call.
            Assert.Equal(30, connector.MaxKeys);
            Assert.True(File.Exists(Path.Combine(NewsFeedFolder, "future.json")));
            // All 29 items are cached, including the future item and the ones not shown.
            Assert.Equal(29, repository.GetAllItems(NewsFeedFolder).Count);
            // The saved key is k300, which is both the last and the highest key returned.
            Assert.Equal("k300", ReadSettings().LastReadKey);

            connector.Items.Clear();
            var second = await LiveProvider().GetNewsFeedItemsAsync();

            // The connector was called only once, so the second read, inside the interval, came
            // from the cache even though the list is now empty.
            Assert.Equal(1, connector.Calls);
            Assert.Equal(expected, Ids(second));
        }

        [Fact]
        public async Task Live_RemovesExpiredAndDeletedCachedItemsAndReplacesAnOlderVersion()
        {
            // This item ended an hour ago.
            repository.SaveItem(Item("expired", "k1", -5, -1), NewsFeedFolder);
            var deleted = Item("deleted", "k2", -5);
            deleted.IsDeleted = true;
            repository.SaveItem(deleted, NewsFeedFolder);
            repository.SaveItem(Item("kept", "k3", -5), NewsFeedFolder);
            repository.SaveItem(Item("changed", "k4", -5), NewsFeedFolder);
            // A newer copy of "changed" arrives with key k5 and the priority category.
            connector.Items.Add(Item("changed", "k5", -1, categoryId: NewsFeedMetadata.PriorityNewsCategoryId));

            var result = await LiveProvider().GetNewsFeedItemsAsync();

            // The expired and deleted items are gone; "changed" comes first as a priority item, in
            // its k5 version.
            Assert.Equal(new[] { "changed", "kept" }, Ids(result));
            Assert.Equal("k5", result.NewsFeedItems[0].Key);
            var cached = repository.GetAllItems(NewsFeedFolder);
            // The expired and deleted items are also removed from the cache folder on disk.
            Assert.Equal(new[] { "changed", "kept" }, cached.Keys.OrderBy(x => x));
            Assert.Equal("k5", cached["changed"].Key);
        }

        [Fact]
        public async Task Live_AnItemDeletedLaterInTheSameReadLeavesNoCachedCopy()
        {
            connector.Items.Add(Item("x", "k1", -1));
            var deletion = Item("x", "k2", -1);
            deletion.IsDeleted = true;
            // The deletion has the same id and comes later in the same batch as the item it
            // removes.
            connector.Items.Add(deletion);

            Assert.Empty(Ids(await LiveProvider().GetNewsFeedItemsAsync()));
            Assert.False(File.Exists(Path.Combine(NewsFeedFolder, "x.json")));
            // The second read is inside the interval and still finds no cached copy.
            Assert.Empty(Ids(await LiveProvider().GetNewsFeedItemsAsync()));
        }

        [Fact]
        public async Task Live_AWebExceptionGivesTheErrorAndKeepsTheSettings()
        {
            // The saved read is a day old, so the interval has passed and the provider fetches
            // again.
            var old = new NewsFeedSettings { LastReadKey = "k7", LastReadDateTime = DateTime.Now.AddDays(-1) };
            File.WriteAllText(SettingsFile, JsonConvert.SerializeObject(old));
            repository.SaveItem(Item("cached", "k7", -2), NewsFeedFolder);
            connector.Failure = new WebException("offline");

            var result = await LiveProvider().GetNewsFeedItemsAsync();

            Assert.Equal("Failed to retrieve latest news. Please check your internet connection.", result.ErrorMessage);
            // The cached item is still returned together with the error message.
            Assert.Equal(new[] { "cached" }, Ids(result));
            // The fetch resumed from the saved last read key.
            Assert.Equal("k7", connector.ReadFromKey);
            // The failed read leaves the read time unchanged, so the next read tries again.
            Assert.Equal(old.LastReadDateTime, ReadSettings().LastReadDateTime);
        }

        [Fact]
        public async Task LocalPreview_DirtyItemsReplaceOrHideTheirOriginalsAndInactiveOnesAreLeftOut()
        {
            var cacheFolder = Path.Combine(RoamingFolder, SettingsHelper.NEWS_FEED_EDITOR_CACHE_FOLDER);
            var dirtyFolder = Path.Combine(RoamingFolder, SettingsHelper.NEWS_FEED_EDITOR_DIRTY_ITEMS_FOLDER);
            repository.SaveItem(Item("edited", "k1", -3), cacheFolder);
            repository.SaveItem(Item("hidden", "k2", -2), cacheFolder);
            repository.SaveItem(Item("plain", "k3", -1), cacheFolder);
            repository.SaveItem(Item("notStarted", "k4", 2), cacheFolder);
            // Dirty items override cached items that share their id: "edited" gets key k5 and the
            // priority category, while the dirty "hidden" copy has already ended.
            repository.SaveItem(Item("edited", "k5", -4, categoryId: NewsFeedMetadata.PriorityNewsCategoryId), dirtyFolder);
            repository.SaveItem(Item("hidden", "k6", -2, -1), dirtyFolder);

            var result = await new LocalPreviewNewsFeedProvider(repository).GetNewsFeedItemsAsync();

            // "hidden" is hidden by its expired dirty copy, "notStarted" begins in two hours, and
            // "edited" leads as a priority item.
            Assert.Equal(new[] { "edited", "plain" }, Ids(result));
            Assert.Equal("k5", result.NewsFeedItems[0].Key);
        }

        private class ListConnector : INewsFeedConnector
        {
            public readonly List<NewsFeedItemViewViewModel> Items = new List<NewsFeedItemViewViewModel>();
            public Exception Failure;
            public int Calls;
            public string ReadFromKey;
            public int MaxKeys;

            public Task<IEnumerable<NewsFeedItemViewViewModel>> GetNewsFeedItemsAsync(string readFromKey, int maxKeys)
            {
                Calls++;
                ReadFromKey = readFromKey;
                MaxKeys = maxKeys;
                if (Failure != null)
                {
                    throw Failure;
                }

                // Returns at most maxKeys items, copied into a new list.
                return Task.FromResult(Items.Take(maxKeys).ToList().AsEnumerable());
            }

            /// <summary>
            /// The providers under test never write to the feed, so this method and the delete
            /// method below throw.
            /// </summary>
            public Task<bool> PutNewsFeedItemAsync(string keyName, string bodyContent)
            {
                throw new NotSupportedException();
            }

            public Task<bool> DeleteNewsFeedItemAsync(string keyName)
            {
                throw new NotSupportedException();
            }
        }
    }
}
