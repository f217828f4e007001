/*
 * Discovers composable parts from a list of location strings and uses them to fill the imports of
 * a caller-supplied object. Each location is resolved against the executable directory into a
 * folder and file mask, and every folder that exists gets a SafeDirectoryCatalog; all catalogs are
 * merged into one aggregate behind a fresh container. SafeDirectoryCatalog loads each matching
 * assembly on its own, keeps only those that expose at least one part, and logs and skips any that
 * fail to load. Folders whose path contains "ServerCommands" are also registered for assembly
 * resolution before their catalog is built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.IO;
using System.Linq;
using System.Reflection;
using Pegasus.Opera3SE.Logging;
using Pegasus.Opera3SE.Utilities;

namespace Pegasus.Opera3SE
{
    internal static class MEFSupport
    {
        /// <summary>
        /// A new container and catalog set is built on every call, so nothing is cached between
        /// compositions.
        /// </summary>
        internal static void Compose<T>(T loader, List<string> locations)
        {
            var container = GetContainer(locations);
            container.ComposeParts(loader);
        }

        private static CompositionContainer GetContainer(List<string> locations)
        {
            string exeDir = Utils.GetEXEDirectory(); // gets directory where .exe is
            var catalog = new AggregateCatalog();

            foreach (var location in locations)
            {
                // The "*" entry is not excluded by the check below, so it is also tried as a
                // folder name under the executable directory.
                if (location == "*")
                {
                    //This is for instantiating from our own DLL [Include Main Exe]
                    catalog.Catalogs.Add(new AssemblyCatalog(typeof(Program).Assembly));
                }

                if (location != string.Empty)
                {
                    //Dot or mask is exe location
                    string pathUsed = (location == "." || location.StartsWith("=")) ? exeDir : Path.Combine(exeDir, location);
                    string useMask = (location.StartsWith("=")) ? location.Substring(1) : "*.dll";

                    if (Directory.Exists(pathUsed))
                    {
                        // This is a case-sensitive substring test on the whole path, so a match
                        // anywhere in the path, including in the executable directory, registers
                        // the folder.
                        if (pathUsed.Contains("ServerCommands"))
                        {
                            //Add extra folder location for resolution only where we absolutely have to (All Commands assemblies)
                            AssemblyResolving.AddBespokeDir(pathUsed);
                        }

                        catalog.Catalogs.Add(new SafeDirectoryCatalog(pathUsed, useMask));
                    }
                }
            }

            return new CompositionContainer(catalog);
        }

        /// <summary>
        /// Version of DirectoryCatalog that skips offending dlls causing crash
        /// </summary>
        public class SafeDirectoryCatalog : ComposablePartCatalog
        {
            private readonly AggregateCatalog aggCatalog;

            /// <summary>
            /// Only the top-level folder is searched, and Except also drops any duplicate file
            /// names from the result.
            /// </summary>
            public SafeDirectoryCatalog(string directory, string fileMask, string excludeMask = "a.abc")
            {
                //Create combined list by taking includes and removing excludes
                var includedFiles = Directory.EnumerateFiles(directory, fileMask, SearchOption.TopDirectoryOnly);
                var excludedFiles = Directory.EnumerateFiles(directory, excludeMask, SearchOption.TopDirectoryOnly);
                var usedFiles = includedFiles.Except(excludedFiles);

                this.aggCatalog = new AggregateCatalog();

                foreach (string file in usedFiles)
                {
                    try
                    {
                        var catalog = new AssemblyCatalog(file);

                        // The act of trying to read .Parts triggers the crash
                        if (catalog.Parts.ToList().Count > 0)
                        {
                            this.aggCatalog.Catalogs.Add(catalog);
                            LoggingManager.Log().WriteInfo("MEF: " + file);
                        }
                    }
                    catch (FileNotFoundException FNFE)
                    {
                        LoggingManager.Log().WriteError("Unable to load file using MEF. (" + file + "). Missing dependency? (" + FNFE.FileName + ")", FNFE);
                    }
                    catch (ReflectionTypeLoadException RTLEx)
                    {
                        // The bracketed number is the count of loader exceptions, each of which is
                        // then logged separately.
                        LoggingManager.Log().WriteError(string.Format("[{0}] Unable to load file using MEF. ({1})", RTLEx.LoaderExceptions.Length, file), RTLEx);

                        foreach (Exception INNER in RTLEx.LoaderExceptions)
                        {
                            LoggingManager.Log().WriteError("Unable to load file using MEF. (" + file + ") INNER:", INNER);
                        }
                    }
                    catch (Exception EX)
                    {
                        //'File is not a valid assembly' - or anything else
                        LoggingManager.Log().WriteError("Unable to load file using MEF. (" + file + ")", EX);
                    }
                }
            }

            public override IQueryable<ComposablePartDefinition> Parts
            {
                get { return this.aggCatalog.Parts; }
            }
        }
    }
}
