/*
 * Runs the Authentication.DeleteToken server command, which MEF exports as an IServerCommand. It
 * reads the trimmed Identity and Usage strings from the request and passes them to the QUASALIX
 * DeleteToken call through QUASALIXUtils.CallDllForAuthentication. The SimpleMessage that helper
 * returns becomes the command's result.
 */
using System;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Core;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.InternalCommands.QUASALIX;

namespace Pegasus.Opera3SE.InternalCommands
{
  [Export(typeof(IServerCommand))]
  [ServerCommand(Name = "Authentication.DeleteToken"
    , Description = "Delete a stored OAuth2 token"
    , Author = "Pegasus"
    , AllowCallerRoles = "ClientDLL"
    , AllowUserTypes = "Opera,Core"
    , AllowRunModes = "Sync,Async"
    , AllowDetailTypes = "NamedStringsMessage"
    , AllowOverride = false
    , AllowWhenNotActivated = false
  )]
  sealed class Cmd_Authentication_DeleteToken : IServerCommand
  {
    public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
    {
      // This placeholder is always replaced by the helper's result before it is used.
      var response = new SimpleMessage();
      var request = details as NamedStringsMessage;

      var identity = request.GetItem("Identity").Trim();
      var usage = request.GetItem("Usage").Trim();

      response = QUASALIXUtils.CallDllForAuthentication(dll => dll.DeleteToken(identity, usage), request);

      // The match is exact and case-sensitive. Only "Async" sends a progress message, and that
      // message copies the outcome's Success flag and text. Sync callers just receive the returned
      // message.
      if (header.RunMode == "Async")
        coreObjects.InternalMessaging.SendProgress(header,
                        new ProgressMessage
                        {
                          Success = response.Success,
                          Failed = !response.Success,
                          MessageText1 = response.MessageText
                        });

      return response;
    }

    public bool IsAvailable()
    {
      // No runtime condition is checked, so the command is always reported as available.
      return (true);
    }
  }
}
