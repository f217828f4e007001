/*
 * Checks the chval table of a FoxPro company database and reports each problem row by row through
 * HealthCheckerFeedback. Once the table is confirmed to exist, it builds three lists of columns
 * that are actually present: numeric columns to test for unreadable values, date columns to test
 * for very old dates, and columns with empty or range rules, each paired with its reader ordinal.
 * One pass over a RecNo-prefixed SELECT applies all three lists to every row. Separate queries
 * then look for duplicate ids and for rows whose location or reference keys have no parent in
 * cstwh, cware or cname.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		/// <summary>
		/// Takes no arguments and returns nothing. Its only output is the feedback log, and it
		/// reads the rule switches, database access, pre-migration flag and blank-date value from
		/// members declared outside this method.
		/// </summary>
		private void ValidateTable_chval()
		{
			// Opens the feedback phase that LogPhaseEnd at the bottom closes. That closing call
			// runs even when chval does not exist, so the phase is always balanced.
			HealthCheckerFeedback.LogPhaseStart("Table chval", "chval", "Historical Stock");

			// Check table exists
			if (Database.DoesTableExist("chval"))
			{
				// Get Field Names
				var fieldNames = Database.GetAllFieldNames("chval");

				// Get Numeric Fields
				var numericFields = new List<string>();

				// A numeric column joins this list only when the InvalidValue rule is enabled and
				// the column is in the table's schema. Reading an absent column by name in the row
				// loop would fail on every row.
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && fieldNames.Contains("id")) numericFields.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && fieldNames.Contains("cj_quan")) numericFields.Add("cj_quan");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && fieldNames.Contains("cj_costval")) numericFields.Add("cj_costval");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && fieldNames.Contains("cj_lc")) numericFields.Add("cj_lc");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && fieldNames.Contains("cj_sellval")) numericFields.Add("cj_sellval");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && fieldNames.Contains("cj_wipval")) numericFields.Add("cj_wipval");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && fieldNames.Contains("cj_wipqty")) numericFields.Add("cj_wipqty");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && fieldNames.Contains("cj_cost")) numericFields.Add("cj_cost");
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && fieldNames.Contains("cj_sell")) numericFields.Add("cj_sell");

				// Get Date Fields
				var dateFields = new List<KeyValuePair<int, string>>();

				// Date columns are stored with their reader ordinal, not their name. The +1 skips
				// the recno column that the scan query places first. For example, if datecreated
				// is at index 3 of fieldNames, it is read from reader ordinal 4.
				if (DoCheckRule(HealthCheckerRuleTypes.OldDate) && fieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.OldDate) && fieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (DoCheckRule(HealthCheckerRuleTypes.OldDate) && fieldNames.Contains("cj_date")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cj_date") + 1, "cj_date"));

				// Get Validation Fields
				var validationFields = new List<KeyValuePair<int, string>>();

				// Unlike the two lists above, validation columns are added whatever the rule
				// settings. Each rule (Empty, MinValueCheck, MaxValueCheck) is checked separately
				// inside the switch for every row. The order of this list is the order in which
				// checks run on each row.
				if (fieldNames.Contains("id")) validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
				if (fieldNames.Contains("datecreated")) validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (fieldNames.Contains("datemodified")) validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (fieldNames.Contains("state")) validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
				if (fieldNames.Contains("cj_quan")) validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cj_quan") + 1, "cj_quan"));
				if (fieldNames.Contains("cj_costval")) validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cj_costval") + 1, "cj_costval"));
				if (fieldNames.Contains("cj_lc")) validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cj_lc") + 1, "cj_lc"));
				if (fieldNames.Contains("cj_sellval")) validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cj_sellval") + 1, "cj_sellval"));
				if (fieldNames.Contains("cj_wipval")) validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cj_wipval") + 1, "cj_wipval"));
				if (fieldNames.Contains("cj_wipqty")) validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cj_wipqty") + 1, "cj_wipqty"));
				if (fieldNames.Contains("cj_cost")) validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cj_cost") + 1, "cj_cost"));
				if (fieldNames.Contains("cj_sell")) validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cj_sell") + 1, "cj_sell"));

				// Get Table
				if ((numericFields.Count > 0) || (dateFields.Count > 0) || (validationFields.Count > 0))
				{
					// The scan runs only when at least one list is non-empty. If all three are
					// empty, no start or end time is logged for invalid values.
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.chval,Summary,Invalid values");
					// RecNo() is selected first so that the feedback calls can identify the
					// physical record. It also shifts every table column one ordinal to the right,
					// which is why the +1 offsets above are needed. When no reader comes back, the
					// row checks are skipped but the end time below is still logged.
					var dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM chval", "chval");

					if (dataReader != null)
					{
						// These counters live across all rows. firstRun stays true until the first
						// problem in this pass is logged and is passed to each row-level log call.
						// batchCounter numbers the progress messages.
						int logHealthCheckDotCounter = 0;
						var firstRun = true;
						var batchCounter = 0;
						var tempValue = string.Empty;

						// Cancellation is checked before each Read, so a cancel request stops the
						// scan between rows and then falls through to close the reader.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
						{
							// Collects, for this row only, the numeric columns whose value the
							// provider could not convert, so the range checks below can skip them.
							var invalidFieldNames = new List<string>();

							// Check Numeric fields for Invalid Values
							foreach (var field in numericFields)
							{
								try
								{
									// The string is discarded. Converting the value through the
									// indexer is what exposes a value the provider cannot turn
									// into a .NET type.
									tempValue = dataReader[field].ToString();
								}
								catch (InvalidOperationException operationException)
								{
									// This provider message is singled out and reported as a value
									// too large for the column. Any other
									// InvalidOperationException is reported with its own message
									// text.
									if (operationException.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("chval", dataReader, $"Cannot read value from '{"chval"}.{field}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "ID", firstRun);
									else
										HealthCheckerFeedback.LogTableError("chval", dataReader, $"Cannot read value from '{"chval"}.{field}'. Reason: {operationException.Message}.", "id", "ID", firstRun);

									// Only this branch records the column in invalidFieldNames. A
									// failure caught by the general handler below is logged, but
									// the column still goes through the later checks for this row.
									invalidFieldNames.Add(field);
									firstRun = false;
								}
								catch (Exception exception)
								{
									HealthCheckerFeedback.LogTableError("chval", dataReader, $"Cannot read value from '{"chval"}.{field}'. Reason: {exception.Message}.", "id", "ID", firstRun);
									firstRun = false;
								}

								// Counts column reads, not rows. With all nine numeric columns
								// present, the count reaches 100000 during row 11112 (11111 rows
								// give 99999 reads). That prints batch 1 and resets the count.
								logHealthCheckDotCounter++;

								if (logHealthCheckDotCounter == 100000)
								{
									batchCounter++;
									HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchCounter}");
									logHealthCheckDotCounter = 0;
								}
							}

							// Check Date fields for Old Dates
							foreach (var dateField in dateFields)
							{
								// IsDBNull is tested first because GetDateTime on a null value
								// throws. Only years before 1899 are looked at: 1700 falls below
								// 1753 and is an error, while 1800 is only a warning. These calls
								// always pass true as the last argument, independently of
								// firstRun.
								if (!dataReader.IsDBNull(dateField.Key) && (dataReader.GetDateTime(dateField.Key).Year < 1899))
								{
									var dateValue = dataReader.GetDateTime(dateField.Key);

									if (dateValue.Year < 1753) // Cannot be stored in SQL Server
										HealthCheckerFeedback.LogTableError("chval", dataReader, $"Invalid date '{dateValue:dd/MM/yyyy}' in field '{dateField.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("chval", dataReader, $"Suspect date '{dateValue:dd/MM/yyyy}' in field '{dateField.Value}'. Very old date encountered.", "id", "Unique ID", true);
								}
							}

							// Check validations fields
							var dataIntegrity = fieldNames.Contains("state") && (dataReader["state"].ToString() == "2"); // Stock Synchronisation

							// dataIntegrity, computed just above, is true only when the row's
							// state column reads as "2". It turns the Empty findings below from
							// errors into warnings. The min and max findings are not affected by
							// it.
							foreach (var validationField in validationFields)
							{
								// Skips columns that already failed to convert on this row, so the
								// same unreadable value is not read again by GetDecimalSafe and
								// reported twice.
								if (invalidFieldNames.Contains(validationField.Value)) continue;
								
								switch (validationField.Value)
								{
									case "id":
										if (DoCheckRule(HealthCheckerRuleTypes.Empty))
										{
											// A null id is always empty. A zero id counts as empty
											// only outside a pre-migration check, so before
											// migration only nulls are reported.
											if (dataReader.IsDBNull(validationField.Key) || ((dataReader.GetDecimalSafe(validationField.Key) == decimal.Zero) && !IsPreMigrationHealthCheck))
											{
												if (dataIntegrity) HealthCheckerFeedback.LogTableWarning("chval", dataReader, $"Field '{"chval.id"}' value is empty but should have a value", "id", "ID", firstRun);
												else HealthCheckerFeedback.LogTableError("chval", dataReader, $"Field '{"chval.id"}' value is empty but should have a value", "id", "ID", firstRun);

												firstRun = false;
											}
										}
										break;
									case "datecreated":
										if (DoCheckRule(HealthCheckerRuleTypes.Empty))
										{
											// The date counts as empty when it is null or equals
											// VariantBlankDate, the value the reader returns for
											// an unset date.
											if (dataReader.IsDBNull(validationField.Key) || (dataReader.GetDateTime(validationField.Key) == VariantBlankDate))
											{
												if (dataIntegrity) HealthCheckerFeedback.LogTableWarning("chval", dataReader, $"Field '{"chval.datecreated"}' value is empty but should have a value", "id", "ID", firstRun);
												else HealthCheckerFeedback.LogTableError("chval", dataReader, $"Field '{"chval.datecreated"}' value is empty but should have a value", "id", "ID", firstRun);

												firstRun = false;
											}
										}
										break;
									case "datemodified":
										if (DoCheckRule(HealthCheckerRuleTypes.Empty))
										{
											if (dataReader.IsDBNull(validationField.Key) || (dataReader.GetDateTime(validationField.Key) == VariantBlankDate))
											{
												if (dataIntegrity) HealthCheckerFeedback.LogTableWarning("chval", dataReader, $"Field '{"chval.datemodified"}' value is empty but should have a value", "id", "ID", firstRun);
												else HealthCheckerFeedback.LogTableError("chval", dataReader, $"Field '{"chval.datemodified"}' value is empty but should have a value", "id", "ID", firstRun);

												firstRun = false;
											}
										}
										break;
									case "state":
										if (DoCheckRule(HealthCheckerRuleTypes.Empty))
										{
											// A state of 0 is treated the same as a null state.
											if (dataReader.IsDBNull(validationField.Key) || (dataReader.GetInt16Safe(validationField.Key) == 0))
											{
												if (dataIntegrity) HealthCheckerFeedback.LogTableWarning("chval", dataReader, $"Field '{"chval.state"}' value is empty but should have a value", "id", "ID", firstRun);
												else HealthCheckerFeedback.LogTableError("chval", dataReader, $"Field '{"chval.state"}' value is empty but should have a value", "id", "ID", firstRun);

												firstRun = false;
											}
										}
										break;
									case "cj_quan":
										if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
										{
											if (!dataReader.IsDBNull(validationField.Key))
											{
												// The value is read only for the message and the
												// zero test. Zero is never range-checked, and the
												// comparison itself is done by FieldValueIsLess on
												// the ordinal. For cj_quan, -100000000000 is
												// reported because it is below -99999999999.
												decimal value = dataReader.GetDecimalSafe(validationField.Key);
												decimal fieldMinValue = -99999999999;

												if ((value != decimal.Zero) && dataReader.FieldValueIsLess(validationField.Key, fieldMinValue))
												{
													HealthCheckerFeedback.LogTableError("chval", dataReader, $"Field '{"chval.cj_quan"}' value '{value}' is less than the allowed minimum value '{fieldMinValue}' that should be stored in the database field", "id", "ID", firstRun);
													firstRun = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
										{
											if (!dataReader.IsDBNull(validationField.Key))
											{
												decimal value = dataReader.GetDecimalSafe(validationField.Key);
												// cj_quan's upper bound, 999999999999, has one more
												// digit than the size of its lower bound. A value of
												// 1000000000000 is reported.
												decimal fieldMaxValue = 999999999999;

												if ((value != decimal.Zero) && dataReader.FieldValueIsGreater(validationField.Key, fieldMaxValue))
												{
													HealthCheckerFeedback.LogTableError("chval", dataReader, $"Field '{"chval.cj_quan"}' value '{value}' is greater than the allowed maximum value '{fieldMaxValue}' that should be stored in the database field", "id", "ID", firstRun);
													firstRun = false;
												}
											}
										}
										break;
									case "cj_costval":
										if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
										{
											if (!dataReader.IsDBNull(validationField.Key))
											{
												decimal value = dataReader.GetDecimalSafe(validationField.Key);
												// cj_costval accepts values from -99999999999999999
												// to 999999999999999999. Findings on either side are
												// errors.
												decimal fieldMinValue = -99999999999999999;

												if ((value != decimal.Zero) && dataReader.FieldValueIsLess(validationField.Key, fieldMinValue))
												{
													HealthCheckerFeedback.LogTableError("chval", dataReader, $"Field '{"chval.cj_costval"}' value '{value}' is less than the allowed minimum value '{fieldMinValue}' that should be stored in the database field", "id", "ID", firstRun);
													firstRun = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
										{
											if (!dataReader.IsDBNull(validationField.Key))
											{
												decimal value = dataReader.GetDecimalSafe(validationField.Key);
												decimal fieldMaxValue = 999999999999999999;

												if ((value != decimal.Zero) && dataReader.FieldValueIsGreater(validationField.Key, fieldMaxValue))
												{
													HealthCheckerFeedback.LogTableError("chval", dataReader, $"Field '{"chval.cj_costval"}' value '{value}' is greater than the allowed maximum value '{fieldMaxValue}' that should be stored in the database field", "id", "ID", firstRun);
													firstRun = false;
												}
											}
										}
										break;
									case "cj_lc":
										if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
										{
											if (!dataReader.IsDBNull(validationField.Key))
											{
												decimal value = dataReader.GetDecimalSafe(validationField.Key);
												// cj_lc uses the same bounds as cj_quan, but its
												// findings are warnings phrased as "expected" limits
												// rather than errors about what the field can store.
												decimal fieldMinValue = -99999999999;

												if ((value != decimal.Zero) && dataReader.FieldValueIsLess(validationField.Key, fieldMinValue))
												{
													HealthCheckerFeedback.LogTableWarning("chval", dataReader, $"Field '{"chval.cj_lc"}' value '{value}' is less than the expected minimum value '{fieldMinValue}' for this field", "id", "ID", firstRun);
													firstRun = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
										{
											if (!dataReader.IsDBNull(validationField.Key))
											{
												decimal value = dataReader.GetDecimalSafe(validationField.Key);
												// The upper check for cj_lc also reports a warning,
												// for any non-zero value above 999999999999.
												decimal fieldMaxValue = 999999999999;

												if ((value != decimal.Zero) && dataReader.FieldValueIsGreater(validationField.Key, fieldMaxValue))
												{
													HealthCheckerFeedback.LogTableWarning("chval", dataReader, $"Field '{"chval.cj_lc"}' value '{value}' is greater than the expected maximum value '{fieldMaxValue}' for this field", "id", "ID", firstRun);
													firstRun = false;
												}
											}
										}
										break;
									case "cj_sellval":
										if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
										{
											if (!dataReader.IsDBNull(validationField.Key))
											{
												decimal value = dataReader.GetDecimalSafe(validationField.Key);
												// cj_sellval uses the same wide bounds as
												// cj_costval, and its findings are errors.
												decimal fieldMinValue = -99999999999999999;

												if ((value != decimal.Zero) && dataReader.FieldValueIsLess(validationField.Key, fieldMinValue))
												{
													HealthCheckerFeedback.LogTableError("chval", dataReader, $"Field '{"chval.cj_sellval"}' value '{value}' is less than the allowed minimum value '{fieldMinValue}' that should be stored in the database field", "id", "ID", firstRun);
													firstRun = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
										{
											if (!dataReader.IsDBNull(validationField.Key))
											{
												decimal value = dataReader.GetDecimalSafe(validationField.Key);
												decimal fieldMaxValue = 999999999999999999;

												if ((value != decimal.Zero) && dataReader.FieldValueIsGreater(validationField.Key, fieldMaxValue))
												{
													HealthCheckerFeedback.LogTableError("chval", dataReader, $"Field '{"chval.cj_sellval"}' value '{value}' is greater than the allowed maximum value '{fieldMaxValue}' that should be stored in the database field", "id", "ID", firstRun);
													firstRun = false;
												}
											}
										}
										break;
									case "cj_wipval":
										if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
										{
											if (!dataReader.IsDBNull(validationField.Key))
											{
												decimal value = dataReader.GetDecimalSafe(validationField.Key);
												// cj_wipval, like cj_lc, uses the cj_quan bounds and
												// reports only warnings.
												decimal fieldMinValue = -99999999999;

												if ((value != decimal.Zero) && dataReader.FieldValueIsLess(validationField.Key, fieldMinValue))
												{
													HealthCheckerFeedback.LogTableWarning("chval", dataReader, $"Field '{"chval.cj_wipval"}' value '{value}' is less than the expected minimum value '{fieldMinValue}' for this field", "id", "ID", firstRun);
													firstRun = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
										{
											if (!dataReader.IsDBNull(validationField.Key))
											{
												decimal value = dataReader.GetDecimalSafe(validationField.Key);
												decimal fieldMaxValue = 999999999999;

												if ((value != decimal.Zero) && dataReader.FieldValueIsGreater(validationField.Key, fieldMaxValue))
												{
													HealthCheckerFeedback.LogTableWarning("chval", dataReader, $"Field '{"chval.cj_wipval"}' value '{value}' is greater than the expected maximum value '{fieldMaxValue}' for this field", "id", "ID", firstRun);
													firstRun = false;
												}
											}
										}
										break;
									case "cj_wipqty":
										if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
										{
											if (!dataReader.IsDBNull(validationField.Key))
											{
												decimal value = dataReader.GetDecimalSafe(validationField.Key);
												// cj_wipqty uses the cj_quan bounds and reports
												// errors.
												decimal fieldMinValue = -99999999999;

												if ((value != decimal.Zero) && dataReader.FieldValueIsLess(validationField.Key, fieldMinValue))
												{
													HealthCheckerFeedback.LogTableError("chval", dataReader, $"Field '{"chval.cj_wipqty"}' value '{value}' is less than the allowed minimum value '{fieldMinValue}' that should be stored in the database field", "id", "ID", firstRun);
													firstRun = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
										{
											if (!dataReader.IsDBNull(validationField.Key))
											{
												decimal value = dataReader.GetDecimalSafe(validationField.Key);
												decimal fieldMaxValue = 999999999999;

												if ((value != decimal.Zero) && dataReader.FieldValueIsGreater(validationField.Key, fieldMaxValue))
												{
													HealthCheckerFeedback.LogTableError("chval", dataReader, $"Field '{"chval.cj_wipqty"}' value '{value}' is greater than the allowed maximum value '{fieldMaxValue}' that should be stored in the database field", "id", "ID", firstRun);
													firstRun = false;
												}
											}
										}
										break;
									case "cj_cost":
										if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
										{
											if (!dataReader.IsDBNull(validationField.Key))
											{
												decimal value = dataReader.GetDecimalSafe(validationField.Key);
												// cj_cost has the narrowest range here: -99999999 to
												// 999999999. For example, -100000000 is reported as
												// below the minimum.
												decimal fieldMinValue = -99999999;

												if ((value != decimal.Zero) && dataReader.FieldValueIsLess(validationField.Key, fieldMinValue))
												{
													HealthCheckerFeedback.LogTableError("chval", dataReader, $"Field '{"chval.cj_cost"}' value '{value}' is less than the allowed minimum value '{fieldMinValue}' that should be stored in the database field", "id", "ID", firstRun);
													firstRun = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
										{
											if (!dataReader.IsDBNull(validationField.Key))
											{
												decimal value = dataReader.GetDecimalSafe(validationField.Key);
												// A cj_cost of 1000000000 exceeds 999999999 and is
												// logged as an error.
												decimal fieldMaxValue = 999999999;

												if ((value != decimal.Zero) && dataReader.FieldValueIsGreater(validationField.Key, fieldMaxValue))
												{
													HealthCheckerFeedback.LogTableError("chval", dataReader, $"Field '{"chval.cj_cost"}' value '{value}' is greater than the allowed maximum value '{fieldMaxValue}' that should be stored in the database field", "id", "ID", firstRun);
													firstRun = false;
												}
											}
										}
										break;
									case "cj_sell":
										if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
										{
											if (!dataReader.IsDBNull(validationField.Key))
											{
												decimal value = dataReader.GetDecimalSafe(validationField.Key);
												// cj_sell uses the same narrow bounds as cj_cost.
												decimal fieldMinValue = -99999999;

												if ((value != decimal.Zero) && dataReader.FieldValueIsLess(validationField.Key, fieldMinValue))
												{
													HealthCheckerFeedback.LogTableError("chval", dataReader, $"Field '{"chval.cj_sell"}' value '{value}' is less than the allowed minimum value '{fieldMinValue}' that should be stored in the database field", "id", "ID", firstRun);
													firstRun = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
										{
											if (!dataReader.IsDBNull(validationField.Key))
											{
												decimal value = dataReader.GetDecimalSafe(validationField.Key);
												decimal fieldMaxValue = 999999999;

												if ((value != decimal.Zero) && dataReader.FieldValueIsGreater(validationField.Key, fieldMaxValue))
												{
													HealthCheckerFeedback.LogTableError("chval", dataReader, $"Field '{"chval.cj_sell"}' value '{value}' is greater than the allowed maximum value '{fieldMaxValue}' that should be stored in the database field", "id", "ID", firstRun);
													firstRun = false;
												}
											}
										}
										break;
								}
							}
						}

						// Reached both when rows run out and after a cancel, so the reader is
						// closed in either case.
						dataReader.Close();
						dataReader = null;
					}

					// Pairs with the LogStartTime call above under the same key.
					HealthCheckerFeedback.LogEndTime("DHC.Table.chval,Summary,Invalid values");
				}


				// When the Duplicates rule is enabled, the start and end times are logged even if
				// the check itself is skipped by the condition below.
				if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.chval,Summary,Duplicates");
					// Skipped when the run was cancelled, during a pre-migration check, or when
					// chval has no id column.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && (!IsPreMigrationHealthCheck) && fieldNames.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						// Each row returned is one id value that occurs more than once. Rows that
						// share an id are not listed one by one.
						var dataReader = Database.GetDataReader("SELECT id, count(*) FROM chval GROUP BY id HAVING count(*) > 1", "chval");

						if (dataReader != null)
						{
							var logHealthCheckDotCounter = 0;
							while (dataReader.Read())
							{
								// The last argument is true for the first duplicate and then again
								// after every 100000 duplicates, because the counter resets at
								// that point.
								HealthCheckerFeedback.LogTableError("chval", dataReader, $"Duplicate values '{dataReader.GetExpression("id")}' found in '{"id"}'. This should be unique.", "id", "ID", logHealthCheckDotCounter == 0);
								logHealthCheckDotCounter++;
								if (logHealthCheckDotCounter == 100000) logHealthCheckDotCounter = 0;
							}
							dataReader.Close();
							dataReader = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.chval,Summary,Duplicates");
				}

				// Three independent parent lookups follow. Each one checks cancellation on its own
				// before starting and runs only if the needed child columns exist in chval.
				if (DoCheckRule(HealthCheckerRuleTypes.RecordOrphansCheck))
				{
					// This check needs both cj_loc and cj_ref, because cstwh is matched on the two
					// together.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("cj_loc") && fieldNames.Contains("cj_ref")) // Stock Location WhRef
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.chval,cstwh,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						// The parent's columns are looked up before the join is built. If the
						// parent table lacks a key column, the query is not run, but the end time
						// is still logged.
						var parentFieldNames = Database.GetAllFieldNames("cstwh", "chval");

						if (parentFieldNames.Contains("cs_whar") && parentFieldNames.Contains("cs_ref"))
						{
							// The keys are matched by concatenating the two fields, cj_loc+cj_ref
							// against cs_whar+cs_ref. A null cs_whar after the outer join marks a
							// row with no parent. Rows where either child key is an empty string
							// are left out, so blank keys are never reported as orphans.
							var dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM chval child LEFT OUTER JOIN cstwh parent on child.cj_loc+child.cj_ref == parent.cs_whar+parent.cs_ref where IsNull(parent.cs_whar) and (child.cj_loc != \"\" and child.cj_ref != \"\") ", "chval");

							if (dataReader != null)
							{
								int logHealthCheckDotCounter = 0;
								while (dataReader.Read())
								{
									// The foreign key is shown as location and reference joined by
									// a bar, each formatted by ToKeyDisplayText.
									HealthCheckerFeedback.LogTableError("chval", dataReader, $"Referential integrity issue. No matching record can be found in 'cstwh' for foreign key '{dataReader["cj_loc"].ToKeyDisplayText()}|{dataReader["cj_ref"].ToKeyDisplayText()}'", "id", "ID", logHealthCheckDotCounter == 0);
									logHealthCheckDotCounter++;
									if (logHealthCheckDotCounter == 100000) logHealthCheckDotCounter = 0;
								}
								dataReader.Close();
								dataReader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.chval,cstwh,Orphans");

					}

					// Checks cj_loc alone against cware.cw_code. This can report rows the cstwh
					// check did not, and the reverse.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("cj_loc")) // Stock Location
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.chval,cware,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						var parentFieldNames = Database.GetAllFieldNames("cware", "chval");

						if (parentFieldNames.Contains("cw_code"))
						{
							// Same join pattern as above with a single key. Rows with an empty
							// cj_loc are excluded.
							var dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM chval child LEFT OUTER JOIN cware parent on child.cj_loc == parent.cw_code where IsNull(parent.cw_code) and (child.cj_loc != \"\") ", "chval");

							if (dataReader != null)
							{
								int logHealthCheckDotCounter = 0;
								while (dataReader.Read())
								{
									HealthCheckerFeedback.LogTableError("chval", dataReader, $"Referential integrity issue. No matching record can be found in 'cware' for foreign key '{dataReader["cj_loc"].ToKeyDisplayText()}'", "id", "ID", logHealthCheckDotCounter == 0);
									logHealthCheckDotCounter++;
									if (logHealthCheckDotCounter == 100000) logHealthCheckDotCounter = 0;
								}
								dataReader.Close();
								dataReader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.chval,cware,Orphans");

					}

					// Checks cj_ref alone against cname.cn_ref.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("cj_ref")) // Trans Ref #
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.chval,cname,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						var parentFieldNames = Database.GetAllFieldNames("cname", "chval");

						if (parentFieldNames.Contains("cn_ref"))
						{
							// Rows with an empty cj_ref are excluded, and a null cn_ref after the
							// join marks an orphan.
							var dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM chval child LEFT OUTER JOIN cname parent on child.cj_ref == parent.cn_ref where IsNull(parent.cn_ref) and (child.cj_ref != \"\") ", "chval");

							if (dataReader != null)
							{
								int logHealthCheckDotCounter = 0;
								while (dataReader.Read())
								{
									// The counter resets at 100000 in the same way as the other
									// orphan and duplicate loops, so the last argument is true on
									// the first orphan and every 100000th.
									HealthCheckerFeedback.LogTableError("chval", dataReader, $"Referential integrity issue. No matching record can be found in 'cname' for foreign key '{dataReader["cj_ref"].ToKeyDisplayText()}'", "id", "ID", logHealthCheckDotCounter == 0);
									logHealthCheckDotCounter++;
									if (logHealthCheckDotCounter == 100000) logHealthCheckDotCounter = 0;
								}
								dataReader.Close();
								dataReader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.chval,cname,Orphans");

					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.chval,Orphans");
				}
			}

			// One final log entry for the feedback meter
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
