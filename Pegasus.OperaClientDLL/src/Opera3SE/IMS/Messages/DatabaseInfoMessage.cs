/*
 * Carries a list of database entries. Each entry describes a company, its system, the SQL Server
 * instance and database behind it, and the database's state. AddItem builds one entry from eleven
 * positional arguments and appends it, keeping duplicates.
 */
using System;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.IMS.Messages
{
	public class DatabaseInfoMessage : MessageBase
	{
		public DatabaseInfoMessage()
		{
			TypeDescription = GetType().FullName;
			DatabaseInfoList = new List<DatabaseInfo>();
		}
		 
		public List<DatabaseInfo> DatabaseInfoList { get; set; }

		/// <summary>
		/// DatabaseInfo is a struct, so an item read from the list is a copy. Changing a field on
		/// it does not change the stored entry.
		/// </summary>
		[Serializable]
		public struct DatabaseInfo
		{
			public string CompanyCode { get; set; }
			public string CompanyName { get; set; }
			public string SystemName { get; set; }
			public string SystemCode { get; set; }

			public string SQLServerName { get; set; }
			public string SQLDatabaseName { get; set; }

			public string SQLServerVersionName { get; set; }
			public string SQLServerProductVersion { get; set; }
			public string SQLServerEdition { get; set; }

			public string DatabaseState { get; set; }
			public string DatabaseDescription { get; set; }
		}

		/// <summary>
		/// The parameter order differs from the struct's property order: the server name comes
		/// before the database name. The state and its description map to DatabaseState and
		/// DatabaseDescription.
		/// </summary>
		public void AddItem(string companyCode, string companyName, string systemName, string systemCode,
							string sqlServerName, string sqlDatabaseName, 
							string sqlServerVersionName, string sqlServerProductVersion, string sqlServerEdition,
							string state, string stateDescription)
		{
			DatabaseInfo newItem = new DatabaseInfo()
			{
				CompanyCode = companyCode,
				CompanyName = companyName,
				SQLDatabaseName = sqlDatabaseName,
				SQLServerName = sqlServerName,
				SQLServerProductVersion = sqlServerProductVersion,
				SQLServerVersionName = sqlServerVersionName,
				SQLServerEdition = sqlServerEdition,
				SystemCode = systemCode,
				SystemName = systemName,
				DatabaseState = state,
				DatabaseDescription = stateDescription
			};
			DatabaseInfoList.Add(newItem);
		}
	}
}
