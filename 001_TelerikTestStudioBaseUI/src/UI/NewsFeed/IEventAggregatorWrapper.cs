/*
 * Exposes two parameterless events for changes to local and live news items.
 */
using System;

namespace Telerik.TestStudio.BaseUI.UI.NewsFeed {
    public interface IEventAggregatorWrapper {
        event Action LocalItemsChanged;

        event Action LiveItemsChanged;
    }
}
