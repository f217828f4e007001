/*
 * Caches generated file contents on disk under one folder so that later runs can reuse them when
 * nothing has changed. Each cached file has a sidecar file with the same name and a "version"
 * extension, holding the text "templateKey|contentsKey". GenerateProjectFile writes both files,
 * but only when a contents key is given. Exists treats a cached copy as valid only when both files
 * are present and the sidecar text matches the requested keys exactly. FileContents reads the
 * cached text only after that check passes. Reset calls DeleteContents on the folder and reports
 * any error text it returns.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.OperaComponentsGenerator.Constants;
using System;
using System.IO;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Generators
{
    class CachedFilesGenerator : CoreGenerator
    {
        /// <summary>
        /// Root folder for the cache; every cached path is built by combining it with a subpath and
        /// a file name.
        /// </summary>
        private string CachedFilesFolder { get; set; }

        /// <summary>
        /// The folder is created here without a try block, so a failure to create it throws out of
        /// the constructor instead of being reported.
        /// </summary>
        public CachedFilesGenerator(string destination) : base(destination)
        {
            this.CachedFilesFolder = destination;

            if (!Directory.Exists(destination))
            {
                Directory.CreateDirectory(destination);
            }
        }

        public void Reset()
        {
            if (Directory.Exists(this.CachedFilesFolder))
            {
                string errors = string.Empty;

                new DirectoryInfo(this.CachedFilesFolder).DeleteContents(ref errors);

                if (!string.IsNullOrEmpty(errors))
                {
                    ReportError("Unable to delete the contents of " + this.CachedFilesFolder + ". Reason: " + errors);
                }
            }
        }

        /// <summary>
        /// Nothing is cached when contentsKey is empty, and by default it is empty. The contents
        /// file is written before its version file, and any failure becomes a warning rather than
        /// an error, so generation carries on.
        /// </summary>
        public override void GenerateProjectFile(GeneratedComponents destination, string subpath, string filename, string contents, string contentsKey = "", string templateKey = "")
        {
            if (!string.IsNullOrEmpty(contentsKey))
            {
                try
                {
                    //Ensure the sub folder exists
                    CreateProjectFolder(subpath);
                    File.WriteAllText(GetProjectFileName(subpath, filename), contents);
                    File.WriteAllText(GetFileVersionFileName(subpath, filename), GetFileVersionText(contentsKey, templateKey));
                }
                catch (Exception ex)
                {
                    ReportWarning("Cannot cache file " + filename + ". Reason: " + ex.Message);                    
                }
            }
        }

        /// <summary>
        /// Any exception, such as an invalid path or a locked file, is swallowed and the method
        /// returns false, so a cache problem is treated as a miss.
        /// </summary>
        public bool Exists(string subpath, string filename, string contentsKey, string templateKey)
        {
            var result = false;

            try
            {
                if (File.Exists(GetProjectFileName(subpath, filename)))
                {
                    var key = GetFileVersionFileName(subpath, filename);

                    if (File.Exists(key))
                    {
                        result = File.ReadAllText(key) == GetFileVersionText(contentsKey, templateKey);
                    }
                }
            }
            catch { }

            return result;
        }

        /// <summary>
        /// Returns an empty string for a cache miss, for a read failure and for a cached file that
        /// really is empty, so callers cannot tell these cases apart.
        /// </summary>
        public string FileContents(string subpath, string filename, string contentsKey, string templateKey)
        {
            string result = string.Empty;

            if (this.Exists(subpath, filename, contentsKey, templateKey))
            {
                try
                {
                    result = File.ReadAllText(GetProjectFileName(subpath, filename));
                }
                catch (Exception ex)
                {
                    ReportError("Cannot read from cached file " + filename + ". Reason: " + ex.Message);
                }
            }

            return result;
        }

        private void CreateProjectFolder(string subpath)
        {
            string path = Path.Combine(this.CachedFilesFolder, subpath);

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        private string GetProjectFileName(string subpath, string filename)
        {
            return Path.Combine(this.CachedFilesFolder, subpath, filename);
        }

        /// <summary>
        /// Example: subpath "Models" with "Customer.cs" gives Models\Customer.version under the
        /// cache folder. "Customer.sql" in the same subpath maps to that same version file.
        /// </summary>
        private string GetFileVersionFileName(string subpath, string filename)
        {
            return Path.Combine(this.CachedFilesFolder, subpath, Path.ChangeExtension(filename, "version"));
        }

        /// <summary>
        /// Example: templateKey "T1" and contentsKey "abc" give "T1|abc". Changing either key makes
        /// Exists return false for files cached under the old keys.
        /// </summary>
        private string GetFileVersionText(string contentsKey, string templateKey)
        {
            return templateKey + "|" + contentsKey;
        }
    }
}
