/*
 * Runs the Authentication.ListTokens server command, which MEF exports as an IServerCommand. The
 * trimmed Identity and Usage request items are passed to the QUASALIX ListTokens call through
 * QUASALIXUtils.CallDllForAuthentication. The returned SimpleMessage carries the outcome back to
 * the caller unchanged.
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
  [ServerCommand(Name = "Authentication.ListTokens"
    , Description = "Get stored OAuth2 tokens"
    , Author = "Pegasus"
    , AllowCallerRoles = "ClientDLL"
    , AllowUserTypes = "Opera,Core"
    , AllowRunModes = "Sync,Async"
    , AllowDetailTypes = "NamedStringsMessage"
    , AllowOverride = false
    , AllowWhenNotActivated = false
  )]
  sealed class Cmd_Authentication_ListTokens : IServerCommand
  {
    public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
    {
      // This value is overwritten by the helper's result.
      var response = new SimpleMessage();
      var request = details as NamedStringsMessage;

      var identity = request.GetItem("Identity").Trim();
      var usage = request.GetItem("Usage").Trim();

      response = QUASALIXUtils.CallDllForAuthentication(dll => dll.ListTokens(identity, usage), request);

      // Progress is reported only when the run mode equals "Async" exactly. It mirrors the
      // result's Success, Failed and message text.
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
