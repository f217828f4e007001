/*
 * Validates the nvat table of a FoxPro company database and reports each problem found through
 * HealthCheckerFeedback. ValidateTable_nvat reads the table's field names and builds three lists
 * of fields to inspect. Each list holds only fields that exist, and the first two also depend on
 * enabled rule types. One pass over a data reader then checks each row for unreadable values,
 * out-of-range dates, empty key fields, unrecognised codes and numbers out of range. A second,
 * grouped query reports duplicate ids. A phase start and end bracket the whole method, and start
 * and end time calls bracket each section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	//=========================================================================
	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
	{

		//---------------------------------------------------------------------
		private void ValidateTable_nvat()
		{
			// The same name is used for the existence check, the field list, the reader query and
			// every logged message.
			string tableName = "nvat";

			// Paired with LogPhaseEnd at the end of the method, which runs even when the table
			// does not exist.
			HealthCheckerFeedback.LogPhaseStart("Table nvat", "nvat", "Nominal VAT Transfer");

			// A missing table is not reported here; the phase just opens and closes with no
			// checks.
			if (Database.DoesTableExist(tableName))
			{
				// These names drive both the membership tests and, through GetArrayIndex, the
				// reader ordinals used below.
				string[] fieldNames = Database.GetAllFieldNames(tableName, "");

				//---------------------------------------------------------------------
				// Check for totally blank fields
				List<string> textFieldsToCheck = new List<string>();
				// Fields in this list are only read in the scan. A read that throws
				// InvalidOperationException is logged and marked, so the empty-value checks skip
				// that field for that row.
				if (DoCheckRule(HealthCheckerRuleTypes.BlankFields) && fieldNames.Contains("id")) textFieldsToCheck.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.BlankFields) && fieldNames.Contains("nv_value")) textFieldsToCheck.Add("nv_value");
				if (DoCheckRule(HealthCheckerRuleTypes.BlankFields) && fieldNames.Contains("nv_vatval")) textFieldsToCheck.Add("nv_vatval");
				if (DoCheckRule(HealthCheckerRuleTypes.BlankFields) && fieldNames.Contains("nv_vatrate")) textFieldsToCheck.Add("nv_vatrate");

				//---------------------------------------------------------------------
				// Check for invalid dates
				List<KeyValuePair<int, string>> dateFieldsToCheck = new List<KeyValuePair<int, string>>();
				// The stored ordinal is the field's index plus one because the scan query puts
				// recno first as column 0. For example, if datecreated is at index 2 in
				// fieldNames, it is read at ordinal 3.
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_InvalidDates) && fieldNames.Contains("datecreated")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_InvalidDates) && fieldNames.Contains("datemodified")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_InvalidDates) && fieldNames.Contains("nv_date")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nv_date") + 1, "nv_date"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_InvalidDates) && fieldNames.Contains("nv_crdate")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nv_crdate") + 1, "nv_crdate"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_InvalidDates) && fieldNames.Contains("nv_taxdate")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nv_taxdate") + 1, "nv_taxdate"));

				//---------------------------------------------------------------------
				// Check for blank values used as keys etc.
				List<KeyValuePair<int, string>> fieldsToCheckBlank = new List<KeyValuePair<int, string>>();
				// Unlike the lists above, this list is not filtered by rule here. Each switch case
				// checks its own rule type, so empty-value, lookup and numeric rules can be
				// switched on or off one at a time.
				if (fieldNames.Contains("id")) fieldsToCheckBlank.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
				if (fieldNames.Contains("datecreated")) fieldsToCheckBlank.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (fieldNames.Contains("datemodified")) fieldsToCheckBlank.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (fieldNames.Contains("state")) fieldsToCheckBlank.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
				if (fieldNames.Contains("nv_type")) fieldsToCheckBlank.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nv_type") + 1, "nv_type"));
				if (fieldNames.Contains("nv_value")) fieldsToCheckBlank.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nv_value") + 1, "nv_value"));
				if (fieldNames.Contains("nv_vatval")) fieldsToCheckBlank.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nv_vatval") + 1, "nv_vatval"));
				if (fieldNames.Contains("nv_vattype")) fieldsToCheckBlank.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nv_vattype") + 1, "nv_vattype"));
				if (fieldNames.Contains("nv_vatrate")) fieldsToCheckBlank.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nv_vatrate") + 1, "nv_vatrate"));

				//---------------------------------------------------------------------
				if (textFieldsToCheck.Count > 0 || dateFieldsToCheck.Count > 0 || fieldsToCheckBlank.Count > 0)
				{
					int itemCount;
					bool isFirstError;
					int batchStepNumber;
					string currentFieldValue;

					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					// Matched by LogEndTime with the same key after the scan, which is logged even
					// when no reader is returned.
					HealthCheckerFeedback.LogStartTime("DHC.Table.nvat,Summary,Invalid values");

					// RecNo() adds the FoxPro record number as the first column. If no reader
					// comes back, the scan is skipped without a message.
					OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM nvat", tableName, "");
					if (dr != null)
					{
						// itemCount counts field reads in the text loop, not rows. batchStepNumber
						// counts completed groups of 100000 reads.
						itemCount = 0;
						// isFirstError starts true and becomes false after the first error or
						// warning that passes it. It is shared across all rows of the scan.
						isFirstError = true;
						batchStepNumber = 0;
						currentFieldValue = string.Empty;

						// Cancellation is checked before each row. A cancelled scan still falls
						// through to close the reader.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
						{
							// Reset for each row, so a read failure only suppresses checks on the
							// same row.
							List<string> textFieldsWithErrors = new List<string>();

							// Check text and number fields for blank values
							foreach (string fieldNameToCheck in textFieldsToCheck)
							{
								try
								{
									// The value is not tested further; this loop only finds out
									// whether the field can be read.
									currentFieldValue = dr[fieldNameToCheck].ToString();
								}
								catch (InvalidOperationException ex)
								{
									// This message prefix comes from the OLE DB provider when a
									// stored decimal cannot be converted, so it gets a specific
									// explanation.
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
									{
										HealthCheckerFeedback.LogTableError(tableName, dr, "Cannot read value from '" + tableName + "." + fieldNameToCheck + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFirstError);
									}
									else
									{
										HealthCheckerFeedback.LogTableError(tableName, dr, "Cannot read value from '" + tableName + "." + fieldNameToCheck + "'. Reason: " + ex.Message + ".", "id", "Id", isFirstError);
									}
									// Only this branch marks the field. Other exceptions, handled
									// below, are logged without marking, so the later checks still
									// run for that field.
									textFieldsWithErrors.Add(fieldNameToCheck);
									isFirstError = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError(tableName, dr, "Cannot read value from '" + tableName + "." + fieldNameToCheck + "'. Reason: " + ex.Message + ".", "id", "Id", isFirstError);
									isFirstError = false;
								}

								// Notify keep awake
								itemCount++;
								// A progress message is logged every 100000 reads. For example,
								// with four fields in the list, batch 1 is logged after 25000
								// rows. If the list is empty, itemCount never grows and no batch
								// messages appear.
								if (itemCount == 100000)
								{
									batchStepNumber++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchStepNumber));
									itemCount = 0;
								}
							}

							// Check date fields
							foreach (KeyValuePair<int, string> fieldNameToCheck in dateFieldsToCheck)
							{
								// Check date
								if (!dr.IsDBNull(fieldNameToCheck.Key))
								{
									// Only years before 1899 are looked at. A year before 1753,
									// such as 1700, is an error. A year from 1753 to 1898, such as
									// 1850, is a warning. Null dates are skipped.
									if (dr.GetDateTime(fieldNameToCheck.Key).Year < 1899)
									{
										DateTime dateValue = dr.GetDateTime(fieldNameToCheck.Key);
										if (dateValue.Year < 1753)
										{
											// Date messages always pass true for the first-error
											// flag and leave isFirstError unchanged.
											HealthCheckerFeedback.LogTableError(tableName, dr, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + fieldNameToCheck.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
										}
										else
										{
											HealthCheckerFeedback.LogTableWarning(tableName, dr, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + fieldNameToCheck.Value + "'. Very old date encountered.", "id", "Unique ID", true);
										}
									}
								}
							}

							// Get the state of the record
							bool final = (fieldNames.Contains("state") && dr["state"].ToString() == "2");

							// Check other fields for blank values
							foreach (KeyValuePair<int, string> fieldNameToCheck in fieldsToCheckBlank)
							{
								// Skips fields already reported as unreadable on this row, so one
								// bad value is not logged twice.
								if (!textFieldsWithErrors.Contains(fieldNameToCheck.Value))    // Avoid double reporting
								{
									switch (fieldNameToCheck.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_BlankValues))
											{
												// && binds tighter than ||, so this means null OR
												// (zero AND not pre-migration). A null id is always
												// reported; a zero id is reported only outside a
												// pre-migration check.
												if (dr.IsDBNull(fieldNameToCheck.Key) || dr.GetDecimalSafe(fieldNameToCheck.Key) == 0 && !IsPreMigrationHealthCheck)
												{
													if (final)
														HealthCheckerFeedback.LogTableWarning(tableName, dr, "Field '" + tableName + "." + fieldNameToCheck.Value + "' value is empty but should have a value", "id", "Id", isFirstError);
													else
														HealthCheckerFeedback.LogTableError(tableName, dr, "Field '" + tableName + "." + fieldNameToCheck.Value + "' value is empty but should have a value", "id", "Id", isFirstError);
													isFirstError = false;
												}
											}
											break;
										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_BlankValues))
											{
												// A null date or one equal to VariantBlankDate
												// counts as empty.
												if (dr.IsDBNull(fieldNameToCheck.Key) || dr.GetDateTime(fieldNameToCheck.Key) == this.VariantBlankDate)
												{
													if (final)
														HealthCheckerFeedback.LogTableWarning(tableName, dr, "Field '" + tableName + "." + fieldNameToCheck.Value + "' value is empty but should have a value", "id", "Id", isFirstError);
													else
														HealthCheckerFeedback.LogTableError(tableName, dr, "Field '" + tableName + "." + fieldNameToCheck.Value + "' value is empty but should have a value", "id", "Id", isFirstError);
													isFirstError = false;
												}
											}
											break;
										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_BlankValues))
											{
												if (dr.IsDBNull(fieldNameToCheck.Key) || dr.GetDateTime(fieldNameToCheck.Key) == this.VariantBlankDate)
												{
													if (final)
														HealthCheckerFeedback.LogTableWarning(tableName, dr, "Field '" + tableName + "." + fieldNameToCheck.Value + "' value is empty but should have a value", "id", "Id", isFirstError);
													else
														HealthCheckerFeedback.LogTableError(tableName, dr, "Field '" + tableName + "." + fieldNameToCheck.Value + "' value is empty but should have a value", "id", "Id", isFirstError);
													isFirstError = false;
												}
											}
											break;
										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_BlankValues))
											{
												// A state of zero or null counts as empty. Since
												// final requires state "2", an empty state is always
												// logged as an error.
												if (dr.IsDBNull(fieldNameToCheck.Key) || dr.GetInt16Safe(fieldNameToCheck.Key) == 0)
												{
													if (final)
														HealthCheckerFeedback.LogTableWarning(tableName, dr, "Field '" + tableName + "." + fieldNameToCheck.Value + "' value is empty but should have a value", "id", "Id", isFirstError);
													else
														HealthCheckerFeedback.LogTableError(tableName, dr, "Field '" + tableName + "." + fieldNameToCheck.Value + "' value is empty but should have a value", "id", "Id", isFirstError);
													isFirstError = false;
												}
											}
											break;

										case "nv_type":
											if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_InvalidKeyOrLookup))
											{
												if (!dr.IsDBNull(fieldNameToCheck.Key))
												{
													// This string is only used in the message. The
													// accepted codes are the comparisons below, so any
													// change to the codes must be made in both places.
													string recognizedLookups = "C, I";
													// Null was ruled out above. Any value other than
													// exactly "C" or "I" is reported as a warning.
													string value = dr.GetStringSafe(fieldNameToCheck.Key).ToString();
													if (value != "C" && value != "I")
													{
														HealthCheckerFeedback.LogTableWarning(tableName, dr, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field '" + tableName + "." + fieldNameToCheck.Value + "'. Recognized codes are '" + recognizedLookups + "'", "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "nv_value":
											if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Number_Min99999999999))
											{
												if (!dr.IsDBNull(fieldNameToCheck.Key))
												{
													decimal currentValue = dr.GetDecimalSafe(fieldNameToCheck.Key);
													// Despite its name, this variable holds the lower
													// bound. Zero values are skipped. The comparison is
													// done on the reader field, not on currentValue. For
													// example, -100000000000 is below -99999999999 and
													// gives a warning.
													decimal maxValue = -99999999999L;
													if (currentValue != 0 && dr.FieldValueIsLess(fieldNameToCheck.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableWarning(tableName, dr, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", tableName, fieldNameToCheck.Value, currentValue, maxValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Number_Max999999999999))
											{
												if (!dr.IsDBNull(fieldNameToCheck.Key))
												{
													decimal currentValue = dr.GetDecimalSafe(fieldNameToCheck.Key);
													decimal maxValue = 999999999999L;
													// Upper bound for the same field. For example,
													// 1000000000000 exceeds 999999999999 and gives a
													// warning. Zero is skipped, as in the lower-bound
													// check.
													if (currentValue != 0 && dr.FieldValueIsGreater(fieldNameToCheck.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableWarning(tableName, dr, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", tableName, fieldNameToCheck.Value, currentValue, maxValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "nv_vatval":
											if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Number_Min99999999999))
											{
												if (!dr.IsDBNull(fieldNameToCheck.Key))
												{
													decimal currentValue = dr.GetDecimalSafe(fieldNameToCheck.Key);
													// Same lower bound as nv_value: the value is read
													// once for the message and compared on the reader,
													// and zero is skipped.
													decimal maxValue = -99999999999L;
													if (currentValue != 0 && dr.FieldValueIsLess(fieldNameToCheck.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableWarning(tableName, dr, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", tableName, fieldNameToCheck.Value, currentValue, maxValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Number_Max999999999999))
											{
												if (!dr.IsDBNull(fieldNameToCheck.Key))
												{
													decimal currentValue = dr.GetDecimalSafe(fieldNameToCheck.Key);
													// Same upper bound as nv_value, 999999999999; values
													// above it are logged as warnings.
													decimal maxValue = 999999999999L;
													if (currentValue != 0 && dr.FieldValueIsGreater(fieldNameToCheck.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableWarning(tableName, dr, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", tableName, fieldNameToCheck.Value, currentValue, maxValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "nv_vattype":
											if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_InvalidKeyOrLookup))
											{
												if (!dr.IsDBNull(fieldNameToCheck.Key))
												{
													// Accepted codes are exactly "S", "P" and "N". This
													// string only feeds the message and must be kept in
													// line with the check below.
													string recognizedLookups = "N, P, S";
													string value = dr.GetStringSafe(fieldNameToCheck.Key).ToString();
													if (value != "S" && value != "P" && value != "N")
													{
														HealthCheckerFeedback.LogTableWarning(tableName, dr, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field '" + tableName + "." + fieldNameToCheck.Value + "'. Recognized codes are '" + recognizedLookups + "'", "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "nv_vatrate":
											if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Number_Min9999))
											{
												if (!dr.IsDBNull(fieldNameToCheck.Key))
												{
													decimal currentValue = dr.GetDecimalSafe(fieldNameToCheck.Key);
													// The rate must lie from -9999 to 99999. For
													// example, 100000 gives a warning from the next
													// rule, and -10000 gives one from this rule; zero is
													// never checked.
													decimal maxValue = -9999L;
													if (currentValue != 0 && dr.FieldValueIsLess(fieldNameToCheck.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableWarning(tableName, dr, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", tableName, fieldNameToCheck.Value, currentValue, maxValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Number_Max99999))
											{
												if (!dr.IsDBNull(fieldNameToCheck.Key))
												{
													decimal currentValue = dr.GetDecimalSafe(fieldNameToCheck.Key);
													decimal maxValue = 99999L;
													if (currentValue != 0 && dr.FieldValueIsGreater(fieldNameToCheck.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableWarning(tableName, dr, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", tableName, fieldNameToCheck.Value, currentValue, maxValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
									}
								}
							}
						}
						// The reader is closed after the scan ends or is cancelled, before the
						// duplicate query opens its own reader.
						dr.Close();
						dr = null;
					}

					// Closes the timing started before the scan, whether or not a reader was
					// obtained.
					HealthCheckerFeedback.LogEndTime("DHC.Table.nvat,Summary,Invalid values");
				}

				// Check for duplicate keys
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidIndexes_DuplicateIndexes))
				{
					// This timing is logged whenever the duplicate rule is enabled, even if the
					// check below is then skipped.
					HealthCheckerFeedback.LogStartTime("DHC.Table.nvat,Summary,Duplicates");

					// The duplicate query is skipped if the run was cancelled, in a pre-migration
					// check, or when there is no id field.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						// Returns one row for each id that occurs more than once, along with its
						// count.
						OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM nvat GROUP BY id HAVING count(*) > 1", tableName, "");
						if (dr != null)
						{
							int itemCount = 0;
							while (dr.Read())
							{
								// Each duplicate id is logged as an error. The first-error flag is
								// true for the first row and again after every 100000 rows because
								// of the reset below.
								HealthCheckerFeedback.LogTableError(tableName, dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (itemCount == 0));
								itemCount++;
								if (itemCount == 100000) itemCount = 0;
							}
							// Closed once every group has been read; cancellation is not checked
							// inside this loop.
							dr.Close();
							dr = null;
						}
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.nvat,Summary,Duplicates");
				}
			}

			// Ends the phase opened at the start, whether the table existed or not.
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
