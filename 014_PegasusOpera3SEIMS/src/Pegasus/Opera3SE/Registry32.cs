using Microsoft.Win32;
using System;
using System.Collections.Generic;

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
