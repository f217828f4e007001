/*
 * Runs the Authentication.GetTokenInfo server command, which MEF exports as an IServerCommand. The
 * trimmed Identity and Usage request items are passed to the QUASALIX GetTokenInfo call through
 * QUASALIXUtils.CallDllForAuthentication. The SimpleMessage that call produces is returned
 * unchanged.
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
  [ServerCommand(Name = "Authentication.GetTokenInfo"
    , Description = "Get a stored OAuth2 token"
    , Author = "Pegasus"
    , AllowCallerRoles = "ClientDLL"
    , AllowUserTypes = "Opera,Core"
    , AllowRunModes = "Sync,Async"
    , AllowDetailTypes = "NamedStringsMessage"
    , AllowOverride = false
    , AllowWhenNotActivated = false
  )]
  sealed class Cmd_Authentication_GetTokenInfo : IServerCommand
  {
    public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
    {
      // This initial value is discarded once the helper's result is assigned.
      var response = new SimpleMessage();
      var request = details as NamedStringsMessage;

      var identity = request.GetItem("Identity").Trim();
      var usage = request.GetItem("Usage").Trim();

      response = QUASALIXUtils.CallDllForAuthentication(dll => dll.GetTokenInfo(identity, usage), request);

      // Only the exact string "Async" triggers a progress message mirroring the result's success
      // and text. Sync runs only return the response.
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
      // Always true, because no condition is checked.
      return (true);
    }
  }
}
