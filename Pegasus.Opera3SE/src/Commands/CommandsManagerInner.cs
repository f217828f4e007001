using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.Commands
{
    /// <summary>
    /// Derives from MarshalByRefObject so other application domains call it by reference, and all
    /// its state is static.
    /// </summary>
    internal class CommandsManagerInner : MarshalByRefObject
    {
        private static List<CommandObject> _commands;

        private static CommandQueue _singleQueue;
        private static CommandQueue _multiQueue;

        /// <summary>
        /// Loads the commands using MEF composition
        /// </summary>
        /// <param name="locations">Locations of assemblies to add to the catalog for composition</param>
        /// <param name="coreConnectionString">Connection String</param>
        internal string LoadCommands(List<string> locations, string coreConnectionString)
        {
            // Stays null when loading succeeds, so a non-null return signals load errors.
            string returnValue = null;
            // Assembly resolving is set up before composition so plug-in dependencies can be found
            // while loading.
            Utilities.AssemblyResolving.Init();
            CommandsLoader loader = new CommandsLoader();
            _commands = loader.LoadCommands(locations, coreConnectionString);
            // Both queues are replaced on every load, so any earlier queue instances are dropped.
            _singleQueue = new CommandQueue();
            _multiQueue = new CommandQueue();

            // A null result means loading failed, and the errors are read from the loader before
            // the list is replaced.
            if (_commands == null)
            {
                returnValue = loader.GetLoadErrors();
                _commands = new List<CommandObject>();   // Empty list so we know we have loaded (but nothing!)
            }
            return returnValue;
        }
        /// <summary>
        /// Gets a list of the loaded commands
        /// </summary>
        /// <returns></returns>
        internal List<string> GetLoadedCommandNames()
        {
            // This throws if called before LoadCommands, because _commands is still null then.
            return _commands.Select(cmd => cmd.Name).ToList();
        }

        /// <summary>
        /// Gets the specified command
        /// </summary>
        /// <param name="name">The command name</param>
        /// <returns></returns>
        internal CommandObject GetCommand(string name)
        {
            // The first command with an exactly matching, case-sensitive name wins, and null is
            // returned when none matches.
            return _commands.FirstOrDefault(cmd => cmd.Name == name);
        }
        /// <summary>
        /// Executes the command by executing the command object that represents the source code
        /// </summary>
        /// <param name="commandName"></param>
        /// <param name="caller"></param>
        /// <param name="header"></param>
        /// <param name="details"></param>
        /// <param name="coreObjectsInstance"></param>
        /// <returns></returns>
        internal MessageBase ExecuteNow(string commandName, string caller,
            CommonRequestHeader header, MessageBase details, ICoreObjects coreObjectsInstance)
        {
            // The call's result is discarded, so only its side effects matter here.
            Utils.TaggedGuid("act");

            MessageBase response;
            try
            {
                // An unknown command name makes GetCommand return null, so the call throws
                // NullReferenceException.
                response = GetCommand(commandName).Execute(caller, header, details, coreObjectsInstance);
            }
            catch(Exception ex)
            {
                response = new SimpleMessage { Success = false, MessageText = ex.Message };
                // The exception is rethrown, so the failure response built above never reaches the
                // caller.
                throw;
            }
            return response;
        }

        /// <summary>
        /// Checks the loaded commands for overriding commands
        /// </summary>
        internal List<string> CheckOverrides()
        {
            // Load order decides precedence: a later command with the same name replaces the
            // earlier one.
            List<CommandObject> newCommandList = new List<CommandObject>();
            List<string> overriddenCommands = new List<string>();

            // Copy them into a new list, checking for overrides
            foreach (CommandObject cmd in _commands)
            {
                CommandObject candidate = newCommandList.FirstOrDefault(c => c.Name == cmd.Name);
                if (candidate != null)
                {
                    // The replacement inherits the replaced command's documentation only when it
                    // has none of its own.
                    if (string.IsNullOrEmpty(cmd.Documentation))
                    {
                        cmd.Documentation = candidate.Documentation;
                    }
                    // The original type name always carries forward from the command being
                    // replaced.
                    cmd.OriginalTypeFullName = candidate.OriginalTypeFullName;
                    overriddenCommands.Add("Replacing command " + cmd.Name + " with bespoke from " + cmd.BespokeProject);
                    // Removing then re-adding leaves one entry per name, so the list stays free of
                    // duplicates.
                    newCommandList.Remove(candidate);
                    newCommandList.Add(cmd);
                }
                else
                {
                    // A new name counts as bespoke only when a bespoke project is set, and it is
                    // only reported then.
                    if (!string.IsNullOrEmpty(cmd.BespokeProject))
                    {
                        overriddenCommands.Add("Adding bespoke command " + cmd.Name + " from " + cmd.BespokeProject);
                    }
                    newCommandList.Add(cmd);
                }
            }
            // Sorting ordinal-by-culture by name puts the list in alphabetical order for listing
            // and testing.
            newCommandList.Sort((c1, c2) => c1.Name.CompareTo(c2.Name));
            _commands = newCommandList;
            return overriddenCommands;
        }

        /// <summary>
        /// Unloads commands, e.g. on cleanup
        /// </summary>
        internal void Unload()
        {
            // Pending queue work is cancelled before the fresh queues and empty list are
            // installed.
            _singleQueue.Cancel();
            _multiQueue.Cancel();
            _singleQueue = new CommandQueue();
            _multiQueue = new CommandQueue();
            _commands = new List<CommandObject>();
        }

        /// <summary>
        /// For unit testing the command zoo. Select all command names matching the filter.
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        internal List<string> GetCommandNames(string filter = null)
        {
           // A null or empty filter returns every command name.
           if (string.IsNullOrEmpty(filter))
            {
                return _commands.Select(x => x.Name).ToList();
            }
            // The special filter is case-insensitive, but ordinary filters are matched as
            // case-sensitive substrings.
            if (filter.ToLowerInvariant() == "*dips*")
            {
                // Get all dips
                return _commands.Where(x => x.BaseTypeFullName.StartsWith("Pegasus.Opera3SE.OperaDips.DipCore.") && x.Name.EndsWith("Process")).Select(x => x.Name).ToList();
            }

            // returns all classes for spot-testing contains given pattern
            return _commands.Where(c => c.Name.Contains(filter)).Select(x => x.Name).ToList();
        }

        /// <summary>
        /// For unit testing the command zoo. Select all info for DIT matching the filter.
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        internal List<string> GetCommandInfoForDit(string filter = null)
        {
            // The filter rules here match GetCommandNames, but this returns InfoForDit instead of
            // names.
            if (string.IsNullOrEmpty(filter))
            {
                return _commands.Select(x => x.InfoForDit).ToList();
            }
            if (filter.ToLowerInvariant() == "*dips*")
            {
                // Get all dips
                return _commands.Where(x => x.BaseTypeFullName.StartsWith("Pegasus.Opera3SE.OperaDips.DipCore.") && x.Name.EndsWith("Process")).Select(x => x.InfoForDit).ToList();
            }

            // return all info for dit for classes containing given pattern
            return _commands.Where(c => c.Name.Contains(filter)).Select(x => x.InfoForDit).ToList();
        }

        /// <summary>
        /// For unit testing the command zoo. Select all full command details matching the filter.
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        internal List<string> GetCommandFullDetails(string filter = null)
        {
            // The filter rules here match GetCommandNames, but this returns FullDetails instead of
            // names.
            if (string.IsNullOrEmpty(filter))
            {
                return _commands.Select(x => x.FullDetails).ToList();
            }
            if (filter.ToLowerInvariant() == "*dips*")
            {
                // Get all dips
                return _commands.Where(x => x.BaseTypeFullName.StartsWith("Pegasus.Opera3SE.OperaDips.DipCore.") && x.Name.EndsWith("Process")).Select(x => x.FullDetails).ToList();
            }

            // return full details for classes containing given pattern
            return _commands.Where(c => c.Name.Contains(filter)).Select(x => x.FullDetails).ToList();
        }

        /// <summary>
        /// Creates a <see cref="ObjRef"/> used to make remote calls to this instance.
        /// </summary>
        /// <returns>null to ensure that this remote object lives forever!</returns>
        public override object InitializeLifetimeService()
        {
            // A null lease keeps the remoted object alive until its domain unloads.
            return null;
        }
    }
}
