using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Welronia.Apps.Common.Models
{
    /// <summary>
    /// A group of a grouped list, with the key it is shown under.
    /// </summary>
    public class Grouping<K, T> : ObservableCollection<T>
    {
        public K Key { get; private set; }

        public Grouping(K key, IEnumerable<T> items)
        {
            Key = key;
            foreach (var item in items)
            {
                Items.Add(item);
            }
        }
    }
}
