/*
 * Keeps string-keyed values in memory under one lock and drops any entry whose last access is
 * older than the expiry span. Expired entries are removed lazily at the start of each add or
 * lookup. A successful lookup restarts that entry's expiry window.
 */
namespace DataConnector
{
    public class TimedCache<T>
    {
        private class CacheItem
        {
            public string Key { get; init;}
            public DateTime LastAccess { get; set;}
            public T Contents { get; init;}
        }
        /// <summary>
        /// This is a sliding window: an entry lives while the current time is no later than its
        /// LastAccess plus this span.
        /// </summary>
        private TimeSpan _expiry;
        private List<CacheItem> _items = new();
        private object _lock = new();

        public TimedCache(TimeSpan expiry)
        {
            this._expiry = expiry;
        }

        public void Reset(){
            lock (_lock){
                _items.Clear();
            }
        }
        
        public void AddItem(string key, T item)
        {
            var snapNow = DateTime.UtcNow;
            lock (_lock) 
            {
                //Remove expired items.
                _items.RemoveAll(i => DateTime.Compare(snapNow, i.LastAccess.Add(_expiry)) > 0);

                // Expired entries were purged just above, so only a live entry with the same key
                // causes the exception; an expired one can be replaced.
                if(!_items.Exists(i => i.Key == key))
                {
                    //Add the new item
                    _items.Add(new CacheItem
                    {
                        Key = key, 
                        LastAccess = DateTime.UtcNow, 
                        Contents = item
                    });
                }
                else
                {
                    throw new InvalidOperationException($"Cache already contains key: {key}");
                }
            }
        }

        public bool TryGetItem(string key, out T item)
        {
            var snapNow = DateTime.UtcNow;
            lock (_lock) 
            {
                //Remove expired items.
                _items.RemoveAll(i => DateTime.Compare(snapNow, i.LastAccess.Add(_expiry)) > 0);
                var ret = _items.FirstOrDefault(i => i.Key == key);
                //Reset expiry, if some item was found.
                if(ret is not null){
                    // With a 5-minute expiry, an item read at minute 0 and again at minute 4 now
                    // stays until minute 9.
                    ret.LastAccess = snapNow;
                    item = ret.Contents;
                    return true;
                }
                // On a miss, item is the default of T, such as null or zero.
                item = default(T);
                return false;
            }
        }
    }
}
