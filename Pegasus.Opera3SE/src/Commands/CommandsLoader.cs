/*
 * Discovers server commands through MEF composition over the given locations, wraps each export in
 * a CommandObject carrying its assembly identity, and attaches embedded text documentation.
 * LoadCommands first composes imports into _addins, then walks each export to derive contract
 * names, assembly details and an optional bespoke project tag. A second pass scans the manifest
 * resources of each distinct exporting assembly for documentation. On a reflection or composition
 * failure it logs the details, records the error kind for GetLoadErrors and returns null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.IO;
using System.Linq;
using System.Reflection;
using NLog;
using Pegasus.Opera3SE.Logging;

namespace Pegasus.Opera3SE.Commands
{
    /// <summary>
    /// This class finds, loads and provides the core and the 3rd party MEF component command classes
    /// </summary>
    internal class CommandsLoader
    {
        /// <summary>
        /// The list of provided commands encapsulated in the special classes
        /// </summary>
        [ImportMany]
        IEnumerable<Lazy<IServerCommand, IServerCommandData>> _addins;

        /// <summary>
        /// Set only in the catch blocks and never cleared here, so it keeps the kind of the last
        /// failure.
        /// </summary>
        private string _loadErrors;

        /// <summary>
        /// Obtains the contracts assembly names together with the command definitions
        /// </summary>
        /// <param name="locations">A set of paths to 3rd party server commands or empty for the built-in only</param>
        /// <returns>A set of server commands as list of 'CommandObject' items</returns>
        internal List<CommandObject> LoadCommands(List<string> locations, string coreConnectionString)
        {
            try
            {
                // The logger is initialised from the core connection string only when none exists
                // yet; the catch blocks below write through LoggingManager.Log().
                if (LoggingManager.Log() == null)
                {
                    LoggingManager.SetConnectionString(coreConnectionString);
                }
                var commandsList = new List<CommandObject>();

                // Compose fills _addins through the ImportMany attribute, so it must run before
                // the loop reads _addins.
                MEFSupport.Compose(this, locations);

                var assemblies = new List<Assembly>();
                foreach (var export in _addins)
                {
                    // Reading export.Value creates the command instance. Casting Execute to this
                    // delegate type picks the overload with exactly these parameters and exposes
                    // its MethodInfo, whose ReflectedType gives the implementing class and its
                    // assembly.
                    var executeCommand = (Func<IMS.Messages.CommonRequestHeader, IMS.Messages.MessageBase, ICoreObjects, IMS.Messages.MessageBase>)export.Value.Execute;

                    var assembly = executeCommand.Method.ReflectedType.Assembly;
                    // One assembly can export several commands; the list keeps each assembly once
                    // for the documentation pass.
                    if (!assemblies.Contains(assembly))
                    {
                        assemblies.Add(assembly);
                    }

                    string contractBase = executeCommand.Method.ReflectedType.BaseType.FullName;
                    string contractName = executeCommand.Method.ReflectedType.FullName;

                    string[] fullName = assembly.FullName.Split(',');
                    string contractAssemblyName = fullName[0];
                    string location = assembly.Location;
                    string contractAssemblyVersion = fullName[1].Split('=')[1];
                    string contractAssemblyLastUpdated = Utils.BuiltDateTimeFormatted(assembly);

                    // Pipe-delimited as name|version|build time|file path.
                    string contractInfoString = $"{contractAssemblyName}|{contractAssemblyVersion}|{contractAssemblyLastUpdated}|{location}";

                    CommandObject command = new CommandObject(export.Value, export.Metadata, contractInfoString, contractBase, contractName);

                    // For an assembly inside a ServerCommands\prj-... folder, the last directory
                    // name becomes the bespoke project with hyphens turned into colons, so a
                    // folder "prj-A-1" gives "prj:A:1".
                    if (location.Contains("\\ServerCommands\\prj-"))
                    {
                        string projectC = Utils.AfterLast(Path.GetDirectoryName(location), '\\', DelimiterNotFoundOption.ReturnEmptyString);
                        command.BespokeProject = projectC.Replace("-", ":");
                    }

                    commandsList.Add(command);
                }

                foreach (Assembly assembly in assemblies)
                {
                    // Only resources ending in ".txt" are candidates, compared case-insensitively.
                    var availableResources = assembly.GetManifestResourceNames().Where(n => n.ToLower().EndsWith(".txt")).ToList();
                    foreach (var command in commandsList)
                    {
                        try
                        {
                            // Every command is checked against every assembly's resources, so a
                            // match found in a later assembly replaces one found earlier.
                            var matchingResource = availableResources.FirstOrDefault(r => r.ToLower().EndsWith(".internaldocs." + command.Name.ToLower() + ".txt"));
                            if (!String.IsNullOrEmpty(matchingResource))
                            {
                                using (var stream = new StreamReader(assembly.GetManifestResourceStream(matchingResource)))
                                {
                                    string docs = stream.ReadToEnd();
                                    command.Documentation = docs;
                                }
                            }
                        }
                        catch
                        {
                            // ignore, no docs are simply unavailable for this one...
                        }
                    }
                }
                // The lazy exports are released once they have been wrapped in CommandObject
                // items.
                _addins = null;
                return commandsList;
            }
            catch (ReflectionTypeLoadException ex)
            {
                // Each loader exception is logged to both the event log and the logger, and the
                // method then returns null.
                Utils.WriteToEventLogError(Utils.FormatException(ex, "CL.LC.RTLE"));
                LoggingManager.Log().WriteError(string.Format("[{0}] CL.LC.RTLE", ex.LoaderExceptions.Length), ex, "LoadCommands");

                foreach (var ex2 in ex.LoaderExceptions)
                {
                    Utils.WriteToEventLogError(Utils.FormatException(ex2, "CL.LC.RTLEx"));
                    LoggingManager.Log().WriteError("CL.LC.RTLEx", ex2, "LoadCommands");
                    // Recorded only when at least one loader exception is present.
                    _loadErrors = "ReflectionTypeLoadException";
                }
            }
            catch (CompositionException ex)
            {
                Utils.WriteToEventLogError(Utils.FormatException(ex, "CL.LC.CE"));
                LoggingManager.Log().WriteError(string.Format("[{0}] CL.LC.CE", ex.Errors.Count), ex, "LoadCommands");

                foreach (var e in ex.Errors)
                {
                    Utils.WriteToEventLogError(Utils.FormatException(e.Exception, "CL.LC.CEx"));
                    LoggingManager.Log().WriteError("CL.LC.CEx", e.Exception, "LoadCommands");
                }
                _loadErrors = "CompositionException";
            }
            // Reached only after one of the two caught exception types; any other exception
            // propagates to the caller.
            return null;
        }

        /// <summary>
        /// Returns the error kind recorded by a failed LoadCommands, or null if none has been
        /// recorded.
        /// </summary>
        internal string GetLoadErrors()
        {
            return _loadErrors;
        }
    }
}
