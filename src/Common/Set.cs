/*
 * Set of non-missing items backed by a dictionary that maps each item to itself. Add ignores
 * duplicates and Remove ignores absent items, so neither throws in those cases.
 */
using System.Collections.Generic;

namespace ProcessManager2.Common
{
    public class Set<TItem>
    {
        /// <summary>
        /// Membership follows the item type's Equals and GetHashCode; each key and its value are
        /// the same item.
        /// </summary>
        private readonly Dictionary<TItem, TItem> _index;

        public Set()
        {
            _index = new Dictionary<TItem, TItem>();
        }

        public void Add(TItem item)
        {
            Ensure.NotMissing("item", item);
            if (!_index.ContainsKey(item))
            {
                _index.Add(item, item);
            }
        }

        public void Remove(TItem item)
        {
            Ensure.NotMissing("item", item);
            if (_index.ContainsKey(item))
            {
                _index.Remove(item);
            }
        }

        public bool Contains(TItem item)
        {
            Ensure.NotMissing("item", item);
            return _index.ContainsKey(item);
        }
    }
}
