/*
 * Holds the files of one split file group, opening a file the first time a part names it and
 * passing each part to that file by name; CloseFiles closes them all and leaves the group
 * unusable.
 */
namespace Pegasus.OperaClientDLL.InternalMessaging
{
    using System.Collections.Generic;
    using System.Linq;

    internal class SplitFileSavingGroup
    {
        private List<SplitFileSavingFile> _files;
        internal string GroupId { get; private set; }

        internal SplitFileSavingGroup(string groupId)
        {
            GroupId = groupId;
            _files = new List<SplitFileSavingFile>();
        }

        internal bool WriteData(string fileName, byte[] data, int partNumber, int partsCount)
        {
            // Files are matched by exact name, so a later part with the same name adds to the file
            // that is already open.
            if (!_files.Exists(fi => fi.FileName == fileName))
            {
                AddFile(fileName);
            }

            SplitFileSavingFile file = _files.FirstOrDefault(fi => fi.FileName == fileName);
            return file?.WriteData(data, partNumber, partsCount) ?? false;
        }

        internal void CloseFiles()
        {
            foreach (SplitFileSavingFile fi in _files)
            {
                fi.Close();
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
