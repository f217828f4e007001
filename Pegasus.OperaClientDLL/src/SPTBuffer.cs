/*
 * Keeps pending SPT property settings, grouped by handle, on the client. SqlSetProp calls add to
 * the buffer, a later SqlExec collects the pairs for its handle and sends them, and SqlDisconnect
 * drops them.
 */
using System.Linq;
using System.Collections.Generic;

namespace Pegasus.OperaClientDLL
{
    /// <summary>
    /// Stores SPT setting requests to avoid multiple sends to server.
    /// </summary>
    internal class SPTBuffer
    {
        private struct BufferedSetProp
        {
            public string Handle;
            public string PropName;
            public string PropValue;

            public BufferedSetProp(string handle, string name, string value)
            {
                Handle    = handle;
                PropName  = name;
                PropValue = value;
            }
        }
        /// <summary>
        /// Kept in insertion order, and each pairing of handle and property name appears at most
        /// once.
        /// </summary>
        private List<BufferedSetProp> _cache = new List<BufferedSetProp>();

        public void AddItem(string handle, string name, string value)
        {
            // A repeated property loses its old value and moves to the end, so GetAndClear lists
            // it in the order of its latest setting.
            _cache.RemoveAll(item => item.Handle == handle && item.PropName == name);
            _cache.Add(new BufferedSetProp(handle, name, value));
        }

        public string GetAndClear(string handle)
        {
            string returnValue = null;
            // Returns null when nothing is buffered for the handle. Otherwise it returns pairs
            // such as "Timeout=30,Mode=2" and empties that handle's entries.
            List<BufferedSetProp> items = _cache.Where(item => item.Handle == handle).ToList();

            if (items.Count > 0)
            {
                returnValue = string.Join(",", items.Select(item => item.PropName + "=" + item.PropValue));
                Clear(handle);
            }

            return returnValue;
        }

        public void Clear(string handle)
        {
            _cache.RemoveAll(item => item.Handle == handle);
        }
    }
}
