/*
 * Looks up a SAM user by the Username in the request and, when found, returns the user's role name
 * in MessageText. The role name is decrypted with the username as the second argument to
 * Cryptography.Decrypt, matching how Cmd_SAM_CreateUser encrypts it. Success is true only for a
 * found user. A missing user gives "User not found." and any exception gives a logged failure.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Utilities;
using System;
using System.ComponentModel.Composition;
using System.Linq;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(
        Name = "SAM.CheckUserExists",
        Description = "",
        Author = "Pegasus",
        AllowCallerRoles = "*",
        AllowUserTypes = "Core",
        AllowRunModes = "Sync",
        AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = false,
        AllowWhenNotActivated = true)]
    internal sealed class Cmd_SAM_CheckUserExists : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var result = new SimpleMessage { Success = false };

            try
            {
                var parameters = (details as NamedStringsMessage);
                var username = parameters.GetItem("Username");

                using (var eFContext = EFManager.GetServiceCoreContext())
                {
                    // FirstOrDefault returns null when no row matches; if several rows share a
                    // username, only the first returned is used.
                    var samUser = eFContext.SAMUsers.Where(x => x.Username == username).FirstOrDefault();
                    
                    if (samUser != null)
                    {
                        // The role name comes back in MessageText, so callers read the role from
                        // there rather than from a dedicated field.
                        result.MessageText = Cryptography.Decrypt(samUser.Rolename, username);
                        result.Success = true;
                    }
                    else
                    {
                        result.MessageText = "User not found.";
                    }
                }

                return result;
            }
            catch (Exception exception)
            {
                result.Success = false;
                result.MessageText = $"Failed to update windows domain user";

                coreObjects.Logging.WriteError(result.MessageText, exception);

                return result;
            }
        }

        public bool IsAvailable() => true;
    }
}
