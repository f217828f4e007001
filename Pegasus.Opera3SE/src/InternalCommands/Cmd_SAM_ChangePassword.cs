/*
 * Changes the stored password of an existing SAM user in the service core database. Execute reads
 * Username and Password and finds the first SAMUsers row with that username. It stores the
 * password encrypted with the username as the second argument to Cryptography.Encrypt, as
 * Cmd_SAM_CreateUser does, and saves.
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
        Name = "SAM.ChangePassword",
        Description = "",
        Author = "Pegasus",
        AllowCallerRoles = "*",
        AllowUserTypes = "Core",
        AllowRunModes = "Sync",
        AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = false,
        AllowWhenNotActivated = true)]
    internal sealed class Cmd_SAM_ChangePassword : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var result = new SimpleMessage { Success = false };

            try
            {
                var parameters = (details as NamedStringsMessage);
                var username = parameters.GetItem("Username");
                var password = parameters.GetItem("Password");

                using (var eFContext = EFManager.GetServiceCoreContext())
                {
                    var samUser = eFContext.SAMUsers.Where(x => x.Username == username).FirstOrDefault();

                    // An unknown username is not treated as an exception: Success stays false with
                    // a not-found message and nothing is saved.
                    if (samUser != null)
                    {
                        samUser.Password = Cryptography.Encrypt(password, username);

                        eFContext.SaveChanges();
                        result.Success = true;
                    }
                    else
                    {
                        result.MessageText = $"Username {username} not found.";
                    }
                }

                return result;
            }
            catch (Exception exception)
            {
                // A details object that is not a NamedStringsMessage also lands here, as do
                // database errors; the logged exception carries the only detail.
                result.Success = false;
                result.MessageText = $"Failed to create new SAM user.";

                coreObjects.Logging.WriteError(result.MessageText, exception);

                return result;
            }
        }

        public bool IsAvailable() => true;
    }
}
