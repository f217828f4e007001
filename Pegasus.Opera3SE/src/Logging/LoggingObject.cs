/*
 * Builds NLog configurations for named loggers, writes log and audit events through them, and
 * routes commands to one of those loggers. LoggingManager.SetConnectionString creates the Default,
 * Debug and Trace logger objects. Each one adds its rules to one shared LoggingConfiguration, so
 * each Init reassigns LogManager.Configuration with the rules gathered so far. Each logger object
 * pairs a main logger with a second one named with an "Audit" suffix. The keyed write methods
 * attach SId and Keys properties that the layouts read, then pass the event to NotifySAM.Notify.
 * Init must run before any write, since both loggers are null until then.
 */
namespace Pegasus.Opera3SE.Logging {
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Runtime.CompilerServices;

  using NLog;
  using NLog.Config;
  using NLog.Targets;
  using NLog.Layouts;

  using Pegasus.Opera3SE.Utilities;

  public class LoggingObjectDefault {
    /// <summary>
    /// Set to the keys argument by each keyed write; the Notify calls pass it as their first
    /// argument.
    /// </summary>
    private string _sessionId;

    protected Logger _logger { get; set; }
    protected Logger _loggerAudit { get; set; }
    protected string _loggerName { get; set; }


    /// <summary>
    /// The level is fixed at Info here, so the main logger's rules accept Info and above. Database
    /// rules are added only for a non-empty connection string; otherwise events go only to the
    /// network target.
    /// </summary>
    public virtual void Init(string loggerName, LoggingConfiguration config, string connectionString) {
      _loggerName = loggerName;
      var level = LogLevel.Info;

      // Sets up the logging rules
      SetNetLogging(config, level);
      SetFileLogging(config, level);

      if (!string.IsNullOrEmpty(connectionString)) {
        SetDbLogging(config, level, connectionString);
      }


      // Sets up the auditing rules
      SetNetAuditing(config);

      if (!string.IsNullOrEmpty(connectionString)) {
        SetDbAuditing(config, connectionString);
      }


      // Finalize settings
      LogManager.Configuration = config;
      // The loggers are fetched after the configuration is assigned, so they pick up the rules
      // just added.
      _logger = LogManager.GetLogger(_loggerName);
      _loggerAudit = LogManager.GetLogger(_loggerName + "Audit");
    }

    protected void SetNetLogging(LoggingConfiguration config, LogLevel level) {
      // Each event is sent as one '@'-separated line: timestamp, logger, level, Keys property,
      // message and exception.
      var udpAppender = new NetworkTarget {
        Address = "udp://127.0.0.1:12345",
        Layout = new SimpleLayout("${longdate}@${logger}@${level}@${event-context:item=Keys}@${message}@${exception}")
      };

      config.AddTarget("net", udpAppender);

      // Matches the main logger by its exact name; the audit logger is matched by its own rules
      // further down.
      var currentRule = new LoggingRule(_loggerName, level, udpAppender);
      config.LoggingRules.Add(currentRule);
    }

    protected void SetFileLogging(LoggingConfiguration config, LogLevel level) {
      // Not currently in use
      return;
    }

    protected void SetDbLogging(LoggingConfiguration config, LogLevel level, string connectionString) {
      var databaseTarget = new DatabaseTarget();

      config.AddTarget("db", databaseTarget);

      databaseTarget.ConnectionString = connectionString;
      // getdate() stamps each row with the database server's clock, not with the time the event
      // was created.
      databaseTarget.CommandText =
          "INSERT INTO [LogEntries] (Datestamp,Logger,LogLevel,SId,Keys,Message,Exception) VALUES (getdate(),@logger,@level, @sid, @keys, @message, @exception)";

      databaseTarget.Parameters.Add(new DatabaseParameterInfo("@logger", new SimpleLayout("${logger}")));
      databaseTarget.Parameters.Add(new DatabaseParameterInfo("@level", new SimpleLayout("${level}")));
      // SId and Keys come from event properties set by the keyed writes; the message-only
      // overloads set neither, so both render as empty strings.
      databaseTarget.Parameters.Add(new DatabaseParameterInfo("@sid", new SimpleLayout("${event-context:item=SId}")));
      databaseTarget.Parameters.Add(new DatabaseParameterInfo("@keys", new SimpleLayout("${event-context:item=Keys}")));
      databaseTarget.Parameters.Add(new DatabaseParameterInfo("@message", new SimpleLayout("${message}")));
      // Renders the exception text, stack trace and Data entries; this is empty when the event has
      // no exception.
      databaseTarget.Parameters.Add(new DatabaseParameterInfo("@exception", new SimpleLayout("${exception:format=toString,StackTrace,Data}")));

      var currentRule = new LoggingRule(_loggerName, level, databaseTarget);
      config.LoggingRules.Add(currentRule);
    }

