/*
 * Sends client requests to the server through MessagingManager.Proxy and adapts the replies. A
 * "ServerFile.Put" command becomes a chunked upload. A SplitInit call comes first, then every
 * Client/Server file pair is streamed as SplitPart messages of up to 5 MiB, and a SplitEnd call
 * closes the group, all under one group id. Multi-part replies are rebuilt by
 * MessagingManager.ProcessMultiParts, and most other wrappers log failures and return a failed
 * SimpleMessage or null.
 */
using Pegasus.Opera3SE;
using Pegasus.Opera3SE.IMS.Messages;
using System.Diagnostics;
using System;
using System.Threading.Tasks;
using System.IO;
using Pegasus.Opera3SE.IMS.Utilities;

namespace Pegasus.OperaClientDLL.InternalMessaging
{
    internal static class MessageTx
    {
        /// <summary>
        /// RxQueue.Restart and MessagingManager.ResetTxRx both run before the proxy join call on
        /// every join.
        /// </summary>
        public static SimpleMessage JoinServer(string securityType, string data1, string data2, bool replaceExistingUser)
        {
            RxQueue.Restart();
            MessagingManager.ResetTxRx();
            return MessagingManager.Proxy.JoinServer(securityType, data1, data2, replaceExistingUser);
        }

        public static SimpleMessage LeaveServer()
        {
            return MessagingManager.Proxy.LeaveServer();
        }

        /// <summary>
        /// Exceptions from the proxy are not caught here and reach the caller. Whichever path
        /// produced the reply, a MultiPartMessage is replaced by the result that ProcessMultiParts
        /// builds from it.
        /// </summary>
        public static MessageBase DoServerCommand(CommonRequestHeader requestHeader, MessageBase requestDetails)
        {
            MessageBase res;
            if (requestHeader.CommandName == "ServerFile.Put")
            {
                res = SplitAndSendFiles(requestHeader, requestDetails as NamedStringsMessage);
            }
            else
            {
                res = MessagingManager.Proxy.DoServerCommand(requestHeader, requestDetails);
            }

            if (res.ShortType == nameof(MultiPartMessage))
            {
                res = MessagingManager.ProcessMultiParts(requestHeader, res as MultiPartMessage);
            }

            return res;
        }

        /// <summary>
        /// Works on copies, so the caller's header and details stay unchanged. The header copy is
        /// forced to Sync for every split call, and the caller's own run mode travels in the
        /// details as ActualRunMode.
        /// </summary>
        private static MessageBase SplitAndSendFiles(CommonRequestHeader requestHeader, NamedStringsMessage requestDetails)
        {
            var multiFileMessage = new MultiFileMessage();
            var groupId = Utils.TaggedGuid("sfg");
            var headerCopy = requestHeader.MakeCopy();
            headerCopy.RunMode = "Sync";
            var detailsCopy = requestDetails.MakeCopy() as NamedStringsMessage;
            headerCopy.CommandName = "SplitInit";
            detailsCopy.AddItem("GroupId", groupId);
            detailsCopy.AddItem("ActualRunMode", requestHeader.RunMode);
            MessageBase results = MessagingManager.Proxy.DoServerCommand(headerCopy, detailsCopy);
            var fakeCorrelationId = (results as SimpleMessage).CorrelationId;
            detailsCopy.AddItem("FakeCorrelationId", fakeCorrelationId);

            // In Sync mode the caller waits for the whole upload and receives the SplitEnd reply.
            // Otherwise the upload runs on a pool task and the caller gets the SplitInit reply at
            // once.
            if (requestHeader.RunMode == "Sync")
            {
                var res = SplitAndSendFilesPostInit(headerCopy, detailsCopy, out results);
                return res;
            }
            else
            {
                var task = Task.Run<MessageBase>(() => SplitAndSendFilesPostInit(headerCopy, detailsCopy, out results));
                return results;
            }
        }

