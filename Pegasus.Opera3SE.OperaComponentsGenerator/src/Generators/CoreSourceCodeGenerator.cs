/*
 * Writes generated source files into folders next to a project file, for one target component
 * only. Calls made for any other component are ignored. PreProcessFolder must run before files are
 * written to a subfolder: it creates the folder and clears it. AllSubPaths makes sure that
 * clearing happens only the first time a subpath is seen, so files written earlier in the run are
 * not wiped. GenerateProjectFile then writes each file, overwriting any existing copy and logging
 * that it has done so.
 */
using Pegasus.Opera3SE.OperaComponentsGenerator.Constants;
using Pegasus.Opera3SE.DataDictionaryHelper.CoreClasses;
using System;
using System.Collections.Generic;
using System.IO;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Generators
{
    class CoreSourceCodeGenerator : CoreGenerator
    {
        /// <summary>
        /// This is the path of a project file; only its directory is used, as the root for every
        /// subpath.
        /// </summary>
        private string DestinationCodeProject { get; set; }
        private GeneratedComponents TargetComponent { get; set; }

        /// <summary>
        /// Records which subpaths have already been cleared. A subpath is added on every call, so
        /// duplicates build up, but Contains is unaffected by them.
        /// </summary>
        List<string> AllSubPaths { get; set; } = new List<string>();

        public CoreSourceCodeGenerator(GeneratedComponents outputComponent, string destination) : base(destination)
        {
            this.DestinationCodeProject = destination;
            this.TargetComponent = outputComponent;
        }

        public override void PreProcessFolder(GeneratedComponents destination, string subPath, bool nonProjectFolder = false)
        {
            if (destination == this.TargetComponent)
            {
                if (!AllSubPaths.Contains(subPath))
                {
                    // Example: a destination of "Gen\App.csproj" with subPath "Models" gives
                    // "Gen\Models".
                    string path = Path.Combine(Path.GetDirectoryName(DestinationCodeProject), subPath);

                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }

                    // Only files directly inside the folder are deleted; nested folders are left
                    // alone. A failed delete is reported as an error and the loop moves on to the
                    // next file.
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

                AllSubPaths.Add(subPath);
            }
        }

        /// <summary>
        /// contentsKey and templateKey are not used here. If PreProcessFolder has not created the
        /// subfolder, WriteAllText throws and the failure is reported as an error.
        /// </summary>
        public override void GenerateProjectFile(GeneratedComponents destination, string subpath, string filename, string contents, string contentsKey = "", string templateKey = "")
        {
            if (this.TargetComponent == destination)
            {
                base.GenerateProjectFile(destination, subpath, filename, contents);

                string file = Path.Combine(Path.GetDirectoryName(DestinationCodeProject), subpath, filename);

                if (File.Exists(file))
                {
                    ReportFeedback(GeneratorFeedbackType.LogInformation, string.Format("Source file '{0}' already exists. This will be overridden.", file));
                }

                try
                {
                    File.WriteAllText(file, contents);
                }
                catch (Exception ex)
                {
                    ReportError(String.Format("Cannot get access to overwrite file '{0}'. Reason: {1}", file, ex.Message));
                }
            }
        }
    }
}
