/*
 * Thin wrappers that copy or delete folder contents through the CopyContentsFrom and
 * DeleteContents extensions on DirectoryInfo. Each returns a bool and passes error text back
 * through the ref errorMessage.
 */
using System.IO.Compression;
using System.IO;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Helpers
{
    public static class FileHelper
    {
        public static bool CopyFolderContents(string source, string destination, bool recursive, ref string errorMessage, string searchPattern = "*.*", bool overwriteIfExists = false)
        {
            // The destination is created first so that the DirectoryInfo refers to an existing
            // folder. The source is not checked here.
            if(!Directory.Exists(destination))
            {
                Directory.CreateDirectory(destination);
            }

            DirectoryInfo destinationInfo = new DirectoryInfo(destination);

            return destinationInfo.CopyContentsFrom(source, recursive, ref errorMessage, searchPattern, overwriteIfExists);
        }

        public static bool DeleteFolderContents(string folderName, ref string errorMessage)
        {
            // The folder's existence is not checked here, so that case is left to DeleteContents.
            DirectoryInfo directoryInfo = new DirectoryInfo(folderName);
            
            return directoryInfo.DeleteContents(ref errorMessage);
        }
    }
}
