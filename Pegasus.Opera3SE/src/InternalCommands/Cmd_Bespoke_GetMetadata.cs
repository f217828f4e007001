/*
 * Maps the source folder of every metadata layer into the caller's TargetFolder, adds a generated
 * layers.txt from MetadataStack.GetForEditor, and sends all of it through
 * GenerateOutputSplitFiles. The split-file result becomes the reply. Errors are logged and produce
 * a new failure message. Async callers get a progress notice that matches the result.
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
using System.Text;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "Bespoke.GetMetadata", Description = "Get standard metadata so that DIT/editor can build upon it.", Author = "Pegasus",
        AllowCallerRoles = "*", AllowUserTypes = "Core",
        AllowRunModes = "Sync,Async", AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = false, AllowWhenNotActivated = false)]

    internal sealed class Cmd_Bespoke_GetMetadata : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage result;

            NamedStringsMessage requestDetails = details as NamedStringsMessage;
            string targetFolder = requestDetails["TargetFolder"];

            try
            {
                string pegasusMetadata = ConfigurationManager.GetServerPath("Metadata");

                // Layer folders are mapped in the order MetadataStack.GetList returns them, each
                // under the Metadata server path.
                List<Mapping> files = ServerFileUtils.MakeMap(MetadataStack.GetList().Select(layer => Path.Combine(pegasusMetadata, layer.SourceFolder)).ToList(), targetFolder, false);

                // Add layers.txt

                byte[] content = Encoding.ASCII.GetBytes(MetadataStack.GetForEditor());
                // The new mapping takes the next free index after the largest one, e.g. 41 gives
                // 42; an empty map makes Max throw, which ends in the failure result.
                int index = files.Max(x => x.Index) + 1;

                files.Add(new Mapping(index, content, Path.Combine(targetFolder, "layers.txt")));

                result = ServerFileUtils.GenerateOutputSplitFiles(header, files, coreObjects);
            }
            catch (Exception ex)
            {
                coreObjects.Logging.WriteError("Problem getting metadata.", ex);
                // The catch builds a new message because result has no value when the exception
                // comes before GenerateOutputSplitFiles.
                result = new SimpleMessage { Success = false, MessageText = "Problem getting metadata." };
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
