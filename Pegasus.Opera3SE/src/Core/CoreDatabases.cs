/*
 * Gives command code, one instance per borrowed bundle, access to connection strings, file paths,
 * settings, and company, process and system locks. Every lock call and every tracked connection is
 * stamped with the caller's identity, built as user type and user name joined by "|". The identity
 * comes from values fixed at construction, along with the session and correlation ids. A
 * connection-string request also registers the connection with SessionManager whenever a string is
 * returned. Members are explicit interface implementations, reachable only through ICoreDatabases,
 * and as a MarshalByRefObject the instance can be used across application domains.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Sessions;
using System;
using System.IO;

namespace Pegasus.Opera3SE.Core
{
    // //NOTE There should be NO public functions here as none of those ever go out to the client - only INTERFACE functions are provided out to client
    internal class CoreDatabases : MarshalByRefObject, ICoreDatabases
    {
        /// <summary>
        /// Builds the owner key passed to every lock and tracking call, e.g. type "U" and name
        /// "admin" give "U|admin".
        /// </summary>
        private const string USER_TYPE_NAME_SEPARATOR = "|";

        private string _userName;
        private string _userType;
        /// <summary>
        /// Session and correlation ids recorded with the connections that the two connection-string
        /// getters track.
        /// </summary>
        private string _sid;
        private string _cid;

        string ICoreDatabases.GetOperaCompanyConnectionString(string companyIdentifier)
        {
            var connectionString = ConfigurationManager.GetConnectionString("OperaCompany", companyIdentifier, _userType + USER_TYPE_NAME_SEPARATOR + _userName, true, out _);

            // Only a non-null result is tracked against the session.
            if (connectionString != null)
            {
                // The identifier is tracked as the key, with no description and no extra keys.
                SessionManager.TrackCommandDataConnection(companyIdentifier, _userType + USER_TYPE_NAME_SEPARATOR + _userName, _sid, _cid, null, null);
            }

            return connectionString;
        }

        string ICoreDatabases.GetOperaSystemConnectionString(string systemIdentifier)
        {
            var connectionString = ConfigurationManager.GetConnectionString("OperaSystem", systemIdentifier, _userType + USER_TYPE_NAME_SEPARATOR + _userName, true, out _);

            if (connectionString != null)
            {
                SessionManager.TrackCommandDataConnection(systemIdentifier, _userType + USER_TYPE_NAME_SEPARATOR + _userName, _sid, _cid, null, null);
            }

            return connectionString;
        }

        string ICoreDatabases.GetOperaCompanyPath(string companyIdentifier)
        {
            return ConfigurationManager.GetPath("OperaCompany", companyIdentifier);
        }

        string ICoreDatabases.GetOperaCommmonPath(string companyIdentifier)
        {
            return ConfigurationManager.GetCommon("OperaCompany", companyIdentifier);
        }

        string ICoreDatabases.GetOperaTempPath()
        {

            // The temp folder is the fixed data path plus "Temp"; it is not created here.
            return Path.Combine(ConfigurationManager.Opera.GetFixedDataPath(), "Temp");
        }

        SimpleMessage ICoreDatabases.LockCompany(string companyIdentifier, int waitMs, string state)
        {
            return DatabaseLocks.LockCompany(companyIdentifier, _userType + USER_TYPE_NAME_SEPARATOR + _userName, waitMs, state);
        }

        SimpleMessage ICoreDatabases.UnlockCompany(string companyIdentifier)
        {
            return DatabaseLocks.UnlockCompany(companyIdentifier, _userType + USER_TYPE_NAME_SEPARATOR + _userName);
        }

        SimpleMessage ICoreDatabases.QueryCompanyLock(string companyIdentifier)
        {
            return DatabaseLocks.QueryCompanyLock(companyIdentifier, _userType + USER_TYPE_NAME_SEPARATOR + _userName);
        }

        /// <summary>
        /// Unlike the connection-string getters, this uses the session and correlation ids passed
        /// in rather than the stored ones, and it forwards the description and extra keys.
        /// </summary>
        void ICoreDatabases.TrackCommandDataConnection(string keys, string sessionId, string correlationId, string extraKeys, string description)
        {
            SessionManager.TrackCommandDataConnection(keys, _userType + USER_TYPE_NAME_SEPARATOR + _userName, sessionId, correlationId, description, extraKeys);
        }

        /// <summary>
        /// A null lease gives the remote object an unlimited lifetime, so it is not collected while
        /// clients still hold proxies.
        /// </summary>
        public override object InitializeLifetimeService()
        {

            return null;
        }

        SimpleMessage ICoreDatabases.LockProcess(string companyIdentifier, string process, int waitMs)
        {
            // Process locks are keyed by company and process joined with "|", e.g. company "C1"
            // and process "Posting" give "C1|Posting".
            return ProcessLocks.LockProcess($"{companyIdentifier}|{process}", _userType + USER_TYPE_NAME_SEPARATOR + _userName, waitMs);
        }

        SimpleMessage ICoreDatabases.UnlockProcess(string companyIdentifier, string process)
        {
            return ProcessLocks.UnlockProcess($"{companyIdentifier}|{process}", _userType + USER_TYPE_NAME_SEPARATOR + _userName);
        }

        SimpleMessage ICoreDatabases.QueryProcessLock(string companyIdentifier, string process)
        {
            return ProcessLocks.QueryProcessLock($"{companyIdentifier}|{process}", _userType + USER_TYPE_NAME_SEPARATOR + _userName);
        }

        SimpleMessage ICoreDatabases.LockSystem(string systemIdentifier, int waitMs)
        {
            return DatabaseLocks.LockSystem(systemIdentifier, _userType + USER_TYPE_NAME_SEPARATOR + _userName, waitMs);
        }

        SimpleMessage ICoreDatabases.UnlockSystem(string systemIdentifier)
        {
            return DatabaseLocks.UnlockSystem(systemIdentifier, _userType + USER_TYPE_NAME_SEPARATOR + _userName);
        }

        SimpleMessage ICoreDatabases.QuerySystemLock(string systemIdentifier)
        {
            return DatabaseLocks.QuerySystemLock(systemIdentifier, _userType + USER_TYPE_NAME_SEPARATOR + _userName);
        }

        /// <summary>
        /// The caller supplies the identity to leave out, so this method does not use the stored
        /// user.
        /// </summary>
        string ICoreDatabases.GetUsersOfKeyUsedByOtherSessions(string ignoreUserTypeAndName, string keyStart)
        {
            return SessionManager.GetUsersOfKeyUsedByOtherSessions(ignoreUserTypeAndName, keyStart);
        }

        string ICoreDatabases.GetSetting(string group, string item)
        {
            return ConfigurationManager.GetSetting(group, item);
        }

        public CoreDatabases(string sid, string cid, string userType, string userName)
        {
            _sid = sid;
            _cid = cid;
            _userType = userType;
            _userName = userName;
        }
    }
}
