/*
 * Four server commands are exported through MEF as IServerCommand, and each answers a request by
 * returning a SimpleMessage whose Success flag and MessageText carry the outcome. One resolves a
 * system code to a name stored in the "Opera.System" settings group, and another lists
 * OperaCompany data repositories as pipe-separated lines; both read through a ServiceCoreContext
 * that is disposed when the command finishes. The other two return text built from SessionManager,
 * DatabaseLocks and ProcessLocks. The three listing commands also send the same text as a progress
 * message when the header's RunMode is "Async", and then return it normally.
 */
using System ;
using System.Text ;
using System.Linq ;
using System.IO ;
using System.Text.RegularExpressions ;
using System.ComponentModel.Composition ;
using System.Collections.Concurrent ;
using Pegasus.Opera3SE.Commands ;
using Pegasus.Opera3SE.IMS.Messages ;
using Pegasus.Opera3SE.Configuration ;
using Pegasus.Opera3SE.EF ;
using Pegasus.Opera3SE.Sessions ;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// Resolves a system code to its configured name, and MessageText holds either that name or an
    /// error text depending on Success.
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand ( Name="Opera.GetSystem",
                     Description="Get an Opera System name",
                     Author="Pegasus",
                     AllowCallerRoles="ClientDLL",
                     AllowUserTypes="*",
                     AllowRunModes="Sync,Async",
                     AllowDetailTypes="NamedStringsMessage",
                     AllowOverride=false,
                     AllowWhenNotActivated=false)]
    internal sealed class Cmd_Opera_GetSystem : IServerCommand
    {
        /// <summary>
        /// A SystemCode such as "05" also matches the setting item "5". If no setting matches,
        /// or more than one matches, a failure message is returned.
        /// </summary>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // The reply starts empty; both the failure path and the success path set Success and
            // MessageText before returning it.
            SimpleMessage results = new SimpleMessage();

            NamedStringsMessage request = details as NamedStringsMessage;
            string systemCode = request.GetItem("SystemCode");
            string systemName = string.Empty;

            string compCodeExtra = string.Empty;
            // Only a two-character code with a leading zero gets an alternate form: "05" yields
            // "5", so either spelling of the item can match; "15" or "5" leave compCodeExtra empty
            // and only the exact code is compared.
            if (systemCode.Length == 2 && systemCode[0] == '0')
                compCodeExtra = systemCode.Substring(1, 1);

            // The using block disposes the context on every exit, including the early return when
            // the lookup fails.
            using (ServiceCoreContext context = EFManager.GetServiceCoreContext())
            {
                // ToList runs the query once so its rows can be counted; for input "05" with
                // settings "05" and "5" both present, two rows match and the command fails rather
                // than picking one.
                var matches = context.Settings.Where(x => x.Group == "Opera.System" && (x.Item == systemCode || x.Item == compCodeExtra)).ToList();
                if (matches.Count != 1)
                {
                    results.Success = false;
                    results.MessageText = "System " + systemCode + " not found or not unique";
                    return results;
                }
                // This is reached only with exactly one match, so index 0 is that setting and its
                // Value becomes the reply text.
                systemName = matches[0].Value;
            }
            results.MessageText = systemName;
            results.Success = true;

            return results;
        }
        bool IServerCommand.IsAvailable()
        {
            return true;
        }
    }

    [Export(typeof(IServerCommand))]
    [ServerCommand ( Name="Opera.GetMyCompanies",
                     Description="Get list of companies availble to the signed-in Opera user",
                     Author="Pegasus",
                     AllowCallerRoles="ClientDLL",
                     AllowUserTypes="*",
                     AllowRunModes="Sync,Async",
                     AllowDetailTypes="NamedStringsMessage",
                     AllowOverride=false,
                     AllowWhenNotActivated=false)]
    internal sealed class Cmd_Opera_GetMyCompanies : IServerCommand
    {
        /// <summary>
        /// Lists every OperaCompany repository for all callers. There is no filtering by user.
        /// </summary>
        MessageBase IServerCommand.Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // Each repository adds one line that AppendLine ends with a line break, so a non-empty
            // response ends with a newline; with no OperaCompany repositories the response is
            // empty and is still reported as a success.
            StringBuilder results = new StringBuilder();
            using (ServiceCoreContext context = EFManager.GetServiceCoreContext())
            {
                // Iterate through loaded repositories for Opera companies
                foreach (DataRepository dr in context.DataRepositories.Where(dr => dr.Purpose == "OperaCompany"))
                {
                    // Each line holds six pipe-separated fields in a fixed order: Keys, State,
                    // SqlServerName, StateDescription, Path, SqlDatabaseName. Callers split lines
                    // by position.
                    results.AppendLine(dr.Keys + "|" + dr.State + "|" + dr.SqlServerName + "|" + dr.StateDescription + "|" + dr.Path + "|" + dr.SqlDatabaseName);
                }

                // Send back response
                string response = results.ToString();

                // In Async mode, also send progress message
                if (header.RunMode == "Async")
                {
                    // An Async caller receives the listing twice: first as this progress message's
                    // MessageText1, then again in the returned reply.
                    coreObjects.InternalMessaging.SendProgress(header,
                                                               new ProgressMessage
                                                               {
                                                                   Success = true,
                                                                   MessageText1 = response
                                                               },
                                                               false);
                }
                // The reply is built inside the context scope, and the context is disposed on
                // return.
                return new SimpleMessage { Success = true, MessageText = response };
                    
            }
        }
        /// <summary>
        /// The command reports itself available without checking any condition.
        /// </summary>
        bool IServerCommand.IsAvailable()
        {
            return true;
        }
    }

    [Export(typeof(IServerCommand))]
    [ServerCommand ( Name="Opera.ListAllDataConnections",
                     Description="Get all data connections",
                     Author="Pegasus",
                     AllowCallerRoles="ClientDLL",
                     AllowUserTypes="Opera,Core",
                     AllowRunModes="Sync,Async",
                     AllowDetailTypes="NamedStringsMessage",
                     AllowOverride=false,
                     AllowWhenNotActivated=false)]
    internal sealed class Cmd_Opera_ListAllDataConnections : IServerCommand
    {
        /// <summary>
        /// Returns the session manager's list of data connections unchanged. It always reports
        /// success.
        /// </summary>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // Success is fixed at construction and nothing later in Execute changes it.
            SimpleMessage results = new SimpleMessage { Success = true };
            // The reply text is whatever ListDataConnections returns; no parsing or formatting is
            // applied here.
            results.MessageText = SessionManager.ListDataConnections();

            // In Async mode, also send progress message
            if (header.RunMode == "Async")
            {
                // Because Success is always true in this method, Failed is always false in this
                // progress message.
                coreObjects.InternalMessaging.SendProgress(header,
                                                           new ProgressMessage
                                                           {
                                                               Success = results.Success,
                                                               Failed = !results.Success,
                                                               MessageText1 = results.MessageText
                                                           },
                                                           false);
            }
            return results;
        }

        /// <summary>
        /// The lock helpers below are private and are not called by Execute.
        /// </summary>
        private SimpleMessage DoLock(string keys, string userTypeAndName, int waitMs)
        {
            // This forwards to LockCompany with a null fourth argument and returns that call's
            // message as is.
            return DatabaseLocks.LockCompany(keys, userTypeAndName, waitMs, null);
        }

        private SimpleMessage DoUnlock(string keys, string userTypeAndName)
        {
            return DatabaseLocks.UnlockCompany(keys, userTypeAndName);
        }

        private SimpleMessage DoQuery(string keys, string userTypeAndName)
        {
            return DatabaseLocks.QueryCompanyLock(keys, userTypeAndName);
        }

        /// <summary>
        /// Builds a failure reply with Success set to false and the given text.
        /// </summary>
        private SimpleMessage FailResult(string text)
        {
            SimpleMessage results = new SimpleMessage();
            results.Success = false;
            results.MessageText = text;
            return results;
        }

        public bool IsAvailable()
        {
            return true;
        }
    }

    [Export(typeof(IServerCommand))]
    [ServerCommand ( Name="Opera.ListAllLocks",
                     Description="Get all system/company/process locks",
                     Author="Pegasus",
                     AllowCallerRoles="ClientDLL",
                     AllowUserTypes="Opera,Core",
                     AllowRunModes="Sync,Async",
                     AllowDetailTypes="NamedStringsMessage",
                     AllowOverride=false,
                     AllowWhenNotActivated=false)]
    internal sealed class Cmd_Opera_ListAllLocks : IServerCommand
    {
        /// <summary>
        /// System locks, then company locks, then process locks, one block each. Trim removes the
        /// trailing line break and any empty final block.
        /// </summary>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // As with the data connections command, the reply is always marked successful,
            // whatever the three listings contain.
            SimpleMessage results = new SimpleMessage { Success = true };
            // AppendLine puts a line break after each of the three blocks, so an empty listing
            // becomes a blank line in the built text.
            StringBuilder strB = new StringBuilder(string.Empty);
            strB.AppendLine(DatabaseLocks.ListSystemLocks());
            strB.AppendLine(DatabaseLocks.ListCompanyLocks());
            strB.AppendLine(ProcessLocks.ListProcessLocks());

            // Trim strips whitespace at both ends, so an empty system-lock block also disappears
            // from the start, but an empty company-lock block between two non-empty ones stays as
            // a blank line.
            results.MessageText = strB.ToString().Trim();

            // In Async mode, also send progress message
            if (header.RunMode == "Async")
            {
                // The progress message mirrors the trimmed text and the fixed success flags of the
                // reply.
                coreObjects.InternalMessaging.SendProgress(header,
                                                           new ProgressMessage
                                                           {
                                                               Success = results.Success,
                                                               Failed = !results.Success,
                                                               MessageText1 = results.MessageText
                                                           },
                                                           false);
            }
            return results;
        }

        /// <summary>
        /// These helpers forward to the same DatabaseLocks calls as the identical helpers in the
        /// data connections command.
        /// </summary>
        private SimpleMessage DoLock(string keys, string userTypeAndName, int waitMs)
        {
            return DatabaseLocks.LockCompany(keys, userTypeAndName, waitMs, null);
        }

        private SimpleMessage DoUnlock(string keys, string userTypeAndName)
        {
            return DatabaseLocks.UnlockCompany(keys, userTypeAndName);
        }

        private SimpleMessage DoQuery(string keys, string userTypeAndName)
        {
            return DatabaseLocks.QueryCompanyLock(keys, userTypeAndName);
        }

        private SimpleMessage FailResult(string text)
        {
            SimpleMessage results = new SimpleMessage();
            results.Success = false;
            results.MessageText = text;
            return results;
        }

        /// <summary>
        /// Like the other commands here, this one reports itself available unconditionally.
        /// </summary>
        public bool IsAvailable()
        {
            return true;
        }
    }
}
