// Test double (not the product's code): the core objects a server helper is handed, answering the
// Opera system and company connection strings for databases on the SQL Server stand-in, with no activation. It crosses into
// the server's plug-in domain by reference.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;

namespace ServerHelpers.Tests
{
    /// <summary>
    /// One instance stands behind every core interface, because each accessor property hands back
    /// this same object (ExternalMessaging excepted), so a test reads one Log and one Progress list
    /// after the helper returns, whichever route the helper took to log or report.
    /// </summary>
    public sealed class TestCoreObjects : MarshalByRefObject, ICoreObjects, ICoreDatabases, ICoreLogging, ICoreInternalMessaging, ICoreActivation, ICoreConfiguration, ICoreSessions
    {
        /// <summary>
        /// The server part of a connection string; both connection-string methods append a catalog
        /// name and MultipleActiveResultSets to it.
        /// </summary>
        private readonly string _server;
        /// <summary>
        /// Every logging method adds its text here in call order, whatever the level, with no level
        /// marker, so a test can only match on the text itself.
        /// </summary>
        public List<string> Log { get; } = new List<string>();
        /// <summary>
        /// Holds what MakeCopy returns for each progress message, not the object the helper passed
        /// in.
        /// </summary>
        public List<ProgressMessage> Progress { get; } = new List<ProgressMessage>();

        public TestCoreObjects(string serverConnectionString)
        {
            _server = serverConnectionString;
        }

        /// <summary>
        /// A null lease makes the remoting lifetime infinite, so the proxy held in the plug-in
        /// domain is not disconnected partway through a long test.
        /// </summary>
        public override object InitializeLifetimeService() => null;

        public ICoreSessions Sessions => this;
        public ICoreInternalMessaging InternalMessaging => this;
        /// <summary>
        /// Null, so a helper that uses external messaging fails with a NullReferenceException on
        /// first use.
        /// </summary>
        public ICoreExternalMessaging ExternalMessaging => null;
        public ICoreLogging Logging => this;
        public ICoreDatabases Databases => this;
        public ICoreActivation Activation => this;
        public ICoreConfiguration Configuration => this;

        // The requesting user's session is still there.
        public bool UserSessionExists(string userSessionId) => true;

        // Not activated: no modules, no counts.
        public Dictionary<string, bool> GetFlags() => new Dictionary<string, bool>();
        public Dictionary<string, int> GetCountables() => new Dictionary<string, int>();
        public Dictionary<string, string> GetDescriptives() => new Dictionary<string, string>();
        public Dictionary<string, DateTime> GetDates() => new Dictionary<string, DateTime>();
        /// <summary>
        /// Each lookup with a fallback returns that fallback, so helpers run on their defaults; the
        /// two-argument overload returns null instead.
        /// </summary>
        public string GetSetting(string group, string item, string valueIfMissing) => valueIfMissing;
        public string GetServiceVersion() => "0";

        /// <summary>
        /// The system identifier is ignored, so every system maps to the O3SYS catalog;
        /// MultipleActiveResultSets lets a helper keep more than one reader open on one connection.
        /// </summary>
        public string GetOperaSystemConnectionString(string systemIdentifier) => _server + ";Initial Catalog=O3SYS;MultipleActiveResultSets=True";
        /// <summary>
        /// The identifier is appended as it is, so company "Z" maps to catalog O3COMPZ, and a null
        /// identifier gives O3COMP.
        /// </summary>
        public string GetOperaCompanyConnectionString(string companyIdentifier) => _server + ";Initial Catalog=O3COMP" + companyIdentifier + ";MultipleActiveResultSets=True";
        // The company's data folder (its reports' spool), where the test gives one.
        public string CompanyPath { get; set; }
        /// <summary>
        /// Ignores the identifier and returns null until the test sets CompanyPath.
        /// </summary>
        public string GetOperaCompanyPath(string companyIdentifier) => CompanyPath;
        /// <summary>
        /// Common paths and all locks throw NotSupportedException, so a helper that needs them
        /// fails the test at once.
        /// </summary>
        public string GetOperaCommmonPath(string companyIdentifier) => throw new NotSupportedException();
        public string GetOperaTempPath() => Path.GetTempPath();
        public SimpleMessage LockCompany(string companyIdentifier, int waitMs, string state = null) => throw new NotSupportedException();
        public SimpleMessage UnlockCompany(string companyIdentifier) => throw new NotSupportedException();
        public SimpleMessage QueryCompanyLock(string companyIdentifier) => throw new NotSupportedException();
        /// <summary>
        /// Connection tracking records nothing.
        /// </summary>
        public void TrackCommandDataConnection(string keys, string sessionId, string correlationId, string extraKeys = null, string description = null) { }
        public SimpleMessage LockProcess(string companyIdentifier, string process, int waitMs) => throw new NotSupportedException();
        public SimpleMessage UnlockProcess(string companyIdentifier, string process) => throw new NotSupportedException();
        public SimpleMessage QueryProcessLock(string companyIdentifier, string process) => throw new NotSupportedException();
        public SimpleMessage LockSystem(string systemIdentifier, int waitMs) => throw new NotSupportedException();
        public SimpleMessage UnlockSystem(string systemIdentifier) => throw new NotSupportedException();
        public SimpleMessage QuerySystemLock(string systemIdentifier) => throw new NotSupportedException();
        /// <summary>
        /// An empty string means no other session uses the key.
        /// </summary>
        public string GetUsersOfKeyUsedByOtherSessions(string ignoreSid, string key) => string.Empty;
        public string GetSetting(string group, string item) => null;

