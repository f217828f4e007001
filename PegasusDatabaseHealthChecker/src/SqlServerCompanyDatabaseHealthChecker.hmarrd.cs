/*
 * Checks the hmarrd table of a SQL Server company database as one phase of the health checker's
 * partial class. If the table exists, it builds three lists of columns to check from the columns
 * present and the rules enabled. It then reads every row once, logging values that cannot be read,
 * very old dates and required values that are empty. Grouped queries then report repeated hy_code
 * and id values. All findings go through HealthCheckerFeedback, whose cancellation flag stops the
 * row scan and skips the duplicate queries, and the phase and timer calls are made in start/end
 * pairs.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;


namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		/// <summary>
		/// Uses Database, DoCheckRule, IsPreMigrationHealthCheck and VariantBlankDate from the rest
		/// of the class, and returns nothing; all results are reported through the feedback logging
		/// calls.
		/// </summary>
		private void ValidateTable_hmarrd()
		{
			// Pairs with LogPhaseEnd at the end of the method, which runs on every path, so the
			// phase is closed even when the table is missing.
			HealthCheckerFeedback.LogPhaseStart("Table hmarrd", "hmarrd", "Marital Status File");

			// When the table is absent nothing is checked, and only the phase start and end are
			// logged.
			if (Database.DoesTableExist("hmarrd"))
			{
				/* [Get Table Details] */

				string[] FieldNames = Database.GetAllFieldNames("hmarrd");

				// Holds column names that the row loop reads by name only to catch values that
				// cannot be converted. Only "id" can be added, and only when the UnusualDateFound
				// rule is on.
				List<String> DateFields = new List<String>();
				/* [Date Fields] */
				if (DoCheckRule(HealthCheckerRuleTypes.UnusualDateFound) && FieldNames.Contains("id"))
					DateFields.Add("id");

				/* [Date Created,Date Modified Fields] */
				List<KeyValuePair<int, string>> DateCreatedModifiedFields = new List<KeyValuePair<int, string>>();
				// Each entry pairs a column's position in FieldNames with its name, so the row
				// loop can call IsDBNull and GetDateTime by ordinal. This relies on FieldNames
				// being in the same column order as the SELECT * reader below.
				if (DoCheckRule(HealthCheckerRuleTypes.MinMaxDate) && FieldNames.Contains("datecreated"))
					DateCreatedModifiedFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated"), "datecreated"));

				if (DoCheckRule(HealthCheckerRuleTypes.MinMaxDate) && FieldNames.Contains("datemodified"))
					DateCreatedModifiedFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified"), "datemodified"));

				if (DoCheckRule(HealthCheckerRuleTypes.MinMaxDate) && FieldNames.Contains("sq_crdate"))
					DateCreatedModifiedFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));

				if (DoCheckRule(HealthCheckerRuleTypes.MinMaxDate) && FieldNames.Contains("sq_amdate"))
					DateCreatedModifiedFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sq_amdate"), "sq_amdate"));

				/* [Check Null/Empty Values] */
				List<KeyValuePair<int, string>> CheckFields = new List<KeyValuePair<int, string>>();
				// Unlike the two lists above, this list ignores rules; FlagEmptyField is tested
				// for each value inside the row loop instead.
				if (FieldNames.Contains("id"))
					CheckFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("id"), "id"));
				if (FieldNames.Contains("datecreated"))
					CheckFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if (FieldNames.Contains("datemodified"))
					CheckFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified"), "datemodified"));
				if (FieldNames.Contains("state"))
					CheckFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("state"), "state"));
				if (FieldNames.Contains("hy_code"))
					CheckFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("hy_code"), "hy_code"));
				if (FieldNames.Contains("hy_desc"))
					CheckFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("hy_desc"), "hy_desc"));


				// The full-table scan and its timing entry are skipped when none of the tracked
				// columns exist.
				if (DateFields.Count > 0 || DateCreatedModifiedFields.Count > 0 || CheckFields.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.hmarrd,Summary,Invalid values");


					// The whole table is read in one forward-only pass. A null reader skips the
					// scan, but the end time is still logged.
					SqlDataReader reader = Database.GetDataReader("SELECT * FROM [hmarrd]", "hmarrd");
					if (reader != null)
					{
						int InvalidValuesProgressBarMonitorCount = 0;
						// Passed to the read-failure and empty-value logging calls and cleared
						// after the first such message; the date checks always pass true instead.
						bool IsFirstMessage = true;
						int BatchCount = 0;
						string CurrentValue = string.Empty;

						// Cancellation is tested before each row is read, so a cancel stops the
						// scan at the next row.
						while (!(HealthCheckerFeedback.Result.ProcessCancelled || !reader.Read()))
						{
							// Rebuilt for every row. A field whose read threw
							// InvalidOperationException is added, so the empty-value checks below
							// leave it alone for that row. A field that fails with any other
							// exception is logged but not skipped.
							List<String> SkipFields = new List<String>();

							/* [Get Integer and Double Fields] */

							foreach (string IntField in DateFields)
							{
								try
								{
									CurrentValue = reader[IntField].ToString();
								}
								catch (InvalidOperationException ex)
								{
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("hmarrd", reader, $"Cannot read value from 'hmarrd.{IntField}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "hy_code", "Status Code", IsFirstMessage);
									else
										HealthCheckerFeedback.LogTableError("hmarrd", reader, $"Cannot read value from 'hmarrd.{IntField}'. Reason: " + ex.Message + ".", "hy_code", "Status Code", IsFirstMessage);

									SkipFields.Add(IntField);
									IsFirstMessage = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError("hmarrd", reader, $"Cannot read value from 'hmarrd.{IntField}'. Reason: " + ex.Message + ".", "hy_code", "Status Code", IsFirstMessage);
									IsFirstMessage = false;
								}

								// Counts field reads rather than rows, rising once per DateFields
								// entry per row. With the single possible entry, "batch 1" is
								// logged after row 100000 and "batch 2" after row 200000. The
								// count is not touched when DateFields is empty.
								BatchCount++;
								if (BatchCount == 100000)
								{
									InvalidValuesProgressBarMonitorCount = InvalidValuesProgressBarMonitorCount + 1;
									HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {InvalidValuesProgressBarMonitorCount}");
									BatchCount = 0;
								}
							}

							foreach (KeyValuePair<int, string> dateField in DateCreatedModifiedFields)
							{
								if (!reader.IsDBNull(dateField.Key))
								{
									// A date is flagged only if its year is before 1899. Before
									// 1753 it is an error, and from 1753 to 1898 it is a warning.
									// For example, 15/06/1800 gives a warning and 01/01/1700 gives
									// an error.
									if (reader.GetDateTime(dateField.Key).Year < 1899)
									{
										DateTime ErrDate = reader.GetDateTime(dateField.Key);

										if (ErrDate.Year < 1753)
											HealthCheckerFeedback.LogTableError("hmarrd", reader, "Invalid date '" + ErrDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
										else
											HealthCheckerFeedback.LogTableWarning("hmarrd", reader, "Suspect date '" + ErrDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);

									}
								}
							}
							/* [Server Side Check Fields] */
							bool IsMigratedState = FieldNames.Contains("state") && reader["state"].ToString() == "2";

							// Rows whose state column reads "2" get their empty-value findings
							// logged as warnings instead of errors; every other row gets errors.
							foreach (KeyValuePair<int, string> CheckField in CheckFields)
							{
								if (!SkipFields.Contains(CheckField.Value))
								{
									switch (CheckField.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.FlagEmptyField))
											{
												// && binds tighter than ||, so a NULL id is always
												// flagged, while an id of 0 is flagged only outside
												// a pre-migration check.
												if (reader.IsDBNull(CheckField.Key) || reader.GetInt32Safe(CheckField.Key) == 0 && !IsPreMigrationHealthCheck)
												{
													if (IsMigratedState)
														HealthCheckerFeedback.LogTableWarning("hmarrd", reader, "Field 'hmarrd.id' value is empty but should have a value", "hy_code", "Status Code", IsFirstMessage);
													else
														HealthCheckerFeedback.LogTableError("hmarrd", reader, "Field 'hmarrd.id' value is empty but should have a value", "hy_code", "Status Code", IsFirstMessage);
													IsFirstMessage = false;
												}
											}
											break;

										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.FlagEmptyField))
											{
												// NULL and VariantBlankDate are both treated as a
												// missing creation date.
												if (reader.IsDBNull(CheckField.Key) || reader.GetDateTime(CheckField.Key) == VariantBlankDate)
												{
													if (IsMigratedState)
														HealthCheckerFeedback.LogTableWarning("hmarrd", reader, "Field 'hmarrd.datecreated' value is empty but should have a value", "hy_code", "Status Code", IsFirstMessage);
													else
														HealthCheckerFeedback.LogTableError("hmarrd", reader, "Field 'hmarrd.datecreated' value is empty but should have a value", "hy_code", "Status Code", IsFirstMessage);
													IsFirstMessage = false;
												}
											}
											break;

										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.FlagEmptyField))
											{
												// The same rule as datecreated: NULL or
												// VariantBlankDate counts as missing.
												if (reader.IsDBNull(CheckField.Key) || reader.GetDateTime(CheckField.Key) == VariantBlankDate)
												{
													if (IsMigratedState)
														HealthCheckerFeedback.LogTableWarning("hmarrd", reader, "Field 'hmarrd.datemodified' value is empty but should have a value", "hy_code", "Status Code", IsFirstMessage);
													else
														HealthCheckerFeedback.LogTableError("hmarrd", reader, "Field 'hmarrd.datemodified' value is empty but should have a value", "hy_code", "Status Code", IsFirstMessage);
													IsFirstMessage = false;
												}
											}
											break;

										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.FlagEmptyField))
											{
												// A state of 0 counts as empty, the same as NULL.
												if (reader.IsDBNull(CheckField.Key) || reader.GetInt16Safe(CheckField.Key) == 0)
												{
													if (IsMigratedState)
														HealthCheckerFeedback.LogTableWarning("hmarrd", reader, "Field 'hmarrd.state' value is empty but should have a value", "hy_code", "Status Code", IsFirstMessage);
													else
														HealthCheckerFeedback.LogTableError("hmarrd", reader, "Field 'hmarrd.state' value is empty but should have a value", "hy_code", "Status Code", IsFirstMessage);
													IsFirstMessage = false;
												}
											}
											break;

										case "hy_code":
											if (DoCheckRule(HealthCheckerRuleTypes.FlagEmptyField))
											{
												// NULL and an empty string both count as a missing
												// code.
												if (reader.IsDBNull(CheckField.Key) || reader.GetStringSafe(CheckField.Key) == "")
												{
													if (IsMigratedState)
														HealthCheckerFeedback.LogTableWarning("hmarrd", reader, "Field 'hmarrd.hy_code' value is empty but should have a value", "hy_code", "Status Code", IsFirstMessage);
													else
														HealthCheckerFeedback.LogTableError("hmarrd", reader, "Field 'hmarrd.hy_code' value is empty but should have a value", "hy_code", "Status Code", IsFirstMessage);
													IsFirstMessage = false;
												}
											}
											break;

										case "hy_desc":
											if (DoCheckRule(HealthCheckerRuleTypes.FlagEmptyField))
											{
												// The same empty test as hy_code, applied to the
												// description column.
												if (reader.IsDBNull(CheckField.Key) || reader.GetStringSafe(CheckField.Key) == "")
												{
													if (IsMigratedState)
														HealthCheckerFeedback.LogTableWarning("hmarrd", reader, "Field 'hmarrd.hy_desc' value is empty but should have a value", "hy_code", "Status Code", IsFirstMessage);
													else
														HealthCheckerFeedback.LogTableError("hmarrd", reader, "Field 'hmarrd.hy_desc' value is empty but should have a value", "hy_code", "Status Code", IsFirstMessage);
													IsFirstMessage = false;
												}
											}
											break;

										default:
											break;
									}
								}
							}
						}

						// The scan reader is closed here, before the duplicate queries open their
						// own readers.
						reader.Close();
						reader = null;
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.hmarrd,Summary,Invalid values");
				}
				// The duplicate checks do not depend on the row scan having run. Each query is
				// also guarded by the cancellation flag and by the presence of its column.
				if (DoCheckRule(HealthCheckerRuleTypes.FlagDuplicates))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.hmarrd,Summary,Duplicates");

					if (!HealthCheckerFeedback.Result.ProcessCancelled && FieldNames.Contains("hy_code"))
					{
						/* [Check for duplicates] */
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						// GROUP BY with HAVING count(*) > 1 returns one row per repeated value.
						// Three rows sharing a code therefore give a single error, not three.
						SqlDataReader reader = Database.GetDataReader("SELECT [hy_code], count(*) FROM [hmarrd] GROUP BY [hy_code] HAVING count(*) > 1", "hmarrd");
						if (reader != null)
						{
							int DuplicateProgressBarMonitorCount = 0;

							while (reader.Read())
							{
								// The last argument is true for the first duplicate, and again
								// after each 100000 duplicates, because the counter resets to 0 at
								// that point.
								HealthCheckerFeedback.LogTableError("hmarrd", reader, "Duplicate values '" + reader.GetExpression("hy_code") + "' found in 'hy_code'. This should be unique.", "hy_code", "Status Code", DuplicateProgressBarMonitorCount == 0);
								DuplicateProgressBarMonitorCount++;
								if (DuplicateProgressBarMonitorCount == 100000)
									DuplicateProgressBarMonitorCount = 0;
							}

							reader.Close();
							reader = null;
						}
					}
					// Repeated ids are not checked in a pre-migration run; repeated hy_code values
					// are checked in both kinds of run.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && FieldNames.Contains("id"))
					{
						/* [Check for duplicates] */
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [hmarrd] GROUP BY [id] HAVING count(*) > 1", "hmarrd");
						if (reader != null)
						{
							int DuplicateProgressBarMonitorCount = 0;

							while (reader.Read())
							{
								HealthCheckerFeedback.LogTableError("hmarrd", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", DuplicateProgressBarMonitorCount == 0);
								DuplicateProgressBarMonitorCount++;
								if (DuplicateProgressBarMonitorCount == 100000)
									DuplicateProgressBarMonitorCount = 0;
							}

							reader.Close();
							reader = null;
						}
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.hmarrd,Summary,Duplicates");
				}
			}

			// Reached on every path, including when the table is missing, so each LogPhaseStart is
			// matched.
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
