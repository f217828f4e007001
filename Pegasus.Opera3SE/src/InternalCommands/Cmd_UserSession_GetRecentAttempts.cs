/*
 * Lists recent join attempts by scanning log entries whose keys start with sid: and whose message
 * starts with the join prefix plus an optional user filter. A regular expression splits each
 * matching message into a user, an address and a Windows user. Duplicate triples are dropped, and
 * up to maxResults lines are returned newest first, joined by newlines.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text.RegularExpressions;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand( Name              = "UserSession.GetRecentAttempts",
                    Description       = "Get list of recent JoinServer attempts",
                    Author            = "Pegasus",
                    AllowCallerRoles  = "ClientDLL",
                    AllowUserTypes    = "*",
                    AllowRunModes     = "Sync,Async",
                    AllowDetailTypes  = "NamedStringsMessage",
                    AllowOverride     = false,
                    AllowWhenNotActivated = false
                    )]
    class Cmd_UserSession_GetRecentAttempts : IServerCommand
    {
        #region IServerCommand Members

        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage result = new SimpleMessage() { Success = true };

            var msg = details as NamedStringsMessage;
            string filterUser       = msg.GetItem("FilterUser");
            int.TryParse(msg.GetItem("MaxResults"), out int maxResults);
            // A missing or unparsable MaxResults parses to 0 and becomes 10; any other value is
            // passed through Clamp(1, 100).
            maxResults              = maxResults == 0 ? 10 : maxResults.Clamp(1, 100);

            // A null or empty FilterUser leaves only the bare prefix, which matches every join
            // message.
            string messagePrefix    = "Client joining as " + filterUser;
            // Group 1 captures one or two whitespace-separated words after the prefix, group 2 the
            // text from N: up to the /number, and group 3 the backslash-separated value inside the
            // parentheses.
            Regex regexRecentLogos  = new Regex(@"^Client joining as (\S*\s*\S*) from (N:\S*)/\d+ \((\S*\\\S*)\).");
            var userAtDateTimeAddrWuid     = new System.Collections.Generic.List<string>();

            try
            {
                using (var ctx = EF.EFManager.GetServiceCoreContext())
                {
                    // Ten times maxResults rows are read, highest id first, because messages that
                    // fail the pattern and duplicates are discarded afterwards; for maxResults 10,
                    // up to 100 rows are scanned.
                    foreach (var rec in ctx.LogEntries.Where(e => e.Keys.StartsWith("sid:") && e.Message.StartsWith(messagePrefix)).OrderByDescending(e => e.Id).Take(maxResults * 10))
                    {
                        var match = regexRecentLogos.Matches(rec.Message);

                        if (match.Count == 1)
                        {
                            userAtDateTimeAddrWuid.Add(match[0].Groups[1].Value + "," + match[0].Groups[2].Value + "," + match[0].Groups[3].Value);
                        }
                    }
                }
            }
            catch
            {
            }
            
            // Distinct keeps the first occurrence, so the order stays newest first. A database
            // error leaves whatever was collected, possibly nothing, while Success stays true.
            result.MessageText = string.Join("\n", userAtDateTimeAddrWuid.Distinct().Take(maxResults));

            if (header.RunMode == "Async")
                coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage() { Success = result.Success, Failed = !result.Success, MessageText1 = result.MessageText });
            
            return result;
        }

        public bool IsAvailable()
        {
            return true;
        }

        #endregion
    }
}
