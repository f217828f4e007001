namespace Pegasus.OperaClientDLL.InternalMessaging
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Management;
    using System.Threading;
    using System.Threading.Tasks;
    using Pegasus.Opera3SE;
    using Pegasus.Opera3SE.IMS;
    using Pegasus.Opera3SE.IMS.Messages;

    /// <summary>
    /// This class is responsible for setting up the connection with the server
    /// and sending it messages
    /// </summary>
    internal static class MessageTx
    {
        /// <summary>
        /// Calls to the server (joining, leaving, commands) hold this for reading while they await the
        /// answer; the note that a split file group is saved holds it for writing (see
        /// SplitFileSavingHelpers.SendGroupAck).
        /// </summary>
        internal static readonly ReaderWriterLockSlim CallLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        /// <summary>
        /// Makes contact with server via the IMS and pass user credentials
        /// </summary>
        /// <param name="securityType">Type of user credentials - type"password"</param>
        /// <param name="data1">User name</param>
        /// <param name="data2">Password</param>
        /// <param name="replaceExistingUser">If true then this sesssion replaces any frozen COM session for the current user</param>
        /// <returns>Server response - will be of type SimpleMessage
        /// if server handling of the command results in failure</returns>
        public static SimpleMessage JoinServer(string securityType, string data1, string data2, bool replaceExistingUser)
        {
            // The receive queue is restarted and Tx/Rx reset before the join call, so a new
            // session does not start on state left by an earlier one. The read lock only holds
            // back SendGroupAck, which takes the write lock.
            CallLock.EnterReadLock();
            try
            {
                RxQueue.Restart();
                MessagingManager.ResetTxRx();
                return MessagingManager.Proxy.JoinServer(securityType, data1, data2, replaceExistingUser);
            }
            finally
            {
                CallLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Unlike the string overload of DoServerCommand, this catches nothing, so failures reach
        /// the caller.
        /// </summary>
        public static SimpleMessage LeaveServer()
        {
            CallLock.EnterReadLock();
            try
            {
                return MessagingManager.Proxy.LeaveServer();
            }
            finally
            {
                CallLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Issue a command to the server and await the answer
        /// </summary>
        /// <param name="requestHeader">Request routing information</param>
        /// <param name="requestDetails">Request details</param>
        /// <returns>Server response - will be of type SimpleMessage
        /// if server handling of the command results in failure</returns>
        public static MessageBase DoServerCommand(CommonRequestHeader requestHeader, MessageBase requestDetails)
        {
            MessageBase responsehead;

            // File uploads go out as several calls rather than one: SplitInit, then one SplitPart
            // per 5 MB section of each file, then SplitEnd.
            if (requestHeader.CommandName == "ServerFile.Put")
            {
                responsehead = SplitAndSendFiles(requestHeader, requestDetails as NamedStringsMessage);
            }
            else
            {
                CallLock.EnterReadLock();
                try
                {
                    responsehead = MessagingManager.Proxy.DoServerCommand(requestHeader, requestDetails);
                }
                finally
                {
                    CallLock.ExitReadLock();
                }
            }

            // A multi-part answer is put back together here, whichever path produced it.
            if (responsehead.ShortType == nameof(MultiPartMessage))
            {
                responsehead = MessagingManager.ProcessMultiParts(requestHeader, responsehead as MultiPartMessage);
            }

            return responsehead;
        }

        /// <summary>
        /// requestDetails must be a NamedStringsMessage holding Client0/Server0, Client1/Server1
        /// and so on as source and target pairs. Any other type gives null here and the copy below
        /// throws.
        /// </summary>
        private static MessageBase SplitAndSendFiles(CommonRequestHeader requestHeader, NamedStringsMessage requestDetails)
        {
            MultiFileMessage files = new MultiFileMessage();
            string groupId = Utils.TaggedGuid("sfg");

            CommonRequestHeader headerCopy = requestHeader.MakeCopy();
            headerCopy.RunMode = "Sync"; // We need to be in lock step with SplitSend

            NamedStringsMessage details = requestDetails.MakeCopy() as NamedStringsMessage;
            headerCopy.CommandName = "SplitInit";
            details.AddItem("GroupId", groupId);
            // The header copy is forced to Sync, so the caller's real run mode travels as
            // ActualRunMode.
            details.AddItem("ActualRunMode", requestHeader.RunMode);
            MessageBase results = MessagingManager.Proxy.DoServerCommand(headerCopy, details);
            // SplitInit must answer with a SimpleMessage. Its CorrelationId goes with the later
            // calls as FakeCorrelationId.
            string correlationId = (results as SimpleMessage).CorrelationId;

            details.AddItem("FakeCorrelationId", correlationId);

            // In Sync mode the caller gets the SplitEnd answer. Otherwise the parts are sent on a
            // worker thread and the caller gets the SplitInit answer at once. Failures on that
            // thread are only logged.
            if (requestHeader.RunMode == "Sync")
            {
                return SplitAndSendFilesPostInit(headerCopy, details, out results);
            }
            else
            {
                _ = Task.Run(() =>
                {
                    try
                    {
                        SplitAndSendFilesPostInit(headerCopy, details, out results);
                    }
                    catch (Exception e)
                    {
                        Log.WriteError("Problem in SplitAndSendFiles", e);
                    }
                });

                // Return the message that indicates it is being processed separately.
                return results;
            }
        }

        private static MessageBase SplitAndSendFilesPostInit(CommonRequestHeader headerCopy, NamedStringsMessage details, out MessageBase results)
        {
            string groupId = details.GetItem("GroupId");

            SplitFileMessage file = new SplitFileMessage();

            int loop = 0;
            // Pairs are read from index 0 and stop at the first missing Client or Server item.
            // With Client0, Server0, Client2 and Server2, only the first pair is sent.
            while (details.NamedStrings.Exists(param => param.ItemName == $"Client{loop}")
                && details.NamedStrings.Exists(param => param.ItemName == $"Server{loop}"))
            {
                SplitAndSend(headerCopy, groupId, details.GetItem($"Client{loop}"), details.GetItem($"Server{loop}"));
                loop++;
            }

            NamedStringsMessage details2 = details.MakeCopy() as NamedStringsMessage;

            // headerCopy is changed in place. SplitEnd gets the same GroupId and FakeCorrelationId
            // as the parts.
            headerCopy.CommandName = "SplitEnd";
            results = MessagingManager.Proxy.DoServerCommand(headerCopy, details2);

            return results;
        }

        private static bool SplitAndSend(CommonRequestHeader header, string groupId, string sourceFileName, string targetFileName)
        {
            // The length is taken before opening, so partsCount reflects the size at that moment.
            // FileShare.ReadWrite lets the file be read while another process has it open for
            // writing.
            long fileLength = new FileInfo(sourceFileName).Length;
            using (FileStream sourceStream = new FileStream(sourceFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return SplitAndSend(header, groupId, sourceStream, targetFileName, fileLength);
            }
        }

        /// <summary>
        /// Parts are numbered from 0. Middle parts carry the known total, or -1 if the length is
        /// unknown. The last part always carries partNumber + 1, which is how SplitFileSavingFile
        /// spots the end. Example: 12582912 bytes gives partsCount 3, two full parts, and part 2 of
        /// 2097152 bytes sent with count 3.
        /// </summary>
        private static bool SplitAndSend(CommonRequestHeader header, string groupId, Stream sourceStream
                , string targetFileName, long? knownLength)
        {
            int partNumber = 0;
            int partsCount = -1;

            // 5Mb sections
            const int maxFileSize = 5242880;

            // Ensure we're starting at the front of the stream.
            sourceStream.Position = 0;

            int active = 0;
            int bytesRead = 0;

            // Setup the double-buffer
            byte[][] buffer = new byte[2][];
            buffer[0] = new byte[maxFileSize];
            buffer[1] = new byte[maxFileSize];

            if (knownLength.HasValue)
            {
                // Math.Max keeps an empty stream at 1 part.
                partsCount = Math.Max(1, (int)Math.Ceiling(((decimal)knownLength / maxFileSize)));
            }

            // Prefill active buffer, last buffer can be partially filled
            bytesRead = sourceStream.Read(buffer[active], 0, maxFileSize);

            // If the active buffer is full, read next section while the active buffer is being transmitted.
            while (bytesRead == maxFileSize)
            {
                // Pre-load the next section of the file
                int bytesInNextBuffer = sourceStream.Read(buffer[1 - active], 0, maxFileSize);
                // The length is an exact multiple of 5 MB: the last full section is sent as the
                // final part. For 10485760 bytes, part 1 goes out with count 2.
                if (bytesInNextBuffer == 0)
                {
                    // 1 more than this part's number marks the 'last packet'
                    SendSplitPart(header, groupId, partNumber, partNumber + 1, buffer[active], targetFileName);
                }
                else
                {
                    SendSplitPart(header, groupId, partNumber, partsCount, buffer[active], targetFileName);
                }

                bytesRead = bytesInNextBuffer;
                active = 1 - active;
                partNumber++;
            }

            // If no data was read on the first read then we decide to send a single empty message with 'last packet' indication
            if (bytesRead == 0)
            {
                // If parts were already sent, the loop has sent the last one with its end mark.
                // Only an empty stream gets the single null part here.
                if (partNumber == 0)
                {
                    SendSplitPart(header, groupId, 0, 1, null, targetFileName);
                }
            }
            else
            {
                // Make a duplicate array so we're not sending objects already queued up in the background
                // (and being overwritten).
                byte[] relayData = new byte[bytesRead];
                Array.Copy(buffer[active], relayData, bytesRead);
                SendSplitPart(header, groupId, partNumber, partNumber + 1, relayData, targetFileName);
            }

            return true;
        }

        /// <summary>
        /// The content is copied, so the caller's buffer can be refilled by the next read while
        /// this part is in flight. The SplitPart answer is ignored.
        /// </summary>
        private static bool SendSplitPart(CommonRequestHeader header, string groupId, int partNumber, int partsCount, byte[] partContent
                , string targetFileName)
        {
            SplitFileMessage file = new SplitFileMessage();
            file.GroupId = groupId;
            if (partContent != null)
            {
                byte[] localContent = new byte[partContent.Length];
                Array.Copy(partContent, localContent, partContent.Length);
                file.PartContent = localContent;
            }
            else
            {
                file.PartContent = null;
            }

            file.PartNumber = partNumber;
            file.PartsCount = partsCount;
            file.TargetFileName = targetFileName;
            CommonRequestHeader headerCopy = header.MakeCopy();

            headerCopy.CommandName = "SplitPart";
            MessagingManager.Proxy.DoServerCommand(headerCopy, file);
            return true;
        }

        /// <summary>
        /// Issue a command to the server and await the answer
        /// </summary>
        /// <param name="commandName">Command to be executed on server</param>
        /// <param name="runMode">Indicates how command is to be run on server.
        /// Default is to wait for server to process the command.</param>
        /// <param name="requestDetails">Request details</param>
        /// <returns>Server response - will be of type SimpleMessage
        /// if server handling of the command results in failure</returns>
        public static MessageBase DoServerCommand(string commandName, string runMode, MessageBase requestDetails)
        {
            // Any failure, including in the lock or the proxy, is logged and returned as a failed
            // SimpleMessage. Connection matches this exact MessageText, so both must change
            // together.
            try
            {
                CommonRequestHeader requestHeader = new CommonRequestHeader();

                requestHeader.CommandName = commandName;
                requestHeader.RunMode = runMode;

                CallLock.EnterReadLock();
                try
                {
                    return MessagingManager.Proxy.DoServerCommand(requestHeader, requestDetails);
                }
                finally
                {
                    CallLock.ExitReadLock();
                }
            }
            catch (Exception e)
            {
                Log.WriteError("Problem in DoServerCommand", e);

                SimpleMessage result = new SimpleMessage();
                result.Success = false;
                result.MessageText = "Problem in DoServerCommand";

                return result;
            }
        }

        /// <summary>
        /// The timer starts before OpenForTxRx, so the reported time includes opening the channel.
        /// </summary>
        public static SimpleMessage PingServer()
        {
            SimpleMessage result;
            Stopwatch timer = new Stopwatch();

            try
            {
                timer.Start();
                MessagingManager.OpenForTxRx();
                result = MessagingManager.Proxy.PingServer();
                if (result.Success)
                {
                    result.MessageText = $"Ping time is {timer.ElapsedMilliseconds}ms.";
                }
            }
            catch (Exception e)
            {
                Log.WriteError("Problem in PingServer", e);

                result = new SimpleMessage();
                result.Success = false;
                result.MessageText = "Service is unreachable.";
            }

            return result;
        }

        public static string GetInformation(string itemName)
        {
            try
            {
                // Returns null on any failure, so a caller cannot tell a failure from a null
                // answer.
                return MessagingManager.Proxy.GetInformation(itemName);
            }
            catch (Exception e)
            {
                Log.WriteError("Problem in GetInformation", e);

                return null;
            }
        }

        public static string SetInformation(string itemName, string itemValue)
        {
            try
            {
                return MessagingManager.Proxy.SetInformation(itemName, itemValue);
            }
            catch (Exception e)
            {
                Log.WriteError("Problem in SetInformation", e);

                return null;
            }
        }

        public static SimpleMessage GetDataDict(string folderName)
        {
            try
            {
                MultiPartMessage responseMsg = MessagingManager.Proxy.GetDataDict(folderName);
                // If the reassembled answer is not a SimpleMessage, this returns null.
                return MessagingManager.ProcessMultiParts(new CommonRequestHeader(), responseMsg) as SimpleMessage;
            }
            catch (Exception e)
            {
                Log.WriteError("Problem in GetDataDict", e);

                SimpleMessage result = new SimpleMessage();
                result.Success = false;
                result.MessageText = "Problem in GetDataDict";

                return result;
            }
        }
    }
}
