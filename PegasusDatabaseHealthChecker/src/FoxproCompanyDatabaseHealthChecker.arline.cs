/*
 * Validates the rows of the arline table and reports each problem through HealthCheckerFeedback,
 * in three stages that run only when the table exists. The first stage builds lists of field
 * positions from the table's field names and, if any list is non-empty, reads every row once to
 * test required-field reads, very old dates, empty mandatory values, numeric ranges and string
 * patterns. After migration only, the second stage groups on id to report key values that occur
 * more than once. The third stage left-joins each parent table whose key field exists and reports
 * rows whose non-empty foreign key finds no match. Each stage checks the shared cancel flag before
 * it starts, and most stages bracket their work with start and end timings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Text.RegularExpressions;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class FoxproCompanyDatabaseHealthChecker
	{
		/// <summary>
		/// Runs stages A, B and C in that order, and all three sit inside the table-exists test, so
		/// a missing table produces only the phase start and end messages. The method takes no
		/// input; it reads the table through Database, takes its rule switches from DoCheckRule and
		/// IsPreMigrationHealthCheck, and sends every finding to HealthCheckerFeedback. The name
		/// list fetched at the start of stage A is reused by stages B and C, so those stages skip
		/// any field the table lacks.
		/// </summary>
		private void ValidateTable_arline()
		{
			// Tell the user the table being processed
			HealthCheckerFeedback.LogPhaseStart("Table arline", "arline", "Recurring Trans");


			#region A. Check the required fields are present

			{
				// Check the table exists
				if (Database.DoesTableExist("arline"))
				{
					// Get the list of field names
					var fieldNames = Database.GetAllFieldNames("arline", "");

					// Check for missing required fields
					var missingRequiredFields = new List<string>();
					// A name goes into missingRequiredFields only when the IsRequiredField rule is
					// on and fieldNames contains that name. The row loop then reads each listed
					// field by name on every row, and a failed read is reported as an error for
					// that row.
					if (DoCheckRule(HealthCheckerRuleTypes.IsRequiredField) && fieldNames.Contains(@"id")) missingRequiredFields.Add(@"id");
					if (DoCheckRule(HealthCheckerRuleTypes.IsRequiredField) && fieldNames.Contains(@"at_line")) missingRequiredFields.Add(@"at_line");
					if (DoCheckRule(HealthCheckerRuleTypes.IsRequiredField) && fieldNames.Contains(@"at_fcdec")) missingRequiredFields.Add(@"at_fcdec");
					if (DoCheckRule(HealthCheckerRuleTypes.IsRequiredField) && fieldNames.Contains(@"at_value")) missingRequiredFields.Add(@"at_value");
					if (DoCheckRule(HealthCheckerRuleTypes.IsRequiredField) && fieldNames.Contains(@"at_disc")) missingRequiredFields.Add(@"at_disc");
					if (DoCheckRule(HealthCheckerRuleTypes.IsRequiredField) && fieldNames.Contains(@"at_vatval")) missingRequiredFields.Add(@"at_vatval");

					// Field indexes we will need
					var dateFieldIndexes = new List<KeyValuePair<int, string>>();
					// Date positions are gathered only when the TypeVFP rule is on. Each position
					// is offset by one because the row query below puts recno ahead of the table's
					// own columns, so a field at index 0 of fieldNames is read at ordinal 1. The
					// string half of each pair is the field name used in messages.
					if (DoCheckRule(HealthCheckerRuleTypes.TypeVFP) && fieldNames.Contains(@"datecreated")) dateFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"datecreated") + 1, "datecreated"));
					if (DoCheckRule(HealthCheckerRuleTypes.TypeVFP) && fieldNames.Contains(@"datemodified")) dateFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"datemodified") + 1, "datemodified"));
					if (DoCheckRule(HealthCheckerRuleTypes.TypeVFP) && fieldNames.Contains(@"at_ccddate")) dateFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"at_ccddate") + 1, "at_ccddate"));
					if (DoCheckRule(HealthCheckerRuleTypes.TypeVFP) && fieldNames.Contains(@"sq_crdate")) dateFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"sq_crdate") + 1, "sq_crdate"));
					if (DoCheckRule(HealthCheckerRuleTypes.TypeVFP) && fieldNames.Contains(@"sq_amdate")) dateFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"sq_amdate") + 1, "sq_amdate"));


					// Check for default field values (all mandatory fields). Unfortunately we have to run through all rows of the dataset as DateTime.MinValue is a valid value and means blank in VFP
					var invalidValueFieldIndexes = new List<KeyValuePair<int, string>>();
					// These entries are added whenever the field exists, with no rule test. The
					// IsMandatory, MinValue, MaxValue and StringFormat rules are tested for every
					// row inside the switch below, so turning a rule off skips its check but still
					// leaves the field in this list.
					if (fieldNames.Contains(@"id")) invalidValueFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"id") + 1, "id"));
					if (fieldNames.Contains(@"datecreated")) invalidValueFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"datecreated") + 1, "datecreated"));
					if (fieldNames.Contains(@"datemodified")) invalidValueFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"datemodified") + 1, "datemodified"));
					if (fieldNames.Contains(@"state")) invalidValueFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"state") + 1, "state"));
					if (fieldNames.Contains(@"at_entry")) invalidValueFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"at_entry") + 1, "at_entry"));
					if (fieldNames.Contains(@"at_line")) invalidValueFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"at_line") + 1, "at_line"));
					if (fieldNames.Contains(@"at_acnt")) invalidValueFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"at_acnt") + 1, "at_acnt"));
					if (fieldNames.Contains(@"at_cbtype")) invalidValueFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"at_cbtype") + 1, "at_cbtype"));
					if (fieldNames.Contains(@"at_fcdec")) invalidValueFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"at_fcdec") + 1, "at_fcdec"));
					if (fieldNames.Contains(@"at_value")) invalidValueFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"at_value") + 1, "at_value"));
					if (fieldNames.Contains(@"at_disc")) invalidValueFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"at_disc") + 1, "at_disc"));
					if (fieldNames.Contains(@"at_vatval")) invalidValueFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"at_vatval") + 1, "at_vatval"));
					if (fieldNames.Contains(@"at_sort")) invalidValueFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"at_sort") + 1, "at_sort"));
					if (fieldNames.Contains(@"at_bic")) invalidValueFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"at_bic") + 1, "at_bic"));
					if (fieldNames.Contains(@"at_iban")) invalidValueFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"at_iban") + 1, "at_iban"));


					// The full row scan runs when at least one of the three lists has an entry. If
					// all three are empty, no rows are read and stage A logs no timing, but stages
					// B and C still run.
					if (missingRequiredFields.Count > 0 || dateFieldIndexes.Count > 0 || invalidValueFieldIndexes.Count > 0)
					{
						// Log the phase
						HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

						// Record start time
						HealthCheckerFeedback.LogStartTime("DHC.Table.arline,Summary,Invalid values");

						// Check the invalid field values
						var odr = Database.GetDataReader(@"SELECT RecNo() as recno, * FROM arline", "arline", "");
						// A null reader skips the row loop. The end time below is still logged, so
						// the timing pair stays matched.
						if (odr != null)
						{
							// Loop through the records
							var subsetCount = 0;
							// firstError is passed to each logging call in this pass and is
							// cleared after the first issue is logged, so only the first logged
							// issue of the pass gets true. The date checks below are the
							// exception: they always pass true.
							var firstError = true;
							// currentBatch numbers the progress messages, and subsetCount counts
							// toward the next one. key holds the last value read, but only the
							// read itself is used.
							var currentBatch = 0;
							string key = string.Empty;
							// The cancel flag is tested before each row, so a cancel stops the
							// scan at the next row and the reader is still closed below.
							while (!HealthCheckerFeedback.Result.ProcessCancelled && odr.Read())
							{
								// Get missing required field values
								var subsetFieldNames = new List<string>();
								// subsetFieldNames is rebuilt for each row. It collects the
								// required fields that could not be read on this row, so the
								// switch below skips them for this row only.
								foreach (var missingRequiredField in missingRequiredFields)
								{
									// Missing required field values
									try
									{
										// Converting the value to a string makes the provider
										// decode it, so a value the provider cannot read raises an
										// exception here and does not surface later in the switch.
										key = odr[missingRequiredField].ToString();
									}
									catch (InvalidOperationException ioe)
									{
										// The provider reports a decimal that it cannot convert
										// with this message, so it gets a clearer text suggesting
										// the stored value is too large for the field.
										if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
										{
											HealthCheckerFeedback.LogTableError("arline", odr, string.Format("Cannot read value from '{0}.{1}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "arline", missingRequiredField), "id", "Id", firstError);
										}
										else
										{
											HealthCheckerFeedback.LogTableError("arline", odr, string.Format("Cannot read value from '{0}.{1}'. Reason: {2}.", "arline", missingRequiredField, ioe.Message), "id", "Id", firstError);
										}
										// Only an InvalidOperationException adds the field to this
										// row's skip list. Any other exception is logged below
										// without adding it, so that field still goes through its
										// checks in the switch.
										subsetFieldNames.Add(missingRequiredField);
										firstError = false;
									}
									catch (Exception ex)
									{
										HealthCheckerFeedback.LogTableError("arline", odr, string.Format("Cannot read value from '{0}.{1}'. Reason: {2}.", "arline", missingRequiredField, ex.Message), "id", "Id", firstError);
										firstError = false;
									}

									// Increment subset count
									subsetCount++;
									// subsetCount rises once per required-field read, not once per
									// row. With two listed fields, 50,000 rows make 100,000 reads,
									// which produces the message for batch 1 and resets the count
									// to zero.
									if (subsetCount == 100000)
									{
										currentBatch++;
										HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", currentBatch));
										subsetCount = 0;
									}
								}

								// Date fields are checked for very old values
								foreach (var idx in dateFieldIndexes)
								{
									// Check for very old dates
									if (!odr.IsDBNull(idx.Key) && odr.GetDateTime(idx.Key).Year < 1899)
									{
										// The date is read again only for rows already under year
										// 1899. A year below 1753 is an error, for example 1700. A
										// year from 1753 to 1898 is a warning, for example 1850. A
										// year of 1899 or later is not reported.
										var dateValue = odr.GetDateTime(idx.Key);
										if (dateValue.Year < 1753)
										{
											HealthCheckerFeedback.LogTableError("arline", odr, string.Format("Invalid date '{0}' in field '{1}'. Cannot have a date prior to 01/01/1753.", dateValue.ToString("dd/MM/yyyy"), idx.Value), "id", "Unique ID", true);
										}
										else
										{
											HealthCheckerFeedback.LogTableWarning("arline", odr, string.Format("Suspect date '{0}' in field '{1}'. Very old date encountered.", dateValue.ToString("dd/MM/yyyy"), idx.Value), "id", "Unique ID", true);
										}
									}
								}

								// Retrieve the state only once
								var stateEqualTwo = fieldNames.Contains(@"state") && odr["state"].ToString() == "2";

								// Get all the other invalid field values
								foreach (var invalidValueFieldIndex in invalidValueFieldIndexes)
								{
									// Skips a field whose read failed on this row, so the same bad
									// value is not reported a second time by a check that would
									// fail on it.
									if (!subsetFieldNames.Contains(invalidValueFieldIndex.Value))
									{
										// Each case repeats its rule test for every row. The cases
										// come in four kinds: empty-value checks under
										// IsMandatory, range checks under MinValue and MaxValue,
										// and pattern checks under StringFormat. A name with no
										// case falls through to default and is not checked.
										switch (invalidValueFieldIndex.Value)
										{
											case "id":
												#region id
												if (DoCheckRule(HealthCheckerRuleTypes.IsMandatory))
												{
													// Because && binds tighter than ||, a null id is
													// always reported, while an id of zero is reported
													// only when this is not a pre-migration check. For
													// example, a pre-migration run with id 0 logs
													// nothing.
													if (odr.IsDBNull(invalidValueFieldIndex.Key) || odr.GetDecimalSafe(invalidValueFieldIndex.Key) == 0.0M && !IsPreMigrationHealthCheck)
													{
														// A check to see if this is a state equals 2 record
														if (stateEqualTwo)
														{
															// Rows whose state reads as "2" get a warning rather
															// than an error for an empty mandatory field. Every
															// other state value, including null, gets an error.
															HealthCheckerFeedback.LogTableWarning("arline", odr, string.Format("Field '{0}.{1}' value is empty but should have a value", "arline", "id"), "id", "Id", firstError);
														}
														else
														{
															HealthCheckerFeedback.LogTableError("arline", odr, string.Format("Field '{0}.{1}' value is empty but should have a value", "arline", "id"), "id", "Id", firstError);
														}

														firstError = false;
													}
												}
												#endregion
												break;
											case "datecreated":
												#region datecreated
												if (DoCheckRule(HealthCheckerRuleTypes.IsMandatory))
												{
													// A null date or one equal to VariantBlankDate
													// counts as empty. An old but non-blank date is left
													// to the date checks above.
													if (odr.IsDBNull(invalidValueFieldIndex.Key) || odr.GetDateTime(invalidValueFieldIndex.Key) == VariantBlankDate)
													{
														// A check to see if this is a state equals 2 record
														if (stateEqualTwo)
														{
															HealthCheckerFeedback.LogTableWarning("arline", odr, string.Format("Field '{0}.{1}' value is empty but should have a value", "arline", "datecreated"), "id", "Id", firstError);
														}
														else
														{
															HealthCheckerFeedback.LogTableError("arline", odr, string.Format("Field '{0}.{1}' value is empty but should have a value", "arline", "datecreated"), "id", "Id", firstError);
														}

														firstError = false;
													}
												}
												#endregion
												break;
											case "datemodified":
												#region datemodified
												if (DoCheckRule(HealthCheckerRuleTypes.IsMandatory))
												{
													if (odr.IsDBNull(invalidValueFieldIndex.Key) || odr.GetDateTime(invalidValueFieldIndex.Key) == VariantBlankDate)
													{
														// A check to see if this is a state equals 2 record
														if (stateEqualTwo)
														{
															HealthCheckerFeedback.LogTableWarning("arline", odr, string.Format("Field '{0}.{1}' value is empty but should have a value", "arline", "datemodified"), "id", "Id", firstError);
														}
														else
														{
															HealthCheckerFeedback.LogTableError("arline", odr, string.Format("Field '{0}.{1}' value is empty but should have a value", "arline", "datemodified"), "id", "Id", firstError);
														}

														firstError = false;
													}
												}
												#endregion
												break;
											case "state":
												#region state
												if (DoCheckRule(HealthCheckerRuleTypes.IsMandatory))
												{
													// A null state or a state of zero counts as empty.
													// Because zero is not "2", an empty state is always
													// logged as an error, never as a warning.
													if (odr.IsDBNull(invalidValueFieldIndex.Key) || odr.GetInt16Safe(invalidValueFieldIndex.Key) == 0)
													{
														// A check to see if this is a state equals 2 record
														if (stateEqualTwo)
														{
															HealthCheckerFeedback.LogTableWarning("arline", odr, string.Format("Field '{0}.{1}' value is empty but should have a value", "arline", "state"), "id", "Id", firstError);
														}
														else
														{
															HealthCheckerFeedback.LogTableError("arline", odr, string.Format("Field '{0}.{1}' value is empty but should have a value", "arline", "state"), "id", "Id", firstError);
														}

														firstError = false;
													}
												}
												#endregion
												break;
											case "at_entry":
												#region at_entry
												if (DoCheckRule(HealthCheckerRuleTypes.IsMandatory))
												{
													// Text fields count as empty when they are null or
													// when GetStringSafe returns an empty string.
													if (odr.IsDBNull(invalidValueFieldIndex.Key) || odr.GetStringSafe(invalidValueFieldIndex.Key) == "")
													{
														// A check to see if this is a state equals 2 record
														if (stateEqualTwo)
														{
															HealthCheckerFeedback.LogTableWarning("arline", odr, string.Format("Field '{0}.{1}' value is empty but should have a value", "arline", "at_entry"), "id", "Id", firstError);
														}
														else
														{
															HealthCheckerFeedback.LogTableError("arline", odr, string.Format("Field '{0}.{1}' value is empty but should have a value", "arline", "at_entry"), "id", "Id", firstError);
														}

														firstError = false;
													}
												}
												#endregion
												break;
											case "at_line":
												#region at_line
												// at_line is accepted from -99999 to 999999. Null
												// and zero skip both bounds, so a row with 0 is
												// never reported, while -100000 fails the minimum
												// test and 1000000 fails the maximum test.
												if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
												{
													if (!odr.IsDBNull(invalidValueFieldIndex.Key))
													{
														var fieldValue = odr.GetDecimalSafe(invalidValueFieldIndex.Key);
														var validationValue = -99999M;
														// The comparison goes through FieldValueIsLess on
														// the column itself rather than on fieldValue.
														// fieldValue is used only to skip zero and to show
														// the value in the message.
														if (fieldValue != 0.0M && odr.FieldValueIsLess(invalidValueFieldIndex.Key, validationValue))
														{
															HealthCheckerFeedback.LogTableError("arline", odr, string.Format("Field '{0}.{1}' value '{2}' is less than the allowed minimum value '-99999' that should be stored in the database field", "arline", "at_line", fieldValue), "id", "Id", firstError);
															firstError = false;
														}
													}
												}
												// The maximum test reads the value again and runs on
												// its own, so one row can log at most one range
												// error here, since a value cannot be both below the
												// minimum and above the maximum.
												if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
												{
													if (!odr.IsDBNull(invalidValueFieldIndex.Key))
													{
														var fieldValue = odr.GetDecimalSafe(invalidValueFieldIndex.Key);
														var validationValue = 999999M;
														if (fieldValue != 0.0M && odr.FieldValueIsGreater(invalidValueFieldIndex.Key, validationValue))
														{
															HealthCheckerFeedback.LogTableError("arline", odr, string.Format("Field '{0}.{1}' value '{2}' is greater than the allowed maximum value '999999' that should be stored in the database field", "arline", "at_line", fieldValue), "id", "Id", firstError);
															firstError = false;
														}
													}
												}
												#endregion
												break;
											case "at_acnt":
												#region at_acnt
												if (DoCheckRule(HealthCheckerRuleTypes.IsMandatory))
												{
													if (odr.IsDBNull(invalidValueFieldIndex.Key) || odr.GetStringSafe(invalidValueFieldIndex.Key) == "")
													{
														// A check to see if this is a state equals 2 record
														if (stateEqualTwo)
														{
															HealthCheckerFeedback.LogTableWarning("arline", odr, string.Format("Field '{0}.{1}' value is empty but should have a value", "arline", "at_acnt"), "id", "Id", firstError);
														}
														else
														{
															HealthCheckerFeedback.LogTableError("arline", odr, string.Format("Field '{0}.{1}' value is empty but should have a value", "arline", "at_acnt"), "id", "Id", firstError);
														}

														firstError = false;
													}
												}
												#endregion
												break;
											case "at_cbtype":
												#region at_cbtype
												if (DoCheckRule(HealthCheckerRuleTypes.IsMandatory))
												{
													if (odr.IsDBNull(invalidValueFieldIndex.Key) || odr.GetStringSafe(invalidValueFieldIndex.Key) == "")
													{
														// A check to see if this is a state equals 2 record
														if (stateEqualTwo)
														{
															HealthCheckerFeedback.LogTableWarning("arline", odr, string.Format("Field '{0}.{1}' value is empty but should have a value", "arline", "at_cbtype"), "id", "Id", firstError);
														}
														else
														{
															HealthCheckerFeedback.LogTableError("arline", odr, string.Format("Field '{0}.{1}' value is empty but should have a value", "arline", "at_cbtype"), "id", "Id", firstError);
														}

														firstError = false;
													}
												}
												#endregion
												break;
											case "at_fcdec":
												#region at_fcdec
												// at_fcdec is accepted from 0 to 9. With zero
												// skipped, the minimum test reports only negative
												// values such as -1, and the maximum test reports
												// values such as 12.
												if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
												{
													if (!odr.IsDBNull(invalidValueFieldIndex.Key))
													{
														var fieldValue = odr.GetDecimalSafe(invalidValueFieldIndex.Key);
														var validationValue = 0M;
														if (fieldValue != 0.0M && odr.FieldValueIsLess(invalidValueFieldIndex.Key, validationValue))
														{
															HealthCheckerFeedback.LogTableError("arline", odr, string.Format("Field '{0}.{1}' value '{2}' is less than the allowed minimum value '0' that should be stored in the database field", "arline", "at_fcdec", fieldValue), "id", "Id", firstError);
															firstError = false;
														}
													}
												}
												if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
												{
													if (!odr.IsDBNull(invalidValueFieldIndex.Key))
													{
														var fieldValue = odr.GetDecimalSafe(invalidValueFieldIndex.Key);
														var validationValue = 9M;
														if (fieldValue != 0.0M && odr.FieldValueIsGreater(invalidValueFieldIndex.Key, validationValue))
														{
															HealthCheckerFeedback.LogTableError("arline", odr, string.Format("Field '{0}.{1}' value '{2}' is greater than the allowed maximum value '9' that should be stored in the database field", "arline", "at_fcdec", fieldValue), "id", "Id", firstError);
															firstError = false;
														}
													}
												}
												#endregion
												break;
											case "at_value":
												#region at_value
												// at_value, at_disc and at_vatval share the same
												// limits: the minimum is -99999999999 and the
												// maximum is 999999999999. Zero and null are never
												// range-checked.
												if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
												{
													if (!odr.IsDBNull(invalidValueFieldIndex.Key))
													{
														var fieldValue = odr.GetDecimalSafe(invalidValueFieldIndex.Key);
														var validationValue = -99999999999M;
														if (fieldValue != 0.0M && odr.FieldValueIsLess(invalidValueFieldIndex.Key, validationValue))
														{
															HealthCheckerFeedback.LogTableError("arline", odr, string.Format("Field '{0}.{1}' value '{2}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "arline", "at_value", fieldValue), "id", "Id", firstError);
															firstError = false;
														}
													}
												}
												// For example, 1000000000000 exceeds 999999999999
												// and is logged as an error, while 999999999999
												// itself passes because the test is strictly
												// greater.
												if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
												{
													if (!odr.IsDBNull(invalidValueFieldIndex.Key))
													{
														var fieldValue = odr.GetDecimalSafe(invalidValueFieldIndex.Key);
														var validationValue = 999999999999M;
														if (fieldValue != 0.0M && odr.FieldValueIsGreater(invalidValueFieldIndex.Key, validationValue))
														{
															HealthCheckerFeedback.LogTableError("arline", odr, string.Format("Field '{0}.{1}' value '{2}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "arline", "at_value", fieldValue), "id", "Id", firstError);
															firstError = false;
														}
													}
												}
												#endregion
												break;
											case "at_disc":
												#region at_disc
												// Same bounds and zero skip as at_value. A value of
												// -100000000000 fails the minimum test.
												if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
												{
													if (!odr.IsDBNull(invalidValueFieldIndex.Key))
													{
														var fieldValue = odr.GetDecimalSafe(invalidValueFieldIndex.Key);
														var validationValue = -99999999999M;
														if (fieldValue != 0.0M && odr.FieldValueIsLess(invalidValueFieldIndex.Key, validationValue))
														{
															HealthCheckerFeedback.LogTableError("arline", odr, string.Format("Field '{0}.{1}' value '{2}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "arline", "at_disc", fieldValue), "id", "Id", firstError);
															firstError = false;
														}
													}
												}
												if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
												{
													if (!odr.IsDBNull(invalidValueFieldIndex.Key))
													{
														var fieldValue = odr.GetDecimalSafe(invalidValueFieldIndex.Key);
														var validationValue = 999999999999M;
														if (fieldValue != 0.0M && odr.FieldValueIsGreater(invalidValueFieldIndex.Key, validationValue))
														{
															HealthCheckerFeedback.LogTableError("arline", odr, string.Format("Field '{0}.{1}' value '{2}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "arline", "at_disc", fieldValue), "id", "Id", firstError);
															firstError = false;
														}
													}
												}
												#endregion
												break;
											case "at_vatval":
												#region at_vatval
												// Same bounds and zero skip as at_value and at_disc.
												// Each limit is reported with its own message naming
												// at_vatval.
												if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
												{
													if (!odr.IsDBNull(invalidValueFieldIndex.Key))
													{
														var fieldValue = odr.GetDecimalSafe(invalidValueFieldIndex.Key);
														var validationValue = -99999999999M;
														if (fieldValue != 0.0M && odr.FieldValueIsLess(invalidValueFieldIndex.Key, validationValue))
														{
															HealthCheckerFeedback.LogTableError("arline", odr, string.Format("Field '{0}.{1}' value '{2}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "arline", "at_vatval", fieldValue), "id", "Id", firstError);
															firstError = false;
														}
													}
												}
												if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
												{
													if (!odr.IsDBNull(invalidValueFieldIndex.Key))
													{
														var fieldValue = odr.GetDecimalSafe(invalidValueFieldIndex.Key);
														var validationValue = 999999999999M;
														if (fieldValue != 0.0M && odr.FieldValueIsGreater(invalidValueFieldIndex.Key, validationValue))
														{
															HealthCheckerFeedback.LogTableError("arline", odr, string.Format("Field '{0}.{1}' value '{2}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "arline", "at_vatval", fieldValue), "id", "Id", firstError);
															firstError = false;
														}
													}
												}
												#endregion
												break;
											case "at_sort":
												#region at_sort
												// Pattern mismatches are logged as warnings, not
												// errors. Null and empty values are not tested.
												if (DoCheckRule(HealthCheckerRuleTypes.StringFormat))
												{
													if (!odr.IsDBNull(invalidValueFieldIndex.Key))
													{
														var fieldValue = odr.GetStringSafe(invalidValueFieldIndex.Key);
														// The pattern has no anchors, so it matches any text
														// containing two digits, a hyphen, two digits, a
														// hyphen and two digits. For example, "12-34-56" and
														// "x12-34-567" both pass, while "123456" is warned.
														if (!string.IsNullOrEmpty(fieldValue) && !Regex.IsMatch(fieldValue, @"[0-9]{2}-[0-9]{2}-[0-9]{2}"))
														{
															HealthCheckerFeedback.LogTableWarning("arline", odr, "Field 'arline.at_sort' value '" + fieldValue + "' does not match the expected pattern for this field", "id", "Id", firstError);
															firstError = false;
														}
													}
												}
												#endregion
												break;
											case "at_bic":
												#region at_bic
												if (DoCheckRule(HealthCheckerRuleTypes.StringFormat))
												{
													if (!odr.IsDBNull(invalidValueFieldIndex.Key))
													{
														var fieldValue = odr.GetStringSafe(invalidValueFieldIndex.Key);
														// The value needs six letters, then a letter or a
														// digit 2 to 9, then a letter other than O or any
														// digit, then an optional block of three letters or
														// digits, then any trailing spaces. For example,
														// "ABCDEF2A" passes and "ABCDEF1A" is warned.
														// Lowercase letters fail.
														if (!string.IsNullOrEmpty(fieldValue) && !Regex.IsMatch(fieldValue, @"^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1} *$"))
														{
															HealthCheckerFeedback.LogTableWarning("arline", odr, "Field 'arline.at_bic' value '" + fieldValue + "' does not match the expected pattern for this field", "id", "Id", firstError);
															firstError = false;
														}
													}
												}
												#endregion
												break;
											case "at_iban":
												#region at_iban
												if (DoCheckRule(HealthCheckerRuleTypes.StringFormat))
												{
													if (!odr.IsDBNull(invalidValueFieldIndex.Key))
													{
														var fieldValue = odr.GetStringSafe(invalidValueFieldIndex.Key);
														// The value needs two capital letters, two digits,
														// then 1 to 30 letters or digits, with trailing
														// spaces allowed. For example, "GB12ABC" passes, and
														// "GB1A" is warned because the third and fourth
														// characters must both be digits.
														if (!string.IsNullOrEmpty(fieldValue) && !Regex.IsMatch(fieldValue, @"^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30} *$"))
														{
															HealthCheckerFeedback.LogTableWarning("arline", odr, "Field 'arline.at_iban' value '" + fieldValue + "' does not match the expected pattern for this field", "id", "Id", firstError);
															firstError = false;
														}
													}
												}
												#endregion
												break;
											default:
												break;
										}
									}
								}
							}

							// Clean up
							odr.Close();
							// Stage A's reader is closed here, before stages B and C open readers
							// of their own.
							odr = null;
						}

						// Record end time
						HealthCheckerFeedback.LogEndTime("DHC.Table.arline,Summary,Invalid values");
					}
				#endregion

					#region B. Duplicate primary key fields
					// Duplicate checking runs only when the IsDuplicate rule is on. Its timing is
					// logged even when the inner tests skip the query, for example before
					// migration or when the table has no id field.
					if (DoCheckRule(HealthCheckerRuleTypes.IsDuplicate))
					{
						// Record start time
						HealthCheckerFeedback.LogStartTime("DHC.Table.arline,Summary,Duplicates");

						// Only check when post migration
						if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
						{
							// Check the primary key field exists
							if (fieldNames.Contains(@"id"))
							{
								// Log the phase
								HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

								// SELECT tablename, count(*) FROM arline GROUP BY tablename HAVING count(*) > 1
								var odr = Database.GetDataReader(@"SELECT id, count(*) FROM arline GROUP BY id HAVING count(*) > 1", "arline", "");
								// Each row returned is one id value that occurs more than once, so
								// a value stored three times is reported once, not three times.
								if (odr != null)
								{
									// Loop and report each duplicate
									var errorCount = 0;
									while (odr.Read())
									{
										// The last argument is true for the first row and again
										// after every 100,000 rows. errorCount reaches 100000 on
										// the 100,000th row and resets to 0, so row 100,001 passes
										// true.
										HealthCheckerFeedback.LogTableError("arline", odr, string.Format("Duplicate values '{0}' found in 'id'. This should be unique.", odr.GetExpression("id")), "id", "Id", (errorCount == 0));
										errorCount++;
										if (errorCount == 100000) errorCount = 0;
									}

									// Clean up
									odr.Close();
									odr = null;
								}
							}
						}

						// Record end time
						HealthCheckerFeedback.LogEndTime("DHC.Table.arline,Summary,Duplicates");
					}
					#endregion

					#region C. Orphan rows
					// Each of the four relationships below runs only if the arline field exists
					// and the parent table has its key field. Each relationship tests the cancel
					// flag before it starts and logs its own timing, so a cancel skips any
					// relationship not yet started.
					if (DoCheckRule(HealthCheckerRuleTypes.IsOrphan))
					{
						// arline to arhead
						if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains(@"at_entry"))
						{
							// Record start time
							HealthCheckerFeedback.LogStartTime("DHC.Table.arline,arhead,Orphans");

							// Log the phase
							HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

							// Check the other field exists
							var csFieldNames = Database.GetAllFieldNames("arhead", "arline");
							if (csFieldNames.Contains(@"ae_entry"))
							{
								// SELECT child.* FROM child child LEFT OUTER JOIN parent on child.fk == parent.pk where IsNull(parent.Pk)
								var odr = Database.GetDataReader(@"SELECT RecNo() as recno, child.* FROM arline child LEFT OUTER JOIN arhead parent on child.at_entry == parent.ae_entry where IsNull(parent.ae_entry) and (child.at_entry != """") ", "arline", "");
								// The left join leaves the parent key null when no parent row
								// matches, so only unmatched children are returned. Children with
								// an empty at_entry are excluded by the query and are never
								// reported.
								if (odr != null)
								{
									// Loop and report each orphaned child
									var errorCount = 0;
									while (odr.Read())
									{
										// The reported key comes from at_entry through
										// ToKeyDisplayText. The first-row flag restarts every
										// 100,000 rows, as in the duplicate check.
										HealthCheckerFeedback.LogTableError("arline", odr, string.Format("Referential integrity issue. No matching record can be found in 'arhead' for foreign key '{0}'", odr["at_entry"].ToKeyDisplayText()), "id", "Id", (errorCount == 0));
										errorCount++;
										if (errorCount == 100000) errorCount = 0;
									}

									// Clean up
									odr.Close();
									odr = null;
								}
							}

							// Record end time
							HealthCheckerFeedback.LogEndTime("DHC.Table.arline,arhead,Orphans");
						}

						// arline to njob
						if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains(@"at_job"))
						{
							// Record start time
							HealthCheckerFeedback.LogStartTime("DHC.Table.arline,njob,Orphans");

							// Log the phase
							HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

							// Check the other field exists
							var csFieldNames = Database.GetAllFieldNames("njob", "arline");
							// The at_job test follows the same pattern as the arhead test, joining
							// njob on no_job and skipping rows with an empty at_job.
							if (csFieldNames.Contains(@"no_job"))
							{
								// SELECT child.* FROM child child LEFT OUTER JOIN parent on child.fk == parent.pk where IsNull(parent.Pk)
								var odr = Database.GetDataReader(@"SELECT RecNo() as recno, child.* FROM arline child LEFT OUTER JOIN njob parent on child.at_job == parent.no_job where IsNull(parent.no_job) and (child.at_job != """") ", "arline", "");
								if (odr != null)
								{
									// Loop and report each orphaned child
									var errorCount = 0;
									while (odr.Read())
									{
										HealthCheckerFeedback.LogTableError("arline", odr, string.Format("Referential integrity issue. No matching record can be found in 'njob' for foreign key '{0}'", odr["at_job"].ToKeyDisplayText()), "id", "Id", (errorCount == 0));
										errorCount++;
										if (errorCount == 100000) errorCount = 0;
									}

									// Clean up
									odr.Close();
									odr = null;
								}
							}

							// Record end time
							HealthCheckerFeedback.LogEndTime("DHC.Table.arline,njob,Orphans");
						}

						// arline to apname
						if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains(@"at_payee"))
						{
							// Record start time
							HealthCheckerFeedback.LogStartTime("DHC.Table.arline,apname,Orphans");

							// Log the phase
							HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

							// Check the other field exists
							var csFieldNames = Database.GetAllFieldNames("apname", "arline");
							// at_payee is matched against an_payee in apname. Rows with an empty
							// at_payee are excluded from the check.
							if (csFieldNames.Contains(@"an_payee"))
							{
								// SELECT child.* FROM child child LEFT OUTER JOIN parent on child.fk == parent.pk where IsNull(parent.Pk)
								var odr = Database.GetDataReader(@"SELECT RecNo() as recno, child.* FROM arline child LEFT OUTER JOIN apname parent on child.at_payee == parent.an_payee where IsNull(parent.an_payee) and (child.at_payee != """") ", "arline", "");
								if (odr != null)
								{
									// Loop and report each orphaned child
									var errorCount = 0;
									while (odr.Read())
									{
										HealthCheckerFeedback.LogTableError("arline", odr, string.Format("Referential integrity issue. No matching record can be found in 'apname' for foreign key '{0}'", odr["at_payee"].ToKeyDisplayText()), "id", "Id", (errorCount == 0));
										errorCount++;
										if (errorCount == 100000) errorCount = 0;
									}

									// Clean up
									odr.Close();
									odr = null;
								}
							}

							// Record end time
							HealthCheckerFeedback.LogEndTime("DHC.Table.arline,apname,Orphans");
						}

						// arline to nproj
						if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains(@"at_project"))
						{
							// Record start time
							HealthCheckerFeedback.LogStartTime("DHC.Table.arline,nproj,Orphans");

							// Log the phase
							HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

							// Check the other field exists
							var csFieldNames = Database.GetAllFieldNames("nproj", "arline");
							// at_project is matched against nr_project in nproj. Rows with an
							// empty at_project are excluded from the check.
							if (csFieldNames.Contains(@"nr_project"))
							{
								// SELECT child.* FROM child child LEFT OUTER JOIN parent on child.fk == parent.pk where IsNull(parent.Pk)
								var odr = Database.GetDataReader(@"SELECT RecNo() as recno, child.* FROM arline child LEFT OUTER JOIN nproj parent on child.at_project == parent.nr_project where IsNull(parent.nr_project) and (child.at_project != """") ", "arline", "");
								if (odr != null)
								{
									// Loop and report each orphaned child
									var errorCount = 0;
									while (odr.Read())
									{
										HealthCheckerFeedback.LogTableError("arline", odr, string.Format("Referential integrity issue. No matching record can be found in 'nproj' for foreign key '{0}'", odr["at_project"].ToKeyDisplayText()), "id", "Id", (errorCount == 0));
										errorCount++;
										if (errorCount == 100000) errorCount = 0;
									}

									// Clean up
									odr.Close();
									odr = null;
								}
							}

							// Record end time
							HealthCheckerFeedback.LogEndTime("DHC.Table.arline,nproj,Orphans");
						}

						// Phase end
						HealthCheckerFeedback.LogEndTime("DHC.Table.arline,Orphans");
					}
					#endregion
				}
			}

			// End phase
			HealthCheckerFeedback.LogPhaseEnd();

		}
	}
}
