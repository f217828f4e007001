namespace Pegasus.OperaClientDLL.InternalMessaging
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime;
    using System.Threading.Tasks;
    using Pegasus.Opera3SE.IMS.Messages;

    /// <summary>
    /// This class collects parts of a file being downloaded in small chunks
    /// it then saves the data in the client-specified location, once the 
    /// download is complete.
    /// </summary>
    internal static class SplitFileSavingHelpers
    {
        /// <summary>
        /// _groups is only touched under _lock.
        /// </summary>
        private static List<SplitFileSavingGroup> _groups;
        private static object _lock;

        static SplitFileSavingHelpers()
        {
            _lock = new object();
            _groups = new List<SplitFileSavingGroup>();
        }

        internal static bool AddGroup(NamedStringsMessage message)
        {
            lock (_lock)
            {
                // Duplicate GroupIds are not checked. A second group with the same id is never
                // found, because lookups take the first.
                return AddGroup(message.GetItem("GroupId"));
            }
        }

        internal static bool ProcessPart(SplitFileMessage message)
        {
            lock (_lock)
            {
                return WriteData(message.GroupId, message.TargetFileName, message.PartContent, message.PartNumber, message.PartsCount);
            }
        }

        internal static bool CloseGroup(NamedStringsMessage message)
        {
            lock (_lock)
            {
                return CloseGroup(message.GetItem("GroupId"));
            }
        }

        private static bool WriteData(string groupId, string fileName, byte[] data, int partNumber, int partsCount)
        {
            // A part for an unknown or already closed group is dropped and returns false.
            SplitFileSavingGroup group = _groups.FirstOrDefault(gr => gr.GroupId == groupId);
            return group?.WriteData(fileName, data, partNumber, partsCount) ?? false;
        }

        private static bool AddGroup(string groupId)
        {
            _groups.Add(new SplitFileSavingGroup(groupId));
            return true;
        }

        private static bool CloseGroup(string groupId)
        {
            // An unknown group still gets an acknowledgement and returns true. Closing deletes any
            // file whose last part did not arrive.
            SplitFileSavingGroup group = _groups.FirstOrDefault(gr => gr.GroupId == groupId);

            if (group != null)
            {
                group.CloseFiles();
                _groups.Remove(group);
            }

            // Separate thread so we don't stall the client DLL
            // after closing files.
            _ = Task.Run(() => SendGroupAck(groupId));

            // The GC doesn't seem to clean up the byte arrays that were
            // on the LOH so we force an LOH collection.
            GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
            // CompactOnce applies to the next blocking full collection, which this call makes
            // while _lock is still held.
            GC.Collect();

            return true;
        }

        /// <summary>
        /// The write lock waits until no call holds the read lock. The DoServerCommand below enters
        /// the read lock again on this thread, which LockRecursionPolicy.SupportsRecursion allows.
        /// </summary>
        private static void SendGroupAck(string groupId)
        {
            CommonRequestHeader requestHeader = new CommonRequestHeader();
            NamedStringsMessage requestDetails = new NamedStringsMessage();

            requestHeader.CommandName = "UserSession.AckSplitFilesSaved";
            requestHeader.RunMode = "Sync";
            requestDetails.AddItem("GroupId", groupId);

            // Sent only when no command awaits its answer: a server under Mono takes what comes while
            // it awaits the answer to its own C.SplitEnd as that answer (the command's end tells that
            // the group was saved).
            MessageTx.CallLock.EnterWriteLock();
            try
            {
                _ = MessageTx.DoServerCommand(requestHeader, requestDetails);
            }
            finally
            {
                MessageTx.CallLock.ExitWriteLock();
            }
        }
    }
}
