/*
 * Reads and writes string values under the product key in the 32-bit view of the local machine
 * registry. Any error is swallowed: a failed read returns the default, and a failed write does
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace Pegasus.Opera3SE
{
	internal static class Registry32
	{
		const string ProductRegistryBase = @"SOFTWARE\Pegasus\O3 SE";

		internal static string GetString(string registryValue)
		{
			// An absent value, or any failure while reading, gives an empty string.
			return GetString(registryValue, String.Empty);
		}

		internal static string GetString(string registryValue, string defaultIfMissing)
		{
			string retval = defaultIfMissing;
			try
			{
				var registryBase = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
				var productBase = registryBase.OpenSubKey(ProductRegistryBase); ;

				if (productBase != null)
				{
					var registryValues = new List<string>(productBase.GetValueNames());

					// The existence check ignores case. The value is then fetched using the
					// caller's spelling, which the registry also matches without regard to case.
					if (registryValues.Exists(x => x.ToLower() == registryValue.ToLower()))
						retval = productBase.GetValue(registryValue).ToString();
				}
			}
			catch
			{
				// Intentionally empty
			}

			return retval;
		}

		internal static void SetString(string registryValue, string registryData)
		{
			try
			{
				var registryBase = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
				// The key is opened for writing but never created. When it is missing, the value
				// is not stored.
				var productBase = registryBase.OpenSubKey(ProductRegistryBase, true);
				if (productBase != null)
				{
					productBase.SetValue(registryValue, registryData, RegistryValueKind.String);
				}
			}
			catch
			{
				// Intentionally empty
			}
		}
	}
}
