/*
 * Checks the arhead table of a company database on SQL Server and reports bad data through
 * HealthCheckerFeedback as errors or warnings. It reads the column names once, builds lists of
 * columns to test according to which rule types DoCheckRule enables, then streams every row
 * through read, date, mandatory-field, code and range tests. After that scan it runs grouped
 * queries for duplicate ae_entry and id values and a left join against nacnt for orphaned account
 * references. Each stage checks HealthCheckerFeedback.Result.ProcessCancelled before it starts,
 * and the row scan also checks it before each row. All work sits between one LogPhaseStart and one
 * LogPhaseEnd, and each stage is wrapped in its own start and end timings.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		/// <summary>
		/// Part of the partial SqlServerCompanyDatabaseHealthChecker. It depends on the shared
		/// Database and HealthCheckerFeedback members and on IsPreMigrationHealthCheck and
		/// VariantBlankDate. If arhead does not exist, only the phase start and end are logged.
		/// </summary>
		private void ValidateTable_arhead()
		{
			// Opens the feedback phase that LogPhaseEnd at the end of the method closes, whatever
			// checks run in between.
			HealthCheckerFeedback.LogPhaseStart("Table arhead", "arhead", "Recurring Entries");

			// Check table exists. No point checking further if it does not.
			if (Database.DoesTableExist("arhead"))
			{
				// Fetched once and reused by every stage. Contains on this array is the LINQ
				// exact, case-sensitive match, so a column whose name differs in case is treated
				// as absent and its checks are skipped.
				string[] fieldNames = Database.GetAllFieldNames("arhead", "");

				// Columns that are read as text on every row only to find values the provider
				// cannot convert. A read failure is logged, and the mandatory checks are then
				// skipped for that column on that row.
				List<string> intFieldNames = new List<string>();
				// Every entry here needs the Tiny rule and a column that is present. With no Tiny
				// rule the list stays empty and no read test or progress counting happens.
				if (DoCheckRule(HealthCheckerRuleTypes.Tiny) && fieldNames.Contains("id")) intFieldNames.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.Tiny) && fieldNames.Contains("ae_type")) intFieldNames.Add("ae_type");
				if (DoCheckRule(HealthCheckerRuleTypes.Tiny) && fieldNames.Contains("ae_every")) intFieldNames.Add("ae_every");
				if (DoCheckRule(HealthCheckerRuleTypes.Tiny) && fieldNames.Contains("ae_topost")) intFieldNames.Add("ae_topost");
				if (DoCheckRule(HealthCheckerRuleTypes.Tiny) && fieldNames.Contains("ae_posted")) intFieldNames.Add("ae_posted");

				// Each pair holds the column's position in fieldNames and its name. The position
				// is later used as a reader ordinal, so it only matches when fieldNames is in the
				// same order as the columns SELECT * returns.
				List<KeyValuePair<int, string>> dateFieldNamesAndIndex = new List<KeyValuePair<int, string>>();
				// Added only when the DateRange rule is enabled. These columns get the
				// very-old-date test during the row scan.
				if (DoCheckRule(HealthCheckerRuleTypes.DateRange) && fieldNames.Contains("datecreated")) dateFieldNamesAndIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.DateRange) && fieldNames.Contains("datemodified")) dateFieldNamesAndIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
				if (DoCheckRule(HealthCheckerRuleTypes.DateRange) && fieldNames.Contains("ae_nxtpost")) dateFieldNamesAndIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ae_nxtpost"), "ae_nxtpost"));
				if (DoCheckRule(HealthCheckerRuleTypes.DateRange) && fieldNames.Contains("ae_lstpost")) dateFieldNamesAndIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ae_lstpost"), "ae_lstpost"));
				if (DoCheckRule(HealthCheckerRuleTypes.DateRange) && fieldNames.Contains("sq_crdate")) dateFieldNamesAndIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));
				if (DoCheckRule(HealthCheckerRuleTypes.DateRange) && fieldNames.Contains("sq_amdate")) dateFieldNamesAndIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate"), "sq_amdate"));

				// Unlike the two lists above, this one does not depend on any rule. Each case in
				// the switch below checks its own rule, so a column can sit in this list and still
				// not be tested.
				List<KeyValuePair<int, string>> mandatoryFieldNamesAndIndex = new List<KeyValuePair<int, string>>();
				// The order of these lines sets the order in which a row's problems are logged,
				// because the switch walks this list from start to end.
				if (fieldNames.Contains("id")) mandatoryFieldNamesAndIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
				if (fieldNames.Contains("datecreated")) mandatoryFieldNamesAndIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if (fieldNames.Contains("datemodified")) mandatoryFieldNamesAndIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
				if (fieldNames.Contains("state")) mandatoryFieldNamesAndIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
				if (fieldNames.Contains("ae_entry")) mandatoryFieldNamesAndIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ae_entry"), "ae_entry"));
				if (fieldNames.Contains("ae_acnt")) mandatoryFieldNamesAndIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ae_acnt"), "ae_acnt"));
				if (fieldNames.Contains("ae_type")) mandatoryFieldNamesAndIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ae_type"), "ae_type"));
				if (fieldNames.Contains("ae_freq")) mandatoryFieldNamesAndIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ae_freq"), "ae_freq"));
				if (fieldNames.Contains("ae_every")) mandatoryFieldNamesAndIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ae_every"), "ae_every"));
				if (fieldNames.Contains("ae_topost")) mandatoryFieldNamesAndIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ae_topost"), "ae_topost"));
				if (fieldNames.Contains("ae_posted")) mandatoryFieldNamesAndIndex.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ae_posted"), "ae_posted"));

				// The full table scan runs only when at least one list has work. Because the
				// mandatory list ignores rules, in practice the scan happens whenever any of those
				// columns exist.
				if (intFieldNames.Count > 0 || dateFieldNamesAndIndex.Count > 0 || mandatoryFieldNamesAndIndex.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					// Paired with LogEndTime after the scan. The end time is logged even when the
					// reader could not be opened.
					HealthCheckerFeedback.LogStartTime("DHC.Table.arhead,Summary,Invalid values");

					// A null reader means the query could not be run. The scan is then skipped
					// silently here, and the duplicate and orphan stages still run.
					SqlDataReader rsTable = Database.GetDataReader("SELECT * FROM [arhead]", "arhead", "");
					if (rsTable != null)
					{
						// Counts individual value reads, not rows. With five int columns, 20,000
						// rows make 100,000 reads, which produces the "batch 1" progress message.
						int numberOfChecksSinceProgressLevelCheck = 0;
						// Passed to every logging call in the int and mandatory checks. It is
						// cleared after the first logged problem and never reset, so it is true
						// only for the first such problem in the whole table.
						bool isFirstFieldInTableWithAnError = true;
						int numberOf100kBlocksCompleted = 0;
						string strValue = string.Empty;

						// Cancellation is tested before each row, so a cancel stops the scan after
						// the current row finishes.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && rsTable.Read())
						{
							// Rebuilt for each row, so a read failure in one row excludes that
							// column from the mandatory checks for that row only.
							List<string> notNullFieldCheckExludedFieldNames = new List<string>();

							// Tiny & Other
							foreach (string fieldName in intFieldNames)
							{
								// Reading through the indexer and ToString forces the provider to
								// convert the stored value, which is where out-of-range values
								// throw.
								try
								{
									strValue = rsTable[fieldName].ToString();
								}
								catch (InvalidOperationException ioex)
								{
									// Tells this provider message apart so the report can give the
									// likely cause, a stored value too large for the column. Any
									// other InvalidOperationException reports the provider's own
									// message.
									if (ioex.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("arhead", rsTable, $"Cannot read value from 'arhead.{fieldName}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "ae_entry", "Entry Number", isFirstFieldInTableWithAnError);
									else
										HealthCheckerFeedback.LogTableError("arhead", rsTable, $"Cannot read value from 'arhead.{fieldName}'. Reason: {ioex.Message}.", "ae_entry", "Entry Number", isFirstFieldInTableWithAnError);

									// Only this catch excludes the column from the later mandatory
									// checks. A failure caught by the general handler below is
									// logged but leaves the column in those checks.
									notNullFieldCheckExludedFieldNames.Add(fieldName);
									isFirstFieldInTableWithAnError = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError("arhead", rsTable, $"Cannot read value from 'arhead.{fieldName}'. Reason: {ex.Message}.", "ae_entry", "Entry Number", isFirstFieldInTableWithAnError);
									isFirstFieldInTableWithAnError = false;
								}

								numberOfChecksSinceProgressLevelCheck += 1;

								// Every 100,000 reads a batch message is logged and the counter
								// starts again, so batch numbers keep rising through the scan.
								if (numberOfChecksSinceProgressLevelCheck == 100000)
								{
									numberOf100kBlocksCompleted += 1;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", numberOf100kBlocksCompleted));
									numberOfChecksSinceProgressLevelCheck = 0;
								}
							}

							// Date
							foreach (KeyValuePair<int, string> fieldNameAndIndex in dateFieldNamesAndIndex)
							{
								// Only validate populated fields. Other code will complain about missing fields; not this code's responsibility.
								if (!rsTable.IsDBNull(fieldNameAndIndex.Key) && rsTable.GetDateTime(fieldNameAndIndex.Key).Year < 1899)
								{
									// Dates before 1753 are errors because SQL Server's datetime
									// type cannot hold them. Years 1753 to 1898 are warnings. For
									// example, 1700 is an error, 1850 is a warning, and 1899 or
									// later is not reported. These calls always pass true as the
									// first-error flag and do not clear it.
									DateTime value = rsTable.GetDateTime(fieldNameAndIndex.Key);
									if (value.Year < 1753)
										HealthCheckerFeedback.LogTableError("arhead", rsTable, "Invalid date '" + value.ToString("dd/MM/yyyy") + "' in field '" + fieldNameAndIndex.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("arhead", rsTable, "Suspect date '" + value.ToString("dd/MM/yyyy") + "' in field '" + fieldNameAndIndex.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
							}

							// Flag for possible report as a warning instead of an error if this is a draft record
							bool isDraftRecord = fieldNames.Contains("state") && rsTable["state"].ToString() == "2";

							// Mandatory fields
							foreach (KeyValuePair<int, string> fieldNameAndIndex in mandatoryFieldNamesAndIndex)
							{
								// Skips a column whose read failed with InvalidOperationException
								// on this row, so the same value is not read again.
								if (!notNullFieldCheckExludedFieldNames.Contains(fieldNameAndIndex.Value))
								{
									// The cases are matched by column name. A name added to the
									// mandatory list without a case here is never checked.
									switch (fieldNameAndIndex.Value)
									{
										// By C# precedence this is null OR (zero AND not a
										// pre-migration check). A null id is always reported, and
										// a zero id is reported only outside a pre-migration
										// check. Draft rows, where state is "2", get warnings
										// instead of errors.
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.NullField))
											{
												if (rsTable.IsDBNull(fieldNameAndIndex.Key) || rsTable.GetInt32Safe(fieldNameAndIndex.Key) == 0 && !IsPreMigrationHealthCheck)
												{
													if (isDraftRecord)
														HealthCheckerFeedback.LogTableWarning("arhead", rsTable, "Field 'arhead.id' value is empty but should have a value", "ae_entry", "Entry Number", isFirstFieldInTableWithAnError);
													else
														HealthCheckerFeedback.LogTableError("arhead", rsTable, "Field 'arhead.id' value is empty but should have a value", "ae_entry", "Entry Number", isFirstFieldInTableWithAnError);
													isFirstFieldInTableWithAnError = false;
												}
											}
											break;
										// Empty means null or equal to VariantBlankDate. A date
										// before 1753 can also be reported here as well as by the
										// date check above.
										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.NullField))
											{
												if (rsTable.IsDBNull(fieldNameAndIndex.Key) || rsTable.GetDateTime(fieldNameAndIndex.Key) == VariantBlankDate)
												{
													if (isDraftRecord)
														HealthCheckerFeedback.LogTableWarning("arhead", rsTable, "Field 'arhead.datecreated' value is empty but should have a value", "ae_entry", "Entry Number", isFirstFieldInTableWithAnError);
													else
														HealthCheckerFeedback.LogTableError("arhead", rsTable, "Field 'arhead.datecreated' value is empty but should have a value", "ae_entry", "Entry Number", isFirstFieldInTableWithAnError);
													isFirstFieldInTableWithAnError = false;
												}
											}
											break;
										// Same test as datecreated, applied to the last-modified
										// date.
										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.NullField))
											{
												if (rsTable.IsDBNull(fieldNameAndIndex.Key) || rsTable.GetDateTime(fieldNameAndIndex.Key) == VariantBlankDate)
												{
													if (isDraftRecord)
														HealthCheckerFeedback.LogTableWarning("arhead", rsTable, "Field 'arhead.datemodified' value is empty but should have a value", "ae_entry", "Entry Number", isFirstFieldInTableWithAnError);
													else
														HealthCheckerFeedback.LogTableError("arhead", rsTable, "Field 'arhead.datemodified' value is empty but should have a value", "ae_entry", "Entry Number", isFirstFieldInTableWithAnError);
													isFirstFieldInTableWithAnError = false;
												}
											}
											break;
										// A state of 0 counts as empty. Since isDraftRecord needs
										// state "2", a row reported here is never a draft, so this
										// case always logs an error.
										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.NullField))
											{
												if (rsTable.IsDBNull(fieldNameAndIndex.Key) || rsTable.GetInt16Safe(fieldNameAndIndex.Key) == 0)
												{
													if (isDraftRecord)
														HealthCheckerFeedback.LogTableWarning("arhead", rsTable, "Field 'arhead.state' value is empty but should have a value", "ae_entry", "Entry Number", isFirstFieldInTableWithAnError);
													else
														HealthCheckerFeedback.LogTableError("arhead", rsTable, "Field 'arhead.state' value is empty but should have a value", "ae_entry", "Entry Number", isFirstFieldInTableWithAnError);
													isFirstFieldInTableWithAnError = false;
												}
											}
											break;
										// Empty means null or an empty string from GetStringSafe.
										// The message names the entry number, so a row missing it
										// has no key shown in the text.
										case "ae_entry":
											if (DoCheckRule(HealthCheckerRuleTypes.NullField))
											{
												if (rsTable.IsDBNull(fieldNameAndIndex.Key) || rsTable.GetStringSafe(fieldNameAndIndex.Key) == "")
												{
													if (isDraftRecord)
														HealthCheckerFeedback.LogTableWarning("arhead", rsTable, "Field 'arhead.ae_entry' value is empty but should have a value", "ae_entry", "Entry Number", isFirstFieldInTableWithAnError);
													else
														HealthCheckerFeedback.LogTableError("arhead", rsTable, "Field 'arhead.ae_entry' value is empty but should have a value", "ae_entry", "Entry Number", isFirstFieldInTableWithAnError);
													isFirstFieldInTableWithAnError = false;
												}
											}
											break;
										// The same empty test as ae_entry, for the account
										// reference that the orphan stage later joins to nacnt.
										case "ae_acnt":
											if (DoCheckRule(HealthCheckerRuleTypes.NullField))
											{
												if (rsTable.IsDBNull(fieldNameAndIndex.Key) || rsTable.GetStringSafe(fieldNameAndIndex.Key) == "")
												{
													if (isDraftRecord)
														HealthCheckerFeedback.LogTableWarning("arhead", rsTable, "Field 'arhead.ae_acnt' value is empty but should have a value", "ae_entry", "Entry Number", isFirstFieldInTableWithAnError);
													else
														HealthCheckerFeedback.LogTableError("arhead", rsTable, "Field 'arhead.ae_acnt' value is empty but should have a value", "ae_entry", "Entry Number", isFirstFieldInTableWithAnError);
													isFirstFieldInTableWithAnError = false;
												}
											}
											break;
										// Three separate rule checks can each report the same
										// value. For example, 12 gives a code warning and a
										// maximum error, 9 gives only a code warning, and -3 gives
										// a code warning and a minimum error. Null is never
										// tested, and the code test is never gated by the draft
										// flag.
										case "ae_type":
											if (DoCheckRule(HealthCheckerRuleTypes.Codes))
											{
												if (!rsTable.IsDBNull(fieldNameAndIndex.Key))
												{
													decimal value = rsTable.GetDecimalSafe(fieldNameAndIndex.Key);
													// Exact decimal comparison, so 1.5 is unrecognized
													// while 1.00 matches 1.0m.
													if (value != 1.0m && value != 2.0m && value != 3.0m && value != 4.0m && value != 5.0m && value != 6.0m && value != 7.0m && value != 8.0m)
													{
														HealthCheckerFeedback.LogTableWarning("arhead", rsTable, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'arhead." + fieldNameAndIndex.Value + "'. Recognized codes are '1, 2, 3, 4, 5, 6, 7, 8'", "ae_entry", "Entry Number", isFirstFieldInTableWithAnError);
														isFirstFieldInTableWithAnError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.SmallIntLowerBoundaryMaximumError))
											{
												if (!rsTable.IsDBNull(fieldNameAndIndex.Key))
												{
													decimal value = rsTable.GetDecimalSafe(fieldNameAndIndex.Key);
													decimal minimum = 0.0m;
													// Zero is excluded from the bound tests in every
													// case below. The comparison itself is made by
													// FieldValueIsLess on the reader, not on the decimal
													// value read here.
													if (value != 0.0m && rsTable.FieldValueIsLess(fieldNameAndIndex.Key, minimum))
													{
														HealthCheckerFeedback.LogTableError("arhead", rsTable, $"Field 'arhead.ae_type' value '{value}' is less than the allowed minimum value '0' that should be stored in the database field", "ae_entry", "Entry Number", isFirstFieldInTableWithAnError);
														isFirstFieldInTableWithAnError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.TinyIntUpperBoundaryMaximumError))
											{
												if (!rsTable.IsDBNull(fieldNameAndIndex.Key))
												{
													decimal value = rsTable.GetDecimalSafe(fieldNameAndIndex.Key);
													decimal maximum = 9;
													if (value != 0.0m && rsTable.FieldValueIsGreater(fieldNameAndIndex.Key, maximum))
													{
														HealthCheckerFeedback.LogTableError("arhead", rsTable, $"Field 'arhead.ae_type' value '{value}' is greater than the allowed maximum value '9' that should be stored in the database field", "ae_entry", "Entry Number", isFirstFieldInTableWithAnError);
														isFirstFieldInTableWithAnError = false;
													}
												}
											}
											break;
										// Exact, case-sensitive string match against D, M and W. A
										// lower-case "m" or an empty string is reported as
										// unrecognized, while null is not tested at all.
										case "ae_freq":
											if (DoCheckRule(HealthCheckerRuleTypes.Codes))
											{
												if (!rsTable.IsDBNull(fieldNameAndIndex.Key))
												{
													string value = rsTable.GetStringSafe(fieldNameAndIndex.Key);
													if (value != "D" && value != "M" && value != "W")
													{
														HealthCheckerFeedback.LogTableWarning("arhead", rsTable, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'arhead." + fieldNameAndIndex.Value + "'. Recognized codes are 'D, M, W'", "ae_entry", "Entry Number", isFirstFieldInTableWithAnError);
														isFirstFieldInTableWithAnError = false;
													}
												}
											}
											break;
										// Allowed range is -99 to 999 with zero skipped. For
										// example, 1000 and -100 are errors and -99 and 999 pass.
										// The same limits apply to ae_topost and ae_posted.
										case "ae_every":
											if (DoCheckRule(HealthCheckerRuleTypes.SmallIntLowerBoundaryMaximumError))
											{
												if (!rsTable.IsDBNull(fieldNameAndIndex.Key))
												{
													decimal value = rsTable.GetDecimalSafe(fieldNameAndIndex.Key);
													decimal minimum = -99;
													if (value != 0.0m && rsTable.FieldValueIsLess(fieldNameAndIndex.Key, minimum))
													{
														HealthCheckerFeedback.LogTableError("arhead", rsTable, $"Field 'arhead.ae_every' value '{value}' is less than the allowed minimum value '-99' that should be stored in the database field", "ae_entry", "Entry Number", isFirstFieldInTableWithAnError);
														isFirstFieldInTableWithAnError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.TinyIntUpperBoundaryMaximumError))
											{
												if (!rsTable.IsDBNull(fieldNameAndIndex.Key))
												{
													decimal value = rsTable.GetDecimalSafe(fieldNameAndIndex.Key);
													decimal maximum = 999;
													if (value != 0.0m && rsTable.FieldValueIsGreater(fieldNameAndIndex.Key, maximum))
													{
														HealthCheckerFeedback.LogTableError("arhead", rsTable, $"Field 'arhead.ae_every' value '{value}' is greater than the allowed maximum value '999' that should be stored in the database field", "ae_entry", "Entry Number", isFirstFieldInTableWithAnError);
														isFirstFieldInTableWithAnError = false;
													}
												}
											}
											break;
										// Same bounds and zero exclusion as ae_every.
										case "ae_topost":
											if (DoCheckRule(HealthCheckerRuleTypes.SmallIntLowerBoundaryMaximumError))
											{
												if (!rsTable.IsDBNull(fieldNameAndIndex.Key))
												{
													decimal value = rsTable.GetDecimalSafe(fieldNameAndIndex.Key);
													decimal minimum = -99;
													if (value != 0.0m && rsTable.FieldValueIsLess(fieldNameAndIndex.Key, minimum))
													{
														HealthCheckerFeedback.LogTableError("arhead", rsTable, $"Field 'arhead.ae_topost' value '{value}' is less than the allowed minimum value '-99' that should be stored in the database field", "ae_entry", "Entry Number", isFirstFieldInTableWithAnError);
														isFirstFieldInTableWithAnError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.TinyIntUpperBoundaryMaximumError))
											{
												if (!rsTable.IsDBNull(fieldNameAndIndex.Key))
												{
													decimal value = rsTable.GetDecimalSafe(fieldNameAndIndex.Key);
													decimal maximum = 999;
													if (value != 0.0m && rsTable.FieldValueIsGreater(fieldNameAndIndex.Key, maximum))
													{
														HealthCheckerFeedback.LogTableError("arhead", rsTable, $"Field 'arhead.ae_topost' value '{value}' is greater than the allowed maximum value '999' that should be stored in the database field", "ae_entry", "Entry Number", isFirstFieldInTableWithAnError);
														isFirstFieldInTableWithAnError = false;
													}
												}
											}
											break;
										// Same bounds and zero exclusion as ae_every.
										case "ae_posted":
											if (DoCheckRule(HealthCheckerRuleTypes.SmallIntLowerBoundaryMaximumError))
											{
												if (!rsTable.IsDBNull(fieldNameAndIndex.Key))
												{
													decimal value = rsTable.GetDecimalSafe(fieldNameAndIndex.Key);
													decimal minimum = -99;
													if (value != 0.0m && rsTable.FieldValueIsLess(fieldNameAndIndex.Key, minimum))
													{
														HealthCheckerFeedback.LogTableError("arhead", rsTable, $"Field 'arhead.ae_posted' value '{value}' is less than the allowed minimum value '-99' that should be stored in the database field", "ae_entry", "Entry Number", isFirstFieldInTableWithAnError);
														isFirstFieldInTableWithAnError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.TinyIntUpperBoundaryMaximumError))
											{
												if (!rsTable.IsDBNull(fieldNameAndIndex.Key))
												{
													decimal value = rsTable.GetDecimalSafe(fieldNameAndIndex.Key);
													decimal maximum = 999;
													if (value != 0.0m && rsTable.FieldValueIsGreater(fieldNameAndIndex.Key, maximum))
													{
														HealthCheckerFeedback.LogTableError("arhead", rsTable, $"Field 'arhead.ae_posted' value '{value}' is greater than the allowed maximum value '999' that should be stored in the database field", "ae_entry", "Entry Number", isFirstFieldInTableWithAnError);
														isFirstFieldInTableWithAnError = false;
													}
												}
											}
											break;
									}
								}
							}
						}
						// The reader is closed before the duplicate queries open their own readers
						// on the database.
						rsTable.Close();
						rsTable = null;
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.arhead,Summary,Invalid values");
				}

				// Look for duplicate values
				if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
				{
					// The duplicate stage is timed even when cancellation or a missing column
					// means no query runs.
					HealthCheckerFeedback.LogStartTime("DHC.Table.arhead,Summary,Duplicates");

					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("ae_entry"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						// One result row per ae_entry value that occurs more than once. Its count
						// column is not used.
						SqlDataReader rsDupes = Database.GetDataReader("SELECT [ae_entry], count(*) FROM [arhead] GROUP BY [ae_entry] HAVING count(*) > 1", "arhead", "");
						if (rsDupes != null)
						{
							int numberOfChecksSinceProgressLevelCheck = 0;
							while (rsDupes.Read())
							{
								// The first-error flag is true for the first duplicate and then
								// for every 100,000th one, because the counter wraps to zero.
								HealthCheckerFeedback.LogTableError("arhead", rsDupes, "Duplicate values '" + rsDupes.GetExpression("ae_entry") + "' found in 'ae_entry'. This should be unique.", "ae_entry", "Entry Number", numberOfChecksSinceProgressLevelCheck == 0);
								numberOfChecksSinceProgressLevelCheck += 1;
								if (numberOfChecksSinceProgressLevelCheck == 100000)
									numberOfChecksSinceProgressLevelCheck = 0;
							}
							rsDupes.Close();
							rsDupes = null;
						}
					}
					// Id duplicates are not checked in a pre-migration check, matching the relaxed
					// zero-id rule in the row scan.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						SqlDataReader rsDupes = Database.GetDataReader("SELECT [id], count(*) FROM [arhead] GROUP BY [id] HAVING count(*) > 1", "arhead", "");
						if (rsDupes != null)
						{
							int numberOfChecksSinceProgressLevelCheck = 0;
							while (rsDupes.Read())
							{
								// Reported under the id key rather than the entry number, because
								// the grouped row holds only id and its count.
								HealthCheckerFeedback.LogTableError("arhead", rsDupes, "Duplicate values '" + rsDupes.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", numberOfChecksSinceProgressLevelCheck == 0);
								numberOfChecksSinceProgressLevelCheck += 1;
								if (numberOfChecksSinceProgressLevelCheck == 100000)
									numberOfChecksSinceProgressLevelCheck = 0;
							}
							rsDupes.Close();
							rsDupes = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.arhead,Summary,Duplicates");
				}

				// Look for orphans
				if (DoCheckRule(HealthCheckerRuleTypes.Orphans))
				{
					// Both key columns are needed because the join matches on the pair of account
					// and centre values.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("ae_acnt") && fieldNames.Contains("ae_cntr"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.arhead,nacnt,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

						// The parent table's column names are checked separately, so a nacnt table
						// without the expected key columns skips the orphan query instead of
						// failing.
						string[] workFieldNames = Database.GetAllFieldNames("nacnt", "arhead");
						if (workFieldNames.Contains("na_acnt") && workFieldNames.Contains("na_cntr"))
						{
							// Rows where both keys are empty strings are not orphans. For example,
							// ae_acnt '' with ae_cntr '' is ignored, while ae_acnt 'X' with
							// ae_cntr '' and no matching nacnt row is reported. A match needs both
							// keys to be equal, and a missing parent shows up as a null na_acnt.
							SqlDataReader dr = Database.GetDataReader("SELECT child.* FROM [arhead] child LEFT OUTER JOIN [nacnt] parent on child.[ae_acnt] = parent.[na_acnt] and child.[ae_cntr] = parent.[na_cntr] where parent.[na_acnt] is null and (child.[ae_acnt] <> '' or child.[ae_cntr] <> '') ", "arhead", "");
							if (dr != null)
							{
								int numberOfOrphansFound = 0;
								while (dr.Read())
								{
									// The foreign key is shown as account and centre joined by
									// "|". The first-error flag is true for the first orphan and
									// every 100,000th after it.
									HealthCheckerFeedback.LogTableError("arhead", dr, "Referential integrity issue. No matching record can be found in 'nacnt' for foreign key '" + dr["ae_acnt"].ToKeyDisplayText() + "|" + dr["ae_cntr"].ToKeyDisplayText() + "'", "ae_entry", "Entry Number", numberOfOrphansFound == 0);
									numberOfOrphansFound += 1;
									if (numberOfOrphansFound == 100000)
										numberOfOrphansFound = 0;
								}
								dr.Close();
								dr = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.arhead,nacnt,Orphans");
					}
					// Logged whenever the orphan rule is enabled, even when the inner timed block
					// did not run.
					HealthCheckerFeedback.LogEndTime("DHC.Table.arhead,Orphans");
				}
			}
			// Reached on every path, including a missing table, so each phase start has a matching
			// end.
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
