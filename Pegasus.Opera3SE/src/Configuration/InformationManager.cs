using Pegasus.Opera3SE.EF;
using System;

namespace Pegasus.Opera3SE.Configuration
{
	static class InformationManager
	{
		private struct ItemNames
		{
			internal const string Systems = "Systems";
			internal const string OperaSys = "OperaSys";
			internal const string ServerVersion = "ServerVersion";
		}

		/// <summary>
		/// Retrieve Information from TEMP
		/// </summary>
		/// <param name="itemName">Item name to retrieve</param>
		/// <returns>Item value</returns>
		internal static string GetInformation(string itemName)
		{
			switch (itemName) 
			{
				case ItemNames.OperaSys:
                    return ConfigurationManager.Opera.GetOperaSysForClient();
				case ItemNames.Systems:
                    return ConfigurationManager.Opera.GetSystemsForClient();
				case ItemNames.ServerVersion:
					string ver = Utils.GetServerVersion();
					if (!string.IsNullOrEmpty(ver) && ver.Length > 7)
						ver = ver.Substring(0, 7);
					return ver;
			}
			// Any item name not listed above throws rather than returning a value.
			throw new NotImplementedException();
		}

		/// <summary>
		/// Set Information in TEMP
		/// </summary>
		/// <param name="itemName">Item name to set</param>
		/// <param name="itemValue">Item value to set</param>
		/// <returns>Any referral to new service</returns>
		internal static string SetInformation(string itemName, string itemValue)
		{
			switch (itemName)
			{
				case ItemNames.OperaSys:
					return ConfigurationManager.Opera.SetOperaSysForClient(itemValue);
			}
			// Only OperaSys can be set; any other item name throws.
			throw new NotImplementedException();
		}
	}
}
