/*
 * Runs the MtdVat.SubmitReturn server command, which MEF exports as an IServerCommand. It reads
 * the trimmed Identity, VRN and Content items and passes them to the QUASALIX SubmitReturn call
 * through QUASALIXUtils.CallDllForMtdVat rather than the authentication helper. That helper's
 * SimpleMessage is returned.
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
  [ServerCommand(Name = "MtdVat.SubmitReturn"
    , Description = "Submit a VAT Return"
    , Author = "Pegasus"
    , AllowCallerRoles = "ClientDLL"
    , AllowUserTypes = "Opera,Core"
    , AllowRunModes = "Sync,Async"
    , AllowDetailTypes = "NamedStringsMessage"
    , AllowOverride = false
    , AllowWhenNotActivated = false
  )]
  sealed class Cmd_MtdVatSubmitReturn : IServerCommand
  {
    public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
    {
      var response = new SimpleMessage();
      var request = details as NamedStringsMessage;

      var identity = request.GetItem("Identity").Trim();
      var vrn = request.GetItem("VRN").Trim();
      // Content is forwarded as a single trimmed string and is not parsed or checked here.
      var content = request.GetItem("Content").Trim();

      response = QUASALIXUtils.CallDllForMtdVat(dll => dll.SubmitReturn(identity, vrn, content), request);

      // Only "Async" runs send a progress message. It copies the result's success and text so the
      // caller sees the outcome before the response returns.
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
