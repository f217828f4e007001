/*
 * Maps every file in the server's DITSupport folder into the caller's TargetFolder and sends it
 * through GenerateOutputSplitFiles, whose result becomes the reply. It matches the assemblies
 * command apart from the source folder and the true flag passed to MakeMap. Exceptions are logged
 * and turned into a generic failure, and async callers get a progress message with the same
 * outcome.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.InternalCommands.ServerFiles;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "Bespoke.GetDitSupportFiles", Description = "Get DIT support files from server.", Author = "Pegasus",
        AllowCallerRoles = "*", AllowUserTypes = "Core",
        AllowRunModes = "Sync,Async", AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = false, AllowWhenNotActivated = false)]

    internal sealed class Cmd_Bespoke_GetDitSupportFiles : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage result = new SimpleMessage { Success = true };
            NamedStringsMessage requestDetails = details as NamedStringsMessage;

            string targetFolder = requestDetails["TargetFolder"];

            try
            {
                string ditSource = ConfigurationManager.GetServerPath("DITSupport");

                // The single source folder is wrapped in a list because MakeMap takes a list of
                // source folders.
                List<Mapping> files = ServerFileUtils.MakeMap(new List<string> { ditSource }, targetFolder, true);
                result = ServerFileUtils.GenerateOutputSplitFiles(header, files, coreObjects);
            }
            catch (Exception ex)
            {
                coreObjects.Logging.WriteError("Problem getting DIT support files.", ex);
                result.Success = false;
                result.MessageText = "Problem getting getting DIT support files.";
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
