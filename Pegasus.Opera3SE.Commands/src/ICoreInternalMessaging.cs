using Pegasus.Opera3SE.IMS.Messages;
using System.IO;

namespace Pegasus.Opera3SE.Commands
{
    /// <summary>
    /// Provide from Core to Pegasus Server Commands instances the same-service/core internal
    /// message sending system.
    /// </summary>
    public interface ICoreInternalMessaging
    {
        //Internal Service Messaging
        bool SendMessage(CommonRequestHeader header, MessageBase details, bool guaranteed);

        //Does not occur when migration is running, progress while migration is running is ignored.
        bool SendProgress(CommonRequestHeader originalHeader, ProgressMessage details, bool guaranteed);

        /// <summary>
        /// The returned group id ties later calls together. Pass it, with the same header, to
        /// SplitAndSend, WaitUntilSplitGroupSaved and EndSplitGroup.
        /// </summary>
        string BeginSplitGroup(CommonRequestHeader header);

        void WaitUntilSplitGroupSaved(CommonRequestHeader header, string groupId);

        void EndSplitGroup(CommonRequestHeader header, string groupId);

        /// <summary>
        /// The source is read from a named file, and the parts are sent under targetFileName within
        /// the given group.
        /// </summary>
        bool SplitAndSend(CommonRequestHeader header, string groupId, string sourceFileName, string targetFileName);

        bool SplitAndSend(CommonRequestHeader header, string groupId, byte[] sourceData, string targetFileName);

        /// <summary>
        /// knownLength is nullable for streams whose length cannot be read up front.
        /// </summary>
        bool SplitAndSend(CommonRequestHeader header, string groupId, Stream sourceStream, string targetFileName, long? knownLength = null);
    }
}
