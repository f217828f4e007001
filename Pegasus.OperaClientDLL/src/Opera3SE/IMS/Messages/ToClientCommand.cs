/*
 * Holds the command-name strings for server-to-client calls, all prefixed "C."; member and value
 * can differ, e.g. SplitFileInit holds "C.SplitInit".
 */
namespace Pegasus.Opera3SE.IMS.Messages
{
	public struct ToClientCommand
	{
		public const string UserAdded = "C.UserAdded";
		public const string UserRemoved = "C.UserRemoved";
		public const string LogAdded = "C.LogAdded";
		public const string MultiPart = "C.MultiPart";
		public const string UpdateProgress = "C.UpdateProgress";
		public const string StoreLocalFiles = "C.StoreLocalFiles";
		public const string NoOp = "C.NoOp";
		public const string SplitFileInit = "C.SplitInit";
		public const string SplitFilePart = "C.SplitPart";
		public const string SplitFileEnd = "C.SplitEnd";
	}
}
