namespace Telerik.TestStudio.BaseUI.UI.NewsFeed.ViewModels
{
    public static class NewsFeedMetadata
    {
        /// <summary>
        /// Items of this category are listed before all others.
        /// </summary>
        public const int PriorityNewsCategoryId = 1;
    }
}
