/*
 * Base for news feed providers: it holds the event names a provider accepts and orders items for
 * display. OrderItems puts items in the priority category first and all others after them. Each
 * group is sorted newest first by StartDateTime, with Key descending as the tie-break. Empty input
 * gives an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.TestStudio.BaseUI.UI.NewsFeed.ViewModels;
using Telerik.Windows.Controls;

namespace Telerik.TestStudio.BaseUI.UI.NewsFeed.Providers
{
    public abstract class NewsFeedItemsProviderBase
    {
        /// <summary>
        /// A limit shared with derived providers; nothing in this class applies it.
        /// </summary>
        protected static readonly int MaxNewsItemsCount = 25;
        protected List<string> SupportedEvents { get; } = new List<string>();

        protected IEnumerable<NewsFeedItemViewViewModel> OrderItems(IEnumerable<NewsFeedItemViewViewModel> items)
        {
            List<NewsFeedItemViewViewModel> orderedItems = new List<NewsFeedItemViewViewModel>();

            if (items.Count() != 0)
            {
                // Grouping on a bool gives at most two groups. FirstOrDefault returns null for a
                // missing group, which AddRangeOrderedByDate skips.
                var groupedCollection = items.GroupBy(x => x.CategoryId == NewsFeedMetadata.PriorityNewsCategoryId);

                AddRangeOrderedByDate(orderedItems, groupedCollection.FirstOrDefault(x => x.Key));
                AddRangeOrderedByDate(orderedItems, groupedCollection.FirstOrDefault(x => !x.Key));
            }

            return orderedItems;
        }

        public bool CanSubscribeToEvent(string eventName)
        {
            // Exact, case-sensitive match against the names that a derived class added.
            return SupportedEvents.Contains(eventName);
        }

        private void AddRangeOrderedByDate(IList<NewsFeedItemViewViewModel> targetCollection, IEnumerable<NewsFeedItemViewViewModel> sourceCollection)
        {
            if (sourceCollection != null && sourceCollection.Count() != 0)
            {
                targetCollection.AddRange(sourceCollection.OrderByDescending(x => x.StartDateTime).ThenByDescending(x => x.Key));
            }
        }
    }
}
