namespace Pegasus.Opera3SE.IMS.Messages
{
    /// <summary>
    /// Strings representing all the commands that are sent to all clients.
    /// </summary>
    public struct ToClientCommand
    {
        /// <summary>
        /// Tell the client that a user has logged in.
        /// Payload is a SimpleMessage.
        /// </summary>
        public const string UserAdded = "C.UserAdded";
        /// <summary>
        /// Tell the client that a user has logged out.
        /// Payload is SimpleMessage.
        /// </summary>
        public const string UserRemoved = "C.UserRemoved";
        /// <summary>
        /// Tell all the clients to add a new log entry.
        /// Payload is a ProgressMessage.
        /// </summary>
        public const string LogAdded = "C.LogAdded";
        /// <summary>
        /// A multi-part output that will be split up at the WCF layer for network performance.
        /// Payload is MultipartMessage.
        /// </summary>
        public const string MultiPart = "C.MultiPart";
        /// <summary>
        /// Update the glabal progress messages.
        /// </summary>
        public const string UpdateProgress = "C.UpdateProgress";
        /// <summary>
        /// Stores the included files in the local data/local directory.
        /// </summary>
        public const string StoreLocalFiles = "C.StoreLocalFiles";
        /// <summary>
        /// No-operation command.
        /// </summary>
        public const string NoOp = "C.NoOp";
        /// <summary>
        /// Starts the split-file commands (reserved for internal use).
        /// Payload is a SplitFileInitMessage.
        /// </summary>
        public const string SplitFileInit = "C.SplitInit";
        /// <summary>
        /// Each file-part is transmitted this was, whose Payload data is a SplitFilePartMessage.
        /// </summary>
        public const string SplitFilePart = "C.SplitPart";
        /// <summary>
        /// Ends the split-file command (reserved for internal use).
        /// Payload is a SplitFileEndMessage.
        /// </summary>
        public const string SplitFileEnd = "C.SplitEnd";
    }
}
