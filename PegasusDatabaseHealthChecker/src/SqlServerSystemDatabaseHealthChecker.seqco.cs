/*
 * Runs the health checks for the seqco table, which the phase log calls Company Controls. It
 * confirms the table exists and looks up its column names. It then builds three lists of columns
 * to check: decimal columns that must be readable, date columns that must not be too old, and
 * columns with rule-specific value checks. Next it streams every row once, logging errors and
 * warnings through Feedback.HealthCheckerFeedback. Finally, unless this is a pre-migration check,
 * it runs a grouped query that reports duplicate id values. Each check only runs when DoCheckRule
 * enables its rule type, and a cancellation flag stops the row scan between rows.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerSystemDatabaseHealthChecker
    {
		#region Table seqco
	
		/// <summary>
		/// Logs a phase start, then runs the invalid-values pass and the duplicates pass in that
		/// order, and always closes the phase with LogPhaseEnd, even when the table is missing.
		/// </summary>
		private void ValidateTable_seqco()
		{
			Feedback.HealthCheckerFeedback.LogPhaseStart("Table seqco", "seqco", "Company Controls");

			// When the table does not exist, no checks run and only the phase start and end are
			// logged.
			if (Database.DoesTableExist("seqco"))
			{
				// The positions of names in this array are later used as column ordinals on a
				// SELECT * reader. This only works if the array order matches the physical column
				// order that query returns.
				string[] fields = Database.GetAllFieldNames("seqco", "");

				// Each decimal column is later read as an object just to see whether the provider
				// can convert it. A column joins this list only if the InvalidDecimalField rule is
				// enabled and the column exists, so older schemas without a column skip it
				// quietly.
				List<string> decimalFields = new List<string>();
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDecimalField) && fields.Contains("id")) decimalFields.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDecimalField) && fields.Contains("co_debtors")) decimalFields.Add("co_debtors");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDecimalField) && fields.Contains("co_crdtors")) decimalFields.Add("co_crdtors");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDecimalField) && fields.Contains("co_stockv")) decimalFields.Add("co_stockv");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDecimalField) && fields.Contains("co_ordrbal")) decimalFields.Add("co_ordrbal");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDecimalField) && fields.Contains("co_bankbal")) decimalFields.Add("co_bankbal");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDecimalField) && fields.Contains("co_keepnts")) decimalFields.Add("co_keepnts");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDecimalField) && fields.Contains("co_backdrops")) decimalFields.Add("co_backdrops");

				// Each entry pairs a column ordinal with its name, so the row loop can call
				// IsDBNull and GetDateTime by position. The column name is kept for the message
				// text.
				List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateField) && fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateField) && fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateField) && fields.Contains("co_lastvrn")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("co_lastvrn"), "co_lastvrn"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateField) && fields.Contains("co_lastesl")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("co_lastesl"), "co_lastesl"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateField) && fields.Contains("co_lastssd")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("co_lastssd"), "co_lastssd"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateField) && fields.Contains("co_lcalc")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("co_lcalc"), "co_lcalc"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateField) && fields.Contains("co_lstesl2")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("co_lstesl2"), "co_lstesl2"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateField) && fields.Contains("co_vatbsfr")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("co_vatbsfr"), "co_vatbsfr"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateField) && fields.Contains("co_mtddate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("co_mtddate"), "co_mtddate"));

				// Unlike the two lists above, these entries are not gated by a rule here. Each
				// switch case below checks its own rule types, so a column can be listed but
				// produce no checks.
				List<KeyValuePair<int, string>> validValueFields = new List<KeyValuePair<int, string>>();
				if (fields.Contains("id")) validValueFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id"), "id"));
				if (fields.Contains("datecreated")) validValueFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
				if (fields.Contains("datemodified")) validValueFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
				if (fields.Contains("state")) validValueFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state"), "state"));
				if (fields.Contains("co_debtors")) validValueFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("co_debtors"), "co_debtors"));
				if (fields.Contains("co_crdtors")) validValueFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("co_crdtors"), "co_crdtors"));
				if (fields.Contains("co_stockv")) validValueFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("co_stockv"), "co_stockv"));
				if (fields.Contains("co_ordrbal")) validValueFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("co_ordrbal"), "co_ordrbal"));
				if (fields.Contains("co_barc")) validValueFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("co_barc"), "co_barc"));
				if (fields.Contains("co_bankbal")) validValueFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("co_bankbal"), "co_bankbal"));
				if (fields.Contains("co_keepnts")) validValueFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("co_keepnts"), "co_keepnts"));
				if (fields.Contains("co_backdrops")) validValueFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("co_backdrops"), "co_backdrops"));
				if (fields.Contains("co_inbkp")) validValueFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("co_inbkp"), "co_inbkp"));
				if (fields.Contains("co_bic")) validValueFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("co_bic"), "co_bic"));
				if (fields.Contains("co_iban")) validValueFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("co_iban"), "co_iban"));

				// The whole invalid-values pass, including its timing entries, is skipped when
				// none of the three lists has any columns.
				if (decimalFields.Count > 0 || dateFields.Count > 0 || validValueFields.Count > 0)
				{
					Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					Feedback.HealthCheckerFeedback.LogStartTime("DHC.Table.seqco,Summary,Invalid values");

					// A null reader skips the scan, but the end-time entry below is still written
					// so the start and end timings stay paired.
					SqlDataReader row = Database.GetDataReader("SELECT * FROM [seqco]", "seqco", "");
					if (row != null)
					{
						int recordsProcessed = 0;
						// Starts true and becomes false once the first problem of the pass has
						// been logged. It is then passed as the last argument to most log calls
						// below, so only the first logged issue carries true.
						bool firstError = true;
						int batches = 0;
						string expression = string.Empty;

						// Cancellation is checked before each Read, so a cancel stops the scan at
						// the next row boundary, not in the middle of a row.
						while (!Feedback.HealthCheckerFeedback.Result.ProcessCancelled && row.Read())
						{
							// Collects decimal columns whose values could not be read in this row.
							// The later value checks skip those columns, so they are not read a
							// second time.
							List<string> invalidFields = new List<string>();

							foreach (string field in decimalFields)
							{
								try
								{
									// The string is discarded. Reading through the indexer forces
									// the provider to convert the stored decimal, and a value it
									// cannot represent throws here.
									expression = row[field].ToString();
								}
								catch (InvalidOperationException ex)
								{
									// This message prefix is treated as a size overflow and gets a
									// dedicated explanation. Any other InvalidOperationException
									// reports the provider's own message instead.
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
										Feedback.HealthCheckerFeedback.LogTableError("seqco", row, "Cannot read value from '" + "seqco" + "." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstError);
									else
										Feedback.HealthCheckerFeedback.LogTableError("seqco", row, "Cannot read value from '" + "seqco" + "." + field + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstError);

									// Only this branch marks the column invalid. Other exception
									// types below are logged, but the column stays eligible for
									// the later range checks.
									invalidFields.Add(field);
									firstError = false;
								}
								catch (Exception ex)
								{
									Feedback.HealthCheckerFeedback.LogTableError("seqco", row, "Cannot read value from '" + "seqco" + "." + field + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstError);
									firstError = false;
								}

								// Counts once per decimal column read, not once per row. For
								// example, with all eight decimal columns present, a batch message
								// appears every 12,500 rows, and the counter resets to zero each
								// time.
								recordsProcessed++;
								if (recordsProcessed == 100000)
								{
									batches++;
									Feedback.HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batches));
									recordsProcessed = 0;
								}
							}

							// Null dates are skipped. Only non-null values with a year before 1899
							// are reported.
							foreach (KeyValuePair<int, string> kvp in dateFields)
							{
								if (!row.IsDBNull(kvp.Key))
								{
									// Identify any invalid dates
									if (row.GetDateTime(kvp.Key).Year < 1899)
									{
										DateTime date = row.GetDateTime(kvp.Key);
										// Years before 1753 are logged as errors. Years from 1753
										// to 1898 are logged only as warnings. For example,
										// 15/06/1700 is an error and 15/06/1850 is a warning.
										// These date messages always pass true as the last
										// argument, whatever the value of firstError.
										if (date.Year < 1753)
											Feedback.HealthCheckerFeedback.LogTableError("seqco", row, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
										else
											Feedback.HealthCheckerFeedback.LogTableWarning("seqco", row, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Very old date encountered.", "id", "Unique ID", true);
									}
								}
							}

							// Some fields will always be empty for suspended records - we will produce warnings instead
							bool suspended = (fields.Contains("state") && row["state"].ToString() == "2");

							// Each listed column is matched by name in the switch. The state check
							// at the end of the block above is guarded by Contains, so the string
							// indexer never asks for a column the table lacks.
							foreach (KeyValuePair<int, string> kvp in validValueFields)
							{
								if (!invalidFields.Contains(kvp.Value))
								{
									switch (kvp.Value)
									{
										// A null id is always reported. A zero id is reported only
										// outside a pre-migration check. Suspended rows, those
										// with state 2, get a warning instead of an error.
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyField))
											{
												if (row.IsDBNull(kvp.Key) || (row.GetInt32Safe(kvp.Key) == 0 && !IsPreMigrationHealthCheck))
												{
													if (suspended)
														Feedback.HealthCheckerFeedback.LogTableWarning("seqco", row, "Field '" + "seqco" + "." + kvp.Value + "' value is empty but should have a value", "id", "Unique ID", firstError);
													else
														Feedback.HealthCheckerFeedback.LogTableError("seqco", row, "Field '" + "seqco" + "." + kvp.Value + "' value is empty but should have a value", "id", "Unique ID", firstError);

													firstError = false;
												}
											}
											break;
										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyField))
											{
												// Empty means null or equal to VariantBlankDate. The
												// same test is used for datemodified below.
												if (row.IsDBNull(kvp.Key) || row.GetDateTime(kvp.Key) == VariantBlankDate)
												{
													if (suspended)
														Feedback.HealthCheckerFeedback.LogTableWarning("seqco", row, "Field '" + "seqco" + "." + kvp.Value + "' value is empty but should have a value", "id", "Unique ID", firstError);
													else
														Feedback.HealthCheckerFeedback.LogTableError("seqco", row, "Field '" + "seqco" + "." + kvp.Value + "' value is empty but should have a value", "id", "Unique ID", firstError);

													firstError = false;
												}
											}
											break;
										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyField))
											{
												if (row.IsDBNull(kvp.Key) || row.GetDateTime(kvp.Key) == VariantBlankDate)
												{
													if (suspended)
														Feedback.HealthCheckerFeedback.LogTableWarning("seqco", row, "Field '" + "seqco" + "." + kvp.Value + "' value is empty but should have a value", "id", "Unique ID", firstError);
													else
														Feedback.HealthCheckerFeedback.LogTableError("seqco", row, "Field '" + "seqco" + "." + kvp.Value + "' value is empty but should have a value", "id", "Unique ID", firstError);

													firstError = false;
												}
											}
											break;
										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyField))
											{
												// A null or zero state counts as empty. A suspended
												// row cannot reach this branch, because suspended
												// means state is 2.
												if (row.IsDBNull(kvp.Key) || row.GetInt16Safe(kvp.Key) == 0)
												{
													if (suspended)
														Feedback.HealthCheckerFeedback.LogTableWarning("seqco", row, "Field '" + "seqco" + "." + kvp.Value + "' value is empty but should have a value", "id", "Unique ID", firstError);
													else
														Feedback.HealthCheckerFeedback.LogTableError("seqco", row, "Field '" + "seqco" + "." + kvp.Value + "' value is empty but should have a value", "id", "Unique ID", firstError);

													firstError = false;
												}
											}
											break;
										case "co_debtors":
											// Zero is exempt from both bounds through the value !=
											// 0 guard. Values outside -999999999999 to
											// 9999999999999 only give warnings. For example,
											// -1000000000000 is below the minimum and gives a
											// warning. The same bounds and severity apply to
											// co_crdtors, co_stockv, co_ordrbal and co_bankbal.
											if (DoCheckRule(HealthCheckerRuleTypes.ValueBelowMinimum))
											{
												if (!row.IsDBNull(kvp.Key))
												{
													// The bound test itself goes through
													// FieldValueIsLess on the reader. The value read
													// here is used for the zero guard and the message
													// text.
													decimal value = row.GetDecimalSafe(kvp.Key);
													decimal minimum = -999999999999;
													if (value != 0 && row.FieldValueIsLess(kvp.Key, minimum))
													{
														Feedback.HealthCheckerFeedback.LogTableWarning("seqco", row, $"Field '{"seqco"}.{kvp.Value}' value '{value}' is less than the expected minimum value '{"-999999999999"}' for this field", "id", "Unique ID", firstError);
														firstError = false;
													}
												}
											}

											// The lower and upper bound checks are independent,
											// each behind its own rule. A column can therefore get
											// a minimum warning, a maximum warning, or neither,
											// but not both for the same value.
											if (DoCheckRule(HealthCheckerRuleTypes.ValueAboveMaximum))
											{
												if (!row.IsDBNull(kvp.Key))
												{
													decimal value = row.GetDecimalSafe(kvp.Key);
													decimal maximum = 9999999999999;
													if (value != 0 && row.FieldValueIsGreater(kvp.Key, maximum))
													{
														Feedback.HealthCheckerFeedback.LogTableWarning("seqco", row, $"Field '{"seqco"}.{kvp.Value}' value '{value}' is greater than the expected maximum value '{"9999999999999"}' for this field", "id", "Unique ID", firstError);
														firstError = false;
													}
												}
											}
											break;
										case "co_crdtors":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueBelowMinimum))
											{
												if (!row.IsDBNull(kvp.Key))
												{
													decimal value = row.GetDecimalSafe(kvp.Key);
													decimal minimum = -999999999999;
													if (value != 0 && row.FieldValueIsLess(kvp.Key, minimum))
													{
														Feedback.HealthCheckerFeedback.LogTableWarning("seqco", row, $"Field '{"seqco"}.{kvp.Value}' value '{value}' is less than the expected minimum value '{"-999999999999"}' for this field", "id", "Unique ID", firstError);
														firstError = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.ValueAboveMaximum))
											{
												if (!row.IsDBNull(kvp.Key))
												{
													decimal value = row.GetDecimalSafe(kvp.Key);
													decimal maximum = 9999999999999;
													if (value != 0 && row.FieldValueIsGreater(kvp.Key, maximum))
													{
														Feedback.HealthCheckerFeedback.LogTableWarning("seqco", row, $"Field '{"seqco"}.{kvp.Value}' value '{value}' is greater than the expected maximum value '{"9999999999999"}' for this field", "id", "Unique ID", firstError);
														firstError = false;
													}
												}
											}
											break;
										case "co_stockv":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueBelowMinimum))
											{
												if (!row.IsDBNull(kvp.Key))
												{
													decimal value = row.GetDecimalSafe(kvp.Key);
													decimal minimum = -999999999999;
													if (value != 0 && row.FieldValueIsLess(kvp.Key, minimum))
													{
														Feedback.HealthCheckerFeedback.LogTableWarning("seqco", row, $"Field '{"seqco"}.{kvp.Value}' value '{value}' is less than the expected minimum value '{"-999999999999"}' for this field", "id", "Unique ID", firstError);
														firstError = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.ValueAboveMaximum))
											{
												if (!row.IsDBNull(kvp.Key))
												{
													decimal value = row.GetDecimalSafe(kvp.Key);
													decimal maximum = 9999999999999;
													if (value != 0 && row.FieldValueIsGreater(kvp.Key, maximum))
													{
														Feedback.HealthCheckerFeedback.LogTableWarning("seqco", row, $"Field '{"seqco"}.{kvp.Value}' value '{value}' is greater than the expected maximum value '{"9999999999999"}' for this field", "id", "Unique ID", firstError);
														firstError = false;
													}
												}
											}
											break;
										case "co_ordrbal":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueBelowMinimum))
											{
												if (!row.IsDBNull(kvp.Key))
												{
													decimal value = row.GetDecimalSafe(kvp.Key);
													decimal minimum = -999999999999;
													if (value != 0 && row.FieldValueIsLess(kvp.Key, minimum))
													{
														Feedback.HealthCheckerFeedback.LogTableWarning("seqco", row, $"Field '{"seqco"}.{kvp.Value}' value '{value}' is less than the expected minimum value '{"-999999999999"}' for this field", "id", "Unique ID", firstError);
														firstError = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.ValueAboveMaximum))
											{
												if (!row.IsDBNull(kvp.Key))
												{
													decimal value = row.GetDecimalSafe(kvp.Key);
													decimal maximum = 9999999999999;
													if (value != 0 && row.FieldValueIsGreater(kvp.Key, maximum))
													{
														Feedback.HealthCheckerFeedback.LogTableWarning("seqco", row, $"Field '{"seqco"}.{kvp.Value}' value '{value}' is greater than the expected maximum value '{"9999999999999"}' for this field", "id", "Unique ID", firstError);
														firstError = false;
													}
												}
											}
											break;
										case "co_barc":
											// Accepted codes are empty, E and N, compared
											// case-sensitively. So "e" or "X" gives a warning,
											// while a null value is never checked.
											if (DoCheckRule(HealthCheckerRuleTypes.InvalidCodeCharacter))
											{
												if (!row.IsDBNull(kvp.Key))
												{
													string value = row.GetStringSafe(kvp.Key);
													if (value != "" && value != "E" && value != "N")
													{
														Feedback.HealthCheckerFeedback.LogTableWarning("seqco", row, $"Unrecognized code '{value.ToKeyDisplayText()}' in field '{"seqco"}.{kvp.Value}'. Recognized codes are '[Empty], E, N'", "id", "Unique ID", firstError);
														firstError = false;
													}
												}
											}
											break;
										case "co_bankbal":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueBelowMinimum))
											{
												if (!row.IsDBNull(kvp.Key))
												{
													decimal value = row.GetDecimalSafe(kvp.Key);
													decimal minimum = -999999999999;
													if (value != 0 && row.FieldValueIsLess(kvp.Key, minimum))
													{
														Feedback.HealthCheckerFeedback.LogTableWarning("seqco", row, $"Field '{"seqco"}.{kvp.Value}' value '{value}' is less than the expected minimum value '{"-999999999999"}' for this field", "id", "Unique ID", firstError);
														firstError = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.ValueAboveMaximum))
											{
												if (!row.IsDBNull(kvp.Key))
												{
													decimal value = row.GetDecimalSafe(kvp.Key);
													decimal maximum = 9999999999999;
													if (value != 0 && row.FieldValueIsGreater(kvp.Key, maximum))
													{
														Feedback.HealthCheckerFeedback.LogTableWarning("seqco", row, $"Field '{"seqco"}.{kvp.Value}' value '{value}' is greater than the expected maximum value '{"9999999999999"}' for this field", "id", "Unique ID", firstError);
														firstError = false;
													}
												}
											}
											break;
										// Unlike the balance columns, this column's bounds, -99 to
										// 999, give errors rather than warnings. For example, 1000
										// is logged as an error above the maximum, and 0 is never
										// tested.
										case "co_keepnts":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueBelowMinimum))
											{
												if (!row.IsDBNull(kvp.Key))
												{
													decimal value = row.GetDecimalSafe(kvp.Key);
													decimal minimum = -99;
													if (value != 0 && row.FieldValueIsLess(kvp.Key, minimum))
													{
														Feedback.HealthCheckerFeedback.LogTableError("seqco", row, $"Field '{"seqco"}.{kvp.Value}' value '{value}' is less than the allowed minimum value '{"-99"}' that should be stored in the database field", "id", "Unique ID", firstError);
														firstError = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.ValueAboveMaximum))
											{
												if (!row.IsDBNull(kvp.Key))
												{
													decimal value = row.GetDecimalSafe(kvp.Key);
													decimal maximum = 999;
													if (value != 0 && row.FieldValueIsGreater(kvp.Key, maximum))
													{
														Feedback.HealthCheckerFeedback.LogTableError("seqco", row, $"Field '{"seqco"}.{kvp.Value}' value '{value}' is greater than the allowed maximum value '{"999"}' that should be stored in the database field", "id", "Unique ID", firstError);
														firstError = false;
													}
												}
											}
											break;
										// The code check and the range checks run on their own.
										// For example, 5 gives only an unrecognized-code warning,
										// because it lies within 0 to 9. The value 12 gives both
										// that warning and a maximum error. The value -1 gives the
										// warning plus a minimum error.
										case "co_backdrops":
											if (DoCheckRule(HealthCheckerRuleTypes.InvalidCodeCharacter))
											{
												if (!row.IsDBNull(kvp.Key))
												{
													decimal value = row.GetDecimalSafe(kvp.Key);
													if (value != 0 && value != 1 && value != 2)
													{
														Feedback.HealthCheckerFeedback.LogTableWarning("seqco", row, $"Unrecognized code '{value.ToKeyDisplayText()}' in field '{"seqco"}.{kvp.Value}'. Recognized codes are '0, 1, 2'", "id", "Unique ID", firstError);
														firstError = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.ValueBelowMinimum))
											{
												if (!row.IsDBNull(kvp.Key))
												{
													decimal value = row.GetDecimalSafe(kvp.Key);
													decimal minimum = 0;
													if (value != 0 && row.FieldValueIsLess(kvp.Key, minimum))
													{
														Feedback.HealthCheckerFeedback.LogTableError("seqco", row, $"Field '{"seqco"}.{kvp.Value}' value '{value}' is less than the allowed minimum value '{"0"}' that should be stored in the database field", "id", "Unique ID", firstError);
														firstError = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.ValueAboveMaximum))
											{
												if (!row.IsDBNull(kvp.Key))
												{
													decimal value = row.GetDecimalSafe(kvp.Key);
													decimal maximum = 9;
													if (value != 0 && row.FieldValueIsGreater(kvp.Key, maximum))
													{
														Feedback.HealthCheckerFeedback.LogTableError("seqco", row, $"Field '{"seqco"}.{kvp.Value}' value '{value}' is greater than the allowed maximum value '{"9"}' that should be stored in the database field", "id", "Unique ID", firstError);
														firstError = false;
													}
												}
											}
											break;
										case "co_inbkp":
											if (DoCheckRule(HealthCheckerRuleTypes.InvalidCodeCharacter))
											{
												if (!row.IsDBNull(kvp.Key))
												{
													string value = row.GetStringSafe(kvp.Key);
													// Accepted codes are empty, B, L, P and W, compared
													// case-sensitively. Any other string gives a
													// warning.
													if (value != "" && value != "B" && value != "L" && value != "P" && value != "W")
													{
														Feedback.HealthCheckerFeedback.LogTableWarning("seqco", row, $"Unrecognized code '{value.ToKeyDisplayText()}' in field '{"seqco"}.{kvp.Value}'. Recognized codes are '[Empty], B, L, P, W'", "id", "Unique ID", firstError);
														firstError = false;
													}
												}
											}
											break;
										case "co_bic":
											if (DoCheckRule(HealthCheckerRuleTypes.InvalidDataPattern))
											{
												if (!row.IsDBNull(kvp.Key))
												{
													string value = row.GetStringSafe(kvp.Key);
													// Null and empty values are treated as not provided
													// and are not matched against the pattern.
													if (!string.IsNullOrEmpty(value))
													{
														// The pattern needs six uppercase letters. The
														// seventh character must be a letter or a digit 2 to
														// 9. The eighth must be a letter other than O, or a
														// digit. Three more uppercase letters or digits may
														// follow, then any trailing spaces. For example,
														// ABCDEF2A and ABCDEFGHXXX pass, while ABCDEF1A
														// fails on its seventh character.
														if (!Regex.IsMatch(value, @"^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1} *$"))
														{
															Feedback.HealthCheckerFeedback.LogTableWarning("seqco", row, $"Field '{"seqco"}.{kvp.Value}' value '{value}' does not match the expected pattern for this field", "id", "Unique ID", firstError);
															firstError = false;
														}
													}
												}
											}
											break;
										case "co_iban":
											if (DoCheckRule(HealthCheckerRuleTypes.InvalidDataPattern))
											{
												if (!row.IsDBNull(kvp.Key))
												{
													string value = row.GetStringSafe(kvp.Key);
													if (!string.IsNullOrEmpty(value))
													{
														// The pattern needs two uppercase letters, then two
														// digits, then 1 to 30 letters or digits of either
														// case, then optional trailing spaces. For example,
														// GB12ABC passes, while gb12ABC fails because the
														// first two letters must be uppercase.
														if (!Regex.IsMatch(value, @"^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30} *$"))
														{
															Feedback.HealthCheckerFeedback.LogTableWarning("seqco", row, $"Field '{"seqco"}.{kvp.Value}' value '{value}' does not match the expected pattern for this field", "id", "Unique ID", firstError);
															firstError = false;
														}
													}
												}
											}
											break;
									}
								}
							}
						}
						// The reader is closed after the loop ends, whether it ended because rows
						// ran out or because the scan was cancelled.
						row.Close();
						row = null;
					}

					Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table.seqco,Summary,Invalid values");
				}

				// The timing entries are written whenever the rule is enabled, even when the
				// checks below are skipped.
				if (DoCheckRule(HealthCheckerRuleTypes.DuplicateRecord))
				{
					Feedback.HealthCheckerFeedback.LogStartTime("DHC.Table.seqco,Summary,Duplicates");

					// The duplicate query is skipped during a pre-migration check or when the
					// table has no id column. It is also skipped when the scan above was
					// cancelled.
					if (!Feedback.HealthCheckerFeedback.Result.ProcessCancelled && (!IsPreMigrationHealthCheck && fields.Contains("id")))
					{
						Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						// The database does the grouping, so only id values that occur more than
						// once come back, one row per value.
						SqlDataReader row = Database.GetDataReader("SELECT [id], count(*) FROM [seqco] GROUP BY [id] HAVING count(*) > 1", "seqco", "");
						if (row != null)
						{
							int recordsProcessed = 0;
							while (row.Read())
							{
								// The last argument is true for the first duplicate, and again
								// each time the counter wraps after 100,000 rows. This pass keeps
								// its own counter and does not use firstError.
								Feedback.HealthCheckerFeedback.LogTableError("seqco", row, "Duplicate values '" + row.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", recordsProcessed == 0);

								recordsProcessed++;
								if (recordsProcessed == 100000)
									recordsProcessed = 0;
							}
							row.Close();
							row = null;
						}
					}

					Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table.seqco,Summary,Duplicates");
				}
			}

			// Runs whether or not the table exists, so every LogPhaseStart above is matched by a
			// LogPhaseEnd.
			Feedback.HealthCheckerFeedback.LogPhaseEnd();
		}
		#endregion
	}
}
