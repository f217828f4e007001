using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	/// <summary>
	/// This health checker checks an SQL Server company database.
	/// </summary>
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {

		#region Validate Tables

		/// <summary>
		///  Validates the idtab database table.
		/// </summary>
		private void ValidateTable_idtab()
		{
			// Every path through this method reaches LogPhaseEnd at the end, even when the table
			// does not exist, so the phase start and end always pair up.
			HealthCheckerFeedback.LogPhaseStart("Table idtab", "idtab", "ID table");

			// Check if this table actually exists
			if (Database.DoesTableExist("idtab"))
			{
				// Retrieve only the fields we need
				String[] TheseFields = Database.GetAllFieldNames("idtab", "");

				// A decimal field is only read here when the blank-decimal rule is enabled and the
				// column exists. Reading it as a string is what exposes values the provider cannot
				// convert.
				List<String> decFields = new List<String>();

				if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidBlankDecimal) && TheseFields.Contains("id")) decFields.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidBlankDecimal) && TheseFields.Contains("id_uniqueid")) decFields.Add("id_uniqueid");
				if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidBlankDecimal) && TheseFields.Contains("id_numericid")) decFields.Add("id_numericid");
				if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidBlankDecimal) && TheseFields.Contains("id_max_number")) decFields.Add("id_max_number");
				if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidBlankDecimal) && TheseFields.Contains("id_max_num_width")) decFields.Add("id_max_num_width");

				// Each entry pairs a column's position in TheseFields with its name. The position
				// is later passed to the reader by ordinal, so it relies on the SELECT * column
				// order matching TheseFields.
				List<KeyValuePair<int, String>> dtFields = new List<KeyValuePair<int, String>>();

				if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidYears) && TheseFields.Contains("datecreated")) dtFields.Add(new KeyValuePair<int, String>(TheseFields.GetArrayIndex("datecreated"), "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidYears) && TheseFields.Contains("datemodified")) dtFields.Add(new KeyValuePair<int, String>(TheseFields.GetArrayIndex("datemodified"), "datemodified"));

				// Fields are added to this list whatever rules are enabled. The rule checks happen
				// per field inside the switch, so a field in the list may still be skipped.
				List<KeyValuePair<int, String>> mandatoryFields = new List<KeyValuePair<int, String>>();

				if (TheseFields.Contains("id")) mandatoryFields.Add(new KeyValuePair<int, String>(TheseFields.GetArrayIndex("id"), "id"));
				if (TheseFields.Contains("datecreated")) mandatoryFields.Add(new KeyValuePair<int, String>(TheseFields.GetArrayIndex("datecreated"), "datecreated"));
				if (TheseFields.Contains("datemodified")) mandatoryFields.Add(new KeyValuePair<int, String>(TheseFields.GetArrayIndex("datemodified"), "datemodified"));
				if (TheseFields.Contains("state")) mandatoryFields.Add(new KeyValuePair<int, String>(TheseFields.GetArrayIndex("state"), "state"));
				if (TheseFields.Contains("id_uniqueid")) mandatoryFields.Add(new KeyValuePair<int, String>(TheseFields.GetArrayIndex("id_uniqueid"), "id_uniqueid"));
				if (TheseFields.Contains("id_numericid")) mandatoryFields.Add(new KeyValuePair<int, String>(TheseFields.GetArrayIndex("id_numericid"), "id_numericid"));
				if (TheseFields.Contains("id_max_number")) mandatoryFields.Add(new KeyValuePair<int, String>(TheseFields.GetArrayIndex("id_max_number"), "id_max_number"));
				if (TheseFields.Contains("id_max_num_width")) mandatoryFields.Add(new KeyValuePair<int, String>(TheseFields.GetArrayIndex("id_max_num_width"), "id_max_num_width"));

				// Check which fields are to be checked for invalid values
				if ((decFields.Count > 0) || (dtFields.Count > 0) || (mandatoryFields.Count > 0))
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.idtab,Summary,Invalid values");

					// Yes, so proceed to check
					SqlDataReader DataReader = Database.GetDataReader("SELECT * FROM [idtab]", "idtab", "");

					// Check that the datareader object exists
					if (DataReader != null)
					{
						// The counters are set up once for the whole scan, so their values carry
						// over from one row to the next.
						Int32 RecordCounter = 0;
						Boolean IsFirstFieldInRecord = true;
						Int32 batchCounter = 0;
						String tempString = String.Empty;

						// Cancellation is checked before each row, so a cancel stops the scan at
						// the next row. The checks for the current row still finish first.
						while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (DataReader.Read()))
						{
							List<string> errorFields = new List<string>();

							foreach (string field in decFields)
							{
								try
								{
									tempString = DataReader[field].ToString();
								}
								catch (InvalidOperationException opException)
								{
									// This message text is how a stored decimal too large for .NET
									// to hold is told apart from other read failures, so it gets a
									// more specific explanation in the log.
									if (opException.Message.StartsWith("The provider could not determine the Decimal value"))
									{
										HealthCheckerFeedback.LogTableError("idtab", DataReader, "Cannot read value from 'idtab." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", IsFirstFieldInRecord);
									}
									else
									{
										HealthCheckerFeedback.LogTableError("idtab", DataReader, "Cannot read value from 'idtab." + field + "'. Reason: " + opException.Message + ".", "id", "Id", IsFirstFieldInRecord);
									}

									// Recording the field here stops the range checks further down
									// from reading the same unreadable value again and logging a
									// second error for it.
									errorFields.Add(field);
									IsFirstFieldInRecord = false;
								}
								catch (Exception exception)
								{
									HealthCheckerFeedback.LogTableError("idtab", DataReader, "Cannot read value from 'idtab." + field + "'. Reason: " + exception.Message + ".", "id", "Id", IsFirstFieldInRecord);
									IsFirstFieldInRecord = false;
								}

								// Lets put some sort of progress going on
								RecordCounter++;

								// A progress message is logged each time the counter reaches
								// 100000, and the counter then starts again. The counter goes up
								// once per decimal field read, so with five decimal fields a batch
								// covers 20000 rows.
								if (RecordCounter == 100000)
								{
									batchCounter++;
									HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchCounter}");
									RecordCounter = 0;
								}
							}

							// Check Dates
							foreach (KeyValuePair<int, string> FieldKey in dtFields)
							{
								// Only years before 1899 are looked at. Before 1753 is an error
								// and 1753 to 1898 is a warning. For example, 1850 gives a warning
								// and 1700 gives an error.
								if ((!DataReader.IsDBNull(FieldKey.Key)) && (DataReader.GetDateTime(FieldKey.Key).Year < 1899))
								{
									DateTime FieldDate = DataReader.GetDateTime(FieldKey.Key);

									// The 1753 limit matches the earliest year a SQL Server
									// datetime column can hold.
									if (FieldDate.Year < 1753)
									{
										HealthCheckerFeedback.LogTableError("idtab", DataReader, "Invalid date '" + FieldDate.ToString("dd/MM/yyyy") + "' in field '" + FieldKey.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									}
									else
									{
										HealthCheckerFeedback.LogTableWarning("idtab", DataReader, "Suspect date '" + FieldDate.ToString("dd/MM/yyyy") + "' in field '" + FieldKey.Value + "'. Very old date encountered.", "id", "Unique ID", true);
									}
								}
							}

							// A row whose state is 2 is treated as void, so the empty-field checks
							// below report a warning for it instead of an error.
							bool isVoid = (TheseFields.Contains("state") && DataReader["state"].ToString() == "2");

							// Check mandatory fields value here.
							foreach (KeyValuePair<int, string> FieldKey in mandatoryFields)
							{
								// Only show validation for fields not yet listed as problematic.
								if (!errorFields.Contains(FieldKey.Value))
								{
									// Each case applies its own rule: the empty-value rule for id,
									// the dates and state, and the minimum and maximum rules for
									// the numeric id fields.
									switch (FieldKey.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryFields))
											{
												// Null value or zero detected.
												if ((DataReader.IsDBNull(FieldKey.Key)) || ((DataReader.GetInt32Safe(FieldKey.Key) == 0) && (!IsPreMigrationHealthCheck)))
												{
													if (isVoid)
													{
														HealthCheckerFeedback.LogTableWarning("idtab", DataReader, "Field 'idtab.id' value is empty but should have a value", "id", "Id", IsFirstFieldInRecord);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("idtab", DataReader, "Field 'idtab.id' value is empty but should have a value", "id", "Id", IsFirstFieldInRecord);
													}

													IsFirstFieldInRecord = false;
												}
											}
											break;

										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryFields))
											{
												// Null value or zero detected.
												if ((DataReader.IsDBNull(FieldKey.Key)) || (DataReader.GetDateTime(FieldKey.Key) == VariantBlankDate))
												{
													if (isVoid)
													{
														HealthCheckerFeedback.LogTableWarning("idtab", DataReader, "Field 'idtab.datecreated' value is empty but should have a value", "id", "Id", IsFirstFieldInRecord);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("idtab", DataReader, "Field 'idtab.datecreated' value is empty but should have a value", "id", "Id", IsFirstFieldInRecord);
													}

													IsFirstFieldInRecord = false;
												}
											}
											break;

										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryFields))
											{
												// Null value or zero detected.
												if ((DataReader.IsDBNull(FieldKey.Key)) || (DataReader.GetDateTime(FieldKey.Key) == VariantBlankDate))
												{
													if (isVoid)
													{
														HealthCheckerFeedback.LogTableWarning("idtab", DataReader, "Field 'idtab.datemodified' value is empty but should have a value", "id", "Id", IsFirstFieldInRecord);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("idtab", DataReader, "Field 'idtab.datemodified' value is empty but should have a value", "id", "Id", IsFirstFieldInRecord);
													}

													IsFirstFieldInRecord = false;
												}
											}
											break;

										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryFields))
											{
												// Null value or zero detected.
												if ((DataReader.IsDBNull(FieldKey.Key)) || (DataReader.GetInt16Safe(FieldKey.Key) == 0))
												{
													if (isVoid)
													{
														HealthCheckerFeedback.LogTableWarning("idtab", DataReader, "Field 'idtab.state' value is empty but should have a value", "id", "Id", IsFirstFieldInRecord);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("idtab", DataReader, "Field 'idtab.state' value is empty but should have a value", "id", "Id", IsFirstFieldInRecord);
													}

													IsFirstFieldInRecord = false;
												}
											}
											break;
										case "id_uniqueid":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidMinimumValues))
											{
												// Check for invalid minimum value.
												if (!DataReader.IsDBNull(FieldKey.Key))
												{
													decimal fieldValue = DataReader.GetDecimalSafe(FieldKey.Key);
													decimal testValue = new Decimal(-999999999);

													// Zero is let through here, so a value of 0 is never
													// reported as out of range. Only non-zero values
													// below -999999999 are flagged.
													if (fieldValue != Decimal.Zero && DataReader.FieldValueIsLess(FieldKey.Key, testValue))
													{
														HealthCheckerFeedback.LogTableError("idtab", DataReader, $"Field 'idtab.id_uniqueid' value '{fieldValue}' is less than the allowed minimum value '-999999999' that should be stored in the database field", "id", "Id", IsFirstFieldInRecord);
														IsFirstFieldInRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidMaximumValues))
											{
												// Check for invalid maximum value.
												if (!DataReader.IsDBNull(FieldKey.Key))
												{
													decimal fieldValue = DataReader.GetDecimalSafe(FieldKey.Key);
													decimal testValue = new Decimal(9999999999);

													// The upper limit 9999999999 has ten digits, while
													// the lower limit -999999999 has nine, so the range
													// is not symmetric. Zero is skipped as in the
													// minimum check.
													if (fieldValue != Decimal.Zero && DataReader.FieldValueIsGreater(FieldKey.Key, testValue))
													{
														HealthCheckerFeedback.LogTableError("idtab", DataReader, $"Field 'idtab.id_uniqueid' value '{fieldValue}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", "id", "Id", IsFirstFieldInRecord);
														IsFirstFieldInRecord = false;
													}
												}
											}
											break;

										case "id_numericid":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidMinimumValues))
											{
												// Check for invalid minimum value.
												if (!DataReader.IsDBNull(FieldKey.Key))
												{
													decimal fieldValue = DataReader.GetDecimalSafe(FieldKey.Key);
													decimal testValue = new Decimal(-999999999);

													if (fieldValue != Decimal.Zero && DataReader.FieldValueIsLess(FieldKey.Key, testValue))
													{
														HealthCheckerFeedback.LogTableError("idtab", DataReader, $"Field 'idtab.id_numericid' value '{fieldValue}' is less than the allowed minimum value '-999999999' that should be stored in the database field", "id", "Id", IsFirstFieldInRecord);
														IsFirstFieldInRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidMaximumValues))
											{
												// Check for invalid maximum value.
												if (!DataReader.IsDBNull(FieldKey.Key))
												{
													decimal fieldValue = DataReader.GetDecimalSafe(FieldKey.Key);
													decimal testValue = new Decimal(9999999999);

													if (fieldValue != Decimal.Zero && DataReader.FieldValueIsGreater(FieldKey.Key, testValue))
													{
														HealthCheckerFeedback.LogTableError("idtab", DataReader, $"Field 'idtab.id_numericid' value '{fieldValue}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", "id", "Id", IsFirstFieldInRecord);
														IsFirstFieldInRecord = false;
													}
												}
											}
											break;

										case "id_max_number":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidMinimumValues))
											{
												// Check for invalid minimum value.
												if (!DataReader.IsDBNull(FieldKey.Key))
												{
													decimal fieldValue = DataReader.GetDecimalSafe(FieldKey.Key);
													decimal testValue = new Decimal(-999999999);

													if (fieldValue != Decimal.Zero && DataReader.FieldValueIsLess(FieldKey.Key, testValue))
													{
														HealthCheckerFeedback.LogTableError("idtab", DataReader, $"Field 'idtab.id_max_number' value '{fieldValue}' is less than the allowed minimum value '-999999999' that should be stored in the database field", "id", "Id", IsFirstFieldInRecord);
														IsFirstFieldInRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidMaximumValues))
											{
												// Check for invalid maximum value.
												if (!DataReader.IsDBNull(FieldKey.Key))
												{
													decimal fieldValue = DataReader.GetDecimalSafe(FieldKey.Key);
													decimal testValue = new Decimal(9999999999);

													if (fieldValue != Decimal.Zero && DataReader.FieldValueIsGreater(FieldKey.Key, testValue))
													{
														HealthCheckerFeedback.LogTableError("idtab", DataReader, $"Field 'idtab.id_max_number' value '{fieldValue}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", "id", "Id", IsFirstFieldInRecord);
														IsFirstFieldInRecord = false;
													}
												}
											}
											break;

										case "id_max_num_width":
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidMinimumValues))
											{
												// Check for invalid minimum value.
												if (!DataReader.IsDBNull(FieldKey.Key))
												{
													decimal fieldValue = DataReader.GetDecimalSafe(FieldKey.Key);
													decimal testValue = new Decimal(-9);

													// The width field has its own narrower range of -9
													// to 99. Zero is skipped as for the other numeric
													// fields.
													if (fieldValue != Decimal.Zero && DataReader.FieldValueIsLess(FieldKey.Key, testValue))
													{
														HealthCheckerFeedback.LogTableError("idtab", DataReader, $"Field 'idtab.id_max_num_width' value '{fieldValue}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", IsFirstFieldInRecord);
														IsFirstFieldInRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidMaximumValues))
											{
												// Check for invalid maximum value.
												if (!DataReader.IsDBNull(FieldKey.Key))
												{
													decimal fieldValue = DataReader.GetDecimalSafe(FieldKey.Key);
													decimal testValue = new Decimal(99);

													if (fieldValue != Decimal.Zero && DataReader.FieldValueIsGreater(FieldKey.Key, testValue))
													{
														HealthCheckerFeedback.LogTableError("idtab", DataReader, $"Field 'idtab.id_max_num_width' value '{fieldValue}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", IsFirstFieldInRecord);
														IsFirstFieldInRecord = false;
													}
												}
											}
											break;
									}
								}
							}
						}

						// The reader is closed before the duplicate query runs, so only one reader
						// from this method is open at a time.
						DataReader.Close();
						DataReader = null;
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.idtab,Summary,Invalid values");
				}

				if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicates))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.idtab,Summary,Duplicates");

					// Check for duplicates
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
					{
						if (TheseFields.Contains("id"))
						{
							HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

							// Each row returned is one id value that occurs more than once, not
							// one row per duplicate copy.
							SqlDataReader DuplicateReader = Database.GetDataReader("SELECT [id], count(*) FROM [idtab] GROUP BY [id] HAVING count(*) > 1", "idtab", "");

							// Check that the datareader object exists
							if (DuplicateReader != null)
							{
								int IsFirstDuplicateInRecord = 0;

								// Read in elements in original table order
								while (DuplicateReader.Read())
								{
									HealthCheckerFeedback.LogTableError("idtab", DuplicateReader, "Duplicate values '" + DuplicateReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", IsFirstDuplicateInRecord == 0);
									IsFirstDuplicateInRecord++;
									// The counter goes back to zero every 100000 rows, so the next
									// duplicate is logged with the first-in-record flag set again.
									if (IsFirstDuplicateInRecord == 100000) IsFirstDuplicateInRecord = 0;
								}

								DuplicateReader.Close();
								DuplicateReader = null;
							}
						}
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.idtab,Summary,Duplicates");
				}
			}

			HealthCheckerFeedback.LogPhaseEnd();
		}
		#endregion

	}
}
