/*
 * Checks every row of the jehead table in a SQL Server company database and reports errors and
 * warnings through HealthCheckerFeedback. It runs in three stages. First it builds lists of
 * columns to test from the fields the table actually has and the rules that are enabled, then
 * reads all rows once to check unreadable values, very old dates, empty key columns and numeric
 * ranges. Second it runs grouped queries for duplicate keys. Third it runs left-join queries for
 * child rows with no parent in sname, jcntr or jdept. Cancellation is tested before each row of
 * the first scan and before each later query, but not inside the duplicate or orphan read loops.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class SqlServerCompanyDatabaseHealthChecker
	{
		/// <summary>
		/// Validate the jehead Table
		/// </summary>
		private void ValidateTable_jehead()
		{
			// The phase is opened before the existence test and closed at the end of the method,
			// so the start and end entries stay paired even when the table is missing.
			HealthCheckerFeedback.LogPhaseStart($"Table jehead", "jehead", "Estimate Headers");

			// When the table is absent no rule runs and only the phase start and end are logged.
			if (Database.DoesTableExist("jehead"))
			{
				// Every later column list is filtered against this array, so a column missing from
				// an older schema is skipped rather than causing a failed read. The ordinals taken
				// from it are later used on the SELECT * reader, so they rely on that query
				// returning columns in this same order.
				string[] fieldNames = Database.GetAllFieldNames("jehead");

				//--------------------------------------------------------------------------
				// Standard Pre migration health check rules
				//--------------------------------------------------------------------------
				List<string> checkForNull = new List<string>();
				// Despite the rule name, these columns are never compared with NULL; the scan only
				// tries to read each value as text and reports any exception. If CheckForNull is
				// disabled the list stays empty and no read test runs.
				if (DoCheckRule(HealthCheckerRuleTypes.CheckForNull) && fieldNames.Contains("id")) checkForNull.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.CheckForNull) && fieldNames.Contains("jh_rate")) checkForNull.Add("jh_rate");
				if (DoCheckRule(HealthCheckerRuleTypes.CheckForNull) && fieldNames.Contains("jh_length")) checkForNull.Add("jh_length");
				if (DoCheckRule(HealthCheckerRuleTypes.CheckForNull) && fieldNames.Contains("jh_ttcstbg")) checkForNull.Add("jh_ttcstbg");
				if (DoCheckRule(HealthCheckerRuleTypes.CheckForNull) && fieldNames.Contains("jh_ttwofbg")) checkForNull.Add("jh_ttwofbg");
				if (DoCheckRule(HealthCheckerRuleTypes.CheckForNull) && fieldNames.Contains("jh_ttrevbg")) checkForNull.Add("jh_ttrevbg");

				// The indexes in the list below are looked up from the array and not hardcoded since
				// the final release table may have its fields in a different sequence.
				List<KeyValuePair<int, string>> checkForExtremes = new List<KeyValuePair<int, string>>();
				// Each entry pairs a column ordinal with its name, so the date test can call
				// GetDateTime by position and still name the field in its message.
				if (DoCheckRule(HealthCheckerRuleTypes.CheckForDistantPast) && fieldNames.Contains("datecreated")) checkForExtremes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.CheckForDistantPast) && fieldNames.Contains("datemodified")) checkForExtremes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
				if (DoCheckRule(HealthCheckerRuleTypes.CheckForDistantPast) && fieldNames.Contains("jh_stdate")) checkForExtremes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("jh_stdate"), "jh_stdate"));
				if (DoCheckRule(HealthCheckerRuleTypes.CheckForDistantPast) && fieldNames.Contains("jh_xcmp")) checkForExtremes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("jh_xcmp"), "jh_xcmp"));
				if (DoCheckRule(HealthCheckerRuleTypes.CheckForDistantPast) && fieldNames.Contains("sq_crdate")) checkForExtremes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));
				if (DoCheckRule(HealthCheckerRuleTypes.CheckForDistantPast) && fieldNames.Contains("sq_amdate")) checkForExtremes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate"), "sq_amdate"));

				//--------------------------------------------------------------------------
				// Standard Post migration health check rules
				//--------------------------------------------------------------------------
				List<KeyValuePair<int, string>> checkForStandards = new List<KeyValuePair<int, string>>();

				// Unlike the lists above, these columns are added whatever rules are enabled; each
				// rule is tested per row inside the switch below. Because of this the full-table
				// scan runs whenever any listed column exists, even if every rule is disabled.
				if (fieldNames.Contains("id")) checkForStandards.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
				if (fieldNames.Contains("datecreated")) checkForStandards.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if (fieldNames.Contains("datemodified")) checkForStandards.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
				// The state column is also read by name in each row to decide whether empty-value
				// findings are downgraded to warnings.
				if (fieldNames.Contains("state")) checkForStandards.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));

				// The indexes in the list below are looked up from the array and not hardcoded since
				// the final release table may have its fields in a different sequence.
				if (fieldNames.Contains("jh_rate")) checkForStandards.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("jh_rate"), "jh_rate"));
				// Each name added here needs a matching case in the switch below, because the
				// switch has no default and ignores any other name.
				if (fieldNames.Contains("jh_length")) checkForStandards.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("jh_length"), "jh_length"));
				if (fieldNames.Contains("jh_ttcstbg")) checkForStandards.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("jh_ttcstbg"), "jh_ttcstbg"));
				if (fieldNames.Contains("jh_ttwofbg")) checkForStandards.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("jh_ttwofbg"), "jh_ttwofbg"));
				if (fieldNames.Contains("jh_ttrevbg")) checkForStandards.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("jh_ttrevbg"), "jh_ttrevbg"));

				//--------------------------------------------------------------------------
				if (checkForNull.Count > 0 || checkForExtremes.Count > 0 || checkForStandards.Count > 0)
				{
					// The start-time key opened here is closed with the same key after the scan,
					// including when the reader could not be opened.
					HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.jehead,Summary,Invalid values");

					// A null reader skips the whole scan, but the end time is still logged below.
					SqlDataReader reader = Database.GetDataReader("SELECT * FROM [jehead]", "jehead");
					if (reader != null)
					{
						// This counter goes up once per column read in the null-check loop, not
						// once per row. With all six null-check columns present, the first batch
						// message appears during row 16,667 (100000 / 6). If that list is empty,
						// no batch messages appear.
						int recordCount = 0;
						// This flag is shared across all rows of the scan and goes false after the
						// first logged problem. The date checks pass true directly and do not
						// clear it.
						var firstError = true;

						int batch = 0;
						// Only the most recent value is kept; the read exists to force the value
						// to be converted, so a corrupt value throws inside the try.
						var data = string.Empty;
						// Cancellation is checked before each row, so a cancelled run stops
						// between rows and still closes the reader below.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
						{
							//--------------------------------------------------------------------------
							// Standard Pre migration health check rules
							//--------------------------------------------------------------------------
							List<string> errorFields = new List<string>();
							// errorFields is rebuilt for every row, so a column that failed to
							// read in one row is still checked in the next.
							foreach (var item in checkForNull)
							{
								// The read uses the column name, not an ordinal.
								try
								{
									// This statement ensures that the field value can actually be read and is not corrupt
									data = reader[item].ToString();
								}
								catch (InvalidOperationException ex)
								{
									// A decimal the provider cannot convert gets a message about
									// the value being too large for the field; any other
									// InvalidOperationException reports its own message.
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("jehead", reader, $"Cannot read value from 'jehead.{item}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "jh_estdoc|jh_phase", "Estimate|Phase", firstError);
									else
										HealthCheckerFeedback.LogTableError("jehead", reader, $"Cannot read value from 'jehead.{item}'. Reason: {ex.Message}.", "jh_estdoc|jh_phase", "Estimate|Phase", firstError);

									// Adding the column here makes the range checks below skip it
									// for this row, so one bad value is reported once and is not
									// read again.
									errorFields.Add(item);
									firstError = false;
								}
								catch (Exception ex)
								{
									// This branch logs the failure but does not add the column to
									// errorFields, so the range checks still run on it for this
									// row.
									HealthCheckerFeedback.LogTableError("jehead", reader, $"Cannot read value from 'jehead.{item}'. Reason: {ex.Message}.", "jh_estdoc|jh_phase", "Estimate|Phase", firstError);
									firstError = false;
								}

								recordCount++;

								// On reaching 100000 the counter resets and the batch number goes
								// up, giving a progress line for each block of reads.
								if (recordCount == 100000)
								{
									batch++;
									HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batch}");
									recordCount = 0;
								}
							}

							foreach (var item in checkForExtremes)
							{
								// NULL dates are skipped. A year before 1899 is then split by the
								// SQL Server datetime minimum: 15/03/1600 is logged as an error,
								// 15/03/1850 as a warning, and any date in 1899 is not reported.
								if (!reader.IsDBNull(item.Key) && reader.GetDateTime(item.Key).Year < 1899)
								{
									var value = reader.GetDateTime(item.Key);
									if (value.Year < 1753)
										HealthCheckerFeedback.LogTableError("jehead", reader, $"Invalid date '{value.ToString("dd/MM/yyyy")}' in field '{item.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("jehead", reader, $"Suspect date '{value.ToString("dd/MM/yyyy")}' in field '{item.Value}'. Very old date encountered.", "id", "Unique ID", true);
								}
							}

							//--------------------------------------------------------------------------
							// Standard Post migration health check rules
							//--------------------------------------------------------------------------

							var amendHeader = fieldNames.Contains("state") && reader["state"].ToString() == "2";

							// amendHeader is true only when the table has a state column and its
							// value reads as "2". For such rows the empty-value findings below are
							// logged as warnings instead of errors.
							foreach (var item in checkForStandards)
							{
								// Exclude any fields that have already been reported as erroneous
								// ..by a previous pre-migration rule
								if (!errorFields.Contains(item.Value))
								{
									// Each case tests its own rule with DoCheckRule, so disabling
									// a rule affects only the cases that use it.
									switch (item.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmpty))
											{
												// NULL is always treated as empty, but a zero id
												// counts as empty only outside a pre-migration
												// check. A pre-migration run therefore accepts id 0.
												if (reader.IsDBNull(item.Key) || (reader.GetInt32Safe(item.Key) == 0 && !IsPreMigrationHealthCheck))
												{
													if (amendHeader)
														HealthCheckerFeedback.LogTableWarning("jehead", reader, $"Field 'jehead.{item.Value}' value is empty but should have a value", "jh_estdoc|jh_phase", "Estimate|Phase", firstError);
													else
														HealthCheckerFeedback.LogTableError("jehead", reader, $"Field 'jehead.{item.Value}' value is empty but should have a value", "jh_estdoc|jh_phase", "Estimate|Phase", firstError);
													firstError = false;
												}
											}
											break;

										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmpty))
											{
												// A date equal to VariantBlankDate counts as empty
												// just like NULL.
												if (reader.IsDBNull(item.Key) || reader.GetDateTime(item.Key) == VariantBlankDate)
												{
													if (amendHeader)
														HealthCheckerFeedback.LogTableWarning("jehead", reader, $"Field 'jehead.{item.Value}' value is empty but should have a value", "jh_estdoc|jh_phase", "Estimate|Phase", firstError);
													else
														HealthCheckerFeedback.LogTableError("jehead", reader, $"Field 'jehead.{item.Value}' value is empty but should have a value", "jh_estdoc|jh_phase", "Estimate|Phase", firstError);
													firstError = false;
												}
											}
											break;

										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmpty))
											{
												// This uses the same empty-date test as datecreated.
												if (reader.IsDBNull(item.Key) || reader.GetDateTime(item.Key) == VariantBlankDate)
												{
													if (amendHeader)
														HealthCheckerFeedback.LogTableWarning("jehead", reader, $"Field 'jehead.{item.Value}' value is empty but should have a value", "jh_estdoc|jh_phase", "Estimate|Phase", firstError);
													else
														HealthCheckerFeedback.LogTableError("jehead", reader, $"Field 'jehead.{item.Value}' value is empty but should have a value", "jh_estdoc|jh_phase", "Estimate|Phase", firstError);
													firstError = false;
												}
											}
											break;

										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmpty))
											{
												// A state of NULL or 0 is treated as empty.
												if (reader.IsDBNull(item.Key) || reader.GetInt16Safe(item.Key) == 0)
												{
													if (amendHeader)
														HealthCheckerFeedback.LogTableWarning("jehead", reader, $"Field 'jehead.{item.Value}' value is empty but should have a value", "jh_estdoc|jh_phase", "Estimate|Phase", firstError);
													else
														HealthCheckerFeedback.LogTableError("jehead", reader, $"Field 'jehead.{item.Value}' value is empty but should have a value", "jh_estdoc|jh_phase", "Estimate|Phase", firstError);
													firstError = false;
												}
											}
											break;

										// jh_rate must lie between -99 and 999 and is reported as
										// an error outside that range. Zero and NULL are never
										// reported. The decimal read is used only for the zero
										// test and the message, while the bound test uses
										// FieldValueIsLess and FieldValueIsGreater. For example,
										// 1500 is flagged as greater than 999.
										case "jh_rate":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForTooSmall))
											{
												if (!reader.IsDBNull(item.Key))
												{
													var value = reader.GetDecimalSafe(item.Key);
													decimal expected = -99;
													if (value != 0 && reader.FieldValueIsLess(item.Key, expected))
													{
														HealthCheckerFeedback.LogTableError("jehead", reader, $"Field 'jehead.{item.Value}' value '{value}' is less than the allowed minimum value '{expected}' that should be stored in the database field", "jh_estdoc|jh_phase", "Estimate|Phase", firstError);
														firstError = false;
													}

												}
											}

											// The upper bound reads the value again and applies
											// the same zero and NULL exemptions.
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForTooLarge))
											{
												if (!reader.IsDBNull(item.Key))
												{
													var value = reader.GetDecimalSafe(item.Key);
													decimal expected = 999;
													if (value != 0 && reader.FieldValueIsGreater(item.Key, expected))
													{
														HealthCheckerFeedback.LogTableError("jehead", reader, $"Field 'jehead.{item.Value}' value '{value}' is greater than the allowed maximum value '{expected}' that should be stored in the database field", "jh_estdoc|jh_phase", "Estimate|Phase", firstError);
														firstError = false;
													}
												}
											}
											break;

										// jh_length must lie between -999 and 9999, and values
										// outside that range are logged as errors. Zero is exempt,
										// so a zero length is never reported here.
										case "jh_length":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForTooSmall))
											{
												if (!reader.IsDBNull(item.Key))
												{
													var value = reader.GetDecimalSafe(item.Key);
													decimal expected = -999;
													if (value != 0 && reader.FieldValueIsLess(item.Key, expected))
													{
														HealthCheckerFeedback.LogTableError("jehead", reader, $"Field 'jehead.{item.Value}' value '{value}' is less than the allowed minimum value '{expected}' that should be stored in the database field", "jh_estdoc|jh_phase", "Estimate|Phase", firstError);
														firstError = false;
													}

												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.CheckForTooLarge))
											{
												if (!reader.IsDBNull(item.Key))
												{
													var value = reader.GetDecimalSafe(item.Key);
													decimal expected = 9999;
													if (value != 0 && reader.FieldValueIsGreater(item.Key, expected))
													{
														HealthCheckerFeedback.LogTableError("jehead", reader, $"Field 'jehead.{item.Value}' value '{value}' is greater than the allowed maximum value '{expected}' that should be stored in the database field", "jh_estdoc|jh_phase", "Estimate|Phase", firstError);
														firstError = false;
													}
												}
											}
											break;

										// For this total the bounds are -99,999,999,999 and
										// 999,999,999,999, and findings are logged only as
										// warnings because they mark expected rather than allowed
										// limits.
										case "jh_ttcstbg":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForTooSmall))
											{
												if (!reader.IsDBNull(item.Key))
												{
													var value = reader.GetDecimalSafe(item.Key);
													decimal expected = -99999999999;
													if (value != 0 && reader.FieldValueIsLess(item.Key, expected))
													{
														HealthCheckerFeedback.LogTableWarning("jehead", reader, $"Field 'jehead.{item.Value}' value '{value}' is less than the expected minimum value '{expected}' for this field", "jh_estdoc|jh_phase", "Estimate|Phase", firstError);
														firstError = false;
													}

												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.CheckForTooLarge))
											{
												if (!reader.IsDBNull(item.Key))
												{
													var value = reader.GetDecimalSafe(item.Key);
													decimal expected = 999999999999;
													if (value != 0 && reader.FieldValueIsGreater(item.Key, expected))
													{
														HealthCheckerFeedback.LogTableWarning("jehead", reader, $"Field 'jehead.{item.Value}' value '{value}' is greater than the expected maximum value '{expected}' for this field", "jh_estdoc|jh_phase", "Estimate|Phase", firstError);
														firstError = false;
													}
												}
											}
											break;

										// These are the same warning-only bounds as jh_ttcstbg:
										// -99,999,999,999 to 999,999,999,999, with zero and NULL
										// exempt.
										case "jh_ttwofbg":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForTooSmall))
											{
												if (!reader.IsDBNull(item.Key))
												{
													var value = reader.GetDecimalSafe(item.Key);
													decimal expected = -99999999999;
													if (value != 0 && reader.FieldValueIsLess(item.Key, expected))
													{
														HealthCheckerFeedback.LogTableWarning("jehead", reader, $"Field 'jehead.{item.Value}' value '{value}' is less than the expected minimum value '{expected}' for this field", "jh_estdoc|jh_phase", "Estimate|Phase", firstError);
														firstError = false;
													}

												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.CheckForTooLarge))
											{
												if (!reader.IsDBNull(item.Key))
												{
													var value = reader.GetDecimalSafe(item.Key);
													decimal expected = 999999999999;
													if (value != 0 && reader.FieldValueIsGreater(item.Key, expected))
													{
														HealthCheckerFeedback.LogTableWarning("jehead", reader, $"Field 'jehead.{item.Value}' value '{value}' is greater than the expected maximum value '{expected}' for this field", "jh_estdoc|jh_phase", "Estimate|Phase", firstError);
														firstError = false;
													}
												}
											}
											break;

										// jh_ttrevbg has wider warning-only bounds of
										// -999,999,999,999 to 9,999,999,999,999.
										case "jh_ttrevbg":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForTooSmall))
											{
												if (!reader.IsDBNull(item.Key))
												{
													var value = reader.GetDecimalSafe(item.Key);
													decimal expected = -999999999999;
													if (value != 0 && reader.FieldValueIsLess(item.Key, expected))
													{
														HealthCheckerFeedback.LogTableWarning("jehead", reader, $"Field 'jehead.{item.Value}' value '{value}' is less than the expected minimum value '{expected}' for this field", "jh_estdoc|jh_phase", "Estimate|Phase", firstError);
														firstError = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.CheckForTooLarge))
											{
												if (!reader.IsDBNull(item.Key))
												{
													var value = reader.GetDecimalSafe(item.Key);
													decimal expected = 9999999999999;
													if (value != 0 && reader.FieldValueIsGreater(item.Key, expected))
													{
														HealthCheckerFeedback.LogTableWarning("jehead", reader, $"Field 'jehead.{item.Value}' value '{value}' is greater than the expected maximum value '{expected}' for this field", "jh_estdoc|jh_phase", "Estimate|Phase", firstError);
														firstError = false;
													}
												}
											}
											break;
									}
								}
							}
						}

						// The scan reader is closed before the duplicate and orphan queries open
						// their own readers, whether the loop ended normally or by cancellation.
						reader.Close();
						reader = null;
					}

					// The end time is logged here even when no reader was returned.
					HealthCheckerFeedback.LogEndTime("DHC.Table.jehead,Summary,Invalid values");
				}

				// The duplicate timing pair is logged whenever the rule is enabled, even if both
				// queries below are skipped.
				if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.jehead,Summary,Duplicates");

					// Both key columns must exist. The query returns one row per duplicated
					// estimate and phase pair, not per record: three rows sharing a pair produce a
					// single report.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("jh_estdoc") && fieldNames.Contains("jh_phase"))
					{
						HealthCheckerFeedback.LogPhaseMessage($"Checking for duplicates");

						SqlDataReader childReader = Database.GetDataReader(@"SELECT [jh_estdoc],[jh_phase], count(*) FROM [jehead] GROUP BY [jh_estdoc],[jh_phase] HAVING count(*) > 1", "jehead");

						if (childReader != null)
						{
							int recordCount = 0;
							while (childReader.Read())
							{
								// recordCount == 0 marks the first report, and because the counter
								// resets at 100000 the flag is true again on reports 1, 100001,
								// 200001 and so on.
								HealthCheckerFeedback.LogTableError("jehead", childReader, $"Duplicate values '{childReader.GetExpression("jh_estdoc|jh_phase")}' found in 'jh_estdoc|jh_phase'. This should be unique.", "jh_estdoc|jh_phase", "Estimate|Phase", recordCount == 0);

								recordCount++;
								if (recordCount == 100000)
									recordCount = 0;
							}

							childReader.Close();
							childReader = null;
						}
					}

					// Duplicate ids are checked only after migration and only when an id column
					// exists.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage($"Checking for duplicates");

						SqlDataReader childReader = Database.GetDataReader(@"SELECT [id], count(*) FROM [jehead] GROUP BY [id] HAVING count(*) > 1", "jehead");

						if (childReader != null)
						{
							int recordCount = 0;
							while (childReader.Read())
							{
								// Each report shows the repeated id value and uses the same
								// first-report flag that recurs every 100000 rows.
								HealthCheckerFeedback.LogTableError("jehead", childReader, $"Duplicate values '{childReader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Unique ID", recordCount == 0);

								recordCount++;
								if (recordCount == 100000)
									recordCount = 0;
							}

							childReader.Close();
							childReader = null;
						}
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.jehead,Summary,Duplicates");
				}

				// Each parent table has its own timing pair and its own cancellation test, so a
				// cancel stops the remaining lookups but not one already being read.
				if (DoCheckRule(HealthCheckerRuleTypes.CheckForOrphans))
				{
					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("jh_account"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.jehead,sname,Orphans");

						HealthCheckerFeedback.LogPhaseMessage($"Checking for orphaned records");

						// If the parent table lacks its key column, the query is skipped but the
						// timing pair is still logged.
						var parentFields = Database.GetAllFieldNames("sname", "jehead");
						if (parentFields.Contains("sn_account"))
						{
							// The left join returns child rows whose jh_account matches no sname
							// row. Blank keys are excluded, and so are NULL keys, because NULL <>
							// '' is not true in SQL.
							SqlDataReader childReader = Database.GetDataReader(@"SELECT child.* FROM [jehead] child LEFT OUTER JOIN [sname] parent on child.[jh_account] = parent.[sn_account] where parent.[sn_account] is null and (child.[jh_account] <> '') ", "jehead");
							if (childReader != null)
							{
								int recordCount = 0;
								while (childReader.Read())
								{
									// The record is identified by estimate and phase, and the
									// foreign key is shown through ToKeyDisplayText.
									HealthCheckerFeedback.LogTableError("jehead", childReader, $"Referential integrity issue. No matching record can be found in 'sname' for foreign key '{childReader["jh_account"].ToKeyDisplayText()}'", "jh_estdoc|jh_phase", "Estimate|Phase", recordCount == 0);

									recordCount++;
									if (recordCount == 100000)
										recordCount = 0;
								}

								childReader.Close();
								childReader = null;
							}
						}

						HealthCheckerFeedback.LogEndTime("DHC.Table.jehead,sname,Orphans");
					}

					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("jh_cntract"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.jehead,jcntr,Orphans");

						HealthCheckerFeedback.LogPhaseMessage($"Checking for orphaned records");

						var parentFields = Database.GetAllFieldNames("jcntr", "jehead");
						if (parentFields.Contains("jc_cntract"))
						{
							// This is the same orphan pattern against jcntr, matching jh_cntract
							// to jc_cntract and leaving out blank and NULL contract keys.
							SqlDataReader childReader = Database.GetDataReader(@"SELECT child.* FROM [jehead] child LEFT OUTER JOIN [jcntr] parent on child.[jh_cntract] = parent.[jc_cntract] where parent.[jc_cntract] is null and (child.[jh_cntract] <> '') ", "jehead");
							if (childReader != null)
							{
								int recordCount = 0;
								while (childReader.Read())
								{
									HealthCheckerFeedback.LogTableError("jehead", childReader, $"Referential integrity issue. No matching record can be found in 'jcntr' for foreign key '{childReader["jh_cntract"].ToKeyDisplayText()}'", "jh_estdoc|jh_phase", "Estimate|Phase", recordCount == 0);

									recordCount++;
									if (recordCount == 100000)
										recordCount = 0;
								}

								childReader.Close();
								childReader = null;
							}
						}

						HealthCheckerFeedback.LogEndTime("DHC.Table.jehead,jcntr,Orphans");
					}

					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("jh_prjdept"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.jehead,jdept,Orphans");

						HealthCheckerFeedback.LogPhaseMessage($"Checking for orphaned records");

						var parentFields = Database.GetAllFieldNames("jdept", "jehead");
						if (parentFields.Contains("jm_code"))
						{
							// This is the same orphan pattern against jdept, matching jh_prjdept
							// to jm_code.
							SqlDataReader childReader = Database.GetDataReader(@"SELECT child.* FROM [jehead] child LEFT OUTER JOIN [jdept] parent on child.[jh_prjdept] = parent.[jm_code] where parent.[jm_code] is null and (child.[jh_prjdept] <> '') ", "jehead");
							if (childReader != null)
							{
								int recordCount = 0;
								while (childReader.Read())
								{
									HealthCheckerFeedback.LogTableError("jehead", childReader, $"Referential integrity issue. No matching record can be found in 'jdept' for foreign key '{childReader["jh_prjdept"].ToKeyDisplayText()}'", "jh_estdoc|jh_phase", "Estimate|Phase", recordCount == 0);

									recordCount++;
									if (recordCount == 100000)
										recordCount = 0;
								}

								childReader.Close();
								childReader = null;
							}
						}

						HealthCheckerFeedback.LogEndTime("DHC.Table.jehead,jdept,Orphans");
					}

					// The overall orphan end time is logged whenever the rule is enabled, even if
					// cancellation skipped every lookup.
					HealthCheckerFeedback.LogEndTime("DHC.Table.jehead,Orphans");
				}
			}

			// This runs on every path, including when the table does not exist, and closes the
			// phase opened at the start.
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
