/*
 * Keeps named locks in memory as a list of key and owner pairs, and reads or changes that list
 * only inside _listLock. A lock request can poll for up to a wait time until no other owner holds
 * the key. Lock, unlock and query results are reported through SimpleMessage. The class derives
 * from MarshalByRefObject and overrides InitializeLifetimeService for use across remoting
 * boundaries.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.Configuration
{
    internal class SimpleLocksCommon : MarshalByRefObject
    {
        /// <summary>
        /// Keys and Owner are compared with exact, case-sensitive string equality everywhere.
        /// </summary>
        private struct SimpleLock
        {
            public string Keys { get; set; }
            public string Owner { get; set; }
        };

        private List<SimpleLock> _locks;
        private string _lockType;

        private object _listLock = new object();

        public SimpleLocksCommon(string lockType)
        {
            _locks = new List<SimpleLock>();
            _lockType = lockType;
        }

        /// <summary>
        /// With waitMs of 0 or less there is a single immediate attempt. The wait check and the
        /// final attempt run in separate lock sections, so another owner can take the key in
        /// between, and the result then reports that owner.
        /// </summary>
        internal SimpleMessage LockItem(string keys, string userTypeAndName, int waitMs)
        {
            var result = new SimpleMessage { Success = false };

            if(waitMs > 0)
            {
                Stopwatch watch = new Stopwatch();
                // The poll interval is a tenth of the wait, clamped to between 10 and 200 ms. For
                // example, waitMs 5000 gives 500, clamped to 200 ms, and waitMs 50 gives 5, raised
                // to 10 ms.
                int sleepMs = Opera3SE.Utils.Clamp(waitMs / 10, 10, 200);

                bool waiting = true;
                watch.Start();
                while (watch.ElapsedMilliseconds < waitMs & waiting)
                {
                    lock (_listLock)
                    {
                        waiting = _locks.Exists(l => l.Keys == keys && l.Owner != userTypeAndName);
                    }

                    if (waiting)
                    {
                        System.Threading.Thread.Sleep(sleepMs);
                    }
                }
            }

            lock (_listLock)
            {
                // Asking again for a lock the caller already holds succeeds without adding a
                // second entry.
                if (_locks.Exists(l => l.Keys == keys && l.Owner == userTypeAndName))
                {
                    result.MessageText = "You already hold this lock";
                    result.Success = true;
                }
                else
                {
                    if (!_locks.Exists(l => l.Keys == keys))
                    {
                        var newLock = new SimpleLock { Keys = keys, Owner = userTypeAndName };
                        _locks.Add(newLock);
                        result.Success = true;
                    }
                    else
                    {
                        // The message names the first entry found for the key.
                        var who = _locks.First(l => l.Keys == keys).Owner;
                        result.MessageText = "Someone else (" + who + ") holds this lock";
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns success with "Nobody holds this lock" when the key is free, and success with an
        /// empty message after removing the caller's entry. It fails when any other owner holds the
        /// key.
        /// </summary>
        internal SimpleMessage UnlockItem(string keys, string userTypeAndName)
        {
            var result = new SimpleMessage { Success = true, MessageText = "Nobody holds this lock" };
            lock (_listLock)
            {
                if (_locks.Exists(l => l.Keys == keys && l.Owner == userTypeAndName))
                {
                    _locks.RemoveAll(l => l.Keys == keys && l.Owner == userTypeAndName);
                    result.MessageText = String.Empty;
                }
                if (_locks.Exists(l => l.Keys == keys && l.Owner != userTypeAndName))
                {
                    result.MessageText = "Someone else holds this lock";
                    result.Success = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Success is false, with no message, when the caller held no locks.
        /// </summary>
        internal SimpleMessage UnlockAllItems(string userTypeAndName)
        {
            var result = new SimpleMessage { Success = false };
            lock (_listLock)
            {
                if (_locks.Exists(l => l.Owner == userTypeAndName))
                {
                    _locks.RemoveAll(l => l.Owner == userTypeAndName);
                    result.Success = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns success with a null message when the key is free. It fails only when another
        /// owner holds the key.
        /// </summary>
        internal SimpleMessage QueryItemLock(string keys, string userTypeAndName)
        {
            var result = new SimpleMessage { Success = true };
            lock (_listLock)
            {
                if (_locks.Exists(l => l.Keys == keys && l.Owner == userTypeAndName))
                {
                    result.MessageText = "You already hold this lock";
                }
                if (_locks.Exists(l => l.Keys == keys && l.Owner != userTypeAndName))
                {
                    result.MessageText = "Someone else holds this lock";
                    result.Success = false;
                }
            }
            return result;
        }

        /// <summary>
        /// The same other-owner test that LockItem uses while waiting, returned as a bool.
        /// </summary>
        internal bool IsLockedByOther(string keys, string userTypeAndName)
        {
            lock (_listLock)
            {
                return _locks.Exists(l => l.Keys == keys && l.Owner != userTypeAndName);
            }
        }

        internal string GetListOfLocks()
        {
            // One "type|keys|owner" line per lock, joined with "\n"; the list is read here under
            // _listLock.
            lock (_listLock)
            {
                return String.Join("\n", _locks.Select(l => _lockType + "|" + l.Keys + "|" + l.Owner));
            }
        }

        #region Remoting
        public override Object InitializeLifetimeService()
        {
            return null; // will last for infinite duration
        }
        #endregion
    }
}
