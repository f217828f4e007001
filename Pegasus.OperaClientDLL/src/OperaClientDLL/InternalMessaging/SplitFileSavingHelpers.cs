/*
 * Coordinates split-file saving across groups: AddGroup registers a group id, ProcessPart routes
 * each part to its group and file, and CloseGroup closes that group's files, removes it,
 * acknowledges the server and compacts memory. All three entry points take one shared lock, so
 * parts from different threads are written one at a time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.OperaClientDLL.InternalMessaging
{
	static class SplitFileSavingHelpers
	{
		static List<SplitFileSavingGroup> _groups;
		static object _lock;

		static SplitFileSavingHelpers()
		{
			_lock = new object();
			_groups = new List<SplitFileSavingGroup>();
		}


		//
		// Start off the saving process
		//
		internal static bool AddGroup(NamedStringsMessage message)
		{
			lock (_lock)
			{
				var groupId = message.GetItem("GroupId");
				// Duplicates aren't checked: adding the same id twice leaves two groups, and
				// lookups only find the first.
				return AddGroup(groupId);
			}
		}


		//
		// Process a file part
		//
		internal static bool ProcessPart(SplitFileMessage message)
		{
			lock (_lock)
			{
				bool retVal = true;
				// Write the data
				retVal = WriteData(message.GroupId, message.TargetFileName, message.PartContent, message.PartNumber, message.PartsCount);

				if (!retVal)
					Debug.WriteLine("SFSH.PP FAILED - " + message.GroupId);
				return retVal;
			}
		}


		//
		// Clean-up when the process is completed
		//
		internal static bool CloseGroup(NamedStringsMessage message)
		{
			lock (_lock)
			{
				var groupId = message.GetItem("GroupId");
				return CloseGroup(groupId);
			}
		}


		private static bool WriteData(string groupId, string fileName, byte[] data, int partNumber, int partsCount)
		{
			// Returns false when no group has this id, e.g. a part arriving before AddGroup or
			// after CloseGroup.
			bool retVal = _groups.FirstOrDefault(gr => gr.GroupId == groupId)?.WriteData(fileName, data, partNumber, partsCount) ?? false;
			return retVal;
		}


		private static bool AddGroup(string groupId)
		{
			_groups.Add(new SplitFileSavingGroup(groupId));
			return true;
		}


		private static bool CloseGroup(string groupId)
		{
			var group = _groups.FirstOrDefault(gr => gr.GroupId == groupId);

			// The acknowledgement below is still sent when no group matched.
			if (group != null)
			{
				group.CloseFiles();
				_groups.Remove(group);
			}
		
			//
			// Send an acknowledgement message asynchronously
			//
			Task.Run(() => SendGroupAck(groupId));

			//
			// Reduce memory footprint
			//
			System.Runtime.GCSettings.LargeObjectHeapCompactionMode = System.Runtime.GCLargeObjectHeapCompactionMode.CompactOnce;
			// Runs the full blocking collection that applies the CompactOnce setting above,
			// compacting the large object heap once.
			GC.Collect();

			return true;
		}


		//
		// Acknowledge completion of the file save task
		//
		static void SendGroupAck(string groupId)
		{
			//
			// Create and send a new message
			//
			CommonRequestHeader requestHeader1 = new CommonRequestHeader();
			NamedStringsMessage requestDetails1 = new NamedStringsMessage();
			requestHeader1.CommandName = "UserSession.AckSplitFilesSaved";
			// Runs on a pool thread through Task.Run, so the caller returns without waiting and
			// _lock is not held while the server handles it.
			requestHeader1.RunMode = "Sync";
			requestDetails1.AddItem("GroupId", groupId);
			MessageTx.DoServerCommand(requestHeader1, requestDetails1);
		}
	}
}
