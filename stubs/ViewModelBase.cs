// Stand-in for the outside control library's view-model base, collection helpers and
// RadObservableCollection. Nothing here loads a WPF type, so tests under Mono can use it.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;

namespace Telerik.Windows.Controls
{
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void OnPropertyChanged<T>(Expression<Func<T>> property)
        {
            OnPropertyChanged(((MemberExpression)property.Body).Member.Name);
        }
    }

    public static class CollectionExtensions
    {
        public static void AddRange<T>(this IList<T> list, IEnumerable<T> items)
        {
            foreach (var item in items.ToList())
            {
                list.Add(item);
            }
        }
    }
}

namespace Telerik.Windows.Data
{
    public class RadObservableCollection<T> : ObservableCollection<T>
    {
        /// <summary>
        /// Raises one Add change per item. Telerik's RadObservableCollection suspends notifications
        /// and raises a single reset.
        /// </summary>
        public virtual void AddRange(IEnumerable<T> items)
        {
            InsertRange(items, Count);
        }

        public virtual void InsertRange(IEnumerable<T> items, int index)
        {
            foreach (var item in items.ToList())
            {
                InsertItem(index++, item);
            }
        }

        public virtual void RemoveRange(IEnumerable<T> items)
        {
            foreach (var item in items.ToList())
            {
                Remove(item);
            }
        }
    }
}
