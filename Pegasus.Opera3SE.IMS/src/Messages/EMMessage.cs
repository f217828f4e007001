/*
 * Bundles control XML with named text and binary content. All three AddContentBinary overloads end
 * in the same dictionary, taking bytes directly, from a memory stream, or read from a file.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Pegasus.Opera3SE.IMS.Messages
{
    [Serializable]
    public class EMMessage : MessageBase
    {
        public string ControlXML { get; set; }

        public Dictionary<string, string> ContentStrings { get; set; }

        public Dictionary<string, byte[]> ContentBinaries { get; set; }

        public EMMessage()
        {
            this.TypeDescription = this.GetType().FullName;
            this.ContentStrings = new Dictionary<string, string>();
            this.ContentBinaries = new Dictionary<string, byte[]>();
        }
        
        /// <summary>
        /// Dictionary.Add throws on a name already present, as do all the binary overloads.
        /// </summary>
        public void AddContentString(string itemName, string itemContent)
        {
            ContentStrings.Add(itemName, itemContent);
        }

        public void AddContentBinary(string fileName, byte[] fileContent)
        {
            ContentBinaries.Add(fileName, fileContent);
        }

        /// <summary>
        /// ToArray copies the stream's whole content regardless of position; the reset leaves the
        /// caller's stream rewound.
        /// </summary>
        public void AddContentBinary(string fileName, MemoryStream fileContent)
        {
            fileContent.Position = 0;
            ContentBinaries.Add(fileName, fileContent.ToArray());
        }

        /// <summary>
        /// Reads the whole source file into memory at call time, so later changes to the file are
        /// not seen.
        /// </summary>
        public void AddContentBinary(string fileName, string sourceFile)
        {
            ContentBinaries.Add(fileName, File.ReadAllBytes(sourceFile));
        }
    }
}
