using System.Data;
using System.Runtime.CompilerServices;

namespace Pegasus.Opera3SE.Commands
{
    /// <summary>
    /// Provide from Core to Commands access to the Core's server logging system
    /// </summary>
    public interface ICoreLogging
    {
        /// <summary>
        /// Log a message tagged with Trace
        /// </summary>
        /// <param name="message"></param>
        void WriteTrace(string message);

        /// <summary>
        /// Log database type and command text into log tagged with Trace
        /// </summary>
        /// <param name="databaseCommand"></param>
        void WriteTrace(IDbCommand databaseCommand);

        /// <summary>
        /// Log a message tagged with Debug
        /// </summary>
        /// <param name="message"></param>
        void WriteDebug(string message);

        /// <summary>
        /// Serialise the specified object as JSON and store it tagged with Debug
        /// </summary>
        /// <param name="objectToDump"></param>
        void WriteDebug(object objectToDump);

        /// <summary>
        /// Log a message tagged with Info
        /// </summary>
        /// <param name="message"></param>
        void WriteInfo(string message);

        /// <summary>
        /// Log a message tagged with Warn
        /// </summary>
        /// <param name="message"></param>
        void WriteWarn(string message);

        /// <summary>
        /// Log a message tagged with Error
        /// </summary>
        /// <param name="message"></param>
        void WriteError(string message);

        /// <summary>
        /// Log an error message tagged with Error, and with source code member and line numbers
        /// </summary>
        /// <param name="message"></param>
        /// <param name="exception"></param>
        /// <param name="memberName"></param>
        /// <param name="sourceFilePath"></param>
        /// <param name="sourceLineNumber"></param>
        void WriteError(string message, System.Exception exception, [CallerMemberName] string memberName = "", [CallerFilePath] string sourceFilePath = "", [CallerLineNumber] int sourceLineNumber = 0);

        /// <summary>
        /// Log a message tagged with Fatal
        /// </summary>
        /// <param name="message"></param>
        void WriteFatal(string message);

        /// <summary>
        /// Log an error message tagged with Error, and with source code member and line numbers
        /// </summary>
        /// <param name="message"></param>
        /// <param name="exception"></param>
        /// <param name="memberName"></param>
        /// <param name="sourceFilePath"></param>
        /// <param name="sourceLineNumber"></param>
        void WriteFatal(string message, System.Exception exception, [CallerMemberName] string memberName = "", [CallerFilePath] string sourceFilePath = "", [CallerLineNumber] int sourceLineNumber = 0);

        /// <summary>
        /// Log a message tagged with Audit
        /// </summary>
        /// <param name="message"></param>
        void WriteAudit(string message);

        /// <summary>
        /// Ensure or guarantee that discard of this log segment by the auto-discard system
        /// does not occur. The log segment's discard status will be managed by the server application.
        /// </summary>
        void PreventLogAutoDiscard();
    }
}
