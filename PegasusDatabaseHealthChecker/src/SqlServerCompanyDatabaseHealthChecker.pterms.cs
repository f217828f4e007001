using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// This health checker is for checking company datafiles.
    /// </summary>
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
		/// <summary>
		/// Validates the pterms table in up to three passes: a row-by-row scan for unreadable,
		/// suspect-dated, missing or out-of-range values, a grouped query for duplicate ids, and a
		/// join against pname for orphaned account references. Each pass is skipped when its rule
		/// is disabled, and the whole method does nothing but log the phase start and end when the
		/// table does not exist.
		/// </summary>
		private void ValidateTable_pterms()
		{
			HealthCheckerFeedback.LogPhaseStart("Table pterms", "pterms", "Terms Profiles (PL)");

			if (Database.DoesTableExist("pterms") == true)
			{
				// Get the table's fields
				string[] tableFields = Database.GetAllFieldNames("pterms", ""); // No alias

				// RULE: AccessViolation
				List<string> indexFieldAccessViolation = new List<string>();
				// Each column listed here is read as text on every row, only to find values the
				// provider cannot convert. Columns that are not present in this table are skipped.
				if ((DoCheckRule(HealthCheckerRuleTypes.AccessViolation)) && (tableFields.Contains("id")))       // Unique ID
					indexFieldAccessViolation.Add("id");
				if ((DoCheckRule(HealthCheckerRuleTypes.AccessViolation)) && (tableFields.Contains("pr_odisc")))       // Early settlemen - Percentage discount
					indexFieldAccessViolation.Add("pr_odisc");
				if ((DoCheckRule(HealthCheckerRuleTypes.AccessViolation)) && (tableFields.Contains("pr_set1day")))       // Settlement 1 Discount Days
					indexFieldAccessViolation.Add("pr_set1day");
				if ((DoCheckRule(HealthCheckerRuleTypes.AccessViolation)) && (tableFields.Contains("pr_set1pct")))       // Settlement 1 Percentage Discount
					indexFieldAccessViolation.Add("pr_set1pct");
				if ((DoCheckRule(HealthCheckerRuleTypes.AccessViolation)) && (tableFields.Contains("pr_set2day")))       // Settlement 2 Discount Days
					indexFieldAccessViolation.Add("pr_set2day");
				if ((DoCheckRule(HealthCheckerRuleTypes.AccessViolation)) && (tableFields.Contains("pr_set2pct")))       // Settlement 2 Percentage Discount
					indexFieldAccessViolation.Add("pr_set2pct");
				if ((DoCheckRule(HealthCheckerRuleTypes.AccessViolation)) && (tableFields.Contains("pr_termtyp")))       // Normal Terms Type (1=End Month, 2=28 days, 3=X Days)
					indexFieldAccessViolation.Add("pr_termtyp");
				if ((DoCheckRule(HealthCheckerRuleTypes.AccessViolation)) && (tableFields.Contains("pr_termday")))       // Normal Terms Type - Days
					indexFieldAccessViolation.Add("pr_termday");


				// RULE: TypeWarning
				List<KeyValuePair<int, string>> indexsFieldsTypeWarning = new List<KeyValuePair<int, string>>();      // Datetime
				// These date columns are checked for values before 1899. A NULL value is skipped.
				if ((DoCheckRule(HealthCheckerRuleTypes.TypeWarning)) && (tableFields.Contains("datecreated")))       // Date Created
					indexsFieldsTypeWarning.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
				if ((DoCheckRule(HealthCheckerRuleTypes.TypeWarning)) && (tableFields.Contains("datemodified")))       // Date Modified
					indexsFieldsTypeWarning.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
				if ((DoCheckRule(HealthCheckerRuleTypes.TypeWarning)) && (tableFields.Contains("pr_lastupd")))       // Date Last Updated
					indexsFieldsTypeWarning.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pr_lastupd"), "pr_lastupd"));

				// RULE: MissingValue (Error), MissingValueWarning (Warning), RangeHigh, RangeLow
				List<KeyValuePair<int, string>> indexFields = new List<KeyValuePair<int, string>>();

				// The indexes are taken from the field list returned for SELECT *, so they assume
				// the reader's column order matches that list.
				if (tableFields.Contains("id"))       // Unique ID
					indexFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id"), "id"));
				if (tableFields.Contains("datecreated"))       // Date Created
					indexFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
				if (tableFields.Contains("datemodified"))       // Date Modified
					indexFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
				if (tableFields.Contains("state"))       // Status(0=Undeleted,1=Non-Backup Deleted,2=Backup Deleted)
					indexFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state"), "state"));
				if (tableFields.Contains("pr_odisc"))       // Early settlemen - Percentage discount
					indexFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pr_odisc"), "pr_odisc"));
				if (tableFields.Contains("pr_set1day"))       // Settlement 1 Discount Days
					indexFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pr_set1day"), "pr_set1day"));
				if (tableFields.Contains("pr_set1pct"))       // Settlement 1 Percentage Discount
					indexFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pr_set1pct"), "pr_set1pct"));
				if (tableFields.Contains("pr_set2day"))       // Settlement 2 Discount Days
					indexFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pr_set2day"), "pr_set2day"));
				if (tableFields.Contains("pr_set2pct"))       // Settlement 2 Percentage Discount
					indexFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pr_set2pct"), "pr_set2pct"));
				if (tableFields.Contains("pr_termtyp"))       // Normal Terms Type (1=End Month, 2=28 days, 3=X Days)
					indexFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pr_termtyp"), "pr_termtyp"));
				if (tableFields.Contains("pr_termday"))       // Normal Terms Type - Days
					indexFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pr_termday"), "pr_termday"));

				// The full-table scan is skipped only when none of the three field lists has
				// entries. The missing-value and range list does not depend on any rule switch, so
				// in practice the scan runs whenever one of its columns exists.
				if ((indexFieldAccessViolation.Count > 0) || (indexsFieldsTypeWarning.Count > 0) || (indexFields.Count > 0))
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.pterms,Summary,Invalid values");

					SqlDataReader dataReader = Database.GetDataReader("SELECT * FROM [pterms]", "pterms", "");
					if (dataReader != null)
					{
						int currentCounter = 0;
						// Only the first message logged for the scan is passed true, and every
						// later message in the scan passes false, across all rows. The duplicate
						// and orphan passes use their own flag, true only on the first row of each
						// 100000.
						bool errorDuplicate = true;
						int offsetBatch = 0;
						string tempString = string.Empty;

						// The cancellation flag is checked before each row, so a cancel stops the
						// scan between rows and the reader is still closed below.
						while ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (dataReader.Read() == true))
						{
							// Determine which fieldnames could not be read
							List<string> fieldNamesWithAccessViolation = new List<string>();
							foreach (string fieldName in indexFieldAccessViolation)
							{
								try
								{
									tempString = dataReader[fieldName].ToString();
								}
								catch (InvalidOperationException invalidOpExc)
								{
									// This message prefix comes from SqlClient when a stored
									// decimal cannot be converted to System.Decimal, which usually
									// means the stored value exceeds the field's capacity.
									if (invalidOpExc.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("pterms", dataReader, "Cannot read value from 'pterms." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", errorDuplicate);
									else
										HealthCheckerFeedback.LogTableError("pterms", dataReader, "Cannot read value from 'pterms." + fieldName + "'. Reason: " + invalidOpExc.Message + ".", "id", "Id", errorDuplicate);
									fieldNamesWithAccessViolation.Add(fieldName);
									errorDuplicate = false;
								}
								catch (Exception exc)
								{
									HealthCheckerFeedback.LogTableError("pterms", dataReader, "Cannot read value from 'pterms." + fieldName + "'. Reason: " + exc.Message + ".", "id", "Id", errorDuplicate);
									errorDuplicate = false;
								}

								// The counter advances once per field read rather than once per
								// row. With 8 access-violation fields, a batch message therefore
								// appears about every 12500 rows, and no batch message ever
								// appears when this list is empty.
								currentCounter++;
								if (currentCounter == 100000)
								{
									offsetBatch++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", offsetBatch));
									currentCounter = 0;
								}
							}

							//	TypeWarnings
							foreach (KeyValuePair<int, string> indexsFieldsKvp in indexsFieldsTypeWarning)
							{
								if (dataReader.IsDBNull(indexsFieldsKvp.Key) == false)
								{
									// Only years before 1899 are examined, so the reference date
									// of 30/12/1899 and anything later is never reported by this
									// check. Inside that range, years before 1753 are errors and
									// years from 1753 to 1898 are warnings. For example,
									// 15/06/1700 gives an error and 01/01/1850 gives a warning.
									if (dataReader.GetDateTime(indexsFieldsKvp.Key).Year < 1899)    // Opera has a reference datetime of 30/12/1899 which is used to indicate dates that are not valid.
									{
										DateTime dateTime = dataReader.GetDateTime(indexsFieldsKvp.Key); //used to prevent exception caused by converting 1752/1753 => Sql saerver datetime values only from 1/1/1753
										if (dateTime.Year < 1753) //1/1/1753 => Sql saerver datetime values only from 1/1/1753
										{
											HealthCheckerFeedback.LogTableError("pterms", dataReader, "Invalid date '" + (dateTime).ToString("dd/MM/yyyy") + "' in field '" + indexsFieldsKvp.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
										}
										else
										{
											HealthCheckerFeedback.LogTableWarning("pterms", dataReader, "Suspect date '" + (dateTime).ToString("dd/MM/yyyy") + "' in field '" + indexsFieldsKvp.Value + "'. Very old date encountered.", "id", "Unique ID", true);
										}
									}
								}
							}

							// Ignore errors if the record has been backup deleted
							bool ignoreErrors = (tableFields.Contains("state") && dataReader["state"].ToString() == "2");  // 2 = Backup deleted


							//	LogicErrors
							foreach (KeyValuePair<int, string> indexFieldsKvp in indexFields)
							{
								// A field that already failed to read in the access-violation pass
								// is skipped here, because reading it again through the typed
								// getters would throw the same exception. Only
								// InvalidOperationException adds the field to that list, so a
								// field that failed with any other exception is still checked
								// here.
								if (fieldNamesWithAccessViolation.Contains(indexFieldsKvp.Value) == false)
								{
									switch (indexFieldsKvp.Value)
									{
										case "id":     // Unique ID
											if (DoCheckRule(HealthCheckerRuleTypes.MissingValueWarning))
											{
												// A zero id counts as empty only outside a
												// pre-migration check, while a NULL id is reported
												// in both modes. Rows with state 2 are downgraded
												// from error to warning.
												if ((dataReader.IsDBNull(indexFieldsKvp.Key) == true) || ((dataReader.GetInt32Safe(indexFieldsKvp.Key) == 0) && (IsPreMigrationHealthCheck == false)))
												{
													if (ignoreErrors)
														HealthCheckerFeedback.LogTableWarning("pterms", dataReader, "Field 'pterms.id' value is empty but should have a value", "id", "Id", errorDuplicate);
													else
														HealthCheckerFeedback.LogTableError("pterms", dataReader, "Field 'pterms.id' value is empty but should have a value", "id", "Id", errorDuplicate);
													errorDuplicate = false;
												}
											}
											break;
										case "datecreated":    // Date Created
											if (DoCheckRule(HealthCheckerRuleTypes.MissingValueWarning))
											{
												// A date equal to VariantBlankDate is treated as
												// empty in the same way as NULL.
												if ((dataReader.IsDBNull(indexFieldsKvp.Key) == true) || (dataReader.GetDateTime(indexFieldsKvp.Key) == VariantBlankDate))
												{
													if (ignoreErrors)
														HealthCheckerFeedback.LogTableWarning("pterms", dataReader, "Field 'pterms.datecreated' value is empty but should have a value", "id", "Id", errorDuplicate);
													else
														HealthCheckerFeedback.LogTableError("pterms", dataReader, "Field 'pterms.datecreated' value is empty but should have a value", "id", "Id", errorDuplicate);
													errorDuplicate = false;
												}
											}
											break;
										case "datemodified":    // Date Modified
											if (DoCheckRule(HealthCheckerRuleTypes.MissingValueWarning))
											{
												if ((dataReader.IsDBNull(indexFieldsKvp.Key) == true) || (dataReader.GetDateTime(indexFieldsKvp.Key) == VariantBlankDate))
												{
													if (ignoreErrors)
														HealthCheckerFeedback.LogTableWarning("pterms", dataReader, "Field 'pterms.datemodified' value is empty but should have a value", "id", "Id", errorDuplicate);
													else
														HealthCheckerFeedback.LogTableError("pterms", dataReader, "Field 'pterms.datemodified' value is empty but should have a value", "id", "Id", errorDuplicate);
													errorDuplicate = false;
												}
											}
											break;
										case "state":    // Status(0=Undeleted,1=Non-Backup Deleted,2=Backup Deleted)
											if (DoCheckRule(HealthCheckerRuleTypes.MissingValueWarning))
											{
												// For state, zero means undeleted, so every live
												// record with state 0 meets this condition. Here a
												// zero state is reported in the same way as a NULL
												// one.
												if ((dataReader.IsDBNull(indexFieldsKvp.Key) == true) || (dataReader.GetInt16Safe(indexFieldsKvp.Key) == 0))
												{
													if (ignoreErrors)
														HealthCheckerFeedback.LogTableWarning("pterms", dataReader, "Field 'pterms.state' value is empty but should have a value", "id", "Id", errorDuplicate);
													else
														HealthCheckerFeedback.LogTableError("pterms", dataReader, "Field 'pterms.state' value is empty but should have a value", "id", "Id", errorDuplicate);
													errorDuplicate = false;
												}
											}
											break;
										case "pr_odisc":    // Early settlemen - Percentage discount
											if (DoCheckRule(HealthCheckerRuleTypes.RangeLow))
											{
												if (dataReader.IsDBNull(indexFieldsKvp.Key) == false)
												{
													decimal actualDecimal = dataReader.GetDecimalSafe(indexFieldsKvp.Key);
													decimal expectedMinValue = new decimal(-9999);
													// A zero value is never flagged by either the low or
													// the high range check. For the range checks, the
													// bounds appear to mirror the field's digit
													// capacity: -9 to 99 for the settlement day fields,
													// -99 to 999 for term days, and -9999 to 99999 for
													// the percentage fields.
													if ((actualDecimal != 0) && (dataReader.FieldValueIsLess(indexFieldsKvp.Key, expectedMinValue)))
													{
														HealthCheckerFeedback.LogTableWarning("pterms", dataReader, "Field 'pterms.pr_odisc' value '" + actualDecimal + "' is less than the expected minimum value '-9999' for this field", "id", "Id", errorDuplicate);
														errorDuplicate = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.RangeHigh))
											{
												if (dataReader.IsDBNull(indexFieldsKvp.Key) == false)
												{
													decimal actualDecimal = dataReader.GetDecimalSafe(indexFieldsKvp.Key);
													decimal expectedMaxValue = new decimal(99999);
													if ((actualDecimal != 0) && (dataReader.FieldValueIsGreater(indexFieldsKvp.Key, expectedMaxValue)))
													{
														HealthCheckerFeedback.LogTableWarning("pterms", dataReader, "Field 'pterms.pr_odisc' value '" + actualDecimal + "' is greater than the expected maximum value '99999' for this field", "id", "Id", errorDuplicate);
														errorDuplicate = false;
													}
												}
											}
											break;
										case "pr_set1day":    // Settlement 1 Discount Days
											if (DoCheckRule(HealthCheckerRuleTypes.RangeLow))
											{
												if (dataReader.IsDBNull(indexFieldsKvp.Key) == false)
												{
													decimal actualDecimal = dataReader.GetDecimalSafe(indexFieldsKvp.Key);
													decimal expectedMinValue = new decimal(-9);
													if ((actualDecimal != 0) && (dataReader.FieldValueIsLess(indexFieldsKvp.Key, expectedMinValue)))
													{
														HealthCheckerFeedback.LogTableError("pterms", dataReader, "Field 'pterms.pr_set1day' value '" + actualDecimal + "' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", errorDuplicate);
														errorDuplicate = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.RangeHigh))
											{
												if (dataReader.IsDBNull(indexFieldsKvp.Key) == false)
												{
													decimal actualDecimal = dataReader.GetDecimalSafe(indexFieldsKvp.Key);
													decimal expectedMaxValue = new decimal(99);
													if ((actualDecimal != 0) && (dataReader.FieldValueIsGreater(indexFieldsKvp.Key, expectedMaxValue)))
													{
														HealthCheckerFeedback.LogTableError("pterms", dataReader, "Field 'pterms.pr_set1day' value '" + actualDecimal + "' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", errorDuplicate);
														errorDuplicate = false;
													}
												}
											}
											break;
										case "pr_set1pct":    // Settlement 1 Percentage Discount
											if (DoCheckRule(HealthCheckerRuleTypes.RangeLow))
											{
												if (dataReader.IsDBNull(indexFieldsKvp.Key) == false)
												{
													decimal actualDecimal = dataReader.GetDecimalSafe(indexFieldsKvp.Key);
													decimal expectedMinValue = new decimal(-9999);
													if ((actualDecimal != 0) && (dataReader.FieldValueIsLess(indexFieldsKvp.Key, expectedMinValue)))
													{
														HealthCheckerFeedback.LogTableWarning("pterms", dataReader, "Field 'pterms.pr_set1pct' value '" + actualDecimal + "' is less than the expected minimum value '-9999' for this field", "id", "Id", errorDuplicate);
														errorDuplicate = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.RangeHigh))
											{
												if (dataReader.IsDBNull(indexFieldsKvp.Key) == false)
												{
													decimal actualDecimal = dataReader.GetDecimalSafe(indexFieldsKvp.Key);
													decimal expectedMaxValue = new decimal(99999);
													if ((actualDecimal != 0) && (dataReader.FieldValueIsGreater(indexFieldsKvp.Key, expectedMaxValue)))
													{
														HealthCheckerFeedback.LogTableWarning("pterms", dataReader, "Field 'pterms.pr_set1pct' value '" + actualDecimal + "' is greater than the expected maximum value '99999' for this field", "id", "Id", errorDuplicate);
														errorDuplicate = false;
													}
												}
											}
											break;
										case "pr_set2day":    // Settlement 2 Discount Days
											if (DoCheckRule(HealthCheckerRuleTypes.RangeLow))
											{
												if (dataReader.IsDBNull(indexFieldsKvp.Key) == false)
												{
													decimal actualDecimal = dataReader.GetDecimalSafe(indexFieldsKvp.Key);
													decimal expectedMinValue = new decimal(-9);
													if ((actualDecimal != 0) && (dataReader.FieldValueIsLess(indexFieldsKvp.Key, expectedMinValue)))
													{
														HealthCheckerFeedback.LogTableError("pterms", dataReader, "Field 'pterms.pr_set2day' value '" + actualDecimal + "' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", errorDuplicate);
														errorDuplicate = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.RangeHigh))
											{
												if (dataReader.IsDBNull(indexFieldsKvp.Key) == false)
												{
													decimal actualDecimal = dataReader.GetDecimalSafe(indexFieldsKvp.Key);
													decimal expectedMaxValue = new decimal(99);
													if ((actualDecimal != 0) && (dataReader.FieldValueIsGreater(indexFieldsKvp.Key, expectedMaxValue)))
													{
														HealthCheckerFeedback.LogTableError("pterms", dataReader, "Field 'pterms.pr_set2day' value '" + actualDecimal + "' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", errorDuplicate);
														errorDuplicate = false;
													}
												}
											}
											break;
										case "pr_set2pct":    // Settlement 2 Percentage Discount
											if (DoCheckRule(HealthCheckerRuleTypes.RangeLow))
											{
												if (dataReader.IsDBNull(indexFieldsKvp.Key) == false)
												{
													decimal actualDecimal = dataReader.GetDecimalSafe(indexFieldsKvp.Key);
													decimal expectedMinValue = new decimal(-9999);
													if ((actualDecimal != 0) && (dataReader.FieldValueIsLess(indexFieldsKvp.Key, expectedMinValue)))
													{
														HealthCheckerFeedback.LogTableWarning("pterms", dataReader, "Field 'pterms.pr_set2pct' value '" + actualDecimal + "' is less than the expected minimum value '-9999' for this field", "id", "Id", errorDuplicate);
														errorDuplicate = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.RangeHigh))
											{
												if (dataReader.IsDBNull(indexFieldsKvp.Key) == false)
												{
													decimal actualDecimal = dataReader.GetDecimalSafe(indexFieldsKvp.Key);
													decimal expectedMaxValue = new decimal(99999);
													if ((actualDecimal != 0) && (dataReader.FieldValueIsGreater(indexFieldsKvp.Key, expectedMaxValue)))
													{
														HealthCheckerFeedback.LogTableWarning("pterms", dataReader, "Field 'pterms.pr_set2pct' value '" + actualDecimal + "' is greater than the expected maximum value '99999' for this field", "id", "Id", errorDuplicate);
														errorDuplicate = false;
													}
												}
											}
											break;
										case "pr_termtyp":    // Normal Terms Type (1=End Month, 2=28 days, 3=X Days)
											// The TypeImpossibleLow rule checks pr_termtyp against
											// the codes 1, 2 and 3 as a warning, separately from
											// the 0 to 9 range error below. A value of 5 gives
											// only the code warning, while a value of 12 gives
											// both the code warning and the range error. Zero gets
											// the code warning but passes the range checks.
											if (DoCheckRule(HealthCheckerRuleTypes.TypeImpossibleLow))
											{
												if (dataReader.IsDBNull(indexFieldsKvp.Key) == false)
												{
													decimal actualDecimal = dataReader.GetDecimalSafe(indexFieldsKvp.Key);
													if ((actualDecimal != 1) && (actualDecimal != 2) && (actualDecimal != 3))
													{
														HealthCheckerFeedback.LogTableWarning("pterms", dataReader, "Unrecognized code '" + HealthCheckerExtensionMethods.ToKeyDisplayText(actualDecimal) + "' in field 'pterms." + indexFieldsKvp.Value + "'. Recognized codes are '1, 2, 3'", "id", "Id", errorDuplicate);
														errorDuplicate = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.RangeLow))
											{
												if (dataReader.IsDBNull(indexFieldsKvp.Key) == false)
												{
													decimal actualDecimal = dataReader.GetDecimalSafe(indexFieldsKvp.Key);
													decimal expectedMinValue = new decimal(0);
													if ((actualDecimal != 0) && (dataReader.FieldValueIsLess(indexFieldsKvp.Key, expectedMinValue)))
													{
														HealthCheckerFeedback.LogTableError("pterms", dataReader, "Field 'pterms.pr_termtyp' value '" + actualDecimal + "' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Id", errorDuplicate);
														errorDuplicate = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.RangeHigh))
											{
												if (dataReader.IsDBNull(indexFieldsKvp.Key) == false)
												{
													decimal actualDecimal = dataReader.GetDecimalSafe(indexFieldsKvp.Key);
													decimal expectedMaxValue = new decimal(9);
													if ((actualDecimal != 0) && (dataReader.FieldValueIsGreater(indexFieldsKvp.Key, expectedMaxValue)))
													{
														HealthCheckerFeedback.LogTableError("pterms", dataReader, "Field 'pterms.pr_termtyp' value '" + actualDecimal + "' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Id", errorDuplicate);
														errorDuplicate = false;
													}
												}
											}
											break;
										case "pr_termday":    // Normal Terms Type - Days
											if (DoCheckRule(HealthCheckerRuleTypes.RangeLow))
											{
												if (dataReader.IsDBNull(indexFieldsKvp.Key) == false)
												{
													decimal actualDecimal = dataReader.GetDecimalSafe(indexFieldsKvp.Key);
													decimal expectedMinValue = new decimal(-99);
													if ((actualDecimal != 0) && (dataReader.FieldValueIsLess(indexFieldsKvp.Key, expectedMinValue)))
													{
														HealthCheckerFeedback.LogTableError("pterms", dataReader, "Field 'pterms.pr_termday' value '" + actualDecimal + "' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Id", errorDuplicate);
														errorDuplicate = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.RangeHigh))
											{
												if (dataReader.IsDBNull(indexFieldsKvp.Key) == false)
												{
													decimal actualDecimal = dataReader.GetDecimalSafe(indexFieldsKvp.Key);
													decimal expectedMaxValue = new decimal(999);
													if ((actualDecimal != 0) && (dataReader.FieldValueIsGreater(indexFieldsKvp.Key, expectedMaxValue)))
													{
														HealthCheckerFeedback.LogTableError("pterms", dataReader, "Field 'pterms.pr_termday' value '" + actualDecimal + "' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Id", errorDuplicate);
														errorDuplicate = false;
													}
												}
											}
											break;
									}

								}
							}

						}
						// The reader is closed even when the loop stopped because of a cancel, so
						// the connection is freed before the next query. An exception thrown by a
						// typed getter inside the loop would leave the reader open.
						dataReader.Close();
						dataReader = null;
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.pterms,Summary,Invalid values");
				}

				// Check for duplicates in records that should be unique
				if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.pterms,Summary,Duplicates");

					// The duplicate query is skipped during a pre-migration check, which matches
					// the id check above, where zero ids are tolerated in that mode.
					if ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (IsPreMigrationHealthCheck == false))
					{
						if (tableFields.Contains("id"))       // Unique ID
						{
							HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

							// One row is returned per id that occurs more than once, so the number
							// of errors equals the number of distinct duplicated ids, not the
							// number of extra rows.
							SqlDataReader dataReader = Database.GetDataReader("SELECT [id], count(*) FROM [pterms] GROUP BY [id] HAVING count(*) > 1", "pterms", "");
							if (dataReader != null)
							{
								int currentCounter = 0;
								while (dataReader.Read() == true)
								{
									HealthCheckerFeedback.LogTableError("pterms", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (currentCounter == 0));
									currentCounter++;
									// Resetting the counter makes the "first" flag true again
									// every 100000 rows, and the full loop still runs over every
									// result row.
									if (currentCounter == 100000)
										currentCounter = 0; // Don't care about fully checking duplicate count, too slow, just mark the table as having duplicates
								}
								dataReader.Close();
								dataReader = null;
							}
						}
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.pterms,Summary,Duplicates");
				}

				// Check for orphans in fields that point to other tables
				if (DoCheckRule(HealthCheckerRuleTypes.RelationshipChecks))
				{
					// ******************************************
					// Referential integrity checks (orphans)
					// ******************************************
					if ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (tableFields.Contains("pr_account")) && (tableFields.Contains("pr_code")))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.pterms,pname,Orphans");

						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

						// The orphan check depends on pname having a pn_account column. Without
						// it, only the start and end times are logged.
						string[] pnameFields = Database.GetAllFieldNames("pname", "pterms");
						if (pnameFields.Contains("pn_account"))
						{
							// The join condition includes child.[pr_code] = '', so only rows with
							// an empty pr_code can match a pname row, and the final filter keeps
							// only such rows. A row with a non-empty pr_code is therefore never
							// reported here, even when pr_account has no pname row. Rows with both
							// keys empty are excluded so that blank references are not counted as
							// orphans.
							SqlDataReader dataReader = Database.GetDataReader("SELECT child.* FROM [pterms] child LEFT OUTER JOIN [pname] parent on child.[pr_account] = parent.[pn_account] and child.[pr_code] = '' where parent.[pn_account] is null and (child.[pr_account] <> '' or child.[pr_code] <> '') and (child.[pr_code] = '')", "pterms", "");
							if (dataReader != null)
							{
								int currentCounter = 0;
								while (dataReader.Read() == true)
								{
									HealthCheckerFeedback.LogTableError("pterms", dataReader, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + dataReader["pr_account"].ToKeyDisplayText() + "|" + dataReader["pr_code"].ToKeyDisplayText() + "'", "id", "Id", (currentCounter == 0));
									currentCounter++;
									if (currentCounter == 100000)
										currentCounter = 0; // Don't care about fully checking orphan count, too slow, just mark the table as having orphans
								}
								dataReader.Close();
								dataReader = null;
							}
						}

						HealthCheckerFeedback.LogEndTime("DHC.Table.pterms,pname,Orphans");
					}

					// This end time has no matching start time under the same key in this method.
					// The orphan pass logs its start under the pname-specific key instead.
					HealthCheckerFeedback.LogEndTime("DHC.Table.pterms,Orphans");
				}
			}

			HealthCheckerFeedback.LogPhaseEnd();
		}
    }
}