        /// <summary>
        /// Sends files in index order for as long as both ClientN and ServerN exist. For example,
        /// Client0/Server0 and Client1/Server1 send two files and the loop stops at index 2, and a
        /// gap ends the loop even if later pairs exist.
        /// </summary>
        private static MessageBase SplitAndSendFilesPostInit(CommonRequestHeader headerCopy, NamedStringsMessage detailsCopy, out MessageBase results)
        {
            var groupId = detailsCopy.GetItem("GroupId");
            var splitFileMessage = new SplitFileMessage();
            var loop = 0;
            while (detailsCopy.NamedStrings.Exists(param => param.ItemName == $"Client{loop}") 
                && detailsCopy.NamedStrings.Exists(param => param.ItemName == $"Server{loop}"))
            {
                SplitAndSend(headerCopy, groupId, detailsCopy.GetItem($"Client{loop}"), detailsCopy.GetItem($"Server{loop}"));
                loop++;
            }
            // SplitEnd is sent with a copy of the details, which still carry GroupId,
            // ActualRunMode and FakeCorrelationId.
            var detailsInstance = detailsCopy.MakeCopy() as NamedStringsMessage;
            headerCopy.CommandName = "SplitEnd";
            results = MessagingManager.Proxy.DoServerCommand(headerCopy, detailsInstance);
            return results;
        }

