/*
 * Bundles files as target names paired with their bytes, so they can travel in one message and be
 * written out at the receiving end. Files are added one at a time from arrays, streams or files,
 * or in bulk from a folder. Each FileWithContent later writes itself to disk through
 * ByteArrayCompressionUtility, which creates the target folder first.
 */
using Pegasus.Opera3SE.IMS.Utilities;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Pegasus.Opera3SE.IMS.Messages
{
	[Serializable]
	public class MultiFileMessage : MessageBase
	{
		public MultiFileMessage()
		{
			TypeDescription = GetType().FullName;
			FileContents = new List<FileWithContent>();
		}

		[DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
		[DebuggerDisplay("Count = {FileContents.Count}")]
		public List<FileWithContent> FileContents { get; set; }

		[Serializable]
		[DebuggerDisplay("{FileContent.Length} bytes", Name = "{TargetFileName,nq}")]
		public struct FileWithContent
		{
			public string TargetFileName { get; set; }
			public byte[] FileContent { get; set; }

			public FileWithContent(string fileName, byte[] fileContent)
			{
				TargetFileName = fileName;
				FileContent = fileContent;
			}
			public FileWithContent(string fileName, MemoryStream fileContent)
			{
				TargetFileName = fileName;
				fileContent.Position = 0;
				FileContent = fileContent.ToArray();
			}
			public FileWithContent(string fileName, string sourceFile)
			{
				TargetFileName = fileName;
				FileContent = File.ReadAllBytes(sourceFile);
			}

			public void WriteToDisk()
			{
				WriteToDisk(TargetFileName);
			}

			public void WriteToDisk(string targetOverride)
			{
				ByteArrayCompressionUtility.DecompressToFile(FileContent, targetOverride);
				// FileContent is cleared after writing. FileWithContent is a struct, so this
				// clears only the instance the call was made on; an entry fetched from the list
				// through its indexer is a copy, and the stored entry keeps its bytes.
				FileContent = null;
			}
		}

		public void AddItem(string itemName, byte[] itemValue)
		{
			FileWithContent newItem = new FileWithContent()
			{
				TargetFileName = itemName,
				FileContent = ByteArrayCompressionUtility.Compress(itemValue)
			};
			FileContents.Add(newItem);
		}

		public void AddItem(string itemName, string fileName)
		{
			FileWithContent newItem = new FileWithContent()
			{
				TargetFileName = itemName,
				FileContent = ByteArrayCompressionUtility.CompressFromFile(fileName)
			};
			FileContents.Add(newItem);
		}

		/// <summary>
		/// Makes names relative by replacing folderName plus a backslash with namePrefix. For
		/// example, folder C:\Data with prefix "pkg\" turns C:\Data\a\b.txt into pkg\a\b.txt.
		/// </summary>
		public void AddDirectoryContents(string namePrefix, string folderName, bool recursive = false)
		{
			var searchOption = recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
			var dirNames = new List<string>(Directory.GetDirectories(folderName, "*.*", searchOption));
			var fileNames = new List<string>(Directory.GetFiles(folderName, "*.*", searchOption));

			// If any directories are empty, add a container entry
			foreach (var oneDir in dirNames)
			{
				// A folder counts as empty when no listed file path starts with the folder plus a
				// backslash. It is then added as a zero-byte entry whose name ends in a backslash.
				// In top-level mode only top-level files are listed, so every subfolder gets such
				// an entry.
				if (!fileNames.Exists(f => f.StartsWith(oneDir + @"\")))
					FileContents.Add(new FileWithContent(oneDir.Replace(folderName + @"\", namePrefix) + @"\", new byte[0]));
			}
			foreach (var oneFile in fileNames)
			{
				AddItem(oneFile.Replace(folderName + @"\", namePrefix), File.ReadAllBytes(oneFile));
			}
		}
	}
}
