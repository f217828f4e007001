/*
 * Validates the cfact table of a SQL Server company database in three passes, each gated by
 * DoCheckRule flags and by which columns GetAllFieldNames reports. The first pass reads every row
 * with SELECT *. It probes selected numeric columns for values the reader cannot convert, flags
 * very old dates, and applies per-column empty, range and code checks. A probe failure recorded
 * for a column skips that column's later checks on the same row. The second pass uses GROUP BY
 * queries to report duplicate cf_code and id values, and the third uses a left outer join to
 * report rows whose cf_takepr has no match in ctakepr. All findings and timings go through
 * HealthCheckerFeedback; the row scan checks ProcessCancelled before each row, and the later
 * queries are not started once it is set.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		/// <summary>
		/// Takes no input and returns nothing; every outcome is a call on HealthCheckerFeedback.
		/// When the table does not exist, only the phase start and the closing LogPhaseEnd are
		/// logged.
		/// </summary>
		private void ValidateTable_cfact()
		{
			// Opens the phase that the LogPhaseEnd at the end of the method closes; both run
			// whether or not the table exists.
			HealthCheckerFeedback.LogPhaseStart("Table cfact", "cfact", "Profiles");
			if (Database.DoesTableExist("cfact"))
			{
				// Every later step tests membership in this array, so a column this table lacks
				// drops out of every check rather than causing a read error.
				string[] allFieldNames = Database.GetAllFieldNames("cfact", "");
				// Fields whose raw read is attempted first. A field that throws here is listed in
				// invalidFields, and its later checks are skipped for that row.
				List<string> decimalFields = new List<string>();
				// Only seven numeric columns are probed. With InvalidValue off, the list stays
				// empty and no probe runs, so nothing can ever reach invalidFields.
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFieldNames.Contains("id"))
				{
					decimalFields.Add("id");
				}
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFieldNames.Contains("cf_factor"))
				{
					decimalFields.Add("cf_factor");
				}
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFieldNames.Contains("cf_dps"))
				{
					decimalFields.Add("cf_dps");
				}
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFieldNames.Contains("cf_uplift"))
				{
					decimalFields.Add("cf_uplift");
				}
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFieldNames.Contains("cf_selldps"))
				{
					decimalFields.Add("cf_selldps");
				}
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFieldNames.Contains("cf_sellupl"))
				{
					decimalFields.Add("cf_sellupl");
				}
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFieldNames.Contains("cf_isqty"))
				{
					decimalFields.Add("cf_isqty");
				}
				// Each date entry keeps the column's position in allFieldNames as its key, and the
				// scan passes that key to IsDBNull and GetDateTime as the reader ordinal. That
				// lines up only while GetAllFieldNames lists columns in the same order SELECT *
				// returns them.
				List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateTime) && allFieldNames.Contains("datecreated"))
				{
					dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
				}
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateTime) && allFieldNames.Contains("datemodified"))
				{
					dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));
				}
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateTime) && allFieldNames.Contains("cf_moddate"))
				{
					dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("cf_moddate"), "cf_moddate"));
				}
				// Unlike the two lists above, this one is filled by column presence alone, and its
				// rule flags are tested per value inside the scan. The same ordinal rule as for
				// dateFields applies to these keys.
				List<KeyValuePair<int, string>> fieldsToCheck = new List<KeyValuePair<int, string>>();
				if (allFieldNames.Contains("id"))
				{
					fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id"), "id"));
				}
				if (allFieldNames.Contains("datecreated"))
				{
					fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
				}
				if (allFieldNames.Contains("datemodified"))
				{
					fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));
				}
				if (allFieldNames.Contains("state"))
				{
					fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state"), "state"));
				}
				if (allFieldNames.Contains("cf_code"))
				{
					fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("cf_code"), "cf_code"));
				}
				if (allFieldNames.Contains("cf_name"))
				{
					fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("cf_name"), "cf_name"));
				}
				if (allFieldNames.Contains("cf_factor"))
				{
					fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("cf_factor"), "cf_factor"));
				}
				if (allFieldNames.Contains("cf_factdp"))
				{
					fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("cf_factdp"), "cf_factdp"));
				}
				if (allFieldNames.Contains("cf_dps"))
				{
					fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("cf_dps"), "cf_dps"));
				}
				if (allFieldNames.Contains("cf_uplift"))
				{
					fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("cf_uplift"), "cf_uplift"));
				}
				if (allFieldNames.Contains("cf_selldps"))
				{
					fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("cf_selldps"), "cf_selldps"));
				}
				if (allFieldNames.Contains("cf_sellupl"))
				{
					fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("cf_sellupl"), "cf_sellupl"));
				}
				if (allFieldNames.Contains("cf_isqty"))
				{
					fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("cf_isqty"), "cf_isqty"));
				}
				// Because fieldsToCheck is filled whenever any listed column exists, the
				// full-table read runs in that case even if every rule flag is off. Only when all
				// three lists are empty is the pass skipped, including its start and end times.
				if (decimalFields.Count > 0 || dateFields.Count > 0 || fieldsToCheck.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.cfact,Summary,Invalid values");
					// A null reader skips the scan, but the end time below is still logged, so the
					// timing pair stays balanced.
					SqlDataReader dataReader = Database.GetDataReader("SELECT * FROM [cfact]", "cfact", "");
					if (dataReader != null)
					{
						// count tallies field reads, not rows. With all seven read fields present,
						// the batch message appears about every 14286 rows (100000 / 7).
						int count = 0;
						// firstError starts true and is cleared after the first issue the scan
						// reports through it. Only that first LogTableError or LogTableWarning
						// call gets true in its last argument; later calls in the scan get false.
						bool firstError = true;
						int batchCount = 0;
						// Nothing reads fieldValue afterwards; the assignment exists only to make
						// the reader convert the stored value.
						string fieldValue = string.Empty;
						// Cancellation is tested only before each row, so a row already started is
						// finished before the loop stops.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
						{
							// Recreated for every row, so a probe failure on one row does not skip
							// that column's checks on the next row.
							List<string> invalidFields = new List<string>();
							foreach (string fieldName in decimalFields)
							{
								try
								{
									// Reading through the indexer makes the provider convert the
									// value. A value it cannot convert throws here, where it is
									// caught, rather than later in the range checks, which would
									// end the scan.
									fieldValue = dataReader[fieldName].ToString();
								}
								catch (InvalidOperationException ex)
								{
									// This message prefix is matched to replace the provider's
									// wording with a plainer explanation. Any other
									// InvalidOperationException reports the provider's own message
									// as the reason.
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
									{
										HealthCheckerFeedback.LogTableError("cfact", dataReader, "Cannot read value from 'cfact." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "cf_code", "Profile Code", firstError);
									}
									else
									{
										HealthCheckerFeedback.LogTableError("cfact", dataReader, "Cannot read value from 'cfact." + fieldName + "'. Reason: " + ex.Message + ".", "cf_code", "Profile Code", firstError);
									}
									// Only this branch adds to invalidFields. A column that fails
									// with any other exception type is logged, but it still goes
									// through its checks in fieldsToCheck below.
									invalidFields.Add(fieldName);
									firstError = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError("cfact", dataReader, "Cannot read value from 'cfact." + fieldName + "'. Reason: " + ex.Message + ".", "cf_code", "Profile Code", firstError);
									firstError = false;
								}
								// count also increases when a read fails, and it is never reset
								// per row, so batches are counted across the whole scan.
								count++;
								if (count == 100000)
								{
									batchCount++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
									count = 0;
								}
							}
							// Each non-null date before 1899 is reported: before 1753 as an error,
							// and from 1753 to 1898 as a warning. For example, 15/06/1700 gives an
							// error, 15/06/1850 gives a warning, and 01/01/1899 or later passes.
							foreach (KeyValuePair<int, string> dateField in dateFields)
							{
								if (!dataReader.IsDBNull(dateField.Key) && dataReader.GetDateTime(dateField.Key).Year < 1899)
								{
									DateTime dateTime = dataReader.GetDateTime(dateField.Key);
									if (dateTime.Year < 1753)
									{
										// Date findings identify the row by id rather than cf_code
										// and always pass true for immediate feedback. They leave
										// firstError unchanged, so they do not use up the
										// first-issue flag.
										HealthCheckerFeedback.LogTableError("cfact", dataReader, "Invalid date '" + dateTime.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", doGiveImmediateFeedback: true);
									}
									else
									{
										HealthCheckerFeedback.LogTableWarning("cfact", dataReader, "Suspect date '" + dateTime.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", doGiveImmediateFeedback: true);
									}
								}
							}
							// A row counts as deleted when state reads as the text "2". The &&
							// test prevents the state column from being read when the table lacks
							// it, and isDeleted is then false for every row. Deleted rows only
							// turn the empty-value findings below from errors into warnings; range
							// and code findings are unaffected.
							bool isDeleted = allFieldNames.Contains("state") && dataReader["state"].ToString() == "2";
							foreach (KeyValuePair<int, string> field in fieldsToCheck)
							{
								// Skips only columns whose probe threw InvalidOperationException
								// on this row, because reading them again would throw outside any
								// catch.
								if (invalidFields.Contains(field.Value))
								{
									continue;
								}
								// The nested comparisons act as a switch on the column name. Each
								// branch handles exactly one column, and every name placed in
								// fieldsToCheck has a branch.
								string value = field.Value;
								if (!(value == "id"))
								{
									if (!(value == "datecreated"))
									{
										if (!(value == "datemodified"))
										{
											if (!(value == "state"))
											{
												if (!(value == "cf_code"))
												{
													if (!(value == "cf_name"))
													{
														if (!(value == "cf_factor"))
														{
															if (!(value == "cf_factdp"))
															{
																if (!(value == "cf_dps"))
																{
																	if (!(value == "cf_uplift"))
																	{
																		if (!(value == "cf_selldps"))
																		{
																			if (!(value == "cf_sellupl"))
																			{
																				if (value == "cf_isqty")
																				{
																					// A zero value is never reported. The bound test
																					// goes through FieldValueIsLess or
																					// FieldValueIsGreater on the ordinal, and
																					// decimalSafe only supplies the value shown in the
																					// message. For example, -100000000 is reported as
																					// below -99999999, and 1000000000 as above
																					// 999999999; both are errors.
																					if (DoCheckRule(HealthCheckerRuleTypes.FieldIsLessThan) && !dataReader.IsDBNull(field.Key))
																					{
																						decimal decimalSafe = dataReader.GetDecimalSafe(field.Key);
																						if (decimalSafe != 0m && dataReader.FieldValueIsLess(field.Key, -99999999m))
																						{
																							HealthCheckerFeedback.LogTableError("cfact", dataReader, $"Field 'cfact.cf_isqty' value '{decimalSafe}' is less than the allowed minimum value '-99999999' that should be stored in the database field", "cf_code", "Profile Code", firstError);
																							firstError = false;
																						}
																					}
																					if (DoCheckRule(HealthCheckerRuleTypes.FieldIsGreaterThan) && !dataReader.IsDBNull(field.Key))
																					{
																						decimal decimalSafe = dataReader.GetDecimalSafe(field.Key);
																						if (decimalSafe != 0m && dataReader.FieldValueIsGreater(field.Key, 999999999m))
																						{
																							HealthCheckerFeedback.LogTableError("cfact", dataReader, $"Field 'cfact.cf_isqty' value '{decimalSafe}' is greater than the allowed maximum value '999999999' that should be stored in the database field", "cf_code", "Profile Code", firstError);
																							firstError = false;
																						}
																					}
																				}
																			}
																			else
																			{
																				// cf_sellupl is only warned about, not reported as
																				// an error, outside -99999 to 999999. For example,
																				// 1000000 gives a warning.
																				if (DoCheckRule(HealthCheckerRuleTypes.FieldIsLessThan) && !dataReader.IsDBNull(field.Key))
																				{
																					decimal decimalSafe = dataReader.GetDecimalSafe(field.Key);
																					if (decimalSafe != 0m && dataReader.FieldValueIsLess(field.Key, -99999m))
																					{
																						HealthCheckerFeedback.LogTableWarning("cfact", dataReader, $"Field 'cfact.cf_sellupl' value '{decimalSafe}' is less than the expected minimum value '-99999' for this field", "cf_code", "Profile Code", firstError);
																						firstError = false;
																					}
																				}
																				if (DoCheckRule(HealthCheckerRuleTypes.FieldIsGreaterThan) && !dataReader.IsDBNull(field.Key))
																				{
																					decimal decimalSafe = dataReader.GetDecimalSafe(field.Key);
																					if (decimalSafe != 0m && dataReader.FieldValueIsGreater(field.Key, 999999m))
																					{
																						HealthCheckerFeedback.LogTableWarning("cfact", dataReader, $"Field 'cfact.cf_sellupl' value '{decimalSafe}' is greater than the expected maximum value '999999' for this field", "cf_code", "Profile Code", firstError);
																						firstError = false;
																					}
																				}
																			}
																		}
																		else
																		{
																			// cf_selldps must lie from 0 to 9, and breaches are
																			// errors. For example, 10 or -1 is reported; 0 is
																			// exempt anyway through the zero test.
																			if (DoCheckRule(HealthCheckerRuleTypes.FieldIsLessThan) && !dataReader.IsDBNull(field.Key))
																			{
																				decimal decimalSafe = dataReader.GetDecimalSafe(field.Key);
																				if (decimalSafe != 0m && dataReader.FieldValueIsLess(field.Key, 0m))
																				{
																					HealthCheckerFeedback.LogTableError("cfact", dataReader, $"Field 'cfact.cf_selldps' value '{decimalSafe}' is less than the allowed minimum value '0' that should be stored in the database field", "cf_code", "Profile Code", firstError);
																					firstError = false;
																				}
																			}
																			if (DoCheckRule(HealthCheckerRuleTypes.FieldIsGreaterThan) && !dataReader.IsDBNull(field.Key))
																			{
																				decimal decimalSafe = dataReader.GetDecimalSafe(field.Key);
																				if (decimalSafe != 0m && dataReader.FieldValueIsGreater(field.Key, 9m))
																				{
																					HealthCheckerFeedback.LogTableError("cfact", dataReader, $"Field 'cfact.cf_selldps' value '{decimalSafe}' is greater than the allowed maximum value '9' that should be stored in the database field", "cf_code", "Profile Code", firstError);
																					firstError = false;
																				}
																			}
																		}
																	}
																	else
																	{
																		// cf_uplift gets warnings outside -9999 to 99999.
																		// For example, -10000 is below the minimum and gives
																		// a warning.
																		if (DoCheckRule(HealthCheckerRuleTypes.FieldIsLessThan) && !dataReader.IsDBNull(field.Key))
																		{
																			decimal decimalSafe = dataReader.GetDecimalSafe(field.Key);
																			if (decimalSafe != 0m && dataReader.FieldValueIsLess(field.Key, -9999m))
																			{
																				HealthCheckerFeedback.LogTableWarning("cfact", dataReader, $"Field 'cfact.cf_uplift' value '{decimalSafe}' is less than the expected minimum value '-9999' for this field", "cf_code", "Profile Code", firstError);
																				firstError = false;
																			}
																		}
																		if (DoCheckRule(HealthCheckerRuleTypes.FieldIsGreaterThan) && !dataReader.IsDBNull(field.Key))
																		{
																			decimal decimalSafe = dataReader.GetDecimalSafe(field.Key);
																			if (decimalSafe != 0m && dataReader.FieldValueIsGreater(field.Key, 99999m))
																			{
																				HealthCheckerFeedback.LogTableWarning("cfact", dataReader, $"Field 'cfact.cf_uplift' value '{decimalSafe}' is greater than the expected maximum value '99999' for this field", "cf_code", "Profile Code", firstError);
																				firstError = false;
																			}
																		}
																	}
																}
																else
																{
																	// cf_dps uses the same 0 to 9 error bounds as
																	// cf_selldps.
																	if (DoCheckRule(HealthCheckerRuleTypes.FieldIsLessThan) && !dataReader.IsDBNull(field.Key))
																	{
																		decimal decimalSafe = dataReader.GetDecimalSafe(field.Key);
																		if (decimalSafe != 0m && dataReader.FieldValueIsLess(field.Key, 0m))
																		{
																			HealthCheckerFeedback.LogTableError("cfact", dataReader, $"Field 'cfact.cf_dps' value '{decimalSafe}' is less than the allowed minimum value '0' that should be stored in the database field", "cf_code", "Profile Code", firstError);
																			firstError = false;
																		}
																	}
																	if (DoCheckRule(HealthCheckerRuleTypes.FieldIsGreaterThan) && !dataReader.IsDBNull(field.Key))
																	{
																		decimal decimalSafe = dataReader.GetDecimalSafe(field.Key);
																		if (decimalSafe != 0m && dataReader.FieldValueIsGreater(field.Key, 9m))
																		{
																			HealthCheckerFeedback.LogTableError("cfact", dataReader, $"Field 'cfact.cf_dps' value '{decimalSafe}' is greater than the allowed maximum value '9' that should be stored in the database field", "cf_code", "Profile Code", firstError);
																			firstError = false;
																		}
																	}
																}
															}
															else
															{
																// cf_factdp is never probed, so it is never skipped
																// here. Its text from GetStringSafe is compared with
																// C# string inequality, which is exact and
																// case-sensitive, against D and F. Any other
																// non-null text gives a warning.
																if (DoCheckRule(HealthCheckerRuleTypes.FieldIsOneOf) && !dataReader.IsDBNull(field.Key))
																{
																	string stringSafe = dataReader.GetStringSafe(field.Key);
																	if (stringSafe != "D" && stringSafe != "F")
																	{
																		HealthCheckerFeedback.LogTableWarning("cfact", dataReader, "Unrecognized code '" + stringSafe.ToKeyDisplayText() + "' in field 'cfact." + field.Value + "'. Recognized codes are 'D, F'", "cf_code", "Profile Code", firstError);
																		firstError = false;
																	}
																}
															}
														}
														else
														{
															// cf_factor breaches are errors outside -99999 to
															// 999999. For example, 1000000 is reported as above
															// the maximum.
															if (DoCheckRule(HealthCheckerRuleTypes.FieldIsLessThan) && !dataReader.IsDBNull(field.Key))
															{
																decimal decimalSafe = dataReader.GetDecimalSafe(field.Key);
																if (decimalSafe != 0m && dataReader.FieldValueIsLess(field.Key, -99999m))
																{
																	HealthCheckerFeedback.LogTableError("cfact", dataReader, $"Field 'cfact.cf_factor' value '{decimalSafe}' is less than the allowed minimum value '-99999' that should be stored in the database field", "cf_code", "Profile Code", firstError);
																	firstError = false;
																}
															}
															if (DoCheckRule(HealthCheckerRuleTypes.FieldIsGreaterThan) && !dataReader.IsDBNull(field.Key))
															{
																decimal decimalSafe = dataReader.GetDecimalSafe(field.Key);
																if (decimalSafe != 0m && dataReader.FieldValueIsGreater(field.Key, 999999m))
																{
																	HealthCheckerFeedback.LogTableError("cfact", dataReader, $"Field 'cfact.cf_factor' value '{decimalSafe}' is greater than the allowed maximum value '999999' that should be stored in the database field", "cf_code", "Profile Code", firstError);
																	firstError = false;
																}
															}
														}
													}
													else
													{
														// cf_name counts as empty when it is NULL or
														// GetStringSafe returns an empty string. This is an
														// error on a live row and a warning on a deleted
														// one.
														if (DoCheckRule(HealthCheckerRuleTypes.NullEmpty) && (dataReader.IsDBNull(field.Key) || dataReader.GetStringSafe(field.Key) == ""))
														{
															if (isDeleted)
															{
																HealthCheckerFeedback.LogTableWarning("cfact", dataReader, "Field 'cfact.cf_name' value is empty but should have a value", "cf_code", "Profile Code", firstError);
															}
															else
															{
																HealthCheckerFeedback.LogTableError("cfact", dataReader, "Field 'cfact.cf_name' value is empty but should have a value", "cf_code", "Profile Code", firstError);
															}
															firstError = false;
														}
													}
												}
												else
												{
													// cf_code uses the same empty test and deleted-row
													// downgrade as cf_name. It is also the key column
													// these messages identify rows by.
													if (DoCheckRule(HealthCheckerRuleTypes.NullEmpty) && (dataReader.IsDBNull(field.Key) || dataReader.GetStringSafe(field.Key) == ""))
													{
														if (isDeleted)
														{
															HealthCheckerFeedback.LogTableWarning("cfact", dataReader, "Field 'cfact.cf_code' value is empty but should have a value", "cf_code", "Profile Code", firstError);
														}
														else
														{
															HealthCheckerFeedback.LogTableError("cfact", dataReader, "Field 'cfact.cf_code' value is empty but should have a value", "cf_code", "Profile Code", firstError);
														}
														firstError = false;
													}
												}
											}
											else
											{
												// A state of 0 counts as empty, the same as NULL.
												if (DoCheckRule(HealthCheckerRuleTypes.NullEmpty) && (dataReader.IsDBNull(field.Key) || dataReader.GetInt16Safe(field.Key) == 0))
												{
													if (isDeleted)
													{
														HealthCheckerFeedback.LogTableWarning("cfact", dataReader, "Field 'cfact.state' value is empty but should have a value", "cf_code", "Profile Code", firstError);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("cfact", dataReader, "Field 'cfact.state' value is empty but should have a value", "cf_code", "Profile Code", firstError);
													}
													firstError = false;
												}
											}
										}
										else
										{
											// datemodified counts as empty when it is NULL or
											// equals VariantBlankDate. This check is independent
											// of the old-date test above, so one value can produce
											// findings from both.
											if (DoCheckRule(HealthCheckerRuleTypes.NullEmpty) && (dataReader.IsDBNull(field.Key) || dataReader.GetDateTime(field.Key) == VariantBlankDate))
											{
												if (isDeleted)
												{
													HealthCheckerFeedback.LogTableWarning("cfact", dataReader, "Field 'cfact.datemodified' value is empty but should have a value", "cf_code", "Profile Code", firstError);
												}
												else
												{
													HealthCheckerFeedback.LogTableError("cfact", dataReader, "Field 'cfact.datemodified' value is empty but should have a value", "cf_code", "Profile Code", firstError);
												}
												firstError = false;
											}
										}
									}
									else
									{
										// datecreated uses the same empty test as datemodified,
										// against VariantBlankDate.
										if (DoCheckRule(HealthCheckerRuleTypes.NullEmpty) && (dataReader.IsDBNull(field.Key) || dataReader.GetDateTime(field.Key) == VariantBlankDate))
										{
											if (isDeleted)
											{
												HealthCheckerFeedback.LogTableWarning("cfact", dataReader, "Field 'cfact.datecreated' value is empty but should have a value", "cf_code", "Profile Code", firstError);
											}
											else
											{
												HealthCheckerFeedback.LogTableError("cfact", dataReader, "Field 'cfact.datecreated' value is empty but should have a value", "cf_code", "Profile Code", firstError);
											}
											firstError = false;
										}
									}
								}
								else
								{
									// NULL is always empty, but zero counts as empty only outside
									// a pre-migration check. For example, id 0 is an error (or a
									// warning on a deleted row) in a normal run, and passes in a
									// pre-migration run.
									if (DoCheckRule(HealthCheckerRuleTypes.NullEmpty) && (dataReader.IsDBNull(field.Key) || (dataReader.GetInt32Safe(field.Key) == 0 && !IsPreMigrationHealthCheck)))
									{
										if (isDeleted)
										{
											HealthCheckerFeedback.LogTableWarning("cfact", dataReader, "Field 'cfact.id' value is empty but should have a value", "cf_code", "Profile Code", firstError);
										}
										else
										{
											HealthCheckerFeedback.LogTableError("cfact", dataReader, "Field 'cfact.id' value is empty but should have a value", "cf_code", "Profile Code", firstError);
										}
										firstError = false;
									}
								}
							}
						}
						// Reached when the loop ends, either at the last row or because
						// ProcessCancelled became set.
						dataReader.Close();
						dataReader = null;
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.cfact,Summary,Invalid values");
				}
				// The duplicate pass does not depend on whether the row scan ran. Each of its
				// queries is skipped if cancellation is already set.
				if (DoCheckRule(HealthCheckerRuleTypes.IncorrectDuplicate))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.cfact,Summary,Duplicates");
					if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("cf_code"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						// Each returned row is one duplicated cf_code value. The count column is
						// not used in the message. GROUP BY puts all NULLs in one group, so two
						// rows with NULL cf_code are also reported.
						SqlDataReader dataReader = Database.GetDataReader("SELECT [cf_code], count(*) FROM [cfact] GROUP BY [cf_code] HAVING count(*) > 1", "cfact", "");
						if (dataReader != null)
						{
							int counter = 0;
							// This loop does not poll ProcessCancelled, so once the query returns,
							// every duplicate group is logged.
							while (dataReader.Read())
							{
								// counter == 0 is true for the first group and again after every
								// 100000 groups, because the counter resets.
								HealthCheckerFeedback.LogTableError("cfact", dataReader, "Duplicate values '" + dataReader.GetExpression("cf_code") + "' found in 'cf_code'. This should be unique.", "cf_code", "Profile Code", counter == 0);
								counter++;
								if (counter == 100000)
								{
									counter = 0;
								}
							}
							dataReader.Close();
							dataReader = null;
						}
					}
					// Skipped in a pre-migration check, the same mode in which a zero id is not
					// reported as empty.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && allFieldNames.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						SqlDataReader dataReader = Database.GetDataReader("SELECT [id], count(*) FROM [cfact] GROUP BY [id] HAVING count(*) > 1", "cfact", "");
						if (dataReader != null)
						{
							int counter = 0;
							while (dataReader.Read())
							{
								// Findings here identify the row by id, with the caption Id,
								// instead of by cf_code.
								HealthCheckerFeedback.LogTableError("cfact", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", counter == 0);
								counter++;
								if (counter == 100000)
								{
									counter = 0;
								}
							}
							dataReader.Close();
							dataReader = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.cfact,Summary,Duplicates");
				}
				// The orphan pass runs only when the table has a cf_takepr column and the parent
				// table reports a ctk_code column.
				if (DoCheckRule(HealthCheckerRuleTypes.RIOrphans))
				{
					if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("cf_takepr"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.cfact,ctakepr,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						// The parent's columns are fetched first so the join is attempted only
						// when the ctk_code key it relies on exists.
						string[] parentFields = Database.GetAllFieldNames("ctakepr", "cfact");
						if (parentFields.Contains("ctk_code"))
						{
							// Rows are returned when cf_takepr is non-empty and no ctakepr row has
							// that ctk_code. A NULL cf_takepr makes the <> '' test unknown, so
							// such rows are never returned; an empty string is excluded
							// explicitly.
							SqlDataReader dataReader = Database.GetDataReader("SELECT child.* FROM [cfact] child LEFT OUTER JOIN [ctakepr] parent on child.[cf_takepr] = parent.[ctk_code] where parent.[ctk_code] is null and (child.[cf_takepr] <> '') ", "cfact", "");
							if (dataReader != null)
							{
								int counter = 0;
								while (dataReader.Read())
								{
									// The join yields one row per child, so a missing key shared
									// by several cfact rows is reported once for each of those
									// rows, not once per distinct key.
									HealthCheckerFeedback.LogTableError("cfact", dataReader, "Referential integrity issue. No matching record can be found in 'ctakepr' for foreign key '" + dataReader["cf_takepr"].ToKeyDisplayText() + "'", "cf_code", "Profile Code", counter == 0);
									counter++;
									if (counter == 100000)
									{
										counter = 0;
									}
								}
								dataReader.Close();
								dataReader = null;
							}
						}
						// Logged even when ctk_code is absent and no query ran, so every start
						// time here has an end.
						HealthCheckerFeedback.LogEndTime("DHC.Table.cfact,ctakepr,Orphans");
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.cfact,Orphans");
				}
			}
			// Closes the phase on every path, including when the table was missing or the run was
			// cancelled.
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
