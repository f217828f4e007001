/*
 * Checks the dmhead table, when it exists, for unreadable or out-of-range values, duplicate keys
 * and orphaned foreign keys, and reports each finding against its row through
 * HealthCheckerFeedback as an error or a warning. It first uses the table's field names and the
 * enabled rule types to build lists of columns to check. It then reads the whole table once for
 * the value checks, runs grouped queries for duplicates and left-join queries for orphans. Each
 * stage is wrapped in start and end time logs, and a stage that has not started yet is skipped
 * once the run is cancelled.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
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
		/// Runs every dmhead check in a fixed order: values, then duplicates, then orphans; each
		/// stage also depends on its own rule switch and on which columns exist.
		/// </summary>
		private void ValidateTable_dmhead()
		{
			// The phase is opened before the existence test, and the LogPhaseEnd at the end runs
			// whether or not the table exists, so every call leaves the phase closed.
			HealthCheckerFeedback.LogPhaseStart("Table dmhead", "dmhead", "Model Order Header");

			if (Database.DoesTableExist("dmhead"))
			{
				// Every later check tests this array first, so a column missing from the table is
				// never queried or read.
				string[] fieldArray = Database.GetAllFieldNames("dmhead", "");

				// Numeric columns whose raw read can throw, for example a stored decimal too large
				// for the reader, are collected here; they are read as text for each row only to
				// catch that failure.
				List<string> badNumerics = new List<string>();
				if (DoCheckRule(HealthCheckerRuleTypes.ValidDataTypes) && fieldArray.Contains("id")) badNumerics.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.ValidDataTypes) && fieldArray.Contains("dc_odisc")) badNumerics.Add("dc_odisc");
				if (DoCheckRule(HealthCheckerRuleTypes.ValidDataTypes) && fieldArray.Contains("dc_exrate")) badNumerics.Add("dc_exrate");
				if (DoCheckRule(HealthCheckerRuleTypes.ValidDataTypes) && fieldArray.Contains("dc_dplace")) badNumerics.Add("dc_dplace");
				if (DoCheckRule(HealthCheckerRuleTypes.ValidDataTypes) && fieldArray.Contains("dc_totval")) badNumerics.Add("dc_totval");

				// Each date column is stored with its position in fieldArray, and that position is
				// later passed straight to the reader, so it must match the column order returned
				// by the SELECT * query below.
				List<KeyValuePair<int, string>> badDates = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.ValidDates) && fieldArray.Contains("datecreated")) badDates.Add(new KeyValuePair<int, string>(fieldArray.GetArrayIndex("datecreated"), "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.ValidDates) && fieldArray.Contains("datemodified")) badDates.Add(new KeyValuePair<int, string>(fieldArray.GetArrayIndex("datemodified"), "datemodified"));
				if (DoCheckRule(HealthCheckerRuleTypes.ValidDates) && fieldArray.Contains("sq_crdate")) badDates.Add(new KeyValuePair<int, string>(fieldArray.GetArrayIndex("sq_crdate"), "sq_crdate"));
				if (DoCheckRule(HealthCheckerRuleTypes.ValidDates) && fieldArray.Contains("sq_amdate")) badDates.Add(new KeyValuePair<int, string>(fieldArray.GetArrayIndex("sq_amdate"), "sq_amdate"));
				if (DoCheckRule(HealthCheckerRuleTypes.ValidDates) && fieldArray.Contains("dc_reqdat")) badDates.Add(new KeyValuePair<int, string>(fieldArray.GetArrayIndex("dc_reqdat"), "dc_reqdat"));

				// Unlike the two lists above, this one is filled from column presence alone; the
				// rule switches are checked per case inside the row loop, so the full table scan
				// runs whenever any of these columns exist.
				List<KeyValuePair<int, string>> InvalidValueFields = new List<KeyValuePair<int, string>>();
				if (fieldArray.Contains("id")) InvalidValueFields.Add(new KeyValuePair<int, string>(fieldArray.GetArrayIndex("id"), "id"));
				if (fieldArray.Contains("datecreated")) InvalidValueFields.Add(new KeyValuePair<int, string>(fieldArray.GetArrayIndex("datecreated"), "datecreated"));
				if (fieldArray.Contains("datemodified")) InvalidValueFields.Add(new KeyValuePair<int, string>(fieldArray.GetArrayIndex("datemodified"), "datemodified"));
				if (fieldArray.Contains("state")) InvalidValueFields.Add(new KeyValuePair<int, string>(fieldArray.GetArrayIndex("state"), "state"));
				if (fieldArray.Contains("dc_odisc")) InvalidValueFields.Add(new KeyValuePair<int, string>(fieldArray.GetArrayIndex("dc_odisc"), "dc_odisc"));
				if (fieldArray.Contains("dc_exrate")) InvalidValueFields.Add(new KeyValuePair<int, string>(fieldArray.GetArrayIndex("dc_exrate"), "dc_exrate"));
				if (fieldArray.Contains("dc_dplace")) InvalidValueFields.Add(new KeyValuePair<int, string>(fieldArray.GetArrayIndex("dc_dplace"), "dc_dplace"));
				if (fieldArray.Contains("dc_totval")) InvalidValueFields.Add(new KeyValuePair<int, string>(fieldArray.GetArrayIndex("dc_totval"), "dc_totval"));

				// The table is read only if at least one list has entries; with none, the
				// value-check stage and its timing logs are skipped entirely.
				if (badNumerics.Count > 0 || badDates.Count > 0 || InvalidValueFields.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmhead,Summary,Invalid values");

					// A null reader means the query could not be opened; the value checks are then
					// skipped but the end time is still logged.
					SqlDataReader dataReader = Database.GetDataReader("SELECT * FROM [dmhead]", "dmhead", "");
					if (dataReader != null)
					{
						// counter and batchCounter drive the progress messages; firstError is
						// passed to the feedback calls and is true only for the first issue this
						// scan reports, or until one is reported.
						int counter = 0;
						bool firstError = true;
						int batchCounter = 0;
						string tmpData = string.Empty;
						// Cancellation is tested before each row is read, so a cancelled run stops
						// within one row and still closes the reader.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
						{
							List<string> badNumericWarnings = new List<string>();
							foreach (string field in badNumerics)
							{
								try
								{
									// The text value is not used; the read is done only so that a
									// value the reader cannot convert raises its exception here,
									// where it can be reported per row.
									tmpData = dataReader[field].ToString();
								}
								catch (InvalidOperationException ex)
								{
									// This known message prefix gets a plain explanation that the
									// value is too large; any other InvalidOperationException
									// reports the provider's own message.
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("dmhead", dataReader, "Cannot read value from 'dmhead." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "dc_ref", "Model Reference", firstError);
									else
										HealthCheckerFeedback.LogTableError("dmhead", dataReader, "Cannot read value from 'dmhead." + field + "'. Reason: " + ex.Message + ".", "dc_ref", "Model Reference", firstError);
									// Only fields that failed with InvalidOperationException are
									// recorded, and the value checks below skip those fields for
									// this row so they are not read a second time; a field that
									// fails with any other exception is reported but still goes on
									// to the checks below.
									badNumericWarnings.Add(field);
									firstError = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError("dmhead", dataReader, "Cannot read value from 'dmhead." + field + "'. Reason: " + ex.Message + ".", "dc_ref", "Model Reference", firstError);
									firstError = false;
								}

								// Report progress every 100,000 iterations
								counter++;
								// The counter goes up once per numeric field read, not once per
								// row; with all five numeric fields present a batch message
								// appears every 20,000 rows.
								if (counter == 100000)
								{
									batchCounter++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCounter));
									counter = 0;
								}
							}
							foreach (KeyValuePair<int, string> entry in badDates)
							{
								// Null dates are ignored here; whether a null is allowed is
								// decided by the RequiresValue checks below.
								if (!dataReader.IsDBNull(entry.Key))
								{
									// Dates from 1899 on pass. A year from 1753 to 1898, such as
									// 1800, gives a warning, and a year before 1753, such as 1700,
									// gives an error, because 1753 is the earliest year a SQL
									// Server datetime can hold.
									if (dataReader.GetDateTime(entry.Key).Year < 1899)
									{
										DateTime fieldValue = (DateTime)dataReader.GetDateTime(entry.Key);
										if (fieldValue.Year < 1753)
											HealthCheckerFeedback.LogTableError("dmhead", dataReader, "Invalid date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + entry.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
										else
											HealthCheckerFeedback.LogTableWarning("dmhead", dataReader, "Suspect date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + entry.Value + "'. Very old date encountered.", "id", "Unique ID", true);
									}
								}
							}

							// See if this is a posted order, if so default fields can be warnings not errors
							bool postedOrder = false;
							// The state value is compared as text, so only a value that converts
							// to the string "2" marks the row as posted; when state is absent
							// every row counts as not posted.
							if (fieldArray.Contains("state")) postedOrder = dataReader["state"].ToString() == "2";

							foreach (KeyValuePair<int, string> entry in InvalidValueFields)
							{
								// Fields that failed to read for this row are skipped so one bad
								// value is not reported twice.
								if (!badNumericWarnings.Contains(entry.Value))
								{
									switch (entry.Value)
									{
										case "id":
											// Each case checks its own rule switch here rather
											// than when the list was built, so disabling a rule
											// only skips its checks while the other checks still
											// run.
											if (DoCheckRule(HealthCheckerRuleTypes.RequiresValue))
											{
												// Null always fails; zero fails only outside a
												// pre-migration check, so a pre-migration run
												// accepts an id of 0.
												if (dataReader.IsDBNull(entry.Key) || (dataReader.GetInt32Safe(entry.Key) == 0 && !IsPreMigrationHealthCheck))
												{
													// A posted row's missing required value is
													// downgraded from error to warning; the same pattern
													// repeats for the next three fields.
													if (postedOrder)
														HealthCheckerFeedback.LogTableWarning("dmhead", dataReader, "Field 'dmhead.id' value is empty but should have a value", "dc_ref", "Model Reference", firstError);
													else
														HealthCheckerFeedback.LogTableError("dmhead", dataReader, "Field 'dmhead.id' value is empty but should have a value", "dc_ref", "Model Reference", firstError);
													firstError = false;
												}
											}
											break;
										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.RequiresValue))
											{
												// A date equal to VariantBlankDate is treated as
												// empty in the same way as a null.
												if (dataReader.IsDBNull(entry.Key) || dataReader.GetDateTime(entry.Key) == VariantBlankDate)
												{
													if (postedOrder)
														HealthCheckerFeedback.LogTableWarning("dmhead", dataReader, "Field 'dmhead.datecreated' value is empty but should have a value", "dc_ref", "Model Reference", firstError);
													else
														HealthCheckerFeedback.LogTableError("dmhead", dataReader, "Field 'dmhead.datecreated' value is empty but should have a value", "dc_ref", "Model Reference", firstError);
													firstError = false;
												}
											}
											break;
										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.RequiresValue))
											{
												if (dataReader.IsDBNull(entry.Key) || dataReader.GetDateTime(entry.Key) == VariantBlankDate)
												{
													if (postedOrder)
														HealthCheckerFeedback.LogTableWarning("dmhead", dataReader, "Field 'dmhead.datemodified' value is empty but should have a value", "dc_ref", "Model Reference", firstError);
													else
														HealthCheckerFeedback.LogTableError("dmhead", dataReader, "Field 'dmhead.datemodified' value is empty but should have a value", "dc_ref", "Model Reference", firstError);
													firstError = false;
												}
											}
											break;
										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.RequiresValue))
											{
												// A state of 0 counts as empty, so a row with state
												// 0 is reported and is also not posted.
												if (dataReader.IsDBNull(entry.Key) || dataReader.GetInt16Safe(entry.Key) == 0)
												{
													if (postedOrder)
														HealthCheckerFeedback.LogTableWarning("dmhead", dataReader, "Field 'dmhead.state' value is empty but should have a value", "dc_ref", "Model Reference", firstError);
													else
														HealthCheckerFeedback.LogTableError("dmhead", dataReader, "Field 'dmhead.state' value is empty but should have a value", "dc_ref", "Model Reference", firstError);
													firstError = false;
												}
											}
											break;
										case "dc_odisc":
											// Range checks skip null and zero values, since a zero
											// is taken as unset and is never reported even when it
											// lies outside the range.
											if (DoCheckRule(HealthCheckerRuleTypes.DataRangeMin))
											{
												if (!dataReader.IsDBNull(entry.Key))
												{
													decimal value = dataReader.GetDecimalSafe(entry.Key);
													decimal expected = -9999;
													// The comparison uses FieldValueIsLess on the reader
													// column rather than the decimal just read; the
													// decimal is used only in the message. For example,
													// -12000 is reported below the -9999 minimum.
													if (value != 0 && dataReader.FieldValueIsLess(entry.Key, expected))
													{
														HealthCheckerFeedback.LogTableWarning("dmhead", dataReader, string.Format("Field 'dmhead.dc_odisc' value '{0}' is less than the expected minimum value '-9999' for this field", value), "dc_ref", "Model Reference", firstError);
														firstError = false;
													}
												}
											}
											// The minimum and maximum checks run independently,
											// each behind its own rule switch, so either can be
											// turned off alone.
											if (DoCheckRule(HealthCheckerRuleTypes.DataRangeMax))
											{
												if (!dataReader.IsDBNull(entry.Key))
												{
													decimal value = dataReader.GetDecimalSafe(entry.Key);
													decimal expected = 99999;
													if (value != 0 && dataReader.FieldValueIsGreater(entry.Key, expected))
													{
														HealthCheckerFeedback.LogTableWarning("dmhead", dataReader, string.Format("Field 'dmhead.dc_odisc' value '{0}' is greater than the expected maximum value '99999' for this field", value), "dc_ref", "Model Reference", firstError);
														firstError = false;
													}
												}
											}
											break;
										// Out-of-range exchange rates, like order discounts, are
										// reported only as warnings.
										case "dc_exrate":
											if (DoCheckRule(HealthCheckerRuleTypes.DataRangeMin))
											{
												if (!dataReader.IsDBNull(entry.Key))
												{
													decimal value = dataReader.GetDecimalSafe(entry.Key);
													decimal expected = -9999999999;
													if (value != 0 && dataReader.FieldValueIsLess(entry.Key, expected))
													{
														HealthCheckerFeedback.LogTableWarning("dmhead", dataReader, string.Format("Field 'dmhead.dc_exrate' value '{0}' is less than the expected minimum value '-9999999999' for this field", value), "dc_ref", "Model Reference", firstError);
														firstError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.DataRangeMax))
											{
												if (!dataReader.IsDBNull(entry.Key))
												{
													decimal value = dataReader.GetDecimalSafe(entry.Key);
													decimal expected = 99999999999;
													if (value != 0 && dataReader.FieldValueIsGreater(entry.Key, expected))
													{
														HealthCheckerFeedback.LogTableWarning("dmhead", dataReader, string.Format("Field 'dmhead.dc_exrate' value '{0}' is greater than the expected maximum value '99999999999' for this field", value), "dc_ref", "Model Reference", firstError);
														firstError = false;
													}
												}
											}
											break;
										// dc_dplace and dc_totval breaches are logged as errors,
										// unlike the warnings above. For example, a dc_dplace of
										// 12 exceeds the maximum of 9, and -1 falls below 0.
										case "dc_dplace":
											if (DoCheckRule(HealthCheckerRuleTypes.DataRangeMin))
											{
												if (!dataReader.IsDBNull(entry.Key))
												{
													decimal value = dataReader.GetDecimalSafe(entry.Key);
													decimal expected = 0;
													// Because zero is skipped, the minimum of 0 only
													// catches negative values such as -1.
													if (value != 0 && dataReader.FieldValueIsLess(entry.Key, expected))
													{
														HealthCheckerFeedback.LogTableError("dmhead", dataReader, string.Format("Field 'dmhead.dc_dplace' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "dc_ref", "Model Reference", firstError);
														firstError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.DataRangeMax))
											{
												if (!dataReader.IsDBNull(entry.Key))
												{
													decimal value = dataReader.GetDecimalSafe(entry.Key);
													decimal expected = 9;
													if (value != 0 && dataReader.FieldValueIsGreater(entry.Key, expected))
													{
														HealthCheckerFeedback.LogTableError("dmhead", dataReader, string.Format("Field 'dmhead.dc_dplace' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "dc_ref", "Model Reference", firstError);
														firstError = false;
													}
												}
											}
											break;
										case "dc_totval":
											if (DoCheckRule(HealthCheckerRuleTypes.DataRangeMin))
											{
												if (!dataReader.IsDBNull(entry.Key))
												{
													decimal value = dataReader.GetDecimalSafe(entry.Key);
													// Bounds for dc_totval are not symmetric: the
													// minimum is -99999999999 and the maximum is
													// 999999999999.
													decimal expected = -99999999999;
													if (value != 0 && dataReader.FieldValueIsLess(entry.Key, expected))
													{
														HealthCheckerFeedback.LogTableError("dmhead", dataReader, string.Format("Field 'dmhead.dc_totval' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", value), "dc_ref", "Model Reference", firstError);
														firstError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.DataRangeMax))
											{
												if (!dataReader.IsDBNull(entry.Key))
												{
													decimal value = dataReader.GetDecimalSafe(entry.Key);
													decimal expected = 999999999999;
													if (value != 0 && dataReader.FieldValueIsGreater(entry.Key, expected))
													{
														HealthCheckerFeedback.LogTableError("dmhead", dataReader, string.Format("Field 'dmhead.dc_totval' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", value), "dc_ref", "Model Reference", firstError);
														firstError = false;
													}
												}
											}
											break;
									}
								}
							}
						}
						// The reader is closed here, whether the loop ended at the last row or on
						// cancellation, before the next query opens another reader.
						dataReader.Close();
						dataReader = null;
					}
					// The end time is logged even when the reader was null, matching the start
					// time logged above.
					HealthCheckerFeedback.LogEndTime("DHC.Table.dmhead,Summary,Invalid values");
				}

				// Duplicate checks run as two grouped queries, one for each key, so only the
				// repeated key values come back rather than whole rows.
				if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmhead,Summary,Duplicates");
					//"String comparison for primary key or index"
					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldArray.Contains("dc_ref"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						// Each returned row is one dc_ref value that occurs more than once,
						// reported once no matter how many copies exist.
						SqlDataReader dataReader = Database.GetDataReader("SELECT [dc_ref], count(*) FROM [dmhead] GROUP BY [dc_ref] HAVING count(*) > 1", "dmhead", "");
						if (dataReader != null)
						{
							int counter = 0;
							while (dataReader.Read())
							{
								// The flag passed in is true for the first duplicate and then
								// again after every 100,000, because the counter resets; for
								// example rows 1 and 100,001 both pass true.
								HealthCheckerFeedback.LogTableError("dmhead", dataReader, "Duplicate values '" + dataReader.GetExpression("dc_ref") + "' found in 'dc_ref'. This should be unique.", "dc_ref", "Model Reference", (counter == 0));
								counter++;
								if (counter == 100000) counter = 0;
							}
							dataReader.Close();
							dataReader = null;
						}
					}
					//"Numeric comparison for primary key or index"
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldArray.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						SqlDataReader dataReader = Database.GetDataReader("SELECT [id], count(*) FROM [dmhead] GROUP BY [id] HAVING count(*) > 1", "dmhead", "");
						if (dataReader != null)
						{
							int counter = 0;
							while (dataReader.Read())
							{
								HealthCheckerFeedback.LogTableError("dmhead", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (counter == 0));
								counter++;
								if (counter == 100000) counter = 0;
							}
							dataReader.Close();
							dataReader = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.dmhead,Summary,Duplicates");
				}

				// Orphan checks look for child rows whose foreign key has no match in a parent
				// table; rows with an empty key are excluded by the query.
				if (DoCheckRule(HealthCheckerRuleTypes.IntegrityOrphans))
				{
					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldArray.Contains("dc_account"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.dmhead,pname,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

						// The parent's columns are read first so the join is only run when the
						// parent key column exists.
						string[] parentFieldArray = Database.GetAllFieldNames("pname", "dmhead");
						if (parentFieldArray.Contains("pn_account"))
						{
							// The LEFT OUTER JOIN keeps child rows with no parent; the IS NULL
							// filter keeps only those, and the <> '' filter skips blank account
							// codes.
							SqlDataReader dataReader = Database.GetDataReader("SELECT child.* FROM [dmhead] child LEFT OUTER JOIN [pname] parent on child.[dc_account] = parent.[pn_account] where parent.[pn_account] is null and (child.[dc_account] <> '') ", "dmhead", "");
							if (dataReader != null)
							{
								int counter = 0;
								while (dataReader.Read())
								{
									// Each orphan row is reported with its key formatted by
									// ToKeyDisplayText, using the same first-flag scheme as the
									// duplicate loops.
									HealthCheckerFeedback.LogTableError("dmhead", dataReader, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + dataReader["dc_account"].ToKeyDisplayText() + "'", "dc_ref", "Model Reference", (counter == 0));
									counter++;
									if (counter == 100000) counter = 0;
								}
								dataReader.Close();
								dataReader = null;
							}
						}

						HealthCheckerFeedback.LogEndTime("DHC.Table.dmhead,pname,Orphans");
					}

					// The currency check follows the same pattern against zxchg, matching
					// dc_currcy to xc_curr.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldArray.Contains("dc_currcy"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.dmhead,zxchg,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

						string[] parentFieldArray = Database.GetAllFieldNames("zxchg", "dmhead");
						if (parentFieldArray.Contains("xc_curr"))
						{
							SqlDataReader dataReader = Database.GetDataReader("SELECT child.* FROM [dmhead] child LEFT OUTER JOIN [zxchg] parent on child.[dc_currcy] = parent.[xc_curr] where parent.[xc_curr] is null and (child.[dc_currcy] <> '') ", "dmhead", "");
							if (dataReader != null)
							{
								int counter = 0;
								while (dataReader.Read())
								{
									HealthCheckerFeedback.LogTableError("dmhead", dataReader, "Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '" + dataReader["dc_currcy"].ToKeyDisplayText() + "'", "dc_ref", "Model Reference", (counter == 0));
									counter++;
									if (counter == 100000) counter = 0;
								}
								dataReader.Close();
								dataReader = null;
							}
						}

						HealthCheckerFeedback.LogEndTime("DHC.Table.dmhead,zxchg,Orphans");
					}

					// This end-time log runs whenever the orphan rule is enabled, even when both
					// orphan checks above were skipped.
					HealthCheckerFeedback.LogEndTime("DHC.Table.dmhead,Orphans");
				}
			}
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
