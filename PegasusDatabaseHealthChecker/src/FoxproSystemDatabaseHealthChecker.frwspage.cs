/*
 * Checks the rows of the frwspage table and reports bad values to the feedback log. It first
 * builds three column lists from the fields the table actually has, each gated by its rule switch.
 * It then makes one pass through every record: it reads each listed value, checks dates for very
 * old years, and applies the empty-value and range rules. Last, it runs a grouped query to report
 * duplicated ids. Every message goes through HealthCheckerFeedback, bracketed by phase start/end
 * and by timing markers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
	{
		/// <summary>
		/// Runs once for the table. A missing table produces only the phase start and end entries,
		/// with no checks.
		/// </summary>
		private void ValidateTable_frwspage()
		{
			// Pairs with LogPhaseEnd at the bottom, which runs whether or not the table exists.
			HealthCheckerFeedback.LogPhaseStart("Table frwspage", "frwspage", "Pension age bands");

			if (Database.DoesTableExist("frwspage"))
			{
				// Every column list below is filtered against this array, so columns absent from
				// an older table layout are silently skipped rather than causing reader errors.
				string[] tableColumnNames = Database.GetAllFieldNames("frwspage");
				// Columns read only as strings, to catch values the OLE DB provider cannot
				// convert.
				List<string> commonErrorCheckList = new List<string>();
				// Each entry pairs a reader ordinal with a column name. The +1 skips the leading
				// recno column that the data query places before the table's own fields.
				List<KeyValuePair<int, string>> dateCheckList = new List<KeyValuePair<int, string>>();
				// This list is filled regardless of rule switches. Each switch case checks its own
				// rule before doing anything.
				List<KeyValuePair<int, string>> detailCheckList = new List<KeyValuePair<int, string>>();

				if (DoCheckRule(HealthCheckerRuleTypes.expectedFieldValues))
				{
					if (tableColumnNames.Contains("id")) commonErrorCheckList.Add("id");
					if (tableColumnNames.Contains("wag_bounda")) commonErrorCheckList.Add("wag_bounda");
					if (tableColumnNames.Contains("wag_years")) commonErrorCheckList.Add("wag_years");
					if (tableColumnNames.Contains("wag_months")) commonErrorCheckList.Add("wag_months");
				}

				if (DoCheckRule(HealthCheckerRuleTypes.dateValidation))
				{
					if (tableColumnNames.Contains("datecreated")) dateCheckList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("datecreated") + 1, "datecreated"));
					if (tableColumnNames.Contains("datemodified")) dateCheckList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("datemodified") + 1, "datemodified"));
					if (tableColumnNames.Contains("wag_dobfr")) dateCheckList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("wag_dobfr") + 1, "wag_dobfr"));
					if (tableColumnNames.Contains("wag_dobto")) dateCheckList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("wag_dobto") + 1, "wag_dobto"));
					if (tableColumnNames.Contains("wag_spaged")) dateCheckList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("wag_spaged") + 1, "wag_spaged"));
				}

				if (tableColumnNames.Contains("id")) detailCheckList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("id") + 1, "id"));
				if (tableColumnNames.Contains("datecreated")) detailCheckList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (tableColumnNames.Contains("datemodified")) detailCheckList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (tableColumnNames.Contains("state")) detailCheckList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("state") + 1, "state"));
				if (tableColumnNames.Contains("wag_bounda")) detailCheckList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("wag_bounda") + 1, "wag_bounda"));
				if (tableColumnNames.Contains("wag_years")) detailCheckList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("wag_years") + 1, "wag_years"));
				if (tableColumnNames.Contains("wag_months")) detailCheckList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("wag_months") + 1, "wag_months"));

				// If none of the listed columns exist, no scan runs and no timing markers for
				// invalid values are written.
				if (commonErrorCheckList.Count > 0 || dateCheckList.Count > 0 || detailCheckList.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.frwspage,Summary,Invalid values");

					// RecNo() is prepended to the columns so that ordinals stored in the lists sit
					// one position after their index in tableColumnNames.
					OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM frwspage", "frwspage");
					if (dataReader != null)
					{
						int recordCount = 0;
						bool isFirstOccurrence = true;
						int batchCount = 0;
						string fieldValueAsString = String.Empty;
						// Cancellation is checked before each row, so a cancelled run stops
						// mid-table. The reader is still closed below.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
						{
							// Tracks columns that could not be read for the current row, so the
							// detail checks skip them instead of failing on the same value again.
							List<string> failedCommonChecks = new List<string>();

							foreach (string commonCheckColumnName in commonErrorCheckList)
							{
								try
								{
									// Converting to string forces the provider to materialise the
									// value. That is where an oversized numeric field throws.
									fieldValueAsString = dataReader[commonCheckColumnName].ToString();
								}
								catch (InvalidOperationException ioEx)
								{
									// This provider message is given a friendlier explanation. Any
									// other InvalidOperationException keeps its own text.
									if (ioEx.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("frwspage", dataReader, "Cannot read value from 'frwspage." + commonCheckColumnName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFirstOccurrence);
									else
										HealthCheckerFeedback.LogTableError("frwspage", dataReader, "Cannot read value from 'frwspage." + commonCheckColumnName + "'. Reason: " + ioEx.Message + ".", "id", "Id", isFirstOccurrence);
									// Only this exception type excludes the column from the detail
									// checks for this row. The generic catch below logs the
									// problem but does not add the column.
									failedCommonChecks.Add(commonCheckColumnName);
									// isFirstOccurrence is true only until the first problem in
									// this table's scan is logged. Every later message for the
									// scan passes false.
									isFirstOccurrence = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError("frwspage", dataReader, "Cannot read value from 'frwspage." + commonCheckColumnName + "'. Reason: " + ex.Message + ".", "id", "Id", isFirstOccurrence);
									isFirstOccurrence = false;
								}

								// The counter advances once per common-check column read. On
								// reaching 100000 it logs a batch progress message and resets to
								// 0.
								recordCount++;

								if (recordCount == 100000)
								{
									batchCount++;
									HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchCount));
									recordCount = 0;
								}
							}

							foreach (KeyValuePair<int, string> dateCheck in dateCheckList)
							{
								// Null dates are skipped here. Emptiness of the date fields is
								// judged by the detail checks instead.
								if (!dataReader.IsDBNull(dateCheck.Key))
								{
									// Years from 1753 to 1898 produce a warning, and years before
									// 1753 an error. For example, 1600 is an error, 1850 is a
									// warning, and 1899 or later passes.
									if (dataReader.GetDateTime(dateCheck.Key).Year < 1899)
									{
										DateTime tempDate = dataReader.GetDateTime(dateCheck.Key);
										if (tempDate.Year < 1753)
											HealthCheckerFeedback.LogTableError("frwspage", dataReader, "Invalid date '" + tempDate.ToString("dd/MM/yyyy") + "' in field '" + dateCheck.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
										else
											HealthCheckerFeedback.LogTableWarning("frwspage", dataReader, "Suspect date '" + tempDate.ToString("dd/MM/yyyy") + "' in field '" + dateCheck.Value + "'. Very old date encountered.", "id", "Unique ID", true);
									}
								}
							}

							// A record whose state reads as "2" turns the empty-value errors below
							// into warnings. Range errors stay errors.
							bool deletedRecord = false;
							if (tableColumnNames.Contains("state"))
								deletedRecord = dataReader["state"].ToString() == "2";

							foreach (KeyValuePair<int, string> detailCheck in detailCheckList)
							{
								// Skips a column whose value failed to read for this row in the
								// common checks.
								if (!failedCommonChecks.Contains(detailCheck.Value))
								{
									switch (detailCheck.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.emptyFieldValues))
											{
												// Because && binds tighter than ||, a null id is
												// always reported, but an id of 0 is reported only
												// when this is not a pre-migration check.
												if (dataReader.IsDBNull(detailCheck.Key) || dataReader.GetDecimalSafe(detailCheck.Key) == 0 && !IsPreMigrationHealthCheck)
												{
													if (deletedRecord)
														HealthCheckerFeedback.LogTableWarning("frwspage", dataReader, "Field 'frwspage.id' value is empty but should have a value", "id", "Id", isFirstOccurrence);
													else
														HealthCheckerFeedback.LogTableError("frwspage", dataReader, "Field 'frwspage.id' value is empty but should have a value", "id", "Id", isFirstOccurrence);
													isFirstOccurrence = false;
												}
											}
											break;
										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.emptyFieldValues))
											{
												// VariantBlankDate is compared directly with the
												// stored date, so a date equal to it counts as
												// empty, the same as null.
												if (dataReader.IsDBNull(detailCheck.Key) || dataReader.GetDateTime(detailCheck.Key) == VariantBlankDate)
												{
													if (deletedRecord)
														HealthCheckerFeedback.LogTableWarning("frwspage", dataReader, "Field 'frwspage.datecreated' value is empty but should have a value", "id", "Id", isFirstOccurrence);
													else
														HealthCheckerFeedback.LogTableError("frwspage", dataReader, "Field 'frwspage.datecreated' value is empty but should have a value", "id", "Id", isFirstOccurrence);
													isFirstOccurrence = false;
												}
											}
											break;
										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.emptyFieldValues))
											{
												if (dataReader.IsDBNull(detailCheck.Key) || dataReader.GetDateTime(detailCheck.Key) == VariantBlankDate)
												{
													if (deletedRecord)
														HealthCheckerFeedback.LogTableWarning("frwspage", dataReader, "Field 'frwspage.datemodified' value is empty but should have a value", "id", "Id", isFirstOccurrence);
													else
														HealthCheckerFeedback.LogTableError("frwspage", dataReader, "Field 'frwspage.datemodified' value is empty but should have a value", "id", "Id", isFirstOccurrence);
													isFirstOccurrence = false;
												}
											}
											break;
										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.emptyFieldValues))
											{
												// A state of 0 counts as empty, the same as null.
												if (dataReader.IsDBNull(detailCheck.Key) || dataReader.GetInt16Safe(detailCheck.Key) == 0)
												{
													if (deletedRecord)
														HealthCheckerFeedback.LogTableWarning("frwspage", dataReader, "Field 'frwspage.state' value is empty but should have a value", "id", "Id", isFirstOccurrence);
													else
														HealthCheckerFeedback.LogTableError("frwspage", dataReader, "Field 'frwspage.state' value is empty but should have a value", "id", "Id", isFirstOccurrence);
													isFirstOccurrence = false;
												}
											}
											break;
										case "wag_bounda":
											if (DoCheckRule(HealthCheckerRuleTypes.minimumValueValidation))
											{
												if (!dataReader.IsDBNull(detailCheck.Key))
												{
													decimal columnValue = dataReader.GetDecimalSafe(detailCheck.Key);
													decimal limitValue = -99;
													// Zero is exempt from the minimum test. For example,
													// -150 is reported as below -99, while 0 and -50
													// pass.
													if (columnValue != 0 && dataReader.FieldValueIsLess(detailCheck.Key, limitValue))
													{
														HealthCheckerFeedback.LogTableError("frwspage", dataReader, String.Format("Field 'frwspage.wag_bounda' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", columnValue), "id", "Id", isFirstOccurrence);
														isFirstOccurrence = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.maximumValueValidation))
											{
												if (!dataReader.IsDBNull(detailCheck.Key))
												{
													decimal columnValue = dataReader.GetDecimalSafe(detailCheck.Key);
													decimal limitValue = 999;
													// Upper bound 999 for wag_bounda. For example, 1000
													// is reported and 999 passes. Zero is again skipped.
													if (columnValue != 0 && dataReader.FieldValueIsGreater(detailCheck.Key, limitValue))
													{
														HealthCheckerFeedback.LogTableError("frwspage", dataReader, String.Format("Field 'frwspage.wag_bounda' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", columnValue), "id", "Id", isFirstOccurrence);
														isFirstOccurrence = false;
													}
												}
											}
											break;
										case "wag_years":
											if (DoCheckRule(HealthCheckerRuleTypes.minimumValueValidation))
											{
												if (!dataReader.IsDBNull(detailCheck.Key))
												{
													decimal columnValue = dataReader.GetDecimalSafe(detailCheck.Key);
													// wag_years and wag_months share the same -9 to 99
													// range. For example, -12 or 120 is reported.
													decimal limitValue = -9;
													if (columnValue != 0 && dataReader.FieldValueIsLess(detailCheck.Key, limitValue))
													{
														HealthCheckerFeedback.LogTableError("frwspage", dataReader, String.Format("Field 'frwspage.wag_years' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", columnValue), "id", "Id", isFirstOccurrence);
														isFirstOccurrence = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.maximumValueValidation))
											{
												if (!dataReader.IsDBNull(detailCheck.Key))
												{
													decimal columnValue = dataReader.GetDecimalSafe(detailCheck.Key);
													decimal limitValue = 99;
													if (columnValue != 0 && dataReader.FieldValueIsGreater(detailCheck.Key, limitValue))
													{
														HealthCheckerFeedback.LogTableError("frwspage", dataReader, String.Format("Field 'frwspage.wag_years' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", columnValue), "id", "Id", isFirstOccurrence);
														isFirstOccurrence = false;
													}
												}
											}
											break;
										case "wag_months":
											if (DoCheckRule(HealthCheckerRuleTypes.minimumValueValidation))
											{
												if (!dataReader.IsDBNull(detailCheck.Key))
												{
													decimal columnValue = dataReader.GetDecimalSafe(detailCheck.Key);
													decimal limitValue = -9;
													if (columnValue != 0 && dataReader.FieldValueIsLess(detailCheck.Key, limitValue))
													{
														HealthCheckerFeedback.LogTableError("frwspage", dataReader, String.Format("Field 'frwspage.wag_months' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", columnValue), "id", "Id", isFirstOccurrence);
														isFirstOccurrence = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.maximumValueValidation))
											{
												if (!dataReader.IsDBNull(detailCheck.Key))
												{
													decimal columnValue = dataReader.GetDecimalSafe(detailCheck.Key);
													decimal limitValue = 99;
													if (columnValue != 0 && dataReader.FieldValueIsGreater(detailCheck.Key, limitValue))
													{
														HealthCheckerFeedback.LogTableError("frwspage", dataReader, String.Format("Field 'frwspage.wag_months' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", columnValue), "id", "Id", isFirstOccurrence);
														isFirstOccurrence = false;
													}
												}
											}
											break;
									}
								}
							}
						}
						// The reader is closed whether the loop ended at end of data or because of
						// cancellation.
						dataReader.Close();
						dataReader = null;
					}

					// This end marker pairs with the start marker written before the scan,
					// including the case where the reader came back null.
					HealthCheckerFeedback.LogEndTime("DHC.Table.frwspage,Summary,Invalid values");
				}

				// The duplicate-check timing markers are written whenever this rule is on, even if
				// the checks inside are skipped.
				if (DoCheckRule(HealthCheckerRuleTypes.duplicateValueValidation))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.frwspage,Summary,Duplicates");

					// Duplicates are not checked when the run was cancelled, during a
					// pre-migration check, or when the table has no id column.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && tableColumnNames.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						// Returns one row per id value that appears more than once, so each
						// duplicated id produces a single error.
						OleDbDataReader dataReader = Database.GetDataReader("SELECT id, count(*) FROM frwspage GROUP BY id HAVING count(*) > 1", "frwspage");
						if (dataReader != null)
						{
							int recordCount = 0;
							while (dataReader.Read())
							{
								// The first-occurrence flag is true for the first duplicate row
								// and again each time the counter wraps at 100000.
								HealthCheckerFeedback.LogTableError("frwspage", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", recordCount == 0);
								recordCount += 1;
								if (recordCount == 100000) recordCount = 0;
							}
							dataReader.Close();
							dataReader = null;
						}
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.frwspage,Summary,Duplicates");
				}
			}
			// Closes the phase opened at the top. It is reached on every path through the method.
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