        public void WriteTrace(string message) => Log.Add(message);
        /// <summary>
        /// Only the command text is logged, not its parameters.
        /// </summary>
        public void WriteTrace(IDbCommand databaseCommand) => Log.Add(databaseCommand.CommandText);
        public void WriteDebug(string message) => Log.Add(message);
        /// <summary>
        /// Convert.ToString turns a null object into an empty string.
        /// </summary>
        public void WriteDebug(object objectToDump) => Log.Add(Convert.ToString(objectToDump));
        public void WriteInfo(string message) => Log.Add(message);
        public void WriteWarn(string message) => Log.Add(message);
        public void WriteError(string message) => Log.Add(message);
        /// <summary>
        /// Caller details are accepted but not logged; the exception is appended through its
        /// ToString, so the entry carries its type, message and stack trace.
        /// </summary>
        public void WriteError(string message, Exception exception, [CallerMemberName] string memberName = "", [CallerFilePath] string sourceFilePath = "", [CallerLineNumber] int sourceLineNumber = 0) => Log.Add(message + " " + exception);
        public void WriteFatal(string message) => Log.Add(message);
        public void WriteFatal(string message, Exception exception, [CallerMemberName] string memberName = "", [CallerFilePath] string sourceFilePath = "", [CallerLineNumber] int sourceLineNumber = 0) => Log.Add(message + " " + exception);
        public void WriteAudit(string message) => Log.Add(message);
        public void PreventLogAutoDiscard() { }

        /// <summary>
        /// Reports success but, unlike SendProgress, keeps nothing, so a test cannot check messages
        /// sent here.
        /// </summary>
        public bool SendMessage(CommonRequestHeader header, MessageBase details, bool guaranteed) => true;
        /// <summary>
        /// The cast to MessageBase reaches MakeCopy; casting the result back throws
        /// InvalidCastException if the copy is not a ProgressMessage.
        /// </summary>
        public bool SendProgress(CommonRequestHeader originalHeader, ProgressMessage details, bool guaranteed) { Progress.Add((ProgressMessage)((MessageBase)details).MakeCopy()); return true; }
        /// <summary>
        /// Split-group file transfers all throw NotSupportedException.
        /// </summary>
        public string BeginSplitGroup(CommonRequestHeader header) => throw new NotSupportedException();
        public void WaitUntilSplitGroupSaved(CommonRequestHeader header, string groupId) => throw new NotSupportedException();
        public void EndSplitGroup(CommonRequestHeader header, string groupId) => throw new NotSupportedException();
        public bool SplitAndSend(CommonRequestHeader header, string groupId, string sourceFileName, string targetFileName) => throw new NotSupportedException();
        public bool SplitAndSend(CommonRequestHeader header, string groupId, byte[] sourceData, string targetFileName) => throw new NotSupportedException();
        public bool SplitAndSend(CommonRequestHeader header, string groupId, Stream sourceStream, string targetFileName, long? knownLength = null) => throw new NotSupportedException();
    }
}
