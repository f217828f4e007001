/*
 * Serves ServerFile.Get: it reads Area, SystemNumber, CompanyCode and Options from the request,
 * refuses CIS users any area but Company, resolves the area's folders and maps the requested
 * server files to client targets. For the user named PreLogon, the file bytes go back directly in
 * a multipart message. All other users receive them through a split group that InternalMessaging
 * sends file by file. In both cases success means at least one file was mapped, and in async mode
 * a progress message reports the outcome.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.InternalCommands.ServerFiles;
using Pegasus.Opera3SE.InternalMessaging;

namespace Pegasus.Opera3SE.InternalHelpers
{
    [Export(typeof(IServerHelper)),
    ServerHelper(Name = "ServerFile.Get",
    Description = "Does work for ServerFile.Get command")]
    public class Hlp_ServerFile_Get : IServerHelper
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var detailsMap = details as NamedStringsMessage;

            var area = detailsMap.GetItem("Area");
            var csystem = detailsMap.GetItem("SystemNumber");
            var ccompany = detailsMap.GetItem("CompanyCode");
            var stringOptions = detailsMap.GetItem("Options") ?? string.Empty;

            // A missing SystemNumber gives null; a value that is present but not numeric makes
            // int.Parse throw.
            var systemNumber = csystem == null ? (int?) null : int.Parse(csystem);

            if ((header.UserType == "CIS") &&
                (area != "Company"))
            {
                // This user type is not permitted to get server files from these registers
                return ServerFileUtils.RestrictedAreaForUserTypeFailure(header, coreObjects);
            }

            // Each option is found by substring search in the Options text, so
            // "Recursive,CustomOnly" sets two flags; without Options, all flags are false.
            var includeRecursive = stringOptions.Contains("Recursive");
            var includeDefault = stringOptions.Contains("DefaultOnly");
            var includeCustom = stringOptions.Contains("CustomOnly");
            var includeCompany = stringOptions.Contains("CompanyOnly");

            if (area == "DataDict") // Datadictionaries currently expect recursive results
                includeRecursive = true;

            // Later checks override earlier ones: with both DefaultOnly and CompanyOnly the
            // location is "Company", and with none of them it stays null.
            string location = null;
            if (includeDefault)
                location = "Standard";
            if (includeCustom)
                location = "Custom";
            if (includeCompany)
                location = "Company";
            var areaPaths = ConfigurationManager.FileAreas.GetAreaPath(area, systemNumber, ccompany, location);
            
            var detailsMap2 = ServerFileUtils.GetMapFromDetails(area, detailsMap, "Server", "Client");
           
            var multi = ServerFileUtils.ResolveSourceOnServer(area, areaPaths, detailsMap2, includeRecursive);

            if (header.UserName == "PreLogon")
                return GenerateOutputPreLogon(header, multi);

            return GenerateOutputSplitFiles(header, multi, coreObjects);
        }

        /// <summary>
        /// The order matters: the group is begun, each mapping is split and sent, the group is
        /// ended, and the async progress goes out only after WaitUntilSplitGroupSaved returns. An
        /// empty mapping list still opens and closes a group and yields Success false.
        /// </summary>
        private MessageBase GenerateOutputSplitFiles(CommonRequestHeader header, List<Mapping> detailsMap, ICoreObjects coreObjects)
        {
            var success = detailsMap.Count > 0;

            var successMessage = new SimpleMessage
                                 {
                                     Success = success,
                                     MessageText = string.Empty,
                                     CorrelationId = header.CorrelationId
                                 };

            var response = new ProgressMessage
                           {
                               Success = success,
                               Failed = !success,
                               MessageText1 = string.Empty
                           };

            var internalMessaging = coreObjects.InternalMessaging;

            var groupGuid = internalMessaging.BeginSplitGroup(header);
            // short group id for the log entries
            var groupNumber = groupGuid.Substring(28, 8);

            coreObjects.Logging.WriteInfo("File S->C [" + groupNumber + "] START");
            coreObjects.Logging.WriteInfo("File S->C [" + groupNumber + "] USER " + header.UserType + "." + header.UserName);

            foreach (var aMapping in detailsMap)
            {
                coreObjects.Logging.WriteInfo("File S->C [" + groupNumber + "] SENDING " + aMapping.Source);

                internalMessaging.SplitAndSend(header, groupGuid, aMapping.Source, aMapping.Target);
            }

            internalMessaging.EndSplitGroup(header, groupGuid);
            

            coreObjects.Logging.WriteInfo("File S->C [" + groupNumber + "] END");

            internalMessaging.WaitUntilSplitGroupSaved(header, groupGuid);

            if (header.RunMode == "Async")
                internalMessaging.SendProgress(header, response, false);

            return successMessage;
        }


        /// <summary>
        /// Used only for the PreLogon user. With at least one mapping, every file is read whole
        /// into memory and sent as one C.StoreLocalFiles part.
        /// </summary>
        private MessageBase GenerateOutputPreLogon(CommonRequestHeader header, List<Mapping> detailsMap)
        {
            var success = detailsMap.Count > 0;

            var successMessage = new SimpleMessage
            {
                Success = success,
                MessageText = string.Empty,
                CorrelationId = header.CorrelationId
            };
            var response = new ProgressMessage
            {
                Success = success,
                Failed = !success,
                MessageText1 = string.Empty
            };

            if (success)
            {
                var multiMessage = new MultiPartMessage();

                var fileMessage = new MultiFileMessage();

                foreach (var aMapping in detailsMap)
                {
                    // Each target path is paired with the full contents of its source file; a read
                    // error propagates out of Execute.
                    fileMessage.AddItem(aMapping.Target, File.ReadAllBytes(aMapping.Source));
                }

                multiMessage.AddPart("C.StoreLocalFiles", fileMessage);

                if (header.RunMode == "Async")
                {
                    var commonHeader = header.MakeCopy();
                    commonHeader.CommandName = "C.MultiPart";

                    // For async calls the files go in one C.MultiPart message, followed by a plain
                    // progress message, and the caller gets only the plain result.
                    InternalMessagingManager.SendMessage(commonHeader, multiMessage, false);

                    var progressHeader = header.MakeCopy();
                    progressHeader.CommandName = "C.UpdateProgress";
                    InternalMessagingManager.SendMessage(progressHeader, response, false);

                    return successMessage;
                }
                {
                    // Synchronous callers get the files and the status together, because the
                    // success message travels as a C.NoOp part of the returned multipart message.
                    multiMessage.AddPart("C.NoOp", successMessage);
                    return multiMessage;
                }
            }
            
            // With no files, only async callers are told, through a C.UpdateProgress message with
            // Failed set.
            if (header.RunMode == "Async")
            {
                var commonHeader = header.MakeCopy();
                commonHeader.CommandName = "C.UpdateProgress";
                InternalMessagingManager.SendMessage(commonHeader, response, false);
            }
            
            return successMessage;
        }
    }
}
