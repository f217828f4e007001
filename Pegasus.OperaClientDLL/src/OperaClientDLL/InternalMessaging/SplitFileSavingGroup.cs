/*
 * Tracks the files of one transfer group, keyed by file name. WriteData creates a
 * SplitFileSavingFile on the first part seen for a name and forwards every part to it. CloseFiles
 * closes each file and then drops the list, so the group cannot take further data.
 */
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.OperaClientDLL.InternalMessaging
{
	class SplitFileSavingGroup
	{
		List<SplitFileSavingFile> _files;
		internal string GroupId { get; private set; }

		internal SplitFileSavingGroup(string groupId)
		{
			GroupId = groupId;
			_files = new List<SplitFileSavingFile>();
		}

		internal bool WriteData(string fileName, byte[] data, int partNumber, int partsCount)
		{
			// Create the file in the group if it doesn't already exist
			if (!_files.Exists(fi => fi.FileName == fileName))
			{
				AddFile(fileName);
			}

			// Write the data to the file
			bool retVal = _files.FirstOrDefault(fi => fi.FileName == fileName)?.WriteData(data, partNumber, partsCount) ?? false;
			return retVal;
		}


		internal void CloseFiles()
		{
			foreach (var file in _files)
			{
				file.Close();
			}

			_files = null;
		}


		private bool AddFile(string fileName)
		{
			_files.Add(new SplitFileSavingFile(fileName));
			return true;
		}
	}
}
