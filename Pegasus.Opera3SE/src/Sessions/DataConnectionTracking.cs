/*
 * Records which keys each user and session is holding, so callers can ask whether a key, or any
 * key with a given prefix, is in use elsewhere. Each record is tied either to an SPT handle or to
 * a correlation id, set by the matching Track method and removed by ForgetSpt, ForgetCommand or
 * ForgetUser. Every method except ListDataConnections takes _lock around the shared list. Tracking
 * the same key, user, session and handle or correlation id twice keeps a single record.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Sessions
{
    /// <summary>
    /// One tracked use of a key; exactly one of SPTHandle and CorrelationId is set, depending on
    /// which constructor built it.
    /// </summary>
    internal class DataConnection
    {
        internal string Keys { get; private set; }
        internal string ExtraKeys { get; private set; }
        internal string UserTypeAndName { get; private set; }
        internal string SessionId { get; private set; }
        internal int? SPTHandle { get; private set; }
        internal string CorrelationId { get; private set; }
        /// <summary>
        /// Local time at construction.
        /// </summary>
        internal DateTime Created { get; private set; }
        internal string Description { get; private set; }

        public DataConnection(string keys, string userTypeAndName, string sid, int sptHandle, string description, string extraKeys = null)
        {
            Keys = keys;
            UserTypeAndName = userTypeAndName;
            SessionId = sid;
            SPTHandle = sptHandle;
            Description = description;
            ExtraKeys = extraKeys;
            Created = DateTime.Now;
        }

        public DataConnection(string keys, string userTypeAndName, string sid, string cid, string description, string extraKeys = null)
        {
            Keys = keys;
            UserTypeAndName = userTypeAndName;
            SessionId = sid;
            CorrelationId = cid;
            Description = description;
            ExtraKeys = extraKeys;
            Created = DateTime.Now;
        }
    }

    internal class DataConnectionTracking
    {
        private List<DataConnection> _connections;

        public DataConnectionTracking()
        {
            _connections = new List<DataConnection>();
        }

        private object _lock = new object();

        public void TrackSpt(string keys, string userTypeAndName, string sid, int sptHandle, string description = null, string extraKeys = null)
        {
            lock (_lock) {
                // The nullable SPTHandle is compared with an int, so records made by TrackCommand,
                // whose handle is null, never count as duplicates here.
                if (!_connections.Exists(c => c.Keys == keys && c.UserTypeAndName == userTypeAndName && c.SessionId == sid && c.SPTHandle == sptHandle))
                {
                    _connections.Add(new DataConnection(keys, userTypeAndName, sid, sptHandle, description, extraKeys));
                }
            }
        }

        public void TrackCommand(string keys, string userTypeAndName, string sid, string cid, string description = null, string extraKeys = null)
        {
            lock (_lock) { 
                if (!_connections.Exists(c => c.Keys == keys && c.UserTypeAndName == userTypeAndName && c.SessionId == sid && c.CorrelationId == cid))
                {
                    _connections.Add(new DataConnection(keys, userTypeAndName, sid, cid, description, extraKeys));

                }
            }
        }

        public void ForgetSpt(string sid, int sptHandle)
        {
            lock (_lock) {
                // Handle 0 means every SPT record of the session, in line with handle 0 meaning
                // all connections in SQLDisconnect; records tracked by correlation id have a null
                // handle and are kept.
                if (sptHandle == 0)
                {
                    _connections.RemoveAll(cn => cn.SessionId == sid && cn.SPTHandle != null);
                    return;
                }
                _connections.RemoveAll(cn => cn.SessionId == sid && cn.SPTHandle == sptHandle);
            }
        }

        public void ForgetCommand(string cid)
        {
            lock (_lock) {
                // Removes by correlation id alone, across all sessions and users.
                _connections.RemoveAll(cn => cn.CorrelationId == cid);
            }
        }

        public void ForgetUser(string sid)
        {
            lock (_lock) {
                // Drops every record of the session, whether tied to a handle or to a correlation
                // id.
                _connections.RemoveAll(cn => cn.SessionId == sid);
            }
        }

        public bool IsKeyUsed(string keys, string extraKeys = null)
        {
            lock (_lock) {
                // A null extraKeys matches records with any ExtraKeys; a non-null value must match
                // exactly.
                if (extraKeys == null)
                {
                    return _connections.Exists(cn => cn.Keys == keys);
                }
                return _connections.Exists(cn => cn.Keys == keys && cn.ExtraKeys == extraKeys);
            }
        }

        public bool IsKeyUsedByOtherUsers(string ignoreUserTypeAndName,  string keys, string extraKeys = null)
        {
            lock (_lock) { 
                if (extraKeys == null)
                {
                    // Records are compared by user, so another session of the same user does not
                    // count here; IsKeyUsedByOtherSessions compares by session instead.
                    return _connections.Exists(cn => cn.Keys == keys && cn.UserTypeAndName != ignoreUserTypeAndName);
                }
                return _connections.Exists(cn => cn.Keys == keys && cn.ExtraKeys ==  extraKeys && cn.UserTypeAndName != ignoreUserTypeAndName);
            }
        }

        public bool IsKeyUsedByOtherSessions(string ignoreSid, string keys, string extraKeys = null)
        {
            lock (_lock) { 
                if (extraKeys == null)
                {
                    return _connections.Exists(cn => cn.Keys == keys && cn.SessionId != ignoreSid);
                }
                return _connections.Exists(cn => cn.Keys == keys && cn.ExtraKeys == extraKeys && cn.SessionId != ignoreSid);
            }
        }

        public int CountKeyUsedByOtherUsers(string ignoreUserTypeAndName, string keyStart)
        {
            lock (_lock) {

            // keyStart is matched as a prefix, so with keys "A1" and "A12" held by other users a
            // prefix of "A1" counts 2.
            return _connections.Count(cn => cn.Keys.StartsWith(keyStart) && cn.UserTypeAndName != ignoreUserTypeAndName);
            }
        }


        public int CountKeyUsedByOtherSessions(string ignoreSid, string keyStart)
        {
            lock (_lock) { 
                return _connections.Count(cn => cn.Keys.StartsWith(keyStart) && cn.SessionId != ignoreSid);
            }
        }

        internal string ListDataConnections()
        {
            // One line per record as Keys|UserTypeAndName|SessionId|CorrelationId|SPTHandle, with
            // an empty field for whichever of the last two is null, e.g. K|U|S||3 for an SPT
            // record.
            var list = _connections.Select(cn => $@"{cn.Keys}|{cn.UserTypeAndName}|{cn.SessionId}|{cn.CorrelationId}|{cn.SPTHandle}");
            return string.Join( "\n", list).Trim();
        }

        public string GetUsersOfKeyUsedByOtherSessions(string ignoreSid, string keyStart)
        {
            lock (_lock)
            {
                // One name per matching record, so a user holding several matching keys appears
                // more than once.
                return string.Join(",", _connections.Where(cn => cn.Keys.StartsWith(keyStart) && cn.SessionId != ignoreSid).Select(x => x.UserTypeAndName).ToList());
            }
        }
    }
}
