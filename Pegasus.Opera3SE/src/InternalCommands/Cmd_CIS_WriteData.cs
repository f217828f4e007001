/*
 * Writes field values from a named-strings request into a base name table and its linked terms and
 * profile tables in one database. Execute reads the request and gets a connection string.
 * ValidateParameters then picks the table and column prefix. PrepareUpdates splits the incoming
 * values by column prefix and reads the existing rows to choose insert or update per table and
 * learn the column types. ApplyUpdates locks the existing records and runs one transaction script.
 * The methods share state through instance fields, and any error text collected in rejectionReason
 * stops later steps and becomes the failed response text.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.DataDictionaryHelper;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.IMS.Messages;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Pegasus.Opera3SE.InternalCommands
{
	[Export(typeof(IServerCommand))]
	[ServerCommandAttribute(Name = "CIS.WriteData",
		Description = "Update Opera databases for certain CIS 5 writes",
		Author = "Pegasus", AllowCallerRoles = "ClientDLL",
		AllowUserTypes = "CIS",
		AllowRunModes = "Sync,Async",
		AllowDetailTypes = "NamedStringsMessage",
		AllowOverride = false, AllowWhenNotActivated = false)]
	sealed class Cmd_CIS_WriteData : IServerCommand
	{
		private string dbId;
		private string baseTable;
		private string baseKey;
		private string username;
		/// <summary>
		/// Holds only request items whose name is longer than four characters and has '_' at index
		/// 2, such as "sn_account"; control items like "Database" are left out.
		/// </summary>
		private Dictionary<string, string> newValues;
		/// <summary>
		/// Set by ValidateParameters to the first letter of the base table; every table and column
		/// name is built from it, for example "s" gives sname, sterms and sprfls.
		/// </summary>
		private string prefix;
		/// <summary>
		/// Letter placed in the base column that links the profile row, so sname uses sn_cprfl and
		/// pname uses pn_sprfl.
		/// </summary>
		private string profileLead;
		/// <summary>
		/// Accumulates error text. A null or empty value means no step has failed, and locking,
		/// script building and execution each check it before doing work.
		/// </summary>
		private string rejectionReason;
		private SqlConnection connection;
		/// <summary>
		/// Column-to-text values to write per table; first taken from the request, then extended
		/// with bookkeeping columns and copied values.
		/// </summary>
		private Dictionary<string, string> updatesForBase;
		private Dictionary<string, string> updatesForTerms;
		private Dictionary<string, string> updatesForProfile;
		/// <summary>
		/// Column types read from each table's result set. They are used to reject columns the
		/// table lacks and to choose how FormatForSQL renders each value.
		/// </summary>
		private Dictionary<string, Type> fieldTypesForBase;
		private Dictionary<string, Type> fieldTypesForTerms;
		private Dictionary<string, Type> fieldTypesForProfile;
		/// <summary>
		/// True when the table's row is missing or must be split off and so is inserted rather than
		/// updated.
		/// </summary>
		private bool addBase;
		private bool addTerms;
		private bool addProfile;
		/// <summary>
		/// Id of the row to update. It stays -1 for inserts and untouched tables, which makes
		/// AttemptLock and AttemptUnlock skip that table.
		/// </summary>
		private int idBase;
		private int idTerms;
		private int idProfile;

		MessageBase IServerCommand.Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
		{
			SimpleMessage response = new SimpleMessage() { Success = true };
			NamedStringsMessage message = details as NamedStringsMessage;

			dbId = message.GetItem("Database");
			// Lowercased so that ValidateParameters matches the table name regardless of case.
			baseTable = message.GetItem("BaseTable").ToLowerInvariant();
			baseKey = message.GetItem("BaseKey");
			username = message.GetItem("Username");
			newValues = message.NamedStrings
				.Where(ns => ns.ItemName.Length > 4 && ns.ItemName[2] == '_')
				.ToDictionary(ns => ns.ItemName, ns => ns.ItemValue);

			// A database id of "S" selects the system connection and any other id the company
			// connection; a lookup failure arrives as text in rejectionReason.
			string connectionString = ConfigurationManager.GetConnectionString((dbId == "S") ? "OperaSystem" : "OperaCompany", dbId, "CISDirect", false, out rejectionReason);

			// ValidateParameters runs only after a clean lookup and must run before
			// PrepareUpdates, because it sets prefix and profileLead.
			if (string.IsNullOrEmpty(rejectionReason) && ValidateParameters(out rejectionReason))
			{
				connection = new SqlConnection(connectionString);
				connection.Open();

				// ApplyUpdates runs only when reading the existing rows recorded no error.
				if (PrepareUpdates())
				{
					ApplyUpdates();
				}

				connection.Close();
			}

			if (!string.IsNullOrEmpty(rejectionReason))
			{
				response.MessageText = "Unable to update data: " + rejectionReason;
				response.Success = false;
			}

			// In Async mode the same outcome is also pushed as a progress message; the response is
			// returned in both modes.
			if (header.RunMode == "Async")
			{
				coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage() { Success = response.Success, Failed = !response.Success, MessageText1 = response.MessageText }, false);
			}

			return response;
		}

		/// <summary>
		/// Locks existing records in terms, profile, name order and builds one script with all
		/// three statements. With XACT_ABORT ON, a failing statement rolls back the whole
		/// transaction. The finally block unlocks only the records whose lock succeeded.
		/// </summary>
		private void ApplyUpdates()
		{
			// A failed lock appends to rejectionReason, so the later AttemptLock calls do nothing
			// and the script is not run.
			bool termsLocked = AttemptLock(prefix + "terms", idTerms);
			bool profileLocked = AttemptLock(prefix + "prfls", idProfile);
			bool baseLocked = AttemptLock(prefix + "name", idBase);

			try
			{
			if (string.IsNullOrEmpty(rejectionReason))
			{
				StringBuilder sqlCommandBuilder = new StringBuilder("");

				sqlCommandBuilder.AppendLine("SET XACT_ABORT ON");
				sqlCommandBuilder.AppendLine("BEGIN TRAN");
				// Declared once because each insert fragment from MakeSqlForAppend reuses @nextId
				// and @tnResult; declaring them inside the fragments would repeat the declaration
				// in the batch.
				sqlCommandBuilder.AppendLine("DECLARE @nextId INT");
				sqlCommandBuilder.AppendLine("DECLARE @tnResult INT");

				// MakeSql can append to rejectionReason when a column is unknown, which is why the
				// reason is checked again before executing.
				sqlCommandBuilder.AppendLine(MakeSql(prefix + "terms", addTerms, idTerms, updatesForTerms, fieldTypesForTerms));
				sqlCommandBuilder.AppendLine(MakeSql(prefix + "prfls", addProfile, idProfile, updatesForProfile, fieldTypesForProfile));
				sqlCommandBuilder.AppendLine(MakeSql(prefix + "name", addBase, idBase, updatesForBase, fieldTypesForBase));

				sqlCommandBuilder.AppendLine("COMMIT TRAN");

				if (string.IsNullOrEmpty(rejectionReason))
				{
					// Splitting on CR and LF with RemoveEmptyEntries removes the blank lines left
					// when a MakeSql call returns an empty string, then the lines are rejoined
					// with CRLF.
					using (SqlCommand command = new SqlCommand(string.Join("\r\n", sqlCommandBuilder.ToString().Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)), connection))
					{
						// The scalar result is discarded; the call only runs the batch.
						command.ExecuteScalar();
					}
				}
			}

			}
			finally
			{
			if (termsLocked)
			{
				AttemptUnlock(prefix + "terms", idTerms);
			}

			if (profileLocked)
			{
				AttemptUnlock(prefix + "prfls", idProfile);
			}

			if (baseLocked)
			{
				AttemptUnlock(prefix + "name", idBase);
			}
			}
		}

		private bool AttemptLock(string table, int recordId)
		{
			bool result = false;

			if (recordId >= 1)
			{
				if (string.IsNullOrEmpty(rejectionReason))
				{
					using (SqlCommand command = new SqlCommand(string.Format(@"DECLARE @tnRelease INT
EXECUTE dbo.pgspUse @tnResult OUTPUT, '{0}'
IF @tnResult >= 0
	BEGIN
		EXECUTE dbo.pgspLockRecord @tnResult OUTPUT, '{1}','{2}'
		IF @tnResult < 0
			EXECUTE dbo.pgspRelease @tnRelease OUTPUT, '#{3}'
	END", table, table, recordId, table), connection))
					{
						// @tnResult is not declared inside the batch text; it is bound here as an
						// output parameter, so the value read back is the last one either
						// procedure wrote.
						SqlParameter outputParameter = command.Parameters.Add(new SqlParameter() { ParameterName = "@tnResult", Direction = ParameterDirection.Output, DbType = DbType.Int32 });
						command.ExecuteScalar();

						if (outputParameter.Value is int && (int)outputParameter.Value >= 0)
						{
							result = true;
						}
						else
						{
							rejectionReason += string.Format("Unable to lock id {0} in {1}\r", recordId, table);
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Runs only for ids of at least 1, matching AttemptLock's guard; the procedures' result is
		/// not checked.
		/// </summary>
		private void AttemptUnlock(string table, int recordId)
		{
			if (recordId >= 1)
			{
				using (SqlCommand command = new SqlCommand(string.Format(@"DECLARE @tnResult INT
EXECUTE dbo.pgspUnlockRecords @tnResult OUTPUT, '{0}','#{1}'
EXECUTE dbo.pgspRelease @tnResult OUTPUT, '#{2}'", table, recordId, table), connection))
				{
					command.ExecuteScalar();
				}
			}
		}

		private string MakeSql(string tableName, bool append, int existingId, Dictionary<string, string> fieldUpdates, Dictionary<string, Type> fieldTypes)
		{
			if (fieldUpdates.Count > 0)
			{
				if (append)
				{
					return MakeSqlForAppend(tableName, Utils.ToDictionary(fieldUpdates.Where(kvp => kvp.Key != "id")), fieldTypes);
				}

				return MakeSqlForUpdate(tableName, existingId, fieldUpdates, fieldTypes);
			}

			return string.Empty;
		}

		/// <summary>
		/// Any key missing from fieldTypes adds a rejection and yields an empty statement.
		/// Otherwise it builds one UPDATE. For example, {sn_x:"abc"} on a string column gives
		/// "UPDATE sname SET sn_x=N'abc' WHERE id=" followed by the id as rendered by ToSQL.
		/// </summary>
		private string MakeSqlForUpdate(string tableName, int existingId, Dictionary<string, string> fieldUpdates, Dictionary<string, Type> fieldTypes)
		{
			if (fieldUpdates.Any(f => !fieldTypes.ContainsKey(f.Key)))
			{
				rejectionReason += "Attempt to update nonexistent field(s): ";
				rejectionReason += string.Join(",", fieldUpdates.Where(f => !fieldTypes.ContainsKey(f.Key)).Select(f => f.Key)) + "\n";
				
				return string.Empty;
			}

			StringBuilder updateFields = new StringBuilder("UPDATE " + tableName + " SET ");
			updateFields.Append(string.Join(",", fieldUpdates.Select(val => val.Key + "=" + FormatForSQL(val.Value, fieldTypes[val.Key]))));
			updateFields.Append(" WHERE id=" + existingId.ToSQL());

			return updateFields.ToString();
		}

		private string MakeSqlForAppend(string tableName, Dictionary<string, string> fieldUpdates, Dictionary<string, Type> fieldTypes)
		{
			if (fieldUpdates.Any(f => !fieldTypes.ContainsKey(f.Key)))
			{
				rejectionReason += "Attempt to append nonexistent field(s): ";
				rejectionReason += string.Join(",", fieldUpdates.Where(f => !fieldTypes.ContainsKey(f.Key)).Select(f => f.Key)) + "\n";

				return string.Empty;
			}

			// Gets a new id into @nextId before the INSERT uses it, so this call must come first
			// in the fragment.
			StringBuilder createIdForRecord = new StringBuilder("EXECUTE dbo.pgspTableIDGet @tnResult OUTPUT, '" + tableName + "', 1, @nextId OUTPUT\n");
			StringBuilder insertUpdateFields = new StringBuilder("INSERT INTO " + tableName + " (id,");
			StringBuilder insertData = new StringBuilder(") VALUES (@nextId,");

			// Column names and values come from enumerating the same dictionary, so they line up.
			// For example, {sr_code:"", sr_account:"A1"} gives "INSERT INTO sterms
			// (id,sr_code,sr_account) VALUES (@nextId,N'',N'A1')".
			insertUpdateFields.Append(string.Join(",", fieldUpdates.Select(val => val.Key)));
			insertData.Append(string.Join(",", fieldUpdates.Select(val => FormatForSQL(val.Value, fieldTypes[val.Key]))));

			return createIdForRecord.ToString() + insertUpdateFields.ToString() + insertData.ToString() + ")";
		}

		/// <summary>
		/// Builds three queries keyed on the account, splits the request values by column prefix,
		/// resets state, then settles terms, profile and base in that order. The base comes last
		/// because the terms and profile steps may add a cleared link column to updatesForBase.
		/// That addition can also turn an empty base update into a non-empty one, so the base is
		/// then processed.
		/// </summary>
		private bool PrepareUpdates()
		{
			string selectExistingBase = "select n.id, n.* from " + prefix + "name n where " + prefix + "n_account=" + Quote(baseKey);

			// A terms row is matched by account when the base row's sn_tprfl (for prefix "s") is
			// blank, or by code when that column holds a value.
			string selectExistingTerms = "select t.id, t.* from " + prefix + "terms t " +
				"inner join " + prefix + "name n on (" + prefix + "r_account=" + prefix + "n_account and " + prefix + "n_tprfl='') or (" +
				"" + prefix + "r_code=" + prefix + "n_tprfl and " + prefix + "n_tprfl!='') " +
				"where " + prefix + "n_account=" + Quote(baseKey);

			// Same rule as for terms, using the profile link column, for example sn_cprfl for
			// sname.
			string selectExistingProfile = "select p.id, p.* from " + prefix + "prfls p " +
				"inner join " + prefix + "name n on (" + prefix + "c_account=" + prefix + "n_account and " + prefix + "n_" + profileLead + "prfl='') or (" +
				"" + prefix + "c_code=" + prefix + "n_" + profileLead + "prfl and " + prefix + "n_" + profileLead + "prfl!='') " +
				"where " + prefix + "n_account=" + Quote(baseKey);

			updatesForBase = GetNewValuesFor(prefix + "n_");
			updatesForTerms = GetNewValuesFor(prefix + "r_");
			updatesForProfile = GetNewValuesFor(prefix + "c_");

			fieldTypesForBase = new Dictionary<string, Type>();
			fieldTypesForTerms = new Dictionary<string, Type>();
			fieldTypesForProfile = new Dictionary<string, Type>();

			bool anyTermsUpdate = updatesForTerms.Count() > 0;
			bool anyProfileUpdate = updatesForProfile.Count() > 0;

			addBase = addTerms = addProfile = false;
			// The reset keeps flags and ids from any earlier call on this instance from carrying
			// over; -1 also stops locking.
			idBase = idTerms = idProfile = -1;

			// One timestamp string serves every datecreated and datemodified value in this run;
			// FormatForSQL passes datetime values through quoted.
			string timestamp = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss.fff");

			if (anyTermsUpdate)
			{
				DetermineTermsChanges(selectExistingTerms, timestamp);
			}

			if (anyProfileUpdate)
			{
				DetermineProfileChanges(selectExistingProfile, timestamp);
			}

			if (updatesForBase.Count() > 0)
			{
				DetermineBaseChanges(selectExistingBase, timestamp);
			}

			return string.IsNullOrEmpty(rejectionReason);
		}

		/// <summary>
		/// Three cases. A matched row with a blank account leads to inserting a separate terms row
		/// for this account, seeded from the matched row's values, and to clearing the base row's
		/// link column. A matched row with an account is updated by its id. No match inserts a new
		/// row with the minimal bookkeeping fields.
		/// </summary>
		private void DetermineTermsChanges(string selectExisting, string timeStamp)
		{
			SqlCommand command1 = new SqlCommand(selectExisting, connection);
			SqlDataReader sqlData1 = command1.ExecuteReader();

			if (sqlData1.Read())
			{
				if (string.IsNullOrWhiteSpace(sqlData1[prefix + "r_account"].Trim()))
				{
					addTerms = true;

					updatesForTerms[prefix + "r_code"] = "";
					updatesForTerms[prefix + "r_account"] = baseKey;
					updatesForTerms[prefix + "r_name"] = "";

					CopyOtherExistingFields(sqlData1, timeStamp, ref updatesForTerms, ref fieldTypesForTerms);

					// Clearing the link makes the join match this account's own terms row through
					// r_account from now on.
					updatesForBase[prefix + "n_tprfl"] = "";

				}
				else
				{
					addTerms = false;
					// Column 0 is the explicitly selected t.id, listed ahead of t.*.
					idTerms = sqlData1.GetFieldValue<int>(0);

					// Add cannot clash here, because request keys in this dictionary all start
					// with the terms prefix.
					updatesForTerms.Add("datemodified", timeStamp);
					GetTypesForExistingFields(sqlData1, ref fieldTypesForTerms);
				}
			}
			else
			{
				addTerms = true;

				updatesForTerms[prefix + "r_code"] = "";
				updatesForTerms[prefix + "r_account"] = baseKey;
				updatesForTerms.Add("datecreated", timeStamp);
				updatesForTerms.Add("datemodified", timeStamp);
				updatesForTerms.Add("state", "1");

				// With no row, the reader still exposes column names and types, so the insert's
				// columns can be checked.
				GetTypesForExistingFields(sqlData1, ref fieldTypesForTerms);
			}

			// The reader must be closed before the next command runs on this connection.
			sqlData1.Close();
		}

		/// <summary>
		/// Mirrors DetermineTermsChanges for the profile table and its link column.
		/// </summary>
		private void DetermineProfileChanges(string selectExisting, string timeStamp)
		{
			SqlCommand command1 = new SqlCommand(selectExisting, connection);
			SqlDataReader sqlData1 = command1.ExecuteReader();

			if (sqlData1.Read())
			{
				if (string.IsNullOrWhiteSpace(sqlData1[prefix + "c_account"].Trim()))
				{
					addProfile = true;

					updatesForProfile[prefix + "c_code"] = "";
					updatesForProfile[prefix + "c_account"] = baseKey;
					updatesForProfile[prefix + "c_name"] = "";

					CopyOtherExistingFields(sqlData1, timeStamp, ref updatesForProfile, ref fieldTypesForProfile);

					updatesForBase[prefix + "n_" + profileLead + "prfl"] = "";
				}
				else
				{
					addProfile = false;
					idProfile = sqlData1.GetFieldValue<int>(0);

					updatesForProfile.Add("datemodified", timeStamp);
					GetTypesForExistingFields(sqlData1, ref fieldTypesForProfile);
				}
			}
			else
			{
				addProfile = true;

				updatesForProfile[prefix + "c_code"] = "";
				updatesForProfile[prefix + "c_account"] = baseKey;
				updatesForProfile.Add("datecreated", timeStamp);
				updatesForProfile.Add("datemodified", timeStamp);
				updatesForProfile.Add("state", "1");

				GetTypesForExistingFields(sqlData1, ref fieldTypesForProfile);
			}

			sqlData1.Close();
		}

		/// <summary>
		/// An existing base row is updated by its id; otherwise a row is inserted with the account
		/// key and bookkeeping fields. Column types are read in both cases.
		/// </summary>
		private void DetermineBaseChanges(string selectExisting, string timeStamp)
		{
			SqlCommand command1 = new SqlCommand(selectExisting, connection);
			SqlDataReader sqlData1 = command1.ExecuteReader();

			if (sqlData1.Read())
			{
				addBase = false;
				idBase = sqlData1.GetFieldValue<int>(0);

				updatesForBase.Add("datemodified", timeStamp);
			}
			else
			{
				addBase = true;

				updatesForBase[prefix + "n_account"] = baseKey;
				updatesForBase.Add("datecreated", timeStamp);
				updatesForBase.Add("datemodified", timeStamp);
				updatesForBase.Add("state", "1");
			}

			GetTypesForExistingFields(sqlData1, ref fieldTypesForBase);

			sqlData1.Close();
		}

		/// <summary>
		/// Adds the bookkeeping fields, then for each column not starting with "_" records its type
		/// and copies the matched row's value as text unless a value is already set. Request values
		/// and the code and account overrides therefore win. DBNull values become empty text, not
		/// NULL.
		/// </summary>
		private void CopyOtherExistingFields(SqlDataReader sqlData, string timeStamp, ref Dictionary<string, string> updates, ref Dictionary<string, Type> fieldTypes)
		{
			updates.Add("datecreated", timeStamp);
			updates.Add("datemodified", timeStamp);
			updates.Add("state", "1");

			for (int i = 0; i < sqlData.FieldCount; i++)
			{
				string fieldName = sqlData.GetName(i);

				if (!fieldName.StartsWith("_"))
				{
					if (!fieldTypes.ContainsKey(fieldName))
					{
						fieldTypes.Add(fieldName, sqlData.GetFieldType(i));
					}

					if (!updates.ContainsKey(fieldName))
					{
						updates.Add(fieldName, sqlData[i].ToString());
					}
				}
			}
		}

		private void GetTypesForExistingFields(SqlDataReader sqlData, ref Dictionary<string, Type> fieldTypes)
		{
			for (int i = 0; i < sqlData.FieldCount; i++)
			{
				string fieldName = sqlData.GetName(i);

				if (!fieldName.StartsWith("_"))
				{
					if (!fieldTypes.ContainsKey(fieldName))
					{
						fieldTypes.Add(fieldName, sqlData.GetFieldType(i));
					}
				}
			}
		}

		/// <summary>
		/// Picks request items by column prefix, for example "sr_" for the sterms columns.
		/// </summary>
		private Dictionary<string, string> GetNewValuesFor(string newValuePrefix)
		{
			return Utils.ToDictionary(newValues.Where(kvp => kvp.Key.StartsWith(newValuePrefix)));
		}

		/// <summary>
		/// Accepts only sname and pname. The out parameter shadows the field and is passed the
		/// field itself, so this resets it to empty or sets the rejection text.
		/// </summary>
		private bool ValidateParameters(out string rejectionReason)
		{
			rejectionReason = string.Empty;

			switch (baseTable)
			{
				case "sname":
					prefix = "s";
					profileLead = "c";
					break;
				case "pname":
					prefix = "p";
					profileLead = "s";
					break;
				default:
					rejectionReason = "Invalid base table: " + baseTable;
					return false;
			}

			return true;
		}

		/// <summary>
		/// A null value gives NULL. Nullable types are unwrapped, and the lowercased CLR type name
		/// picks the format: System.Int32 becomes "int32". Strings are trimmed at the end with
		/// quotes doubled, inside N'...'. Booleans become 1 or 0. Datetime text is quoted. Numeric
		/// text that parses as a decimal, such as "12.5", is written raw, and other text like "abc"
		/// becomes N'abc'. Any other type, such as guid, throws.
		/// </summary>
		private static string FormatForSQL(string value, Type fieldType)
		{
			string formattedString = string.Empty;

			if (value == null)
			{
				formattedString = "NULL";
			}
			else
			{
				string fieldName = fieldType.Name.ToLower();

				if (fieldType.Name.ToLower() == "nullable`1")
				{
					fieldName = Nullable.GetUnderlyingType(fieldType).Name.ToLower();
				}

				switch (fieldName)
				{
					case "string":
						formattedString = "N'" + value.TrimEnd().Replace("'", "''") + "'";
						break;
					case "bool":
					case "boolean":
						formattedString = value.IsTrue() ? "1" : "0";
						break;
					case "datetime":
						formattedString = string.Format("N'{0}'", value.Replace("'", "''"));
						break;

					case "decimal":
					case "double":
					case "int":
					case "short":
					case "int16":
					case "int32":
					case "int64":
					case "byte":
						decimal number;
						formattedString = decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? value : "N'" + value.Replace("'", "''") + "'";
						break;
					default:
						throw new NotImplementedException("FormatForSQL failure UNKNOWN: " + fieldType.UnderlyingSystemType);
				}
			}

			return formattedString;
		}

		/// <summary>
		/// Embeds quotes through CHAR(39), so a'b becomes 'a'+CHAR(39)+'b'.
		/// </summary>
		private static string Quote(string value)
		{
			string escapedValue = value.Replace("'", "'+CHAR(39)+'");
			return "'" + escapedValue + "'";
		}

		bool IServerCommand.IsAvailable()
		{
			return true;
		}
	}
}
