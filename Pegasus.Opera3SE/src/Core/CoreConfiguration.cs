using System;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.Logging;

namespace Pegasus.Opera3SE.Core
{
    /// <summary>
    /// Shim class to handle weird links between libraries, services and commands
    /// </summary>
    internal class CoreConfiguration : MarshalByRefObject, ICoreConfiguration
    {
        public string GetServiceVersion()
        {
            return Utils.FullDetailedVersionNumber;
        }

        public string GetSetting(string group, string item, string valueIfMissing)
        {
            // For example, SMTP and Default give "SMTP.Default".
            string key = group + "." + item;

            // Only the specified keys are allowed on External calls

            if (key.StartsWith("SMTP.Default"))
            {
                return ConfigurationManager.GetSetting(group, item, valueIfMissing);
            }

            return valueIfMissing;
        }
    }
}
