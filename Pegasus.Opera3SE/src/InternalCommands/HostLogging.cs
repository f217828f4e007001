/*
 * Writes MTD call errors and info lines from the QUASALIX REST layer into the application log.
 * Logging happens only when the Logging/LogMtd setting counts as true under Utils.IsTrue.
 */
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.Logging;

namespace Pegasus.Opera3SE.InternalCommands
{
  public class HostLogging : Pegasus.QUASALIXRestInterfaces.IHostLogging
  {
    private readonly bool _shouldLog;

    public HostLogging()
    {
      // The setting is read once, here. A changed value takes effect only in an instance created
      // afterwards.
      _shouldLog = Utils.IsTrue(ConfigurationManager.GetSetting("Logging", "LogMtd"));
    }

    public void LogError(string action, string message, string formattedException)
    {
      if (_shouldLog)
      {
        LoggingManager.Log().WriteError($"Error in MTD call for {action}: {message}\n  Exception: {formattedException}");
      }
    }

    public void LogInfo(string action, string message)
    {
      if (_shouldLog)
      {
        LoggingManager.Log().WriteInfo($"Logging MTD call for {action}: {message}");
      }
    }
  }
}
