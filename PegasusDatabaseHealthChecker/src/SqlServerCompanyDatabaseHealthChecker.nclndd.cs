/*
 * Scans the nclndd table row by row and reports suspect values through HealthCheckerFeedback, then
 * looks for repeated id values. It first builds three column lists from the table's actual field
 * names: text columns whose reads are tested, date columns checked for very old years, and every
 * known column for per-field null, range and code checks. Rule toggles from DoCheckRule decide
 * which lists are filled and which checks run. The pre-migration flag relaxes the zero-id test and
 * skips the duplicate query. A shared flag starts true, turns false after the first read error or
 * general-check finding, and is passed into those messages, while phase start and end messages
 * bracket the work even when the table is absent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    
    /// <summary>
    /// Health checker for SQL Server company database
    /// </summary>
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        
        /// <summary>
        /// Works entirely through members of the partial class (Database, DoCheckRule,
        /// IsPreMigrationHealthCheck, VariantBlankDate) and writes every result to
        /// HealthCheckerFeedback; it returns nothing and changes no data.
        /// </summary>
        private void ValidateTable_nclndd()
        {

			// Opened before the existence test and paired with LogPhaseEnd at the end of the
			// method, so a missing table still yields an empty phase in the feedback.
			HealthCheckerFeedback.LogPhaseStart("Table nclndd", "nclndd", "NL Calendar Details");

			// [nclndd] validation
			if (Database.DoesTableExist("nclndd"))
			{

				// Continue table [nclndd] validation

				// Get the table fields
				var arrNclnddFields = Database.GetAllFieldNames("nclndd");

				// String fields
				var arrNclnddStringFields = new List<string>();
				// Every text column is gated on the same T1 rule, so turning it off empties this
				// list and also removes the read test and the batch progress messages below. A
				// column is added only when the table really has it, so a schema without one of
				// these columns is skipped rather than failing.
				if (this.DoCheckRule(HealthCheckerRuleTypes.T1_TabSpaceChars1stLast))
                {
					if (arrNclnddFields.Contains("id")) arrNclnddStringFields.Add("id");
				}
				if (this.DoCheckRule(HealthCheckerRuleTypes.T1_TabSpaceChars1stLast))
				{
					if (arrNclnddFields.Contains("ncd_year")) arrNclnddStringFields.Add("ncd_year");
				}
				if (this.DoCheckRule(HealthCheckerRuleTypes.T1_TabSpaceChars1stLast))
				{
					if (arrNclnddFields.Contains("ncd_period")) arrNclnddStringFields.Add("ncd_period");
				}
				if (this.DoCheckRule(HealthCheckerRuleTypes.T1_TabSpaceChars1stLast))
				{
					if (arrNclnddFields.Contains("ncd_nlstat")) arrNclnddStringFields.Add("ncd_nlstat");
				}
				if (this.DoCheckRule(HealthCheckerRuleTypes.T1_TabSpaceChars1stLast))
				{
					if (arrNclnddFields.Contains("ncd_slstat")) arrNclnddStringFields.Add("ncd_slstat");
				}
				if (this.DoCheckRule(HealthCheckerRuleTypes.T1_TabSpaceChars1stLast))
				{
					if (arrNclnddFields.Contains("ncd_plstat")) arrNclnddStringFields.Add("ncd_plstat");
				}
				if (this.DoCheckRule(HealthCheckerRuleTypes.T1_TabSpaceChars1stLast))
				{
					if (arrNclnddFields.Contains("ncd_ststat")) arrNclnddStringFields.Add("ncd_ststat");
				}
				if (this.DoCheckRule(HealthCheckerRuleTypes.T1_TabSpaceChars1stLast))
				{
					if (arrNclnddFields.Contains("ncd_wgstat")) arrNclnddStringFields.Add("ncd_wgstat");
				}
				if (this.DoCheckRule(HealthCheckerRuleTypes.T1_TabSpaceChars1stLast))
				{
					if (arrNclnddFields.Contains("ncd_fastat")) arrNclnddStringFields.Add("ncd_fastat");
				}

				// Date fields
				var arrNclnddDateFields = new List<KeyValuePair<int, string>>();
				// Each entry pairs the column's position in arrNclnddFields with its name. That
				// position is later passed straight to reader ordinal methods, so it must match
				// the column order returned by SELECT * on the same table.
				if (this.DoCheckRule(HealthCheckerRuleTypes.T2_MisplacedShortDateChars))
				{
					if (arrNclnddFields.Contains("datecreated")) arrNclnddDateFields.Add(new KeyValuePair<int, string>(arrNclnddFields.GetArrayIndex("datecreated"), "datecreated"));
				}
				if (this.DoCheckRule(HealthCheckerRuleTypes.T2_MisplacedShortDateChars))
				{
					if (arrNclnddFields.Contains("datemodified")) arrNclnddDateFields.Add(new KeyValuePair<int, string>(arrNclnddFields.GetArrayIndex("datemodified"), "datemodified"));
				}
				if (this.DoCheckRule(HealthCheckerRuleTypes.T2_MisplacedShortDateChars))
				{
					if (arrNclnddFields.Contains("ncd_stdate")) arrNclnddDateFields.Add(new KeyValuePair<int, string>(arrNclnddFields.GetArrayIndex("ncd_stdate"), "ncd_stdate"));
				}
				if (this.DoCheckRule(HealthCheckerRuleTypes.T2_MisplacedShortDateChars))
				{
					if (arrNclnddFields.Contains("ncd_endate")) arrNclnddDateFields.Add(new KeyValuePair<int, string>(arrNclnddFields.GetArrayIndex("ncd_endate"), "ncd_endate"));
				}
				if (this.DoCheckRule(HealthCheckerRuleTypes.T2_MisplacedShortDateChars))
				{
					if (arrNclnddFields.Contains("sq_crdate")) arrNclnddDateFields.Add(new KeyValuePair<int, string>(arrNclnddFields.GetArrayIndex("sq_crdate"), "sq_crdate"));
				}
				if (this.DoCheckRule(HealthCheckerRuleTypes.T2_MisplacedShortDateChars))
				{
					if (arrNclnddFields.Contains("sq_amdate")) arrNclnddDateFields.Add(new KeyValuePair<int, string>(arrNclnddFields.GetArrayIndex("sq_amdate"), "sq_amdate"));
				}

				// All fields
				var arrNclnddAllFields = new List<KeyValuePair<int, string>>();
				// Unlike the two lists above, this one is not gated by any rule; each column's
				// rules are tested per row inside the switch below. With any of these twelve
				// columns present, the scan below runs even when every rule is off, and it then
				// reads each row without reporting anything.
				if (arrNclnddFields.Contains("id")) arrNclnddAllFields.Add(new KeyValuePair<int, string>(arrNclnddFields.GetArrayIndex("id"), "id"));
				if (arrNclnddFields.Contains("datecreated")) arrNclnddAllFields.Add(new KeyValuePair<int, string>(arrNclnddFields.GetArrayIndex("datecreated"), "datecreated"));
				if (arrNclnddFields.Contains("datemodified")) arrNclnddAllFields.Add(new KeyValuePair<int, string>(arrNclnddFields.GetArrayIndex("datemodified"), "datemodified"));
				if (arrNclnddFields.Contains("state")) arrNclnddAllFields.Add(new KeyValuePair<int, string>(arrNclnddFields.GetArrayIndex("state"), "state"));
				if (arrNclnddFields.Contains("ncd_year")) arrNclnddAllFields.Add(new KeyValuePair<int, string>(arrNclnddFields.GetArrayIndex("ncd_year"), "ncd_year"));
				if (arrNclnddFields.Contains("ncd_period")) arrNclnddAllFields.Add(new KeyValuePair<int, string>(arrNclnddFields.GetArrayIndex("ncd_period"), "ncd_period"));
				if (arrNclnddFields.Contains("ncd_nlstat")) arrNclnddAllFields.Add(new KeyValuePair<int, string>(arrNclnddFields.GetArrayIndex("ncd_nlstat"), "ncd_nlstat"));
				if (arrNclnddFields.Contains("ncd_slstat")) arrNclnddAllFields.Add(new KeyValuePair<int, string>(arrNclnddFields.GetArrayIndex("ncd_slstat"), "ncd_slstat"));
				if (arrNclnddFields.Contains("ncd_plstat")) arrNclnddAllFields.Add(new KeyValuePair<int, string>(arrNclnddFields.GetArrayIndex("ncd_plstat"), "ncd_plstat"));
				if (arrNclnddFields.Contains("ncd_ststat")) arrNclnddAllFields.Add(new KeyValuePair<int, string>(arrNclnddFields.GetArrayIndex("ncd_ststat"), "ncd_ststat"));
				if (arrNclnddFields.Contains("ncd_wgstat")) arrNclnddAllFields.Add(new KeyValuePair<int, string>(arrNclnddFields.GetArrayIndex("ncd_wgstat"), "ncd_wgstat"));
				if (arrNclnddFields.Contains("ncd_fastat")) arrNclnddAllFields.Add(new KeyValuePair<int, string>(arrNclnddFields.GetArrayIndex("ncd_fastat"), "ncd_fastat"));


				// Checking for invalid dates etc.
				if (arrNclnddStringFields.Count > 0 || arrNclnddDateFields.Count > 0 || arrNclnddAllFields.Count > 0)
				{
					// Shown once before the scan; later progress lines come from the batch
					// counter.
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

					// The same key string is passed to LogEndTime after the scan, so the two calls
					// must stay matched if the text changes.
					HealthCheckerFeedback.LogStartTime("DHC.Table.nclndd,Summary,Invalid values");

					// SELECT * returns every column, so reads by name and by ordinal work against
					// the same row. A null reader skips the scan, but the end time is still
					// logged.
					SqlDataReader tableReader = Database.GetDataReader("SELECT * FROM [nclndd]", "nclndd");
					if (tableReader != null)
					{
						// Counts text-column reads across the whole scan, not rows.
						int iBatchCtr = 0;
						// Starts true and is cleared by the first read error or general-check
						// finding. Each such message carries the value the flag had at that
						// moment, so only the first gets true. Date messages neither read nor
						// change it.
						bool bInvalidValueResult = true;
						// Numbers the progress messages, starting from 1.
						int iBatchNumber = 0;
						// Holds the last text value read; the loop only tests whether reading
						// throws.
						string sTempValue = string.Empty;
						// Cancellation is tested before each Read, so a cancel stops after the
						// current row. The reader is still closed and the end time logged.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && tableReader.Read())
						{
							// Reset for every row. A column that failed with
							// InvalidOperationException is listed here so the general checks below
							// skip it for this row only.
							var arrColumnsThrowingErrors = new List<string>();

							// Text/Character fields
							foreach (string item in arrNclnddStringFields)
							{
								try
								{
									// Reading by name and calling ToString forces the provider to
									// convert the stored value, so a value it cannot convert
									// throws here instead of inside the checks below.
									sTempValue = tableReader[item].ToString();
								}
								catch (InvalidOperationException exception)
								{
									// The message is matched by its prefix to give a clearer
									// reason; any other InvalidOperationException keeps its own
									// text.
									if (exception.Message.StartsWith("The provider could not determine the Decimal value"))
									{
										HealthCheckerFeedback.LogTableError("nclndd", tableReader, "Cannot read value from 'nclndd." + item + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", bInvalidValueResult);
									}
									else
									{
										HealthCheckerFeedback.LogTableError("nclndd", tableReader, "Cannot read value from 'nclndd." + item + "'. Reason: " + exception.Message + ".", "id", "Unique ID", bInvalidValueResult);
									}

									// Only this exception type marks the column. After a generic
									// exception, the general checks below still read the same
									// column for this row.
									arrColumnsThrowingErrors.Add(item);

									// Cleared after logging, so the message just sent still
									// carried the earlier value.
									bInvalidValueResult = false;
								}
								catch (Exception exception)
								{
									// Same message shape as the generic branch above, but the
									// column is not added to arrColumnsThrowingErrors.
									HealthCheckerFeedback.LogTableError("nclndd", tableReader, "Cannot read value from 'nclndd." + item + "'. Reason: " + exception.Message + ".", "id", "Unique ID", bInvalidValueResult);

									bInvalidValueResult = false;
								}



								// Start a new line every 100000 batches
								iBatchCtr++;
								// Because the counter moves once per text column per row, the
								// interval depends on how many text columns are present. With all
								// nine, 11,111 rows give 99,999 reads, so the first message
								// appears during the first read of row 11,112.
								if (iBatchCtr == 100000)
								{
									// The counter resets below, so batch numbers keep rising for
									// the whole scan.
									iBatchNumber++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", iBatchNumber));
									iBatchCtr = 0;
								}
							}




							// Date fields
							// Theory: dates before 1899 are suspect and dates before 1753 are invalid
							foreach (KeyValuePair<int, string> item in arrNclnddDateFields)
							{
								// NULL dates are skipped; only present values are compared against
								// the year thresholds.
								if (!tableReader.IsDBNull(item.Key))
								{
									// A year below 1899 picks this branch. For example, 1752 logs
									// an error, 1800 logs a warning, and 1899 or later logs
									// nothing.
									if (tableReader.GetDateTime(item.Key).Year < 1899)

									{
										// Read once more into a local so the threshold test and
										// the dd/MM/yyyy text in the message use one value.
										DateTime fieldDateValue = tableReader.GetDateTime(item.Key);

										// Invalid date year
										if (fieldDateValue.Year < 1753)

										{
											// Passes true directly rather than
											// bInvalidValueResult, and leaves that flag unchanged.
											HealthCheckerFeedback.LogTableError("nclndd",
													tableReader,
													"Invalid date '" + fieldDateValue.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.",
													"id", "Unique ID",
													true);

										}
										else
										{
											// Years from 1753 through 1898 land here as warnings,
											// not errors.
											HealthCheckerFeedback.LogTableWarning("nclndd",
													tableReader,
													"Suspect date '" + fieldDateValue.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.",
													"id", "Unique ID",
													true);
										}
									}
								}
							}

							// Is a deleted record if applicable
							bool bIsDeletedRecord = arrNclnddFields.Contains("state") && tableReader["state"].ToString() == "2";


							// General field checks
							foreach (KeyValuePair<int, string> item in arrNclnddAllFields)
							{
								// Don't check columns that have thrown errors earlier
								if (!arrColumnsThrowingErrors.Contains(item.Value))
								{
									// Each case reads by ordinal from item.Key. A row whose state
									// reads as the text "2" turns the empty-value errors of the
									// first four cases into warnings; range errors and code
									// warnings are not affected. If the table has no state column,
									// no row counts as deleted.
									switch (item.Value)
									{
										case "id":

											// Primary values/keys are invalid if NULL/0
											if (this.DoCheckRule(HealthCheckerRuleTypes.T6_DataEntryNulls))
											{
												// By operator precedence this is IsDBNull OR (zero
												// AND not pre-migration). A NULL id is always
												// reported, while an id of 0 is reported only
												// outside a pre-migration check.
												if (tableReader.IsDBNull(item.Key) || tableReader.GetInt32Safe(item.Key) == 0 && !this.IsPreMigrationHealthCheck)
												{
													// Both branches clear the flag afterwards, so a
													// warning can also be the first finding.
													if (bIsDeletedRecord)
													{
														HealthCheckerFeedback.LogTableWarning("nclndd", tableReader, "Field 'nclndd.id' value is empty but should have a value", "id", "Unique ID", bInvalidValueResult);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("nclndd", tableReader, "Field 'nclndd.id' value is empty but should have a value", "id", "Unique ID", bInvalidValueResult);
													}

													bInvalidValueResult = false;
												}
											}
											break;
										case "datecreated":

											// Primary values/keys are invalid if NULL/0
											if (this.DoCheckRule(HealthCheckerRuleTypes.T6_DataEntryNulls))
											{
												// Empty means NULL or equal to VariantBlankDate from
												// the class. Any other date, however old, passes
												// here and is left to the date checks above.
												if (tableReader.IsDBNull(item.Key) || tableReader.GetDateTime(item.Key) == VariantBlankDate)
												{
													if (bIsDeletedRecord)
													{
														HealthCheckerFeedback.LogTableWarning("nclndd", tableReader, "Field 'nclndd.datecreated' value is empty but should have a value", "id", "Unique ID", bInvalidValueResult);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("nclndd", tableReader, "Field 'nclndd.datecreated' value is empty but should have a value", "id", "Unique ID", bInvalidValueResult);
													}

													bInvalidValueResult = false;
												}
											}
											break;
										// Same test and messages as datecreated, applied to
										// datemodified.
										case "datemodified":

											// Primary values/keys are invalid if NULL/0
											if (this.DoCheckRule(HealthCheckerRuleTypes.T6_DataEntryNulls))
											{
												if (tableReader.IsDBNull(item.Key) || tableReader.GetDateTime(item.Key) == VariantBlankDate)
												{
													if (bIsDeletedRecord)
													{
														HealthCheckerFeedback.LogTableWarning("nclndd", tableReader, "Field 'nclndd.datemodified' value is empty but should have a value", "id", "Unique ID", bInvalidValueResult);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("nclndd", tableReader, "Field 'nclndd.datemodified' value is empty but should have a value", "id", "Unique ID", bInvalidValueResult);
													}

													bInvalidValueResult = false;
												}
											}
											break;
										case "state":

											// Primary values/keys are invalid if NULL/0
											if (this.DoCheckRule(HealthCheckerRuleTypes.T6_DataEntryNulls))
											{
												// A state of 0 counts as empty, the same as NULL.
												if (tableReader.IsDBNull(item.Key) || tableReader.GetInt16Safe(item.Key) == 0)
												{
													if (bIsDeletedRecord)
													{
														HealthCheckerFeedback.LogTableWarning("nclndd", tableReader, "Field 'nclndd.state' value is empty but should have a value", "id", "Unique ID", bInvalidValueResult);
													}
													else
													{
														HealthCheckerFeedback.LogTableError("nclndd", tableReader, "Field 'nclndd.state' value is empty but should have a value", "id", "Unique ID", bInvalidValueResult);
													}

													bInvalidValueResult = false;
												}
											}
											break;
										case "ncd_year":

											// Each data type has a minimum value
											if (this.DoCheckRule(HealthCheckerRuleTypes.T3_Minimums))
											{
												if (!tableReader.IsDBNull(item.Key))
												{
													// fieldValue is used only for the zero test and the
													// message text; the bound comparison itself goes
													// through FieldValueIsLess on the reader column.
													decimal fieldValue = tableReader.GetDecimalSafe(item.Key);

													decimal minimumValue = new decimal(-999);

													// Zero is exempt from both bounds, so a 0 year is
													// never reported. For example, -1000 gives a minimum
													// error, 10000 a maximum error, and 500 passes.
													if (fieldValue != 0 && tableReader.FieldValueIsLess(item.Key, minimumValue))
													{
														HealthCheckerFeedback.LogTableError("nclndd", tableReader, string.Format("Field 'nclndd.ncd_year' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", fieldValue), "id", "Unique ID", bInvalidValueResult);
														bInvalidValueResult = false;
													}
												}

											}
											// Each data type has a maximum value
											if (this.DoCheckRule(HealthCheckerRuleTypes.T4_Maximums))
											{
												if (!tableReader.IsDBNull(item.Key))
												{
													// The value is read again separately, so the minimum
													// and maximum checks stay independent and either
													// rule can be switched off alone.
													decimal fieldValue = tableReader.GetDecimalSafe(item.Key);

													decimal maximumValue = new decimal(9999);

													// The message shows the decimal read above, while
													// the test uses FieldValueIsGreater on the column.
													if (fieldValue != 0 && tableReader.FieldValueIsGreater(item.Key, maximumValue))
													{
														HealthCheckerFeedback.LogTableError("nclndd", tableReader, string.Format("Field 'nclndd.ncd_year' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", fieldValue), "id", "Unique ID", bInvalidValueResult);
														bInvalidValueResult = false;
													}
												}
											}
											break;
										case "ncd_period":

											// Each data type has a minimum value
											if (this.DoCheckRule(HealthCheckerRuleTypes.T3_Minimums))
											{
												if (!tableReader.IsDBNull(item.Key))
												{
													decimal fieldValue = tableReader.GetDecimalSafe(item.Key);

													// ncd_period allows -9 to 99 with 0 exempt. For
													// example, 13 passes, 100 gives a maximum error, and
													// -10 a minimum error.
													decimal minimumValue = new decimal(-9);

													if (fieldValue != 0 && tableReader.FieldValueIsLess(item.Key, minimumValue))
													{
														HealthCheckerFeedback.LogTableError("nclndd", tableReader, string.Format("Field 'nclndd.ncd_period' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue), "id", "Unique ID", bInvalidValueResult);
														bInvalidValueResult = false;
													}
												}

											}
											// Each data type has a maximum value
											if (this.DoCheckRule(HealthCheckerRuleTypes.T4_Maximums))
											{
												if (!tableReader.IsDBNull(item.Key))
												{
													decimal fieldValue = tableReader.GetDecimalSafe(item.Key);

													decimal maximumValue = new decimal(99);

													if (fieldValue != 0 && tableReader.FieldValueIsGreater(item.Key, maximumValue))
													{
														HealthCheckerFeedback.LogTableError("nclndd", tableReader, string.Format("Field 'nclndd.ncd_period' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue), "id", "Unique ID", bInvalidValueResult);
														bInvalidValueResult = false;
													}
												}
											}
											break;
										// The six status columns share the same three checks: a
										// code outside 0, 1 and 2 is a warning, then a value below
										// 0 or above 9 is an error. For example, 5 gives only the
										// warning, 12 gives the warning and a maximum error, and
										// -1 gives the warning and a minimum error; 0 passes all
										// three.
										case "ncd_nlstat":

											// Codes not in the list of standard codes or blank
											if (this.DoCheckRule(HealthCheckerRuleTypes.T2_NonStandardCodes))
											{
												// NULL is never reported by any of the three status
												// checks, since each one is guarded separately.
												if (!tableReader.IsDBNull(item.Key))
												{
													decimal fieldValue = tableReader.GetDecimalSafe(item.Key);

													if (fieldValue != 0 && fieldValue != 1 && fieldValue != 2)
													{
														// ToKeyDisplayText formats the decimal for the
														// message.
														HealthCheckerFeedback.LogTableWarning("nclndd", tableReader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'nclndd." + item.Value + "'. Recognized codes are '0, 1, 2'", "id", "Unique ID", bInvalidValueResult);
														bInvalidValueResult = false;
													}
												}
											}

											// Each data type has a minimum value
											if (this.DoCheckRule(HealthCheckerRuleTypes.T3_Minimums))
											{
												if (!tableReader.IsDBNull(item.Key))
												{
													decimal fieldValue = tableReader.GetDecimalSafe(item.Key);

													decimal minimumValue = new decimal(0);

													// With a bound of 0 and zero exempt, only negative
													// values reach the error.
													if (fieldValue != 0 && tableReader.FieldValueIsLess(item.Key, minimumValue))
													{
														HealthCheckerFeedback.LogTableError("nclndd", tableReader, string.Format("Field 'nclndd.ncd_nlstat' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Unique ID", bInvalidValueResult);
														bInvalidValueResult = false;
													}
												}

											}
											// Each data type has a maximum value
											if (this.DoCheckRule(HealthCheckerRuleTypes.T4_Maximums))
											{
												if (!tableReader.IsDBNull(item.Key))
												{
													decimal fieldValue = tableReader.GetDecimalSafe(item.Key);

													decimal maximumValue = new decimal(9);

													// Values from 3 to 9 pass this bound but have
													// already drawn the unrecognized-code warning above.
													if (fieldValue != 0 && tableReader.FieldValueIsGreater(item.Key, maximumValue))
													{
														HealthCheckerFeedback.LogTableError("nclndd", tableReader, string.Format("Field 'nclndd.ncd_nlstat' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Unique ID", bInvalidValueResult);
														bInvalidValueResult = false;
													}
												}
											}
											break;
										// Same three checks and bounds as ncd_nlstat; only the
										// column name in the messages differs.
										case "ncd_slstat":

											// Codes not in the list of standard codes or blank
											if (this.DoCheckRule(HealthCheckerRuleTypes.T2_NonStandardCodes))
											{
												if (!tableReader.IsDBNull(item.Key))
												{
													decimal fieldValue = tableReader.GetDecimalSafe(item.Key);

													if (fieldValue != 0 && fieldValue != 1 && fieldValue != 2)
													{
														HealthCheckerFeedback.LogTableWarning("nclndd", tableReader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'nclndd." + item.Value + "'. Recognized codes are '0, 1, 2'", "id", "Unique ID", bInvalidValueResult);
														bInvalidValueResult = false;
													}
												}
											}

											// Each data type has a minimum value
											if (this.DoCheckRule(HealthCheckerRuleTypes.T3_Minimums))
											{
												if (!tableReader.IsDBNull(item.Key))
												{
													decimal fieldValue = tableReader.GetDecimalSafe(item.Key);

													decimal minimumValue = new decimal(0);

													if (fieldValue != 0 && tableReader.FieldValueIsLess(item.Key, minimumValue))
													{
														HealthCheckerFeedback.LogTableError("nclndd", tableReader, string.Format("Field 'nclndd.ncd_slstat' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Unique ID", bInvalidValueResult);
														bInvalidValueResult = false;
													}
												}

											}
											// Each data type has a maximum value
											if (this.DoCheckRule(HealthCheckerRuleTypes.T4_Maximums))
											{
												if (!tableReader.IsDBNull(item.Key))
												{
													decimal fieldValue = tableReader.GetDecimalSafe(item.Key);

													decimal maximumValue = new decimal(9);

													if (fieldValue != 0 && tableReader.FieldValueIsGreater(item.Key, maximumValue))
													{
														HealthCheckerFeedback.LogTableError("nclndd", tableReader, string.Format("Field 'nclndd.ncd_slstat' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Unique ID", bInvalidValueResult);
														bInvalidValueResult = false;
													}
												}
											}
											break;
										// Identical logic again, here for ncd_plstat.
										case "ncd_plstat":

											// Codes not in the list of standard codes or blank
											if (this.DoCheckRule(HealthCheckerRuleTypes.T2_NonStandardCodes))
											{
												if (!tableReader.IsDBNull(item.Key))
												{
													decimal fieldValue = tableReader.GetDecimalSafe(item.Key);

													if (fieldValue != 0 && fieldValue != 1 && fieldValue != 2)
													{
														HealthCheckerFeedback.LogTableWarning("nclndd", tableReader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'nclndd." + item.Value + "'. Recognized codes are '0, 1, 2'", "id", "Unique ID", bInvalidValueResult);
														bInvalidValueResult = false;
													}
												}
											}

											// Each data type has a minimum value
											if (this.DoCheckRule(HealthCheckerRuleTypes.T3_Minimums))
											{
												if (!tableReader.IsDBNull(item.Key))
												{
													decimal fieldValue = tableReader.GetDecimalSafe(item.Key);

													decimal minimumValue = new decimal(0);

													if (fieldValue != 0 && tableReader.FieldValueIsLess(item.Key, minimumValue))
													{
														HealthCheckerFeedback.LogTableError("nclndd", tableReader, string.Format("Field 'nclndd.ncd_plstat' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Unique ID", bInvalidValueResult);
														bInvalidValueResult = false;
													}
												}

											}
											// Each data type has a maximum value
											if (this.DoCheckRule(HealthCheckerRuleTypes.T4_Maximums))
											{
												if (!tableReader.IsDBNull(item.Key))
												{
													decimal fieldValue = tableReader.GetDecimalSafe(item.Key);

													decimal maximumValue = new decimal(9);

													if (fieldValue != 0 && tableReader.FieldValueIsGreater(item.Key, maximumValue))
													{
														HealthCheckerFeedback.LogTableError("nclndd", tableReader, string.Format("Field 'nclndd.ncd_plstat' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Unique ID", bInvalidValueResult);
														bInvalidValueResult = false;
													}
												}
											}
											break;
										// Identical logic for ncd_ststat.
										case "ncd_ststat":

											// Codes not in the list of standard codes or blank
											if (this.DoCheckRule(HealthCheckerRuleTypes.T2_NonStandardCodes))
											{
												if (!tableReader.IsDBNull(item.Key))
												{
													decimal fieldValue = tableReader.GetDecimalSafe(item.Key);

													if (fieldValue != 0 && fieldValue != 1 && fieldValue != 2)
													{
														HealthCheckerFeedback.LogTableWarning("nclndd", tableReader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'nclndd." + item.Value + "'. Recognized codes are '0, 1, 2'", "id", "Unique ID", bInvalidValueResult);
														bInvalidValueResult = false;
													}
												}
											}

											// Each data type has a minimum value
											if (this.DoCheckRule(HealthCheckerRuleTypes.T3_Minimums))
											{
												if (!tableReader.IsDBNull(item.Key))
												{
													decimal fieldValue = tableReader.GetDecimalSafe(item.Key);

													decimal minimumValue = new decimal(0);

													if (fieldValue != 0 && tableReader.FieldValueIsLess(item.Key, minimumValue))
													{
														HealthCheckerFeedback.LogTableError("nclndd", tableReader, string.Format("Field 'nclndd.ncd_ststat' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Unique ID", bInvalidValueResult);
														bInvalidValueResult = false;
													}
												}

											}
											// Each data type has a maximum value
											if (this.DoCheckRule(HealthCheckerRuleTypes.T4_Maximums))
											{
												if (!tableReader.IsDBNull(item.Key))
												{
													decimal fieldValue = tableReader.GetDecimalSafe(item.Key);

													decimal maximumValue = new decimal(9);

													if (fieldValue != 0 && tableReader.FieldValueIsGreater(item.Key, maximumValue))
													{
														HealthCheckerFeedback.LogTableError("nclndd", tableReader, string.Format("Field 'nclndd.ncd_ststat' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Unique ID", bInvalidValueResult);
														bInvalidValueResult = false;
													}
												}
											}
											break;
										// Identical logic for ncd_wgstat.
										case "ncd_wgstat":

											// Codes not in the list of standard codes or blank
											if (this.DoCheckRule(HealthCheckerRuleTypes.T2_NonStandardCodes))
											{
												if (!tableReader.IsDBNull(item.Key))
												{
													decimal fieldValue = tableReader.GetDecimalSafe(item.Key);

													if (fieldValue != 0 && fieldValue != 1 && fieldValue != 2)
													{
														HealthCheckerFeedback.LogTableWarning("nclndd", tableReader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'nclndd." + item.Value + "'. Recognized codes are '0, 1, 2'", "id", "Unique ID", bInvalidValueResult);
														bInvalidValueResult = false;
													}
												}
											}

											// Each data type has a minimum value
											if (this.DoCheckRule(HealthCheckerRuleTypes.T3_Minimums))
											{
												if (!tableReader.IsDBNull(item.Key))
												{
													decimal fieldValue = tableReader.GetDecimalSafe(item.Key);

													decimal minimumValue = new decimal(0);

													if (fieldValue != 0 && tableReader.FieldValueIsLess(item.Key, minimumValue))
													{
														HealthCheckerFeedback.LogTableError("nclndd", tableReader, string.Format("Field 'nclndd.ncd_wgstat' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Unique ID", bInvalidValueResult);
														bInvalidValueResult = false;
													}
												}

											}
											// Each data type has a maximum value
											if (this.DoCheckRule(HealthCheckerRuleTypes.T4_Maximums))
											{
												if (!tableReader.IsDBNull(item.Key))
												{
													decimal fieldValue = tableReader.GetDecimalSafe(item.Key);

													decimal maximumValue = new decimal(9);

													if (fieldValue != 0 && tableReader.FieldValueIsGreater(item.Key, maximumValue))
													{
														HealthCheckerFeedback.LogTableError("nclndd", tableReader, string.Format("Field 'nclndd.ncd_wgstat' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Unique ID", bInvalidValueResult);
														bInvalidValueResult = false;
													}
												}
											}
											break;
										// Last of the six status columns, with the same checks and
										// bounds as the others.
										case "ncd_fastat":

											// Codes not in the list of standard codes or blank
											if (this.DoCheckRule(HealthCheckerRuleTypes.T2_NonStandardCodes))
											{
												if (!tableReader.IsDBNull(item.Key))
												{
													decimal fieldValue = tableReader.GetDecimalSafe(item.Key);

													if (fieldValue != 0 && fieldValue != 1 && fieldValue != 2)
													{
														HealthCheckerFeedback.LogTableWarning("nclndd", tableReader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'nclndd." + item.Value + "'. Recognized codes are '0, 1, 2'", "id", "Unique ID", bInvalidValueResult);
														bInvalidValueResult = false;
													}
												}
											}

											// Each data type has a minimum value
											if (this.DoCheckRule(HealthCheckerRuleTypes.T3_Minimums))
											{
												if (!tableReader.IsDBNull(item.Key))
												{
													decimal fieldValue = tableReader.GetDecimalSafe(item.Key);

													decimal minimumValue = new decimal(0);

													if (fieldValue != 0 && tableReader.FieldValueIsLess(item.Key, minimumValue))
													{
														HealthCheckerFeedback.LogTableError("nclndd", tableReader, string.Format("Field 'nclndd.ncd_fastat' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Unique ID", bInvalidValueResult);
														bInvalidValueResult = false;
													}
												}

											}
											// Each data type has a maximum value
											if (this.DoCheckRule(HealthCheckerRuleTypes.T4_Maximums))
											{
												if (!tableReader.IsDBNull(item.Key))
												{
													decimal fieldValue = tableReader.GetDecimalSafe(item.Key);

													decimal maximumValue = new decimal(9);

													if (fieldValue != 0 && tableReader.FieldValueIsGreater(item.Key, maximumValue))
													{
														HealthCheckerFeedback.LogTableError("nclndd", tableReader, string.Format("Field 'nclndd.ncd_fastat' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Unique ID", bInvalidValueResult);
														bInvalidValueResult = false;
													}
												}
											}
											// Columns in arrNclnddAllFields that match no case
											// would pass silently; every name added above has a
											// case.
											break;

									}
								}
							}

						}
						// Closed before the duplicate query below opens another reader, and only
						// when a reader was obtained.
						tableReader.Close();
						tableReader = null;
					}

					// Logged even when the reader was null or the scan was cancelled.
					HealthCheckerFeedback.LogEndTime("DHC.Table.nclndd,Summary,Invalid values");
				}

				// Checking for duplicates
				if (this.DoCheckRule(HealthCheckerRuleTypes.T7_Duplicates))
				{
					// NOTE: Duplicate values in the Opera/SOPA databases are usually only checked for the primary values/keys
					HealthCheckerFeedback.LogStartTime("DHC.Table.nclndd,Summary,Duplicates");
					// A cancel during the scan skips the duplicate query, but its start and end
					// times are still logged.
					if (!HealthCheckerFeedback.Result.ProcessCancelled)
					{
						// Pre-migration checks skip the duplicate query entirely.
						if (!(this.IsPreMigrationHealthCheck))

						{

							// Without an id column there is nothing to group by, so no query is
							// run.
							if (arrNclnddFields.Contains("id"))
							{
								HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

								// The database does the grouping, so only ids that occur more than
								// once come back, one row per id with its count. Under SQL
								// grouping, NULL ids form one group too.
								SqlDataReader tableReader = Database.GetDataReader("SELECT [id], count(*) FROM [nclndd] GROUP BY [id] HAVING count(*) > 1", "nclndd");
								if (tableReader != null)
								{
									int iBatchCtr = 0;
									// No cancel check in this loop; it reads until every duplicate
									// group has been reported.
									while (tableReader.Read())
                                    {
										// GetExpression renders the grouped id for the message.
										// The last argument is true for the first group and again
										// each time the counter wraps, so groups 1, 100,001,
										// 200,001 and so on pass true.
										HealthCheckerFeedback.LogTableError("nclndd", tableReader, "Duplicate values '" + tableReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", iBatchCtr == 0);

										iBatchCtr++;
										// Resetting to 0 is what makes every 100,000th following
										// group pass true above.
										if (iBatchCtr == 100000) iBatchCtr = 0;
									}
									tableReader.Close();
									tableReader = null;
								}
							}
						}

					}
					// Logged whenever the T7 rule is on, even if the work was cancelled, skipped
					// for pre-migration, or had no id column.
					HealthCheckerFeedback.LogEndTime("DHC.Table.nclndd,Summary,Duplicates");
				}


			}

			// Closes the phase opened at the start, whether or not the table existed.
			HealthCheckerFeedback.LogPhaseEnd();

		}
		
    }
}
