using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		/// <summary>
		/// Validates the wview table in two passes, invalid values then duplicates. When the table
		/// does not exist, only the phase start and end are logged.
		/// </summary>
		private void ValidateTable_wview()
		{
			HealthCheckerFeedback.LogPhaseStart("Table wview", "wview", "Payroll Views");

			if (Database.DoesTableExist("wview"))
			{
				string[] columnNames = Database.GetAllFieldNames("wview", "");

				List<string> Checks_TrimEndBlank = new List<string>();
				if (DoCheckRule(HealthCheckerRuleTypes.Rule_TrimTrailingBlanks) && columnNames.Contains("id"))
					Checks_TrimEndBlank.Add("id");

				// The key is the column's position in columnNames and is passed straight to the
				// reader as an ordinal. GetAllFieldNames must therefore list columns in the same
				// order that SELECT * returns them.
				List<KeyValuePair<int, string>> Checks_DateSanity = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.Rule_ImpossibleDateChecks) && columnNames.Contains("datecreated"))
					Checks_DateSanity.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datecreated"), "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.Rule_ImpossibleDateChecks) && columnNames.Contains("datemodified"))
					Checks_DateSanity.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datemodified"), "datemodified"));

				// These columns are queued whatever the rules say. Rule_BlankValuesOnKnownFields
				// is tested per row inside the switch, so the read pass runs whenever any of these
				// columns exists.
				List<KeyValuePair<int, string>> Checks_BadData = new List<KeyValuePair<int, string>>();
				if (columnNames.Contains("id"))
					Checks_BadData.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("id"), "id"));
				if (columnNames.Contains("datecreated"))
					Checks_BadData.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datecreated"), "datecreated"));
				if (columnNames.Contains("datemodified"))
					Checks_BadData.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datemodified"), "datemodified"));
				if (columnNames.Contains("state"))
					Checks_BadData.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("state"), "state"));
				if (columnNames.Contains("wv_code"))
					Checks_BadData.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("wv_code"), "wv_code"));
				if (columnNames.Contains("wv_name"))
					Checks_BadData.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("wv_name"), "wv_name"));

				// Reading the whole table is skipped when no column qualifies for any check.
				if (Checks_TrimEndBlank.Count > 0 || Checks_DateSanity.Count > 0 || Checks_BadData.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.wview,Summary,Invalid values");
					var tableData = Database.GetDataReader("SELECT * FROM [wview]", "wview");
					if (tableData != null)
					{
						int counter = 0;
						bool firstError = true;
						int loopedCounter = 0;
						string actualValue = String.Empty;

						// Cancellation is tested before each Read, so a cancel stops the scan at
						// the next row.
						while (HealthCheckerFeedback.Result.ProcessCancelled == false && tableData.Read())
						{
							// Structure to hold which columns have incorrect data - used to
							// avoid reporting sanity errors that are for columns that have
							// already errored whilst retrieving data from the table
							List<string> ColumnsWithBadAccess = new List<string>();

							// Check that the selected columns can be read, specifically to
							// catch issues where the column type in the database is a
							// float/decimal/double and the value exceeds the maximum it can
							// hold, or where a value is just plain incorrect.
							foreach (string fieldName in Checks_TrimEndBlank)
							{
								// Wrap it in a try/catch to check if it is able to be read
								// from the table.
								// Specifically we're after InvalidOperationException as this
								// is the key exception for numeric overflow values
								try
								{
									// The indexer read is what raises the exception for a value
									// the provider cannot convert. The value itself is not used
									// further here.
									actualValue = tableData[fieldName].ToString();
								}
								catch (InvalidOperationException ex)
								{
									// The Decimal overflow is recognised by its message prefix.
									// Any other InvalidOperationException is logged with its own
									// message.
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
									{
										HealthCheckerFeedback.LogTableError("wview", tableData, "Cannot read value from 'wview." + fieldName + "'. " +
																		"The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstError);
									}
									else
									{
										HealthCheckerFeedback.LogTableError("wview", tableData, "Cannot read value from 'wview." + fieldName + "'. " +
																		"Reason: " + ex.Message + ".", "id", "Id", firstError);
									}

									// Marking the column here makes the bad-data checks below skip
									// it for this row. Only InvalidOperationException does this;
									// other exceptions are logged, and the column is still
									// checked.
									ColumnsWithBadAccess.Add(fieldName);
									// firstError is true only for the first row-level message of
									// this pass.
									firstError = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError("wview", tableData, "Cannot read value from 'wview." + fieldName + "'. " +
																		"Reason: " + ex.Message + ".", "id", "Id", firstError);
									firstError = false;
								}

								// This counts field reads, not rows. With only id queued, one
								// batch message is logged per 100,000 rows.
								counter++;

								// Update progress feedback
								if (counter == 100000)
								{
									loopedCounter++;
									HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", loopedCounter));
									counter = 0;
								}
							}

							foreach (KeyValuePair<int, string> kvPair in Checks_DateSanity)
							{
								if (tableData.IsDBNull(kvPair.Key) == false)
								{
									// Dates before 1899 are suspect; dates before 1753 are invalid
									if (tableData.GetDateTime(kvPair.Key).Year < 1899)
									{
										DateTime dt = tableData.GetDateTime(kvPair.Key);
										// SqlDateTime.MinValue is in 1753. A year of 1800 gives a
										// warning, while 1700 gives an error.
										if (dt.Year < System.Data.SqlTypes.SqlDateTime.MinValue.Value.Year)
                                            { HealthCheckerFeedback.LogTableError("wview", tableData, "Invalid date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + kvPair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true); }
                                        else
                                            // Suspect dates are not faults but needs feedback, raise a warning
                                            HealthCheckerFeedback.LogTableWarning("wview", tableData, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + kvPair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
									}
								}
							}

							// Records in state 2 are reported as warnings rather than errors
							bool isNewRecord = false;
							// The state is compared as text, so only a value whose string form is
							// exactly "2" marks the record as new. For new records, the
							// blank-field problems below are logged as warnings instead of errors.
							if (columnNames.Contains("state"))
								if (tableData["state"].ToString() == "2")
									isNewRecord = true;


							// Check for bad data as defined by this rule type
							foreach (KeyValuePair<int, string> kvPair in Checks_BadData)
							{
								// Check each column as to whether there is an issue with either the
								// retrieval of the 'value', or an issue with the 'value' itself
								if (!ColumnsWithBadAccess.Contains(kvPair.Value))
								{
									switch (kvPair.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.Rule_BlankValuesOnKnownFields))
											{
												// A NULL id is always reported. A zero id is
												// reported only outside a pre-migration check.
												if ((tableData.IsDBNull(kvPair.Key) == true) || (HealthCheckerExtensionMethods.GetInt32Safe(tableData, kvPair.Key) == 0 && IsPreMigrationHealthCheck == false))
												{
													if (isNewRecord)
														HealthCheckerFeedback.LogTableWarning("wview", tableData, "Field 'wview.id' value is empty but should have a value", "id", "Id", firstError);
													else
                                                        HealthCheckerFeedback.LogTableError("wview", tableData, "Field 'wview.id' value is empty but should have a value", "id", "Id", firstError);

                                                    firstError = false;
												}
											}
											break;
										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.Rule_BlankValuesOnKnownFields))
											{
												// Both NULL and VariantBlankDate count as an empty
												// date.
												if (tableData.IsDBNull(kvPair.Key) == true || tableData.GetDateTime(kvPair.Key) == VariantBlankDate)
												{
													if (isNewRecord)
														HealthCheckerFeedback.LogTableWarning("wview", tableData, "Field 'wview.datecreated' value is empty but should have a value", "id", "Id", firstError);
													else
                                                        HealthCheckerFeedback.LogTableError("wview", tableData, "Field 'wview.datecreated' value is empty but should have a value", "id", "Id", firstError);

                                                    firstError = false;
												}
											}
											break;
										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.Rule_BlankValuesOnKnownFields))
											{
												if (tableData.IsDBNull(kvPair.Key) == true || tableData.GetDateTime(kvPair.Key) == VariantBlankDate)
												{
													if (isNewRecord)
														HealthCheckerFeedback.LogTableWarning("wview", tableData, "Field 'wview.datemodified' value is empty but should have a value", "id", "Id", firstError);
													else
                                                        HealthCheckerFeedback.LogTableError("wview", tableData, "Field 'wview.datemodified' value is empty but should have a value", "id", "Id", firstError);

                                                    firstError = false;
												}
											}
											break;
										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.Rule_BlankValuesOnKnownFields))
											{
												// A state of zero counts as empty, the same as NULL.
												if ((tableData.IsDBNull(kvPair.Key) == true) || (HealthCheckerExtensionMethods.GetInt16Safe(tableData, kvPair.Key) == 0))
												{
													if (isNewRecord)
														HealthCheckerFeedback.LogTableWarning("wview", tableData, "Field 'wview.state' value is empty but should have a value", "id", "Id", firstError);
													else
                                                        HealthCheckerFeedback.LogTableError("wview", tableData, "Field 'wview.state' value is empty but should have a value", "id", "Id", firstError);

                                                    firstError = false;
												}
											}
											break;
										case "wv_code":
											if (DoCheckRule(HealthCheckerRuleTypes.Rule_BlankValuesOnKnownFields))
											{
												// GetStringSafe decides what counts as empty. Only a
												// result equal to "" is reported.
												if (tableData.IsDBNull(kvPair.Key) == true || (HealthCheckerExtensionMethods.GetStringSafe(tableData, kvPair.Key) == ""))
												{
													if (isNewRecord)
														HealthCheckerFeedback.LogTableWarning("wview", tableData, "Field 'wview.wv_code' value is empty but should have a value", "id", "Id", firstError);
													else
                                                        HealthCheckerFeedback.LogTableError("wview", tableData, "Field 'wview.wv_code' value is empty but should have a value", "id", "Id", firstError);

                                                    firstError = false;
												}
											}
											break;
										case "wv_name":
											if (DoCheckRule(HealthCheckerRuleTypes.Rule_BlankValuesOnKnownFields))
											{
                                                if (tableData.IsDBNull(kvPair.Key) == true || (HealthCheckerExtensionMethods.GetStringSafe(tableData, kvPair.Key) == ""))
                                                {
													if (isNewRecord)
														HealthCheckerFeedback.LogTableWarning("wview", tableData, "Field 'wview.wv_name' value is empty but should have a value", "id", "Id", firstError);
													else
                                                        HealthCheckerFeedback.LogTableError("wview", tableData, "Field 'wview.wv_name' value is empty but should have a value", "id", "Id", firstError);

                                                    firstError = false;
												}
											}
											break;
									}
								}
							}
						}

						// Tidy up
						tableData.Close();
						tableData = null;
					}

					// This is paired with the LogStartTime above and runs even when no reader was
					// returned.
					HealthCheckerFeedback.LogEndTime("DHC.Table.wview,Summary,Invalid values");
				}

				// The duplicate pass does not depend on the value pass. It rechecks cancellation
				// before each query.
				if (DoCheckRule(HealthCheckerRuleTypes.Rule_DuplicateValues))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.wview,Summary,Duplicates");
					if (HealthCheckerFeedback.Result.ProcessCancelled == false)
					{
						// The duplicate check on id is skipped in a pre-migration check, matching
						// the zero-id rule above.
						if (IsPreMigrationHealthCheck == false && columnNames.Contains("id"))
						{
							HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
							var tableData = Database.GetDataReader("SELECT [id], count(*) FROM [wview] GROUP BY [id] HAVING count(*) > 1", "wview");
							if (tableData != null)
							{
								int counter = 0;

								// The rows returned will be duplicate rows
								while (tableData.Read())
								{
									// The last argument is true for the first duplicate and again
									// after each 100,000 rows, so rows 1 and 100,001 both get
									// true.
									HealthCheckerFeedback.LogTableError("wview", tableData, "Duplicate values '" +
																		tableData.GetExpression("id") + "' found in 'id'. This " +
																		"should be unique.", "id", "Id", (counter == 0));
									counter++;
									if (counter == 100000)
										counter = 0;
								}

								tableData.Close();
								tableData = null;
							}
						}
						if (HealthCheckerFeedback.Result.ProcessCancelled == false)
						{
							if (columnNames.Contains("wv_code"))
							{
								HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
								var tableData = Database.GetDataReader("SELECT [wv_code], count(*) FROM [wview] GROUP BY [wv_code] HAVING count(*) > 1", "wview");
								if (tableData != null)
								{
									int counter = 0;

									// The rows returned will be duplicate rows
									while (tableData.Read())
									{
										HealthCheckerFeedback.LogTableError("wview", tableData, "Duplicate values '" +
																			tableData.GetExpression("wv_code") + "' found in 'wv_code'. This " +
																			"should be unique.", "wv_code", "View Code", (counter == 0));
										counter++;
										if (counter == 100000)
											counter = 0;
									}

									tableData.Close();
									tableData = null;
								}
							}
						}
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.wview,Summary,Duplicates");
				}
			}

			// This always runs, so every LogPhaseStart has a matching end, whether or not the
			// table exists.
			HealthCheckerFeedback.LogPhaseEnd();
		}

	}
}
