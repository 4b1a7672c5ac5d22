using System;

namespace Telerik.TestStudio.BaseUI.UI.NewsFeed.ViewModels
{
    /// <summary>
    /// Where the last news feed read stopped, and when it ran.
    /// </summary>
    public class NewsFeedSettings
    {
        public string LastReadKey { get; set; }

        public DateTime LastReadDateTime { get; set; }
    }
}
