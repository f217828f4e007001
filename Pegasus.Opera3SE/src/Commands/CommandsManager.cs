using Newtonsoft.Json;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.Core;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.InternalMessaging;
using Pegasus.Opera3SE.Logging;
using Pegasus.Opera3SE.Modules;
using Pegasus.Opera3SE.Sessions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Pegasus.Opera3SE.Commands
{
    /// <summary>
    /// This class is a gateway to the command execution services provided by the CommandsManager class.
    /// It has two purposes.  The first is to keep a list of the commands that a user (browser or service)
    /// is allowed to send - the OperaBrowser and the OperaService each have their own list.  When a request
    /// arrives it is progressed if the command is present in the list _and_ the caller is in the allowed-
    /// caller list for the command.
    ///
    /// Having validated that a request is allowed in the first place, it is then passed to the command
    /// manager for execution.  The execution will initially be either synchronous or asynchronous
    /// depending on the RunMode setting in the request.  If the RunMode is 'Async', it will be intercepted in
    /// the CommandManager which will queue the request and return an immediate result to the caller.  At some
    /// later time, possibly the next time the queue is examined, the request will be removed and executed.
    /// </summary>
    internal static class CommandsManager
    {
        /// <summary>
        /// An indication of where the code is stored.
        /// </summary>
        private enum ObjectLocation { Internal, External };

        private static bool _logSptEntryExit = false;
        private static bool _logSptSelects = false;
        private static bool _logSptOthers = false;
        private static bool _logFileOpsEntryExit = false;
        private static List<string> _logParamsFor = new List<string>();
        private static List<string> _logResultsFor = new List<string>();

        /// <summary>
        /// Implement a struct to keep track of things going into, and out of, the usage list.
        /// </summary>
        private struct ActiveCommand
        {
            public CommonRequestHeader Header { get; private set; }
            public DateTime Started { get; private set; }
            public string UniqueId { get; private set; }

            public ActiveCommand(CommonRequestHeader header, string uniqueId)
            {
                Header = header;
                UniqueId = uniqueId;
                Started = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Helper information.
        /// </summary>
        private struct HelperInfo
        {
            public string Name { get; private set; }
            public ObjectLocation Location { get; private set; }
            public string SequenceName { get; private set; }
            public int SequenceOrder { get; private set; }

            public HelperInfo(string name, ObjectLocation location, string sequenceName, int sequenceOrder)
            {
                Name = name;
                Location = location;
                SequenceName = sequenceName;
                SequenceOrder = sequenceOrder;
            }
        }

        // Holds the domain that holds the assemblies containining the user-supplied commands.
        private static AppDomain _externalDomain = null;

        // External and internal commands managers, for each domain.
        private static CommandsManagerInner _extCommandsManager = null;
        private static CommandsManagerInner _intCommandsManager = null;

        // Holds the location of where each command is stored.
        private static Dictionary<string, ObjectLocation> _commandLocations = null;

        // The 'single' queue is used by various server processes.  These commands should not be allowed to
        // run in parallel because there is a risk that they could conflict with one another - for example, two
        // 'split files' commands running at the same time.
        private static CommandQueue _singleQueue = null;

        // The 'multi' queue is used 'slow' pollers (ones that we do not expect to conflict with either other
        // SQL or non-SQL commands).  SQL is always 'slow' (works differently from other commands).  This queue
        // may be removed if deemed to be unneeded at any point.
        private static CommandQueue _multiQueue = null;

        // List of active (being executed) commands.
        private static List<ActiveCommand> _activeCommands = null;

        // List of usage counters for currently executing commands.
        private static Dictionary<string, long> _usedCommands = null;
        private static object _usedCommandsLock = null;

        // External and internal helper commands managers, for each domain.
        private static HelpersManagerInner _extHelpersManager = null;
        private static HelpersManagerInner _intHelpersManager = null;

        // Holds the location of where each helper command is stored.
        private static List<HelperInfo> _helperInfo = null;

        /// <summary>
        /// Unload external commands.
        /// </summary>
        /// <returns>True to indicate that the unload was successful.</returns>
        internal static bool UnloadExtCommands()
        {
            // External managers live in the separate AppDomain. They are released before the
            // domain is unloaded.
            _extCommandsManager.Unload();
            _extHelpersManager.Unload();

            // The map is rebuilt keeping only internal entries. After this, GetCommand finds
            // nothing for a former external command, and LoadCommands(true) can add the new
            // external set without a clash.
            List<string> cmds = _commandLocations
                .Where((loc) => loc.Value == ObjectLocation.Internal)
                .Select(loc => loc.Key).ToList();
            _commandLocations = new Dictionary<string, ObjectLocation>();
            foreach (string name in cmds)
            {
                _commandLocations.Add(name, ObjectLocation.Internal);
            }

            _helperInfo.RemoveAll((hlp) => hlp.Location == ObjectLocation.External);

            // The pauses give in-flight calls into the domain time to settle before the unload and
            // finalisation.
            Thread.Sleep(1000);
            AppDomain.Unload(_externalDomain);

            Thread.Sleep(1000);
            GC.Collect();

            Thread.Sleep(1000);
            try
            {
                // Waits until the old domain has finished finalising. Once the domain is fully
                // gone this call throws AppDomainUnloadedException, which is taken as "finished".
                while (_externalDomain.IsFinalizingForUnload())
                {
                    Thread.Sleep(1000);
                }
            }
            catch (AppDomainUnloadedException) { }
            Thread.Sleep(1000);

            return true;
        }

        /// <summary>
        /// Loads the list of commands and helpers, both those within the service and any set of 'external'
        /// ones provided in loadable assemblies.
        /// </summary>
        /// <param name="externalOnly">Flag to indicate restricted load.</param>
        internal static string LoadCommands(bool externalOnly = false)
        {
            string callResult = null;

            // With externalOnly the current internal commands and helpers, the queues and the
            // settings hook are all kept. Only the external domain is rebuilt, which needs
            // UnloadExtCommands to have run first.
            if (!externalOnly)
            {
                // We are working on a fresh-start.
                _commandLocations = new Dictionary<string, ObjectLocation>();
                _helperInfo = new List<HelperInfo>();
            }

            string constr = EFManager.GetServiceCoreConnectionString();

            // A missing required assembly is only logged. Loading goes on without it.
            List<string> mustExists = CommandAssemblies.GetList(false).Where((x) => x.MustExist).Select((x) => x.FileName).ToList();
            string referencesPath = ConfigurationManager.GetServerPath("Main");
            foreach (string fileName in mustExists)
            {
                if (!File.Exists(Path.Combine(referencesPath, fileName)))
                {
                    LoggingManager.Log()?.WriteError($"Required assembly could not be found: {fileName}. Server operation may be impaired.");
                }
            }

            // Built-in plug-in names carry a leading '=' and bespoke folders are added after them
            // without one. The list order is the load order handed to the inner manager.
            List<string> extFiles = CommandAssemblies.GetList(false).Select((x) => $"={x.FileName}").ToList();

            //If bespoke
            if (string.IsNullOrEmpty(constr) == false)
            {
                string serverCommandsPath = ConfigurationManager.GetServerPath("ModelLive", "ServerCommands");
                List<string> bespokeProjectCodes = GetBespokeProjectOrdering();

                foreach (string bespokeProjectCode in bespokeProjectCodes)
                {
                    // A ':' in a project code becomes '-' in the folder name. For example "AB:12"
                    // is looked for in ServerCommands\AB-12.
                    extFiles.Add(Path.Combine(serverCommandsPath, bespokeProjectCode.Replace(":", "-")));
                }
            }

            if (!externalOnly)
            {
                LoggingManager.Log().WriteInfo("CommandsManager loading commands within Service.");
                _intCommandsManager = new CommandsManagerInner();
                // "*" asks the inner manager for every command in the service's own assembly.
                _intCommandsManager.LoadCommands(new List<string>() { "*" }, constr);

                // Add each to the complete list.
                foreach (string cmd in _intCommandsManager.GetLoadedCommandNames())
                {
                    AddCommandIfUnique(cmd, ObjectLocation.Internal);
                }
            }
            
            LoggingManager.Log().WriteInfo("CommandsManager loading commands from DLLs.");
            _externalDomain = AppDomain.CreateDomain("XD"); //eXternal Domain
            _extCommandsManager = (CommandsManagerInner)_externalDomain.CreateInstanceFromAndUnwrap(
                Assembly.GetExecutingAssembly().Location,
                "Pegasus.Opera3SE.Commands.CommandsManagerInner"
            );
            callResult = _extCommandsManager.LoadCommands(extFiles, constr);

            // A non-empty result from the external load means it failed. In that case no external
            // commands are registered, and the text is returned to the caller.
            if (string.IsNullOrEmpty(callResult))
            {
                List<string> evList = _extCommandsManager.CheckOverrides();

                foreach (string cmd in _extCommandsManager.GetLoadedCommandNames())
                {
                    AddCommandIfUnique(cmd, ObjectLocation.External);
                }
                foreach (string res in evList)
                {
                    // Override check results that start with '!' are warnings. The '!' is removed
                    // before logging.
                    if (res.StartsWith("!"))
                    {
                        LoggingManager.Log().WriteWarn(res.Substring(1));
                    }
                    else
                    {
                        LoggingManager.Log().WriteInfo(res);
                    }
                }
            }

            // Now perform the helpers.
            if (!externalOnly)
            {
                LoggingManager.Log().WriteInfo("CommandsManager loading helpers within Service.");
                _intHelpersManager = new HelpersManagerInner();
                _intHelpersManager.LoadHelpers(new List<string>() { "*" });

                // Add each to the complete list.
                foreach (HelperObject hlp in _intHelpersManager.GetLoadedHelpers())
                {
                    AddHelperIfUnique(hlp, ObjectLocation.Internal);
                }
            }

            LoggingManager.Log().WriteInfo("CommandsManager loading helpers from DLLs.");
            _extHelpersManager = (HelpersManagerInner)_externalDomain.CreateInstanceFromAndUnwrap(
                Assembly.GetExecutingAssembly().Location,
                "Pegasus.Opera3SE.Commands.HelpersManagerInner"
            );
            // Helpers are loaded only from the '='-prefixed built-in plug-in list. Bespoke folders
            // are not searched for helpers.
            _extHelpersManager.LoadHelpers(CommandAssemblies.GetList(false).Select((x) => $"={x.FileName}").ToList());

            // Add each to the complete list.
            foreach (HelperObject hlp in _extHelpersManager.GetLoadedHelpers())
            {
                AddHelperIfUnique(hlp, ObjectLocation.External);
            }

            LoggingManager.Log().WriteInfo($"CommandsManager loaded ({_commandLocations.Count}) commands, ({_helperInfo.Count}) helpers.");

            // We do not need to do the rest if we are reloading or loading external.
            if (!externalOnly)
            {
                // Make the two queues.
                _singleQueue = new CommandQueue();
                _multiQueue = new CommandQueue();

                // Make the usage list.
                _activeCommands = new List<ActiveCommand>();

                // Make the usage tracking list.
                _usedCommands = new Dictionary<string, long>();
                _usedCommandsLock = new object();

                // Listen for changes to certain settings.
                ConfigurationManager.SettingChanged += SettingChanged;

                SetLogSptEntryExit(ConfigurationManager.GetSetting("Logging", "LogSptEntryExit"));
                SetLogSptSelects(ConfigurationManager.GetSetting("Logging", "LogSptSelects"));
                SetLogSptOthers(ConfigurationManager.GetSetting("Logging", "LogSptOthers"));
                SetLogFileOpsEntryExit(ConfigurationManager.GetSetting("Logging", "LogFileOpsEntryExit"));

                foreach (KeyValuePair<string, string> cmdLogParams in ConfigurationManager.GetSettings("LogParams"))
                {
                    // At start-up only "Y" entries matter, because the lists begin empty.
                    if (cmdLogParams.Value == "Y")
                    {
                        SetLogParamsFor(cmdLogParams.Key, cmdLogParams.Value);
                    }
                }

                foreach (KeyValuePair<string, string> cmdLogResults in ConfigurationManager.GetSettings("LogResults"))
                {
                    if (cmdLogResults.Value == "Y")
                    {
                        SetLogResultsFor(cmdLogResults.Key, cmdLogResults.Value);
                    }
                }
            }

            return callResult;
        }

        /// <summary>
        /// Adds a helper to the helpers list focusing on name uniqueness.
        /// </summary>
        /// <param name="hlp">Command being added.</param>
        /// <param name="location">Location the command was loaded from.</param>
        private static void AddHelperIfUnique(HelperObject hlp, ObjectLocation location)
        {
            // The first helper registered with a name wins, and later ones are only logged.
            // Internal helpers are registered first.
            if (_helperInfo.Exists(hi=>hi.Name == hlp.Name))
            {
                // Helper of the same name have already been loaded.
                LoggingManager.Log().WriteWarn($"Multiple implementations found for helper: {hlp.Name}");
            }
            else
            {
                // Remember this one.
                _helperInfo.Add(new HelperInfo(hlp.Name, location, hlp.SequenceName, hlp.SequenceOrder));
            }
        }

        /// <summary>
        /// Adds a command name to the commands list focusing on name uniqueness.
        /// </summary>
        /// <param name="cmd">Command being added.</param>
        /// <param name="location">Location the command was loaded from.</param>
        private static void AddCommandIfUnique(string cmd, ObjectLocation location)
        {
            // The first command registered with a name wins, and later ones are only logged.
            // Because of the load order, internal commands come first, then plug-ins in list
            // order.
            if (_commandLocations.ContainsKey(cmd))
            {
                // Command of the same name have already been loaded.
                LoggingManager.Log().WriteWarn($"Multiple implementations found for command: {cmd}");
            }
            else
            {
                // Remember this one.
                _commandLocations.Add(cmd, location);
            }
        }

        /// <summary>
        /// Gets the list of bespoke project codes in order of priority (highest to lowest)
        /// </summary>
        /// <returns></returns>
        private static List<string> GetBespokeProjectOrdering()
        {
            List<string> codes = new List<string>();

            string bespokeProjectsFilePath = ConfigurationManager.GetServerPath("ModelLive", "BespokeProjects.xml");

            // When BespokeProjects.xml exists it alone sets the order, and the database is not
            // read. Otherwise enabled projects are read in Sequence order.
            if (File.Exists(bespokeProjectsFilePath))
            {
                codes = (new List<BespokeProject>(SerializationTools.FromXml<List<BespokeProject>>(File.ReadAllText(bespokeProjectsFilePath)))).Select(p => p.ProjectCode).ToList();
            }
            else
            {
                //Fetch active bespoke projects from database
                using (ServiceCoreContext _context = EFManager.GetServiceCoreContext())
                {
                    foreach (BespokeProject project in _context.BespokeProjects
                        .Where(p => p.Enabled)
                        .OrderBy(p => p.Sequence)
                    )
                    {
                        codes.Add(project.ProjectCode);
                    }
                }
            }

            return codes;
        }

        /// <summary>
        /// Callback for handling setting changes.
        /// </summary>
        /// <param name="setting">Setting change details.</param>
        private static void SettingChanged(SettingEventArgs setting)
        {
            // Keys are matched as "Group.Item". Items with other names are ignored.
            switch (setting.Group + "." + setting.Item)
            {
                case "Logging.LogSptEntryExit":
                    SetLogSptEntryExit(setting.Value);
                    break;
                case "Logging.LogFileOpsEntryExit":
                    SetLogFileOpsEntryExit(setting.Value);
                    break;
                case "Logging.LogSelects":
                    SetLogSptSelects(setting.Value);
                    break;
                case "Logging.LogOthers":
                    SetLogSptOthers(setting.Value);
                    break;
            }

            if (setting.Group == "LogParams")
            {
                SetLogParamsFor(setting.Item, setting.Value);
            }

            if (setting.Group == "LogResults")
            {
                SetLogResultsFor(setting.Item, setting.Value);
            }
        }

        /// <summary>
        /// Handle log setting change.
        /// </summary>
        /// <param name="settingValue">The new setting value.</param>
        private static void SetLogSptEntryExit(string settingValue)
        {
            _logSptEntryExit = (settingValue == "Y");
        }

        /// <summary>
        /// Handle log setting change.
        /// </summary>
        /// <param name="settingValue">The new setting value.</param>
        private static void SetLogFileOpsEntryExit(string settingValue)
        {
            _logFileOpsEntryExit = (settingValue == "Y");
        }

        /// <summary>
        /// Handle log setting change.
        /// </summary>
        /// <param name="settingValue">The new setting value.</param>
        private static void SetLogSptSelects(string settingValue)
        {
            _logSptSelects = (settingValue == "Y");
        }

        /// <summary>
        /// Handle log setting change.
        /// </summary>
        /// <param name="settingValue">The new setting value.</param>
        private static void SetLogSptOthers(string settingValue)
        {
            _logSptOthers = (settingValue == "Y");
        }

        /// <summary>
        /// Handle log setting change.
        /// </summary>
        /// <param name="commandName">The name of the command whose setting is changing.</param>
        /// <param name="settingValue">The new setting value.</param>
        private static void SetLogParamsFor(string commandName, string settingValue)
        {
            // Only "Y" and "N" change the list. Any other value leaves it as it is.
            switch (settingValue)
            {
                case "Y":
                    // Set logging on for the command.
                    if (!_logParamsFor.Contains(commandName))
                    {
                        _logParamsFor.Add(commandName);
                    }
                    break;

                case "N":
                    // Turn off any logging that is enabled for the command.
                    if (_logParamsFor.Contains(commandName))
                    {
                        _logParamsFor.Remove(commandName);
                    }
                    break;
            }
        }

        /// <summary>
        /// Handle log setting change.
        /// </summary>
        /// <param name="commandName">The name of the command whose setting is changing.</param>
        /// <param name="settingValue">The new setting value.</param>
        private static void SetLogResultsFor(string commandName, string settingValue)
        {
            switch (settingValue)
            {
                case "Y":
                    // Set logging on for the command.
                    if (!_logResultsFor.Contains(commandName))
                    {
                        _logResultsFor.Add(commandName);
                    }
                    break;

                case "N":
                    // Turn off any logging that is enabled for the command.
                    if (_logResultsFor.Contains(commandName))
                    {
                        _logResultsFor.Remove(commandName);
                    }
                    break;
            }
        }

        internal static bool LogSptSelects()
        {
            return _logSptSelects;
        }

        internal static bool LogSptOthers()
        {
            return _logSptOthers;
        }

        /// <summary>
        /// Start background processing.
        /// </summary>
        internal static void BeginBackgroundProcessing()
        {
            LoggingManager.Log().WriteInfo("CommandsManager background processing starting.");

            // Create any guaranteed commands, create any scheduled processes and start the queue.
            if (ConfigurationManager.IsConfigured)
            {
                try
                {
                    using (ServiceCoreContext _context = EFManager.GetServiceCoreContext())
                    {
                        // Stored guaranteed commands are queued again in Id order as Async
                        // requests. false is passed because they already exist in the table.
                        // Passing true could store them a second time.
                        foreach (GuaranteedCommand gc in _context.GuaranteedCommands.OrderBy(gm => gm.Id))
                        {
                            CommonRequestHeader header = new CommonRequestHeader()
                            {
                                CommandName = gc.CommandName,
                                CorrelationId = gc.CorrelationId,
                                RunMode = "Async",
                                UserName = gc.UserName,
                                UserType = gc.UserType,
                                GuaranteeId = gc.GuaranteeId
                            };

                            // Guaranteed commands use the same queue rule as live requests: names
                            // starting with "Sql" go to the multi queue.
                            CommandObject gcCommand = GetCommand(header.CommandName);
                            if (gcCommand == null)
                            {
                                LoggingManager.Log().WriteWarn($"Guaranteed command is not loaded: {header.CommandName}");
                                continue;
                            }

                            if (UseMultiQueue(gcCommand))
                            {
                                _multiQueue.Enqueue(header, SerializationTools.FromByteArray<MessageBase>(gc.Details), false);
                            }
                            else
                            {
                                _singleQueue.Enqueue(header, SerializationTools.FromByteArray<MessageBase>(gc.Details), false);
                            }
                        }

                        LoggingManager.Log().WriteInfo("CommandsManager background processing started.");
                    }
                }
                catch (Exception ex)
                {
                    LoggingManager.Log().WriteError("BeginBackgroundProcessing failed", ex);
                }
            }

            // Both queues start even when the service is not configured or when re-queuing failed
            // above. The single queue gets one worker so its commands run one at a time. The multi
            // queue gets five.
            _singleQueue.StartProcessing(1);
            _multiQueue.StartProcessing(5);
        }

        /// <summary>
        /// Handles execution of a command.  The execution will be sync or async depending on the RunMode - in all cases
        /// the immediate result will be an acknowledgement that the request has been received and validated: in the case
        /// of async requests this will then be queued for later running.  In either case the completion status of the
        /// execution will require a secondary communication back to the instigator of the command at a later date.
        /// </summary>
        /// <param name="details">Command details from requesting connection.</param>
        /// <returns>Returns the serialiszed reply message to the caller.</returns>
        internal static MessageBase Execute(string caller, CommonRequestHeader header, MessageBase details)
        {
            bool shouldLogIt = ShouldLogEntryExit(header.CommandName);

            CommandObject command = GetCommand(header.CommandName);

            if (string.IsNullOrEmpty(header.CorrelationId))
            {
                header.CorrelationId = Utils.TaggedGuid("cid");
            }

            // Only the text before the first ':' picks the run mode, so `Planned:name="A"
            // mode="asap"` is checked and switched on as "Planned". The schedule text after the
            // ':' is used by ScheduleTask.
            string runMode = header.RunMode.BeforeFirst(':');

            if (shouldLogIt)
            {
                LoggingManager.Log().WriteInfo(
                    header.UserSessionId,
                    header.CorrelationId,
                    $"Considering command [{header.CommandName}] for [{header.UserType}.{header.UserName}] as [{caller}])"
                );
            }

            if (command == null)
            {
                LoggingManager.Log().WriteError(
                    header.UserSessionId,
                    header.CorrelationId,
                    "Rejected command (Command does not exist)."
                );
                return StandardMessages.GetMessage("CommandFailedNotExists");
            }

            if (command.IsAvailable() == false)
            {
                LoggingManager.Log().WriteError(
                    header.UserSessionId,
                    header.CorrelationId, 
                    "Rejected command (Command is not available)."
                );
                return StandardMessages.GetMessage("CommandFailedNotAvailable");
            }

            // Each check below returns its own standard failure message at the first rule broken.
            // The order decides which reason the caller sees. Existence is checked first, so the
            // checks after it never see a null command.
            if (details.GetType().Name.InCSVList(command.AllowDetailTypes) == false)
            {
                LoggingManager.Log().WriteError(
                    header.UserSessionId,
                    header.CorrelationId, 
                    "Rejected command (Invalid details type for command)."
                );
                return StandardMessages.GetMessage("CommandFailedBadDetailsType");
            }

            // The "Background" caller skips the role check entirely. Queued and planned work comes
            // back in through this method with that caller name, and it must not be refused here.
            if (command.AllowCallerRoles != "*" && caller != "Background" && caller.InCSVList(command.AllowCallerRoles) == false)
            {
                LoggingManager.Log().WriteError(
                    header.UserSessionId,
                    header.CorrelationId, 
                    "Rejected command (Invalid caller role for command)."
                );
                return StandardMessages.GetMessage("CommandFailedBadCallerRole");
            }

            // Only the part before the first '/' is compared. A user type such as "Opera/xyz" is
            // matched as "Opera".
            string userType = header.UserType.BeforeFirst('/');
            // "*" and "#" both let any listed user type through this check. After this, "*" still
            // refuses LoSec, CIS and Renletix users, while "#" allows them.
            if (command.AllowUserTypes != "*" && command.AllowUserTypes != "#" && userType.InCSVList(command.AllowUserTypes) == false)
            {
                LoggingManager.Log().WriteError(
                    header.UserSessionId,
                    header.CorrelationId, 
                    "Rejected command (Invalid user type for command)."
                );
                return StandardMessages.GetMessage("CommandFailedBadUserType");
            }

            if(command.AllowUserTypes == "*" && userType == "LoSec")
            {
                LoggingManager.Log().WriteError(
                    header.UserSessionId,
                    header.CorrelationId,
                    $"Rejected command (Low security user type is not valid for this command)."
                );
                return StandardMessages.GetMessage("CommandFailedBadUserType");
            }

            if (command.AllowUserTypes == "*" && (userType == "CIS" || userType == "Renletix"))
            {
                LoggingManager.Log().WriteError(
                    header.UserSessionId,
                    header.CorrelationId, 
                    $"Rejected command ({userType} user type is not valid for this command)."
                );
                return StandardMessages.GetMessage("CommandFailedBadUserType");
            }

            if (command.AllowRunModes != "*" && runMode.InCSVList(command.AllowRunModes) == false)
            {
                LoggingManager.Log().WriteError(
                    header.UserSessionId,
                    header.CorrelationId, 
                    "Rejected command (Invalid run mode for command)."
                );
                return StandardMessages.GetMessage("CommandFailedBadRunMode");
            }

            string PlanId;
            DateTime started, finished;
            MessageBase results;

            // Background runs always run at once and never reach the run-mode switch below,
            // whatever their RunMode. Otherwise an "Async" request taken from a queue would be
            // queued again forever.
            if (caller == "Background")
            {
                if (shouldLogIt)
                {
                    LoggingManager.Log().WriteInfo(
                        header.UserSessionId,
                        header.CorrelationId, 
                        $"Running command from background[{header.CommandName}]"
                    );
                }

                PlanId = null;
                // This is an exact match. QueueScheduledTask sets RunMode to plain "Planned", so
                // only runs started from a plan store history.
                if (header.RunMode == "Planned")
                {
                    PlanId = header.PlanId;
                }

                // Local time is taken around the call. These values become the Started and
                // Finished times in the history record and in the failure e-mail.
                started = DateTime.Now;
                results = ExecuteNow(command, caller, header, details);
                finished = DateTime.Now;

                if (header.RunMode == "Planned")
                {
                    StoreScheduledResults(PlanId, header, results, started, finished);
                }

                if (shouldLogIt)
                {
                    LoggingManager.Log().WriteInfo(
                        header.UserSessionId,
                        header.CorrelationId, 
                        $"Completed command from background [{header.CommandName}]"
                    );
                }

                // If this command was executed from a command plan, drop the virtual session.
                if (header.PlanId != null)
                {
                    LoggingManager.Log().WriteInfo(header.UserSessionId, header.UserSessionId, "Dropped virtual session.");
                }

                return results;
            }

            switch (runMode)
            {
                case "Sync":
                    if (shouldLogIt)
                    {
                        LoggingManager.Log().WriteInfo(
                            header.UserSessionId,
                            header.CorrelationId, 
                            $"Running command Sync [{header.CommandName}]"
                        );
                    }

                    results = ExecuteNow(command, caller, header, details);

                    if (shouldLogIt)
                    {
                        LoggingManager.Log().WriteInfo(
                            header.UserSessionId,
                            header.CorrelationId, 
                            $"Completed command Sync [{header.CommandName}]"
                        );
                    }

                    return results;

                case "Async":
                case "GAsync":
                    {
                        bool queued;

                        if (UseMultiQueue(command))
                        {
                            // Only "GAsync" passes true to the queue. Plain "Async" sends false
                            // for the same flag.
                            queued = _multiQueue.Enqueue(header, details, header.RunMode == "GAsync");
                        }
                        else
                        {
                            queued = _singleQueue.Enqueue(header, details, header.RunMode == "GAsync");
                        }

                        // The reply only says whether the request was queued. The command's own
                        // outcome is reported later and is not part of this reply.
                        string resultText = queued ? "Command has been queued" : "Unable to queue command";
                        string logText = queued ? $"Queued command [{header.CommandName}]" : $"Queue command failed [{header.CommandName}]";

                        if(shouldLogIt)
                        {
                            LoggingManager.Log().WriteInfo(
                                header.UserSessionId,
                                header.CorrelationId,
                                logText
                            );
                        }

                        return new SimpleMessage()
                        {
                            Success = queued,
                            CorrelationId = header.CorrelationId,
                            MessageText = resultText
                        };
                    }

                case "Planned":
                    {
                        SimpleMessage rep = ScheduleTask(header, details);
                        string logText = rep.Success
                            ? $"Scheduled command [{header.CommandName}] using {header.RunMode.AfterFirst(':')}"
                            : $"Scheduled command failed [{header.CommandName}]";

                        LoggingManager.Log().WriteInfo(
                            header.UserSessionId,
                            header.CorrelationId, 
                            logText
                        );

                        return rep;
                    }
            }

            // This is reached by a run mode that passed the AllowRunModes check but is not Sync,
            // Async, GAsync or Planned. That can only happen when a command allows "*".
            return StandardMessages.GetMessage("CommandFailedBadRunMode");
        }

        /// <summary>
        /// Determines if entry-exit should be logged or not.
        /// </summary>
        /// <param name="commandName">Command name.</param>
        /// <returns>true if should be logged, otherwise false.</returns>
        private static bool ShouldLogEntryExit(string commandName)
        {
            // Logging is on by default. File and split traffic is quiet unless LogFileOpsEntryExit
            // is set, and Sql commands are quiet unless LogSptEntryExit is set. MonitorUsers
            // commands are never logged here.
            bool should = true;

            if (!_logFileOpsEntryExit)
            {
                if (commandName.StartsWith("ServerFile.") ||
                    commandName.StartsWith("Split") ||
                    commandName == "UserSession.AckSplitFilesSaved")
                {
                    should = false;
                }
            }

            if (!_logSptEntryExit && commandName.StartsWith("Sql"))
            {
                should = false;
            }

            if (commandName.StartsWith("MonitorUsers."))
            {
                should = false;
            }

            return should;
        }

        /// <summary>
        /// Executes the command immediately.
        /// </summary>
        /// <param name="command">Command to be executed.</param>
        /// <param name="caller">Calling role (Client, Background, System).</param>
        /// <param name="details">Details portion of command.</param>
        /// <returns>Result from command execution.</returns>
        private static MessageBase ExecuteNow(CommandObject command, string caller, CommonRequestHeader header, MessageBase details)
        {
            LogParametersIfRequired(header, details);

            MessageBase results = null;

            // Generate a unique tracked yet to be usage counter.
            string unique = Utils.TaggedGuid("act");

            // Make a usage tracking entry.
            lock (_activeCommands)
            {
                _activeCommands.Add(new ActiveCommand(header.MakeCopy(), unique));
            }

            // Increment the used commands list.
            IncrementUsedCommands(command.Name);

            // Get a core objects instance.
            ICoreObjects _core = CoreManager.GetCoreObjects(header.UserSessionId, header.CorrelationId, command.Name, header.UserType, header.UserName);

            try
            {
                // The location comes from the same map GetCommand used, so the command name is
                // expected to be present here.
                if (_commandLocations[command.Name] == ObjectLocation.External)
                {
                    results = _extCommandsManager.ExecuteNow(command.Name, caller, header, details, _core);
                }
                if (_commandLocations[command.Name] == ObjectLocation.Internal)
                {
                    results = _intCommandsManager.ExecuteNow(command.Name, caller, header, details, _core);
                }

                // Ensure that the finishing 'Progress' message has been sent if not already.
                InternalMessagingManager.EnsureFinalProgressSent(header, "Command did not send a final Progress message.");
            }
            catch (Exception ex)
            {
                // Exceptions never leave this method. They become an unsuccessful SimpleMessage
                // that carries the exception text.
                results = new SimpleMessage() { Success = false, MessageText = ex.Message };

                // Ensure that the finishing 'Progress' message has been sent if not already.
                InternalMessagingManager.EnsureFinalProgressSent(header, "Exception escaped during command execution.");
            }

            // The core objects are returned only after the try/catch, so they come back whether or
            // not the command threw.
            CoreManager.Return(_core as CoreObjects);

            // Remove the active command from the active command list.
            lock (_activeCommands)
            {
                _activeCommands.RemoveAll(ac => (ac.UniqueId == unique) || ac.Header == null);
            }

            // Forget the command.
            SessionManager.ForgetCommand(header.CorrelationId);

            LogResultsIfRequired(header, results);

            return results;
        }

        /// <summary>
        /// Schedule the command for later execution.
        /// </summary>
        /// <param name="header">Request header details.</param>
        /// <param name="details">Request body details.</param>
        /// <returns>Reply.</returns>
        private static SimpleMessage ScheduleTask(CommonRequestHeader header, MessageBase details)
        {
            SimpleMessage result = new SimpleMessage();

            // Keep hold of the schedule as a name and dictionary of details.
            string taskDetails = header.RunMode.AfterFirst(':', DelimiterNotFoundOption.ReturnNull);

            if (taskDetails != null)
            {
                using (ServiceCoreContext _context = EFManager.GetServiceCoreContext())
                {
                    Dictionary<string, string> schedule = SplitScheduleDetails(taskDetails);

                    // The name and mode keys must always be present, or the indexer throws
                    // KeyNotFoundException. Days and time may be left out only when the mode is
                    // "none" or "asap". Any other mode requires both.
                    string name = schedule["name"];
                    string mode = schedule["mode"];
                    bool isNone = (mode == "none");
                    bool isAsap = (mode == "asap");
                    bool isRunOnceOnly = isNone || isAsap;

                    string days = (isRunOnceOnly && !schedule.ContainsKey("days")) ? string.Empty : schedule["days"];
                    string time = (isRunOnceOnly && !schedule.ContainsKey("time")) ? string.Empty : schedule["time"];

                    // Plans are keyed by name. Scheduling with an existing name overwrites that
                    // plan's command, details and schedule but keeps its PlanId. A new name gets a
                    // new PlanId.
                    PlannedCommand pc = _context.PlannedCommands.FirstOrDefault((x) => x.PlanName == name);
                    if (pc == null)
                    {
                        pc = new PlannedCommand()
                        {
                            PlanId = Utils.TaggedGuid("pln")
                        };
                        _context.PlannedCommands.Add(pc);
                    }

                    pc.CommandName = header.CommandName;
                    pc.Details = SerializationTools.ToByteArray(details);
                    pc.Created = DateTime.Now;
                    pc.PlanName = name;
                    pc.UserName = header.UserName;
                    pc.UserType = header.UserType;

                    if (schedule.ContainsKey("description"))
                    {
                        pc.Description = schedule["description"];
                    }
                    if (schedule.ContainsKey("sendToIfSuccess"))
                    {
                        pc.SendToIfSuccess = schedule["sendToIfSuccess"];
                    }
                    if (schedule.ContainsKey("sendToIfFailure"))
                    {
                        pc.SendToIfFailure = schedule["sendToIfFailure"];
                    }

                    // This is rebuilt in the same key="value" form that SplitScheduleDetails
                    // reads. For example mode="asap" days="" time="" is what QueueScheduledTask
                    // later searches for "asap".
                    pc.Schedule = $"mode=\"{mode}\" days=\"{days}\" time=\"{time}\"";
                    // The plan is saved before any scheduler task is made or anything is queued.
                    // QueueScheduledTask loads the plan from the database by PlanId, so it would
                    // find nothing if this save came later.
                    _context.SaveChanges();

                    // Remove any previous Windows Scheduler task with this name and create the new one if needed.
                    WindowsScheduler.DeleteSchedule(schedule["name"]);
                    // "none" and "asap" report success without any Windows Scheduler task. "none"
                    // only stores the plan. "asap" also queues one run straight away.
                    if (isRunOnceOnly)
                    {
                        if (isAsap)
                        {
                            // The task is added to the database, but is also run immediately regardless of scheduler
                            QueueScheduledTask(pc.PlanId);
                        }

                        result.Success = true;
                    }
                    else
                    {
                        result.Success = WindowsScheduler.MakeSchedule(pc.PlanId, schedule);
                    }

                    if (result.Success)
                    {
                        // On success the caller gets the PlanId back as the message text. On
                        // failure, or when the run mode has no ':' part, the reply has Success
                        // false and no text.
                        result.MessageText = pc.PlanId;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Split the schedule details into its component parts: name, type and day of week.
        /// </summary>
        /// <param name="details">Details of schedule as described in text.</param>
        /// <returns>Schedule details object containing name, type and time.</returns>
        private static Dictionary<string, string> SplitScheduleDetails(string details)
        {
            Dictionary<string, string> p = new Dictionary<string, string>();
            string work = details.Trim();

            // Parses text such as `name="Nightly" mode="daily" time="02:00"` into {name: Nightly,
            // mode: daily, time: 02:00}. Each pass removes one key="value" pair from the front. A
            // repeated key makes Dictionary.Add throw. A pair without an '=' or a closing quote
            // makes IndexOf return -1 and Substring throw.
            while (work != string.Empty)
            {
                // Find next <param="arg">.
                int equalsQuote = work.IndexOf('=');
                // The value is taken from between the first two double quotes after the '='.
                // Spaces inside the quotes are trimmed away, but an '=' inside the value is kept.
                int firstQuote = work.IndexOf('"', equalsQuote + 1);
                int secondQuote = work.IndexOf('"', firstQuote + 1);
                string key = work.Substring(0, equalsQuote).Trim();
                string val = work.Substring(firstQuote + 1, secondQuote - firstQuote - 1).Trim();

                p.Add(key, val);

                // Get to the start of the next <param="arg">.
                work = work.Substring(secondQuote + 1).Trim();
            }

            return p;
        }

        /// <summary>
        /// Queue a scheduled task.
        /// </summary>
        /// <param name="planId"></param>
        internal static void QueueScheduledTask(string planId)
        {
            using (ServiceCoreContext _context = EFManager.GetServiceCoreContext())
            {
                PlannedCommand pc = _context.PlannedCommands.FirstOrDefault(x => x.PlanId == planId);
                // Runs started from "asap" plans get a "bkg" tagged correlation id. Runs started
                // by the scheduler get "sch".
                string CorrelationId = Utils.TaggedGuid("sch");

                if (pc != null)
                {
                    if (GetCommand(pc.CommandName) != null)
                    {
                        try
                        {
                            // This is a plain text search of the stored schedule string, for
                            // example mode="asap".
                            if (pc.Schedule.Contains("asap"))
                            {
                                CorrelationId = Utils.TaggedGuid("bkg");
                            }

                            CommonRequestHeader header = new CommonRequestHeader()
                            {
                                CommandName = pc.CommandName,
                                CorrelationId = CorrelationId,
                                RunMode = "Planned",
                                UserName = pc.UserName,
                                UserType = pc.UserType,
                                UserSessionId = Utils.TaggedGuid("sid"),
                                PlanId = planId,
                                GuaranteeId = null
                            };

                            LoggingManager.Log().WriteInfo(header.UserSessionId, header.UserSessionId, "Created virtual session for scheduled command.");

                            // Convert the command details back into a message.
                            MessageBase details = SerializationTools.FromByteArray<MessageBase>(pc.Details);
                            // Send it to be executed.  A Planned command is always executed with the Single-Queue.
                            _singleQueue.Enqueue(header, details, false);
                            // The method returns quietly if the plan or its command does not
                            // exist, or if queueing throws. The error is logged and nothing is
                            // queued.
                            return;
                        }
                        catch (Exception ex)
                        {
                            LoggingManager.Log().WriteError("Problem while queueing scheduled task", ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Store the results of the planned task.
        /// </summary>
        /// <param name="planId">ID of planned task.</param>
        /// <param name="header">Serialised request header.</param>
        /// <param name="results">Serialise reply message.</param>
        internal static void StoreScheduledResults(string planId, CommonRequestHeader header, MessageBase results, DateTime started, DateTime finished)
        {
            using (ServiceCoreContext _context = EFManager.GetServiceCoreContext())
            {
                PlannedCommand pc = _context.PlannedCommands.FirstOrDefault(x => x.PlanId == planId);

                if (pc != null)
                {
                    if (GetCommand(pc.CommandName) != null)
                    {
                        try
                        {
                            // Results go into history only when the plan and its command still
                            // exist. Errors are logged and never reach the queue.
                            InterpretResults(results, header.CorrelationId, out string status, out string logText);

                            AddHistory(pc, header, status, logText, started, finished);
                            // The history row is saved before the e-mail is sent, so a failed send
                            // cannot undo the record. The e-mail still goes out only if the save
                            // succeeded.
                            _context.SaveChanges();

                            SendFailedTaskEmailIfRequired(pc, status, logText, started, finished);
                        }
                        catch (Exception ex)
                        {
                            LoggingManager.Log().WriteError("Problem while processing results from scheduled task", ex);
                        }
                    }
                }
            }
        }

        private static void SendFailedTaskEmailIfRequired(PlannedCommand plannedCommand, string status, string logText, DateTime started, DateTime finished)
        {
            // The e-mail is sent only for status "F", which includes result types that
            // InterpretResults does not recognise.
            if (status == "F" && ExternalMessaging.FailedTaskEmail.IsEnabled())
            {
                string owner = plannedCommand.UserName;
                if (plannedCommand.UserType.StartsWith("Opera", StringComparison.InvariantCultureIgnoreCase))
                {
                    owner += " (Opera user)";
                }
                if (plannedCommand.UserType.StartsWith("Core", StringComparison.InvariantCultureIgnoreCase))
                {
                    owner += " (SAM user)";
                }

                ExternalMessaging.FailedTaskEmail msg = new ExternalMessaging.FailedTaskEmail()
                {
                    TaskName = plannedCommand.PlanName,
                    TaskDescription = plannedCommand.Description,
                    TaskType = plannedCommand.CommandName,
                    Owner = owner,
                    Started = started,
                    Finished = finished,
                    LogText = logText
                };

                msg.SendEmail();
            }
        }

        private static void InterpretResults(MessageBase results, string correlationId, out string status, out string logText)
        {
            // Any result that is neither SimpleMessage nor ProgressMessage counts as a failure
            // with this text.
            status = "F";
            logText = "Unknown result type";

            // To achieve historical log appearance, check for a log file that corresponds to the task CorrelationId.
            string logFilePath = Path.Combine(ConfigurationManager.Opera.GetFixedDataPath(), "Temp", correlationId.Replace(":", "log_") + ".txt");
            string tempLogFileResults = File.Exists(logFilePath) ? File.ReadAllText(logFilePath) : null;

            if (results.ShortType == "SimpleMessage")
            {
                status = ((SimpleMessage)results).Success ? "P" : "F";
                // When the run's log file exists, its text is used in place of the message text.
                logText = tempLogFileResults ?? ((SimpleMessage)results).MessageText;
            }

            if (results.ShortType == "ProgressMessage")
            {
                status = ((ProgressMessage)results).Success ? "P" : "F";
                logText = tempLogFileResults ?? ((ProgressMessage)results).MessageText1;
            }
        }

        /// <summary>
        /// Execute a helper command.
        /// </summary>
        /// <param name="header">Helper header.</param>
        /// <param name="details">Helper details.</param>
        /// <returns>Reply message detail.</returns>
        internal static MessageBase CallHelper(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects = null)
        {
            string helperName = header.CommandName;
            // Core objects passed in by the caller are left for the caller to return. Only objects
            // created here are returned here.
            bool weCreated = coreObjects == null;
            ICoreObjects _core = coreObjects;

            if (weCreated)
            {
                // Get a core objects instance.
                _core = CoreManager.GetCoreObjects(header.UserSessionId, header.CorrelationId, header.CommandName, header.UserType, header.UserName);
            }

            MessageBase results = null;

            try
            {
                // First throws for an unknown helper name. The catch turns that into an
                // unsuccessful reply.
                var whereIsIt = _helperInfo.First((drt) => drt.Name == helperName).Location;

                if (whereIsIt == ObjectLocation.External)
                {
                    results =  _extHelpersManager.ExecuteNow(helperName, header, details, _core);
                }
                if (whereIsIt == ObjectLocation.Internal)
                {
                    results =  _intHelpersManager.ExecuteNow(helperName, header, details, _core);
                }
            }
            catch (Exception ex)
            {
                results = new SimpleMessage() { Success = false, MessageText = ex.Message };
            }

            // The correlation id is forgotten only when no running command owns it. A helper
            // called from inside a command leaves it for ExecuteNow to forget.
            bool helperOwned;
            lock (_activeCommands)
            {
                helperOwned = _activeCommands.Exists(ac=> ac.Header?.CorrelationId == header.CorrelationId);
            }
            if(!helperOwned)
            {
                // Forget the command.
                SessionManager.ForgetCommand(header.CorrelationId);
            }

            if (weCreated)
            {
                // Return the core objects instance.
                CoreManager.Return(_core as CoreObjects);
            }

            return results;
        }

        /// <summary>
        /// Execute a helper sequence.  The sequence is a list of helper commands to be run in order of
        /// priority.  The priority is stored with the helper object (attribute).
        /// </summary>
        /// <param name="sequenceName">Helper sequence name.</param>
        /// <param name="header">Helper header.</param>
        /// <param name="details">Helper details.</param>
        /// <returns>Reply message details.</returns>
        internal static MessageBase CallHelperSequence(string sequenceName, CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects = null)
        {
            bool weCreated = coreObjects == null;
            ICoreObjects _core = coreObjects;

            if (weCreated)
            {
                // Get a core objects instance.
                _core = CoreManager.GetCoreObjects(header.UserSessionId, header.CorrelationId, header.CommandName, header.UserType, header.UserName);
            }

            string cmd = header.CommandName;
            // A sequence with no helpers returns this successful "No sequence" reply.
            MessageBase results = new SimpleMessage() { Success = true, MessageText = "No sequence" };

            try
            {
                // Helpers run in ascending SequenceOrder. Once one returns an unsuccessful
                // SimpleMessage, the rest are skipped and that reply is returned.
                foreach (var hid in _helperInfo.Where((x) => x.SequenceName == sequenceName).OrderBy(x => x.SequenceOrder).ToList())
                {
                    if ((results as SimpleMessage).Success)
                    {
                        var whereIsIt = hid.Location;

                        // Each helper sees its own name in the header. The original name is put
                        // back after the loop, including after an exception.
                        header.CommandName = hid.Name;
                        if (whereIsIt == ObjectLocation.External)
                        {
                            results = _extHelpersManager.ExecuteNow(hid.Name, header, details, _core);
                        }
                        if (whereIsIt == ObjectLocation.Internal)
                        {
                            results = _intHelpersManager.ExecuteNow(hid.Name, header, details, _core);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                results = new SimpleMessage() { Success = false, MessageText = ex.Message};
            }

            bool sequenceOwned;
            lock (_activeCommands)
            {
                sequenceOwned = _activeCommands.Exists(ac => ac.Header?.CorrelationId == header.CorrelationId);
            }
            if (!sequenceOwned)
            {
                // Forget the command.
                SessionManager.ForgetCommand(header.CorrelationId);
            }

            // Restore correct header command name, in case it has been changed by helpers.
            header.CommandName = cmd;

            if (weCreated)
            {
                // Return the core objects instance.
                CoreManager.Return(_core as CoreObjects);
            }

            return results;
        }

        /// <summary>
        /// Find a command from the appropriate internal or external command manager.
        /// </summary>
        /// <param name="name">Command name.</param>
        /// <returns>Command object.</returns>
        private static CommandObject GetCommand(string name)
        {
            // Unknown names return null, which Execute turns into "CommandFailedNotExists".
            if (_commandLocations.ContainsKey(name))
            {
                if (_commandLocations[name] == ObjectLocation.External)
                {
                    return _extCommandsManager.GetCommand(name);
                }
                if (_commandLocations[name] == ObjectLocation.Internal)
                {
                    return _intCommandsManager.GetCommand(name);
                }
            }
            return null;
        }

        /// <summary>
        /// Get a list of all available commands.
        /// </summary>
        /// <returns>List of command names as strings.</returns>
        internal static List<string> GetCommandNames(string filter = null)
        {
            List<string> list = new List<string>();
            // Both the internal and external lists are included as they are, before sorting. A
            // name held by both managers can appear twice, even though only one of them runs.
            list.AddRange(_intCommandsManager.GetCommandNames(filter));
            list.AddRange(_extCommandsManager.GetCommandNames(filter));

            list.Sort();

            return list;
        }

        internal static List<string> GetCommandInfoForDit(string filter = null)
        {
            List<string> list = new List<string>();
            list.AddRange(_intCommandsManager.GetCommandInfoForDit(filter));
            list.AddRange(_extCommandsManager.GetCommandInfoForDit(filter));

            list.Sort();

            return list;
        }


        /// <summary>
        /// Get a list of full details of the commands.
        /// </summary>
        /// <returns>List of command details.</returns>
        internal static List<string> GetCommandDetails(string filter = null)
        {
            List<string> list = new List<string>();
            list.AddRange(_intCommandsManager.GetCommandFullDetails(filter));
            list.AddRange(_extCommandsManager.GetCommandFullDetails(filter));

            list.Sort();

            return list;
        }

        /// <summary>
        /// Use queue selection method.
        /// </summary>
        /// <param name="command">Command details.</param>
        /// <returns>True if should use multiple queue method.</returns>
        private static bool UseMultiQueue(CommandObject command)
        {
            // The queue is chosen by name prefix alone. Any command named "Sql..." runs on the
            // multi queue, and everything else, including Planned runs, runs in series.
            return (command.Name.StartsWith("Sql"));
        }

        /// <summary>
        /// Increment the used command list for reporting.
        /// </summary>
        /// <param name="name">Command name.</param>
        private static void IncrementUsedCommands(string name)
        {
            // Counts are kept per command name and grow with each ExecuteNow call. The lock guards
            // against parallel queue workers.
            lock (_usedCommandsLock)
            {
                if (_usedCommands.ContainsKey(name))
                {
                    _usedCommands[name]++;
                }
                else
                {
                    _usedCommands.Add(name, 1);
                }
            }
        }

        /// <summary>
        /// Get the used commands dictionary.
        /// </summary>
        /// <returns>Dictionary.</returns>
        internal static Dictionary<string, long> GetUsedCommands()
        {
            lock (_usedCommandsLock)
            {
                return _usedCommands;
            }
        }

        /// <summary>
        /// Add a history entry to the planned command history.
        /// </summary>
        /// <param name="plannedCommand">Planned command.</param>
        /// <param name="header">Request header details.</param>
        /// <param name="status">Status summary of P, F, W from results.</param>
        /// <param name="logText">Log text from results.</param>
        private static void AddHistory(PlannedCommand plannedCommand, CommonRequestHeader header, string status, string logText, DateTime started, DateTime finished)
        {
            using (ServiceCoreContext _context = EFManager.GetServiceCoreContext())
            {
                CommandHistory ch = new CommandHistory()
                {
                    CorrelationId = header.CorrelationId,
                    CommandName = header.CommandName,
                    UserName = header.UserName,
                    UserType = header.UserType,
                    Status = status,
                    LogText = logText,
                    Started = started,
                    Finished = finished
                };

                _context.CommandHistory.Add(ch);
                // Linking the row to the plan is what gets it saved. This context is disposed
                // without a save, so the caller's SaveChanges on the plan's context writes the
                // row.
                plannedCommand.CommandHistory.Add(ch);
            }
        }

        /// <summary>
        /// Convert command to JSON and log it if this command is on the list.
        /// </summary>
        /// <param name="header">The previously validated header details of the command.</param>
        /// <param name="details">The details of the command.</param>
        private static void LogParametersIfRequired(CommonRequestHeader header, MessageBase details)
        {
            // Logging failures are swallowed so that they never stop or change the command run.
            try
            {
                if (_logParamsFor.Contains(header.CommandName))
                {
                    string jsonLog = details.AsLogText();
                    if (jsonLog != null)
                    {
                        LoggingManager.Log().WriteInfo(header.UserSessionId, header.CorrelationId, "PARAMETERS:\n" + jsonLog);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Convert results to JSON and log them if this command is on the list.
        /// </summary>
        /// <param name="header">The previously validated header details of the command.</param>
        /// <param name="results">The result from the command.</param>
        private static void LogResultsIfRequired(CommonRequestHeader header, MessageBase results)
        {
            // Logging failures are swallowed so that they never change the result returned.
            try
            {
                if (_logResultsFor.Contains(header.CommandName))
                {
                    string jsonLog = results.AsLogText();
                    if (jsonLog != null)
                    {
                        LoggingManager.Log().WriteInfo(header.UserSessionId, header.CorrelationId, "RESULTS:\n" + jsonLog);
                    }
                }
            }
            catch
            {
            }
        }

    }
}
