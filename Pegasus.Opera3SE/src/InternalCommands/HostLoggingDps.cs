/*
 * Writes DPS call errors and info lines from the QUASALIX XML layer into the application log.
 * Logging happens only when the Logging/LogDps setting counts as true under Utils.IsTrue.
 */
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.Logging;

namespace Pegasus.Opera3SE.InternalCommands
{
  internal class HostLoggingDps : Pegasus.QUASALIXXmlInterfaces.IHostLogging
  {
    private readonly bool _shouldLog;

    public HostLoggingDps()
    {
      // The setting is read once, at construction. Later changes are ignored by this instance.
      _shouldLog = Utils.IsTrue(ConfigurationManager.GetSetting("Logging", "LogDps"));
    }

    public void LogError(string action, string message, string formattedException)
    {
      if (_shouldLog)
      {
        LoggingManager.Log().WriteError($"Error in DPS call for {action}: {message}\n  Exception: {formattedException}");
      }
    }

    public void LogInfo(string action, string message)
    {
      if (_shouldLog)
      {
        LoggingManager.Log().WriteInfo($"Logging DPS call for {action}: {message}");
      }
    }
  }
}
