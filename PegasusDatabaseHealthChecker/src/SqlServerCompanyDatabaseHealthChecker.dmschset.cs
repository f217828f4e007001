#region
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		#region Health Checker Methods
		#region dmschset
		/// <summary>
		/// Validates the dmschset table field by field. Each check is built only for columns that
		/// exist, so a table missing a column skips that check rather than failing. LogPhaseEnd at
		/// the bottom pairs with this start even when the table is absent.
		/// </summary>
		private void ValidateTable_dmschset()
		{
			HealthCheckerFeedback.LogPhaseStart("Table dmschset", "dmschset", "Scheduler User Setti");
			if (Database.DoesTableExist("dmschset"))
			{
				var allFields = Database.GetAllFieldNames("dmschset", string.Empty);

				var nonDateFields = new List<string>();
				if (DoCheckRule(HealthCheckerRuleTypes.NonDateFields) && allFields.Contains("id")) { nonDateFields.Add("id"); }
				if (DoCheckRule(HealthCheckerRuleTypes.NonDateFields) && allFields.Contains("jowner")) { nonDateFields.Add("jowner"); }
				if (DoCheckRule(HealthCheckerRuleTypes.NonDateFields) && allFields.Contains("refreshint")) { nonDateFields.Add("refreshint"); }
				if (DoCheckRule(HealthCheckerRuleTypes.NonDateFields) && allFields.Contains("numdays")) { nonDateFields.Add("numdays"); }
				if (DoCheckRule(HealthCheckerRuleTypes.NonDateFields) && allFields.Contains("expandsize")) { nonDateFields.Add("expandsize"); }
				if (DoCheckRule(HealthCheckerRuleTypes.NonDateFields) && allFields.Contains("scplan")) { nonDateFields.Add("scplan"); }
				if (DoCheckRule(HealthCheckerRuleTypes.NonDateFields) && allFields.Contains("scunplan")) { nonDateFields.Add("scunplan"); }

				// Date and mandatory entries store the column ordinal from allFields, so the
				// reader is indexed by position. This relies on allFields having the same column
				// order as SELECT *.
				var dateFields = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.DateFields) && allFields.Contains("datecreated")) { dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated"), "datecreated")); }
				if (DoCheckRule(HealthCheckerRuleTypes.DateFields) && allFields.Contains("datemodified")) { dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified"), "datemodified")); }

				// This list ignores the rule switches. Each case tests its own rule per row, so
				// the table is still scanned whenever these columns exist, even with every rule
				// off.
				var mandatoryFields = new List<KeyValuePair<int, string>>();
				if (allFields.Contains("id")) { mandatoryFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("id"), "id")); }
				if (allFields.Contains("datecreated")) { mandatoryFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated"), "datecreated")); }
				if (allFields.Contains("datemodified")) { mandatoryFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified"), "datemodified")); }
				if (allFields.Contains("state")) { mandatoryFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("state"), "state")); }
				if (allFields.Contains("refreshint")) { mandatoryFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("refreshint"), "refreshint")); }
				if (allFields.Contains("numdays")) { mandatoryFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("numdays"), "numdays")); }
				if (allFields.Contains("expandsize")) { mandatoryFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("expandsize"), "expandsize")); }
				if (allFields.Contains("scplan")) { mandatoryFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("scplan"), "scplan")); }
				if (allFields.Contains("scunplan")) { mandatoryFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("scunplan"), "scunplan")); }

				// The reader is opened only if at least one list has a column to check.
				if (nonDateFields.Count > 0 || dateFields.Count > 0 || mandatoryFields.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmschset,Summary,Invalid values");

					SqlDataReader sqlTableReader = Database.GetDataReader($"SELECT * FROM [dmschset]", "dmschset", string.Empty);
					if (sqlTableReader != null)
					{
						int row = 0;
						// The first issue logged in the table is passed true and every later one
						// false, because each logging branch clears the flag.
						bool HideUIMessage = true;
						int rowCount = 0;
						string tmpValue = string.Empty;
						// Cancellation is tested before every row, so a cancelled run stops part
						// way and still reaches Close below.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && sqlTableReader.Read())
						{
							var invalidFields = new List<string>();
							foreach (string fld in nonDateFields)
							{
								try
								{
									// The value is converted only to surface read failures.
									// tmpValue itself is never checked.
									tmpValue = sqlTableReader[fld].ToString();
								}
								catch (InvalidOperationException ioEx)
								{
									// This matches on the provider's message text, so a reworded
									// message falls through to the general reason below.
									if (ioEx.Message.StartsWith("The provider could not determine the Decimal value"))
									{
										HealthCheckerFeedback.LogTableError("dmschset", sqlTableReader, "Cannot read value from 'dmschset." + fld + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", HideUIMessage);
									}
									else
									{
										HealthCheckerFeedback.LogTableError("dmschset", sqlTableReader, "Cannot read value from 'dmschset." + fld + "'. Reason: " + ioEx.Message + ".", "id", "Id", HideUIMessage);
									}
									// Only InvalidOperationException marks a field invalid. A
									// field that fails any other way is still read by the
									// mandatory checks below.
									invalidFields.Add(fld);
									HideUIMessage = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError("dmschset", sqlTableReader, "Cannot read value from 'dmschset." + fld + "'. Reason: " + ex.Message + ".", "id", "Id", HideUIMessage);
									HideUIMessage = false;
								}

								// This counts field reads, not rows. With all seven non-date
								// fields present, a batch message appears about every 14,286 rows
								// (100000 / 7).
								row++;
								if (row == 100000)
								{
									rowCount++;
									HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {rowCount}");
									row = 0;
								}
							}
							foreach (var kvp in dateFields)
							{
								// Only years before 1899 are looked at. Years 1753 to 1898 give a
								// warning, and earlier years give an error, since 1753 is the
								// lowest year SQL Server datetime holds. For example, 1800 gives a
								// warning and 1700 an error.
								if (!sqlTableReader.IsDBNull(kvp.Key) && sqlTableReader.GetDateTime(kvp.Key).Year < 1899)
								{
									DateTime dateChk = sqlTableReader.GetDateTime(kvp.Key);
									if (dateChk.Year < 1753)
									{
										HealthCheckerFeedback.LogTableError("dmschset", sqlTableReader, "Invalid date '" + dateChk.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									}
									else
									{
										HealthCheckerFeedback.LogTableWarning("dmschset", sqlTableReader, "Suspect date '" + dateChk.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Very old date encountered.", "id", "Unique ID", true);
									}
								}
							}
							// A row whose state reads as "2" has its blank-value errors downgraded
							// to warnings. A NULL state reads as an empty string here, so it is
							// not treated as "2".
							bool isHRPayrunJournal = (allFields.Contains("state") && sqlTableReader["state"].ToString() == "2");
							foreach (var kvp in mandatoryFields)
							{
								// Fields that already failed to read are skipped, so a row is not
								// reported twice or read again.
								if (!invalidFields.Contains(kvp.Value))
								{
									switch (kvp.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.Blanks))
											{
												// NULL is always blank. Zero counts as blank only
												// outside a pre-migration check.
												if (sqlTableReader.IsDBNull(kvp.Key) || (sqlTableReader.GetInt32Safe(kvp.Key) == 0 && !IsPreMigrationHealthCheck))
												{
													if (isHRPayrunJournal)
													{
														HealthCheckerFeedback.LogTableWarning("dmschset", sqlTableReader, "Field 'dmschset.id' value is empty but should have a value", "id", "Id", HideUIMessage);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("dmschset", sqlTableReader, "Field 'dmschset.id' value is empty but should have a value", "id", "Id", HideUIMessage);
													}
													HideUIMessage = false;
												}
											}
											break;
										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.Blanks))
											{
												// A date equal to VariantBlankDate counts as empty,
												// the same as NULL.
												if (sqlTableReader.IsDBNull(kvp.Key) || sqlTableReader.GetDateTime(kvp.Key) == VariantBlankDate)
												{
													if (isHRPayrunJournal)
													{
														HealthCheckerFeedback.LogTableWarning("dmschset", sqlTableReader, "Field 'dmschset.datecreated' value is empty but should have a value", "id", "Id", HideUIMessage);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("dmschset", sqlTableReader, "Field 'dmschset.datecreated' value is empty but should have a value", "id", "Id", HideUIMessage);
													}
													HideUIMessage = false;
												}
											}
											break;
										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.Blanks))
											{
												if (sqlTableReader.IsDBNull(kvp.Key) || sqlTableReader.GetDateTime(kvp.Key) == VariantBlankDate)
												{
													if (isHRPayrunJournal)
													{
														HealthCheckerFeedback.LogTableWarning("dmschset", sqlTableReader, "Field 'dmschset.datemodified' value is empty but should have a value", "id", "Id", HideUIMessage);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("dmschset", sqlTableReader, "Field 'dmschset.datemodified' value is empty but should have a value", "id", "Id", HideUIMessage);
													}
													HideUIMessage = false;
												}
											}
											break;
										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.Blanks))
											{
												// Zero counts as an empty state.
												if (sqlTableReader.IsDBNull(kvp.Key) || sqlTableReader.GetInt16Safe(kvp.Key) == 0)
												{
													if (isHRPayrunJournal)
													{
														HealthCheckerFeedback.LogTableWarning("dmschset", sqlTableReader, "Field 'dmschset.state' value is empty but should have a value", "id", "Id", HideUIMessage);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("dmschset", sqlTableReader, "Field 'dmschset.state' value is empty but should have a value", "id", "Id", HideUIMessage);
													}
													HideUIMessage = false;
												}
											}
											break;
										case "refreshint":
											if (DoCheckRule(HealthCheckerRuleTypes.NumericMin))
											{
												if (!sqlTableReader.IsDBNull(kvp.Key))
												{
													var fldValue = sqlTableReader.GetDecimalSafe(kvp.Key);
													var minValue = new decimal(-999);
													// Zero is exempt from the range check, and NULL is
													// never range-checked. Limits are -999 to 9999, so
													// -1000 or 10000 is an error.
													if (fldValue != 0 && sqlTableReader.FieldValueIsLess(kvp.Key, minValue))
													{
														HealthCheckerFeedback.LogTableError("dmschset", sqlTableReader, $"Field 'dmschset.refreshint' value '{fldValue}' is less than the allowed minimum value '-999' that should be stored in the database field", "id", "Id", HideUIMessage);
														HideUIMessage = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.NumericMax))
											{
												if (!sqlTableReader.IsDBNull(kvp.Key))
												{
													var fldValue = sqlTableReader.GetDecimalSafe(kvp.Key);
													var maxValue = new decimal(9999);
													if (fldValue != 0 && sqlTableReader.FieldValueIsGreater(kvp.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableError("dmschset", sqlTableReader, $"Field 'dmschset.refreshint' value '{fldValue}' is greater than the allowed maximum value '9999' that should be stored in the database field", "id", "Id", HideUIMessage);
														HideUIMessage = false;
													}
												}
											}
											break;
										case "numdays":
											if (DoCheckRule(HealthCheckerRuleTypes.NumericMin))
											{
												if (!sqlTableReader.IsDBNull(kvp.Key))
												{
													var fldValue = sqlTableReader.GetDecimalSafe(kvp.Key);
													var minValue = new decimal(-9);
													// Limits are -9 to 99. For example, -10 is an error
													// and -9 is accepted.
													if (fldValue != 0 && sqlTableReader.FieldValueIsLess(kvp.Key, minValue))
													{
														HealthCheckerFeedback.LogTableError("dmschset", sqlTableReader, $"Field 'dmschset.numdays' value '{fldValue}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", HideUIMessage);
														HideUIMessage = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.NumericMax))
											{
												if (!sqlTableReader.IsDBNull(kvp.Key))
												{
													var fldValue = sqlTableReader.GetDecimalSafe(kvp.Key);
													var maxValue = new decimal(99);
													if (fldValue != 0 && sqlTableReader.FieldValueIsGreater(kvp.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableError("dmschset", sqlTableReader, $"Field 'dmschset.numdays' value '{fldValue}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", HideUIMessage);
														HideUIMessage = false;
													}
												}
											}
											break;
										case "expandsize":
											if (DoCheckRule(HealthCheckerRuleTypes.NumericMin))
											{
												if (!sqlTableReader.IsDBNull(kvp.Key))
												{
													var fldValue = sqlTableReader.GetDecimalSafe(kvp.Key);
													var minValue = new decimal(-999);
													// Same limits as refreshint: -999 to 9999.
													if (fldValue != 0 && sqlTableReader.FieldValueIsLess(kvp.Key, minValue))
													{
														HealthCheckerFeedback.LogTableError("dmschset", sqlTableReader, $"Field 'dmschset.expandsize' value '{fldValue}' is less than the allowed minimum value '-999' that should be stored in the database field", "id", "Id", HideUIMessage);
														HideUIMessage = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.NumericMax))
											{
												if (!sqlTableReader.IsDBNull(kvp.Key))
												{
													var fldValue = sqlTableReader.GetDecimalSafe(kvp.Key);
													var maxValue = new decimal(9999);
													if (fldValue != 0 && sqlTableReader.FieldValueIsGreater(kvp.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableError("dmschset", sqlTableReader, $"Field 'dmschset.expandsize' value '{fldValue}' is greater than the allowed maximum value '9999' that should be stored in the database field", "id", "Id", HideUIMessage);
														HideUIMessage = false;
													}
												}
											}
											break;
										case "scplan":
											if (DoCheckRule(HealthCheckerRuleTypes.NumericMin))
											{
												if (!sqlTableReader.IsDBNull(kvp.Key))
												{
													var fldValue = sqlTableReader.GetDecimalSafe(kvp.Key);
													var minValue = new decimal(-9);
													// Same limits as numdays: -9 to 99.
													if (fldValue != 0 && sqlTableReader.FieldValueIsLess(kvp.Key, minValue))
													{
														HealthCheckerFeedback.LogTableError("dmschset", sqlTableReader, $"Field 'dmschset.scplan' value '{fldValue}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", HideUIMessage);
														HideUIMessage = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.NumericMax))
											{
												if (!sqlTableReader.IsDBNull(kvp.Key))
												{
													var fldValue = sqlTableReader.GetDecimalSafe(kvp.Key);
													var maxValue = new decimal(99);
													if (fldValue != 0 && sqlTableReader.FieldValueIsGreater(kvp.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableError("dmschset", sqlTableReader, $"Field 'dmschset.scplan' value '{fldValue}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", HideUIMessage);
														HideUIMessage = false;
													}
												}
											}
											break;
										case "scunplan":
											if (DoCheckRule(HealthCheckerRuleTypes.NumericMin))
											{
												if (!sqlTableReader.IsDBNull(kvp.Key))
												{
													var fldValue = sqlTableReader.GetDecimalSafe(kvp.Key);
													var minValue = new decimal(-9);
													// Same limits as numdays: -9 to 99.
													if (fldValue != 0 && sqlTableReader.FieldValueIsLess(kvp.Key, minValue))
													{
														HealthCheckerFeedback.LogTableError("dmschset", sqlTableReader, $"Field 'dmschset.scunplan' value '{fldValue}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", HideUIMessage);
														HideUIMessage = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.NumericMax))
											{
												if (!sqlTableReader.IsDBNull(kvp.Key))
												{
													var fldValue = sqlTableReader.GetDecimalSafe(kvp.Key);
													var maxValue = new decimal(99);
													if (fldValue != 0 && sqlTableReader.FieldValueIsGreater(kvp.Key, maxValue))
													{
														HealthCheckerFeedback.LogTableError("dmschset", sqlTableReader, $"Field 'dmschset.scunplan' value '{fldValue}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", HideUIMessage);
														HideUIMessage = false;
													}
												}
											}
											break;
									} //switch
								}
							} //foreach

						} //while

						// The reader is closed whether the loop finished or was cancelled.
						sqlTableReader.Close();
						sqlTableReader = null;
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.dmschset,Summary,Invalid values");
				}

				//Duplicates
				if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmschset,Summary,Duplicates");
					// Duplicates are not checked in a pre-migration run or after a cancel. The
					// start and end times are still logged, so the summary entry always has both.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
					{
						if (allFields.Contains("id"))
						{
							HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
							// One row is returned per repeated id value. NULL ids group together
							// in SQL, so several NULL ids are reported as one duplicate.
							SqlDataReader sqlTableReaderDups = Database.GetDataReader("SELECT [id], count(*) FROM [dmschset] GROUP BY [id] HAVING count(*) > 1", "dmschset", string.Empty);
							if (sqlTableReaderDups != null)
							{
								int rowDups = 0;
								while (sqlTableReaderDups.Read())
								{
									// The flag is true for the first duplicate and again after
									// every 100,000, because the counter resets. Rows 1, 100001
									// and 200001 are passed true.
									HealthCheckerFeedback.LogTableError("dmschset", sqlTableReaderDups, "Duplicate values '" + sqlTableReaderDups.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (rowDups == 0));
									rowDups++;
									// Nothing else uses this counter, so the reset only drives the
									// flag above.
									if (rowDups == 100000) { rowDups = 0; }
								}
								sqlTableReaderDups.Close();
								sqlTableReaderDups = null;
							}
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.dmschset,Summary,Duplicates");
				}
			}
			// This runs even when the table does not exist, closing the phase opened at the top.
			HealthCheckerFeedback.LogPhaseEnd();
		}
		#endregion //dmschset
		#endregion
	}
}
