using System.Collections.Generic;
using Telerik.TestStudio.BaseUI.UI.NewsFeed.ViewModels;

namespace Telerik.TestStudio.BaseUI.UI.NewsFeed.Providers
{
    /// <summary>
    /// Represents a result of Get News Feed Items request.
    /// </summary>
    public class GetNewsFeedItemsResult
    {
        /// <summary>
        /// There is no setter; only the list contents change.
        /// </summary>
        private IList<NewsFeedItemViewViewModel> newsFeedItems;

        /// <summary>
        /// Initializes a new instance of the <see cref="GetNewsFeedItemsResult"/> class.
        /// </summary>
        public GetNewsFeedItemsResult()
        {
            // The list is created once and never replaced, so callers fill it through
            // NewsFeedItems and an empty result still exposes an empty list rather than null.
            this.newsFeedItems = new List<NewsFeedItemViewViewModel>();
        }

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets the news feed items.
        /// </summary>
        public IList<NewsFeedItemViewViewModel> NewsFeedItems
        {
            get
            {
                return this.newsFeedItems;
            }
        }
    }
}
