/*
 * Sends the client-side bespoke files held on the server to the caller. Execute resolves the model
 * folder for the requested source and collects the Classes, Data and Other folders under
 * ClientBespokeFiles. It adds projects.txt and empty.txt only when they exist, and hands that list
 * to ServerFileUtils.MakeMap with the caller's TargetFolder.
 * ServerFileUtils.GenerateOutputSplitFiles then builds the response that is returned. Any
 * exception along the way is logged and becomes a failed response with a fixed message.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.InternalCommands.ServerFiles;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.IO;
using System.Linq;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "Opera.GetBespoke", 
                   Description = "Get client-side bespoke files from server.",
                   Author = "Pegasus",
                   AllowCallerRoles = "*",
                   AllowUserTypes = "*",
                   AllowRunModes = "Sync,Async",
                   AllowDetailTypes = "NamedStringsMessage",
                   AllowOverride = false,
                   AllowWhenNotActivated = false)]
    internal sealed class Cmd_Opera_GetBespoke : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // Prepare the response message
            SimpleMessage response = new SimpleMessage
            {
                Success = true,
            };

            // Process based on the cast type
            NamedStringsMessage convDetails = details as NamedStringsMessage;

            string targetFolder = convDetails["TargetFolder"];

            // Source defaults to Live, so the path looked up is "ModelLive" unless the caller
            // names another source.
            string source = convDetails["Source"] ?? "Live";

            try
            {
                string modelPath = ConfigurationManager.GetServerPath("Model" + source, null, null, null);
                string classesPath = Path.Combine(modelPath, "ClientBespokeFiles", "Classes");
                string layoutsPath = Path.Combine(modelPath, "ClientBespokeFiles", "Data");
                string otherPath = Path.Combine(modelPath, "ClientBespokeFiles", "Other");

                // The three folders are always listed, whether or not they exist; only the two
                // single files are added conditionally.
                List<string> masks = new List<string> { classesPath, layoutsPath, otherPath };

                string projects = Path.Combine(modelPath, "ClientBespokeFiles", "projects.txt");
                string empty = Path.Combine(modelPath, "ClientBespokeFiles", "empty.txt");
                if (File.Exists(projects))
                {
                    masks.Add(projects);
                }
                if (File.Exists(empty))
                {
                    masks.Add(empty);
                }

                List<Mapping> filesToSend = ServerFileUtils.MakeMap(masks, targetFolder, false);

                // The initial response is replaced by the one GenerateOutputSplitFiles builds, so
                // its Success and text decide the progress message below.
                response = ServerFileUtils.GenerateOutputSplitFiles(header, filesToSend, coreObjects);
            }
            catch(Exception ex)
            {
                // The exception goes to the log, while the caller only sees the generic text set
                // below.
                coreObjects.Logging.WriteError("Problem getting client bespoke files.", ex);
                response.Success = false;
                response.MessageText = "Problem getting client bespoke files.";
            }

            // Progress (asynchronous commands)
            if (header.RunMode == "Async")
            {
                coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage
                {
                    Success = response.Success,
                    Failed = !response.Success,
                    MessageText1 = response.MessageText
                });
            }

            // Done
            return response;
        }

        public bool IsAvailable()
        {
            // Other cores or logs might need to send requests to the server
            return true;
        }

    }
}
