using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.InternalMessaging;
using Pegasus.Opera3SE.Sessions;
using System;
using System.IO;

namespace Pegasus.Opera3SE
{
	/// <summary>
	/// This is an internal class that should not be referenced
	/// by code that is not shipped with Opera3SE. 
	/// </summary>
	class CoreInternalMessaging : MarshalByRefObject, ICoreInternalMessaging
	{
		bool ICoreInternalMessaging.SendMessage(CommonRequestHeader header, MessageBase details, bool guaranteed)
		{
			return InternalMessagingManager.SendMessage(header, details, guaranteed);
		}

		bool ICoreInternalMessaging.SendProgress(CommonRequestHeader originalHeader, ProgressMessage details, bool guaranteed)
		{
			// The command name is set on copies, so the caller's header and message keep their own
			// command name.
			CommonRequestHeader header = originalHeader.MakeCopy();
			ProgressMessage progressMessage = (ProgressMessage)((MessageBase)details).MakeCopy();
			header.CommandName = "C.UpdateProgress";
			return InternalMessagingManager.SendMessage(header, progressMessage, guaranteed);
		}

		// Split file handling
		string ICoreInternalMessaging.BeginSplitGroup(CommonRequestHeader header)
		{
			// The init message goes out before the session starts counting the group, and the
			// returned id must be passed to the later split calls.
			string newGroupId = Utils.TaggedGuid("sfg");

			// Initiate split
			NamedStringsMessage init = new NamedStringsMessage() ;
			init.AddItem("GroupId", newGroupId);
			CommonRequestHeader initHeader = header.MakeCopy();
			initHeader.CommandName = "C.SplitInit";
			InternalMessagingManager.SendMessage(initHeader, init, false);

			// Start counting
			SessionManager.AddSplitGroup(header.UserSessionId, newGroupId);

			return newGroupId;
		}

		void ICoreInternalMessaging.EndSplitGroup(CommonRequestHeader header, string groupId)
		{
			// End split - the recipient determine when all messages have been received
			NamedStringsMessage init = new NamedStringsMessage();
			init.AddItem("GroupId", groupId);
			CommonRequestHeader initHeader = header.MakeCopy();
			initHeader.CommandName = "C.SplitEnd";
			InternalMessagingManager.SendMessage(initHeader, init, false);
		}

		/// <summary>
		/// Keyed by the header's session id and the group id returned by BeginSplitGroup.
		/// </summary>
		void ICoreInternalMessaging.WaitUntilSplitGroupSaved(CommonRequestHeader header, string groupId)
		{
			SessionManager.WaitUntilSplitFileGroupDone(header.UserSessionId, groupId);
		}

		/// <summary>
		/// The content is copied because SplitAndSend reuses its two read buffers; without the copy
		/// the next read would overwrite a part still held by the message. Null content is passed
		/// on as null for an empty source.
		/// </summary>
		private bool SendSplitPart(CommonRequestHeader header, string groupId, int partNumber, int partsCount, byte[] partContent, string targetFileName)
		{
            SplitFileMessage details = new SplitFileMessage();
            details.GroupId = groupId;

            if (partContent != null)
            {
                byte[] tempCopy = new byte[partContent.Length];

                Array.Copy(partContent, tempCopy, partContent.Length);

                details.PartContent = tempCopy;
            }
            else
            {
                details.PartContent = null;
            }

            details.PartNumber = partNumber;
            details.PartsCount = partsCount;
            details.TargetFileName = targetFileName;

            CommonRequestHeader requestHeader = header.MakeCopy();
            requestHeader.CommandName = "C.SplitPart";

            return InternalMessagingManager.SendMessage(requestHeader, details, false);
		}

		bool ICoreInternalMessaging.SplitAndSend(CommonRequestHeader header, string groupId, string sourceFileName, string targetFileName)
		{
			// The length is taken first so that every part, not just the last, can carry the total
			// parts count. FileShare.ReadWrite lets the file be read while another handle has it
			// open for writing.
			long sourceSize = new FileInfo(sourceFileName).Length;

			using (FileStream source = new FileStream(sourceFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				return ((ICoreInternalMessaging)this).SplitAndSend(header, groupId, source, targetFileName, sourceSize);
			}
		}

		bool ICoreInternalMessaging.SplitAndSend(CommonRequestHeader header, string groupId, byte[] sourceData, string targetFileName)
		{
			using (MemoryStream source = new MemoryStream(sourceData))
			{
				return ((ICoreInternalMessaging)this).SplitAndSend(header, groupId, source, targetFileName, sourceData.Length);
			}
		}

		/// <summary>
		/// Parts count rule: the last part always carries partNumber + 1; earlier parts carry the
		/// computed total, or -1 when the length is unknown. Example: 12 MB in 5 MB chunks gives
		/// ceil(12 / 5) = 3 parts of 5, 5 and 2 MB.
		/// </summary>
		bool ICoreInternalMessaging.SplitAndSend(CommonRequestHeader header, string groupId, Stream sourceStream, string targetFileName, long? knownLength)
		{
			int partNumber = 0;
			int targetPartsCount = -1;

			const int chunkSize = 5 * 1024 * 1024;
			int count = 0;

			// Reading always starts from the beginning of the stream, so it must be seekable.
			sourceStream.Position = 0;

			// Double buffered reading
			int i = 0;
			byte[][] chunks = new byte[2][];
			chunks[0] = new byte[chunkSize];
			chunks[1] = new byte[chunkSize];

			// Knowing total length allows current total for progress
			if (knownLength != null)
			{
				 // A known length of zero still gives one part, matching the single empty part
				 // sent below.
				 targetPartsCount = Math.Max(1, (int)Math.Ceiling((double)knownLength / (double)chunkSize));
			}

			// Read initial chunk
			count = sourceStream.Read(chunks[i], 0, chunkSize);
			// Only a full buffer can be followed by more data, so only full chunks need the
			// look-ahead read.
			while (count == chunkSize)
			{
				// Read next chunk first, to determine if this is the last
				int newcount = sourceStream.Read(chunks[1-i], 0, chunkSize);
				if (newcount == 0)
				{
					// Current chunk is the last, since there are no more
					// bytes available
					if (!SendSplitPart(header, groupId, partNumber, partNumber + 1, chunks[i], targetFileName)) return false;
				}
				else
				{
					// New buffer is full, so current chunk can't be the last
					if (!SendSplitPart(header, groupId, partNumber, targetPartsCount, chunks[i], targetFileName)) return false;
				}

				count = newcount;
				// Swaps buffers so the chunk just read becomes the current one.
				i = 1 - i;
				partNumber++;
			}

			// Zero here means either an empty stream or a length that is an exact multiple of the
			// chunk size. Example: 10 MB sends two parts, and the second was already sent with
			// count 2 when the look-ahead read returned 0.
			if (count == 0)
			{
				// We reached the end of the stream, so the previous chunk was the last
				// unless there was no content at all
				if (partNumber == 0)
				{
					// Empty file
					if (!SendSplitPart(header, groupId, 0, 1, null, targetFileName)) return false;
				}
			}
			else
			{
				// Final small chunk
				byte[] partContent = new byte[count];
				// Only the bytes actually read are copied, so the last part carries no leftover
				// data from the reused buffer.
				Array.Copy(chunks[i], partContent, count);
				if (!SendSplitPart(header, groupId, partNumber, partNumber + 1, partContent, targetFileName)) return false;
			}

			// True only when every part was sent; the first failed send stops the loop and returns
			// false.
			return true;
		}

		public override object InitializeLifetimeService()
		{
			return null;
		}
	}
}
