/*
 * Collects the model's OperaORM and ServerCommands folders plus the command assembly files beside
 * the executable, and maps them into the requested TargetFolder. The mapped files go to the caller
 * through GenerateOutputSplitFiles, whose result becomes the reply. The Source value picks the
 * model folder and defaults to "Next". A failure is logged and replaced by a generic error result.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.InternalCommands.ServerFiles;
using Pegasus.Opera3SE.Modules;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "Bespoke.GetAssemblies", Description = "Get assemblies from server so that DIT can reference them.", Author = "Pegasus",
        AllowCallerRoles = "*", AllowUserTypes = "Core",
        AllowRunModes = "Sync,Async", AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = false, AllowWhenNotActivated = false)]

    internal sealed class Cmd_Bespoke_GetAssemblies : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage result = new SimpleMessage { Success = true };
            NamedStringsMessage requestDetails = details as NamedStringsMessage;

            string targetFolder = requestDetails["TargetFolder"];
            // The server path key is "Model" plus this value, so the default "Next" reads the
            // ModelNext path.
            string source = requestDetails["Source"] ?? "Next";

            try
            {
                string pegasusBase = ConfigurationManager.GetServerPath("Model" + source);

                string opera3ORM = Path.Combine(pegasusBase, "OperaORM");
                string serverCommands = Path.Combine(pegasusBase, "ServerCommands");

                // We need the assemblies that the DIT will itself require when testing bespoke commands

                List<string> source1 = new List<string>() { opera3ORM, serverCommands };
                // The command assembly list is read with GetList(true) and each file name is
                // joined to the executable's folder.
                source1.AddRange(CommandAssemblies.GetList(true).Select(x => Path.Combine(Utils.GetEXEDirectory(), x.FileName)));

                List<Mapping> files = ServerFileUtils.MakeMap(source1, targetFolder, false);
                // The split-file result replaces the initial success result, so its Success and
                // text go into the async notice.
                result = ServerFileUtils.GenerateOutputSplitFiles(header, files, coreObjects);
            }
            catch (Exception ex)
            {
                coreObjects.Logging.WriteError("Problem getting assemblies.", ex);
                result.Success = false;
                result.MessageText = "Problem getting assemblies.";
            }

            // Send notification message

            if (header.RunMode == "Async")
            {
                coreObjects.InternalMessaging.SendProgress(header,
                    new ProgressMessage
                    {
                        Success = result.Success,
                        Failed = !result.Success,
                        MessageText1 = result.MessageText
                    }, false);
            }

            return result;
        }

        public bool IsAvailable()
        {
            return true;
        }
    }
}