        private static bool SplitAndSend(CommonRequestHeader header, string groupId, string sourceFileName, string targetFileName)
        {
            var length = new FileInfo(sourceFileName).Length;

            using (var stream = new FileStream(sourceFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                return SplitAndSend(header, groupId, stream, targetFileName, length);
        }

        /// <summary>
        /// Reads one chunk ahead using two alternating buffers, so it can tell whether the current
        /// full chunk is the last one. Without a known length, every part before the last carries a
        /// count of -1, and the last part carries its own number plus one.
        /// </summary>
        private static bool SplitAndSend(CommonRequestHeader header, string groupId, Stream sourceStream, string targetFileName,
           long? knownLength)
        {
            var fileNumber = 0;
            var partsCount = -1;
            var chunkLength = 0;
            var nextLength = 0;
            const int chunkSize = 5242880; // 5 * 1024 * 1024
            sourceStream.Position = 0;
            var useBuffer = 0;
            var buffers = new byte[2][] { new byte[chunkSize], new byte[chunkSize] };
            if (knownLength.HasValue)
            {
                // Example: 12582912 bytes / 5242880 = 2.4, rounded up to 3. An empty file still
                // gets a count of 1.
                partsCount = Math.Max(1, (int)Math.Ceiling((double)knownLength.Value / chunkSize));
            }

            chunkLength = sourceStream.Read(buffers[useBuffer], 0, chunkSize);
            // Trace for exactly 10485760 bytes: chunk 0 is full and the look-ahead reads more, so
            // part 0 goes out with count 2. Chunk 1 is full but the look-ahead reads 0, so part 1
            // goes out with count 2 and nothing is left.
            while (chunkLength == chunkSize)
            {
                nextLength = sourceStream.Read(buffers[1 - useBuffer], 0, chunkSize);
                if (nextLength == 0)
                {
                    SendSplitPart(header, groupId, fileNumber, fileNumber + 1, buffers[useBuffer], targetFileName);
                }
                else
                {
                    SendSplitPart(header, groupId, fileNumber, partsCount, buffers[useBuffer], targetFileName);
                }

                chunkLength = nextLength;
                useBuffer = 1 - useBuffer;
                fileNumber++;
            }

            // A zero read here means the last full chunk was already sent. The exception is when
            // nothing was read at all, and then a single empty part, 0 of 1, stands for a
            // zero-length file.
            if (chunkLength == 0)
            {
                if (fileNumber == 0)
                {
                    SendSplitPart(header, groupId, 0, 1, null, targetFileName); // Zero length file
                }
            }
            else
            {
                // The short final chunk is cut to its real length, so no stale bytes from an
                // earlier read are sent.
                var buffer = new byte[chunkLength]; // Last chunk
                Array.Copy(buffers[useBuffer], buffer, chunkLength);
                SendSplitPart(header, groupId, fileNumber, fileNumber + 1, buffer, targetFileName);
            }

            return true;
        }

        private static bool SendSplitPart(CommonRequestHeader header, string groupId, int partNumber, int partsCount,
            byte[] partContent, string targetFileName)
        {
            var splitFileDetails = new SplitFileMessage {GroupId = groupId};
            if (partContent != null)
            {
                // Copies the bytes, so the message does not share the read buffer that a later
                // read overwrites.
                var useContent = new byte[partContent.Length];
                Array.Copy(partContent, useContent, partContent.Length);
                splitFileDetails.PartContent = useContent;
            }
            else
            {
                splitFileDetails.PartContent = null;
            }
            splitFileDetails.PartNumber = partNumber;
            splitFileDetails.PartsCount = partsCount;
            splitFileDetails.TargetFileName = targetFileName;
            var splitHeader = header.MakeCopy();
            splitHeader.CommandName = "SplitPart";
            MessagingManager.Proxy.DoServerCommand(splitHeader, splitFileDetails);
            return true;
        }

        /// <summary>
        /// Builds a new header from the command name and run mode. Any exception is logged and
        /// turned into a failed SimpleMessage whose text Connection recognises and rewrites.
        /// </summary>
        public static MessageBase DoServerCommand(string commandName, string runMode, MessageBase requestDetails)
        {
            try
            {
                return MessagingManager.Proxy.DoServerCommand(
                    new CommonRequestHeader { CommandName = commandName, RunMode = runMode }, requestDetails);
            }
            catch (Exception ex)
            {
                Log.WriteError("Problem in DoServerCommand", ex);
                return new SimpleMessage { Success = false, MessageText = "Problem in DoServerCommand" };
            }
        }

        /// <summary>
        /// The reported time covers OpenForTxRx as well as the ping, because the stopwatch starts
        /// before both calls. Any exception gives a failed reply saying the service is unreachable.
        /// </summary>
        public static SimpleMessage PingServer()
        {
            SimpleMessage res;
            var sw = new Stopwatch();

            try
            {
                sw.Start();
                MessagingManager.OpenForTxRx();
                res = MessagingManager.Proxy.PingServer();
                if (res.Success)
                    res.MessageText = $"Ping time is {sw.ElapsedMilliseconds}ms.";
            }
            catch (Exception ex)
            {
                Log.WriteError("Problem in PingServer", ex);
                res = new SimpleMessage { Success = false, MessageText = "Service is unreachable." };
            }

            return res;
        }

        public static string GetInformation(string itemName)
        {
            try
            {
                return MessagingManager.Proxy.GetInformation(itemName);
            }
            catch (Exception ex)
            {
                Log.WriteError("Problem in GetInformation", ex);
            }

            return null;
        }

        public static string SetInformation(string itemName, string itemValue)
        {
            try
            {
                return MessagingManager.Proxy.SetInformation(itemName, itemValue);
            }
            catch (Exception ex)
            {
                Log.WriteError("Problem in SetInformation", ex);
            }

            return null;
        }

        /// <summary>
        /// Rebuilds the multi-part reply using an empty header and expects a SimpleMessage back.
        /// Any failure, including that cast, is logged and returned as a failed SimpleMessage.
        /// </summary>
        public static SimpleMessage GetDataDict(string folderName)
        {
            try
            {
                var multiPartMessage = MessagingManager.Proxy.GetDataDict(folderName);
                var commonRequestHeader = new CommonRequestHeader();
                SimpleMessage res = (SimpleMessage)MessagingManager.ProcessMultiParts(commonRequestHeader, multiPartMessage);
                return res;
            }
            catch (Exception ex)
            {
                Log.WriteError("Problem in GetDataDict", ex);
                return new SimpleMessage { Success = false, MessageText = "Problem in GetDataDict" };
            }
        }
    }
}
