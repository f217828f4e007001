using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Data.SqlTypes;
using System.ComponentModel.Composition;

using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	/// <summary>
	/// Class that, when given a connection to a Opera3 database will perform a health check on the database.
	/// </summary>
	partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        void ValidateTable_aparm()
        {


            #region aparm
            HealthCheckerFeedback.LogPhaseStart("Table aparm", "aparm", "Options");

            if (Database.DoesTableExist("aparm"))
            {
                string[] columnNames = Database.GetAllFieldNames("aparm");
                List<string> NonOptionalFields = new List<string>();


                // Each required field is added only if the column exists, so tables from older
                // schemas do not fail on missing columns.
                if (DoCheckRule(HealthCheckerRuleTypes.NonOptionalFields))
                    if (columnNames.Contains("id")) NonOptionalFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.NonOptionalFields))
                    if (columnNames.Contains("ap_keeptrn")) NonOptionalFields.Add("ap_keeptrn");
                if (DoCheckRule(HealthCheckerRuleTypes.NonOptionalFields))
                    if (columnNames.Contains("ap_bkbal")) NonOptionalFields.Add("ap_bkbal");
                if (DoCheckRule(HealthCheckerRuleTypes.NonOptionalFields))
                    if (columnNames.Contains("ap_outpy")) NonOptionalFields.Add("ap_outpy");
                if (DoCheckRule(HealthCheckerRuleTypes.NonOptionalFields))
                    if (columnNames.Contains("ap_stent")) NonOptionalFields.Add("ap_stent");
                if (DoCheckRule(HealthCheckerRuleTypes.NonOptionalFields))
                    if (columnNames.Contains("ap_alog")) NonOptionalFields.Add("ap_alog");
                if (DoCheckRule(HealthCheckerRuleTypes.NonOptionalFields))
                    if (columnNames.Contains("ap_bidt")) NonOptionalFields.Add("ap_bidt");
                if (DoCheckRule(HealthCheckerRuleTypes.NonOptionalFields))
                    if (columnNames.Contains("ap_bidta")) NonOptionalFields.Add("ap_bidta");

                List<KeyValuePair<int, string>> DateFields = new List<KeyValuePair<int, string>>();

				// Let's get the array indexes for the date fields first
				if (DoCheckRule(HealthCheckerRuleTypes.DateFields))
					if (columnNames.Contains("datecreated")) DateFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datecreated"), "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.DateFields))
					if (columnNames.Contains("datemodified")) DateFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datemodified"), "datemodified"));

				// These checks are gathered whatever the rules say; each case below asks
				// DoCheckRule itself, so the rule gates the logging, not the index lookup.
				List<KeyValuePair<int, string>> OptionalFieldChecks = new List<KeyValuePair<int, string>>();

				// Let's get the array indexes for the OptionalFieldChecks fields first
				if (columnNames.Contains("id")) OptionalFieldChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("id"), "id"));
				if (columnNames.Contains("datecreated")) OptionalFieldChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datecreated"), "datecreated"));
				if (columnNames.Contains("datemodified")) OptionalFieldChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datemodified"), "datemodified"));
				if (columnNames.Contains("state")) OptionalFieldChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("state"), "state"));
				if (columnNames.Contains("ap_keeptrn")) OptionalFieldChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("ap_keeptrn"), "ap_keeptrn"));
				if (columnNames.Contains("ap_bkbal")) OptionalFieldChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("ap_bkbal"), "ap_bkbal"));
				if (columnNames.Contains("ap_outpy")) OptionalFieldChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("ap_outpy"), "ap_outpy"));
				if (columnNames.Contains("ap_stent")) OptionalFieldChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("ap_stent"), "ap_stent"));
				if (columnNames.Contains("ap_alog")) OptionalFieldChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("ap_alog"), "ap_alog"));
				if (columnNames.Contains("ap_bidt")) OptionalFieldChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("ap_bidt"), "ap_bidt"));
				if (columnNames.Contains("ap_bidta")) OptionalFieldChecks.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("ap_bidta"), "ap_bidta"));

				// If no column qualifies for any check, the full table scan is skipped entirely.
				if (NonOptionalFields.Count > 0 || DateFields.Count > 0 || OptionalFieldChecks.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

					HealthCheckerFeedback.LogStartTime("DHC.Table.aparm,Summary,Invalid values");

					// Let's check the DateTime fields
					SqlDataReader reader = Database.GetDataReader(@"SELECT * FROM [aparm]", "aparm");
					// A null reader means the query could not run; the scan is skipped but the end
					// time is still logged so start and end stay paired.
					if (reader != null)
					{
						int progress = 0;
						bool IsFirstError = true;

						int batch = 0;
						string txtOfValueBeingRead = String.Empty;
						// Cancellation is checked once per row, so a cancel stops the scan before
						// the next row is read.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
						{
							List<string> cantRead = new List<string>();

							// Check the non optional columns and ensure they are not empty              
							foreach (string columnName in NonOptionalFields)
							{
								try
								{
									// Calling ToString forces the value to be read and converted,
									// so unreadable values throw here, while DBNull simply becomes
									// an empty string.
									txtOfValueBeingRead = reader[columnName].ToString();	// Need to do this as DBNull values don't throw an exception
								}
								catch (System.InvalidOperationException ex)
								{
									// A decimal whose stored precision or scale does not fit the
									// .NET Decimal throws here; it gets a plainer message because
									// the usual cause is a value too large for the field.
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))	// The provider could not determine the Decimal value because the Decimal value is invalid or its precision and scale do not match the target Decimal's precision and scale. Consider using Single or Double instead.
										HealthCheckerFeedback.LogTableError("aparm", reader, "Cannot read value from 'aparm." + columnName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", IsFirstError);
									else
										HealthCheckerFeedback.LogTableError("aparm", reader, "Cannot read value from 'aparm." + columnName + "'. Reason: " + ex.Message + ".", "id", "Id", IsFirstError);
									// Only columns that failed with InvalidOperationException are
									// recorded, so the later checks skip them instead of throwing
									// again on the same value; other exceptions are logged but the
									// column is still checked later.
									cantRead.Add(columnName);
									IsFirstError = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError("aparm", reader, "Cannot read value from 'aparm." + columnName + "'. Reason: " + ex.Message + ".", "id", "Id", IsFirstError);
									IsFirstError = false;
								}

								// Progress counts column reads rather than rows, so a batch
								// message appears after every 100,000 reads across all required
								// fields.
								progress += 1;
								if (progress == 100000)
								{
									batch += 1;
									HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batch));
									progress = 0;
								}
							}

							foreach (KeyValuePair<int, string> IndexedColumn in DateFields)
							{
								// Check the date fields and ensure they are valid for SQL Server
								if (!reader.IsDBNull(IndexedColumn.Key) && reader.GetDateTime(IndexedColumn.Key).Year < 1899)
								{
									DateTime InvalidDate = reader.GetDateTime(IndexedColumn.Key);
									// Jan 1 0001 is DateTime.MinValue, which is what an unset date
									// becomes, so it lands in the error branch.
									if (InvalidDate.Year < 1753) // Jan 1 0001 is an invalid date for SQL Server
										HealthCheckerFeedback.LogTableError("aparm", reader, "Invalid date '" + InvalidDate.ToString("dd/MM/yyyy") + "' in field '" + IndexedColumn.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("aparm", reader, "Suspect date '" + InvalidDate.ToString("dd/MM/yyyy") + "' in field '" + IndexedColumn.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
							}

							// A state of "2" marks an archived row; its empty-value problems are
							// logged as warnings rather than errors. The check reads the column by
							// name, so it works even when "state" has no index entry.
							bool isArchived = columnNames.Contains("state") && reader["state"].ToString() == "2";

							foreach (KeyValuePair<int, string> IndexedColumn in OptionalFieldChecks)
							{
								// Skipping unreadable columns keeps one bad value from producing a
								// second, misleading error in the same row.
								if (!cantRead.Contains(IndexedColumn.Value))
								{
									switch (IndexedColumn.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.OptionalFieldChecks))
											{
												// The && binds tighter than ||, so a NULL id is
												// always reported, while a zero id is reported only
												// outside a pre-migration check.
												if (reader.IsDBNull(IndexedColumn.Key) || reader.GetInt32Safe(IndexedColumn.Key) == 0 && !this.IsPreMigrationHealthCheck)
												{
													if (isArchived)
														HealthCheckerFeedback.LogTableWarning("aparm", reader, "Field 'aparm.id' value is empty but should have a value", "id", "Id", IsFirstError);
													else
														HealthCheckerFeedback.LogTableError("aparm", reader, "Field 'aparm.id' value is empty but should have a value", "id", "Id", IsFirstError);
													IsFirstError = false;
												}
											}
											break;
										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.OptionalFieldChecks))
											{
												// VariantBlankDate counts as empty just like NULL,
												// so a placeholder date is reported in the same way
												// as a missing one.
												if (reader.IsDBNull(IndexedColumn.Key) || reader.GetDateTime(IndexedColumn.Key) == VariantBlankDate)
												{
													if (isArchived)
														HealthCheckerFeedback.LogTableWarning("aparm", reader, "Field 'aparm.datecreated' value is empty but should have a value", "id", "Id", IsFirstError);
													else
														HealthCheckerFeedback.LogTableError("aparm", reader, "Field 'aparm.datecreated' value is empty but should have a value", "id", "Id", IsFirstError);
													IsFirstError = false;
												}
											}
											break;
										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.OptionalFieldChecks))
											{
												if (reader.IsDBNull(IndexedColumn.Key) || reader.GetDateTime(IndexedColumn.Key) == VariantBlankDate)
												{
													if (isArchived)
														HealthCheckerFeedback.LogTableWarning("aparm", reader, "Field 'aparm.datemodified' value is empty but should have a value", "id", "Id", IsFirstError);
													else
														HealthCheckerFeedback.LogTableError("aparm", reader, "Field 'aparm.datemodified' value is empty but should have a value", "id", "Id", IsFirstError);
													IsFirstError = false;
												}
											}
											break;
										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.OptionalFieldChecks))
											{
												// A state of zero counts as empty, the same as NULL.
												if (reader.IsDBNull(IndexedColumn.Key) || reader.GetInt16Safe(IndexedColumn.Key) == 0)
												{
													if (isArchived)
														HealthCheckerFeedback.LogTableWarning("aparm", reader, "Field 'aparm.state' value is empty but should have a value", "id", "Id", IsFirstError);
													else
														HealthCheckerFeedback.LogTableError("aparm", reader, "Field 'aparm.state' value is empty but should have a value", "id", "Id", IsFirstError);
													IsFirstError = false;
												}
											}
											break;
										case "ap_keeptrn":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueChecks))
											{
												if (!reader.IsDBNull(IndexedColumn.Key))
												{
													decimal fieldValue = reader.GetDecimalSafe(IndexedColumn.Key);
													decimal contingency = -9;
													// Zero is treated as "not set" and is never
													// range-checked; only non-zero values below -9 are
													// reported, so -9 itself passes.
													if (fieldValue != 0 && reader.FieldValueIsLess(IndexedColumn.Key, contingency)) // Contingencies of 0 should be stored
													{
														HealthCheckerFeedback.LogTableError("aparm", reader, String.Format("Field 'aparm.ap_keeptrn' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, contingency), "id", "Id", IsFirstError);
														IsFirstError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueChecks))
											{
												if (!reader.IsDBNull(IndexedColumn.Key))
												{
													decimal fieldValue = reader.GetDecimalSafe(IndexedColumn.Key);
													decimal contingency = 99;
													// Zero is skipped; non-zero values above 99 are
													// reported, so 99 itself passes.
													if (fieldValue != 0 && reader.FieldValueIsGreater(IndexedColumn.Key, contingency)) // Contingencies of 0 should be stored
													{
														HealthCheckerFeedback.LogTableError("aparm", reader, String.Format("Field 'aparm.ap_keeptrn' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, contingency), "id", "Id", IsFirstError);
														IsFirstError = false;
													}
												}
											}
											break;
										case "ap_bkbal":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueChecks))
											{
												if (!reader.IsDBNull(IndexedColumn.Key))
												{
													decimal fieldValue = reader.GetDecimalSafe(IndexedColumn.Key);
													decimal contingency = -99;
													// Zero is skipped; non-zero values below -99 are
													// reported, so -99 itself passes.
													if (fieldValue != 0 && reader.FieldValueIsLess(IndexedColumn.Key, contingency)) // Contingencies of 0 should be stored
													{
														HealthCheckerFeedback.LogTableError("aparm", reader, String.Format("Field 'aparm.ap_bkbal' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, contingency), "id", "Id", IsFirstError);
														IsFirstError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueChecks))
											{
												if (!reader.IsDBNull(IndexedColumn.Key))
												{
													decimal fieldValue = reader.GetDecimalSafe(IndexedColumn.Key);
													decimal contingency = 999;
													// Zero is skipped; non-zero values above 999 are
													// reported, so 999 itself passes.
													if (fieldValue != 0 && reader.FieldValueIsGreater(IndexedColumn.Key, contingency)) // Contingencies of 0 should be stored
													{
														HealthCheckerFeedback.LogTableError("aparm", reader, String.Format("Field 'aparm.ap_bkbal' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, contingency), "id", "Id", IsFirstError);
														IsFirstError = false;
													}
												}
											}
											break;
										case "ap_outpy":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueChecks))
											{
												if (!reader.IsDBNull(IndexedColumn.Key))
												{
													decimal fieldValue = reader.GetDecimalSafe(IndexedColumn.Key);
													decimal contingency = -99;
													if (fieldValue != 0 && reader.FieldValueIsLess(IndexedColumn.Key, contingency)) // Contingencies of 0 should be stored
													{
														HealthCheckerFeedback.LogTableError("aparm", reader, String.Format("Field 'aparm.ap_outpy' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, contingency), "id", "Id", IsFirstError);
														IsFirstError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueChecks))
											{
												if (!reader.IsDBNull(IndexedColumn.Key))
												{
													decimal fieldValue = reader.GetDecimalSafe(IndexedColumn.Key);
													decimal contingency = 999;
													if (fieldValue != 0 && reader.FieldValueIsGreater(IndexedColumn.Key, contingency)) // Contingencies of 0 should be stored
													{
														HealthCheckerFeedback.LogTableError("aparm", reader, String.Format("Field 'aparm.ap_outpy' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, contingency), "id", "Id", IsFirstError);
														IsFirstError = false;
													}
												}
											}
											break;
										case "ap_stent":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueChecks))
											{
												if (!reader.IsDBNull(IndexedColumn.Key))
												{
													decimal fieldValue = reader.GetDecimalSafe(IndexedColumn.Key);
													decimal contingency = -99;
													if (fieldValue != 0 && reader.FieldValueIsLess(IndexedColumn.Key, contingency)) // Contingencies of 0 should be stored
													{
														HealthCheckerFeedback.LogTableError("aparm", reader, String.Format("Field 'aparm.ap_stent' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, contingency), "id", "Id", IsFirstError);
														IsFirstError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueChecks))
											{
												if (!reader.IsDBNull(IndexedColumn.Key))
												{
													decimal fieldValue = reader.GetDecimalSafe(IndexedColumn.Key);
													decimal contingency = 999;
													if (fieldValue != 0 && reader.FieldValueIsGreater(IndexedColumn.Key, contingency)) // Contingencies of 0 should be stored
													{
														HealthCheckerFeedback.LogTableError("aparm", reader, String.Format("Field 'aparm.ap_stent' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, contingency), "id", "Id", IsFirstError);
														IsFirstError = false;
													}
												}
											}
											break;
										case "ap_alog":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueChecks))
											{
												if (!reader.IsDBNull(IndexedColumn.Key))
												{
													decimal fieldValue = reader.GetDecimalSafe(IndexedColumn.Key);
													decimal contingency = -99;
													if (fieldValue != 0 && reader.FieldValueIsLess(IndexedColumn.Key, contingency)) // Contingencies of 0 should be stored
													{
														HealthCheckerFeedback.LogTableError("aparm", reader, String.Format("Field 'aparm.ap_alog' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, contingency), "id", "Id", IsFirstError);
														IsFirstError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueChecks))
											{
												if (!reader.IsDBNull(IndexedColumn.Key))
												{
													decimal fieldValue = reader.GetDecimalSafe(IndexedColumn.Key);
													decimal contingency = 999;
													if (fieldValue != 0 && reader.FieldValueIsGreater(IndexedColumn.Key, contingency)) // Contingencies of 0 should be stored
													{
														HealthCheckerFeedback.LogTableError("aparm", reader, String.Format("Field 'aparm.ap_alog' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, contingency), "id", "Id", IsFirstError);
														IsFirstError = false;
													}
												}
											}
											break;
										case "ap_bidt":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueChecks))
											{
												if (!reader.IsDBNull(IndexedColumn.Key))
												{
													decimal fieldValue = reader.GetDecimalSafe(IndexedColumn.Key);
													decimal contingency = 0;
													// With a minimum of 0 and zero skipped, any negative
													// value is reported, for example -1.
													if (fieldValue != 0 && reader.FieldValueIsLess(IndexedColumn.Key, contingency)) // Contingencies of 0 should be stored
													{
														HealthCheckerFeedback.LogTableError("aparm", reader, String.Format("Field 'aparm.ap_bidt' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, contingency), "id", "Id", IsFirstError);
														IsFirstError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueChecks))
											{
												if (!reader.IsDBNull(IndexedColumn.Key))
												{
													decimal fieldValue = reader.GetDecimalSafe(IndexedColumn.Key);
													decimal contingency = 9;
													// Zero is skipped; values above 9 are reported, so
													// the accepted non-zero range here is 1 to 9.
													if (fieldValue != 0 && reader.FieldValueIsGreater(IndexedColumn.Key, contingency)) // Contingencies of 0 should be stored
													{
														HealthCheckerFeedback.LogTableError("aparm", reader, String.Format("Field 'aparm.ap_bidt' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, contingency), "id", "Id", IsFirstError);
														IsFirstError = false;
													}
												}
											}
											break;
										case "ap_bidta":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueChecks))
											{
												if (!reader.IsDBNull(IndexedColumn.Key))
												{
													decimal fieldValue = reader.GetDecimalSafe(IndexedColumn.Key);
													decimal contingency = 0;
													// With a minimum of 0 and zero skipped, any negative
													// value is reported, for example -1.
													if (fieldValue != 0 && reader.FieldValueIsLess(IndexedColumn.Key, contingency)) // Contingencies of 0 should be stored
													{
														HealthCheckerFeedback.LogTableError("aparm", reader, String.Format("Field 'aparm.ap_bidta' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, contingency), "id", "Id", IsFirstError);
														IsFirstError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueChecks))
											{
												if (!reader.IsDBNull(IndexedColumn.Key))
												{
													decimal fieldValue = reader.GetDecimalSafe(IndexedColumn.Key);
													decimal contingency = 9;
													// Zero is skipped; values above 9 are reported, so
													// the accepted non-zero range here is 1 to 9.
													if (fieldValue != 0 && reader.FieldValueIsGreater(IndexedColumn.Key, contingency)) // Contingencies of 0 should be stored
													{
														HealthCheckerFeedback.LogTableError("aparm", reader, String.Format("Field 'aparm.ap_bidta' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, contingency), "id", "Id", IsFirstError);
														IsFirstError = false;
													}
												}
											}
											break;
									}
								}
							}
						}

						// The reader is closed before the duplicate query opens a second one.
						reader.Close();
						reader = null;
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.aparm,Summary,Invalid values");
				}

				if (DoCheckRule(HealthCheckerRuleTypes.DuplicateChecks))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.aparm,Summary,Duplicates");
					// The cancel check comes after the start time is logged so that the end time
					// below always has a matching start.
					if (!HealthCheckerFeedback.Result.ProcessCancelled)
					{
						// Duplicate ids are not checked in a pre-migration check, matching the
						// relaxed zero-id rule above.
						if (!this.IsPreMigrationHealthCheck)
						{
							if (columnNames.Contains("id"))
							{
								HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

								// Only ids that appear more than once come back, so every row read
								// is one duplicated value.
								SqlDataReader reader1 = Database.GetDataReader(@"SELECT [id], count(*) FROM [aparm] GROUP BY [id] HAVING count(*) > 1", "aparm");
								if (reader1 != null)
								{
									int progress = 0;
									while (reader1.Read())
									{
										// Only the first duplicate in each group of 100,000 is
										// logged as a first error, so the grouping in the log
										// restarts after that many rows.
										HealthCheckerFeedback.LogTableError("aparm", reader1, "Duplicate values '" + reader1.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", progress == 0);
										progress += 1;
										if (progress == 100000) progress = 0;
									}
									reader1.Close();
									reader1 = null;
								}

							}
						}
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.aparm,Summary,Duplicates");
				}

			}
            // The phase end is logged even when the table does not exist, so every phase start is
            // closed.
            HealthCheckerFeedback.LogPhaseEnd();
            #endregion


        }
    }
}