    protected void SetNetAuditing(LoggingConfiguration config) {
      var udpAppender = new NetworkTarget {
        Address = "udp://127.0.0.1:12345",
        Layout = new SimpleLayout("${longdate}@" + _loggerName + "@Audit@${event-context:item=Keys}@${message}@${exception}")
      };

      config.AddTarget("net", udpAppender);

      // The audit rule always uses Info, whatever level the caller gave the main logger, matching
      // the Info level that WriteAudit logs at.
      var currentRule = new LoggingRule(_loggerName + "Audit", LogLevel.Info, udpAppender);
      config.LoggingRules.Add(currentRule);
    }

    protected void SetDbAuditing(LoggingConfiguration config, string connectionString) {
      var databaseTarget = new DatabaseTarget();

      config.AddTarget("db", databaseTarget);

      databaseTarget.ConnectionString = connectionString;
      // The LogLevel column gets the literal 'Audit', and @logger gets the plain name without the
      // Audit suffix.
      databaseTarget.CommandText = "INSERT INTO [LogEntries] (Datestamp,Logger,LogLevel,SId,Keys,Message,Exception) VALUES (getdate(),@logger,'Audit', @sid, @keys, @message, @exception)";
      databaseTarget.Parameters.Add(new DatabaseParameterInfo("@logger", new SimpleLayout(_loggerName)));
      databaseTarget.Parameters.Add(new DatabaseParameterInfo("@sid", new SimpleLayout("${event-context:item=SId}")));
      databaseTarget.Parameters.Add(new DatabaseParameterInfo("@keys", new SimpleLayout("${event-context:item=Keys}")));
      databaseTarget.Parameters.Add(new DatabaseParameterInfo("@message", new SimpleLayout("${message}")));
      databaseTarget.Parameters.Add(new DatabaseParameterInfo("@exception", new SimpleLayout("${exception:format=toString,StackTrace,Data}")));

      var currentRule = new LoggingRule(_loggerName + "Audit", LogLevel.Info, databaseTarget);
      config.LoggingRules.Add(currentRule);
    }

    #region Write methods
    public void WriteTrace(string message) => WriteGeneral(LogLevel.Trace, message);

    public void WriteTrace(string sid, string keys, string message) {
      _sessionId = keys;
      WriteGeneral(LogLevel.Trace, sid, keys, message);
    }

    public void WriteTrace(IDbCommand databaseCommand) => WriteGeneral(LogLevel.Trace, databaseCommand.CommandText);

    public void WriteTrace(string keys, IDbCommand databaseCommand) {
      _sessionId = keys;
      // Prefixes the command text with the keys in brackets, e.g. keys "k1" gives "[k1] " followed
      // by the SQL. It logs with no event properties and sends no notification.
      _logger.Trace("[" + keys + "] " + databaseCommand.CommandText);
    }

    public void WriteDebug(string message) => WriteGeneral(LogLevel.Debug, message);

    public void WriteDebug(string sid, string keys, string message) {
      _sessionId = keys;
      WriteGeneral(LogLevel.Debug, sid, keys, message);
    }

    /// <summary>
    /// Only the object's full type name is logged, not its contents.
    /// </summary>
    public void WriteDebug(object objectToDump) => WriteGeneral(LogLevel.Debug, objectToDump.GetType().FullName);

    public void WriteDebug(string sid, string keys, object objectToDump) {
      _sessionId = keys;
      WriteGeneral(LogLevel.Debug, sid, keys, objectToDump.GetType().FullName);
    }

    public void WriteInfo(string message) => WriteGeneral(LogLevel.Info, message);

    public void WriteInfo(string sid, string keys, string message) {
      _sessionId = keys;
      WriteGeneral(LogLevel.Info, sid, keys, message);
    }

    public void WriteWarn(string message) => WriteGeneral(LogLevel.Warn, message);

    public void WriteWarn(string sid, string keys, string message) {
      _sessionId = keys;
      WriteGeneral(LogLevel.Warn, sid, keys, message);
    }

    public void WriteError(string message) => WriteGeneral(LogLevel.Error, message);

    public void WriteError(string sid, string keys, string message) {
      _sessionId = keys;
      WriteGeneral(LogLevel.Error, sid, keys, message);
    }

