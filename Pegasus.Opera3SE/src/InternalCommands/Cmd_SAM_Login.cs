/*
 * Answers the SAM.GetUserRole command. It takes no request details and looks up the SAM user named
 * in the request header, returning that user's decrypted role name in MessageText with Success
 * true. The role is decrypted with the header's user name, so it reads correctly only for a row
 * created under that same username.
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
        Name = "SAM.GetUserRole",
        Description = "",
        Author = "Pegasus",
        AllowCallerRoles = "*",
        AllowUserTypes = "Core",
        AllowRunModes = "Sync",
        AllowDetailTypes = "EmptyMessage",
        AllowOverride = false,
        AllowWhenNotActivated = true)]
    internal sealed class Cmd_SAM_Login : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var result = new SimpleMessage { Success = false };

            try
            {
                using (var eFContext = EFManager.GetServiceCoreContext())
                {
                    // The header's UserName is the only input. An unknown name gives Success false
                    // and "User not found."
                    var samUser = eFContext.SAMUsers.Where(x => x.Username == header.UserName).FirstOrDefault();

                    if (samUser != null)
                    {
                        result.MessageText = Cryptography.Decrypt(samUser.Rolename, header.UserName);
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
