/*
 * Scans the ftrex table of a SQL Server company database row by row and reports values that can't
 * be read, are out of range, use an unrecognised code, are missing or are suspiciously old, then
 * reports id values that occur more than once. ValidateTable_ftrex first confirms the table exists
 * and reads its column names. It then builds three lists: columns to test-read, date columns with
 * their ordinals, and columns with their own per-field checks. The first two lists are gated by
 * rule switches and every list by the column being present. One forward-only pass of SELECT *
 * applies every list to each row, and a column whose test-read failed skips its later checks on
 * that row. A separate GROUP BY query then finds duplicate ids, and every finding goes to
 * HealthCheckerFeedback between the phase start and end calls.
 */
using System;
using System.Data.SqlClient;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Linq;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
/// <summary>
/// Health Checker for a SQL Server Opera 3 SE company database
/// </summary>
internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
{
	/// <summary>
	/// Runs the whole ftrex check as one logged phase. When the table doesn't exist, only the phase
	/// start and end are logged. It needs Database and HealthCheckerFeedback to be usable, because
	/// both are called without checks. It only reports findings and never changes data: the only
	/// SQL it issues is two SELECT statements.
	/// </summary>
	private void ValidateTable_ftrex()
	{
		// Used both as the bracketed table name in the two SQL statements and as the table label
		// in every logged message, so it has to match the database table name exactly.
		const string TABLE_NAME = "ftrex";
		// Only passed to LogPhaseStart as the display caption for the phase; no check or message
		// below uses it.
		const string TABLE_CAPTION = "Transactions Extra";

		// log the start of the phase
		HealthCheckerFeedback.LogPhaseStart("Table " + TABLE_NAME, TABLE_NAME, TABLE_CAPTION);

		// does the table exists in the database
		if (Database.DoesTableExist(TABLE_NAME))
		{
			// checking all the rule types for each table

			// get all the fields on the table
			string[] tableFields = Database.GetAllFieldNames(TABLE_NAME);

			// create our collection of simple numeric or chars
			List<string> simpleFields = new List<string>();
			// Columns added to simpleFields are only test-read once per row, to catch stored
			// values the data provider can't convert. Each column is added only when the
			// invalid-values rule is on and the column exists. With that rule off the list stays
			// empty and no test-read happens, though the per-field checks can still run. The same
			// rule is asked for again for each column.
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidValues))
				if (tableFields.Contains("id"))
					simpleFields.Add("id");
			// fr_period appears both here and in otherFields. If its test-read fails with an
			// InvalidOperationException, its min and max checks are skipped for that row through
			// failedFields.
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidValues))
				if (tableFields.Contains("fr_period"))
					simpleFields.Add("fr_period");
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidValues))
				if (tableFields.Contains("fr_year"))
					simpleFields.Add("fr_year");
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidValues))
				if (tableFields.Contains("fr_dispno"))
					simpleFields.Add("fr_dispno");
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidValues))
				if (tableFields.Contains("fr_revalue"))
					simpleFields.Add("fr_revalue");
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidValues))
				if (tableFields.Contains("fr_explife"))
					simpleFields.Add("fr_explife");
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidValues))
				if (tableFields.Contains("fr_remlife"))
					simpleFields.Add("fr_remlife");
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidValues))
				if (tableFields.Contains("fd_depmeth"))
					simpleFields.Add("fd_depmeth");
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidValues))
				if (tableFields.Contains("fd_explife"))
					simpleFields.Add("fd_explife");
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidValues))
				if (tableFields.Contains("fr_deprate"))
					simpleFields.Add("fr_deprate");
			// From here on, most columns belong to the group that the switch below checks against
			// very wide bounds and reports as warnings rather than errors.
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidValues))
				if (tableFields.Contains("fr_resdval"))
					simpleFields.Add("fr_resdval");
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidValues))
				if (tableFields.Contains("fr_curcost"))
					simpleFields.Add("fr_curcost");
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidValues))
				if (tableFields.Contains("fr_curnbv"))
					simpleFields.Add("fr_curnbv");
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidValues))
				if (tableFields.Contains("fr_insrval"))
					simpleFields.Add("fr_insrval");
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidValues))
				if (tableFields.Contains("fr_proloss"))
					simpleFields.Add("fr_proloss");
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidValues))
				if (tableFields.Contains("fd_curcost"))
					simpleFields.Add("fd_curcost");
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidValues))
				if (tableFields.Contains("fd_resdval"))
					simpleFields.Add("fd_resdval");
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidValues))
				if (tableFields.Contains("fd_curnbv"))
					simpleFields.Add("fd_curnbv");
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidValues))
				if (tableFields.Contains("fd_insrval"))
					simpleFields.Add("fd_insrval");
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidValues))
				if (tableFields.Contains("fd_deprate"))
					simpleFields.Add("fd_deprate");
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidValues))
				if (tableFields.Contains("fd_deprtd"))
					simpleFields.Add("fd_deprtd");
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidValues))
				if (tableFields.Contains("fd_deprty"))
					simpleFields.Add("fd_deprty");
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidValues))
				if (tableFields.Contains("fd_remlife"))
					simpleFields.Add("fd_remlife");
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidValues))
				if (tableFields.Contains("fd_deprtp"))
					simpleFields.Add("fd_deprtp");
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidValues))
				if (tableFields.Contains("fr_depmeth"))
					simpleFields.Add("fr_depmeth");
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidValues))
				if (tableFields.Contains("fr_orgqty"))
					simpleFields.Add("fr_orgqty");
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidValues))
				if (tableFields.Contains("fr_dspval"))
					simpleFields.Add("fr_dspval");
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidValues))
				if (tableFields.Contains("fr_dspdepr"))
					simpleFields.Add("fr_dspdepr");
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidValues))
				if (tableFields.Contains("fr_depper"))
					simpleFields.Add("fr_depper");
			// fr_depyear is the last of 30 candidate columns. With all of them present and the
			// rule on, each row costs 30 test-reads, which is what advances the progress counter
			// in the scan loop.
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidValues))
				if (tableFields.Contains("fr_depyear"))
					simpleFields.Add("fr_depyear");

			// create our collection of dates
			List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
			// Date columns are stored with their position in tableFields, because the age checks
			// read them by ordinal. This relies on GetAllFieldNames returning names in the same
			// order as the columns of SELECT *. fr_dspinvd and fr_deprst get only the age check
			// and no mandatory check.
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidDates))
				if (tableFields.Contains("datecreated"))
					dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidDates))
				if (tableFields.Contains("datemodified"))
					dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
			// fr_dspinvd and fr_deprst are not in otherFields, so nothing below checks them for
			// being empty; a null value in either passes silently.
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidDates))
				if (tableFields.Contains("fr_dspinvd"))
					dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fr_dspinvd"), "fr_dspinvd"));
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateInvalidDates))
				if (tableFields.Contains("fr_deprst"))
					dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fr_deprst"), "fr_deprst"));

			// create our collection of all other fields
			List<KeyValuePair<int, string>> otherFields = new List<KeyValuePair<int, string>>();
			// This list ignores DoCheckRule: each switch case asks for its own rule per row
			// instead. Its order sets the order of checks within a row, and so which issue is the
			// first logged with firstAccess true. It holds 34 candidate names, and each has a
			// matching case below.
			if (tableFields.Contains("id"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id"), "id"));
			if (tableFields.Contains("datecreated"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
			if (tableFields.Contains("datemodified"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
			// state is checked as a mandatory value here, and separately its text decides
			// inProgress for every row, which turns mandatory-value errors into warnings.
			if (tableFields.Contains("state"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state"), "state"));
			// fr_type is not in simpleFields, so it is never test-read and never lands in
			// failedFields; only its accepted-code check runs.
			if (tableFields.Contains("fr_type"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fr_type"), "fr_type"));
			if (tableFields.Contains("fr_period"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fr_period"), "fr_period"));
			if (tableFields.Contains("fr_year"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fr_year"), "fr_year"));
			if (tableFields.Contains("fr_dispno"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fr_dispno"), "fr_dispno"));
			if (tableFields.Contains("fr_revalue"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fr_revalue"), "fr_revalue"));
			if (tableFields.Contains("fr_explife"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fr_explife"), "fr_explife"));
			if (tableFields.Contains("fr_remlife"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fr_remlife"), "fr_remlife"));
			if (tableFields.Contains("fd_depmeth"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fd_depmeth"), "fd_depmeth"));
			if (tableFields.Contains("fd_explife"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fd_explife"), "fd_explife"));
			if (tableFields.Contains("fr_deprate"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fr_deprate"), "fr_deprate"));
			if (tableFields.Contains("fr_resdval"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fr_resdval"), "fr_resdval"));
			if (tableFields.Contains("fr_curcost"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fr_curcost"), "fr_curcost"));
			if (tableFields.Contains("fr_curnbv"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fr_curnbv"), "fr_curnbv"));
			if (tableFields.Contains("fr_insrval"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fr_insrval"), "fr_insrval"));
			if (tableFields.Contains("fr_proloss"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fr_proloss"), "fr_proloss"));
			if (tableFields.Contains("fd_curcost"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fd_curcost"), "fd_curcost"));
			if (tableFields.Contains("fd_resdval"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fd_resdval"), "fd_resdval"));
			if (tableFields.Contains("fd_curnbv"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fd_curnbv"), "fd_curnbv"));
			if (tableFields.Contains("fd_insrval"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fd_insrval"), "fd_insrval"));
			if (tableFields.Contains("fd_deprate"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fd_deprate"), "fd_deprate"));
			if (tableFields.Contains("fd_deprtd"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fd_deprtd"), "fd_deprtd"));
			if (tableFields.Contains("fd_deprty"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fd_deprty"), "fd_deprty"));
			if (tableFields.Contains("fd_remlife"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fd_remlife"), "fd_remlife"));
			if (tableFields.Contains("fd_deprtp"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fd_deprtp"), "fd_deprtp"));
			if (tableFields.Contains("fr_depmeth"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fr_depmeth"), "fr_depmeth"));
			if (tableFields.Contains("fr_orgqty"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fr_orgqty"), "fr_orgqty"));
			if (tableFields.Contains("fr_dspval"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fr_dspval"), "fr_dspval"));
			if (tableFields.Contains("fr_dspdepr"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fr_dspdepr"), "fr_dspdepr"));
			if (tableFields.Contains("fr_depper"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fr_depper"), "fr_depper"));
			// The order of these blocks matches the order of the switch cases below, so a row's
			// findings are logged in this order.
			if (tableFields.Contains("fr_depyear"))
				otherFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("fr_depyear"), "fr_depyear"));

			// if we have fields to process
			if (simpleFields.Count > 0 || dateFields.Count > 0 || otherFields.Count > 0)
			{
				// Check for invalid values
				HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

				// get all the data values in the table
				HealthCheckerFeedback.LogStartTime("DHC.Table." + TABLE_NAME + ",Summary,Invalid values");
				// One forward-only pass over every row and column serves all three lists.
				// GetDataReader also receives the table name, and a null return is treated as
				// having nothing to scan.
				SqlDataReader reader = Database.GetDataReader("SELECT * FROM [" + TABLE_NAME + "]", TABLE_NAME);
				// Without a reader the scan is skipped, but the end time below is still logged, so
				// the start and end timing calls stay paired.
				if(reader != null)
				{
					// loop cycle and status counter
					int count = 0;
					// firstAccess starts true and becomes false after the first issue logged by a
					// test-read or a field check. It is declared outside the row loop, so after
					// that first issue it stays false for every later row of this table.
					bool firstAccess = true;
					// Batch number shown in the progress messages. It starts at 0, so the first
					// message reads batch 1.
					int statusCount = 0;
					string data = string.Empty;
					// Cancellation is tested before each Read, so a cancel stops the scan between
					// rows; the row in hand is always checked to the end.
					while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
					{
						// list of fields that fail the getDecimal safe method
						List<string> failedFields = new List<string>();

						// get all the simple data values
						foreach (string fieldName in simpleFields)
						{
							// Indexing the reader by name makes the provider convert the stored
							// value, so a value it can't represent throws here rather than in the
							// typed reads further down.
							try
							{
								data = reader[fieldName].ToString();
							}
							catch(InvalidOperationException ex)
							{
								// Recognises the provider's message for a decimal it can't
								// represent and replaces it with a hint that the stored value is
								// too large for the field. The match is on the start of the
								// message text, so any differently worded message takes the else
								// branch and is shown as it is.
								if(ex.Message.StartsWith("The provider could not determine the Decimal value"))
								{
									// Passes the live reader with "id" and "Id" so the logged
									// error can refer to the current row; the same pair is used by
									// nearly every message in this method.
									HealthCheckerFeedback.LogTableError(TABLE_NAME, reader, "Cannot read value from '" + TABLE_NAME + "." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstAccess);
								}
								else
								{
									HealthCheckerFeedback.LogTableError(TABLE_NAME, reader, "Cannot read value from '" + TABLE_NAME + "." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", firstAccess);
								}
								// Only this catch records the column. Its later min, max or
								// accepted-value checks are then skipped for this row only,
								// because failedFields is created anew for each row.
								failedFields.Add(fieldName);
								// Cleared here as well as after every logged field check, so a
								// test-read failure can be the row that uses up the one true
								// value.
								firstAccess = false;
							}
							catch(Exception ex)
							{
								// Any other exception is logged with its own message but does not
								// add the column to failedFields, so the column's later checks
								// still run on this row.
								HealthCheckerFeedback.LogTableError(TABLE_NAME, reader, "Cannot read value from '" + TABLE_NAME + "." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", firstAccess);
								firstAccess = false;
							}

							// update the status every 100,000 records
							count++;
							// count goes up once per test-read, not once per row. With all 30
							// columns present, 100,000 reads come about every 3,334 rows (100,000
							// / 30 ≈ 3,333.3). When simpleFields is empty, no batch messages
							// appear at all.
							if (count == 100000)
							{
								// statusCount is never reset, so batch numbers keep rising across
								// the whole table: the second crossing of 100,000 reads logs batch
								// 2, the third batch 3.
								statusCount++;
								HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", statusCount));
								// Starting again from zero makes the message repeat every 100,000
								// reads rather than only once.
								count = 0;
							}
						}

						// validate date fields
						foreach (KeyValuePair<int, string> field in dateFields)
						{
							// Null dates are skipped entirely. field.Key is the ordinal taken from
							// GetArrayIndex, not the column name.
							if (!reader.IsDBNull(field.Key))
							{
								// get the date and compare the year to the default 1900
								if (reader.GetDateTime(field.Key).Year < 1899)
								{
									// year details
									DateTime date = reader.GetDateTime(field.Key);
									// Reached only for years below 1899. Years 1753 to 1898 give a
									// warning and earlier years give an error. For example, a year
									// of 1800 logs "Suspect date" and a year of 1700 logs "Invalid
									// date". These two calls pass true in place of firstAccess,
									// leave it unchanged, and use "Unique ID" as the column
									// heading.
									if (date.Year < 1753)
									{
										// invalid year!
										HealthCheckerFeedback.LogTableError(TABLE_NAME, reader, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									}
									else
									{
										// possible invalid year warning
										HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
									}
								}
							}
						}

						// a record in state 2 is still in progress
						bool inProgress = tableFields.Contains("state") && reader["state"].ToString() == "2";

						// validate other fields
						foreach (KeyValuePair<int, string> field in otherFields)
						{
							// was this field previously missed
							if (!failedFields.Contains(field.Value))
							{
								// Dispatches on the column name. Each case checks its own rules
								// one by one, so turning off one rule (say max values) leaves the
								// others for that column running.
								switch (field.Value)
								{
									// id is mandatory: null fails, and zero also fails except
									// during a pre-migration check, where zero is accepted. When
									// the row is in progress (state "2"), the message is logged as
									// a warning instead of an error; the next three cases follow
									// the same pattern.
									case "id":
										#region Field: ftrex.id
										// Only the mandatory-values rule applies to id. Range
										// checks on id aren't made, even though id is also
										// test-read through simpleFields.
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMandatoryValues))
											#region ftrex.id Mandatory value check
											// make sure we got a value
											if (reader.IsDBNull(field.Key) || (reader.GetInt32Safe(field.Key) == 0 && !IsPreMigrationHealthCheck))
											{
												// error message
												if (inProgress)
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, "Field '" + TABLE_NAME + "." + field.Value + "' value is empty but should have a value", "id", "Id", firstAccess);
												else
													HealthCheckerFeedback.LogTableError(TABLE_NAME, reader, "Field '" + TABLE_NAME + "." + field.Value + "' value is empty but should have a value", "id", "Id", firstAccess);
												// Cleared whether a warning or an error was logged,
												// so either kind uses up the one true value for the
												// table.
												firstAccess = false;
											}
										#endregion
										break;
										#endregion
									// datecreated counts as empty when null or equal to
									// VariantBlankDate. A date that differs from that value but is
									// very old is left to the age checks above, so one row can get
									// both kinds of message for this column.
									case "datecreated":
										#region Field: ftrex.datecreated
										// Only the mandatory-values rule applies; the age of
										// datecreated is handled by the separate date loop under
										// the invalid-dates rule.
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMandatoryValues))
											#region ftrex.datecreated *Mandatory* value check
											// make sure we got a value
											if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
											{
												// error message
												if (inProgress)
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, "Field '" + TABLE_NAME + "." + field.Value + "' value is empty but should have a value", "id", "Id", firstAccess);
												else
													HealthCheckerFeedback.LogTableError(TABLE_NAME, reader, "Field '" + TABLE_NAME + "." + field.Value + "' value is empty but should have a value", "id", "Id", firstAccess);
												firstAccess = false;
											}
										#endregion
										break;
										#endregion
									// Same empty test as datecreated. datemodified also sits in
									// dateFields, so the age check and this empty check run
									// independently on every row.
									case "datemodified":
										#region Field: ftrex.datemodified
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMandatoryValues))
											#region ftrex.datemodified Mandatory value check
											// make sure we got a value
											if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
											{
												// error message
												if (inProgress)
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, "Field '" + TABLE_NAME + "." + field.Value + "' value is empty but should have a value", "id", "Id", firstAccess);
												else
													HealthCheckerFeedback.LogTableError(TABLE_NAME, reader, "Field '" + TABLE_NAME + "." + field.Value + "' value is empty but should have a value", "id", "Id", firstAccess);
												firstAccess = false;
											}
										#endregion
										break;
										#endregion
									// state counts as empty when null or when reading it as a
									// 16-bit integer through GetInt16Safe gives 0.
									case "state":
										#region Field: ftrex.state
										// This check uses the same state column that decided
										// inProgress at the top of the row, so both read the
										// current row's value.
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMandatoryValues))
											#region ftrex.state Mandatory value check
											// make sure we got a value
											if (reader.IsDBNull(field.Key) || reader.GetInt16Safe(field.Key) == 0)
											{
												// error message
												if (inProgress)
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, "Field '" + TABLE_NAME + "." + field.Value + "' value is empty but should have a value", "id", "Id", firstAccess);
												else
													HealthCheckerFeedback.LogTableError(TABLE_NAME, reader, "Field '" + TABLE_NAME + "." + field.Value + "' value is empty but should have a value", "id", "Id", firstAccess);
												firstAccess = false;
											}
										#endregion
										break;
										#endregion
									// Null is accepted. Any other value must be one of the ten
									// single letters below, compared exactly, so for example a
									// lower-case "a" is reported. The result is a warning, not an
									// error.
									case "fr_type":
										#region Field: ftrex.fr_type
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateAcceptedValues))
											#region ftrex.fr_type Accepted values check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												string left = reader.GetStringSafe(field.Key);
												// The comparison is on whatever GetStringSafe
												// returns, with no change of case applied here; the
												// list in the message matches these ten letters and
												// should stay in step with them.
												if (left != "A" && left != "D" && left != "E" && left != "M" && left != "O" && left != "P" && left != "R" && left != "S" && left != "T" && left != "Y")
												{
													// ToKeyDisplayText formats the offending value for
													// the message; firstAccess is passed and then
													// cleared as with every other field check.
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, "Unrecognized code '" + left.ToKeyDisplayText() + "' in field '" + TABLE_NAME + "." + field.Value + "'. Recognized codes are 'A, D, E, M, O, P, R, S, T, Y'", "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion
										break;
										#endregion
									// Values from -9 to 99 are allowed, and anything outside is an
									// error. Both checks skip zero through the left != 0 guard.
									// The bound itself is tested on the column by FieldValueIsLess
									// or FieldValueIsGreater; left is used only for the zero test
									// and the message. For example, -10 is reported as less than
									// -9, and 100 as greater than 99.
									case "fr_period":
										#region Field: ftrex.fr_period
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinFieldValues))
											#region ftrex.fr_period Minimum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												// Minimum bound for fr_period; the same literal
												// appears in the message, so changing it here
												// changes both the test and the text.
												decimal right = -9;
												if (left != 0 && reader.FieldValueIsLess(field.Key, right))
												{
													HealthCheckerFeedback.LogTableError(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is less than the allowed minimum value '{3}' that should be stored in the database field", TABLE_NAME, "fr_period", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion

										// The max check reads the value again on its own, so it
										// works whether or not the min check ran.
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxFieldValues))
											#region ftrex.fr_period Maximum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												// Maximum bound for fr_period; values equal to 99
												// pass, since only a strictly greater value is
												// reported.
												decimal right = 99;
												if (left != 0 && reader.FieldValueIsGreater(field.Key, right))
												{
													HealthCheckerFeedback.LogTableError(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is greater than the allowed maximum value '{3}' that should be stored in the database field", TABLE_NAME, "fr_period", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion
										break;
										#endregion
									// Values from -999 to 9999 are allowed, and anything outside
									// is an error. A four-digit value passes, 10000 is reported as
									// greater than 9999, and 0 is never reported.
									case "fr_year":
										#region Field: ftrex.fr_year
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinFieldValues))
											#region ftrex.fr_year Minimum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												// Minimum bound for fr_year; -1000 would be the
												// first value reported.
												decimal right = -999;
												if (left != 0 && reader.FieldValueIsLess(field.Key, right))
												{
													HealthCheckerFeedback.LogTableError(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is less than the allowed minimum value '{3}' that should be stored in the database field", TABLE_NAME, "fr_year", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion

										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxFieldValues))
											#region ftrex.fr_year Maximum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = 9999;
												if (left != 0 && reader.FieldValueIsGreater(field.Key, right))
												{
													HealthCheckerFeedback.LogTableError(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is greater than the allowed maximum value '{3}' that should be stored in the database field", TABLE_NAME, "fr_year", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion
										break;
										#endregion
									// Values from -9999999 (seven nines) to 99999999 (eight nines)
									// are allowed, and anything outside is an error. For example,
									// 100000000 is reported and -9999999 passes.
									case "fr_dispno":
										#region Field: ftrex.fr_dispno
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinFieldValues))
											#region ftrex.fr_dispno Minimum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = -9999999;
												if (left != 0 && reader.FieldValueIsLess(field.Key, right))
												{
													HealthCheckerFeedback.LogTableError(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is less than the allowed minimum value '{3}' that should be stored in the database field", TABLE_NAME, "fr_dispno", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion

										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxFieldValues))
											#region ftrex.fr_dispno Maximum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = 99999999;
												if (left != 0 && reader.FieldValueIsGreater(field.Key, right))
												{
													HealthCheckerFeedback.LogTableError(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is greater than the allowed maximum value '{3}' that should be stored in the database field", TABLE_NAME, "fr_dispno", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion
										break;
										#endregion
									// The bounds are -999999999999 (twelve nines) to 9999999999999
									// (thirteen nines), and breaches are warnings worded as
									// "expected" rather than "allowed". For example,
									// -1000000000000 warns and 9999999999999 passes.
									case "fr_revalue":
										#region Field: ftrex.fr_revalue
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinFieldValues))
											#region ftrex.fr_revalue Minimum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												// The negative bound has one digit fewer than the
												// positive one, so the range is not symmetric around
												// zero.
												decimal right = -999999999999;
												if (left != 0 && reader.FieldValueIsLess(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", TABLE_NAME, "fr_revalue", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion

										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxFieldValues))
											#region ftrex.fr_revalue Maximum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = 9999999999999;
												if (left != 0 && reader.FieldValueIsGreater(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", TABLE_NAME, "fr_revalue", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion
										break;
										#endregion
									// Values from -999 to 9999 are allowed, and anything outside
									// is an error; fr_remlife, fd_explife, fd_remlife and
									// fr_depyear use the same bounds.
									case "fr_explife":
										#region Field: ftrex.fr_explife
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinFieldValues))
											#region ftrex.fr_explife Minimum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = -999;
												if (left != 0 && reader.FieldValueIsLess(field.Key, right))
												{
													HealthCheckerFeedback.LogTableError(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is less than the allowed minimum value '{3}' that should be stored in the database field", TABLE_NAME, "fr_explife", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion

										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxFieldValues))
											#region ftrex.fr_explife Maximum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = 9999;
												if (left != 0 && reader.FieldValueIsGreater(field.Key, right))
												{
													HealthCheckerFeedback.LogTableError(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is greater than the allowed maximum value '{3}' that should be stored in the database field", TABLE_NAME, "fr_explife", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion
										break;
										#endregion
									// Same bounds and error severity as fr_explife: -999 to 9999,
									// with zero never reported.
									case "fr_remlife":
										#region Field: ftrex.fr_remlife
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinFieldValues))
											#region ftrex.fr_remlife Minimum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = -999;
												if (left != 0 && reader.FieldValueIsLess(field.Key, right))
												{
													HealthCheckerFeedback.LogTableError(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is less than the allowed minimum value '{3}' that should be stored in the database field", TABLE_NAME, "fr_remlife", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion

										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxFieldValues))
											#region ftrex.fr_remlife Maximum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = 9999;
												if (left != 0 && reader.FieldValueIsGreater(field.Key, right))
												{
													HealthCheckerFeedback.LogTableError(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is greater than the allowed maximum value '{3}' that should be stored in the database field", TABLE_NAME, "fr_remlife", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion
										break;
										#endregion
									// Three checks run in turn: accepted codes 0 to 5 (warning),
									// minimum 0 (error) and maximum 9 (error). 0 passes all three,
									// 7 only warns, 12 warns and then errors as above 9, and -1
									// warns and then errors as below 0.
									case "fd_depmeth":
										#region Field: ftrex.fd_depmeth
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateAcceptedValues))
											#region ftrex.fd_depmeth Accepted values check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												// The value is compared as a decimal, so a
												// fractional value such as 2.5 matches none of the
												// six codes and is reported as unrecognised.
												if (left != 0 && left != 1 && left != 2 && left != 3 && left != 4 && left != 5)
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, "Unrecognized code '" + left.ToKeyDisplayText() + "' in field '" + TABLE_NAME + "." + field.Value + "'. Recognized codes are '0, 1, 2, 3, 4, 5'", "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion

										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinFieldValues))
											#region ftrex.fd_depmeth Minimum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												// With a bound of 0 and zero excluded by the guard,
												// any negative value fails this check.
												decimal right = 0;
												if (left != 0 && reader.FieldValueIsLess(field.Key, right))
												{
													HealthCheckerFeedback.LogTableError(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is less than the allowed minimum value '{3}' that should be stored in the database field", TABLE_NAME, "fd_depmeth", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion

										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxFieldValues))
											#region ftrex.fd_depmeth Maximum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												// 6 to 9 pass this bound but have already been
												// warned about by the accepted-code check above.
												decimal right = 9;
												if (left != 0 && reader.FieldValueIsGreater(field.Key, right))
												{
													HealthCheckerFeedback.LogTableError(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is greater than the allowed maximum value '{3}' that should be stored in the database field", TABLE_NAME, "fd_depmeth", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion
										break;
										#endregion
									// Values from -999 to 9999 are allowed, and anything outside
									// is an error; zero is skipped as in every min and max check
									// here.
									case "fd_explife":
										#region Field: ftrex.fd_explife
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinFieldValues))
											#region ftrex.fd_explife Minimum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = -999;
												if (left != 0 && reader.FieldValueIsLess(field.Key, right))
												{
													HealthCheckerFeedback.LogTableError(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is less than the allowed minimum value '{3}' that should be stored in the database field", TABLE_NAME, "fd_explife", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion

										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxFieldValues))
											#region ftrex.fd_explife Maximum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = 9999;
												if (left != 0 && reader.FieldValueIsGreater(field.Key, right))
												{
													HealthCheckerFeedback.LogTableError(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is greater than the allowed maximum value '{3}' that should be stored in the database field", TABLE_NAME, "fd_explife", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion
										break;
										#endregion
									// Wide bounds with warnings: -999999999999 to 9999999999999.
									// For example, a value of 10000000000000 logs a "greater than
									// the expected maximum" warning.
									case "fr_deprate":
										#region Field: ftrex.fr_deprate
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinFieldValues))
											#region ftrex.fr_deprate Minimum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = -999999999999;
												if (left != 0 && reader.FieldValueIsLess(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", TABLE_NAME, "fr_deprate", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion

										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxFieldValues))
											#region ftrex.fr_deprate Maximum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = 9999999999999;
												if (left != 0 && reader.FieldValueIsGreater(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", TABLE_NAME, "fr_deprate", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion
										break;
										#endregion
									// Same wide, warning-only bounds as fr_deprate; a null value
									// is skipped by both checks.
									case "fr_resdval":
										#region Field: ftrex.fr_resdval
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinFieldValues))
											#region ftrex.fr_resdval Minimum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = -999999999999;
												if (left != 0 && reader.FieldValueIsLess(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", TABLE_NAME, "fr_resdval", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion

										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxFieldValues))
											#region ftrex.fr_resdval Maximum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = 9999999999999;
												if (left != 0 && reader.FieldValueIsGreater(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", TABLE_NAME, "fr_resdval", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion
										break;
										#endregion
									// Wide, warning-only bounds. The min and max checks each read
									// the value through GetDecimalSafe separately.
									case "fr_curcost":
										#region Field: ftrex.fr_curcost
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinFieldValues))
											#region ftrex.fr_curcost Minimum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = -999999999999;
												if (left != 0 && reader.FieldValueIsLess(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", TABLE_NAME, "fr_curcost", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion

										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxFieldValues))
											#region ftrex.fr_curcost Maximum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = 9999999999999;
												if (left != 0 && reader.FieldValueIsGreater(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", TABLE_NAME, "fr_curcost", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion
										break;
										#endregion
									// Wide, warning-only bounds, the same as the other value
									// columns in this group.
									case "fr_curnbv":
										#region Field: ftrex.fr_curnbv
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinFieldValues))
											#region ftrex.fr_curnbv Minimum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = -999999999999;
												if (left != 0 && reader.FieldValueIsLess(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", TABLE_NAME, "fr_curnbv", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion

										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxFieldValues))
											#region ftrex.fr_curnbv Maximum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = 9999999999999;
												if (left != 0 && reader.FieldValueIsGreater(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", TABLE_NAME, "fr_curnbv", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion
										break;
										#endregion
									// Wide, warning-only bounds; zero is never reported, whatever
									// the bounds.
									case "fr_insrval":
										#region Field: ftrex.fr_insrval
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinFieldValues))
											#region ftrex.fr_insrval Minimum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = -999999999999;
												if (left != 0 && reader.FieldValueIsLess(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", TABLE_NAME, "fr_insrval", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion

										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxFieldValues))
											#region ftrex.fr_insrval Maximum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = 9999999999999;
												if (left != 0 && reader.FieldValueIsGreater(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", TABLE_NAME, "fr_insrval", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion
										break;
										#endregion
									// Wide bounds that are warning-only, like every column whose
									// bounds use twelve and thirteen nines.
									case "fr_proloss":
										#region Field: ftrex.fr_proloss
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinFieldValues))
											#region ftrex.fr_proloss Minimum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = -999999999999;
												if (left != 0 && reader.FieldValueIsLess(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", TABLE_NAME, "fr_proloss", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion

										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxFieldValues))
											#region ftrex.fr_proloss Maximum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = 9999999999999;
												if (left != 0 && reader.FieldValueIsGreater(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", TABLE_NAME, "fr_proloss", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion
										break;
										#endregion
									// Wide, warning-only bounds, matching fr_curcost.
									case "fd_curcost":
										#region Field: ftrex.fd_curcost
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinFieldValues))
											#region ftrex.fd_curcost Minimum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = -999999999999;
												if (left != 0 && reader.FieldValueIsLess(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", TABLE_NAME, "fd_curcost", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion

										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxFieldValues))
											#region ftrex.fd_curcost Maximum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = 9999999999999;
												if (left != 0 && reader.FieldValueIsGreater(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", TABLE_NAME, "fd_curcost", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion
										break;
										#endregion
									// Wide, warning-only bounds, matching fr_resdval.
									case "fd_resdval":
										#region Field: ftrex.fd_resdval
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinFieldValues))
											#region ftrex.fd_resdval Minimum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = -999999999999;
												if (left != 0 && reader.FieldValueIsLess(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", TABLE_NAME, "fd_resdval", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion

										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxFieldValues))
											#region ftrex.fd_resdval Maximum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = 9999999999999;
												if (left != 0 && reader.FieldValueIsGreater(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", TABLE_NAME, "fd_resdval", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion
										break;
										#endregion
									// Wide, warning-only bounds, matching fr_curnbv.
									case "fd_curnbv":
										#region Field: ftrex.fd_curnbv
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinFieldValues))
											#region ftrex.fd_curnbv Minimum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = -999999999999;
												if (left != 0 && reader.FieldValueIsLess(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", TABLE_NAME, "fd_curnbv", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion

										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxFieldValues))
											#region ftrex.fd_curnbv Maximum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = 9999999999999;
												if (left != 0 && reader.FieldValueIsGreater(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", TABLE_NAME, "fd_curnbv", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion
										break;
										#endregion
									// Wide, warning-only bounds, matching fr_insrval.
									case "fd_insrval":
										#region Field: ftrex.fd_insrval
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinFieldValues))
											#region ftrex.fd_insrval Minimum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = -999999999999;
												if (left != 0 && reader.FieldValueIsLess(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", TABLE_NAME, "fd_insrval", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion

										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxFieldValues))
											#region ftrex.fd_insrval Maximum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = 9999999999999;
												if (left != 0 && reader.FieldValueIsGreater(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", TABLE_NAME, "fd_insrval", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion
										break;
										#endregion
									// Wide, warning-only bounds, matching fr_deprate.
									case "fd_deprate":
										#region Field: ftrex.fd_deprate
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinFieldValues))
											#region ftrex.fd_deprate Minimum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = -999999999999;
												if (left != 0 && reader.FieldValueIsLess(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", TABLE_NAME, "fd_deprate", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion

										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxFieldValues))
											#region ftrex.fd_deprate Maximum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = 9999999999999;
												if (left != 0 && reader.FieldValueIsGreater(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", TABLE_NAME, "fd_deprate", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion
										break;
										#endregion
									// Wide, warning-only bounds; the value is read and compared as
									// a decimal.
									case "fd_deprtd":
										#region Field: ftrex.fd_deprtd
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinFieldValues))
											#region ftrex.fd_deprtd Minimum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = -999999999999;
												if (left != 0 && reader.FieldValueIsLess(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", TABLE_NAME, "fd_deprtd", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion

										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxFieldValues))
											#region ftrex.fd_deprtd Maximum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = 9999999999999;
												if (left != 0 && reader.FieldValueIsGreater(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", TABLE_NAME, "fd_deprtd", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion
										break;
										#endregion
									// Wide, warning-only bounds, the same as fd_deprtd.
									case "fd_deprty":
										#region Field: ftrex.fd_deprty
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinFieldValues))
											#region ftrex.fd_deprty Minimum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = -999999999999;
												if (left != 0 && reader.FieldValueIsLess(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", TABLE_NAME, "fd_deprty", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion

										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxFieldValues))
											#region ftrex.fd_deprty Maximum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = 9999999999999;
												if (left != 0 && reader.FieldValueIsGreater(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", TABLE_NAME, "fd_deprty", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion
										break;
										#endregion
									// Narrow bounds with errors: -999 to 9999, the same as
									// fr_remlife. For example, -1000 is reported as less than
									// -999.
									case "fd_remlife":
										#region Field: ftrex.fd_remlife
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinFieldValues))
											#region ftrex.fd_remlife Minimum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = -999;
												if (left != 0 && reader.FieldValueIsLess(field.Key, right))
												{
													HealthCheckerFeedback.LogTableError(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is less than the allowed minimum value '{3}' that should be stored in the database field", TABLE_NAME, "fd_remlife", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion

										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxFieldValues))
											#region ftrex.fd_remlife Maximum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = 9999;
												if (left != 0 && reader.FieldValueIsGreater(field.Key, right))
												{
													HealthCheckerFeedback.LogTableError(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is greater than the allowed maximum value '{3}' that should be stored in the database field", TABLE_NAME, "fd_remlife", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion
										break;
										#endregion
									// Wide, warning-only bounds; unlike fd_remlife above, this
									// column uses the warning group.
									case "fd_deprtp":
										#region Field: ftrex.fd_deprtp
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinFieldValues))
											#region ftrex.fd_deprtp Minimum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = -999999999999;
												if (left != 0 && reader.FieldValueIsLess(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", TABLE_NAME, "fd_deprtp", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion

										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxFieldValues))
											#region ftrex.fd_deprtp Maximum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = 9999999999999;
												if (left != 0 && reader.FieldValueIsGreater(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", TABLE_NAME, "fd_deprtp", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion
										break;
										#endregion
									// Same three checks as fd_depmeth: codes 0 to 5 warn when
									// unmatched, values below 0 or above 9 are errors. For
									// example, 8 gives only the warning and 10 gives both.
									case "fr_depmeth":
										#region Field: ftrex.fr_depmeth
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateAcceptedValues))
											#region ftrex.fr_depmeth Accepted values check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												// Matching is on the decimal value, so 1.0 matches
												// the code 1 while 1.5 doesn't.
												if (left != 0 && left != 1 && left != 2 && left != 3 && left != 4 && left != 5)
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, "Unrecognized code '" + left.ToKeyDisplayText() + "' in field '" + TABLE_NAME + "." + field.Value + "'. Recognized codes are '0, 1, 2, 3, 4, 5'", "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion

										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinFieldValues))
											#region ftrex.fr_depmeth Minimum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												// Any negative value fails, because zero is excluded
												// by the guard.
												decimal right = 0;
												if (left != 0 && reader.FieldValueIsLess(field.Key, right))
												{
													HealthCheckerFeedback.LogTableError(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is less than the allowed minimum value '{3}' that should be stored in the database field", TABLE_NAME, "fr_depmeth", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion

										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxFieldValues))
											#region ftrex.fr_depmeth Maximum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												// 6 to 9 pass here and were already warned about as
												// unrecognised codes.
												decimal right = 9;
												if (left != 0 && reader.FieldValueIsGreater(field.Key, right))
												{
													HealthCheckerFeedback.LogTableError(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is greater than the allowed maximum value '{3}' that should be stored in the database field", TABLE_NAME, "fr_depmeth", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion
										break;
										#endregion
									// Values from -9999999 to 99999999 are allowed, and anything
									// outside is an error, as for fr_dispno. For example,
									// -10000000 is reported.
									case "fr_orgqty":
										#region Field: ftrex.fr_orgqty
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinFieldValues))
											#region ftrex.fr_orgqty Minimum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = -9999999;
												if (left != 0 && reader.FieldValueIsLess(field.Key, right))
												{
													HealthCheckerFeedback.LogTableError(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is less than the allowed minimum value '{3}' that should be stored in the database field", TABLE_NAME, "fr_orgqty", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion

										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxFieldValues))
											#region ftrex.fr_orgqty Maximum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = 99999999;
												if (left != 0 && reader.FieldValueIsGreater(field.Key, right))
												{
													HealthCheckerFeedback.LogTableError(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is greater than the allowed maximum value '{3}' that should be stored in the database field", TABLE_NAME, "fr_orgqty", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion
										break;
										#endregion
									// Wide, warning-only bounds; a value that couldn't be
									// test-read skips both checks through failedFields.
									case "fr_dspval":
										#region Field: ftrex.fr_dspval
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinFieldValues))
											#region ftrex.fr_dspval Minimum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = -999999999999;
												if (left != 0 && reader.FieldValueIsLess(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", TABLE_NAME, "fr_dspval", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion

										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxFieldValues))
											#region ftrex.fr_dspval Maximum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = 9999999999999;
												if (left != 0 && reader.FieldValueIsGreater(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", TABLE_NAME, "fr_dspval", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion
										break;
										#endregion
									// Wide, warning-only bounds, matching fr_dspval.
									case "fr_dspdepr":
										#region Field: ftrex.fr_dspdepr
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinFieldValues))
											#region ftrex.fr_dspdepr Minimum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = -999999999999;
												if (left != 0 && reader.FieldValueIsLess(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", TABLE_NAME, "fr_dspdepr", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion

										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxFieldValues))
											#region ftrex.fr_dspdepr Maximum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = 9999999999999;
												if (left != 0 && reader.FieldValueIsGreater(field.Key, right))
												{
													HealthCheckerFeedback.LogTableWarning(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", TABLE_NAME, "fr_dspdepr", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion
										break;
										#endregion
									// Values from -9 to 99 are allowed, and anything outside is an
									// error, the same as fr_period. For example, 100 is reported
									// and 99 passes.
									case "fr_depper":
										#region Field: ftrex.fr_depper
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinFieldValues))
											#region ftrex.fr_depper Minimum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = -9;
												if (left != 0 && reader.FieldValueIsLess(field.Key, right))
												{
													HealthCheckerFeedback.LogTableError(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is less than the allowed minimum value '{3}' that should be stored in the database field", TABLE_NAME, "fr_depper", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion

										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxFieldValues))
											#region ftrex.fr_depper Maximum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = 99;
												if (left != 0 && reader.FieldValueIsGreater(field.Key, right))
												{
													HealthCheckerFeedback.LogTableError(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is greater than the allowed maximum value '{3}' that should be stored in the database field", TABLE_NAME, "fr_depper", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion
										break;
										#endregion
									// Values from -999 to 9999 are allowed, and anything outside
									// is an error, the same as fr_year.
									case "fr_depyear":
										#region Field: ftrex.fr_depyear
										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinFieldValues))
											#region ftrex.fr_depyear Minimum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = -999;
												if (left != 0 && reader.FieldValueIsLess(field.Key, right))
												{
													HealthCheckerFeedback.LogTableError(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is less than the allowed minimum value '{3}' that should be stored in the database field", TABLE_NAME, "fr_depyear", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion

										if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxFieldValues))
											#region ftrex.fr_depyear Maximum value check
											// not null
											if (!reader.IsDBNull(field.Key))
											{
												// test value
												decimal left = reader.GetDecimalSafe(field.Key);
												decimal right = 9999;
												if (left != 0 && reader.FieldValueIsGreater(field.Key, right))
												{
													HealthCheckerFeedback.LogTableError(TABLE_NAME, reader, string.Format("Field '{0}.{1}' value '{2}' is greater than the allowed maximum value '{3}' that should be stored in the database field", TABLE_NAME, "fr_depyear", left, right), "id", "Id", firstAccess);
													firstAccess = false;
												}
											}
										#endregion
										break;
										#endregion
									// Only reached if a name is added to otherFields without a
									// matching case; such a column then gets no check.
									default:
										break;
								}

							}
						}
					}

					// The scan reader is closed only after the loop ends, whether by cancellation
					// or running out of rows, and before the duplicate query opens its own reader.
					reader.Close();
					reader = null;
				}
				// Logged even when GetDataReader returned null, which keeps the timing start and
				// end paired.
				HealthCheckerFeedback.LogEndTime("DHC.Table." + TABLE_NAME + ",Summary,Invalid values");
			}

			#region Check for duplicates
			// check for duplicate records
			if (DoCheckRule(HealthCheckerRuleTypes.ValidateDuplicates))
			{
				// log the start of the check
				HealthCheckerFeedback.LogStartTime("DHC.Table." + TABLE_NAME + ",Summary,Duplicates");

				// Check for duplicates
				if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && tableFields.Contains("id"))
				{
					// phase message
					HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

					// get all the data values in the table using the indexed fields
					SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [" + TABLE_NAME + "] GROUP BY [id] HAVING count(*) > 1", TABLE_NAME);
					// A null reader skips the duplicate report, but the end time below is still
					// logged.
					if(reader != null)
					{
						// check for records
						int count = 0;
						// Each row returned is one id value that occurs more than once.
						// Cancellation is tested only before this query, not between its rows.
						while (reader.Read())
						{
							// indexed field
							HealthCheckerFeedback.LogTableError(TABLE_NAME, reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", count == 0);

							// reset every 100,000 records so we do get all records with errors
							count++;
							// The last argument is true for row 1 and again after each 100,000
							// rows (rows 100,001, 200,001 and so on), because count goes back to
							// zero here.
							if (count == 100000)
								count = 0;
						}

						// Closed before the phase end is logged, so this method leaves no reader
						// open.
						reader.Close();
						reader = null;
					}
				}

				// log the end of the check
				HealthCheckerFeedback.LogEndTime("DHC.Table." + TABLE_NAME + ",Summary,Duplicates");
			}
			#endregion
		}

		// log the end of the phase
		HealthCheckerFeedback.LogPhaseEnd();
	}
}
}