    public void WriteError(string message, Exception exception, [CallerMemberName] string memberName = "", [CallerFilePath] string sourceFilePath = "", [CallerLineNumber] int sourceLineNumber = 0) =>
        WriteGeneral(LogLevel.Error, null, message, exception);

    public void WriteError(string keys, string message, Exception exception, [CallerMemberName] string memberName = "", [CallerFilePath] string sourceFilePath = "", [CallerLineNumber] int sourceLineNumber = 0) {
      _sessionId = keys;
      WriteGeneral(LogLevel.Error, keys, message, exception);
    }

    public void WriteFatal(string message) => WriteGeneral(LogLevel.Fatal, message);

    public void WriteFatal(string sid, string keys, string message) {
      _sessionId = keys;
      WriteGeneral(LogLevel.Fatal, sid, keys, message);
    }

    public void WriteFatal(string message, Exception exception, [CallerMemberName] string memberName = "", [CallerFilePath] string sourceFilePath = "", [CallerLineNumber] int sourceLineNumber = 0) =>
        _logger.Fatal(string.Format("{0} ({1} in {2} / {3}:{4})", message, exception.Message, memberName, sourceFilePath, sourceLineNumber));

    public void WriteFatal(string keys, string message, Exception exception, [CallerMemberName] string memberName = "", [CallerFilePath] string sourceFilePath = "", [CallerLineNumber] int sourceLineNumber = 0) {
      _sessionId = keys;
      WriteGeneral(LogLevel.Fatal, keys, message, exception);
    }

    #endregion

    /// <summary>
    /// Goes through the audit logger at Info, so only the audit rules apply; no properties are set
    /// and no notification is sent.
    /// </summary>
    public void WriteAudit(string message) => _loggerAudit.Log(LogLevel.Info, message);

    public void WriteAudit(string sid, string keys, string message) {
      _sessionId = keys;
      var eventInfo = new LogEventInfo(LogLevel.Info, _loggerName, message) {
        Properties = { ["SId"] = sid, ["Keys"] = keys }
      };

      _loggerAudit.Log(eventInfo);

      NotifySAM.Notify(_sessionId, "C.LogAdded", eventInfo);
    }

    #region Helpers
    private void WriteGeneral(LogLevel logLevel, string message) {
      _logger.Log(logLevel, message);
    }

    /// <summary>
    /// Shared by the keyed overloads: sets SId and Keys for the layouts, logs the event, then
    /// notifies with the same event.
    /// </summary>
    private void WriteGeneral(LogLevel logLevel, string sid, string keys, string message) {
      _sessionId = keys;

      var eventInfo = new LogEventInfo(logLevel, _loggerName, message) {
        Properties = { ["SId"] = sid, ["Keys"] = keys }
      };

      _logger.Log(eventInfo);

      NotifySAM.Notify(_sessionId, "C.LogAdded", eventInfo);
    }

    /// <summary>
    /// Attaches the exception and Keys but no SId, so the SId column and property render empty for
    /// these events.
    /// </summary>
    private void WriteGeneral(LogLevel logLevel, string keys, string message, Exception exception) {
      _sessionId = keys;

      var eventInfo = new LogEventInfo(logLevel, _loggerName, message) {
        Exception = exception,
        Properties = { ["Keys"] = keys }
      };

      _logger.Log(eventInfo);

      NotifySAM.Notify(_sessionId, "C.LogAdded", eventInfo);
    }
    #endregion
  }

  /// <summary>
  /// Lets the caller pick the level for the main logger's rules; the audit rules stay at Info.
  /// </summary>
  public class LoggingObjectByLevel : LoggingObjectDefault {
    /// <summary>
    /// An overload rather than an override, so a call without a level still runs the base Info
    /// setup.
    /// </summary>
    public void Init(string loggerName, LoggingConfiguration config, LogLevel level, string connectionString) {
      _loggerName = loggerName;

      // Sets up the logging rules
      SetNetLogging(config, level);
      SetFileLogging(config, level);

      if (!string.IsNullOrEmpty(connectionString)) {
        SetDbLogging(config, level, connectionString);
      }


      // Sets up the auditing rules
      SetNetAuditing(config);

      if (!string.IsNullOrEmpty(connectionString)) {
        SetDbAuditing(config, connectionString);
      }


      // Finalize settings
      LogManager.Configuration = config;
      _logger = LogManager.GetLogger(_loggerName);
      _loggerAudit = LogManager.GetLogger(_loggerName + "Audit");
    }
  }

