/*
 * Writes generated files into a destination folder for one target component and ignores calls made
 * for any other component. The constructor creates the folder and reports a failure instead of
 * throwing it. PreProcessFolder empties a subfolder on every call; unlike the source code
 * generator, it keeps no record of subfolders already cleared. GenerateFile then writes a file in
 * the platform's default encoding, or appends to it when asked to, but only while the inherited
 * ErrorCount is zero.
 */
using Pegasus.Opera3SE.OperaComponentsGenerator.Constants;
using Pegasus.Opera3SE.DataDictionaryHelper.CoreClasses;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Generators
{
    class FileAreaGenerator : CoreGenerator
    {
        private GeneratedComponents TargetComponent { get; set; }
        /// <summary>
        /// This property is public and settable, and each method reads its current value, so
        /// changing it redirects all later folder and file operations.
        /// </summary>
        public string DestinationFolder { get; set; }

        public FileAreaGenerator(GeneratedComponents targetComponent, string destination) : base(destination)
        {
            this.DestinationFolder = destination;
            this.TargetComponent = targetComponent;

            if (!Directory.Exists(this.DestinationFolder))
            {
                try
                {
                    Directory.CreateDirectory(this.DestinationFolder);
                }
                catch (Exception ex)
                {
                    ReportError("Cannot create data dictionary folder '" + this.DestinationFolder + "'. Reason: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Every call deletes the files directly inside the folder, so a repeated call for the same
        /// subpath also removes files written since the previous call.
        /// </summary>
        public override void PreProcessFolder(GeneratedComponents destination, string subPath, bool nonProjectFolder = false)
        {
            if (destination == this.TargetComponent)
            {
                string path = Path.Combine(DestinationFolder, subPath);

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                foreach (string file in Directory.GetFiles(path))
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch (Exception ex)
                    {
                        ReportError(String.Format("Error whilst deleting file '{0}'. Reason: {1}", file, ex.Message));
                    }                    
                }
            }
        }

        /// <summary>
        /// The base method is empty. While ErrorCount is non-zero this method writes nothing, and
        /// write failures are reported only as warnings.
        /// </summary>
        public override void GenerateFile(GeneratedComponents destination, string subpath, string filename, string contents, bool appendToExistingFile = false)
        {
            if (this.TargetComponent == destination)
            {
                base.GenerateFile(destination, subpath, filename, contents);

                //Check for base file generation errors first.
                if (ErrorCount == 0)
                {
                    string file = Path.Combine(DestinationFolder, subpath, filename);

                    try
                    {
                        // The non-short-circuit & gives the same result as && here. Contents are
                        // appended only when the file already exists and appending was requested;
                        // in every other case the file is created or overwritten.
                        if (File.Exists(file) & appendToExistingFile)
                            File.AppendAllText(file, contents, Encoding.Default);
                        else
                            File.WriteAllText(file, contents, Encoding.Default);
                    }
                    catch (Exception ex)
                    {
                        ReportWarning(String.Format("Cannot get access to overwrite file '{0}'. Reason: {1}", file, ex.Message));
                    }
                }
            }
        }
    }
}
