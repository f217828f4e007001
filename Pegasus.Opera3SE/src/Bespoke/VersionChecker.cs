/*
 * Fingerprints a folder tree. Each file's contents are hashed with SHA-256 in full-path order, the
 * hashes are concatenated and hashed again, and the result becomes an upper-case hex string,
 * optionally written to a key file inside the folder. GetExistingKey reads such a file back, so a
 * stored key can be compared with a freshly made one.
 */
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Pegasus.Opera3SE.SPT;

namespace Pegasus.Opera3SE.Bespoke
{
    /// <summary>
    /// Builds a hash key over the contents of a folder, to detect changes.
    /// </summary>
    internal class VersionChecker
    {
        internal string MakeKeyFromFolder(string source, string keyFileNameOnly = null)
        {
            if (Directory.Exists(source))
            {
                DirectoryInfo directory = new DirectoryInfo(source);
                SHA256 sha = new SHA256Managed();
                ByteStream hashes = new ByteStream(null, null);

                List<FileInfo> files = new List<FileInfo>(directory.GetFiles("*", SearchOption.AllDirectories));
                // Sorting by full path makes the key independent of the order in which the file
                // system lists files.
                files.Sort((a, b) => a.FullName.CompareTo(b.FullName));

                // The key file and any file ending in buildlog.txt are skipped, so writing the key
                // does not change the next key.
                foreach (FileInfo file in files)
                {
                    // Skip the key file itself and the build log
                    if (!file.Name.EndsWith(keyFileNameOnly ?? "buildlog.txt") && !file.Name.EndsWith("buildlog.txt"))
                    {
                        using (FileStream stream = File.OpenRead(file.FullName))
                        {
                            hashes.Append(sha.ComputeHash(stream));
                        }
                    }
                }

                byte[] hash = sha.ComputeHash(hashes.GetContentsAndClear());
                string key = HexStringFromBytes(hash);
                // An empty folder yields "x" instead of a hash over nothing.
                if (files.Count == 0)
                {
                    key = "x";
                }

                if (!string.IsNullOrEmpty(keyFileNameOnly))
                {
                    File.WriteAllText(Path.Combine(source, keyFileNameOnly), key);
                }

                return key;
            }

            // A missing folder returns null and writes no key file.
            return null;
        }

        internal string GetExistingKey(string keyFileName)
        {
            if (File.Exists(keyFileName))
            {
                return File.ReadAllText(keyFileName).Trim();
            }

            return null;
        }

        private string HexStringFromBytes(byte[] bytes)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in bytes)
            {
                sb.Append(b.ToString("X2"));
            }

            return sb.ToString();
        }
    }
}
