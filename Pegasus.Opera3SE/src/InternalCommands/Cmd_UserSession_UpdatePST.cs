/*
 * Server command that rewrites the settings of an existing primary session token and stamps it
 * with a checksum. Execute reads all fields from the named-string details and checks the token and
 * checksum prefixes. It then loads the token matching both TokenId and UserType, copies the new
 * values on, saves, and writes an audit entry. Any exception, including the prefix checks, is
 * caught and turned into a failed reply carrying the exception message, and the outcome is also
 * sent as progress in async mode.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using System.Linq.Expressions;
using Pegasus.Opera3SE.ExternalMessaging;
using Pegasus.Opera3SE.InternalMessaging;
using System.Data.Entity;
using NLog;
using Pegasus.Opera3SE.EF;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "UserSession.UpdatePST"
        , Description = "Modify a PrimarySessionToken"
        , Author = "Pegasus"
        , AllowCallerRoles = "ClientDLL"
        , AllowUserTypes = "Core"
        , AllowRunModes = "Sync,Async"
        , AllowDetailTypes = "NamedStringsMessage"
        , AllowOverride = false)]
    internal sealed class Cmd_UserSession_UpdatePST : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var nameDetails = details as NamedStringsMessage;
            var tokenId = nameDetails.GetItem("TokenId");
            var checksum = nameDetails.GetItem("Check");
            var mapToUserType = nameDetails.GetItem("UserType");
            var mapToUserName = nameDetails.GetItem("UserName");
            var notes = nameDetails.GetItem("Notes");
            var addressLock = nameDetails.GetItem("AddressLock");
            var windowsLock = nameDetails.GetItem("WindowsUserLock");
            var enabledStr = nameDetails.GetItem("Enabled");
            var concurrentStr = nameDetails.GetItem("Concurrent");
            var dataConnectorStr = nameDetails.GetItem("DataConnector");
            var expiryStr = nameDetails.GetItem("Expiry");
            DateTime? expiry = null;
            // Expiry must use day/month/year hours:minutes:seconds with the invariant culture; an
            // empty value leaves expiry null, which clears the stored date below.
            if (!String.IsNullOrEmpty(expiryStr))
            {
                DateTime.TryParseExact(expiryStr,
                "dd/MM/yyyy HH:mm:ss",
                System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.AssumeLocal, out DateTime thisDate);
                expiry = thisDate;
            }

            var response = new SimpleMessage { Success = false };
            try
            {
                // A null TokenId also throws here, and that too ends in the catch below as a
                // failed reply.
                if (!tokenId.StartsWith("pst:"))
                {
                    throw new ArgumentException("TokenId must start with \"pst:\"");
                }
                if (!string.IsNullOrEmpty(checksum) && !checksum.StartsWith("chk:"))
                {
                    throw new ArgumentException("Check must start with \"chk:\"");
                }

                using (var ce = EFManager.GetServiceCoreContext())
                {
                    // The user type is part of the match, so a correct TokenId with the wrong
                    // UserType is reported as a missing token.
                    var pst = ce.PrimarySessionTokens.FirstOrDefault(token => token.Data1 == tokenId && token.MapToUserType == mapToUserType);
                    if (pst == null)
                    {
                        response.MessageText = "Token does not exist";
                    }
                    else
                    {
                        // An empty UserName keeps the stored one, whereas Notes, AddressLock,
                        // WindowsUserLock and the expiry are overwritten even with null.
                        if (!string.IsNullOrEmpty(mapToUserName))
                        {
                            pst.MapToUserName = mapToUserName;
                        }
                        pst.Notes = notes;
                        pst.AddressLock = addressLock;
                        pst.WindowsUserLock = windowsLock;
                        pst.ExpiryDate = expiry;

                        // Enabled defaults to true unless the caller explicitly sends a false
                        // value, while the two usage flags default to false unless explicitly
                        // true.
                        pst.Enabled = Utils.IsFalse(enabledStr) ? false : true;
                        pst.ConcurrentUse = Utils.IsTrue(concurrentStr);
                        pst.DataConnectorUse = Utils.IsTrue(dataConnectorStr);

                        // A caller-supplied checksum is stored as given. Otherwise the request
                        // values are joined by pipes, e.g. "pst:abc|Core|bob||||True" when locks
                        // and expiry are empty, passed to Utils.MakeHash with 32, lower-cased and
                        // prefixed with "chk:". The raw expiry string and the final Enabled flag
                        // take part, so changing either changes the checksum.
                        if (string.IsNullOrEmpty(checksum))
                        {
                            var concat = string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}", 
                                tokenId, mapToUserType, mapToUserName, addressLock, windowsLock, expiryStr, pst.Enabled);

                            var rhash = Utils.MakeHash(concat, 32).ToLower();
                            checksum = $"chk:{rhash}";
                        }
                        pst.Data2 = checksum;

                        ce.SaveChanges();
                        response.Success = true;
                        // The reply text is "Id|Data1|Data2", so the caller gets the token id and
                        // the stored checksum back.
                        response.MessageText = string.Format("{0}|{1}|{2}", pst.Id, pst.Data1, pst.Data2);
                        coreObjects.Logging.WriteAudit($"Primary session token updated for {mapToUserType}|{mapToUserName} ({pst.Id})");
                    }
                }
            }
            catch (Exception ex)
            {
                response.MessageText = "Problem while updating primary session token: " + ex.Message;
                coreObjects.Logging.WriteError("Problem while updating primary session token", ex);
            }

            if (header.RunMode == CommandRunMode.Async.ToString())
            {
                coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage
                {
                    Success = response.Success,
                    Failed = !response.Success,
                    MessageText1 = response.MessageText
                });
            }

            return response;
        }

        public bool IsAvailable()
        {
            return true;
        }
    }
}
