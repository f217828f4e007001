/*
 * Keeps key/value pairs in a list guarded by a lock, each with an expiry equal to insert time plus
 * a fixed duration. Adding replaces any entry with the same key and then evicts down to the
 * capacity. TryGet treats missing, default-valued and expired entries as absent and removes
 * expired ones. With renewOnGet, each hit pushes the entry's expiry forward.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Utilities
{
    [System.Diagnostics.DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
    class SimpleCache<TKey, TValue>
    {
        private readonly TimeSpan _duration;
        private readonly int _capacity;
        private readonly bool _renewOnGet;
        private List<Item> _cache = new List<Item>();
        private object _lock = new object();

        public SimpleCache(TimeSpan duration, int capacity, bool renewOnGet = false)
        {
            _capacity = capacity;
            _duration = duration;
            _renewOnGet = renewOnGet;
        }

        public void Add(TKey key, TValue value)
        {
            lock (_lock)
            {
                // Removing the old key first keeps keys unique, which SingleOrDefault in TryGet
                // relies on.
                _cache.RemoveAll(x => x.Key.Equals(key));
                _cache.Add(new Item(key, value, _duration));
                RemoveExcess();
            }
        }

        public void Add(IEnumerable<KeyValuePair<TKey, TValue>> items)
        {
            lock (_lock)
            {
                // Existing entries with any incoming key are replaced. Keys repeated within the
                // batch itself are all added.
                var newKeys = items.Select(x => x.Key);
                _cache.RemoveAll(x => newKeys.Contains(x.Key));
                _cache.AddRange(items.Select(x => new Item(x.Key, x.Value, _duration)));
                RemoveExcess();
            }
        }

        public bool TryGet(TKey key, ref TValue value)
        {
            lock (_lock)
            {
                var item = _cache.SingleOrDefault(x => x.Key.Equals(key));
                // A missing key yields a default Item, so a stored value equal to default(TValue),
                // such as 0 for int, reports false just like absence.
                if (item.Value == null || item.Value.Equals(default(TValue)))
                {
                    return false;
                }
                if (item.Expiry <= DateTime.Now)
                {
                    _cache.Remove(item);
                    return false;
                }
                value = item.Value;
                if (_renewOnGet)
                {
                    // Item is a struct, so the renewed copy must be written back into the list.
                    var index = _cache.IndexOf(item);
                    item.Renew(_duration);
                    _cache[index] = item;
                }
                return true;
            }
        }

        /// <summary>
        /// Each pass removes every entry sharing the earliest expiry, so it can drop several
        /// entries and leave fewer than capacity.
        /// </summary>
        private void RemoveExcess()
        {
            while (_cache.Count > _capacity)
            { 
                _cache.RemoveAll(x => x.Expiry == _cache.Min(y => y.Expiry));
            }
        }

        private string GetDebuggerDisplay()
        {
            return $"{_cache.Count} of {_capacity} used";
        }

        [System.Diagnostics.DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
        private struct Item
        {
            public TKey Key { get; private set; }
            public TValue Value { get; set; }
            public DateTime Expiry { get; private set; }

            public Item(TKey key, TValue value, TimeSpan duration)
            {
                Key = key;
                Value = value;
                Expiry = DateTime.Now.Add(duration);
            }

            public void Renew(TimeSpan duration)
            {
                Expiry = DateTime.Now.Add(duration);
            }

            private string GetDebuggerDisplay()
            {
                return $"{Key} => {Value} (until {Expiry})";
            }
        }
    }
}
