/*
 * Exposes one process-wide SimpleLocksCommon instance, of lock type "Process", through static
 * methods. Init must run before any other call, because the other methods use _locks directly;
 * Init creates the instance only on its first call.
 */
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.Configuration
{
    static class ProcessLocks
    {
        private static SimpleLocksCommon _locks;

        internal static void Init()
        {
            if (_locks == null)
                _locks = new SimpleLocksCommon("Process");
        }

        internal static SimpleMessage LockProcess(string keys, string userTypeAndName, int waitMs)
        {
            return _locks.LockItem(keys, userTypeAndName, waitMs);
        }

        /// <summary>
        /// A null or empty keys value releases every lock held by the caller, not just one.
        /// </summary>
        internal static SimpleMessage UnlockProcess(string keys, string userTypeAndName)
        {
            if (string.IsNullOrEmpty(keys))
            {
                return _locks.UnlockAllItems(userTypeAndName);
            }
            else
            {
                return _locks.UnlockItem(keys, userTypeAndName);
            }
        }

        internal static SimpleMessage QueryProcessLock(string keys, string userTypeAndName)
        {
            return _locks.QueryItemLock(keys, userTypeAndName);
        }

        internal static string ListProcessLocks()
        {
            return _locks.GetListOfLocks();
        }
    }
}
