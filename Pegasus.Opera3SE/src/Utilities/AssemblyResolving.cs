/*
 * Hooks the current AppDomain's AssemblyResolve event so that assemblies the runtime cannot find
 * are loaded from fixed places under the executable directory or from directories added at run
 * time. Init must run before AddBespokeDir or any resolution, because it creates the lists both of
 * them use. Resolver hands each request to AutoResolve, which tries the exact-name cases, then
 * names ending in ServerReport, then every added directory, with TryLoadAssembly doing each file
 * check and load. The static fields _checkStage and _lastLoadFrom carry the stage label and path
 * of a successful load back to Resolver for its log line.
 */
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Pegasus.Opera3SE.Utilities
{
    internal static class AssemblyResolving
    {
        /// <summary>
        /// Simple names of failed non-resource lookups, each recorded at most once.
        /// </summary>
        private static List<string> _alreadyReported;
        private static string _appDomainName;
        private static List<string> _bespokeDirs;
        private static string _checkStage;
        /// <summary>
        /// Set only by a successful TryLoadAssembly and cleared at the start of every attempt, so
        /// it holds the path of the load that just succeeded.
        /// </summary>
        private static string _lastLoadFrom;

        /// <summary>
        /// Attach to AssemblyResolve and track the attempts
        /// </summary>
        internal static void Init()
        {
            _bespokeDirs = new List<string>();

            _alreadyReported = new List<string>();

            AppDomain current = AppDomain.CurrentDomain;

            // Cache this for logging (when access in our handler the name comes out as 'UNKNOWN')
            _appDomainName = current.FriendlyName;

            // Attach to the Assembly Resolution process
            current.AssemblyResolve += Resolver;
        }

        /// <summary>
        /// Adds a directory to the bespoke search folder list
        /// </summary>
        internal static void AddBespokeDir(string directory)
        {
            // Directories are searched in the order they are added, and duplicates are kept.
            _bespokeDirs.Add(directory);
        }

        private static Assembly Resolver(object sender, ResolveEventArgs args)
        {
            // args.Name is a full display name such as "PegasusOperaORM, Version=...,
            // Culture=neutral", and only its simple name is used for matching.
            AssemblyName assemblyName = new AssemblyName(args.Name);

            // Reset so that a label from an earlier request does not show in this request's log
            // line.
            _checkStage = string.Empty;

            Assembly result = AutoResolve(assemblyName);

            if (result == null)
            {
                // Satellite ".resources" lookups often fail during culture fallback, so they are
                // not recorded.
                if (!assemblyName.Name.EndsWith(".resources") && !_alreadyReported.Contains(assemblyName.Name))
                {
                    _alreadyReported.Add(assemblyName.Name);
                }
            }
            else
            {
                LoggingManager.Log().WriteInfo($"[{_appDomainName}] Directed assembly load for {assemblyName.Name} to [{_checkStage}] {_lastLoadFrom}");
            }

            return result;
        }

        private static Assembly AutoResolve(AssemblyName aname)
        {
            Assembly result = null;

            switch (aname.Name)
            {
                // Exact simple-name matches load from fixed subfolders of the executable
                // directory.
                case "PegasusDatabaseSchemaUpdater":
                    _checkStage = "GeneratedUpdater";
                    result = TryLoadAssembly(Utils.GetEXEDirectory(), $"ModelLive\\DatabaseSchemaUpdater\\PegasusDatabaseSchemaUpdater.dll");
                    break;

                case "PegasusOperaORM":
                    _checkStage = "GeneratedORM";
                    result = TryLoadAssembly(Utils.GetEXEDirectory(), $"ModelLive\\OperaORM\\PegasusOperaORM.dll");
                    break;
            }

            // If the assembly is from the bespoke server report folder
            if (result == null && aname.Name.EndsWith("ServerReport"))
            {
                // A name such as SalesServerReport is tried as SalesServerReport.EXE under
                // ModelLive\ServerReports first, then under ServerReports.
                _checkStage = "BespokeServerReports";
                result = TryLoadAssembly(Utils.GetEXEDirectory(), Path.Combine("ModelLive", "ServerReports", aname.Name + ".EXE"));

                if (result == null)
                {
                    _checkStage = "StandardServerReports";
                    result = TryLoadAssembly(Utils.GetEXEDirectory(), Path.Combine("ServerReports", aname.Name + ".EXE"));
                }
            }

            // Now the bespoke folders (which may include the base and application folders)
            if (result == null && _bespokeDirs.Count > 0)
            {
                _checkStage = "BespokeProjects";

                // The loop runs through every directory, but the null checks skip any load after a
                // hit, so the first directory that holds the file wins, and within one directory
                // the DLL is tried before the EXE.
                foreach (string servicePath in _bespokeDirs)
                {
                    if (result == null)
                    {
                        result = TryLoadAssembly(servicePath, $"{aname.Name}.DLL");
                    }

                    if (result == null)
                    {
                        result = TryLoadAssembly(servicePath, $"{aname.Name}.EXE");
                    }
                }
            }

            // Cleared so that a failed search leaves no stage label behind.
            if (result == null)
            {
                _checkStage = string.Empty;
            }

            return result;
        }

        private static Assembly TryLoadAssembly(string servicePath, string relativePath)
        {
            string assemblyPath = Path.Combine(servicePath, relativePath);

            _lastLoadFrom = null;

            // A missing file returns null, which lets the caller go on to the next candidate.
            if (File.Exists(assemblyPath))
            {
                Assembly result = Assembly.LoadFrom(assemblyPath);

                // Report the successful directed load
                _lastLoadFrom = assemblyPath;

                return result;
            }

            return null;
        }
    }
}
