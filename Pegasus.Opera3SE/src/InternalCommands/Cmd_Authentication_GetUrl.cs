/*
 * Runs the Authentication.GetUrl server command, which MEF exports as an IServerCommand. Unlike
 * the token commands, it takes no Identity. The trimmed Usage, State and Security items go to the
 * QUASALIX GetAuthenticationUrl call through QUASALIXUtils.CallDllForAuthentication, and the
 * resulting SimpleMessage is returned.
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
  [ServerCommand(Name = "Authentication.GetUrl"
    , Description = "Get URL of QUASALIX authentication page"
    , Author = "Pegasus"
    , AllowCallerRoles = "ClientDLL"
    , AllowUserTypes = "Opera,Core"
    , AllowRunModes = "Sync,Async"
    , AllowDetailTypes = "NamedStringsMessage"
    , AllowOverride = false
    , AllowWhenNotActivated = false
  )]
  sealed class Cmd_Authentication_GetUrl : IServerCommand
  {
    public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
    {
      var response = new SimpleMessage();
      var request = details as NamedStringsMessage;

      var usage = request.GetItem("Usage").Trim();
      var state = request.GetItem("State").Trim();
      // Argument order matters: the DLL call takes Usage first, then State, then Security.
      var security = request.GetItem("Security").Trim();

      response = QUASALIXUtils.CallDllForAuthentication(dll => dll.GetAuthenticationUrl(usage, state, security), request);

      // A case-sensitive comparison. Only "Async" sends a progress message, which copies Success,
      // sets Failed to its inverse and carries MessageText.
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
