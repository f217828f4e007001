/*
 * Static helpers for code templating. They pick the first non-blank value, reduce text to a 64-bit
 * hash, fingerprint a folder tree or a zip file with MD5, and merge file listings from several
 * folders. GetFolderContentsHash sends zip paths to whole-file hashing and other paths to folder
 * hashing. It reports missing paths and exceptions as text beginning with "*" instead of throwing.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.IO;
using System.Text;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Helpers
{
    public static class CodeTemplatingHelper
    {
        /// <summary>
        /// Null arguments and arguments whose text is blank after trimming are skipped. For
        /// example, FirstNonEmpty(null, "  ", 5) returns "5", and an empty string is returned when
        /// nothing qualifies.
        /// </summary>
        public static string FirstNonEmpty(params object[] values)
        {
            object value = values.FirstOrDefault(v => { return v != null && !string.IsNullOrEmpty(v.ToString().Trim()); }) ?? string.Empty;
            return value.ToString();
        }

        /// <summary>
        /// Only the first 8 of MD5's 16 digest bytes are used. BitConverter reads them in the
        /// machine's byte order.
        /// </summary>
        public static ulong GetTextHashAsLong(string text)
        {
            MD5 md5 = MD5.Create();
            return BitConverter.ToUInt64(md5.ComputeHash(Encoding.UTF8.GetBytes(text)), 0);
        }

        public static string GetFolderContentsHash(string folder)
        {
            // Every branch below overwrites this value. A null folder ends up in the catch as
            // "*Error whilst obtaining hash - ...".
            string hash = "FolderError";

            try
            {
                // The test is case-insensitive and matches ".zip" anywhere in the path. The
                // lower-cased path, passed through BeforeDelimiter(".zip"), is then checked as a
                // file.
                if (folder.ToLower().Contains(".zip"))
                {
                    string zipFile = folder.ToLower().BeforeDelimiter(".zip");
                    if (File.Exists(zipFile))
                    {
                        hash = GetMD5HashFromFile(zipFile);
                    }
                    else
                    {
                        hash = "*File " + zipFile + " does not exist";
                    }
                }
                else if (Directory.Exists(folder))
                {
                    hash = GetMD5HashFromFolder(folder);
                }
                else
                {
                    hash = "*Folder " + folder + " does not exist";
                }
            }
            catch (Exception ex)
            {
                hash = "*Error whilst obtaining hash - " + ex.Message;
            }

            return hash;
        }

        private static string GetMD5HashFromFile(string filename)
        {
            using (var md5 = MD5.Create())
            {
                using (var stream = File.OpenRead(filename))
                {
                    // The result is 32 upper-case hex characters with the hyphens removed.
                    return BitConverter.ToString(
                         md5.ComputeHash(stream)).Replace("-", string.Empty);
                }
            }
        }

        private static string GetMD5HashFromFolder(string folder)
        {
            // The files are sorted so that the order Directory.GetFiles returns them in cannot
            // change the hash. Files in subfolders are included.
            string[] files = Directory.GetFiles(folder, "*", SearchOption.AllDirectories).OrderBy(p => p).ToArray();

            using (MD5 md5 = MD5.Create())
            {
                foreach (string file in files)
                {
                    // hash path
                    string relativePath = file;
                    // The path hashed is the one GetFiles returns, which starts with the folder
                    // argument. The same contents reached through a different folder string
                    // therefore give a different hash.
                    byte[] pathBytes = Encoding.UTF8.GetBytes(relativePath);
                    // Passing the input buffer as the output buffer only copies the bytes onto
                    // themselves. The running digest is what matters.
                    md5.TransformBlock(pathBytes, 0, pathBytes.Length, pathBytes, 0);

                    // hash contents
                    byte[] contentBytes = File.ReadAllBytes(file);
                    md5.TransformBlock(contentBytes, 0, contentBytes.Length, contentBytes, 0);
                }

                //Handles empty filePaths case
                md5.TransformFinalBlock(new byte[0], 0, 0);

                // md5.Hash is readable only after TransformFinalBlock. An empty folder gives the
                // digest of zero bytes.
                return BitConverter.ToString(md5.Hash).Replace("-", string.Empty);
            }
        }

        /// <summary>
        /// Only the top level of each folder is searched, and folders are processed in the order
        /// given. Duplicates are dropped with a case-sensitive List.Contains. With includePath
        /// false, a "a.txt" found in two folders appears once.
        /// </summary>
        public static string[] GetListOfFiles(string pattern, bool includePath, params string[] folders)
        {
            List<string> fileNames = new List<string>();

            foreach (string folder in folders)
            {
                string[] files = Directory.GetFiles(folder, pattern);
                
                if (!includePath)
                {
                    files = files.Select(f => Path.GetFileName(f)).ToArray();                    
                }

                foreach (string file in files)
                {
                    if (!fileNames.Contains(file))
                    {
                        fileNames.Add(file);
                    }
                }
            }            

            return fileNames.ToArray();
        }
    }
}
