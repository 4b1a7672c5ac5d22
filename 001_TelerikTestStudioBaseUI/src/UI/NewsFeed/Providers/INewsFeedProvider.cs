/*
 * Fetches news feed items asynchronously, saves one item, and reports whether a named event can be
 * subscribed to.
 */
using System.Threading.Tasks;
using Telerik.TestStudio.BaseUI.UI.NewsFeed.ViewModels;

namespace Telerik.TestStudio.BaseUI.UI.NewsFeed.Providers {
    public interface INewsFeedProvider {
        Task<GetNewsFeedItemsResult> GetNewsFeedItemsAsync();
        Task SaveItem(NewsFeedItemViewViewModel item);
        bool CanSubscribeToEvent(string eventName);
    }
}
