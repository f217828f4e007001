/*
 * Tracks connected clients as UserSession objects in a shared static list, with a per-session lock
 * object keyed by session id, and routes session-scoped work to them: outgoing message queues, SQL
 * pass-through connections, incoming split-file writes, data-connection tracking and activity
 * monitoring. Init must run first to create the list, the lock map and the monitor.
 * CreateUserSession then adds a session and its lock, and DropUserSession drops claimed secondary
 * sessions before their parent and removes the parent's lock last. Secondary session tokens let a
 * parent session hand out credentials that a later connection claims, which links the two sessions
 * so they are torn down together. SplitFileSavingGroup and SplitFileSavingFile write numbered
 * message parts into files under a base folder, and each UserSession owns its groups.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Pegasus.Opera3SE.IMS;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.InternalMessaging;
using Pegasus.Opera3SE.Logging;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.SPT;
using Pegasus.Opera3SE.Utilities;
using Pegasus.Opera3SE.Commands;



namespace Pegasus.Opera3SE.Sessions
{
    /// <summary> Overall session management
    /// </summary>
    internal static class SessionManager
    {
        static Dictionary<string, Tuple<string, IToClientCall>> _connectedClientList = new Dictionary<string, Tuple<string, IToClientCall>>();
        /// <summary>
        /// Records which data keys are in use by which session, command and SQL handle. Owners are
        /// identified as "UserType|UserName", and entries are forgotten when a session or command
        /// ends.
        /// </summary>
        static DataConnectionTracking _dataTracking = new DataConnectionTracking();

        /// <summary>
        /// Tokens issued by parent sessions. SecondarySessionId stays null until a new connection
        /// claims the token through ClaimSST, and DropUserSession uses the parent/secondary pairing
        /// to close the children first.
        /// </summary>
        static List<SecondarySessionToken> secondarySessionTokens = new List<SecondarySessionToken>();


        /// <summary>
        /// Exposes the live list rather than a copy, so callers see sessions added and removed
        /// later and must not change it.
        /// </summary>
        public static List<UserSession> UserSessions
        {
            get
            {
                return _userSessions;
            }
        }

        /// <summary>
        /// Stays null until Init runs, which is why IsSAMConnected and IsSAMSession use
        /// null-conditional access.
        /// </summary>
        static List<UserSession> _userSessions;

        /// <summary>
        /// One lock object per session id. It is added in CreateUserSession and removed after the
        /// session is dropped. Methods that index it directly throw KeyNotFoundException for an
        /// unknown id.
        /// </summary>
        static Dictionary<string, object> _userSessionLocks;

        static MonitorUsers _monitorUsers;


        /// <summary>
        /// Must be called before any session method. It replaces the session list, the lock map and
        /// the monitor, but it leaves the data tracking and token list created by the field
        /// initialisers untouched.
        /// </summary>
        internal static void Init()
        {
            LoggingManager.Log().WriteInfo("SessionManager starting.");
            _userSessions = new List<UserSession>();
            _userSessionLocks = new Dictionary<string, object>();
            _monitorUsers = new MonitorUsers();
            LoggingManager.Log().WriteInfo("SessionManager started.");
        }

        /// <summary> Create session for new user
        /// </summary>
        internal static void CreateUserSession(string userType, string userName, IToClientCall callback, string sessionId, string address, bool replaceExisting, string originalToken = null, bool isConcurrent = false)
        {
            // Core sessions can still connect while sessions are blocked, so the blocking flag
            // only stops other user types.
            if (_blockNewSessions && userType != "Core")
            {
                throw new InvalidOperationException("New user sessions are temporarily blocked.");
            }
            if (callback == null)
            {
                throw new ArgumentNullException("Callback cannot be null.");
            }


            // The user type is normalised before any comparison, so "Opera" and "Opera/0" are
            // treated as the same type, "Opera/ 0".
            string userTypeTrimmed = FixUserType(userType);
            // A session whose original token starts with "sst:" came from a claimed secondary
            // session token, and it skips the one-session-per-user check below.
            bool isSST = originalToken?.StartsWith("sst:") ?? false;


            LoggingManager.Log().WriteInfo(sessionId, sessionId, "Attempting create user session for " + userTypeTrimmed + "." + userName + ".");



            // SAM or other special users can have a session for the same user and user type as an existing session, other users cannot
            // SST connections are permitted to have multiple sessions for tehe same user
            if (!isSST && !isConcurrent)
            {
                // When replacement is requested, the first matching session is torn down in the
                // same order DropSession uses: forget its data connections, close it, remove it
                // from the list and the monitor, then drop its lock. Without this, the duplicate
                // check below would reject the new login.
                if (replaceExisting && _userSessions.Exists(se => se.UserName == userName && se.UserType == userTypeTrimmed))
                {
                    string oldSessionId = _userSessions.Where(se => se.UserName == userName && se.UserType == userTypeTrimmed).First().SessionId;
                    LoggingManager.Log().WriteWarn(sessionId, sessionId, $"Dropping existing user session ({oldSessionId}) for replacement.");
                    LoggingManager.Log().WriteWarn(oldSessionId, oldSessionId, $"Dropping old session to be replaced by {sessionId}.");
                    _dataTracking.ForgetUser(oldSessionId);
                    _userSessions.Where(se => se.SessionId == oldSessionId).First().CloseUserSession();
                    _userSessions.RemoveAll(se => se.SessionId == oldSessionId);
                    _monitorUsers.Remove(oldSessionId, null);
                    _userSessionLocks.Remove(oldSessionId);
                }

                // Also covers replaceExisting being false. A second login for the same name and
                // normalised type is refused with ArgumentException.
                if (_userSessions.Exists(se => se.UserName == userName && se.UserType == userTypeTrimmed))
                {
                    throw new ArgumentException("User is already connected as the same User Type.");
                }
            }


            UserSession userSession = new UserSession(userTypeTrimmed, userName, callback, sessionId, address, originalToken, isConcurrent);
            _userSessions.Add(userSession);
            // Dictionary.Add throws if this session id already has a lock.
            _userSessionLocks.Add(sessionId, new object());
            LoggingManager.Log().WriteInfo(sessionId, sessionId, $"Created user session. {_userSessions.Count} now in use. {OperaSessionsUsed()} counted against licence.");
        }

        /// <summary>
        /// Normalises only types whose part before the first '/' is exactly "Opera". The subtype
        /// defaults to "0" and is left-padded to two characters. Examples: "Opera" gives "Opera/
        /// 0", "Opera/3" gives "Opera/ 3", "Opera/12" stays "Opera/12", and "Core" is returned
        /// unchanged.
        /// </summary>
        private static string FixUserType(string userType)
        {
            // Clients can send 'Opera' or 'Opera/<something>' and are just as likely to leave off trailing blanks from the subtype
            string userTypeTrimmed = userType;
            string userTypePart1 = Utils.BeforeFirst(userTypeTrimmed, '/', DelimiterNotFoundOption.ReturnOriginal);
            string userTypePart2 = Utils.AfterFirst(userTypeTrimmed, '/', DelimiterNotFoundOption.ReturnEmptyString);
            if (userTypePart1 == "Opera")
            {
                if (userTypePart2 == string.Empty)
                {
                    userTypePart2 = "0";
                }
                userTypePart2 = userTypePart2.PadLeft(2);
                userTypeTrimmed = userTypePart1 + "/" + userTypePart2;
            }

            return userTypeTrimmed;
        }


        /// <summary> Drop session
        /// </summary>
        internal static void DropUserSession(string sessionId, bool unexpected)
        {
            lock (_userSessionLocks[sessionId])
            {
                // When a parent session is closed, you must close the child/secondary sessions first
                foreach (SecondarySessionToken sst in secondarySessionTokens.Where(sst => sst.ParentSessionId == sessionId && sst.SecondarySessionId != null))
                {
                    lock (_userSessionLocks[sst.SecondarySessionId])
                    {
                        // Haven't bothered sending the closing message to the client as they generated the event that results here
                        DropSession(sst.SecondarySessionId, true);
                    }
                    _userSessionLocks.Remove(sst.SecondarySessionId);
                }

                // Removes tokens this session issued as a parent and any token it claimed as a
                // secondary, so no one can claim them after the drop.
                DestroySSTsForParent(sessionId);
                DestroySSTForSelf(sessionId);

                DropSession(sessionId);
            }
            // The lock is removed only after the lock block has been exited.
            _userSessionLocks.Remove(sessionId);
        }

        /// <summary> Drop session
        /// </summary>
        private static void DropSession(string sessionId, bool isSecondary = false)
        {
            if (_userSessions.Exists(se => se.SessionId == sessionId))
            {
                UserSession userSession = _userSessions.Where(se => se.SessionId == sessionId).First();
                _dataTracking.ForgetUser(sessionId);
                _monitorUsers.Remove(sessionId, null);

                if (!isSecondary)
                {
                    // CurrentLoginAt is set by the UserSession constructor. The DateTime.Now
                    // fallback only applies if it is somehow null.
                    ConfigurationManager.SetLastLogin(userSession.UserType, userSession.UserName, userSession.CurrentLoginAt ?? DateTime.Now);
                }

                LoggingManager.Log().WriteInfo(sessionId, sessionId, "Dropping user session.");

                userSession.CloseUserSession();
                _userSessions.Remove(userSession);

                LoggingManager.Log().WriteInfo(sessionId, sessionId, $"Dropped user session. {_userSessions.Count} now in use. {OperaSessionsUsed()} counted against licence.");
            }
        }

        /// <summary> Start the queues sending in a working session
        /// </summary>
        internal static void BeginSendingToUserSession(string sessionId)
        {
            // Starts transmission of queued messages under the session lock. Unknown sessions are
            // ignored inside the lock, but the lock lookup itself throws for an id with no entry.
            lock (_userSessionLocks[sessionId])
            {
                if (_userSessions.Exists(se => se.SessionId == sessionId))
                {
                    LoggingManager.Log().WriteInfo(sessionId, sessionId, "Starting sending for user session.");
                    _userSessions.Where(se => se.SessionId == sessionId).First().Queue.BeginProcessingQueue();
                }
            }
        }


        internal static bool UserSessionExists(string sessionId)
        {
            return _userSessions.Exists(se => se.SessionId == sessionId);
        }

        static UserSession GetUserSession(string sessionId)
        {
            return _userSessions.FirstOrDefault(se => se.SessionId == sessionId);
        }

        internal static UserSession GetSAMSession()
        {
            // The supervising connection is recognised as the session with user type "Core" and
            // user name "SAM".
            return _userSessions.FirstOrDefault(se => se.UserType == "Core" && se.UserName == "SAM");
        }

        internal static bool IsSAMConnected()
        {
            return _userSessions?.Exists(se => se.UserType == "Core" && se.UserName == "SAM") ?? false;
        }

        internal static bool IsSAMSession(string sessionId)
        {
            return _userSessions?.Exists(se => se.UserType == "Core" && se.UserName == "SAM" && se.SessionId == sessionId) ?? false;
        }

        internal static List<SessionInfo> GetSessionInfos()
        {
            List<SessionInfo> sessionInfos = new List<SessionInfo>();
            foreach (var session in _userSessions)
            {
                sessionInfos.Add(new SessionInfo
                {
                    SessionId = session.SessionId,
                    UserType = session.UserType,
                    UserName = session.UserName,
                    Address = session.Address,
                    IsConcurrent = session.IsConcurrent
                });
            }
            return sessionInfos;
        }


        /// <summary>
        /// Returns true only when the message was enqueued on an existing session's queue. A
        /// guaranteed message is persisted first in both branches, so it can be resent later even
        /// if the session is missing or enqueueing fails.
        /// </summary>
        internal static bool SendMessage(CommonRequestHeader header, MessageBase details, bool guaranteed)
        {
            bool success = false;


            // If order is important then guarantee delivery in any case
            if (guaranteed && String.IsNullOrEmpty(header.GuaranteeId))
            {
                // Use the message correlation as the guarantee .. if not yet set
                header.GuaranteeId = Utils.TaggedGuid("msg");
            }


            if (!UserSessionExists(header.UserSessionId))
            {
                // Save the guaranteed message for retry
                if (guaranteed)
                {
                    InternalMessagingManager.SaveGuaranteedMessage(header, details);
                }
            }
            else
            {
                try
                {
                    lock (_userSessionLocks[header.UserSessionId])
                    {
                        // Save the guaranteed message for retry
                        if (guaranteed)
                        {
                            InternalMessagingManager.SaveGuaranteedMessage(header, details);
                        }

                        // A missing session or queue, or an Enqueue that returns false, all count
                        // as failure. Exceptions are caught below and also become false.
                        success = GetUserSession(header.UserSessionId)?.Queue?.Enqueue(header, details) ?? false;

                    }
                }
                catch (Exception)
                {
                    success = false;
                }
            }

            return success;
        }

        internal static string GetUserNameForSession(string sessionId)
        {
            // Used in IMS
            try
            {
                // Checking ContainsKey first avoids a KeyNotFoundException from the indexer. A
                // lock removed between the check and the lock is still caught and gives null.
                if (_userSessionLocks.ContainsKey(sessionId))
                {
                    lock (_userSessionLocks[sessionId])
                    {
                        return GetUserSession(sessionId)?.UserName;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        internal static string GetUserTypeForSession(string sessionId)
        {
            // Used in IMS
            try
            {
                if (_userSessionLocks.ContainsKey(sessionId))
                {
                    lock (_userSessionLocks[sessionId])
                    {
                        return GetUserSession(sessionId)?.UserType;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the text after the last '/' of the normalised type, or "0" when there is no '/'.
        /// For example, "Opera/ 3" gives " 3", keeping the pad space, and "Core" gives "0".
        /// </summary>
        internal static string GetUserSubtypeForSession(string sessionId)
        {
            return Utils.AfterLast(GetUserTypeForSession(sessionId), '/', DelimiterNotFoundOption.ReturnNull) ?? "0";
        }

        internal static void AddSplitGroup(string sessionId, string groupId)
        {
            GetUserSession(sessionId)?.OutgoingSplitFileGroups.Add(groupId);
        }

        static bool IsSplitFileGroupOutstanding(string sessionId, string groupId)
        {
            return GetUserSession(sessionId)?.OutgoingSplitFileGroups.Contains(groupId) ?? false;
        }

        /// <summary>
        /// Polls until the group id leaves the session's outgoing list or the session no longer
        /// exists. The sleep grows by 20 ms per round from 20 ms up to 1100 ms and then stays
        /// there. The check runs before the sleep, so the method always sleeps at least 20 ms, even
        /// for a group that is already done.
        /// </summary>
        internal static void WaitUntilSplitFileGroupDone(string sessionId, string groupId)
        {
            bool wait = true;
            bool logged = false;
            int waitMs = 20;
            while (wait)
            {
                wait = IsSplitFileGroupOutstanding(sessionId, groupId);
                System.Threading.Thread.Sleep(waitMs);
                if (waitMs < 1100)
                {
                    waitMs += 20;
                }
                if (!logged && waitMs >= 1100)
                {
                    logged = true;
                }
            }
        }

        /// <summary>
        /// Counts sessions of exactly this type, leaving out one user name and any session created
        /// from a secondary session token.
        /// </summary>
        internal static int SessionsUsed(string userType, string excludeUserName = null)
        {
            return _userSessions.Count(us => us.UserType == userType && us.UserName != excludeUserName && !(us.OriginalToken?.StartsWith("sst:") ?? false));
        }

        internal static int OperaSessionsUsed()
        {
            // The "NotOpera" values are used as exclusions: the type never matches because counted
            // types must start with "Opera", and the name only matches a user literally called
            // "NotOpera".
            return OperaSessionsUsed("NotOpera", "NotOpera");
        }

        internal static int OperaSessionsUsed(string excludeUserType, string excludeUserName)
        {
            // Only sessions with a null or empty original token are counted against the licence,
            // so token-based and SST connections are free. The type exclusion compares against the
            // normalised form, such as "Opera/ 0".
            return _userSessions.Count(us => us.UserType.StartsWith("Opera") && us.UserType != excludeUserType && us.UserName != excludeUserName && string.IsNullOrEmpty(us.OriginalToken));
        }

        /// <summary>
        /// Set and cleared by the two methods below. CreateUserSession reads it for every non-Core
        /// login.
        /// </summary>
        static bool _blockNewSessions = false;

        internal static void BlockNewUserSessions()
        {
            _blockNewSessions = true;
        }

        internal static void UnblockNewUserSessions()
        {
            _blockNewSessions = false;
        }


        /// <summary>
        /// The session must exist, because a null session throws on access. A positive connect
        /// result is treated as the handle and tracked against the keys with owner
        /// "UserType|UserName". Zero or negative results are returned without tracking, together
        /// with their outcome text.
        /// </summary>
        internal static int SqlCreateDataSession(string sessionId, string keys, string connectionString, string outputFolder, out string message)
        {
            SPTResults result = default(SPTResults);

            var userSession = GetUserSession(sessionId);

            result = userSession.SqlPassThrough.SQLStringConnect(connectionString, outputFolder);

            // Only a successful connect (a positive result) is tracked; that result is passed to
            // TrackSpt as the handle.
            if (result.Result > 0)
            {
                _dataTracking.TrackSpt(keys, userSession.UserType + "|" + userSession.UserName, sessionId, result.Result, null);
            }

            message = result.Outcome;
            return result.Result;
        }

        internal static int SqlDropDataSession(string sessionId, int handle)
        {
            var userSession = GetUserSession(sessionId);
            // The tracking entry is forgotten before disconnecting, so it is released even if the
            // disconnect throws.
            _dataTracking.ForgetSpt(sessionId, handle);
            return userSession.SqlPassThrough.SQLDisconnect(handle);
        }

        /// <summary>
        /// Applies optional properties, runs the statement, then builds the reply. With result
        /// files and a run mode other than "Sync", the files and a progress update go out through
        /// internal messaging and a simple result is returned. With files in "Sync" mode, a
        /// multi-part message carries both. Without files, a non-"Sync" call also sends progress.
        /// For example, code -1 with outcome "bad" gives Success false and text "-1|bad".
        /// </summary>
        internal static MessageBase SqlExec(CommonRequestHeader header, int handle, string setProps, string statement, string fileBase)
        {
            SPTResults result = default(SPTResults);

            var userSession = GetUserSession(header.UserSessionId);

            if (setProps != null)
            {
                // setProps is a comma list of name=value pairs. For example, "A=1,B=2" issues
                // SQLSetProp for A with "1" and for B with "2". Every pair needs an '=', or the
                // propName[1] index throws.
                foreach (string prop in setProps.Split(','))
                {
                    string[] propName = prop.Split('=');
                    userSession.SqlPassThrough.SQLPassthrough("SQLSetProp", handle, propName[0], propName[1], null);
                }
            }

            result = userSession.SqlPassThrough.SQLPassthrough("SQLExec", handle, statement, fileBase, header);

            string outcome = result.Outcome;
            int resultCode = result.Result;


            SimpleMessage resultMessage = new SimpleMessage
            {
                Success = resultCode >= 0,
                MessageText = $"{resultCode}|{outcome}"
            };

            // Immediate alternative message
            ProgressMessage progMessage = new ProgressMessage
            {
                Success = resultCode >= 0,
                Failed = resultCode < 0,
                MessageText1 = $"{resultCode}|{outcome}"
            };

            if (result.Files != null)
            {
                // When running synchronously return a multi-part message and let IMS store the files to this machine
                if (header.RunMode != "Sync")
                {
                    // Send files to the client side IMS front end so that it stores them
                    CommonRequestHeader copyHeader = header.MakeCopy();
                    // The copied header carries the original correlation under a different command
                    // name, so the client front end stores the files rather than treating them as
                    // the result.
                    copyHeader.CommandName = "C.StoreLocalFiles";
                    InternalMessagingManager.SendMessage(copyHeader, result.Files);

                    // Send success message to the client side IMS front end
                    CommonRequestHeader progHeader = header.MakeCopy();
                    progHeader.CommandName = "C.UpdateProgress";
                    InternalMessagingManager.SendMessage(progHeader, progMessage);
                    return resultMessage;
                }
                else
                {
                    // Create a multi-part message for IMS to deal with and fall through to the exit code to send it back to the client
                    MultiPartMessage multiMessage = new MultiPartMessage();
                    // The files are copied into the multi-part message, and the simple result goes
                    // in as a no-op part.
                    multiMessage.AddPart("C.StoreLocalFiles", result.Files.MakeCopy());

                    // Also pass back the immediate alternative message
                    multiMessage.AddPart("C.NoOp", resultMessage);
                    return multiMessage;
                }
            }
            else
            {
                if (header.RunMode != "Sync")
                {
                    // Send success message to the client side IMS front end
                    CommonRequestHeader progHeader = header.MakeCopy();
                    progHeader.CommandName = "C.UpdateProgress";
                    InternalMessagingManager.SendMessage(progHeader, progMessage);
                    return resultMessage;
                }
                else
                {
                    // Pass back the result as a single message
                    return resultMessage;
                }
            }

        }


        /// <summary>
        /// These wrappers require an existing session and pass the handle straight to its
        /// pass-through with the named operation. Unused argument slots are filled with empty
        /// strings.
        /// </summary>
        internal static SPTResults SqlSetProp(string sessionId, int handle, string propertyName, string propertyValue)
        {
            var userSession = GetUserSession(sessionId);
            return userSession.SqlPassThrough.SQLPassthrough("SQLSetProp", handle, propertyName, propertyValue);
        }

        internal static SPTResults SqlCommit(string sessionId, int handle)
        {
            var userSession = GetUserSession(sessionId);
            return userSession.SqlPassThrough.SQLPassthrough("SQLCommit", handle, string.Empty, string.Empty);
        }

        internal static SPTResults SqlRollBack(string sessionId, int handle)
        {
            var userSession = GetUserSession(sessionId);
            return userSession.SqlPassThrough.SQLPassthrough("SQLRollBack", handle, string.Empty, string.Empty);
        }

        internal static SPTResults SqlMoreResults(string sessionId, int handle)
        {
            var userSession = GetUserSession(sessionId);
            return userSession.SqlPassThrough.SQLPassthrough("SQLMoreResults", handle, string.Empty, string.Empty);
        }

        internal static SPTResults SqlExecScalar(string sessionId, int handle, string statement)
        {
            var userSession = GetUserSession(sessionId);
            return userSession.SqlPassThrough.SQLPassthrough("SQLExecScalar", handle, statement, string.Empty);
        }


        /// <summary>
        /// These three calls must come in order for a group id: init adds the group, each part is
        /// written into it, and end closes its files and removes it. A missing session throws.
        /// </summary>
        internal static bool InitSplitFileSaving(string userSessionId, string groupId, string[] basePaths, string options)
        {
            return GetUserSession(userSessionId).AddGroup(groupId, basePaths, options);
        }

        internal static bool SplitFileSavePart(string userSessionId, SplitFileMessage details)
        {
            return GetUserSession(userSessionId).ProcessPart(details);
        }

        internal static bool EndSplitFileSaving(string userSessionId, string groupId)
        {
            return GetUserSession(userSessionId).CloseGroup(groupId);
        }


        /// <summary>
        /// The correlation id itself identifies the command's tracked data connection, so no
        /// session id is needed.
        /// </summary>
        internal static void ForgetCommand(string correlationId)
        {
            // When IMS sends the Closed message it needs to have the associated command's data tracking removed
            // So that's what we encode in the correlation ID
            _dataTracking.ForgetCommand(correlationId);
        }

        /// <summary>
        /// These methods forward directly to the data tracker. "Users" methods exclude one
        /// "UserType|UserName" owner, "Sessions" methods exclude one session id, and the Count and
        /// GetUsers variants match by key prefix.
        /// </summary>
        internal static bool IsKeyUsedByOtherUsers(string ignoreUserTypeAndName, string keys, string extraKeys = null)
        {
            return _dataTracking.IsKeyUsedByOtherUsers(ignoreUserTypeAndName, keys, extraKeys);
        }


        internal static bool IsKeyUsedByOtherSessions(string ignoreSid, string keys, string extraKeys = null)
        {
            return _dataTracking.IsKeyUsedByOtherSessions(ignoreSid, keys, extraKeys);
        }


        internal static void TrackCommandDataConnection(string keys, string userTypeAndName, string sid, string cid, string description = null, string extraKeys = null)
        {
            _dataTracking.TrackCommand(keys, userTypeAndName, sid, cid, description, extraKeys);
        }


        internal static int CountKeyUsedByOtherUsers(string ignoreUserTypeAndName, string keyStart)
        {
            return _dataTracking.CountKeyUsedByOtherUsers(ignoreUserTypeAndName, keyStart);
        }


        internal static int CountKeyUsedByOtherSessions(string ignoreSid, string keyStart)
        {
            return _dataTracking.CountKeyUsedByOtherSessions(ignoreSid, keyStart);
        }

        internal static string ListDataConnections()
        {
            return _dataTracking.ListDataConnections();
        }

        internal static string GetUsersOfKeyUsedByOtherSessions(string ignoreSid, string keyStart)
        {
            return _dataTracking.GetUsersOfKeyUsedByOtherSessions(ignoreSid, keyStart);
        }


        /// <summary>
        /// Matches only unclaimed tokens whose two data values both equal the supplied ones.
        /// Claiming binds the token to the new session id, so it cannot be claimed twice. The
        /// parent session id is returned, or null when nothing matches.
        /// </summary>
        internal static string ClaimSST(string data1, string data2, string sessionId)
        {
            SecondarySessionToken secondarySessionToken = secondarySessionTokens.FirstOrDefault(sst => sst.Data1 == data1 && sst.Data2 == data2 && sst.SecondarySessionId == null);
            if (secondarySessionToken != null)
            {
                secondarySessionToken.Claim(sessionId);
                return secondarySessionToken.ParentSessionId;
            }

            return null;
        }

        /// <summary>
        /// The session must exist, or the property access throws. Concurrent sessions and sessions
        /// that came from a token get null, so tokens are only ever one level deep. Otherwise a new
        /// token is stored and its credentials string is returned.
        /// </summary>
        internal static string IssueSSTToParent(string sessionId)
        {
            UserSession userSession = UserSessions.FirstOrDefault(us => us.SessionId == sessionId);

            // Only users can get an SST, not sub-users and not connections that are from an SST themalves (because that would hever need to multiply again)
            if (!userSession.IsConcurrent)
            {
                if (!(userSession.OriginalToken?.StartsWith("sst:") ?? false))
                {
                    SecondarySessionToken sst = new SecondarySessionToken(sessionId);
                    secondarySessionTokens.Add(sst);
                    return sst.Credentials;
                }
            }

            return null;
        }

        private static void DestroySSTForSelf(string sessionId)
        {
            secondarySessionTokens.RemoveAll(sst => sst.SecondarySessionId == sessionId);
        }

        private static void DestroySSTsForParent(string sessionId)
        {
            secondarySessionTokens.RemoveAll(sst => sst.ParentSessionId == sessionId);
        }


        /// <summary>
        /// Both caches sit in front of the system-database lookups in AddMonitorUsers. Names are
        /// keyed by login user name and by company id respectively.
        /// </summary>
        static SimpleCache<string, string> _userNameCache = new SimpleCache<string, string>(TimeSpan.FromMinutes(30), 100);
        static SimpleCache<string, string> _companyNameCache = new SimpleCache<string, string>(TimeSpan.FromMinutes(30), 100);


        /*
           key   -- "SOP_ORDER|22/07/11 16:22:33.455|DOMAIN_UserName"
           activity    -- "My_Activity"
           Company  --    -- "2D"
        */
        internal static void AddMonitorUsers(string sid, string key, string activity, string companyId)
        {
            // companyId must have at least four characters. Characters 1 and 2 form the system id,
            // with a '0' at index 1 turned into a space, and character 3 is the company code. For
            // example, "X02B" gives system id " 2" and company code "B".
            UserSession userSession = GetUserSession(sid);

            string sysId = companyId.Substring(1, 1).Replace('0', ' ') + companyId.Substring(2, 1);
            string coCode = companyId.Substring(3, 1);

            string user = null;
            string company = null;

            if (!_userNameCache.TryGet(userSession.UserName, ref user))
            {
                // The looked-up name has trailing blanks trimmed before caching. Later calls for
                // the same user name within the cache lifetime skip the query.
                user = ConfigurationManager.Opera.SelectStringFromSystemDatabase($"select [username] from sequser where [user]={userSession.UserName.ToSQL()}" + $" and sysid={ sysId.ToSQL()}").TrimEnd();
                _userNameCache.Add(userSession.UserName, user);
            }

            if (!_companyNameCache.TryGet(companyId, ref company))
            {
                company = ConfigurationManager.Opera.SelectStringFromSystemDatabase($"select [co_name] from seqco where [co_code]={coCode.ToSQL()}" + $" and sysid={ sysId.ToSQL()}").TrimEnd();
                _companyNameCache.Add(companyId, company);
            }

            // The monitor entry stores the session together with the resolved user and company
            // names, the activity key and the raw company id.
            _monitorUsers.Add(userSession, user, key, activity, companyId, company);
        }


        /// <summary>
        /// The update and remove calls key entries by session id and activity key. DropSession
        /// removes all of a session's entries by passing a null key.
        /// </summary>
        internal static void UpdateMonitorUsers(string sid, string key, string activity)
        {
            _monitorUsers.Update(sid, key, activity);
        }


        internal static void RemoveMonitorUsers(string sid, string key)
        {
            _monitorUsers.Remove(sid, key);
        }

        internal static string GetMonitorsAsText(string companyIdPrefix = null)
        {
            return _monitorUsers.GetMonitorsAsText(companyIdPrefix);
        }


    }


    /// <summary> A file in the client that is being written by split file message parts </summary>
    internal class SplitFileSavingFile
    {
        /// <summary>
        /// The path exactly as produced by SplitFileSavingGroup. The group looks files up by it, so
        /// one writer exists per target path.
        /// </summary>
        internal string FileName { get; private set; }

        FileStream _stream;

        /// <summary>
        /// The index of the last part written. It starts at -1, so the first expected part is 0.
        /// </summary>
        int _partNumber;
        /// <summary>
        /// The total part count, taken from the most recent part.
        /// </summary>
        int _partsCount;

        internal SplitFileSavingFile(string fileName)
        {
            FileName = fileName;
            // The target folder is created first, and FileMode.Create truncates any existing file,
            // so a transfer always starts from empty.
            Utils.SafeCreateDirectory(fileName, true);
            _stream = new FileStream(fileName, FileMode.Create);
            _partNumber = -1;
        }


        /// <summary>
        /// Parts must arrive as 0, 1, 2 and so on, and anything else throws. A null data array
        /// still advances the count. When the final part arrives, the stream is flushed and
        /// disposed; for example, with partsCount 3 that happens after part 2.
        /// </summary>
        internal bool WriteData(byte[] data, int partNumber, int partsCount)
        {
            _partNumber++;
            if (_partNumber != partNumber)
            {
                throw new Exception("Parts have been received out of order.");
            }

            if (data != null)
            {
                _stream.Write(data, 0, data.Length);
            }

            _partsCount = partsCount;

            if (_partNumber == _partsCount - 1)
            {
                _stream.Flush();
                _stream.Dispose();
            }

            return true;
        }

        /// <summary>
        /// A file that has not received its final part is treated as abandoned. Its stream is
        /// closed and the partial file is deleted, while completed files are kept.
        /// </summary>
        internal void Close()
        {
            if (_partNumber != _partsCount - 1)
            {
                _stream.Dispose();
                File.Delete(FileName);
            }
        }
    }

    /// <summary> A set of client files that are being written as split files made up of related messages </summary>
    internal class SplitFileSavingGroup
    {
        internal string GroupId { get; private set; }


        List<SplitFileSavingFile> _files;
        string _basePath;
        string _fallbackPath;
        string _options;

        /// <summary>
        /// basePaths[0] is the primary folder. A fallback folder is used only when exactly three
        /// paths are given, in which case it is basePaths[1].
        /// </summary>
        internal SplitFileSavingGroup(string groupId, string[] basePaths, string options)
        {
            GroupId = groupId;
            _files = new List<SplitFileSavingFile>();
            _basePath = basePaths[0];
            _fallbackPath = basePaths.Length == 3 ? basePaths[1] : null;
            _options = options;
        }


        /// <summary>
        /// Resolves the target under the primary folder, switching to the fallback when the file
        /// does not already exist there. It returns false if either path would escape its base. A
        /// writer is created the first time a name is seen, and later parts go to that same writer.
        /// </summary>
        internal bool WriteData(string fileName, byte[] data, int partNumber, int partsCount)
        {
            string fullFileName = CombineWithinBase(_basePath, fileName);
            if (fullFileName == null)
            {
                return false;
            }
            if (_fallbackPath != null)
            {
                if (!File.Exists(fullFileName))
                {
                    fullFileName = CombineWithinBase(_fallbackPath, fileName);
                    if (fullFileName == null)
                    {
                        return false;
                    }
                }
            }

            if (!_files.Exists(fi => fi.FileName == fullFileName))
            {
                AddFile(fullFileName);
            }

            return _files.FirstOrDefault(fi => fi.FileName == fullFileName)?.WriteData(data, partNumber, partsCount) ?? false;
        }


        /// <summary>
        /// Closing sets the file list to null, so the group cannot take more parts afterwards.
        /// </summary>
        internal void CloseFiles()
        {
            foreach (var file in _files)
            {
                file.Close();
            }
            _files = null;
        }

        bool AddFile(string fileName)
        {
            _files.Add(new SplitFileSavingFile(fileName));
            return true;
        }

        /// <summary>
        /// Returns the combined path only if its full form lies inside the base folder, compared
        /// without regard to case. For example, base "C:\Data" with "sub\a.txt" is accepted, but
        /// "..\a.txt" resolves to "C:\a.txt" and an absolute "D:\a.txt" replaces the base, so both
        /// give null. An empty base is treated as the current directory.
        /// </summary>
        private static string CombineWithinBase(string basePath, string fileName)
        {
            string combined = Path.Combine(basePath, fileName);
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
            // The trailing separator stops a sibling such as "C:\DataOld" from matching the base
            // "C:\Data".
            string prefix = baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()) ? baseFull : baseFull + Path.DirectorySeparatorChar;
            string combinedFull = Path.GetFullPath(combined);
            return combinedFull.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) ? combined : null;
        }
    }


    /// <summary> Holds the details for a single user session (connected client) </summary>
    internal class UserSession
    {
        internal string UserType { get; private set; }
        internal string UserName { get; private set; }
        internal string SessionId { get; private set; }
        internal string Address { get; private set; }

        internal TxQueue Queue { get; private set; }     // Message queue and transmission thread

        internal SQLPassThrough SqlPassThrough { get; private set; }     // SQL PassThrough data spooling between Operadbc and the client

        /// <summary>
        /// CurrentLoginAt is the construction time, and PreviousLoginAt is whatever configuration
        /// held before this login. DropSession writes CurrentLoginAt back as the new last login.
        /// </summary>
        internal DateTime? CurrentLoginAt { get; private set; }
        internal DateTime? PreviousLoginAt { get; private set; }

        internal List<string> OutgoingSplitFileGroups { get; private set; }   // Groups of sending split file chunks held as group guids

        internal List<SplitFileSavingGroup> IncomingSplitFileGroups { get; private set; }   // Groups of split file chunks being written to client file shares

        /// <summary>
        /// The token the connection presented. A value starting with "sst:" marks a claimed
        /// secondary session, and any non-empty value keeps the session out of the Opera licence
        /// count.
        /// </summary>
        internal string OriginalToken { get; private set; }
        internal bool IsConcurrent { get; private set; }


        public UserSession(string userType, string userName, IToClientCall callback, string sessionId, string address, string originalToken, bool isConcurrent)
        {
            UserType = userType;
            UserName = userName;
            SessionId = sessionId;
            Address = address;
            OriginalToken = originalToken;
            IsConcurrent = isConcurrent;
            CurrentLoginAt = DateTime.Now;
            PreviousLoginAt = ConfigurationManager.GetLastLogin(UserType, UserName);

            // Without a callback there is no queue, and later uses of Queue must allow for null.
            // CreateUserSession rejects a null callback, so sessions created there always get one.
            if (callback != null)
            {
                Queue = new TxQueue(callback);

                // If already configured ..you could load stored from the database a this stage (won't have the client callback set yet though)
                // If configuration occurs while user is connected then ..you'll do this when the callback is setup up later
                if (ConfigurationManager.IsConfigured)
                {
                    // Guaranteed messages saved earlier are reloaded into this session only when
                    // configuration is already complete.
                    InternalMessagingManager.RestoreGuaranteedMessages(this);
                }
            }
            SqlPassThrough = new SQLPassThrough();

            OutgoingSplitFileGroups = new List<string>();
            IncomingSplitFileGroups = new List<SplitFileSavingGroup>();
        }

        /// <summary>
        /// Releases everything the session holds: the transmit queue, SQL pass-through connections,
        /// incoming split files (unfinished ones are deleted), and the process and system locks
        /// owned by "UserType|UserName".
        /// </summary>
        internal void CloseUserSession()
        {
            if (Queue != null)
            {
                Queue.Cancel();
            }

            SqlPassThrough.SQLDisconnect(0);
            foreach (var group in IncomingSplitFileGroups)
            {
                group.CloseFiles();
            }
            ProcessLocks.UnlockProcess(null, UserType + "|" + UserName);
            DatabaseLocks.UnlockSystem(null, UserType + "|" + UserName);
        }


        internal bool AddGroup(string groupId, string[] basePaths, string options)
        {
            IncomingSplitFileGroups.Add(new SplitFileSavingGroup(groupId, basePaths, options));
            return true;
        }

        /// <summary>
        /// The message's group id must match an added group, or the null result throws.
        /// </summary>
        internal bool ProcessPart(SplitFileMessage message)
        {
            return IncomingSplitFileGroups.FirstOrDefault(gr => gr.GroupId == message.GroupId).WriteData(message.TargetFileName, message.PartContent, message.PartNumber, message.PartsCount);
        }

        /// <summary>
        /// Succeeds even for an unknown group id. Closing deletes any files in the group that did
        /// not receive their final part.
        /// </summary>
        internal bool CloseGroup(string groupId)
        {
            var group = IncomingSplitFileGroups.FirstOrDefault(gr => gr.GroupId == groupId);
            if (group != null)
            {
                group.CloseFiles();
                IncomingSplitFileGroups.Remove(group);
            }

            return true;
        }
    }
}
