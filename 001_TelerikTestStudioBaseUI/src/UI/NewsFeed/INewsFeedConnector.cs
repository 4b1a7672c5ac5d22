/*
 * Asynchronous access to remote news feed items: listing up to maxKeys items starting from a key,
 * and putting or deleting one item by key name, each returning a bool.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Telerik.TestStudio.BaseUI.UI.NewsFeed.ViewModels;

namespace Telerik.TestStudio.BaseUI.UI.NewsFeed {
    public interface INewsFeedConnector {
        Task<IEnumerable<NewsFeedItemViewViewModel>> GetNewsFeedItemsAsync(string readFromKey, int maxKeys);
        Task<bool> PutNewsFeedItemAsync(string keyName, string bodyContent);
        Task<bool> DeleteNewsFeedItemAsync(string keyName);
    }
}
