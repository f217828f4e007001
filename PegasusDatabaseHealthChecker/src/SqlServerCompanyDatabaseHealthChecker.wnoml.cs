using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		/// <summary>
		/// Runs every enabled health rule against the wnoml table and reports each problem row by
		/// row. If the table does not exist, only the phase start and end are logged.
		/// </summary>
		private void ValidateTable_wnoml()
		{
			// The phase start here is paired with LogPhaseEnd at the bottom. It runs whether or
			// not the table exists, so the pair always stays balanced.
			HealthCheckerFeedback.LogPhaseStart("Table wnoml", "wnoml", "Nominal Transfer");
			if (Database.DoesTableExist("wnoml")) {
				// get all the field names in this sql table
				var allFieldNames = Database.GetAllFieldNames("wnoml");

					#region Get valid fields

				// These fields are read through ToString only to see whether the provider can read
				// them at all. A field that fails here is skipped by the later checks for the same
				// row.
				var validationFieldAllocatedValueItem1 = new List<string>();
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && allFieldNames.Contains("id")) {
					validationFieldAllocatedValueItem1.Add("id");
				}
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && allFieldNames.Contains("wx_value")) {
					validationFieldAllocatedValueItem1.Add("wx_value");
				}
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && allFieldNames.Contains("wx_fvalue")) {
					validationFieldAllocatedValueItem1.Add("wx_fvalue");
				}
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && allFieldNames.Contains("wx_fcrate")) {
					validationFieldAllocatedValueItem1.Add("wx_fcrate");
				}
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && allFieldNames.Contains("wx_fcdec")) {
					validationFieldAllocatedValueItem1.Add("wx_fcdec");
				}
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && allFieldNames.Contains("wx_jrnl")) {
					validationFieldAllocatedValueItem1.Add("wx_jrnl");
				}
				// Date fields are stored by column ordinal so that IsDBNull and GetDateTime can
				// use the index directly. The list is built only when the InvalidDateValues rule
				// is on.
				var validationFieldAllocatedValueItem1DateFields = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateValues) && allFieldNames.Contains("datecreated")) {
					validationFieldAllocatedValueItem1DateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
				}
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateValues) && allFieldNames.Contains("datemodified")) {
					validationFieldAllocatedValueItem1DateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));
				}
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateValues) && allFieldNames.Contains("wx_date")) {
					validationFieldAllocatedValueItem1DateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("wx_date"), "wx_date"));
				}
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateValues) && allFieldNames.Contains("wx_nlpdate")) {
					validationFieldAllocatedValueItem1DateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("wx_nlpdate"), "wx_nlpdate"));
				}
				// This list is built without checking any rules. Each case below checks its own
				// rule, so one field can be checked for several rules.
				var validationFieldAllocatedValueItem2 = new List<KeyValuePair<int, string>>();
				if (allFieldNames.Contains("id")) {
					validationFieldAllocatedValueItem2.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id"), "id"));
				}
				if (allFieldNames.Contains("datecreated")) {
					validationFieldAllocatedValueItem2.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
				}
				if (allFieldNames.Contains("datemodified")) {
					validationFieldAllocatedValueItem2.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));
				}
				if (allFieldNames.Contains("state")) {
					validationFieldAllocatedValueItem2.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state"), "state"));
				}
				if (allFieldNames.Contains("wx_type")) {
					validationFieldAllocatedValueItem2.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("wx_type"), "wx_type"));
				}
				if (allFieldNames.Contains("wx_value")) {
					validationFieldAllocatedValueItem2.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("wx_value"), "wx_value"));
				}
				if (allFieldNames.Contains("wx_done")) {
					validationFieldAllocatedValueItem2.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("wx_done"), "wx_done"));
				}
				if (allFieldNames.Contains("wx_fvalue")) {
					validationFieldAllocatedValueItem2.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("wx_fvalue"), "wx_fvalue"));
				}
				if (allFieldNames.Contains("wx_fcrate")) {
					validationFieldAllocatedValueItem2.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("wx_fcrate"), "wx_fcrate"));
				}
				if (allFieldNames.Contains("wx_fcdec")) {
					validationFieldAllocatedValueItem2.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("wx_fcdec"), "wx_fcdec"));
				}
				if (allFieldNames.Contains("wx_jrnl")) {
					validationFieldAllocatedValueItem2.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("wx_jrnl"), "wx_jrnl"));
				}

				#endregion

				int recordsRead = 0;
				bool isFirstError;

				#region Invalid values

				// Check fields for an allocated value
				if (validationFieldAllocatedValueItem1.Count > 0 || validationFieldAllocatedValueItem1DateFields.Count > 0 || validationFieldAllocatedValueItem2.Count > 0) {
					// The full table is scanned only if at least one list has fields. If every
					// list is empty, the scan is skipped, along with its start and end times.
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.wnoml,Summary,Invalid values");

					// A null reader skips the scan without an error message. LogEndTime still runs
					// below, so the timing summary stays paired.
					var reader = Database.GetDataReader("SELECT * FROM [wnoml]", "wnoml");
					if (reader != null) {
						recordsRead = 0;
						isFirstError = true;
						var batchCount = 0;
						var readerFieldValue = string.Empty;
						// Cancellation is checked before each row is read. A cancelled run stops
						// after the current row and does not finish the rest of the table.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read()) {
							var validationFieldNamesOverflow = new List<string>();

							#region validationFieldAllocatedValueItem1

							foreach (var validationField1 in validationFieldAllocatedValueItem1) {
								try {
									// Only the read matters here. The string value is not checked
									// further.
									readerFieldValue = reader[validationField1].ToString();
								} catch (System.InvalidOperationException ex) {
									// This matches the start of the provider's exception message
									// text. It only changes the wording of the report. Any
									// InvalidOperationException still marks the field as
									// overflowed.
									if (ex.Message.StartsWith("The provider could not determine the Decimal value")) {
										HealthCheckerFeedback.LogTableError("wnoml", reader, "Cannot read value from 'wnoml." + validationField1 + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", isFirstError);
									} else {
										HealthCheckerFeedback.LogTableError("wnoml", reader, "Cannot read value from 'wnoml." + validationField1 + "'. Reason: " + ex.Message + ".", "id", "Unique ID", isFirstError);
									}
									// Only InvalidOperationException adds the field to the
									// overflow list. A field that fails with any other exception
									// is still checked in the next section.
									validationFieldNamesOverflow.Add(validationField1);
									isFirstError = false;
								} catch (System.Exception ex) {
									HealthCheckerFeedback.LogTableError("wnoml", reader, "Cannot read value from 'wnoml." + validationField1 + "'. Reason: " + ex.Message + ".", "id", "Unique ID", isFirstError);
									isFirstError = false;
								}
								// This counter goes up once per field read in this loop, not once
								// per row. The batch message appears each time the count reaches
								// 100000, and then the count resets to 0.
								recordsRead++;
								if (recordsRead == 100000) {
									batchCount++;
									HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchCount}");
									recordsRead = 0;
								}
							}

							#endregion

							#region validationFieldAllocatedValueItem1Date



							foreach (var validationField1DateField in validationFieldAllocatedValueItem1DateFields) {
								if (!reader.IsDBNull(validationField1DateField.Key)) {
									// Only years before 1899 are looked at. Years before 1753 are
									// errors, and years from 1753 to 1898 are warnings. For
									// example, 1700 is an error, 1800 is a warning, and 1899
									// passes.
									if (reader.GetDateTime(validationField1DateField.Key).Year < 1899) {
										System.DateTime invalidDate = reader.GetDateTime(validationField1DateField.Key);
										if (invalidDate.Year < 1753) // 01/01/1753 is the SQL Server minimum date
										{
											// The first-error flag is always passed as true for
											// date messages, and these messages do not clear
											// isFirstError.
											HealthCheckerFeedback.LogTableError("wnoml", reader, "Invalid date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + validationField1DateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
										} else {
											HealthCheckerFeedback.LogTableWarning("wnoml", reader, "Suspect date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + validationField1DateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
										}
									} else {
										// must be a good date
									}
								}
							}

							#endregion

							#region validationFieldAllocatedValueItem2

							// A row whose state reads "2" is treated as deleted. Its empty-value
							// problems are reported as warnings instead of errors. This needs the
							// state column, otherwise no row counts as deleted.
							bool isDeleted = allFieldNames.Contains("state") && reader["state"].ToString() == "2";

							foreach (var validationField2 in validationFieldAllocatedValueItem2) {
								// The field was not marked as overflowed
								if (!validationFieldNamesOverflow.Contains(validationField2.Value)) {
									switch (validationField2.Value) {
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.NotNullCannotBeEmpty)) {
												// number 
												if (reader.IsDBNull(validationField2.Key) || ((reader.GetInt32Safe(validationField2.Key) == 0) && !IsPreMigrationHealthCheck)) {
													if (isDeleted) {
														HealthCheckerFeedback.LogTableWarning("wnoml", reader, "Field 'wnoml.id' value is empty but should have a value", "id", "Unique ID", isFirstError);
													} else {
														HealthCheckerFeedback.LogTableError("wnoml", reader, "Field 'wnoml.id' value is empty but should have a value", "id", "Unique ID", isFirstError);
													}
													isFirstError = false;
												} else {
													// Not empty and not 0, okay
												}
											}
											break;
										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.NotNullCannotBeEmpty)) {
												// dates
												if ((reader.IsDBNull(validationField2.Key) || (reader.GetDateTime(validationField2.Key) == VariantBlankDate))) {
													if (isDeleted) {
														HealthCheckerFeedback.LogTableWarning("wnoml", reader, "Field 'wnoml.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstError);
													} else {
														HealthCheckerFeedback.LogTableError("wnoml", reader, "Field 'wnoml.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstError);
													}
													isFirstError = false;
												} else {
													// Not empty and not blank date, okay
												}
											}
											break;

										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.NotNullCannotBeEmpty)) {
												// dates
												if ((reader.IsDBNull(validationField2.Key) || (reader.GetDateTime(validationField2.Key) == VariantBlankDate))) {
													if (isDeleted) {
														HealthCheckerFeedback.LogTableWarning("wnoml", reader, "Field 'wnoml.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstError);
													} else {
														HealthCheckerFeedback.LogTableError("wnoml", reader, "Field 'wnoml.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstError);
													}
													isFirstError = false;
												} else {
													// Not empty and not blank date, okay
												}
											}
											break;
										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.NotNullCannotBeEmpty)) {
												// A state of 0 counts as empty, the same as a null.
												if (reader.IsDBNull(validationField2.Key) || (reader.GetInt16Safe(validationField2.Key) == 0)) {
													if (isDeleted) {
														HealthCheckerFeedback.LogTableWarning("wnoml", reader, "Field 'wnoml.state' value is empty but should have a value", "id", "Unique ID", isFirstError);
													} else {
														HealthCheckerFeedback.LogTableError("wnoml", reader, "Field 'wnoml.state' value is empty but should have a value", "id", "Unique ID", isFirstError);
													}
													isFirstError = false;
												} else {
													// Not empty and not 0, okay
												}
											}
											break;
										case "wx_type":
											if (DoCheckRule(HealthCheckerRuleTypes.InvalidDataCode)) {
												// A null type code is accepted. Only a non-null code
												// outside the listed letters is reported, and only
												// as a warning.
												if (!reader.IsDBNull(validationField2.Key)) {
													var typeCode = reader.GetStringSafe(validationField2.Key);
													switch (typeCode) {
														case "A":
														case "B":
														case "C":
														case "F":
														case "J":
														case "P":
														case "S":
														case "W":
															// okay
															break;
														default:
															HealthCheckerFeedback.LogTableWarning("wnoml", reader, "Unrecognized code '" + typeCode.ToKeyDisplayText() + "' in field 'wnoml." + validationField2.Value + "'. Recognized codes are 'A, B, C, F, J, P, S, W'", "id", "Unique ID", isFirstError);
															isFirstError = false;
															break;
													}
												} else {
													// Empty, okay
												}
											}
											break;
										case "wx_value":
											if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue)) {
												if (!reader.IsDBNull(validationField2.Key)) {
													// The value is read as a decimal only for the
													// message text. The range test itself is done on the
													// field by FieldValueIsLess.
													decimal actualValue = reader.GetDecimalSafe(validationField2.Key);
													decimal minimunValue = -99999999999;
													// A zero value is never reported, whatever the
													// bounds are. The range checks on every numeric
													// field below follow the same rule.
													if (actualValue != 0 && reader.FieldValueIsLess(validationField2.Key, minimunValue)) {
														// Out-of-range wx_value is only a warning.
														// wx_fvalue, wx_fcdec and wx_jrnl are reported as
														// errors.
														HealthCheckerFeedback.LogTableWarning("wnoml", reader, "Field 'wnoml.wx_value' value '" + $"{actualValue}" + "' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", isFirstError);
														isFirstError = false;
													} else {
														// Not less than minimum, okay
													}
												} else {
													// Empty
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MoreThanMaximumValue)) {
												if (!reader.IsDBNull(validationField2.Key)) {
													decimal actualValue = reader.GetDecimalSafe(validationField2.Key);
													decimal maximumValue = 999999999999;
													if (actualValue != 0 && reader.FieldValueIsGreater(validationField2.Key, maximumValue)) {
														HealthCheckerFeedback.LogTableWarning("wnoml", reader, "Field 'wnoml.wx_value' value '" + $"{actualValue}" + "' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", isFirstError);
														isFirstError = false;
													} else {
														// Not more than maximum, okay
													}
												} else {
													// Empty
												}
											}
											break;
										case "wx_done":
											if (DoCheckRule(HealthCheckerRuleTypes.InvalidDataCode)) {
												if (!reader.IsDBNull(validationField2.Key)) {
													var doneCode = reader.GetStringSafe(validationField2.Key);
													switch (doneCode) {
														// An empty string is accepted as a valid done code,
														// as is a null.
														case "":
														case "N":
														case "Y":
															// okay
															break;
														default:
															HealthCheckerFeedback.LogTableWarning("wnoml", reader, "Unrecognized code '" + doneCode.ToKeyDisplayText() + "' in field 'wnoml." + validationField2.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Unique ID", isFirstError);
															isFirstError = false;
															break;
													}
												} else {
													// Empty, okay
												}
											}
											break;
										case "wx_fvalue":
											if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue)) {
												if (!reader.IsDBNull(validationField2.Key)) {
													decimal actualValue = reader.GetDecimalSafe(validationField2.Key);
													decimal minimumValue = -99999999999;
													if (actualValue != 0 && reader.FieldValueIsLess(validationField2.Key, minimumValue)) {
														HealthCheckerFeedback.LogTableError("wnoml", reader, "Field 'wnoml.wx_fvalue' value '" + $"{actualValue}" + "' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Unique ID", isFirstError);
														isFirstError = false;
													} else {
														// Not less than minimum, okay
													}
												} else {
													// Empty
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MoreThanMaximumValue)) {
												if (!reader.IsDBNull(validationField2.Key)) {
													decimal actualValue = reader.GetDecimalSafe(validationField2.Key);
													decimal maximumValue = 999999999999;
													if (actualValue != 0 && reader.FieldValueIsGreater(validationField2.Key, maximumValue)) {
														HealthCheckerFeedback.LogTableError("wnoml", reader, "Field 'wnoml.wx_fvalue' value '" + $"{actualValue}" + "' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Unique ID", isFirstError);
														isFirstError = false;
													} else {
														// Not more than maximum, okay
													}
												} else {
													// Empty
												}
											}
											break;
										case "wx_fcrate":
											if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue)) {
												if (!reader.IsDBNull(validationField2.Key)) {
													decimal actualValue = reader.GetDecimalSafe(validationField2.Key);
													// The bounds for wx_fcrate are -9999999999 to
													// 99999999999. Values outside them are warnings, not
													// errors.
													decimal minimumValue = -9999999999;
													if (actualValue != 0 && reader.FieldValueIsLess(validationField2.Key, minimumValue)) {
														HealthCheckerFeedback.LogTableWarning("wnoml", reader, "Field 'wnoml.wx_fcrate' value '" + $"{actualValue}" + "' is less than the expected minimum value '-9999999999' for this field", "id", "Unique ID", isFirstError);
														isFirstError = false;
													} else {
														// Not less than minimum, okay
													}
												} else {
													// Empty
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MoreThanMaximumValue)) {
												if (!reader.IsDBNull(validationField2.Key)) {
													decimal actualValue = reader.GetDecimalSafe(validationField2.Key);
													decimal maximumValue = 99999999999;
													if (actualValue != 0 && reader.FieldValueIsGreater(validationField2.Key, maximumValue)) {
														HealthCheckerFeedback.LogTableWarning("wnoml", reader, "Field 'wnoml.wx_fcrate' value '" + $"{actualValue}" + "' is greater than the expected maximum value '99999999999' for this field", "id", "Unique ID", isFirstError);
														isFirstError = false;
													} else {
														// Not more than maximum, okay
													}
												} else {
													// Empty
												}
											}
											break;
										case "wx_fcdec":
											if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue)) {
												if (!reader.IsDBNull(validationField2.Key)) {
													decimal actualValue = reader.GetDecimalSafe(validationField2.Key);
													// wx_fcdec must be between 0 and 9. A negative value
													// is an error, and so is a value such as 10.
													decimal minimumValue = 0;
													if (actualValue != 0 && reader.FieldValueIsLess(validationField2.Key, minimumValue)) {
														HealthCheckerFeedback.LogTableError("wnoml", reader, "Field 'wnoml.wx_fcdec' value '" + $"{actualValue}" + "' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Unique ID", isFirstError);
														isFirstError = false;
													} else {
														// Not less than minimum, okay
													}
												} else {
													// Empty
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MoreThanMaximumValue)) {
												if (!reader.IsDBNull(validationField2.Key)) {
													decimal actualValue = reader.GetDecimalSafe(validationField2.Key);
													decimal maximumValue = 9;
													if (actualValue != 0 && reader.FieldValueIsGreater(validationField2.Key, maximumValue)) {
														HealthCheckerFeedback.LogTableError("wnoml", reader, "Field 'wnoml.wx_fcdec' value '" + $"{actualValue}" + "' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Unique ID", isFirstError);
														isFirstError = false;
													} else {
														// Not more than maximum, okay
													}
												} else {
													// Empty
												}
											}
											break;
										case "wx_jrnl":
											if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue)) {
												if (!reader.IsDBNull(validationField2.Key)) {
													decimal actualValue = reader.GetDecimalSafe(validationField2.Key);
													// wx_jrnl bounds are -9999999 to 99999999. The upper
													// bound has one more digit than the lower one.
													decimal minimumValue = -9999999;
													if (actualValue != 0 && reader.FieldValueIsLess(validationField2.Key, minimumValue)) {
														HealthCheckerFeedback.LogTableError("wnoml", reader, "Field 'wnoml.wx_jrnl' value '" + $"{actualValue}" + "' is less than the allowed minimum value '-9999999' that should be stored in the database field", "id", "Unique ID", isFirstError);
														isFirstError = false;
													} else {
														// Not less than minimum, okay
													}
												} else {
													// Empty
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MoreThanMaximumValue)) {
												if (!reader.IsDBNull(validationField2.Key)) {
													decimal actualValue = reader.GetDecimalSafe(validationField2.Key);
													decimal maximumValue = 99999999;
													if (actualValue != 0 && reader.FieldValueIsGreater(validationField2.Key, maximumValue)) {
														HealthCheckerFeedback.LogTableError("wnoml", reader, "Field 'wnoml.wx_jrnl' value '" + $"{actualValue}" + "' is greater than the allowed maximum value '99999999' that should be stored in the database field", "id", "Unique ID", isFirstError);
														isFirstError = false;
													} else {
														// Not more than maximum, okay
													}
												} else {
													// Empty
												}
											}
											break;
									}
								} else {
									// the value could not be read and has already been reported
								}
							}

							#endregion

						}

						// The reader is closed before the duplicate query opens a new reader.
						reader.Close();
						reader = null;
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.wnoml,Summary,Invalid values");
				}

				#endregion

				#region Check For Duplicates

				// LogStartTime and LogEndTime still run when this rule is on but the check itself
				// is skipped.
				if (DoCheckRule(HealthCheckerRuleTypes.Duplicates)) {
					HealthCheckerFeedback.LogStartTime("DHC.Table.wnoml,Summary,Duplicates");
					// Duplicate checking is skipped when the run was cancelled, in a pre-migration
					// check, or when the id column is missing. Cancellation is only checked once
					// here, not per row.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && allFieldNames.Contains("id")) {
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						// Only ids that appear more than once are returned, one row per duplicated
						// id value.
						var reader = Database.GetDataReader("SELECT [id], count(*) FROM [wnoml] GROUP BY [id] HAVING count(*) > 1", "wnoml");
						if (reader != null) {
							recordsRead = 0;
							while (reader.Read()) {
								// Only the first duplicate row is marked as the first error. Every
								// later one in this query is not, whatever happened in the earlier
								// scan.
								isFirstError = recordsRead == 0;
								HealthCheckerFeedback.LogTableError("wnoml", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", isFirstError);
								recordsRead++;
								// This counter only decides which row gets the first-error flag.
								// After 100000 rows it resets to 0, so the next row is marked as a
								// first error again.
								if (recordsRead == 100000) recordsRead = 0;
							}
							reader.Close();
							reader = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.wnoml,Summary,Duplicates");
				}

				#endregion
			}
			// This closes the phase opened at the top, even when the table is missing.
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
