using System;
using Newtonsoft.Json;
using Telerik.Windows.Controls;

namespace Telerik.TestStudio.BaseUI.UI.NewsFeed.ViewModels
{
    /// <summary>
    /// One news feed item. Key orders the items as the service issues them; Id stays the same
    /// across versions of one item.
    /// </summary>
    public class NewsFeedItemViewViewModel : ViewModelBase
    {
        public string Id { get; set; }

        public string Key { get; set; }

        public int CategoryId { get; set; }

        public DateTime StartDateTime { get; set; }

        public DateTime EndDateTime { get; set; }

        public bool IsDeleted { get; set; }

        [JsonIgnore]
        public bool IsStarted
        {
            get { return this.StartDateTime <= DateTime.Now; }
        }

        [JsonIgnore]
        public bool IsExpired
        {
            get { return this.EndDateTime <= DateTime.Now; }
        }

        [JsonIgnore]
        public bool IsActive
        {
            get { return this.IsStarted && !this.IsExpired && !this.IsDeleted; }
        }
    }
}
