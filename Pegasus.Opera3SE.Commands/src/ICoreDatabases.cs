using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.Commands
{
    /// <summary>
    /// Provide from Core to Commands access to the Core's server instance
    /// </summary>
    public interface ICoreDatabases
    {
        /// <summary>
        /// Returns the database connection Url of the specified Opera company
        /// </summary>
        /// <param name="companyIdentifier"></param>
        /// <returns></returns>
        string GetOperaCompanyConnectionString(string companyIdentifier);

        /// <summary>
        /// Returns the database connection Url of the specified Opera system
        /// </summary>
        /// <param name="systemIdentifier"></param>
        /// <returns></returns>
        string GetOperaSystemConnectionString(string systemIdentifier);

        /// <summary>
        /// Returns the filing system path of the specified Opera company database
        /// </summary>
        /// <param name="companyIdentifier"></param>
        /// <returns></returns>
        string GetOperaCompanyPath(string companyIdentifier);

        /// <summary>
        /// Returns the filing system path of the Common folder of the specified Opera company
        /// </summary>
        /// <param name="companyIdentifier"></param>
        /// <returns></returns>
        string GetOperaCommmonPath(string companyIdentifier);

        /// <summary>
        /// Returns the filing system path of the current Opera temp database path
        /// </summary>
        /// <returns></returns>
        string GetOperaTempPath();

        /// <summary>
        /// Lock the specified company, optionally with a maximum time to wait to acquire the lock, and optionally amend the lock state immediately
        /// </summary>
        /// <param name="companyIdentifier"></param>
        /// <param name="waitMs"></param>
        /// <returns></returns>
        SimpleMessage LockCompany(string companyIdentifier, int waitMs, string state = null);

        /// <summary>
        /// Unlock the specified company
        /// </summary>
        /// <param name="companyIdentifier"></param>
        /// <returns></returns>
        SimpleMessage UnlockCompany(string companyIdentifier);

        /// <summary>
        /// Return the current state of lock of the specified company, as an info message - but does not return the actual lock - only its state
        /// </summary>
        /// <param name="companyIdentifier"></param>
        /// <returns></returns>
        SimpleMessage QueryCompanyLock(string companyIdentifier);

        /// <summary>
        /// Record the keys in active use by this user session (or less just generally - fieldname of key, value of key)
        /// </summary>
        /// <param name="keys"></param>
        /// <param name="sessionId"></param>
        /// <param name="correlationId"></param>
        /// <param name="extraKeys"></param>
        /// <param name="description"></param>
        void TrackCommandDataConnection(string keys, string sessionId, string correlationId, string extraKeys = null, string description = null);

        /// <summary>
        ///  Lock Opera 3 Process.
        /// </summary>
        /// <param name="companyIdentifier"></param>
        /// <param name="process"></param>
        /// <param name="waitMs"></param>
        /// <returns></returns>
        SimpleMessage LockProcess(string companyIdentifier, string process, int waitMs);

        /// <summary>
        /// Unlock Opera 3 Process.
        /// </summary>
        /// <param name="companyIdentifier"></param>
        /// <param name="process"></param>
        /// <returns></returns>
        SimpleMessage UnlockProcess(string companyIdentifier, string process);

        /// <summary>
        /// Return the current state of lock of the specified company, as an info message - but does not return the actual lock - only its state
        /// </summary>
        /// <param name="companyIdentifier"></param>
        /// <param name="process"></param>
        /// <returns></returns>
        SimpleMessage QueryProcessLock(string companyIdentifier, string process);

        /// <summary>
        /// Lock the specifed system, optionally with a maximum time to wait to acquire the lock
        /// </summary>
        /// <param name="systemIdentifier"></param>
        /// <param name="waitMs"></param>
        /// <returns></returns>
        SimpleMessage LockSystem(string systemIdentifier, int waitMs);

        /// <summary>
        /// Unlock the specified system
        /// </summary>
        /// <param name="systemIdentifier"></param>
        /// <returns></returns>
        SimpleMessage UnlockSystem(string systemIdentifier);

        /// <summary>
        /// Return the current state of lock of the specified system, as an info message - but does not return the actual lock - only its state
        /// </summary>
        /// <param name="systemIdentifier"></param>
        /// <returns></returns>
        SimpleMessage QuerySystemLock(string systemIdentifier);

        /// <summary>
        /// Gets a sessionid and username combined list of sessions that are in use which are not this one.
        /// </summary>
        /// <param name="ignoreSid"></param>
        /// <param name="key"></param>
        string GetUsersOfKeyUsedByOtherSessions(string ignoreSid, string key);

        /// <summary>
        /// Return a configuration setting from config
        /// </summary>
        string GetSetting(string group, string item);
    }
}
