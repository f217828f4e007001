/*
 * Builds the QUASALIX XML DPS library objects, runs the caller's delegate against them, and turns
 * the IResult into a SimpleMessage. ApiControl overrides are set first from Override.-prefixed
 * request parameters, then from an optional QuasalixXml.txt file, and last the forced Application
 * value.
 */
using System;
using System.IO;
using System.Linq;
using Pegasus.QUASALIXXml;
using Pegasus.QUASALIXXmlInterfaces;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands.QUASALIX_DPS
{
    internal static class DPSUtils
    {
        /// <summary>
        /// Case-sensitive prefix that marks override names; it is removed before the key is set, so
        /// Override.Live becomes Live.
        /// </summary>
        private const string PrefixForOverride = "Override.";

        internal static SimpleMessage CallDllForDps(Func<IPayeDps, IResult> methodToCall, NamedStringsMessage parameters)
        {
            var storageSql = new HostStorageDps();
            var logger = new HostLoggingDps();
            var api = new ApiControl();
            // Keep this order: forced values come last, so they are set after anything the request
            // or file supplied.
            AddOverridesFromNamedStrings(parameters, api);
            AddOverridesFromFile(api);
            ForceOverrides(api);
            IPayeDps dll = new PayeDps(storageSql, logger, api);
            return ParseCallResult(methodToCall(dll));
        }

        private static void AddOverridesFromNamedStrings(NamedStringsMessage namedStringsParams, IApiControl apiControl)
        {
            foreach (var parameter in namedStringsParams.NamedStrings.Where(n => n.ItemName.StartsWith(PrefixForOverride)))
            {
                apiControl.SetOverride(parameter.ItemName.Substring(PrefixForOverride.Length), parameter.ItemValue);
            }
        }

        private static void ForceOverrides(IApiControl apiControl)
        {
            apiControl.SetOverride("Application", "Opera3");
        }

        private static void AddOverridesFromFile(IApiControl apiControl)
        {
            var file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Pegasus\QuasalixXml.txt");
            // The file's presence alone sets Live=No, even if it has no usable lines, and this
            // happens after the file's own overrides. When the file is absent, Live=Yes.
            if (File.Exists(file))
            {
                var overrides = File.ReadAllLines(file).Where(line => line.StartsWith(PrefixForOverride) && line.Contains("=")).ToArray();
                foreach (var oneOverride in overrides)
                {
                    // Split on every '=' but only the first two pieces are used, so
                    // Override.Key=a=b gives the value a.
                    var parts = oneOverride.Split('=');
                    apiControl.SetOverride(parts[0].Trim().Substring(PrefixForOverride.Length), parts[1].Trim());
                }
                apiControl.SetOverride("Live", "No");
            }
            else
            {
                apiControl.SetOverride("Live", "Yes");
            }
        }

        private static SimpleMessage ParseCallResult(IResult result)
        {
            // Example: a failed result with letter E, code 401 and message Denied gives Success
            // false and the MessageText E401=Denied.
            return new SimpleMessage
            {
                Success = result.Success,
                MessageText = $"{result.ResponseTypeLetter}{result.ResponseCode}={result.Message}",
            };
        }
    }
}
