using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Pegasus.Opera3SE.IMS.Messages
{
    /// <summary>
    /// Message sent to or from a remote end, containing a file-name and a binary value, maybe
    /// representing the entire contents of a file.
    /// </summary>
    [Serializable]
    public class MultiFileMessage : MessageBase
    {
        /// <summary>
        /// Construct an empty instance.
        /// </summary>
        public MultiFileMessage()
        {
            // TypeDescription is set from the runtime type, so a subclass records its own full
            // name rather than this class's name.
            this.TypeDescription = this.GetType().FullName;
            // The list starts out empty, never null, so the AddItem methods can append without a
            // null check.
            this.FileContents = new List<FileWithContent>();
        }
        /// <summary>
        /// The payload of the message.
        /// </summary>
        [DebuggerDisplay("Count = {FileContents.Count}")]
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public List<FileWithContent> FileContents { get; set; }
        /// <summary>
        /// Inserts an item into the list, compressed.
        /// </summary>
        /// <param name="itemName"></param>
        /// <param name="itemValue"></param>
        public void AddItem(string itemName, byte[] itemValue)
        {
            // The content is stored compressed. Readers must decompress it, as WriteToDisk does,
            // rather than use FileContent as raw file bytes.
            FileWithContent one = new FileWithContent
            {
                TargetFileName = itemName,
                FileContent = ByteArrayCompressionUtility.Compress(itemValue)
            };

            FileContents.Add(one);
            return;
        }
        /// <summary>
        /// Inserts an item into the list taken from a file in the file system.
        /// </summary>
        /// <param name="itemName"></param>
        /// <param name="fileName"></param>
        public void AddItem(string itemName, string fileName)
        {
            // The file is read and compressed in a single step, so FileContent holds compressed
            // bytes here as well.
            FileWithContent one = new FileWithContent
            {
                TargetFileName = itemName,
                FileContent = ByteArrayCompressionUtility.CompressFromFile(fileName)
            };

            FileContents.Add(one);
            return;
        }
        /// <summary>
        /// Adds all the items from a directory to the FileContents list.
        /// </summary>
        /// <param name="namePrefix"></param>
        /// <param name="folderName"></param>
        /// <param name="recursive"></param>
        public void AddDirectoryContents(string namePrefix, string folderName, bool recursive = false)
        {
            // First see if there are any empty directories, so include those as empty items.
            var directoryNames = new List<string>(Directory.GetDirectories(folderName, "*.*", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly));
            // Both lists use the same search depth. A directory that is left out of the scan also
            // contributes no files to the prefix check below.
            var fileNames = new List<string>(Directory.GetFiles(folderName, "*.*", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly));

            // A directory counts as empty when no file path starts with its path. The test is a
            // plain text prefix, so a file in a sibling folder with a longer name also matches.
            // For example, "C:\a\bc\x.txt" starts with "C:\a\b", so "C:\a\b" is treated as not
            // empty.
            foreach (string oneDir in directoryNames)
            {
                // Is the directory in the filenames list as being matched?
                if (!fileNames.Exists(f => f.StartsWith(oneDir)))
                {
                    // So, add the empty directory as an item with an empty string.
                    this.FileContents.Add(new FileWithContent(oneDir.Replace(folderName + @"\", namePrefix) + @"\", new byte[0]));
                }
            }

            // add all of the files in the directory.
            foreach (string oneFile in fileNames)
            {
                // The folder part of the path is replaced wherever it occurs in the string, not
                // only at the start. Unlike empty-directory entries, file entries go through
                // AddItem and are stored compressed.
                this.AddItem(oneFile.Replace(folderName + @"\", namePrefix), File.ReadAllBytes(oneFile));
            }
            return;
        }

        ///<summary>
        /// A structure containing all what is needed to contain a file name and file contents
        /// i.e. 
        /// TargetFileName - file name
        /// FileContent - byte array containing file contents.
        ///</summary>
        [Serializable]
        [DebuggerDisplay("{FileContent.Length} bytes", Name = "{TargetFileName,nq}")]
        public struct FileWithContent
        {
            /// <summary>
            /// The target file name.
            /// </summary>
            public string TargetFileName { get; set; }
            /// <summary>
            /// Holds the contents of the file
            /// </summary>
            public byte[] FileContent { get; set; }
            /// Initialise the struct.
            public FileWithContent(string fileName, byte[] fileContent)
            {
                this.TargetFileName = fileName;
                this.FileContent = fileContent;
            }
            /// Initialise the struct.
            public FileWithContent(string fileName, MemoryStream fileContent)
            {
                this.TargetFileName = fileName;
                // ToArray copies the whole buffer whatever the position is, so the rewind only
                // leaves the caller's stream positioned at its start.
                fileContent.Position = 0;
                this.FileContent = fileContent.ToArray();
            }
            /// <summary>
            /// Initialise the item, by reading the contents of the sourceFile.
            /// </summary>
            /// <param name="fileName"></param>
            /// <param name="sourceFile"></param>
            public FileWithContent(string fileName, string sourceFile)
            {
                this.TargetFileName = fileName;
                // Unlike the AddItem overloads, this constructor stores the raw, uncompressed file
                // bytes. WriteToDisk always decompresses, so the two must not be mixed.
                this.FileContent = File.ReadAllBytes(sourceFile);
            }
            /// <summary>
            /// Write the file-contents to disk.
            /// </summary>
            public void WriteToDisk()
            {
                this.WriteToDisk(this.TargetFileName);
            }
            /// <summary>
            /// Write the file-contents to disk.
            /// </summary>
            public void WriteToDisk(string targetOverride)
            {
                ByteArrayCompressionUtility.DecompressToFile(this.FileContent, targetOverride);

                // The content is dropped after writing, so a second write of the same item has no
                // data to use. Because this is a struct, only the copy it was called on is
                // cleared, and a copy read out of a List is not the element stored in it.
                this.FileContent = null;
                return;
            }
        }
    }
}
