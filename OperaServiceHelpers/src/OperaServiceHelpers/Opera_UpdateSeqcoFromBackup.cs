/*
 * Copies company control settings from a text parameter onto one existing system company control
 * record after a restore. CompanyInfo holds one "PropertyName|value" entry per line. Execute finds
 * the record by SystemNumber and CompanyCode, then uses reflection to set each mapped column
 * property that UpdatableProperty allows, converting each text value with GetPartValue. The
 * returned message is empty whether or not a record was found.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;
using Pegasus.Opera3SE.IMS.Messages;

namespace OperaServiceHelpers
{
	// This helper updates seqco after a company restore with the properties transferred as a string parameter.
	[Export(typeof(IServerHelper))]
	//Change the ServerHelper name to a removed/renamed helper to create space for helpers to be added in the future
	[ServerHelper(Name = "Opera.UpdateSeqcoFromBackup", Description = "Update Seqco record after database restore")]
	public class Opera_UpdateSeqcoFromBackup : IServerHelper
	{
		public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
		{
			var result = new NamedStringsMessage();

			var sysNo = ((NamedStringsMessage) details).GetItem("SystemNumber");
			sysNo.Replace(' ', '0');

			var compCode = ((NamedStringsMessage) details).GetItem("CompanyCode");

			var compInfo = ((NamedStringsMessage)details).GetItem("CompanyInfo");
			// Splitting on both newline characters with RemoveEmptyEntries means that CRLF, LF and
			// blank lines all yield only non-empty entries.
			string[] compInfoParts = compInfo.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

			using (var system = new SystemDatabase(coreObjects))
			{
				system.OpenDatabase();
				var seqco = system.SystemCompanyControls.FirstOrDefault(co => co.SystemId == sysNo && co.CompanyId == compCode);
				if (seqco == null)
				{
					return result;
				}
				seqco.LockRecord();

				PropertyInfo[] companyProperties = typeof(SystemCompanyControl).GetProperties();
				// Only properties that carry a ColumnAttribute are written, so each such updatable
				// property needs an entry in CompanyInfo. Otherwise GetPartValue throws before
				// SaveChanges is reached.
				foreach (PropertyInfo prop in companyProperties.Where(p => !p.Name.StartsWith("_")))
				{
					foreach (CustomAttributeData attr in prop.CustomAttributes)
					{
						if (attr.AttributeType == typeof(System.ComponentModel.DataAnnotations.Schema.ColumnAttribute))
						{
							if (UpdatableProperty(prop.Name))
							{
								prop.SetValue(seqco, GetPartValue(compInfoParts, prop.Name, prop.PropertyType.ToString()));
							}
						}
					}
				}
				system.SaveChanges();
			}

			return result;
		}

		/// <summary>
		/// Excludes the key, location and status columns, so a restore leaves the record's
		/// identity, server, database, path, backup flag and record status unchanged.
		/// </summary>
		private Boolean UpdatableProperty(string name)
		{
			switch (name)
			{
				case "RecordId":
				case "SystemId":
				case "CompanyId":
				case "DatabaseName":
				case "ServerName":
				case "DataPath":
				case "BeingBackedUp":
				case "RecordStatus":
					return false;
				default:
					return true;
			}
		}

		private object GetPartValue(string[] parts, string name, string propType)
		{
			// For "CompanyName|Acme Ltd" the separator is at index 11 and the value is "Acme Ltd".
			// Only the first '|' splits, so any later one stays in the value. The trailing '|' in
			// the prefix stops "Name" from matching a "NameX|" entry, and First throws when no
			// entry matches.
			string part = parts.First(p => p.StartsWith(name + "|"));
			int idx = part.IndexOf('|');
			string value = part.Substring(idx + 1);

			switch (propType.ToString())
			{
				case "System.Boolean":
					return bool.Parse(value);
				case "System.Decimal":
					return decimal.Parse(value);
				case "System.DateTime":
					return DateTime.Parse(value);
				// Empty text gives null only for a nullable DateTime. For the other parsed types
				// empty text throws, and unlisted types are assigned the raw string.
				case "System.Nullable`1[System.DateTime]":
					if (string.IsNullOrEmpty(value))
					{
						return null;
					}
					return DateTime.Parse(value);
				case "System.Int32":
					return int.Parse(value);
				case "System.Int16":
					return Int16.Parse(value);
				default:
					return value;
			}
		}
	}
}
