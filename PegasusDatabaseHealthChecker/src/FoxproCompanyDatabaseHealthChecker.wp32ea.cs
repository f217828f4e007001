namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	#region Imported namespaces

	using System;
	using System.Collections.Generic;
	using System.Data.OleDb;
	using System.Linq;
	using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
	using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
	using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

	#endregion

	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		private void ValidateTable_wp32ea()
		{
			const string tableNameLower = "wp32ea";
			const string tableCaption = "Emp. Allowance";
			const string summaryCaption = "DHC.Table.wp32ea,Summary,{0}";
			
			HealthCheckerFeedback.LogPhaseStart($"Table wp32ea", tableNameLower, tableCaption);
			
			// Every check is skipped if the table does not exist, but the phase start and end are
			// still logged.
			if (Database.DoesTableExist("wp32ea"))
			{
				string[] tableFields = Database.GetAllFieldNames("wp32ea", "");
			
				List<string> charDateTimeFieldsToCheck = new List<string>();
				if (DoCheckRule(HealthCheckerRuleTypes.NoEmptyCharDateTime) && tableFields.Contains("id"))
					charDateTimeFieldsToCheck.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.NoEmptyCharDateTime) && tableFields.Contains("wpe_eamt1"))
					charDateTimeFieldsToCheck.Add("wpe_eamt1");
				if (DoCheckRule(HealthCheckerRuleTypes.NoEmptyCharDateTime) && tableFields.Contains("wpe_eamt2"))
					charDateTimeFieldsToCheck.Add("wpe_eamt2");
				if (DoCheckRule(HealthCheckerRuleTypes.NoEmptyCharDateTime) && tableFields.Contains("wpe_eamt3"))
					charDateTimeFieldsToCheck.Add("wpe_eamt3");
				if (DoCheckRule(HealthCheckerRuleTypes.NoEmptyCharDateTime) && tableFields.Contains("wpe_eamt4"))
					charDateTimeFieldsToCheck.Add("wpe_eamt4");
				if (DoCheckRule(HealthCheckerRuleTypes.NoEmptyCharDateTime) && tableFields.Contains("wpe_eamt5"))
					charDateTimeFieldsToCheck.Add("wpe_eamt5");
				if (DoCheckRule(HealthCheckerRuleTypes.NoEmptyCharDateTime) && tableFields.Contains("wpe_eamt6"))
					charDateTimeFieldsToCheck.Add("wpe_eamt6");
				if (DoCheckRule(HealthCheckerRuleTypes.NoEmptyCharDateTime) && tableFields.Contains("wpe_eamt7"))
					charDateTimeFieldsToCheck.Add("wpe_eamt7");
				if (DoCheckRule(HealthCheckerRuleTypes.NoEmptyCharDateTime) && tableFields.Contains("wpe_eamt8"))
					charDateTimeFieldsToCheck.Add("wpe_eamt8");
				if (DoCheckRule(HealthCheckerRuleTypes.NoEmptyCharDateTime) && tableFields.Contains("wpe_eamt9"))
					charDateTimeFieldsToCheck.Add("wpe_eamt9");
				if (DoCheckRule(HealthCheckerRuleTypes.NoEmptyCharDateTime) && tableFields.Contains("wpe_eamt10"))
					charDateTimeFieldsToCheck.Add("wpe_eamt10");
				if (DoCheckRule(HealthCheckerRuleTypes.NoEmptyCharDateTime) && tableFields.Contains("wpe_eamt11"))
					charDateTimeFieldsToCheck.Add("wpe_eamt11");
				if (DoCheckRule(HealthCheckerRuleTypes.NoEmptyCharDateTime) && tableFields.Contains("wpe_eamt12"))
					charDateTimeFieldsToCheck.Add("wpe_eamt12");

				List<KeyValuePair<int, string>> dateTimeFieldsToCheck = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.NoSeriouslyOldDates) && tableFields.Contains("datecreated"))
					dateTimeFieldsToCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.NoSeriouslyOldDates) && tableFields.Contains("datemodified"))
					dateTimeFieldsToCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (DoCheckRule(HealthCheckerRuleTypes.NoSeriouslyOldDates) && tableFields.Contains("sq_crdate"))
					dateTimeFieldsToCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
				if (DoCheckRule(HealthCheckerRuleTypes.NoSeriouslyOldDates) && tableFields.Contains("sq_amdate"))
					dateTimeFieldsToCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
			
				List<KeyValuePair<int, string>> dataFieldsToGet = new List<KeyValuePair<int, string>>();
				if (tableFields.Contains("id"))
					dataFieldsToGet.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id") + 1, "id"));
				if (tableFields.Contains("datecreated"))
					dataFieldsToGet.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (tableFields.Contains("datemodified"))
					dataFieldsToGet.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (tableFields.Contains("state"))
					dataFieldsToGet.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state") + 1, "state"));
				if (tableFields.Contains("wpe_eamt1"))
					dataFieldsToGet.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wpe_eamt1") + 1, "wpe_eamt1"));
				if (tableFields.Contains("wpe_eamt2"))
					dataFieldsToGet.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wpe_eamt2") + 1, "wpe_eamt2"));
				if (tableFields.Contains("wpe_eamt3"))
					dataFieldsToGet.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wpe_eamt3") + 1, "wpe_eamt3"));
				if (tableFields.Contains("wpe_eamt4"))
					dataFieldsToGet.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wpe_eamt4") + 1, "wpe_eamt4"));
				if (tableFields.Contains("wpe_eamt5"))
					dataFieldsToGet.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wpe_eamt5") + 1, "wpe_eamt5"));
				if (tableFields.Contains("wpe_eamt6"))
					dataFieldsToGet.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wpe_eamt6") + 1, "wpe_eamt6"));
				if (tableFields.Contains("wpe_eamt7"))
					dataFieldsToGet.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wpe_eamt7") + 1, "wpe_eamt7"));
				if (tableFields.Contains("wpe_eamt8"))
					dataFieldsToGet.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wpe_eamt8") + 1, "wpe_eamt8"));
				if (tableFields.Contains("wpe_eamt9"))
					dataFieldsToGet.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wpe_eamt9") + 1, "wpe_eamt9"));
				if (tableFields.Contains("wpe_eamt10"))
					dataFieldsToGet.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wpe_eamt10") + 1, "wpe_eamt10"));
				if (tableFields.Contains("wpe_eamt11"))
					dataFieldsToGet.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wpe_eamt11") + 1, "wpe_eamt11"));
				if (tableFields.Contains("wpe_eamt12"))
					dataFieldsToGet.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wpe_eamt12") + 1, "wpe_eamt12"));
				
				// The invalid-value scan runs only when at least one field list has entries. A
				// table with none of the listed columns skips the scan and its timing lines.
				if (charDateTimeFieldsToCheck.Count > 0 || dateTimeFieldsToCheck.Count > 0 || dataFieldsToGet.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values");
					HealthCheckerFeedback.LogStartTime(string.Format(summaryCaption, $"Invalid values"));
					
					// RecNo() is added as the first column, so every table column sits one ordinal
					// to the right of its position in tableFields. That is why the ordinals in
					// dateTimeFieldsToCheck and dataFieldsToGet are built as GetArrayIndex(...) +
					// 1. For example, a field at index 3 in tableFields is read from reader column
					// 4. If the recno column is removed or moved, those ordinals must change with
					// it.
					OleDbDataReader readerTable = Database.GetDataReader($"SELECT RecNo() as recno, * FROM wp32ea", "wp32ea", "");
					// A null reader means the table could not be opened. The scan is then skipped,
					// but the end time below is still logged so start and end stay paired.
					if (readerTable != null)
					{
						int rowsRead = 0;
						bool writeTableCaption = true;
						int batchCount = 0;
						string valueString = string.Empty;

						// Cancellation is checked only between rows. A row that has started is
						// always checked to the end before the loop stops.
						while (!(HealthCheckerFeedback.Result.ProcessCancelled) && readerTable.Read())
						{
							List<string> fieldsWithInvalidToDos = new List<string>();

							foreach (string fieldToCheck in charDateTimeFieldsToCheck)
							{
								try
								{
									valueString = readerTable[fieldToCheck].ToString();
								}
								catch (InvalidOperationException invalidOpEx)
								{
									// This provider message is matched by its text, so the
									// friendlier "too large" wording appears only while the text
									// stays the same. Any other InvalidOperationException falls
									// through to the generic wording.
									if (invalidOpEx.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError(tableNameLower, readerTable, "Cannot read value from '" + tableNameLower + "." + fieldToCheck + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", writeTableCaption);
									else
										HealthCheckerFeedback.LogTableError(tableNameLower, readerTable, "Cannot read value from '" + tableNameLower + "." + fieldToCheck + "'. Reason: " + invalidOpEx.Message + ".", "id", "Unique ID", writeTableCaption);
									// The field is recorded so the value checks further down skip
									// it on this row. Without this, the typed reads there would
									// hit the same unreadable value again.
									fieldsWithInvalidToDos.Add(fieldToCheck);
									// After the first logged problem the caption flag is cleared.
									// Later messages for this table are then logged without
									// repeating the table caption.
									writeTableCaption = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError(tableNameLower, readerTable, "Cannot read value from '" + tableNameLower + "." + fieldToCheck + "'. Reason: " + ex.Message + ".", "id", "Unique ID", writeTableCaption);
									writeTableCaption = false;
								}
								
								// This counter goes up once for each character/date field checked,
								// so one table row can add up to thirteen. A progress message goes
								// out every 100,000 increments, and then the counter starts again
								// from zero.
								rowsRead++;
								if (rowsRead == 100000)
								{
									batchCount++;
									HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchCount}");
									rowsRead = 0;
								}
							}

							foreach (KeyValuePair<int, string> fieldToCheck in dateTimeFieldsToCheck)
							{
								if (readerTable.IsDBNull(fieldToCheck.Key) == false)
								{
									// Dates from 1753 up to 1898 pass the error test and are only
									// warned about. Dates before 1753 are errors. A date in 1899
									// or later is accepted with no message.
									if (readerTable.GetDateTime(fieldToCheck.Key).Year < 1899)
									{
										DateTime dateValue = readerTable.GetDateTime(fieldToCheck.Key);
										// The text of the error message is tied to 01/01/1753, so
										// this year and the message must be changed together.
										if (dateValue.Year < 1753)
											HealthCheckerFeedback.LogTableError(tableNameLower, readerTable, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + fieldToCheck.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
										else
											HealthCheckerFeedback.LogTableWarning(tableNameLower, readerTable, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + fieldToCheck.Value + "'. Very old date encountered.", "id", "Unique ID", true);
									}
								}
							}

							// If the row's state reads as "2", missing values below are logged as
							// warnings rather than errors. If the table has no state column, every
							// missing value is logged as an error.
							bool completedOrder = tableFields.Contains("state") && (readerTable["state"].ToString() == "2");

							foreach (KeyValuePair<int, string> fieldToGet in dataFieldsToGet)
							{
								// Fields whose raw read already failed on this row are skipped
								// here. A failed read is reported once, not again as an empty or
								// out-of-range value.
								if (!fieldsWithInvalidToDos.Contains(fieldToGet.Value))
								{
									switch (fieldToGet.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.NoEmptyValues))
											{
												// && binds tighter than ||, so a null id is always
												// reported, and a zero id is reported only outside a
												// pre-migration check.
												if (readerTable.IsDBNull(fieldToGet.Key) || readerTable.GetDecimalSafe(fieldToGet.Key) == decimal.Zero && (IsPreMigrationHealthCheck == false))
												{
													if (completedOrder)
														HealthCheckerFeedback.LogTableWarning(tableNameLower, readerTable, $"Field '{tableNameLower}.{fieldToGet.Value}' value is empty but should have a value", "id", "Unique ID", writeTableCaption);
													else
														HealthCheckerFeedback.LogTableError(tableNameLower, readerTable, $"Field '{tableNameLower}.{fieldToGet.Value}' value is empty but should have a value", "id", "Unique ID", writeTableCaption);
													writeTableCaption = false;
												}
											}
											break;
											
										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.NoEmptyValues))
											{
												// VariantBlankDate is the value treated as an empty
												// date here, alongside DB null.
												if (readerTable.IsDBNull(fieldToGet.Key) || readerTable.GetDateTime(fieldToGet.Key) == VariantBlankDate)
												{
													if (completedOrder)
														HealthCheckerFeedback.LogTableWarning(tableNameLower, readerTable, $"Field '{tableNameLower}.{fieldToGet.Value}' value is empty but should have a value", "id", "Unique ID", writeTableCaption);
													else
														HealthCheckerFeedback.LogTableError(tableNameLower, readerTable, $"Field '{tableNameLower}.{fieldToGet.Value}' value is empty but should have a value", "id", "Unique ID", writeTableCaption);
													writeTableCaption = false;
												}
											}
											break;
											
										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.NoEmptyValues))
											{
												if (readerTable.IsDBNull(fieldToGet.Key) || readerTable.GetDateTime(fieldToGet.Key) == VariantBlankDate)
												{
													if (completedOrder)
														HealthCheckerFeedback.LogTableWarning(tableNameLower, readerTable, $"Field '{tableNameLower}.{fieldToGet.Value}' value is empty but should have a value", "id", "Unique ID", writeTableCaption);
													else
														HealthCheckerFeedback.LogTableError(tableNameLower, readerTable, $"Field '{tableNameLower}.{fieldToGet.Value}' value is empty but should have a value", "id", "Unique ID", writeTableCaption);
													writeTableCaption = false;
												}
											}
											break;
											
										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.NoEmptyValues))
											{
												// A state of 0 is treated as empty, the same as a
												// null state.
												if (readerTable.IsDBNull(fieldToGet.Key) || readerTable.GetInt16Safe(fieldToGet.Key) == 0)
												{
													if (completedOrder)
														HealthCheckerFeedback.LogTableWarning(tableNameLower, readerTable, $"Field '{tableNameLower}.{fieldToGet.Value}' value is empty but should have a value", "id", "Unique ID", writeTableCaption);
													else
														HealthCheckerFeedback.LogTableError(tableNameLower, readerTable, $"Field '{tableNameLower}.{fieldToGet.Value}' value is empty but should have a value", "id", "Unique ID", writeTableCaption);
													writeTableCaption = false;
												}
											}
											break;
											
										case "wpe_eamt1":
											if (DoCheckRule(HealthCheckerRuleTypes.LessThanLowFieldLimits))
											{
												if (readerTable.IsDBNull(fieldToGet.Key) == false)
												{
													decimal fieldValue = readerTable.GetDecimalSafe(fieldToGet.Key);
													// The lower limit is -99,999,999,999 and the upper
													// limit below is 999,999,999,999. Only non-zero,
													// non-null amounts are compared, so a zero amount is
													// never reported by either range check.
													decimal minValue = new decimal(-99999999999);
													// Both limits are exclusive. A value exactly equal
													// to minValue is not reported.
													if (fieldValue != decimal.Zero && readerTable.FieldValueIsLess<decimal>(fieldToGet.Key, minValue))
													{
														HealthCheckerFeedback.LogTableWarning(tableNameLower, readerTable, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", tableNameLower, fieldToGet.Value, fieldValue, minValue), "id", "Unique ID", writeTableCaption);
														writeTableCaption = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanHighFieldLimits))
											{
												if (readerTable.IsDBNull(fieldToGet.Key) == false)
												{
													decimal fieldValue = readerTable.GetDecimalSafe(fieldToGet.Key);
													// The upper limit, 999,999,999,999, has one more
													// digit than the lower limit's magnitude. The same
													// pair of limits is repeated for every wpe_eamt
													// field.
													decimal maxValue = new decimal(999999999999);
													if (fieldValue != decimal.Zero && readerTable.FieldValueIsGreater<decimal>(fieldToGet.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableWarning(tableNameLower, readerTable, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", tableNameLower, fieldToGet.Value, fieldValue, maxValue), "id", "Unique ID", writeTableCaption);
														writeTableCaption = false;
													}
												}
											}
											break;
											
										case "wpe_eamt2":
											if (DoCheckRule(HealthCheckerRuleTypes.LessThanLowFieldLimits))
											{
												if (readerTable.IsDBNull(fieldToGet.Key) == false)
												{
													decimal fieldValue = readerTable.GetDecimalSafe(fieldToGet.Key);
													decimal minValue = new decimal(-99999999999);
													if (fieldValue != decimal.Zero && readerTable.FieldValueIsLess<decimal>(fieldToGet.Key, minValue))
													{
														HealthCheckerFeedback.LogTableWarning(tableNameLower, readerTable, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", tableNameLower, fieldToGet.Value, fieldValue, minValue), "id", "Unique ID", writeTableCaption);
														writeTableCaption = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanHighFieldLimits))
											{
												if (readerTable.IsDBNull(fieldToGet.Key) == false)
												{
													decimal fieldValue = readerTable.GetDecimalSafe(fieldToGet.Key);
													decimal maxValue = new decimal(999999999999);
													if (fieldValue != decimal.Zero && readerTable.FieldValueIsGreater<decimal>(fieldToGet.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableWarning(tableNameLower, readerTable, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", tableNameLower, fieldToGet.Value, fieldValue, maxValue), "id", "Unique ID", writeTableCaption);
														writeTableCaption = false;
													}
												}
											}
											break;
											
										case "wpe_eamt3":
											if (DoCheckRule(HealthCheckerRuleTypes.LessThanLowFieldLimits))
											{
												if (readerTable.IsDBNull(fieldToGet.Key) == false)
												{
													decimal fieldValue = readerTable.GetDecimalSafe(fieldToGet.Key);
													decimal minValue = new decimal(-99999999999);
													if (fieldValue != decimal.Zero && readerTable.FieldValueIsLess<decimal>(fieldToGet.Key, minValue))
													{
														HealthCheckerFeedback.LogTableWarning(tableNameLower, readerTable, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", tableNameLower, fieldToGet.Value, fieldValue, minValue), "id", "Unique ID", writeTableCaption);
														writeTableCaption = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanHighFieldLimits))
											{
												if (readerTable.IsDBNull(fieldToGet.Key) == false)
												{
													decimal fieldValue = readerTable.GetDecimalSafe(fieldToGet.Key);
													decimal maxValue = new decimal(999999999999);
													if (fieldValue != decimal.Zero && readerTable.FieldValueIsGreater<decimal>(fieldToGet.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableWarning(tableNameLower, readerTable, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", tableNameLower, fieldToGet.Value, fieldValue, maxValue), "id", "Unique ID", writeTableCaption);
														writeTableCaption = false;
													}
												}
											}
											break;
											
										case "wpe_eamt4":
											if (DoCheckRule(HealthCheckerRuleTypes.LessThanLowFieldLimits))
											{
												if (readerTable.IsDBNull(fieldToGet.Key) == false)
												{
													decimal fieldValue = readerTable.GetDecimalSafe(fieldToGet.Key);
													decimal minValue = new decimal(-99999999999);
													if (fieldValue != decimal.Zero && readerTable.FieldValueIsLess<decimal>(fieldToGet.Key, minValue))
													{
														HealthCheckerFeedback.LogTableWarning(tableNameLower, readerTable, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", tableNameLower, fieldToGet.Value, fieldValue, minValue), "id", "Unique ID", writeTableCaption);
														writeTableCaption = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanHighFieldLimits))
											{
												if (readerTable.IsDBNull(fieldToGet.Key) == false)
												{
													decimal fieldValue = readerTable.GetDecimalSafe(fieldToGet.Key);
													decimal maxValue = new decimal(999999999999);
													if (fieldValue != decimal.Zero && readerTable.FieldValueIsGreater<decimal>(fieldToGet.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableWarning(tableNameLower, readerTable, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", tableNameLower, fieldToGet.Value, fieldValue, maxValue), "id", "Unique ID", writeTableCaption);
														writeTableCaption = false;
													}
												}
											}
											break;
											
										case "wpe_eamt5":
											if (DoCheckRule(HealthCheckerRuleTypes.LessThanLowFieldLimits))
											{
												if (readerTable.IsDBNull(fieldToGet.Key) == false)
												{
													decimal fieldValue = readerTable.GetDecimalSafe(fieldToGet.Key);
													decimal minValue = new decimal(-99999999999);
													if (fieldValue != decimal.Zero && readerTable.FieldValueIsLess<decimal>(fieldToGet.Key, minValue))
													{
														HealthCheckerFeedback.LogTableWarning(tableNameLower, readerTable, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", tableNameLower, fieldToGet.Value, fieldValue, minValue), "id", "Unique ID", writeTableCaption);
														writeTableCaption = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanHighFieldLimits))
											{
												if (readerTable.IsDBNull(fieldToGet.Key) == false)
												{
													decimal fieldValue = readerTable.GetDecimalSafe(fieldToGet.Key);
													decimal maxValue = new decimal(999999999999);
													if (fieldValue != decimal.Zero && readerTable.FieldValueIsGreater<decimal>(fieldToGet.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableWarning(tableNameLower, readerTable, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", tableNameLower, fieldToGet.Value, fieldValue, maxValue), "id", "Unique ID", writeTableCaption);
														writeTableCaption = false;
													}
												}
											}
											break;
											
										case "wpe_eamt6":
											if (DoCheckRule(HealthCheckerRuleTypes.LessThanLowFieldLimits))
											{
												if (readerTable.IsDBNull(fieldToGet.Key) == false)
												{
													decimal fieldValue = readerTable.GetDecimalSafe(fieldToGet.Key);
													decimal minValue = new decimal(-99999999999);
													if (fieldValue != decimal.Zero && readerTable.FieldValueIsLess<decimal>(fieldToGet.Key, minValue))
													{
														HealthCheckerFeedback.LogTableWarning(tableNameLower, readerTable, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", tableNameLower, fieldToGet.Value, fieldValue, minValue), "id", "Unique ID", writeTableCaption);
														writeTableCaption = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanHighFieldLimits))
											{
												if (readerTable.IsDBNull(fieldToGet.Key) == false)
												{
													decimal fieldValue = readerTable.GetDecimalSafe(fieldToGet.Key);
													decimal maxValue = new decimal(999999999999);
													if (fieldValue != decimal.Zero && readerTable.FieldValueIsGreater<decimal>(fieldToGet.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableWarning(tableNameLower, readerTable, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", tableNameLower, fieldToGet.Value, fieldValue, maxValue), "id", "Unique ID", writeTableCaption);
														writeTableCaption = false;
													}
												}
											}
											break;
											
										case "wpe_eamt7":
											if (DoCheckRule(HealthCheckerRuleTypes.LessThanLowFieldLimits))
											{
												if (readerTable.IsDBNull(fieldToGet.Key) == false)
												{
													decimal fieldValue = readerTable.GetDecimalSafe(fieldToGet.Key);
													decimal minValue = new decimal(-99999999999);
													if (fieldValue != decimal.Zero && readerTable.FieldValueIsLess<decimal>(fieldToGet.Key, minValue))
													{
														HealthCheckerFeedback.LogTableWarning(tableNameLower, readerTable, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", tableNameLower, fieldToGet.Value, fieldValue, minValue), "id", "Unique ID", writeTableCaption);
														writeTableCaption = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanHighFieldLimits))
											{
												if (readerTable.IsDBNull(fieldToGet.Key) == false)
												{
													decimal fieldValue = readerTable.GetDecimalSafe(fieldToGet.Key);
													decimal maxValue = new decimal(999999999999);
													if (fieldValue != decimal.Zero && readerTable.FieldValueIsGreater<decimal>(fieldToGet.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableWarning(tableNameLower, readerTable, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", tableNameLower, fieldToGet.Value, fieldValue, maxValue), "id", "Unique ID", writeTableCaption);
														writeTableCaption = false;
													}
												}
											}
											break;
											
										case "wpe_eamt8":
											if (DoCheckRule(HealthCheckerRuleTypes.LessThanLowFieldLimits))
											{
												if (readerTable.IsDBNull(fieldToGet.Key) == false)
												{
													decimal fieldValue = readerTable.GetDecimalSafe(fieldToGet.Key);
													decimal minValue = new decimal(-99999999999);
													if (fieldValue != decimal.Zero && readerTable.FieldValueIsLess<decimal>(fieldToGet.Key, minValue))
													{
														HealthCheckerFeedback.LogTableWarning(tableNameLower, readerTable, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", tableNameLower, fieldToGet.Value, fieldValue, minValue), "id", "Unique ID", writeTableCaption);
														writeTableCaption = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanHighFieldLimits))
											{
												if (readerTable.IsDBNull(fieldToGet.Key) == false)
												{
													decimal fieldValue = readerTable.GetDecimalSafe(fieldToGet.Key);
													decimal maxValue = new decimal(999999999999);
													if (fieldValue != decimal.Zero && readerTable.FieldValueIsGreater<decimal>(fieldToGet.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableWarning(tableNameLower, readerTable, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", tableNameLower, fieldToGet.Value, fieldValue, maxValue), "id", "Unique ID", writeTableCaption);
														writeTableCaption = false;
													}
												}
											}
											break;
											
										case "wpe_eamt9":
											if (DoCheckRule(HealthCheckerRuleTypes.LessThanLowFieldLimits))
											{
												if (readerTable.IsDBNull(fieldToGet.Key) == false)
												{
													decimal fieldValue = readerTable.GetDecimalSafe(fieldToGet.Key);
													decimal minValue = new decimal(-99999999999);
													if (fieldValue != decimal.Zero && readerTable.FieldValueIsLess<decimal>(fieldToGet.Key, minValue))
													{
														HealthCheckerFeedback.LogTableWarning(tableNameLower, readerTable, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", tableNameLower, fieldToGet.Value, fieldValue, minValue), "id", "Unique ID", writeTableCaption);
														writeTableCaption = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanHighFieldLimits))
											{
												if (readerTable.IsDBNull(fieldToGet.Key) == false)
												{
													decimal fieldValue = readerTable.GetDecimalSafe(fieldToGet.Key);
													decimal maxValue = new decimal(999999999999);
													if (fieldValue != decimal.Zero && readerTable.FieldValueIsGreater<decimal>(fieldToGet.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableWarning(tableNameLower, readerTable, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", tableNameLower, fieldToGet.Value, fieldValue, maxValue), "id", "Unique ID", writeTableCaption);
														writeTableCaption = false;
													}
												}
											}
											break;
											
										case "wpe_eamt10":
											if (DoCheckRule(HealthCheckerRuleTypes.LessThanLowFieldLimits))
											{
												if (readerTable.IsDBNull(fieldToGet.Key) == false)
												{
													decimal fieldValue = readerTable.GetDecimalSafe(fieldToGet.Key);
													decimal minValue = new decimal(-99999999999);
													if (fieldValue != decimal.Zero && readerTable.FieldValueIsLess<decimal>(fieldToGet.Key, minValue))
													{
														HealthCheckerFeedback.LogTableWarning(tableNameLower, readerTable, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", tableNameLower, fieldToGet.Value, fieldValue, minValue), "id", "Unique ID", writeTableCaption);
														writeTableCaption = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanHighFieldLimits))
											{
												if (readerTable.IsDBNull(fieldToGet.Key) == false)
												{
													decimal fieldValue = readerTable.GetDecimalSafe(fieldToGet.Key);
													decimal maxValue = new decimal(999999999999);
													if (fieldValue != decimal.Zero && readerTable.FieldValueIsGreater<decimal>(fieldToGet.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableWarning(tableNameLower, readerTable, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", tableNameLower, fieldToGet.Value, fieldValue, maxValue), "id", "Unique ID", writeTableCaption);
														writeTableCaption = false;
													}
												}
											}
											break;
											
										case "wpe_eamt11":
											if (DoCheckRule(HealthCheckerRuleTypes.LessThanLowFieldLimits))
											{
												if (readerTable.IsDBNull(fieldToGet.Key) == false)
												{
													decimal fieldValue = readerTable.GetDecimalSafe(fieldToGet.Key);
													decimal minValue = new decimal(-99999999999);
													if (fieldValue != decimal.Zero && readerTable.FieldValueIsLess<decimal>(fieldToGet.Key, minValue))
													{
														HealthCheckerFeedback.LogTableWarning(tableNameLower, readerTable, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", tableNameLower, fieldToGet.Value, fieldValue, minValue), "id", "Unique ID", writeTableCaption);
														writeTableCaption = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanHighFieldLimits))
											{
												if (readerTable.IsDBNull(fieldToGet.Key) == false)
												{
													decimal fieldValue = readerTable.GetDecimalSafe(fieldToGet.Key);
													decimal maxValue = new decimal(999999999999);
													if (fieldValue != decimal.Zero && readerTable.FieldValueIsGreater<decimal>(fieldToGet.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableWarning(tableNameLower, readerTable, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", tableNameLower, fieldToGet.Value, fieldValue, maxValue), "id", "Unique ID", writeTableCaption);
														writeTableCaption = false;
													}
												}
											}
											break;
											
										case "wpe_eamt12":
											if (DoCheckRule(HealthCheckerRuleTypes.LessThanLowFieldLimits))
											{
												if (readerTable.IsDBNull(fieldToGet.Key) == false)
												{
													decimal fieldValue = readerTable.GetDecimalSafe(fieldToGet.Key);
													decimal minValue = new decimal(-99999999999);
													if (fieldValue != decimal.Zero && readerTable.FieldValueIsLess<decimal>(fieldToGet.Key, minValue))
													{
														HealthCheckerFeedback.LogTableWarning(tableNameLower, readerTable, string.Format("Field '{0}.{1}' value '{2}' is less than the expected minimum value '{3}' for this field", tableNameLower, fieldToGet.Value, fieldValue, minValue), "id", "Unique ID", writeTableCaption);
														writeTableCaption = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanHighFieldLimits))
											{
												if (readerTable.IsDBNull(fieldToGet.Key) == false)
												{
													decimal fieldValue = readerTable.GetDecimalSafe(fieldToGet.Key);
													decimal maxValue = new decimal(999999999999);
													if (fieldValue != decimal.Zero && readerTable.FieldValueIsGreater<decimal>(fieldToGet.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableWarning(tableNameLower, readerTable, string.Format("Field '{0}.{1}' value '{2}' is greater than the expected maximum value '{3}' for this field", tableNameLower, fieldToGet.Value, fieldValue, maxValue), "id", "Unique ID", writeTableCaption);
														writeTableCaption = false;
													}
												}
											}
											break;
											
									}
								}
							}
						}
						// The reader is closed here, before the duplicate query opens a second
						// reader on the same table.
						readerTable.Close();
						readerTable = null;
					}
					HealthCheckerFeedback.LogEndTime(string.Format(summaryCaption, $"Invalid values"));
				}
				
				if (DoCheckRule(HealthCheckerRuleTypes.NoDuplicateValues))
				{
					HealthCheckerFeedback.LogStartTime(string.Format(summaryCaption, $"Duplicates"));
					// The duplicate check is not run during a pre-migration health check, after a
					// cancellation, or when the table has no id column. Its start and end times
					// are still logged in those cases.
					if (!(HealthCheckerFeedback.Result.ProcessCancelled) && IsPreMigrationHealthCheck == false && tableFields.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage($"Checking for duplicates");
						// The query returns only id values that occur more than once, one row per
						// such value. An id with a single row never shows up.
						OleDbDataReader readerTable = Database.GetDataReader($"SELECT {"id"}, count(*) FROM {tableNameLower} GROUP BY {"id"} HAVING count(*) > 1", tableNameLower, "");
						if (readerTable != null)
						{
							int failCount = 0;
							while (readerTable.Read())
							{
								// The table caption is written with the first duplicate, and again
								// after every 100,000 duplicates when failCount returns to zero.
								HealthCheckerFeedback.LogTableError(tableNameLower, readerTable, "Duplicate values '" + readerTable.GetExpression("id") + "' found in '" + "id" + "'. This should be unique.", "id", "Unique ID", failCount == 0);
								failCount++;
								// failCount is reset after 100,000 duplicates so that the next
								// duplicate writes the table caption again.
								if (failCount == 100000)
									failCount = 0;
							}
							readerTable.Close();
							readerTable = null;
						}
					}
					HealthCheckerFeedback.LogEndTime(string.Format(summaryCaption, $"Duplicates"));
				}
			}
			// LogPhaseEnd closes the phase opened by LogPhaseStart at the top on every path,
			// including when the table is missing or the check was cancelled.
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
