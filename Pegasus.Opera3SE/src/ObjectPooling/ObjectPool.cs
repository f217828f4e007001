using Pegasus.Opera3SE.Logging;
using System;
using System.Collections.Concurrent;

namespace Pegasus.Opera3SE.ObjectPooling
{
    /// <summary>
    /// Simple object pool class. Implements IDisposable interface
    /// </summary>
    public class ObjectPool<T> : IDisposable where T : IPoolableObject
    {
        /// <summary>
        /// Constructs class using default settings (i.e. reserve all returned objects)
        /// </summary>
        public ObjectPool()
        {
            maxToReserve = int.MaxValue;
            accessLock = new object();
            pool = new ConcurrentBag<T>();
        }

        /// <summary>
        /// Constructs class that reserves at most maxReserve objects and is primed with initialReserve objects
        /// </summary>
        /// <param name="initialReserve">Number of objects to create up front</param>
        /// <param name="maxReserve">Maximum number of objects to reserve</param>
        public ObjectPool(int initialReserve, int maxReserve)
        {
            accessLock = new object();

            lock (accessLock)
            {
                maxToReserve = maxReserve;

                pool = new ConcurrentBag<T>();

                // Prime pool with initialReserve objects
                if (initialReserve > 0)
                {
                    // The priming count is not capped by maxReserve. For example, initial 10 and
                    // max 5 keeps 10 objects, and returned objects are then discarded until Count
                    // falls below 5.
                    for (int c = 0; c < initialReserve; c++)
                    {
                        // T must have a public parameterless constructor, or this throws at run
                        // time.
                        T obj = (T)Activator.CreateInstance(typeof(T));
                        pool.Add(obj);
                    }
                }

                LoggingManager.Log().WriteDebug($"Object pool of {typeof(T).Name} created (initial={initialReserve}, max={maxReserve}).");
            }
        }

        /// <summary>
        /// Gets an object from the pool. This method may create a new object if the pool is empty
        /// </summary>
        public T GetObject()
        {
            lock (accessLock)
            {
                T item;

                // Take first available object from pool
                if (!pool.TryTake(out item))
                {
                    // No pool items available - create a new one
                    item = (T)Activator.CreateInstance(typeof(T));
                }

                return item;
            }
        }

        public void ReturnObject(T item)
        {
            lock (accessLock)
            {
                // The item is always reset first, so an object discarded below has also been reset
                // before it is disposed.
                item.OnReset();

                // With the default constructor the limit is int.MaxValue, so nothing is discarded.
                // A maxReserve of zero or less disposes every returned object.
                if (pool.Count >= maxToReserve)
                {
                    // Max pool size reached - discard the object
                    item.Dispose();
                    return;
                }

                // Add object back to pool
                pool.Add(item);
            }
        }

        private ConcurrentBag<T> pool;
        private object accessLock;
        private int maxToReserve;

        #region IDisposable Support
        private bool disposedValue = false; // To detect redundant calls

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    lock (accessLock)
                    {
                        // Only objects currently held in the pool are disposed. Objects handed out
                        // and not returned stay with their callers.
                        while (pool.TryTake(out T item))
                        {
                            item.Dispose();
                        }
                    }
                }

                // This is set even when disposing is false, so later calls do nothing.
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
