/*
 * Checks the cbatch table of a FoxPro company database and reports each problem through
 * HealthCheckerFeedback. When the table exists, the method reads its column names once. It then
 * builds lists of columns to check, based on which columns are present and which rules DoCheckRule
 * enables. One pass over every record looks for unreadable values, very old dates, empty required
 * values and out-of-range decimals. Grouped queries then look for repeated cb_cnref|cb_cubref
 * pairs and repeated ids, and outer-join queries find rows with no matching parent in cgline or
 * cname. Each later block tests HealthCheckerFeedback.Result.ProcessCancelled before it starts.
 */
#region Using List

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.OleDb;
using System.Linq;

using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

#endregion
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Validate "cbatch" table
        /// </summary>
        private void ValidateTable_cbatch()
        {
            // Opens the feedback phase for this table. The matching LogPhaseEnd at the bottom runs
            // on every path, including when the table does not exist.
            HealthCheckerFeedback.LogPhaseStart("Table cbatch", "cbatch", "Batch Numbers");

            #region Validate database table

            #region Variable Declaration

            #region Generic Declaration

            // Holds the table's column names and is filled only when the table exists. All later
            // Contains and GetArrayIndex lookups read from it, so any check on a column the table
            // lacks is skipped without a message.
            string[] arrAllFieldsInTheTable = null;

            #endregion

            #region String

            // Names of the columns read as text in the record loop. These columns are read from
            // the reader by name, so no ordinal is stored for them.
            List<string> invalidCharacterCheckFields = new List<string>();

            #endregion

            #region Date-Time

            // Pairs of reader ordinal and column name for the date columns compared against old
            // years. The ordinal is the column's array position plus one, as explained where
            // entries are added.
            List<KeyValuePair<int, string>> dateLessThanMinimumValueCheckFields = new List<KeyValuePair<int, string>>();

            #endregion

            #region INT16

            #endregion

            #region INT

            // Pairs of ordinal and column name that drive the switch in the record loop. The list
            // holds the id, the two logging dates, state and the decimal columns, and each is
            // handled by its own case.
            List<KeyValuePair<int, string>> notNullableCheckFields = new List<KeyValuePair<int, string>>();

            #endregion

            #region LOGICAL

            #endregion

            #region MEMO

            #endregion

            #region VARCHAR

            #endregion

            #region VARBINARY

            #endregion

            #endregion

            #region Logic
            // Every check below depends on the table being present. When it is absent, only the
            // phase start and end are logged.
            if (Database.DoesTableExist("cbatch"))
            {
                // Contains on this array is the LINQ extension with the default string comparer,
                // so a column name must match exactly, including case, to be checked.
                arrAllFieldsInTheTable = Database.GetAllFieldNames("cbatch");

                #region String

                // Each column is added only when the invalid-character rule is on and the column
                // exists. With the rule on, every one of the eight named columns that is present
                // goes into the list.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterCleanup))
                {
                    if (arrAllFieldsInTheTable.Contains("id")) { invalidCharacterCheckFields.Add("id"); }
                }
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterCleanup))
                {
                    if (arrAllFieldsInTheTable.Contains("cb_qty")) { invalidCharacterCheckFields.Add("cb_qty"); }
                }
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterCleanup))
                {
                    if (arrAllFieldsInTheTable.Contains("cb_moved")) { invalidCharacterCheckFields.Add("cb_moved"); }
                }
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterCleanup))
                {
                    if (arrAllFieldsInTheTable.Contains("cb_qtyret")) { invalidCharacterCheckFields.Add("cb_qtyret"); }
                }
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterCleanup))
                {
                    if (arrAllFieldsInTheTable.Contains("cb_cgline")) { invalidCharacterCheckFields.Add("cb_cgline"); }
                }
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterCleanup))
                {
                    if (arrAllFieldsInTheTable.Contains("cb_crline")) { invalidCharacterCheckFields.Add("cb_crline"); }
                }
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterCleanup))
                {
                    if (arrAllFieldsInTheTable.Contains("cb_cost")) { invalidCharacterCheckFields.Add("cb_cost"); }
                }
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterCleanup))
                {
                    if (arrAllFieldsInTheTable.Contains("cb_lc")) { invalidCharacterCheckFields.Add("cb_lc"); }
                }
                #endregion

                #region Date-Time

                // The ordinal adds one because the scan query puts RecNo() as recno ahead of *,
                // which moves every table column one place right. For example, a column at array
                // index 4 is read at reader ordinal 5. This relies on GetAllFieldNames listing
                // columns in the same order as SELECT *.
                if (DoCheckRule(HealthCheckerRuleTypes.AllDateBasedFieldsMinimumValueCleanup))
                {
                    if (arrAllFieldsInTheTable.Contains("datecreated")) { dateLessThanMinimumValueCheckFields.Add(new KeyValuePair<int, string>(arrAllFieldsInTheTable.GetArrayIndex("datecreated") + 1, "datecreated")); }
                }
                if (DoCheckRule(HealthCheckerRuleTypes.AllDateBasedFieldsMinimumValueCleanup))
                {
                    if (arrAllFieldsInTheTable.Contains("datemodified")) { dateLessThanMinimumValueCheckFields.Add(new KeyValuePair<int, string>(arrAllFieldsInTheTable.GetArrayIndex("datemodified") + 1, "datemodified")); }
                }
                if (DoCheckRule(HealthCheckerRuleTypes.AllDateBasedFieldsMinimumValueCleanup))
                {
                    if (arrAllFieldsInTheTable.Contains("cb_useby")) { dateLessThanMinimumValueCheckFields.Add(new KeyValuePair<int, string>(arrAllFieldsInTheTable.GetArrayIndex("cb_useby") + 1, "cb_useby")); }
                }
                if (DoCheckRule(HealthCheckerRuleTypes.AllDateBasedFieldsMinimumValueCleanup))
                {
                    if (arrAllFieldsInTheTable.Contains("cb_sellby")) { dateLessThanMinimumValueCheckFields.Add(new KeyValuePair<int, string>(arrAllFieldsInTheTable.GetArrayIndex("cb_sellby") + 1, "cb_sellby")); }
                }
                #endregion

                #region INT16

                #endregion

                #region INT

                // These entries are added whenever the column exists, with no rule test. Whether a
                // column is actually checked is decided by DoCheckRule inside its switch case, so
                // the table is still scanned when those rules are off.
                if (arrAllFieldsInTheTable.Contains("id")) { notNullableCheckFields.Add(new KeyValuePair<int, string>(arrAllFieldsInTheTable.GetArrayIndex("id") + 1, "id")); }
                if (arrAllFieldsInTheTable.Contains("datecreated")) { notNullableCheckFields.Add(new KeyValuePair<int, string>(arrAllFieldsInTheTable.GetArrayIndex("datecreated") + 1, "datecreated")); }
                if (arrAllFieldsInTheTable.Contains("datemodified")) { notNullableCheckFields.Add(new KeyValuePair<int, string>(arrAllFieldsInTheTable.GetArrayIndex("datemodified") + 1, "datemodified")); }
                if (arrAllFieldsInTheTable.Contains("state")) { notNullableCheckFields.Add(new KeyValuePair<int, string>(arrAllFieldsInTheTable.GetArrayIndex("state") + 1, "state")); }
                if (arrAllFieldsInTheTable.Contains("cb_qty")) { notNullableCheckFields.Add(new KeyValuePair<int, string>(arrAllFieldsInTheTable.GetArrayIndex("cb_qty") + 1, "cb_qty")); }
                if (arrAllFieldsInTheTable.Contains("cb_moved")) { notNullableCheckFields.Add(new KeyValuePair<int, string>(arrAllFieldsInTheTable.GetArrayIndex("cb_moved") + 1, "cb_moved")); }
                if (arrAllFieldsInTheTable.Contains("cb_qtyret")) { notNullableCheckFields.Add(new KeyValuePair<int, string>(arrAllFieldsInTheTable.GetArrayIndex("cb_qtyret") + 1, "cb_qtyret")); }
                if (arrAllFieldsInTheTable.Contains("cb_cgline")) { notNullableCheckFields.Add(new KeyValuePair<int, string>(arrAllFieldsInTheTable.GetArrayIndex("cb_cgline") + 1, "cb_cgline")); }
                if (arrAllFieldsInTheTable.Contains("cb_crline")) { notNullableCheckFields.Add(new KeyValuePair<int, string>(arrAllFieldsInTheTable.GetArrayIndex("cb_crline") + 1, "cb_crline")); }
                if (arrAllFieldsInTheTable.Contains("cb_cost")) { notNullableCheckFields.Add(new KeyValuePair<int, string>(arrAllFieldsInTheTable.GetArrayIndex("cb_cost") + 1, "cb_cost")); }
                if (arrAllFieldsInTheTable.Contains("cb_lc")) { notNullableCheckFields.Add(new KeyValuePair<int, string>(arrAllFieldsInTheTable.GetArrayIndex("cb_lc") + 1, "cb_lc")); }

                #endregion

                #region LOGICAL

                #endregion

                #region MEMO

                #endregion

                #region Read table and start iterative operation

                // The full-table scan is skipped only when all three lists are empty. Because the
                // not-null list needs no rule, that happens only when none of the listed columns
                // exist.
                if ((invalidCharacterCheckFields.Count > 0) ||
                    (dateLessThanMinimumValueCheckFields.Count > 0) ||
                    (notNullableCheckFields.Count > 0))
				{
					#region Logging

					#region Log Phase Message

					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

					#endregion

					#region Log start time

					// The same key string is passed to LogEndTime after the scan, so the two
					// strings must stay identical.
					HealthCheckerFeedback.LogStartTime("DHC.Table.cbatch,Summary,Invalid values");

					#endregion

					#endregion

					// RecNo() is the FoxPro record number. It is selected first so the table's own
					// columns start at ordinal 1, and LogTableError gets the reader positioned on
					// the current row.
					OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM cbatch", "cbatch");
					// A null reader skips the scan, but the end time below is still logged.
					if (null != reader)
					{
						#region Variable Declaration

						// Counts string-column reads, not records: it rises once per column in the
						// invalid-character list for each row. With all 8 such columns present,
						// the batch message appears every 12,500 records.
						int programIsInTheMiddleOfProcessingThisNumberOfRecords = 0;
						// Set to false after the first problem this scan logs and never set back
						// to true. Every later call in the scan therefore passes false as its last
						// argument.
						bool isFirstErrorInCurrentTableAndCurrentRecord = true;
						int batchCheckBatchCount = 0;
						// Receives each value only so that reading and converting the column is
						// attempted. The text is not examined afterwards, so this check comes down
						// to whether reading the column throws.
						string ofThisValueEncountedErrorInCheckingInvalidCharacters = string.Empty;

						#endregion

						// Cancellation is tested before each row. A cancel stops after the current
						// row finishes, then control falls through to Close and LogEndTime.
						while ((!HealthCheckerFeedback.Result.ProcessCancelled) && reader.Read())
						{
							// Created fresh for each row. It collects the columns whose read
							// failed with InvalidOperationException, so the switch below skips
							// them for this row only.
							List<string> LogOfFieldsContainedInvalidCharacters = new List<string>();

							#region Logging

							#region Check field value for "Invalid Characters".

							#region Iterate

							#region String

							// Each read is wrapped on its own, so one bad column does not stop the
							// checks on the rest of the row.
							foreach (var lstrField in invalidCharacterCheckFields)
							{
								try
								{
									// Indexing by name makes the provider convert the stored
									// value. A numeric field holding a value too large for its
									// declared size can throw at this point.
									ofThisValueEncountedErrorInCheckingInvalidCharacters = reader[lstrField].ToString();
								}
								catch (System.InvalidOperationException eX)
								{
									// The provider's decimal-conversion message is recognised by
									// its opening words and replaced with a plainer explanation.
									// Any other InvalidOperationException keeps its own message
									// text.
									if (eX.Message.StartsWith("The provider could not determine the Decimal value"))
									{
										HealthCheckerFeedback.LogTableError("cbatch", reader, "Cannot read value from 'cbatch." + lstrField + "'. " +
											"The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "cb_cnref|cb_cubref", "Stock Reference|Batch No.", isFirstErrorInCurrentTableAndCurrentRecord);
									}
									else
									{
										HealthCheckerFeedback.LogTableError("cbatch", reader, "Cannot read value from 'cbatch." + lstrField + "'. Reason: " + eX.Message + ".", "cb_cnref|cb_cubref", "Stock Reference|Batch No.", isFirstErrorInCurrentTableAndCurrentRecord);
									}
									// Recording the column here makes the range and empty-value
									// checks below skip it for this row. An unreadable value is
									// therefore reported once rather than read a second time.
									LogOfFieldsContainedInvalidCharacters.Add(lstrField);
									isFirstErrorInCurrentTableAndCurrentRecord = false;
								}
								catch (System.Exception eX)
								{
									// Any other exception is reported, but the column is not added
									// to the skip list, so its later checks in the switch still
									// run for this row.
									HealthCheckerFeedback.LogTableError("cbatch", reader, "Cannot read value from 'cbatch." + lstrField + "'. Reason: " + eX.Message + ".", "cb_cnref|cb_cubref", "Stock Reference|Batch No.", isFirstErrorInCurrentTableAndCurrentRecord);
									isFirstErrorInCurrentTableAndCurrentRecord = false;
								}

								programIsInTheMiddleOfProcessingThisNumberOfRecords++;
								// When the counter reaches 100000, a numbered batch message is
								// logged and the counter restarts at zero. Batch 1 marks the first
								// 100000 reads, batch 2 the next 100000, and so on.
								if (programIsInTheMiddleOfProcessingThisNumberOfRecords == 100000)
								{
									batchCheckBatchCount++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCheckBatchCount));
									programIsInTheMiddleOfProcessingThisNumberOfRecords = 0;
								}
							}
							#endregion

							#region Date-Time

							// Null dates are skipped here because the empty-value cases below
							// handle them, and any date in 1899 or later passes. For example,
							// 01/01/1800 gives a warning and 01/01/1700 gives an error. Only
							// columns added under the date rule are tested.
							foreach (var TKPstrField in dateLessThanMinimumValueCheckFields)
							{
								// Data not valid dates so cannot convert
								if (!reader.IsDBNull(TKPstrField.Key) && 
									 reader.GetDateTime(TKPstrField.Key).Year < 1899)
								{
									// Both outcomes identify the row by id and pass true as the
									// last argument. The other checks instead use the
									// cb_cnref|cb_cubref key and the shared flag.
									DateTime TKPdtInvalidDate = reader.GetDateTime(TKPstrField.Key);
									// Invalid date that will cause index creation failure. stop the report can no longer fix it
									if (TKPdtInvalidDate.Year < 1753)
										HealthCheckerFeedback.LogTableError("cbatch", reader, "Invalid date '" + TKPdtInvalidDate.ToString("dd/MM/yyyy") + "' in field '" + TKPstrField.Value + "'. Cannot have a date prior to 01/01/1753.",
											"id", "Unique ID", true);
									// Very old date any matier as at least a year
									else
										HealthCheckerFeedback.LogTableWarning("cbatch", reader, "Suspect date '" + TKPdtInvalidDate.ToString("dd/MM/yyyy") + "' in field '" + TKPstrField.Value + "'. Very old date encountered.",
										"id", "Unique ID", true);
								}
							}
							#endregion

							#region INT

							// Rows whose state reads "2" have their empty-value problems logged as
							// warnings instead of errors. Without a state column, every row takes
							// the error path. The test compares the string form of the value.
							bool state2Record = arrAllFieldsInTheTable.Contains("state") && reader["state"].ToString() == "2";

							// Each case tests its own rule, so this one list drives both the
							// empty-value checks (id, dates, state) and the range checks (the
							// decimal columns).
							foreach (var intField in notNullableCheckFields)
							{
								#region Only check if not already logged as an error byt the invalid character check

								// The lookup is by column name in this row's list, so a column
								// that could not be read in one row is still checked in the next.
								if (!LogOfFieldsContainedInvalidCharacters.Contains(intField.Value))
								{
									switch (intField.Value)
									{
										#region Key fields

										// id counts as empty when it is null, or when it is zero
										// outside a pre-migration check. For example, id 0 in a
										// normal run logs an error on a state 1 row and a warning
										// on a state 2 row, while a pre-migration run accepts it.
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.AllNotNullableFieldsDefaultValueCleanup))
											{
												if (reader.IsDBNull(intField.Key) || (reader.GetDecimalSafe(intField.Key) == 0 && !IsPreMigrationHealthCheck))
												{
													if (state2Record)
														HealthCheckerFeedback.LogTableWarning("cbatch", reader, "Field 'cbatch.id' value is empty but should have a value",
															"cb_cnref|cb_cubref", "Stock Reference|Batch No.", isFirstErrorInCurrentTableAndCurrentRecord);
													else
														HealthCheckerFeedback.LogTableError("cbatch", reader, "Field 'cbatch.id' value is empty but should have a value",
															"cb_cnref|cb_cubref", "Stock Reference|Batch No.", isFirstErrorInCurrentTableAndCurrentRecord);
													isFirstErrorInCurrentTableAndCurrentRecord = false;
												}
											}
											break;

										#endregion

										#region Logging fields

										// A logging date counts as empty when it is null or equal
										// to VariantBlankDate. The datemodified case below follows
										// the same rule.
										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.AllNotNullableFieldsDefaultValueCleanup))
											{
												if (reader.IsDBNull(intField.Key) || reader.GetDateTime(intField.Key) == VariantBlankDate)
												{
													if (state2Record)
														HealthCheckerFeedback.LogTableWarning("cbatch", reader, "Field 'cbatch.datecreated' value is empty but should have a value",
															"cb_cnref|cb_cubref", "Stock Reference|Batch No.", isFirstErrorInCurrentTableAndCurrentRecord);
													else
														HealthCheckerFeedback.LogTableError("cbatch", reader, "Field 'cbatch.datecreated' value is empty but should have a value",
															"cb_cnref|cb_cubref", "Stock Reference|Batch No.", isFirstErrorInCurrentTableAndCurrentRecord);
													isFirstErrorInCurrentTableAndCurrentRecord = false;
												}
											}
											break;

										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.AllNotNullableFieldsDefaultValueCleanup))
											{
												if (reader.IsDBNull(intField.Key) || reader.GetDateTime(intField.Key) == VariantBlankDate)
												{
													if (state2Record)
														HealthCheckerFeedback.LogTableWarning("cbatch", reader, "Field 'cbatch.datemodified' value is empty but should have a value",
															"cb_cnref|cb_cubref", "Stock Reference|Batch No.", isFirstErrorInCurrentTableAndCurrentRecord);
													else
														HealthCheckerFeedback.LogTableError("cbatch", reader, "Field 'cbatch.datemodified' value is empty but should have a value",
															"cb_cnref|cb_cubref", "Stock Reference|Batch No.", isFirstErrorInCurrentTableAndCurrentRecord);
													isFirstErrorInCurrentTableAndCurrentRecord = false;
												}
											}
											break;

										// state counts as empty when it is null or when
										// GetInt16Safe reads it as zero.
										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.AllNotNullableFieldsDefaultValueCleanup))
											{
												if (reader.IsDBNull(intField.Key) || reader.GetInt16Safe(intField.Key) == 0)
												{
													if (state2Record)
														HealthCheckerFeedback.LogTableWarning("cbatch", reader, "Field 'cbatch.state' value is empty but should have a value",
															"cb_cnref|cb_cubref", "Stock Reference|Batch No.", isFirstErrorInCurrentTableAndCurrentRecord);
													else
														HealthCheckerFeedback.LogTableError("cbatch", reader, "Field 'cbatch.state' value is empty but should have a value",
															"cb_cnref|cb_cubref", "Stock Reference|Batch No.", isFirstErrorInCurrentTableAndCurrentRecord);
													isFirstErrorInCurrentTableAndCurrentRecord = false;
												}
											}
											break;

										#endregion

										#region Fields with a value

										// Every decimal case follows one pattern: null and zero
										// values are skipped, and minimum and maximum are separate
										// rules. FieldValueIsLess or FieldValueIsGreater on the
										// reader does the comparison, while decTest only feeds the
										// zero test and the message. For example, cb_qty of
										// -100000000 is below -99999999 and logs an error.
										case "cb_qty":
											if (DoCheckRule(HealthCheckerRuleTypes.AllDecimalBasedFieldsMinimumValueCleanup))
											{
												if (!reader.IsDBNull(intField.Key))
												{
													decimal decTest = reader.GetDecimalSafe(intField.Key);
													// The message text repeats this bound as a literal,
													// so changing the limit means changing both places.
													decimal decMinValue = -99999999;

													// Zero values are not checked.
													if (decTest != 0 && reader.FieldValueIsLess(intField.Key, decMinValue))
													{
														HealthCheckerFeedback.LogTableError("cbatch", reader,
															string.Format("Field 'cbatch.cb_qty' value '{0}' is less than the allowed minimum value '-99999999' that should be " +
															"stored in the database field", decTest), "cb_cnref|cb_cubref", "Stock Reference|Batch No.", isFirstErrorInCurrentTableAndCurrentRecord);
														isFirstErrorInCurrentTableAndCurrentRecord = false;
													}
												}
											}
											// The value is read again for the maximum rule rather
											// than reused, so each rule block stands alone and
											// either one can be enabled without the other.
											if (DoCheckRule(HealthCheckerRuleTypes.AllDecimalBasedFieldsMaximumValueCleanup))
											{
												if (!reader.IsDBNull(intField.Key))
												{
													decimal decTest = reader.GetDecimalSafe(intField.Key);
													decimal decMaxValue = 999999999;

													// Zero values are not checked.
													if (decTest != 0 && reader.FieldValueIsGreater(intField.Key, decMaxValue))
													{
														HealthCheckerFeedback.LogTableError("cbatch", reader,
															string.Format("Field 'cbatch.cb_qty' value '{0}' is greater than the allowed maximum value '999999999' that should be " +
															"stored in the database field", decTest), "cb_cnref|cb_cubref", "Stock Reference|Batch No.", isFirstErrorInCurrentTableAndCurrentRecord);
														isFirstErrorInCurrentTableAndCurrentRecord = false;
													}
												}
											}
											break;

										// cb_moved, and below it cb_qtyret and cb_cost, use the
										// same bounds as cb_qty: -99999999 to 999999999.
										case "cb_moved":
											if (DoCheckRule(HealthCheckerRuleTypes.AllDecimalBasedFieldsMinimumValueCleanup))
											{
												if (!reader.IsDBNull(intField.Key))
												{
													decimal decTest = reader.GetDecimalSafe(intField.Key);
													decimal decMinValue = -99999999;

													// Zero values are not checked.
													if (decTest != 0 && reader.FieldValueIsLess(intField.Key, decMinValue))
													{
														HealthCheckerFeedback.LogTableError("cbatch", reader,
															string.Format("Field 'cbatch.cb_moved' value '{0}' is less than the allowed minimum value '-99999999' that should be " +
															"stored in the database field", decTest), "cb_cnref|cb_cubref", "Stock Reference|Batch No.", isFirstErrorInCurrentTableAndCurrentRecord);
														isFirstErrorInCurrentTableAndCurrentRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.AllDecimalBasedFieldsMaximumValueCleanup))
											{
												if (!reader.IsDBNull(intField.Key))
												{
													decimal decTest = reader.GetDecimalSafe(intField.Key);
													decimal decMaxValue = 999999999;

													// Zero values are not checked.
													if (decTest != 0 && reader.FieldValueIsGreater(intField.Key, decMaxValue))
													{
														HealthCheckerFeedback.LogTableError("cbatch", reader,
															string.Format("Field 'cbatch.cb_moved' value '{0}' is greater than the allowed maximum value '999999999' that should be " +
															"stored in the database field", decTest), "cb_cnref|cb_cubref", "Stock Reference|Batch No.", isFirstErrorInCurrentTableAndCurrentRecord);
														isFirstErrorInCurrentTableAndCurrentRecord = false;
													}
												}
											}
											break;

										case "cb_qtyret":
											if (DoCheckRule(HealthCheckerRuleTypes.AllDecimalBasedFieldsMinimumValueCleanup))
											{
												if (!reader.IsDBNull(intField.Key))
												{
													decimal decTest = reader.GetDecimalSafe(intField.Key);
													decimal decMinValue = -99999999;

													// Zero values are not checked.
													if (decTest != 0 && reader.FieldValueIsLess(intField.Key, decMinValue))
													{
														HealthCheckerFeedback.LogTableError("cbatch", reader,
															string.Format("Field 'cbatch.cb_qtyret' value '{0}' is less than the allowed minimum value '-99999999' that should be " +
															"stored in the database field", decTest), "cb_cnref|cb_cubref", "Stock Reference|Batch No.", isFirstErrorInCurrentTableAndCurrentRecord);
														isFirstErrorInCurrentTableAndCurrentRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.AllDecimalBasedFieldsMaximumValueCleanup))
											{
												if (!reader.IsDBNull(intField.Key))
												{
													decimal decTest = reader.GetDecimalSafe(intField.Key);
													decimal decMaxValue = 999999999;

													// Zero values are not checked.
													if (decTest != 0 && reader.FieldValueIsGreater(intField.Key, decMaxValue))
													{
														HealthCheckerFeedback.LogTableError("cbatch", reader,
															string.Format("Field 'cbatch.cb_qtyret' value '{0}' is greater than the allowed maximum value '999999999' that should be " +
															"stored in the database field", decTest), "cb_cnref|cb_cubref", "Stock Reference|Batch No.", isFirstErrorInCurrentTableAndCurrentRecord);
														isFirstErrorInCurrentTableAndCurrentRecord = false;
													}
												}
											}
											break;

										// cb_cgline and cb_crline have narrower bounds, -999999 to
										// 9999999. For example, 10000000 is reported as above the
										// maximum here, but it would pass for cb_qty.
										case "cb_cgline":
											if (DoCheckRule(HealthCheckerRuleTypes.AllDecimalBasedFieldsMinimumValueCleanup))
											{
												if (!reader.IsDBNull(intField.Key))
												{
													decimal decTest = reader.GetDecimalSafe(intField.Key);
													decimal decMinValue = -999999;

													// Zero values are not checked.
													if (decTest != 0 && reader.FieldValueIsLess(intField.Key, decMinValue))
													{
														HealthCheckerFeedback.LogTableError("cbatch", reader,
															string.Format("Field 'cbatch.cb_cgline' value '{0}' is less than the allowed minimum value '-999999' that should be " +
															"stored in the database field", decTest), "cb_cnref|cb_cubref", "Stock Reference|Batch No.", isFirstErrorInCurrentTableAndCurrentRecord);
														isFirstErrorInCurrentTableAndCurrentRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.AllDecimalBasedFieldsMaximumValueCleanup))
											{
												if (!reader.IsDBNull(intField.Key))
												{
													decimal decTest = reader.GetDecimalSafe(intField.Key);
													decimal decMaxValue = 9999999;

													// Zero values are not checked.
													if (decTest != 0 && reader.FieldValueIsGreater(intField.Key, decMaxValue))
													{
														HealthCheckerFeedback.LogTableError("cbatch", reader,
															string.Format("Field 'cbatch.cb_cgline' value '{0}' is greater than the allowed maximum value '9999999' that should be " +
															"stored in the database field", decTest), "cb_cnref|cb_cubref", "Stock Reference|Batch No.", isFirstErrorInCurrentTableAndCurrentRecord);
														isFirstErrorInCurrentTableAndCurrentRecord = false;
													}
												}
											}
											break;

										case "cb_crline":
											if (DoCheckRule(HealthCheckerRuleTypes.AllDecimalBasedFieldsMinimumValueCleanup))
											{
												if (!reader.IsDBNull(intField.Key))
												{
													decimal decTest = reader.GetDecimalSafe(intField.Key);
													decimal decMinValue = -999999;

													// Zero values are not checked.
													if (decTest != 0 && reader.FieldValueIsLess(intField.Key, decMinValue))
													{
														HealthCheckerFeedback.LogTableError("cbatch", reader,
															string.Format("Field 'cbatch.cb_crline' value '{0}' is less than the allowed minimum value '-999999' that should be " +
															"stored in the database field", decTest), "cb_cnref|cb_cubref", "Stock Reference|Batch No.", isFirstErrorInCurrentTableAndCurrentRecord);
														isFirstErrorInCurrentTableAndCurrentRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.AllDecimalBasedFieldsMaximumValueCleanup))
											{
												if (!reader.IsDBNull(intField.Key))
												{
													decimal decTest = reader.GetDecimalSafe(intField.Key);
													decimal decMaxValue = 9999999;

													// Zero values are not checked.
													if (decTest != 0 && reader.FieldValueIsGreater(intField.Key, decMaxValue))
													{
														HealthCheckerFeedback.LogTableError("cbatch", reader,
															string.Format("Field 'cbatch.cb_crline' value '{0}' is greater than the allowed maximum value '9999999' that should be " +
															"stored in the database field", decTest), "cb_cnref|cb_cubref", "Stock Reference|Batch No.", isFirstErrorInCurrentTableAndCurrentRecord);
														isFirstErrorInCurrentTableAndCurrentRecord = false;
													}
												}
											}
											break;

										case "cb_cost":
											if (DoCheckRule(HealthCheckerRuleTypes.AllDecimalBasedFieldsMinimumValueCleanup))
											{
												if (!reader.IsDBNull(intField.Key))
												{
													decimal decTest = reader.GetDecimalSafe(intField.Key);
													decimal decMinValue = -99999999;

													// Zero values are not checked.
													if (decTest != 0 && reader.FieldValueIsLess(intField.Key, decMinValue))
													{
														HealthCheckerFeedback.LogTableError("cbatch", reader,
															string.Format("Field 'cbatch.cb_cost' value '{0}' is less than the allowed minimum value '-99999999' that should be " +
															"stored in the database field", decTest), "cb_cnref|cb_cubref", "Stock Reference|Batch No.", isFirstErrorInCurrentTableAndCurrentRecord);
														isFirstErrorInCurrentTableAndCurrentRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.AllDecimalBasedFieldsMaximumValueCleanup))
											{
												if (!reader.IsDBNull(intField.Key))
												{
													decimal decTest = reader.GetDecimalSafe(intField.Key);
													decimal decMaxValue = 999999999;

													// Zero values are not checked.
													if (decTest != 0 && reader.FieldValueIsGreater(intField.Key, decMaxValue))
													{
														HealthCheckerFeedback.LogTableError("cbatch", reader,
															string.Format("Field 'cbatch.cb_cost' value '{0}' is greater than the allowed maximum value '999999999' that should be " +
															"stored in the database field", decTest), "cb_cnref|cb_cubref", "Stock Reference|Batch No.", isFirstErrorInCurrentTableAndCurrentRecord);
														isFirstErrorInCurrentTableAndCurrentRecord = false;
													}
												}
											}
											break;

										// cb_lc uses the widest range, -99999999999 to
										// 999999999999. It logs warnings rather than errors, and
										// its messages call the bounds expected rather than
										// allowed.
										case "cb_lc":
											if (DoCheckRule(HealthCheckerRuleTypes.AllDecimalBasedFieldsMinimumValueCleanup))
											{
												if (!reader.IsDBNull(intField.Key))
												{
													decimal decTest = reader.GetDecimalSafe(intField.Key);
													decimal decMinValue = -99999999999;

													// Zero values are not checked.
													if (decTest != 0 && reader.FieldValueIsLess(intField.Key, decMinValue))
													{
														HealthCheckerFeedback.LogTableWarning("cbatch", reader,
															string.Format("Field 'cbatch.cb_lc' value '{0}' is less than the expected minimum value '-99999999999' for this field", decTest),
															"cb_cnref|cb_cubref", "Stock Reference|Batch No.", isFirstErrorInCurrentTableAndCurrentRecord);
														isFirstErrorInCurrentTableAndCurrentRecord = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.AllDecimalBasedFieldsMaximumValueCleanup))
											{
												if (!reader.IsDBNull(intField.Key))
												{
													decimal decTest = reader.GetDecimalSafe(intField.Key);
													decimal decMaxValue = 999999999999;

													// Zero values are not checked.
													if (decTest != 0 && reader.FieldValueIsGreater(intField.Key, decMaxValue))
													{
														HealthCheckerFeedback.LogTableWarning("cbatch", reader,
															string.Format("Field 'cbatch.cb_lc' value '{0}' is greater than the expected maximum value '999999999999' for this field", decTest),
															"cb_cnref|cb_cubref", "Stock Reference|Batch No.", isFirstErrorInCurrentTableAndCurrentRecord);
														isFirstErrorInCurrentTableAndCurrentRecord = false;
													}
												}
											}
											break;

										// Every column added to the list above has a matching
										// case. A column added to the list without a case would be
										// read and given no check.
										default: break;

										#endregion
									}
								}
								#endregion
							}
							#endregion

							#endregion

							#endregion

							#endregion
						}

						#region Database cleanup

						// Reached after both a normal end of rows and a cancellation, so the
						// reader is closed in either case.
						reader.Close();
						reader = null;

						#endregion
					}

					#region Log end time

					// Logged even when the reader was null, and it pairs with the start time
					// logged before the scan.
					HealthCheckerFeedback.LogEndTime("DHC.Table.cbatch,Summary,Invalid values");

					#endregion
				}

				#endregion

				#region Duplicate composite key check

				// Both duplicate checks run under this one rule and share one start and end time
				// pair.
				if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicateCompositeKeys))
				{
					#region Logging

					#region Log start time

					HealthCheckerFeedback.LogStartTime("DHC.Table.cbatch,Summary,Duplicates");

					#endregion

					#endregion

					#region Duplicate check

					// Needs both key columns. The grouped query returns one row per repeated pair,
					// so three records sharing a pair produce one message, not three.
					if (!HealthCheckerFeedback.Result.ProcessCancelled &&
						(arrAllFieldsInTheTable.Contains("cb_cnref") && arrAllFieldsInTheTable.Contains("cb_cubref")))
					{
						#region Logging

						#region Log Phase Message

						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						#endregion

						#endregion

						// count(*) is selected but never read. The reader supplies the key values
						// used by GetExpression and the log call.
						OleDbDataReader reader = Database.GetDataReader("SELECT cb_cnref, cb_cubref, count(*) FROM cbatch GROUP BY cb_cnref, cb_cubref HAVING count(*) > 1", "cbatch");
						if (null != reader)
						{
							#region Variable Declaration

							// Only do the +, whilst processing the first record.
							int isFirstErrorInCurrentTableAndCurrentRecordRcnt = 0;

							#endregion

							while (reader.Read())
							{
								#region Read Record

								#region Logging

								#region Log Message

								// Only do the +, whilst processing the first record.
								HealthCheckerFeedback.LogTableError("cbatch", reader, "Duplicate values '" + reader.GetExpression("cb_cnref|cb_cubref") +
																									"' found in 'cb_cnref|cb_cubref'. This should be unique.",
																									"cb_cnref|cb_cubref", "Stock Reference|Batch No.", 
                                                                                                                 isFirstErrorInCurrentTableAndCurrentRecordRcnt == 0);
								// Only do the +, whilst processing the first record.
								isFirstErrorInCurrentTableAndCurrentRecordRcnt++;
								// The counter wraps to zero at 100000, so the last argument is
								// true only for row 1 and every 100000th row after it. For
								// example, rows 1 and 100001 pass true.
								if (isFirstErrorInCurrentTableAndCurrentRecordRcnt == 100000)
									isFirstErrorInCurrentTableAndCurrentRecordRcnt = 0;

								#endregion

								#endregion

								#endregion
							}

							#region Database cleanup

							// Closed after all groups are read. Cancellation is not tested inside
							// this loop, so it finishes even if a cancel arrives meanwhile.
							reader.Close();
							reader = null;

							#endregion
						}
					}

					#region Other duplicate check

					// Repeated ids are not checked in a pre-migration run, just as the id check in
					// the scan accepts zero ids then.
					if (!HealthCheckerFeedback.Result.ProcessCancelled &&
						!IsPreMigrationHealthCheck &&
						(arrAllFieldsInTheTable.Contains("id")))
					{
						#region Logging

						#region Log Phase Message

						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						#endregion

						#endregion

						// Same pattern as the pair check, grouped by id alone, with the id itself
						// used as the row key in the message.
						OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM cbatch GROUP BY id HAVING count(*) > 1", "cbatch");
						if (null != reader)
						{
							#region Variable Declaration

							// Only do the +, whilst processing the first record.
							int isFirstErrorInCurrentTableAndCurrentRecordRcnt = 0;

							#endregion

							while (reader.Read())
							{
								#region Read Record

								#region Logging

								#region Log Message

								// Only do the +, whilst processing the first record.
								HealthCheckerFeedback.LogTableError("cbatch", reader, "Duplicate values '" + reader.GetExpression("id") +
																									"' found in 'id'. This should be unique.",
																									"id", "Unique ID", 
                                                                                                                 isFirstErrorInCurrentTableAndCurrentRecordRcnt == 0);
								// Only do the +, whilst processing the first record.
								isFirstErrorInCurrentTableAndCurrentRecordRcnt++;
								// Same wrap as above: the last argument is true for the first
								// group and then again once every 100000 groups.
								if (isFirstErrorInCurrentTableAndCurrentRecordRcnt == 100000)
									isFirstErrorInCurrentTableAndCurrentRecordRcnt = 0;

								#endregion

								#endregion

								#endregion
							}

							#region Database cleanup

							reader.Close();
							reader = null;

							#endregion
						}
					}

					#endregion

					#region Logging

					#region Log end time

					// Closes the duplicate timing even when cancellation or missing columns
					// skipped both queries.
					HealthCheckerFeedback.LogEndTime("DHC.Table.cbatch,Summary,Duplicates");

					#endregion

					#endregion

					#endregion
				}

				#endregion

				#region Orphaned records check

				// Each parent table gets its own block, with its own timing key, cancellation test
				// and column checks.
				if (DoCheckRule(HealthCheckerRuleTypes.CheckForOrphanedRecords))
				{
					#region cgline

					// Needs both child columns. If cgline lacks ci_chref or ci_line, the block
					// still logs its start and end times but runs no query.
					if (!HealthCheckerFeedback.Result.ProcessCancelled &&
						arrAllFieldsInTheTable.Contains("cb_chref") &&
						arrAllFieldsInTheTable.Contains("cb_cgline"))
					{
						#region Logging

						#region Log start time

						HealthCheckerFeedback.LogStartTime("DHC.Table.cbatch,cgline,Orphans");

						#endregion

						#region Log Phase Message

						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

						#endregion

						#endregion
						//cb_chref,	cgline.ci_chref
						//cb_cgline,	cgline.ci_line
						string[] arrAllFieldsInTheLinkTable = Database.GetAllFieldNames("cgline", "cbatch");
						if (arrAllFieldsInTheLinkTable.Contains("ci_chref") &&
							arrAllFieldsInTheLinkTable.Contains("ci_line"))
						{
							// The left outer join leaves parent.ci_chref null when no cgline row
							// matches both cb_chref and cb_cgline. Rows with an empty cb_chref and
							// a zero cb_cgline are excluded, but for example an empty cb_chref
							// with cb_cgline 5 is still tested. The == and != operators are FoxPro
							// SQL.
							OleDbDataReader reader = Database.GetDataReader(@"SELECT RecNo() as recno, child.* FROM cbatch child LEFT OUTER JOIN cgline parent on child.cb_chref == parent.ci_chref and child.cb_cgline == parent.ci_line where IsNull(parent.ci_chref) and (child.cb_chref != """" or child.cb_cgline != 0) ", "cbatch");
							if (null != reader)
							{
								#region Variable Declaration

								// Only do the +, whilst processing the first record.
								int isFirstErrorInCurrentTableAndCurrentRecordRcnt = 0;

								#endregion

								// Each returned row is one orphan. It is reported under the
								// child's cb_cnref|cb_cubref key, with the foreign-key values
								// formatted by ToKeyDisplayText.
								while (reader.Read())
								{
									#region Read Record

									#region Logging

									#region Log Message

									// Only do the +, whilst processing the first record.
									HealthCheckerFeedback.LogTableError("cbatch", reader, "Referential integrity issue. No matching record can be found in 'cgline' for foreign key '" +
																										HealthCheckerExtensionMethods.ToKeyDisplayText(reader["cb_chref"]) + "|" + HealthCheckerExtensionMethods.ToKeyDisplayText(reader["cb_cgline"]) + "'",
																										"cb_cnref|cb_cubref", "Stock Reference|Batch No.", isFirstErrorInCurrentTableAndCurrentRecordRcnt == 0);
									// Only do the +, whilst processing the first record.

									isFirstErrorInCurrentTableAndCurrentRecordRcnt++;
									// Same wrap at 100000 as in the duplicate loops, so the last
									// argument is true for the first orphan and then once every
									// 100000 orphans.
									if (isFirstErrorInCurrentTableAndCurrentRecordRcnt == 100000)
										isFirstErrorInCurrentTableAndCurrentRecordRcnt = 0;

									#endregion

									#endregion

									#endregion
								}

								#region Database cleanup

								// Cancellation is not tested inside this loop, so every orphan row
								// is reported before the reader closes.
								reader.Close();
								reader = null;

								#endregion
							}
						}

						#region Logging

						#region Log end time

						// Logged whether or not the parent columns existed or the reader was null,
						// so it always pairs with the start time of this block.
						HealthCheckerFeedback.LogEndTime("DHC.Table.cbatch,cgline,Orphans");

						#endregion

						#endregion
					}

					#endregion

					#region cname

					// Only cb_cnref is needed on the child side. The cname key column is checked
					// next.
					if (!HealthCheckerFeedback.Result.ProcessCancelled &&
						arrAllFieldsInTheTable.Contains("cb_cnref"))
					{
						#region Logging

						#region Log start time

						HealthCheckerFeedback.LogStartTime("DHC.Table.cbatch,cname,Orphans");

						#endregion

						#region Log Phase Message

						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

						#endregion

						#endregion
						//cb_cnref,	cname.cn_ref
						string[] arrAllFieldsInTheLinkTable = Database.GetAllFieldNames("cname", "cbatch");
						// Without cn_ref in cname, no query runs and only the timing for this
						// block is logged.
						if (arrAllFieldsInTheLinkTable.Contains("cn_ref"))
						{
							// Rows with an empty cb_cnref are excluded, so only non-blank
							// references that have no cname row are returned.
							OleDbDataReader reader = Database.GetDataReader(@"SELECT RecNo() as recno, child.* FROM cbatch child LEFT OUTER JOIN cname parent on child.cb_cnref == parent.cn_ref where IsNull(parent.cn_ref) and (child.cb_cnref != """") ", "cbatch");
							if (null != reader)
							{
								#region Variable Declaration

								// Only do the +, whilst processing the first record.
								int isFirstErrorInCurrentTableAndCurrentRecordRcnt = 0;

								#endregion

								// Each returned row is one cbatch record whose cb_cnref has no
								// cname match. The reference value is shown in the message through
								// ToKeyDisplayText.
								while (reader.Read())
								{
									#region Read Record

									#region Logging

									// Only do the +, whilst processing the first record.
									HealthCheckerFeedback.LogTableError("cbatch", reader, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" +
																										HealthCheckerExtensionMethods.ToKeyDisplayText(reader["cb_cnref"]) + "'",
																										"cb_cnref|cb_cubref", "Stock Reference|Batch No.", isFirstErrorInCurrentTableAndCurrentRecordRcnt == 0);
									// Only do the +, whilst processing the first record.
									isFirstErrorInCurrentTableAndCurrentRecordRcnt++;
									// Same wrap at 100000, so the last argument is true for the
									// first orphan and then once every 100000 orphans.
									if (isFirstErrorInCurrentTableAndCurrentRecordRcnt == 100000)
										isFirstErrorInCurrentTableAndCurrentRecordRcnt = 0;

									#endregion

									#endregion
								}

								#region Database cleanup

								// Closed after every orphan row has been reported, since this loop
								// does not test cancellation.
								reader.Close();
								reader = null;

								#endregion
							}
						}

						#region Logging

						#region Log end time

						// Paired with the cname start time above and logged even when cname lacks
						// cn_ref.
						HealthCheckerFeedback.LogEndTime("DHC.Table.cbatch,cname,Orphans");

						#endregion

						#endregion
					}

					#endregion

                    #region Logging

                    #region Log end time

                    // Logged once after both parent checks, under its own key. It runs whenever
                    // the orphan rule is on, even if cancellation or missing columns skipped both
                    // blocks.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cbatch,Orphans");

                    #endregion

                    #endregion
                }

                #endregion
            }
            #endregion

            #endregion

            // Closes the phase opened at the top. It is reached whether or not the table exists
            // and whether or not the run was cancelled.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
