/*
 * Runs the MtdVat.GetLiabilities server command, which MEF exports as an IServerCommand. Identity,
 * VRN, DateFrom and DateTo are read from the request, trimmed, and given to the QUASALIX
 * GetLiabilities call through QUASALIXUtils.CallDllForMtdVat. The SimpleMessage from that helper
 * is the command's return value.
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
  [ServerCommand(Name = "MtdVat.GetLiabilities"
    , Description = "Get VAT Liabilities"
    , Author = "Pegasus"
    , AllowCallerRoles = "ClientDLL"
    , AllowUserTypes = "Opera,Core"
    , AllowRunModes = "Sync,Async"
    , AllowDetailTypes = "NamedStringsMessage"
    , AllowOverride = false
    , AllowWhenNotActivated = false
  )]
  sealed class Cmd_MtdVat_GetLiabilities : IServerCommand
  {
    public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
    {
      var response = new SimpleMessage();
      var request = details as NamedStringsMessage;

      var identity = request.GetItem("Identity").Trim();
      var vrn = request.GetItem("VRN").Trim();
      var dateFrom = request.GetItem("DateFrom").Trim();
      // The dates stay as trimmed strings. Any parsing or format checking is left to the DLL call.
      var dateTo = request.GetItem("DateTo").Trim();

      response = QUASALIXUtils.CallDllForMtdVat(dll => dll.GetLiabilities(identity, vrn, dateFrom, dateTo), request);

      // When the run mode is exactly "Async", a progress message echoing Success, its inverse as
      // Failed, and MessageText is sent first.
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
