using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;

namespace Pegasus.Opera3SE.OperaDips.DipUtils
{
    /// <summary>
    /// Handles caching/storing of Activations from the Entry DB in memory
    /// </summary>
    public static class DipActivationsCache
    {
        private const string ActivationsCacheName = "Activations";

        /// <summary>
        /// MemoryCache.Default is shared by the whole process, so every caller reads and replaces
        /// the same entry.
        /// </summary>
        private static ObjectCache cache = MemoryCache.Default;

        /// <summary>
        /// Sets the Activations cache
        /// </summary>
        /// <param name="activationsToCache">The Entry DB Activations to be cached</param>
        public static void SetCache(DipActivationsCachable activationsToCache)
        {
            // The entry is stored with no expiration policy, so it lasts until it is replaced, it
            // is removed by ResetCache, or memory pressure evicts it.
            cache.Set(ActivationsCacheName, activationsToCache, null);
        }

        /// <summary>
        /// Gets the Activations cache
        /// </summary>
        /// <returns>A DipActivationsCachable object that can be used to get each main Activation indicator (CB, SL, PL, SO)</returns>
        public static DipActivationsCachable GetCache()
        {
            // This returns null when nothing has been cached yet or after the entry has been
            // removed or evicted, so callers must handle null.
            return (DipActivationsCachable)cache.Get(ActivationsCacheName, null);
        }

        /// <summary>
        /// Resets the Activations cache
        /// </summary>
        /// <returns>A boolean indicating the success of resetting the cache</returns>
        public static bool ResetCache()
        {
            var wasSuccessful = true;
            try
            {
                // Removing a key that is not present returns null without throwing, so a reset of
                // an empty cache still reports success.
                cache.Remove(ActivationsCacheName, null);
            }
            catch
            {
                wasSuccessful = false;
            }
            return wasSuccessful;
        }
    }

    /// <summary>
    /// An Entry DB Activations wrapper class for caching
    /// </summary>
    public class DipActivationsCachable
    {
        /// <summary>
        /// A read only dictionary containing Activation indicators
        /// </summary>
        public IReadOnlyDictionary<string, bool> ActivationFlags { get; set; } = new Dictionary<string, bool>();
    }
}
