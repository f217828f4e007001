/*
 * Checks the Scottish PAYE rates table frwpayes and reports bad data through
 * HealthCheckerFeedback, doing nothing beyond opening and closing its phase when the table is
 * missing. It first builds three lists of columns from the table's actual field names: columns to
 * read as integers, dates to check for very old years, and columns to check for blank or
 * out-of-range values. It then streams every record once through a data reader and applies all
 * three kinds of check row by row. A second query then looks for repeated id values. Which checks
 * run is decided by DoCheckRule and IsPreMigrationHealthCheck, and the scan can stop early when
 * the run is cancelled.
 */
using System;
using System.Collections.Generic;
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

		#region Table Validation Methods

        /// <summary>
        /// Each check is added only when the column exists, so an older table layout without some
        /// of these fields is checked only on what it has, rather than failing on a missing column.
        /// </summary>
        private void ValidateTable_frwpayes()
		{
            HealthCheckerFeedback.LogPhaseStart("Table frwpayes", "frwpayes", "Scottish PAYE Rates");

			if (Database.DoesTableExist("frwpayes"))
			{
				var fieldNames = Database.GetAllFieldNames("frwpayes");

				var integerFields = new List<string>();

				// Integer columns are read only to see whether the provider can convert them; a
				// column that fails here is left out of the later blank and range checks for that
				// record.
				if (DoCheckRule(HealthCheckerRuleTypes.Integers) && fieldNames.Contains("id"))
					integerFields.Add("id");

				if (DoCheckRule(HealthCheckerRuleTypes.Integers) && fieldNames.Contains("we_number"))
					integerFields.Add("we_number");

				if (DoCheckRule(HealthCheckerRuleTypes.Integers) && fieldNames.Contains("we_intx"))
					integerFields.Add("we_intx");

				if (DoCheckRule(HealthCheckerRuleTypes.Integers) && fieldNames.Contains("we_cmbw"))
					integerFields.Add("we_cmbw");

				var dateFields = new List<KeyValuePair<int, string>>();

				if (DoCheckRule(HealthCheckerRuleTypes.Dates) && fieldNames.Contains("datecreated"))
					dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));

				if (DoCheckRule(HealthCheckerRuleTypes.Dates) && fieldNames.Contains("datemodified"))
					dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

				var blankCheckFields = new List<KeyValuePair<int, string>>();

				// Unlike the other lists, these columns are added without checking a rule, so the
				// record scan runs whenever any of them exists, even if all rules are off; the
				// rules are tested later, per case.
				if (fieldNames.Contains("id"))
					blankCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));

				if (fieldNames.Contains("datecreated"))
					blankCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));

				if (fieldNames.Contains("datemodified"))
					blankCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

				if (fieldNames.Contains("state"))
					blankCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));

				if (fieldNames.Contains("we_number"))
					blankCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("we_number") + 1, "we_number"));

				if (fieldNames.Contains("we_intx"))
					blankCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("we_intx") + 1, "we_intx"));

				if (fieldNames.Contains("we_cmbw"))
					blankCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("we_cmbw") + 1, "we_cmbw"));

				if (integerFields.Count > 0 || dateFields.Count > 0 || blankCheckFields.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwpayes,Summary,Invalid values");

					// The reader returns recno as column 0, so the ordinals stored above line up
					// with the table's columns.
					var cmdCheck = Database.GetDataReader("SELECT RecNo() as recno, * FROM frwpayes", "frwpayes");

					if (cmdCheck != null)
					{
						var count = 0;
						// True until the first problem is logged, then false for the rest of the
						// scan; it is passed to each logging call along with the id column.
						var isFirstRecordCheckDone = true;
						var batchNumber = 0;
						var fieldValue = string.Empty;

						// Cancellation is checked before every record, so a cancelled run stops
						// between rows and still closes the reader below.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && cmdCheck.Read())
						{
							// Despite its name, this collects integer columns whose read failed
							// with InvalidOperationException in this record, so later checks skip
							// values that cannot be read.
							var datetimeParseErrorFields = new List<string>();

							foreach (var fieldName in integerFields)
							{
								try
								{
									// The value is only converted to a string; it is read to
									// trigger any conversion failure, and the string itself is not
									// used.
									fieldValue = cmdCheck[fieldName].ToString();
								}
								catch (InvalidOperationException e)
								{
									// This provider message gets a plainer explanation about an
									// oversized value, while other InvalidOperationException
									// messages are reported as they stand.
									if (e.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("frwpayes", cmdCheck, "Cannot read value from 'frwpayes." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFirstRecordCheckDone);
									else
										HealthCheckerFeedback.LogTableError("frwpayes", cmdCheck, "Cannot read value from 'frwpayes." + fieldName + "'. Reason: " + e.Message + ".", "id", "Id", isFirstRecordCheckDone);

									datetimeParseErrorFields.Add(fieldName);
									isFirstRecordCheckDone = false;
								}
								catch (Exception e)
								{
									// Other exceptions are logged but not added to the failed
									// list, so the later checks still run on that column.
									HealthCheckerFeedback.LogTableError("frwpayes", cmdCheck, "Cannot read value from 'frwpayes." + fieldName + "'. Reason: " + e.Message + ".", "id", "Id", isFirstRecordCheckDone);
									isFirstRecordCheckDone = false;
								}

								// The counter goes up once per integer column read, not per
								// record. With four integer columns, a batch message is shown
								// about every 25,000 records.
								count++;

								if (count == 100000)
								{
									batchNumber++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
									count = 0;
								}
							}

							foreach (var fieldInfo in dateFields)
							{
								// Only years before 1899 are examined. A date in 1700 is logged as
								// an error, and one in 1850 is logged as a warning. These calls
								// always pass true and do not clear isFirstRecordCheckDone.
								if (!cmdCheck.IsDBNull(fieldInfo.Key) && cmdCheck.GetDateTime(fieldInfo.Key).Year < 1899)
								{
									var dateValue = cmdCheck.GetDateTime(fieldInfo.Key);

									if (dateValue.Year < 1753)
										HealthCheckerFeedback.LogTableError("frwpayes", cmdCheck, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + fieldInfo.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("frwpayes", cmdCheck, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + fieldInfo.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
							}

							// A record whose state reads as "2" has its empty-value problems
							// logged as warnings instead of errors; range checks are not affected
							// by this.
							var allCheckingDisabled = fieldNames.Contains("state") && cmdCheck["state"].ToString() == "2";

							foreach (var fieldInfo in blankCheckFields)
							{
								if (!datetimeParseErrorFields.Contains(fieldInfo.Value))
								{
									switch (fieldInfo.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.Defaults))
											{
												// Because && binds tighter than ||, a null id is
												// always reported, while a zero id is reported only
												// outside a pre-migration check.
												if (cmdCheck.IsDBNull(fieldInfo.Key) ||
													cmdCheck.GetDecimalSafe(fieldInfo.Key) == (Decimal)0.0 && !IsPreMigrationHealthCheck)
												{
													if (allCheckingDisabled)
														HealthCheckerFeedback.LogTableWarning("frwpayes", cmdCheck, "Field 'frwpayes.id' value is empty but should have a value", "id", "Id", isFirstRecordCheckDone);
													else
														HealthCheckerFeedback.LogTableError("frwpayes", cmdCheck, "Field 'frwpayes.id' value is empty but should have a value", "id", "Id", isFirstRecordCheckDone);

													isFirstRecordCheckDone = false;
												}
											}
											break;
										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.Defaults))
											{
												// A date counts as empty when it is null or equals
												// VariantBlankDate.
												if (cmdCheck.IsDBNull(fieldInfo.Key) || cmdCheck.GetDateTime(fieldInfo.Key) == VariantBlankDate)
												{
													if (allCheckingDisabled)
														HealthCheckerFeedback.LogTableWarning("frwpayes", cmdCheck, "Field 'frwpayes.datecreated' value is empty but should have a value", "id", "Id", isFirstRecordCheckDone);
													else
														HealthCheckerFeedback.LogTableError("frwpayes", cmdCheck, "Field 'frwpayes.datecreated' value is empty but should have a value", "id", "Id", isFirstRecordCheckDone);

													isFirstRecordCheckDone = false;
												}
											}
											break;
										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.Defaults))
											{
												if (cmdCheck.IsDBNull(fieldInfo.Key) || cmdCheck.GetDateTime(fieldInfo.Key) == VariantBlankDate)
												{
													if (allCheckingDisabled)
														HealthCheckerFeedback.LogTableWarning("frwpayes", cmdCheck, "Field 'frwpayes.datemodified' value is empty but should have a value", "id", "Id", isFirstRecordCheckDone);
													else
														HealthCheckerFeedback.LogTableError("frwpayes", cmdCheck, "Field 'frwpayes.datemodified' value is empty but should have a value", "id", "Id", isFirstRecordCheckDone);

													isFirstRecordCheckDone = false;
												}
											}
											break;
										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.Defaults))
											{
												// A state of zero is treated the same as a missing
												// one.
												if (cmdCheck.IsDBNull(fieldInfo.Key) || cmdCheck.GetInt16Safe(fieldInfo.Key) == (Int16)0)
												{
													if (allCheckingDisabled)
														HealthCheckerFeedback.LogTableWarning("frwpayes", cmdCheck, "Field 'frwpayes.state' value is empty but should have a value", "id", "Id", isFirstRecordCheckDone);
													else
														HealthCheckerFeedback.LogTableError("frwpayes", cmdCheck, "Field 'frwpayes.state' value is empty but should have a value", "id", "Id", isFirstRecordCheckDone);

													isFirstRecordCheckDone = false;
												}
											}
											break;
										// we_number breaks of the -9 to 99 range are logged as
										// errors, while the other two range-checked columns only
										// log warnings.
										case "we_number":
											if (DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
											{
												if (!cmdCheck.IsDBNull(fieldInfo.Key))
												{
													Decimal value = cmdCheck.GetDecimalSafe(fieldInfo.Key);
													Decimal limit = -9;

													// Zero is skipped, so a blank numeric field never
													// fails a range test. For example, 150 passes the
													// zero test, FieldValueIsLess finds it is not below
													// -9, and it passes. The printed value comes from
													// GetDecimalSafe, while the comparison uses the
													// reader helpers.
													if (value != (Decimal)0.0 && cmdCheck.FieldValueIsLess(fieldInfo.Key, limit))
													{
														HealthCheckerFeedback.LogTableError("frwpayes", cmdCheck, string.Format("Field 'frwpayes.we_number' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", value), "id", "Id", isFirstRecordCheckDone);
														isFirstRecordCheckDone = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
											{
												if (!cmdCheck.IsDBNull(fieldInfo.Key))
												{
													Decimal value = cmdCheck.GetDecimalSafe(fieldInfo.Key);
													Decimal limit = 99;

													// With a value of 150, FieldValueIsGreater finds it
													// above 99 and an error is logged; -5 and 99 pass.
													if (value != (Decimal)0.0 && cmdCheck.FieldValueIsGreater(fieldInfo.Key, limit))
													{
														HealthCheckerFeedback.LogTableError("frwpayes", cmdCheck, string.Format("Field 'frwpayes.we_number' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", value), "id", "Id", isFirstRecordCheckDone);
														isFirstRecordCheckDone = false;
													}
												}
											}
											break;
										case "we_intx":
											if (DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
											{
												if (!cmdCheck.IsDBNull(fieldInfo.Key))
												{
													Decimal value = cmdCheck.GetDecimalSafe(fieldInfo.Key);
													Decimal limit = -9999;

													if (value != (Decimal)0.0 && cmdCheck.FieldValueIsLess(fieldInfo.Key, limit))
													{
														HealthCheckerFeedback.LogTableWarning("frwpayes", cmdCheck, string.Format("Field 'frwpayes.we_intx' value '{0}' is less than the expected minimum value '-9999' for this field", value), "id", "Id", isFirstRecordCheckDone);
														isFirstRecordCheckDone = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
											{
												if (!cmdCheck.IsDBNull(fieldInfo.Key))
												{
													Decimal value = cmdCheck.GetDecimalSafe(fieldInfo.Key);
													Decimal limit = 99999;

													if (value != (Decimal)0.0 && cmdCheck.FieldValueIsGreater(fieldInfo.Key, limit))
													{
														HealthCheckerFeedback.LogTableWarning("frwpayes", cmdCheck, string.Format("Field 'frwpayes.we_intx' value '{0}' is greater than the expected maximum value '99999' for this field", value), "id", "Id", isFirstRecordCheckDone);
														isFirstRecordCheckDone = false;
													}
												}
											}
											break;
										case "we_cmbw":
											if (DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
											{
												if (!cmdCheck.IsDBNull(fieldInfo.Key))
												{
													Decimal value = cmdCheck.GetDecimalSafe(fieldInfo.Key);
													Decimal limit = -999999999;

													if (value != (Decimal)0.0 && cmdCheck.FieldValueIsLess(fieldInfo.Key, limit))
													{
														HealthCheckerFeedback.LogTableWarning("frwpayes", cmdCheck, string.Format("Field 'frwpayes.we_cmbw' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Id", isFirstRecordCheckDone);
														isFirstRecordCheckDone = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
											{
												if (!cmdCheck.IsDBNull(fieldInfo.Key))
												{
													Decimal value = cmdCheck.GetDecimalSafe(fieldInfo.Key);
													// This limit does not fit in an int, so the literal
													// is a long that is widened to Decimal.
													Decimal limit = 9999999999;

													if (value != (Decimal)0.0 && cmdCheck.FieldValueIsGreater(fieldInfo.Key, limit))
													{
														HealthCheckerFeedback.LogTableWarning("frwpayes", cmdCheck, string.Format("Field 'frwpayes.we_cmbw' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Id", isFirstRecordCheckDone);
														isFirstRecordCheckDone = false;
													}
												}
											}
											break;
									}
								}
							}
						}

						// The reader is closed whether the loop finished or was cancelled, and
						// this happens before the duplicate query opens a new reader on the same
						// table.
						cmdCheck.Close();
						cmdCheck = null;
					}

                    // The timing entry is closed even when the reader could not be opened.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwpayes,Summary,Invalid values");
				}

				if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
				{
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwpayes,Summary,Duplicates");

					// Duplicates are skipped during a pre-migration check and when the table has
					// no id column; the timing entries around this block are still logged.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						// Each returned row is one id value that appears more than once, so an id
						// held by three records gives one row.
						var cmdCheck = Database.GetDataReader("SELECT id, count(*) FROM frwpayes GROUP BY id HAVING count(*) > 1", "frwpayes");

						if (cmdCheck != null)
						{
							var count = 0;

							// This loop does not check for cancellation; it reads every grouped
							// row.
							while (cmdCheck.Read())
							{
                                // The last argument is true only when count is zero, which marks
                                // the first duplicate. Because count returns to zero after 100,000
                                // rows, rows 1, 100,001, 200,001 and so on are marked this way.
                                HealthCheckerFeedback.LogTableError("frwpayes", cmdCheck, "Duplicate values '" + cmdCheck.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", count == 0);

								count++;

								if (count == 100000)
									count = 0;
							}

							cmdCheck.Close();
							cmdCheck = null;
						}
					}

                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwpayes,Summary,Duplicates");
				}
			}

			// The phase is always closed, including when the table does not exist.
			HealthCheckerFeedback.LogPhaseEnd();
		}

		#endregion
    }
}