  internal static class LoggingManager {
    /// <summary>
    /// Maps logger names to logger objects; it is rebuilt on every SetConnectionString call.
    /// </summary>
    private static Dictionary<string, LoggingObjectDefault> _loggers;
    private static LoggingObjectDefault _cachedDefault;
    private static readonly object _lockObject = new object();
    /// <summary>
    /// Maps a command name, without any trailing '*', to a key in _loggers; guarded by _lockObject.
    /// </summary>
    private static Dictionary<string, string> _commandMap;
    private static string _connectionString;
    private const string LogLevelSettingsGroup = "LogLevel";

    /// <summary>
    /// Starts from a new dictionary and a new shared configuration, then initialises the three
    /// loggers in turn. Any exception is swallowed, so only the loggers added before it remain.
    /// </summary>
    internal static void SetConnectionString(string coreConnectionString) {
      try {
        _connectionString = coreConnectionString;

        _loggers = new Dictionary<string, LoggingObjectDefault>();
        LoggingConfiguration config = new LoggingConfiguration();

        // Default Logger
        var defaultLogger = new LoggingObjectDefault();
        defaultLogger.Init("Default", config, _connectionString);

        _loggers.Add("Default", defaultLogger);
        // Default is cached before the other two are built, so Log() returns it even if a later
        // Init throws.
        SetDefault("Default");

        // Debug Logger
        var debugLogger = new LoggingObjectByLevel();
        debugLogger.Init("Debug", config, LogLevel.Debug, _connectionString);

        _loggers.Add("Debug", debugLogger);


        // Trace Logger
        var traceLogger = new LoggingObjectByLevel();
        traceLogger.Init("Trace", config, LogLevel.Trace, _connectionString);

        _loggers.Add("Trace", traceLogger);
      }
      catch { }

      // The map is loaded only when a connection string is given; otherwise _commandMap keeps its
      // earlier value or stays null, and LogForCommand's null check covers the null case.
      if (!string.IsNullOrEmpty(_connectionString)) {
        ResetAndReloadMap();
      }
    }


    internal static void AddToMap(string commandName, string logger) {
      // Names ending in '*' are also saved to the LogLevel settings group under the
      // BeforeFirst('*') key, so ResetAndReloadMap restores them. Other names live only in memory
      // until the next reload.
      var baseCommandName = commandName.BeforeFirst('*');

      if (commandName.EndsWith("*")) {
        Configuration.ConfigurationManager.SetSetting(LogLevelSettingsGroup, baseCommandName, Configuration.ConfigurationManager.SecureSetting.No, logger);
      }

      lock (_lockObject) {
        // Overwrites an existing entry, so adding the same command twice keeps the last logger
        // given.
        if (_commandMap.ContainsKey(baseCommandName)) {
          _commandMap[baseCommandName] = logger;
        } else {
          _commandMap.Add(baseCommandName, logger);
        }
      }
    }

    internal static void RemoveFromMap(string commandName) {
      var baseCommandName = commandName.BeforeFirst('*');

      if (commandName.EndsWith("*")) {
        Configuration.ConfigurationManager.DeleteSetting(LogLevelSettingsGroup, baseCommandName);
      }

      lock (_lockObject) {
        // Removing a command that is not mapped leaves the dictionary unchanged.
        _commandMap.Remove(baseCommandName);
      }
    }

    internal static void ResetAndReloadMap() {
      try {
        lock (_lockObject) {
          // The map is replaced and filled under the lock, so LogForCommand waits rather than
          // reading it half-filled. If reading the settings throws, the exception is swallowed and
          // the map stays empty or partly filled.
          _commandMap = new Dictionary<string, string>();

          var settings = Configuration.ConfigurationManager.GetSettings(LogLevelSettingsGroup);

          foreach (var setting in settings) {
            _commandMap.Add(setting.Key, setting.Value);
          }
        }
      }
      catch { }
    }

    /// <summary>
    /// Throws KeyNotFoundException if no logger was added under that name.
    /// </summary>
    private static void SetDefault(string name) => _cachedDefault = _loggers[name];


    public static LoggingObjectDefault Log() => _cachedDefault;

    /// <summary>
    /// The lookup is exact against the base names stored in the map, so callers pass the name
    /// without '*'. An unmapped command, or a map that was never loaded, gets the cached default.
    /// </summary>
    public static LoggingObjectDefault LogForCommand(string commandName) {
      lock (_lockObject) {
        if (_commandMap?.ContainsKey(commandName) ?? false) {
          return _loggers[_commandMap[commandName]];
        } else {
          return _cachedDefault;
        }
      }
    }
  }
}
