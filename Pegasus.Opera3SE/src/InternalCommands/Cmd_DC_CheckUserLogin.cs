using System;
using System.ComponentModel.Composition;
using System.Data.Entity;
using System.Linq;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// Written for this build (DataConnector sends it; no file held it). "User" is
    /// "basic:user:password" (the SAM external token, its ":" removed) or "negotiate:DOMAIN\user".
    /// The answer is the helper Perm.GetDataConnectorPermissions' pipe-separated list ("T:table",
    /// "F:private", "D:S", "D:C05A"…); an unknown or refused user gets Success false.
    /// For basic, the helper maps "user:password" to a named user through a parameter of that name
    /// whose value is "user type:named user"; it is added here from the enabled, unexpired
    /// DataConnector session tokens whose id and check match.
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "DC.CheckUserLogin",
        Description = "Get the DataConnector permissions of a user",
        Author = "Pegasus",
        AllowCallerRoles = "ClientDLL",
        AllowUserTypes = "Data",
        AllowRunModes = "Sync",
        AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = false,
        AllowWhenNotActivated = false)]
    internal sealed class Cmd_DC_CheckUserLogin : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            string user = ((NamedStringsMessage)details).GetItem("User") ?? string.Empty;
            string[] combinedUser = user.Trim().Split(':');

            NamedStringsMessage helperDetails = new NamedStringsMessage();
            helperDetails.AddItem("User", user);

            if (combinedUser.Length == 3 && combinedUser[0].ToLowerInvariant() == "basic")
            {
                string tokenId = combinedUser[1];
                string check = combinedUser[2];
                using (var coreContext = EFManager.GetServiceCoreContext())
                {
                    var tokens = coreContext.PrimarySessionTokens.AsNoTracking().Where(t => t.DataConnectorUse && t.Enabled).ToList();
                    var matching = tokens.FirstOrDefault(t => t.Data1.Replace(":", "") == tokenId && t.Data2.Replace(":", "") == check
                                                              && !(t.ExpiryDate < DateTime.Now));
                    if (matching != null)
                    {
                        helperDetails.AddItem(tokenId + ":" + check, matching.MapToUserType.Trim() + ":" + matching.MapToUserName.Trim());
                    }
                }
            }

            CommonRequestHeader helperHeader = header.MakeCopy();
            helperHeader.CommandName = "Perm.GetDataConnectorPermissions";
            SimpleMessage answer = CommandsManager.CallHelper(helperHeader, helperDetails, coreObjects) as SimpleMessage;

            return answer ?? new SimpleMessage { Success = false, MessageText = string.Empty };
        }

        public bool IsAvailable()
        {
            return true;
        }
    }
}
