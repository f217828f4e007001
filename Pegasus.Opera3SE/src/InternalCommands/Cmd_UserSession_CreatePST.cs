/*
 * Creates a primary session token record for Core callers from named strings, filling in a TokenId
 * and Check value when the request omits them. Both values must carry their pst: and chk:
 * prefixes. A token is added only when no existing one shares the same TokenId, ignoring case, and
 * the same user type. The reply text is Id|TokenId|Check on success, and validation and database
 * errors are caught, logged and returned as failure text; in Async mode each outcome is also sent
 * as progress.
 */
using System;
using System.ComponentModel.Composition;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand( Name              = "UserSession.CreatePST",
                    Description       = "Issue a PrimarySessionToken",
                    Author            = "Pegasus",
                    AllowCallerRoles  = "ClientDLL",
                    AllowUserTypes    = "Core",
                    AllowRunModes     = "Sync,Async",
                    AllowDetailTypes  = "NamedStringsMessage",
                    AllowOverride     = false,
                    AllowWhenNotActivated = false
                    )]
    sealed class Cmd_UserSession_CreatePST : IServerCommand
    {
        #region IServerCommand Members

        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            NamedStringsMessage msg = details as NamedStringsMessage;
            string data1            = msg.GetItem("TokenId");
            string data2            = msg.GetItem("Check");
            string userType         = msg.GetItem("UserType");
            string userName         = msg.GetItem("UserName");
            string notes            = msg.GetItem("Notes");
            string addrLock         = msg.GetItem("AddressLock");
            string wuidLock         = msg.GetItem("WindowsUserLock");
            // Enabled defaults to true and is turned off only by a value Utils.IsFalse accepts,
            // whereas Concurrent and DataConnector default to false unless Utils.IsTrue accepts
            // them.
            bool enabled            = !Utils.IsFalse(msg.GetItem("Enabled"));
            bool concurrent         = Utils.IsTrue(msg.GetItem("Concurrent"));
            bool dataConnector      = Utils.IsTrue(msg.GetItem("DataConnector"));
            string strExpiry        = msg.GetItem("Expiry");
            DateTime? expiry        = null;
            if (!string.IsNullOrEmpty(strExpiry))
            {
                // Expects string in dd/MM/yyyy HH:mm:ss, .NET converts to local date
                DateTime.TryParseExact(strExpiry, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out DateTime dtExpiry);
                expiry = dtExpiry;
            }

            // Legacy issue an SST intended for a secondary session which does not have a TokenId
            if (string.IsNullOrEmpty(data1))
            {
                // The generated id must still pass the pst: prefix check below.
                data1 = Utils.TaggedGuid("pst");
            }

            // Generate a data2 if one wasn't supplied, based on a hash
            if (string.IsNullOrEmpty(data2))
            {
                // The default check is built by joining TokenId, user type, user name, address
                // lock, Windows user lock, the raw expiry string and the enabled flag with pipes,
                // hashing that to length 32 and lower-casing it, so each of these fields feeds the
                // result.
                string hash = Utils.MakeHash(string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}", data1, userType, userName, addrLock, wuidLock, strExpiry, enabled), 32).ToLower();
                data2 = "chk:" + hash;
            }

            SimpleMessage result = new SimpleMessage() { Success = false };

            try
            {
                // A caller-supplied TokenId or Check with the wrong prefix is rejected here; the
                // exception is caught below and reported as failure text.
                if (!data1.StartsWith("pst:"))
                {
                    throw new ArgumentException("TokenId must start with \"pst:\"");
                }

                if (!data2.StartsWith("chk:"))
                {
                    throw new ArgumentException("Check must start with \"chk:\"");
                }

                using (var ctx = EF.EFManager.GetServiceCoreContext())
                {
                    // AsNoTracking makes this a read-only lookup. Comparing lower-cased values
                    // keeps TokenId unique per user type regardless of case, so the same TokenId
                    // may still exist under another user type.
                    bool exists = ctx.PrimarySessionTokens.AsNoTracking().Any(x => x.Data1.ToLower() == data1.ToLower() && x.MapToUserType == userType);

                    if (!exists)
                    {
                        EF.PrimarySessionToken token = new EF.PrimarySessionToken();

                        token.Data1           = data1;
                        token.Data2           = data2;
                        token.MapToUserType   = userType;
                        token.MapToUserName   = userName;
                        token.Notes           = notes;
                        token.AddressLock     = addrLock;
                        token.WindowsUserLock = wuidLock;
                        token.ExpiryDate      = expiry; // Treated as local time
                        token.Enabled         = enabled;
                        token.ConcurrentUse   = concurrent;
                        token.DataConnectorUse= dataConnector;

                        ctx.PrimarySessionTokens.Add(token);
                        // The token's Id is read after SaveChanges for both the reply and the
                        // audit entry.
                        ctx.SaveChanges();

                        result.Success = true;
                        result.MessageText = string.Format("{0}|{1}|{2}", token.Id, token.Data1, token.Data2);

                        coreObjects.Logging.WriteAudit(string.Format("New primary session token issued for {0}|{1} ({2}|{3}|{4})", userType, userName, token.Id, token.Data1, token.Data2));
                    }
                    else
                    {
                        result.Success = false;
                        // A duplicate is not treated as an exception, so nothing is written to the
                        // error log.
                        result.MessageText = "The token username " + data1 + " is already in use.";
                    }
                }
            }
            catch(Exception exc)
            {
                // Success stays false from its initial value.
                result.MessageText = "Problem while issuing primary session token: " + exc.Message;
                coreObjects.Logging.WriteError("Problem while issuing primary session token", exc);
            }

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
