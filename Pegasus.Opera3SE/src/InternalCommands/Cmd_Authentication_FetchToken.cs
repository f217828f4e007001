/*
 * Runs the Authentication.FetchToken server command, which MEF exports as an IServerCommand. It
 * reads the trimmed Identity, Usage, State and Security strings from the request and hands all
 * four to the QUASALIX FetchToken call through QUASALIXUtils.CallDllForAuthentication. The
 * helper's SimpleMessage is returned as is.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Core;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.InternalCommands.QUASALIX;

namespace Pegasus.Opera3SE.InternalCommands
{
  [Export(typeof(IServerCommand))]
  [ServerCommand(Name = "Authentication.FetchToken"
    , Description = "Get token from Azure service"
    , Author = "Pegasus"
    , AllowCallerRoles = "ClientDLL"
    , AllowUserTypes = "Opera,Core"
    , AllowRunModes = "Sync,Async"
    , AllowDetailTypes = "NamedStringsMessage"
    , AllowOverride = false
    , AllowWhenNotActivated = false
  )]
  sealed class Cmd_Authentication_FetchToken : IServerCommand
  {
    public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
    {
      var response = new SimpleMessage();
      var request = details as NamedStringsMessage;

      var identity = request.GetItem("Identity").Trim();
      var usage = request.GetItem("Usage").Trim();
      // State and Security are only trimmed here. They are not checked or decoded before they are
      // passed on.
      var state = request.GetItem("State").Trim();
      var security = request.GetItem("Security").Trim();

      response = QUASALIXUtils.CallDllForAuthentication(dll => dll.FetchToken(identity, usage, state, security), request);

      // In Async mode, the result's Success flag, its inverse as Failed, and its MessageText are
      // also pushed as a progress message before returning. Any other run mode sends nothing.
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
      // Availability does not depend on any state, so this always returns true.
      return (true);
    }
  }
}
