using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE
{
    internal static class Registry32
    {
        private const string ProductRegistryBase = @"SOFTWARE\Pegasus\O3 SE";

        internal static string GetString(string registryValue)
        {
            return GetString(registryValue, string.Empty);
        }

        internal static string GetString(string registryValue, string defaultIfMissing)
        {
            var result = defaultIfMissing;

            try
            {
#if !NETFRAMEWORK
                // .NET on Linux has no registry: read the store Mono keeps as files for the server.
                if (!OperatingSystem.IsWindows())
                {
                    return MonoRegistryValue(registryValue) ?? defaultIfMissing;
                }
#endif
                var bk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                bk = bk.OpenSubKey(ProductRegistryBase);

                if ((bk != null) && ((new List<string>(bk.GetValueNames())).Exists(x => x.ToLower() == registryValue.ToLower())))
                {
                    result = bk.GetValue(registryValue).ToString();
                }
            }
            catch
            {
                ;
            }

            return result;
        }

#if !NETFRAMEWORK
        private static string MonoRegistryValue(string registryValue)
        {
            var root = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH") ?? "/etc/mono/registry";
            var file = System.IO.Path.Combine(root, "LocalMachine", ProductRegistryBase.ToLowerInvariant().Replace('\\', '/'), "values.xml");
            if (!System.IO.File.Exists(file))
            {
                return null;
            }
            var value = System.Xml.Linq.XDocument.Load(file).Root.Elements("value")
                .FirstOrDefault(x => string.Equals((string)x.Attribute("name"), registryValue, StringComparison.OrdinalIgnoreCase));
            return value?.Value;
        }
#endif

        internal static void SetString(string registryValue, string registryData)
        {
            try
            {
                var bk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                bk = bk.OpenSubKey(ProductRegistryBase, true);

                if (bk != null)
                {
                    bk.SetValue(registryValue, registryData, RegistryValueKind.String);
                }
            }
            catch
            {
                ;
            }
        }

    }
}
