/*
 * Checks one table of a Foxpro company database, arhead, inside a single feedback phase and
 * reports problems through HealthCheckerFeedback. The method compares the table's real columns
 * with the enabled rules to decide which fields to check. It then reads every record once, looking
 * for values that cannot be read, very old dates, empty key fields and codes or numbers outside
 * their allowed sets. After that, grouped queries find repeated ae_entry and id values, and a left
 * outer join against nacnt finds account references with no parent record. The shared
 * ProcessCancelled flag is tested before each stage, and LogPhaseEnd runs even when the table does
 * not exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		/// <summary>
		/// Runs every arhead check in a fixed order: invalid values, then duplicates, then orphans.
		/// Each stage is bracketed by LogStartTime and LogEndTime calls with its own key, so those
		/// pairs must stay matched if a stage is moved or removed. Field lists are built only from
		/// columns that GetAllFieldNames reports, so a column missing from an older database is
		/// skipped rather than read.
		/// </summary>
		private void ValidateTable_arhead()
		{
			// Start of Phase ---------------------------------------------------
			HealthCheckerFeedback.LogPhaseStart("Table arhead", "arhead", "Recurring Entries");

			// Check the table exists ---------------------------
			if (Database.DoesTableExist("arhead"))
			{

				// Create an array of the fields in the table
				string[] fieldNamesArray = Database.GetAllFieldNames("arhead", "");

				// Create a list of the parameters to use when checking pii mask fields
				List<string> sensativeFieldNames = new List<string>();
				// A field is added only when the PIIMask rule is on and the column exists. The
				// read pass uses these fields only to prove the value can be read, and any field
				// that fails is left out of the key checks later.
				if (DoCheckRule(HealthCheckerRuleTypes.PIIMask) && fieldNamesArray.Contains("id"))
					sensativeFieldNames.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.PIIMask) && fieldNamesArray.Contains("ae_type"))
					sensativeFieldNames.Add("ae_type");
				if (DoCheckRule(HealthCheckerRuleTypes.PIIMask) && fieldNamesArray.Contains("ae_every"))
					sensativeFieldNames.Add("ae_every");
				if (DoCheckRule(HealthCheckerRuleTypes.PIIMask) && fieldNamesArray.Contains("ae_topost"))
					sensativeFieldNames.Add("ae_topost");
				if (DoCheckRule(HealthCheckerRuleTypes.PIIMask) && fieldNamesArray.Contains("ae_posted"))
					sensativeFieldNames.Add("ae_posted");

				// Create a list of the datetime field parameteres to use when reading
				List<KeyValuePair<int, string>> datetimeFieldNames = new List<KeyValuePair<int, string>>();
				// Each entry pairs a reader ordinal with a field name. The +1 allows for the recno
				// column that the reader's query puts before the table's own columns, so a field
				// at position 3 of fieldNamesArray is read at ordinal 4. These fields are added
				// only when OldDateCheck is on.
				if (DoCheckRule(HealthCheckerRuleTypes.OldDateCheck) && fieldNamesArray.Contains("datecreated"))
					datetimeFieldNames.Add(new KeyValuePair<int, string>(fieldNamesArray.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.OldDateCheck) && fieldNamesArray.Contains("datemodified"))
					datetimeFieldNames.Add(new KeyValuePair<int, string>(fieldNamesArray.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (DoCheckRule(HealthCheckerRuleTypes.OldDateCheck) && fieldNamesArray.Contains("ae_nxtpost"))
					datetimeFieldNames.Add(new KeyValuePair<int, string>(fieldNamesArray.GetArrayIndex("ae_nxtpost") + 1, "ae_nxtpost"));
				if (DoCheckRule(HealthCheckerRuleTypes.OldDateCheck) && fieldNamesArray.Contains("ae_lstpost"))
					datetimeFieldNames.Add(new KeyValuePair<int, string>(fieldNamesArray.GetArrayIndex("ae_lstpost") + 1, "ae_lstpost"));
				if (DoCheckRule(HealthCheckerRuleTypes.OldDateCheck) && fieldNamesArray.Contains("sq_crdate"))
					datetimeFieldNames.Add(new KeyValuePair<int, string>(fieldNamesArray.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
				if (DoCheckRule(HealthCheckerRuleTypes.OldDateCheck) && fieldNamesArray.Contains("sq_amdate"))
					datetimeFieldNames.Add(new KeyValuePair<int, string>(fieldNamesArray.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));

				// Create a list of the key fields for display to use when an empty value check occurs
				List<KeyValuePair<int, string>> keyFieldNames = new List<KeyValuePair<int, string>>();
				// Unlike the two lists above, this one is not gated by any rule. Every listed
				// column that exists is added, and each case in the switch below tests its own
				// rule. As a result the record pass runs whenever any of these columns is present,
				// even if all the value rules are off.
				if (fieldNamesArray.Contains("id"))
					keyFieldNames.Add(new KeyValuePair<int, string>(fieldNamesArray.GetArrayIndex("id") + 1, "id"));
				if (fieldNamesArray.Contains("datecreated"))
					keyFieldNames.Add(new KeyValuePair<int, string>(fieldNamesArray.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (fieldNamesArray.Contains("datemodified"))
					keyFieldNames.Add(new KeyValuePair<int, string>(fieldNamesArray.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (fieldNamesArray.Contains("state"))
					keyFieldNames.Add(new KeyValuePair<int, string>(fieldNamesArray.GetArrayIndex("state") + 1, "state"));
				if (fieldNamesArray.Contains("ae_entry"))
					keyFieldNames.Add(new KeyValuePair<int, string>(fieldNamesArray.GetArrayIndex("ae_entry") + 1, "ae_entry"));
				if (fieldNamesArray.Contains("ae_acnt"))
					keyFieldNames.Add(new KeyValuePair<int, string>(fieldNamesArray.GetArrayIndex("ae_acnt") + 1, "ae_acnt"));
				if (fieldNamesArray.Contains("ae_type"))
					keyFieldNames.Add(new KeyValuePair<int, string>(fieldNamesArray.GetArrayIndex("ae_type") + 1, "ae_type"));
				if (fieldNamesArray.Contains("ae_freq"))
					keyFieldNames.Add(new KeyValuePair<int, string>(fieldNamesArray.GetArrayIndex("ae_freq") + 1, "ae_freq"));
				if (fieldNamesArray.Contains("ae_every"))
					keyFieldNames.Add(new KeyValuePair<int, string>(fieldNamesArray.GetArrayIndex("ae_every") + 1, "ae_every"));
				if (fieldNamesArray.Contains("ae_topost"))
					keyFieldNames.Add(new KeyValuePair<int, string>(fieldNamesArray.GetArrayIndex("ae_topost") + 1, "ae_topost"));
				if (fieldNamesArray.Contains("ae_posted"))
					keyFieldNames.Add(new KeyValuePair<int, string>(fieldNamesArray.GetArrayIndex("ae_posted") + 1, "ae_posted"));

				// Check the table only if PIIMask or invalid values rules are enabled, or there are any old / PII date fields
				if (sensativeFieldNames.Count > 0 || datetimeFieldNames.Count > 0 || keyFieldNames.Count > 0)
				{
					// Start of Phase message ---------------------------------------
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

					// Start of Summary -----------------------------------------
					HealthCheckerFeedback.LogStartTime("DHC.Table.arhead,Summary,Invalid values");

					// Create a reader on the table
					System.Data.OleDb.OleDbDataReader currentDataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM arhead", "arhead", "");

					// Loop through the data in the reader
					if (currentDataReader != null)
					{
						// batchCounter counts sensitive-field reads across all records, not
						// records. firstRun is passed to each logging call and is cleared after
						// the first logged problem. rejectValue only receives values so that read
						// failures surface, and it is never used afterwards.
						int batchCounter = 0;
						bool firstRun = true;
						int batches = 0;
						string rejectValue = string.Empty;

						// main while loop
						while (!HealthCheckerFeedback.Result.ProcessCancelled && currentDataReader.Read())
						{
							// Hold the number of readable empty fields on this record
							List<string> emptyPIIAndFailedFields = new List<string>();

							// Count number of PII empty fields
							foreach (string fieldNameToCheck in sensativeFieldNames)
							{
								// The value is read only so that a provider failure is raised here
								// rather than during the key checks.
								try
								{
									// ToString forces the provider to convert the stored value,
									// which is where an oversized numeric value fails to convert.
									rejectValue = currentDataReader[fieldNameToCheck].ToString();
								}
								catch (InvalidOperationException exInvalidOperation)
								{
									// Matches the provider's exception text to give a clearer
									// message when a numeric value overflows its field. The test
									// depends on the exact wording of the provider message.
									if (exInvalidOperation.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("arhead", currentDataReader, "Cannot read value from 'arhead." + fieldNameToCheck + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "ae_entry", "Entry Number", firstRun);
									else
										HealthCheckerFeedback.LogTableError("arhead", currentDataReader, "Cannot read value from 'arhead." + fieldNameToCheck + "'. Reason: " + exInvalidOperation.Message + ".", "ae_entry", "Entry Number", firstRun);
									// Recording the field here makes the switch below skip it for
									// this record, which avoids a second, less helpful failure on
									// the same value.
									emptyPIIAndFailedFields.Add(fieldNameToCheck);
									firstRun = false;
								}
								catch (Exception ex)
								{
									// This branch logs the failure but does not add the field to
									// emptyPIIAndFailedFields, so the key checks still visit it.
									HealthCheckerFeedback.LogTableError("arhead", currentDataReader, "Cannot read value from 'arhead." + fieldNameToCheck + "'. Reason: " + ex.Message + ".", "ae_entry", "Entry Number", firstRun);
									firstRun = false;
								}

								// Feedback to show we are busy processing a very large table
								batchCounter++;
								// A progress message is written after every 100000 sensitive-field
								// reads. With five sensitive fields, that is one message every
								// 20000 records. If PIIMask is off, the counter never moves and no
								// batch messages appear.
								if (batchCounter == 100000)
								{
									batches++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batches));
									batchCounter = 0;
								}
							}

							// Determine the number of very old or PII dates on this record
							foreach (KeyValuePair<int, string> pairDateTimeParamters in datetimeFieldNames)
							{
								// Null dates are skipped here. Empty-value handling for
								// datecreated and datemodified happens in the switch below.
								if (!currentDataReader.IsDBNull(pairDateTimeParamters.Key))
								{
									// Dates before 1899 are reported in two bands. For example, a
									// year of 1600 is logged as an error because it is before
									// 1753, while 1850 is logged as a warning. Years from 1899
									// onward pass without comment. These calls always pass true as
									// the last argument, not firstRun.
									if (currentDataReader.GetDateTime(pairDateTimeParamters.Key).Year < 1899)
									{
										// Reads the value a second time to keep it for the message
										// and for the 1753 test.
										DateTime value = currentDataReader.GetDateTime(pairDateTimeParamters.Key);
										if (value.Year < 1753)
											HealthCheckerFeedback.LogTableError("arhead", currentDataReader, "Invalid date '" + value.ToString("dd/MM/yyyy") + "' in field '" + pairDateTimeParamters.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
										else
											HealthCheckerFeedback.LogTableWarning("arhead", currentDataReader, "Suspect date '" + value.ToString("dd/MM/yyyy") + "' in field '" + pairDateTimeParamters.Value + "'. Very old date encountered.", "id", "Unique ID", true);
									}
								}
							}

							// When state equals "2", empty-field problems on this record are
							// logged as warnings instead of errors. The && stops state from being
							// read when the column does not exist. A null state gives an empty
							// string from ToString, so it does not count as in progress.
							bool recIsInProgress = fieldNamesArray.Contains("state") && currentDataReader["state"].ToString() == "2";

							// Determine if we have any empty fields on this record
							foreach (KeyValuePair<int, string> pairNameValue in keyFieldNames)
							{
								// Skips fields whose read already failed above, so the same value
								// is not reported twice.
								if (!emptyPIIAndFailedFields.Contains(pairNameValue.Value))
								{
									// Each case tests its own rule and its own idea of empty,
									// matched to the column type noted in the trailing comment.
									switch (pairNameValue.Value)
									{
										// A null id is always reported. A zero id is reported only
										// outside a pre-migration check, so during pre-migration
										// only nulls are flagged.
										case "id":                             // C
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueCheck) &&
												(currentDataReader.IsDBNull(pairNameValue.Key) || (currentDataReader.GetDecimalSafe(pairNameValue.Key) == 0 &&
												!IsPreMigrationHealthCheck)))
											{
												// This downgrade to a warning depends on
												// recIsInProgress, which was computed once for the
												// record before the loop.
												if (recIsInProgress)
													HealthCheckerFeedback.LogTableWarning("arhead", currentDataReader, "Field 'arhead.id' value is empty but should have a value", "ae_entry", "Entry Number", firstRun);
												else
													HealthCheckerFeedback.LogTableError("arhead", currentDataReader, "Field 'arhead.id' value is empty but should have a value", "ae_entry", "Entry Number", firstRun);
												firstRun = false;
											}
											break;
										// Empty means null or equal to VariantBlankDate, a value
										// held by the base class. A date that is merely old is
										// handled by the date loop above, not here.
										case "datecreated":                     // D
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueCheck) &&
												(currentDataReader.IsDBNull(pairNameValue.Key) || currentDataReader.GetDateTime(pairNameValue.Key) == VariantBlankDate))
											{
												if (recIsInProgress)
													HealthCheckerFeedback.LogTableWarning("arhead", currentDataReader, "Field 'arhead.datecreated' value is empty but should have a value", "ae_entry", "Entry Number", firstRun);
												else
													HealthCheckerFeedback.LogTableError("arhead", currentDataReader, "Field 'arhead.datecreated' value is empty but should have a value", "ae_entry", "Entry Number", firstRun);
												firstRun = false;
											}
											break;
										// Uses the same emptiness test as datecreated: null or
										// VariantBlankDate.
										case "datemodified":                     // D
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueCheck) &&
												(currentDataReader.IsDBNull(pairNameValue.Key) || currentDataReader.GetDateTime(pairNameValue.Key) == VariantBlankDate))
											{
												if (recIsInProgress)
													HealthCheckerFeedback.LogTableWarning("arhead", currentDataReader, "Field 'arhead.datemodified' value is empty but should have a value", "ae_entry", "Entry Number", firstRun);
												else
													HealthCheckerFeedback.LogTableError("arhead", currentDataReader, "Field 'arhead.datemodified' value is empty but should have a value", "ae_entry", "Entry Number", firstRun);
												firstRun = false;
											}
											break;
										// Empty means null or zero. In either case recIsInProgress
										// is false, because state is not "2", so the warning
										// branch cannot be reached and this is always logged as an
										// error.
										case "state":                           // I
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueCheck) &&
												(currentDataReader.IsDBNull(pairNameValue.Key) || currentDataReader.GetInt16Safe(pairNameValue.Key) == 0))
											{
												if (recIsInProgress)
													HealthCheckerFeedback.LogTableWarning("arhead", currentDataReader, "Field 'arhead.state' value is empty but should have a value", "ae_entry", "Entry Number", firstRun);
												else
													HealthCheckerFeedback.LogTableError("arhead", currentDataReader, "Field 'arhead.state' value is empty but should have a value", "ae_entry", "Entry Number", firstRun);
												firstRun = false;
											}
											break;
										// Empty means null or a value that GetStringSafe returns
										// as an empty string.
										case "ae_entry":                        // C
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueCheck) &&
												(currentDataReader.IsDBNull(pairNameValue.Key) || currentDataReader.GetStringSafe(pairNameValue.Key) == ""))
											{
												if (recIsInProgress)
													HealthCheckerFeedback.LogTableWarning("arhead", currentDataReader, "Field 'arhead.ae_entry' value is empty but should have a value", "ae_entry", "Entry Number", firstRun);
												else
													HealthCheckerFeedback.LogTableError("arhead", currentDataReader, "Field 'arhead.ae_entry' value is empty but should have a value", "ae_entry", "Entry Number", firstRun);
												firstRun = false;
											}
											break;
										// Uses the same emptiness test as ae_entry.
										case "ae_acnt":                        // C
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueCheck) &&
												(currentDataReader.IsDBNull(pairNameValue.Key) || currentDataReader.GetStringSafe(pairNameValue.Key) == ""))
											{
												if (recIsInProgress)
													HealthCheckerFeedback.LogTableWarning("arhead", currentDataReader, "Field 'arhead.ae_acnt' value is empty but should have a value", "ae_entry", "Entry Number", firstRun);
												else
													HealthCheckerFeedback.LogTableError("arhead", currentDataReader, "Field 'arhead.ae_acnt' value is empty but should have a value", "ae_entry", "Entry Number", firstRun);
												firstRun = false;
											}
											break;
										// ae_type goes through up to three independent rules, so
										// one value can be logged more than once. For example, 12
										// gives an unrecognized-code warning and also a maximum
										// error. Zero gets only the code warning, because the
										// range checks skip zero. Nine is an unrecognized code,
										// but it does not exceed the maximum of 9.
										case "ae_type":                  // I
											if (DoCheckRule(HealthCheckerRuleTypes.AllowedCodes))
											{
												if (!currentDataReader.IsDBNull(pairNameValue.Key))
												{
													// The value is read as a decimal, and the code set
													// is compared numerically against 1 to 8.
													decimal value = currentDataReader.GetDecimalSafe(pairNameValue.Key);
													if (value != 1 && value != 2 && value != 3 && value != 4 && value != 5 && value != 6 && value != 7 && value != 8)
													{
														HealthCheckerFeedback.LogTableWarning("arhead", currentDataReader, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'arhead." + pairNameValue.Value + "'. Recognized codes are '1, 2, 3, 4, 5, 6, 7, 8'", "ae_entry", "Entry Number", firstRun);
														firstRun = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
											{
												if (!currentDataReader.IsDBNull(pairNameValue.Key))
												{
													decimal value = currentDataReader.GetDecimalSafe(pairNameValue.Key);
													decimal minimum = 0m;
													// The value != 0 guard means zero is never treated
													// as out of range. The comparison itself is done by
													// FieldValueIsLess on the reader, not on the decimal
													// read above.
													if (value != 0 && currentDataReader.FieldValueIsLess(pairNameValue.Key, minimum))
													{
														HealthCheckerFeedback.LogTableError("arhead", currentDataReader, $"Field 'arhead.ae_type' value '{value}' is less than the allowed minimum value '0' that should be stored in the database field", "ae_entry", "Entry Number", firstRun);
														firstRun = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
											{
												if (!currentDataReader.IsDBNull(pairNameValue.Key))
												{
													decimal value = currentDataReader.GetDecimalSafe(pairNameValue.Key);
													decimal maximum = 9;
													// The limit of 9 is inclusive. Only values above 9,
													// tested by FieldValueIsGreater, are reported.
													if (value != 0 && currentDataReader.FieldValueIsGreater(pairNameValue.Key, maximum))
													{
														HealthCheckerFeedback.LogTableError("arhead", currentDataReader, $"Field 'arhead.ae_type' value '{value}' is greater than the allowed maximum value '9' that should be stored in the database field", "ae_entry", "Entry Number", firstRun);
														firstRun = false;
													}
												}
											}
											break;
										// Any non-null value other than exactly D, M or W is
										// reported as a warning. That includes lower-case letters
										// and blanks, because the comparison is an exact string
										// match.
										case "ae_freq":                  // C
											if (DoCheckRule(HealthCheckerRuleTypes.AllowedCodes))
											{
												if (!currentDataReader.IsDBNull(pairNameValue.Key))
												{
													string value = currentDataReader.GetStringSafe(pairNameValue.Key);
													if (value != "D" && value != "M" && value != "W")
													{
														HealthCheckerFeedback.LogTableWarning("arhead", currentDataReader, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'arhead." + pairNameValue.Value + "'. Recognized codes are 'D, M, W'", "ae_entry", "Entry Number", firstRun);
														firstRun = false;
													}
												}
											}
											break;
										// The allowed range runs from -99 to 999, with both ends
										// allowed. For example, -100 and 1000 are errors, while 0
										// is never checked.
										case "ae_every":                  // N
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
											{
												if (!currentDataReader.IsDBNull(pairNameValue.Key))
												{
													decimal value = currentDataReader.GetDecimalSafe(pairNameValue.Key);
													decimal minimum = -99;
													if (value != 0 && currentDataReader.FieldValueIsLess(pairNameValue.Key, minimum))
													{
														HealthCheckerFeedback.LogTableError("arhead", currentDataReader, $"Field 'arhead.ae_every' value '{value}' is less than the allowed minimum value '-99' that should be stored in the database field", "ae_entry", "Entry Number", firstRun);
														firstRun = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
											{
												if (!currentDataReader.IsDBNull(pairNameValue.Key))
												{
													decimal value = currentDataReader.GetDecimalSafe(pairNameValue.Key);
													decimal maximum = 999;
													if (value != 0 && currentDataReader.FieldValueIsGreater(pairNameValue.Key, maximum))
													{
														HealthCheckerFeedback.LogTableError("arhead", currentDataReader, $"Field 'arhead.ae_every' value '{value}' is greater than the allowed maximum value '999' that should be stored in the database field", "ae_entry", "Entry Number", firstRun);
														firstRun = false;
													}
												}
											}
											break;
										// Uses the same -99 to 999 range and zero exemption as
										// ae_every.
										case "ae_topost":                  // N
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
											{
												if (!currentDataReader.IsDBNull(pairNameValue.Key))
												{
													decimal value = currentDataReader.GetDecimalSafe(pairNameValue.Key);
													decimal minimum = -99;
													if (value != 0 && currentDataReader.FieldValueIsLess(pairNameValue.Key, minimum))
													{
														HealthCheckerFeedback.LogTableError("arhead", currentDataReader, $"Field 'arhead.ae_topost' value '{value}' is less than the allowed minimum value '-99' that should be stored in the database field", "ae_entry", "Entry Number", firstRun);
														firstRun = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
											{
												if (!currentDataReader.IsDBNull(pairNameValue.Key))
												{
													decimal value = currentDataReader.GetDecimalSafe(pairNameValue.Key);
													decimal maximum = 999;
													if (value != 0 && currentDataReader.FieldValueIsGreater(pairNameValue.Key, maximum))
													{
														HealthCheckerFeedback.LogTableError("arhead", currentDataReader, $"Field 'arhead.ae_topost' value '{value}' is greater than the allowed maximum value '999' that should be stored in the database field", "ae_entry", "Entry Number", firstRun);
														firstRun = false;
													}
												}
											}
											break;
										// Uses the same -99 to 999 range and zero exemption as
										// ae_every and ae_topost.
										case "ae_posted":                  // N
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
											{
												if (!currentDataReader.IsDBNull(pairNameValue.Key))
												{
													decimal value = currentDataReader.GetDecimalSafe(pairNameValue.Key);
													decimal minimum = -99;
													if (value != 0 && currentDataReader.FieldValueIsLess(pairNameValue.Key, minimum))
													{
														HealthCheckerFeedback.LogTableError("arhead", currentDataReader, $"Field 'arhead.ae_posted' value '{value}' is less than the allowed minimum value '-99' that should be stored in the database field", "ae_entry", "Entry Number", firstRun);
														firstRun = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
											{
												if (!currentDataReader.IsDBNull(pairNameValue.Key))
												{
													decimal value = currentDataReader.GetDecimalSafe(pairNameValue.Key);
													decimal maximum = 999;
													if (value != 0 && currentDataReader.FieldValueIsGreater(pairNameValue.Key, maximum))
													{
														HealthCheckerFeedback.LogTableError("arhead", currentDataReader, $"Field 'arhead.ae_posted' value '{value}' is greater than the allowed maximum value '999' that should be stored in the database field", "ae_entry", "Entry Number", firstRun);
														firstRun = false;
													}
												}
											}
											break;
									}
								}
							}
						}

						// Finished with the reader so close ---------------------------
						currentDataReader.Close();
						// Setting the reader to null after closing it marks that it is finished
						// with. The duplicate and orphan stages below open their own readers.
						currentDataReader = null;
					}

					// This end-time call runs even when the reader could not be created, so it
					// always matches the start-time call above.
					HealthCheckerFeedback.LogEndTime("DHC.Table.arhead,Summary,Invalid values");
				}

				//// Table duplicate checks ------------------------------------------
				if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
				{
					// Start of Summary -----------------------------------------
					HealthCheckerFeedback.LogStartTime("DHC.Table.arhead,Summary,Duplicates");

					// The GROUP BY query returns one row for each ae_entry value that appears more
					// than once. A value stored three times therefore produces one error, not
					// three.
					if (!HealthCheckerFeedback.Result.ProcessCancelled &&
						fieldNamesArray.Contains("ae_entry"))
					{
						// Feedback ---------------------------------------
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						// Create a reader on the parent table
						System.Data.OleDb.OleDbDataReader currentDataReader = Database.GetDataReader("SELECT ae_entry, count(*) FROM arhead GROUP BY ae_entry HAVING count(*) > 1", "arhead", "");

						// Loop through the data in the reader
						if (currentDataReader != null)
						{
							// Here batchCounter only decides the last logging argument. It is true
							// for the first row and again after every 100000 rows, when the
							// counter resets. No progress message is written in this loop.
							int batchCounter = 0;
							// This loop does not test ProcessCancelled, so once started it reads
							// every duplicate group.
							while (currentDataReader.Read())
							{
								// Log the error
								HealthCheckerFeedback.LogTableError("arhead", currentDataReader, "Duplicate values '" + currentDataReader.GetExpression("ae_entry") + "' found in 'ae_entry'. This should be unique.", "ae_entry", "Entry Number", batchCounter == 0);

								// Feedback to show we are busy processing a very large table
								batchCounter++;
								if (batchCounter == 100000)
									batchCounter = 0;
							}

							// Finished with the reader so close ---------------------------
							currentDataReader.Close();
							currentDataReader = null;
						}
					}

					// Duplicate id values are not checked in a pre-migration run. This matches the
					// id empty check, which ignores zero ids in that mode.
					if (!HealthCheckerFeedback.Result.ProcessCancelled &&
						!IsPreMigrationHealthCheck &&
						fieldNamesArray.Contains("id"))
					{
						// Feedback ---------------------------------------
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						// Create a reader on the parent table
						System.Data.OleDb.OleDbDataReader currentDataReader = Database.GetDataReader("SELECT id, count(*) FROM arhead GROUP BY id HAVING count(*) > 1", "arhead", "");

						// Loop through the data in the reader
						if (currentDataReader != null)
						{
							// Works like the ae_entry counter above. It marks the first row and
							// every 100000th row after it.
							int batchCounter = 0;
							while (currentDataReader.Read())
							{
								// Log the error
								HealthCheckerFeedback.LogTableError("arhead", currentDataReader, "Duplicate values '" + currentDataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", batchCounter == 0);

								// Feedback to show we are busy processing a very large table
								batchCounter++;
								if (batchCounter == 100000)
									batchCounter = 0;
							}

							// Finished with the reader so close ---------------------------
							currentDataReader.Close();
							currentDataReader = null;
						}
					}

					// Closes the duplicates summary for both queries. It runs even when
					// cancellation skipped them.
					HealthCheckerFeedback.LogEndTime("DHC.Table.arhead,Summary,Duplicates");
				}

				//// Orphan checking (RIC) ------------------------------------------
				if (DoCheckRule(HealthCheckerRuleTypes.CheckForOrphanRecords))
				{
					
					// Table Primary and Foreign keys ---------------------
					if (!HealthCheckerFeedback.Result.ProcessCancelled &&
						fieldNamesArray.Contains("ae_acnt") &&
						fieldNamesArray.Contains("ae_cntr"))
					{
						// Start of Summary -----------------------------------------
						HealthCheckerFeedback.LogStartTime("DHC.Table.arhead,nacnt,Orphans");

						// Feedback ---------------------------------------
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

						// Get the fields of the parent table
						string[] parentFieldNamesArray = Database.GetAllFieldNames("nacnt", "arhead");

						// Check that the fields exist in the parent table
						if (parentFieldNamesArray.Contains("na_acnt") &&
							parentFieldNamesArray.Contains("na_cntr"))
						{
							// Create a reader on the parent table
							System.Data.OleDb.OleDbDataReader currentDataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM arhead child LEFT OUTER JOIN nacnt parent on child.ae_acnt+child.ae_cntr == parent.na_acnt+parent.na_cntr where IsNull(parent.na_acnt) and (child.ae_acnt != \"\" or child.ae_cntr != \"\") ", "arhead", "");

							// Loop through the data in the reader
							if (currentDataReader != null)
							{
								// The query joins on the concatenation of account and counter,
								// ae_acnt+ae_cntr against na_acnt+na_cntr. A null na_acnt marks a
								// record with no parent. Records where both child fields are blank
								// are excluded, so an unassigned account is not reported as an
								// orphan.
								int batchCounter = 0;
								while (currentDataReader.Read())
								{
									// Log the error
									HealthCheckerFeedback.LogTableError("arhead", currentDataReader, "Referential integrity issue. No matching record can be found in 'nacnt' for foreign key '" + currentDataReader["ae_acnt"].ToKeyDisplayText() + "|" + currentDataReader["ae_cntr"].ToKeyDisplayText() + "'", "ae_entry", "Entry Number", batchCounter == 0);

									// Feedback to show we are busy processing a very large table
									batchCounter++;
									// As in the duplicate loops, the counter only controls the
									// first-row flag passed to the logger and resets every 100000
									// rows.
									if (batchCounter == 100000)
										batchCounter = 0;
								}

								// Finished with the reader so close ---------------------------
								currentDataReader.Close();
								// The reader is closed before the end-time call below, so the
								// nacnt orphan summary covers the complete read.
								currentDataReader = null;
							}
						}

						// End of Summary -------------------------------------------
						HealthCheckerFeedback.LogEndTime("DHC.Table.arhead,nacnt,Orphans");
					}

					// Finished with table RIC checking --------------------
					HealthCheckerFeedback.LogEndTime("DHC.Table.arhead,Orphans");
				}
			}

			// Finished with the phase ------------------------------
			HealthCheckerFeedback.LogPhaseEnd();

		}

	}

}
