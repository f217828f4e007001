/*
 * Checks the wetxc table of a FoxPro company database for bad data and reports each finding
 * through HealthCheckerFeedback as an error or warning against the row's id. The work runs inside
 * one feedback phase and has three passes, each gated by DoCheckRule. The first reads every row
 * and looks for unreadable numbers, very old dates, empty required fields and out-of-range
 * amounts. The second runs a grouped query for repeated id values, and the third joins against
 * wname to find wb_ref values with no parent. Each pass first checks that the columns it needs
 * exist, so a table with fewer columns is checked only on what it has.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Data.OleDb;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
	    /// <summary>
	    /// Returns nothing: all results go to HealthCheckerFeedback. The phase opened at the start
	    /// is closed at the end on every path. When wetxc does not exist, nothing is logged between
	    /// the phase start and the phase end. A cancel stops the row scan at the next row, and it
	    /// stops the duplicate and orphan passes before they open their readers.
	    /// </summary>
	    private void ValidateTable_wetxc()
        {
            // Opened before the existence check, so a missing table still produces a phase that is
            // started and ended.
            HealthCheckerFeedback.LogPhaseStart("Table wetxc", "wetxc", "Emp Tax Credits");

            // Every check below needs the table. When it is missing, control goes straight to
            // LogPhaseEnd.
            if (Database.DoesTableExist("wetxc"))
            {
                // These column names are used both to skip checks on absent columns and to find
                // each column's position in the scan reader.
                String[] allFields = Database.GetAllFieldNames("wetxc", "");
                // Numeric columns that are read once per row to catch values the provider cannot
                // convert. The list is filled only when the
                // NumericalFieldValueIsGreaterThanOrEqualToZero rule is enabled.
                List<String> numericFields = new List<String>();
                // A column is added only if it exists, because reading an absent column by name
                // from the data reader would throw.
                if (DoCheckRule(HealthCheckerRuleTypes.NumericalFieldValueIsGreaterThanOrEqualToZero) && allFields.Contains("id")) numericFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericalFieldValueIsGreaterThanOrEqualToZero) && allFields.Contains("wb_tcrate")) numericFields.Add("wb_tcrate");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericalFieldValueIsGreaterThanOrEqualToZero) && allFields.Contains("wb_tctotam")) numericFields.Add("wb_tctotam");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericalFieldValueIsGreaterThanOrEqualToZero) && allFields.Contains("wb_ttcrem")) numericFields.Add("wb_ttcrem");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericalFieldValueIsGreaterThanOrEqualToZero) && allFields.Contains("wb_ltcrem")) numericFields.Add("wb_ltcrem");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericalFieldValueIsGreaterThanOrEqualToZero) && allFields.Contains("wb_tpaypd")) numericFields.Add("wb_tpaypd");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericalFieldValueIsGreaterThanOrEqualToZero) && allFields.Contains("wb_lpaypd")) numericFields.Add("wb_lpaypd");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericalFieldValueIsGreaterThanOrEqualToZero) && allFields.Contains("wb_tpaid")) numericFields.Add("wb_tpaid");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericalFieldValueIsGreaterThanOrEqualToZero) && allFields.Contains("wb_lpaid")) numericFields.Add("wb_lpaid");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericalFieldValueIsGreaterThanOrEqualToZero) && allFields.Contains("wb_tdays")) numericFields.Add("wb_tdays");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericalFieldValueIsGreaterThanOrEqualToZero) && allFields.Contains("wb_ldays")) numericFields.Add("wb_ldays");

                // Date columns are paired with their reader ordinal. The ordinal is the column's
                // position plus one because the scan query selects recno ahead of *, which pushes
                // every table column one place to the right. For example, a column at position 2
                // in allFields is read at ordinal 3.
                List<KeyValuePair<Int32, String>> dateFields = new List<KeyValuePair<Int32, String>>();
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldValueIsOnOrAfterMinimumSQLServerDate) && allFields.Contains("datecreated")) dateFields.Add(new KeyValuePair<Int32, String>(allFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldValueIsOnOrAfterMinimumSQLServerDate) && allFields.Contains("datemodified")) dateFields.Add(new KeyValuePair<Int32, String>(allFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldValueIsOnOrAfterMinimumSQLServerDate) && allFields.Contains("wb_tcfrdt")) dateFields.Add(new KeyValuePair<Int32, String>(allFields.GetArrayIndex("wb_tcfrdt") + 1, "wb_tcfrdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldValueIsOnOrAfterMinimumSQLServerDate) && allFields.Contains("wb_tctodt")) dateFields.Add(new KeyValuePair<Int32, String>(allFields.GetArrayIndex("wb_tctodt") + 1, "wb_tctodt"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldValueIsOnOrAfterMinimumSQLServerDate) && allFields.Contains("wb_tcstpdt")) dateFields.Add(new KeyValuePair<Int32, String>(allFields.GetArrayIndex("wb_tcstpdt") + 1, "wb_tcstpdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldValueIsOnOrAfterMinimumSQLServerDate) && allFields.Contains("wb_tpaydt")) dateFields.Add(new KeyValuePair<Int32, String>(allFields.GetArrayIndex("wb_tpaydt") + 1, "wb_tpaydt"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldValueIsOnOrAfterMinimumSQLServerDate) && allFields.Contains("wb_lpaydt")) dateFields.Add(new KeyValuePair<Int32, String>(allFields.GetArrayIndex("wb_lpaydt") + 1, "wb_lpaydt"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldValueIsOnOrAfterMinimumSQLServerDate) && allFields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<Int32, String>(allFields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldValueIsOnOrAfterMinimumSQLServerDate) && allFields.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<Int32, String>(allFields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));

                // Columns given a missing-value or range check, again with the ordinal offset by
                // one. Unlike the two lists above, a column joins this list whenever it exists,
                // and the rule tests happen per row inside the switch.
                List<KeyValuePair<Int32, String>> nonBlankFields = new List<KeyValuePair<Int32, String>>();
                // id is also in numericFields. If reading it failed in the current row, the
                // outOfRangeFields filter below skips it here.
                if (allFields.Contains("id")) nonBlankFields.Add(new KeyValuePair<Int32, String>(allFields.GetArrayIndex("id") + 1, "id"));
                if (allFields.Contains("datecreated")) nonBlankFields.Add(new KeyValuePair<Int32, String>(allFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (allFields.Contains("datemodified")) nonBlankFields.Add(new KeyValuePair<Int32, String>(allFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (allFields.Contains("state")) nonBlankFields.Add(new KeyValuePair<Int32, String>(allFields.GetArrayIndex("state") + 1, "state"));
                if (allFields.Contains("wb_ref")) nonBlankFields.Add(new KeyValuePair<Int32, String>(allFields.GetArrayIndex("wb_ref") + 1, "wb_ref"));
                if (allFields.Contains("wb_tcrate")) nonBlankFields.Add(new KeyValuePair<Int32, String>(allFields.GetArrayIndex("wb_tcrate") + 1, "wb_tcrate"));
                if (allFields.Contains("wb_tctotam")) nonBlankFields.Add(new KeyValuePair<Int32, String>(allFields.GetArrayIndex("wb_tctotam") + 1, "wb_tctotam"));
                if (allFields.Contains("wb_ttcrem")) nonBlankFields.Add(new KeyValuePair<Int32, String>(allFields.GetArrayIndex("wb_ttcrem") + 1, "wb_ttcrem"));
                if (allFields.Contains("wb_ltcrem")) nonBlankFields.Add(new KeyValuePair<Int32, String>(allFields.GetArrayIndex("wb_ltcrem") + 1, "wb_ltcrem"));
                if (allFields.Contains("wb_tpaypd")) nonBlankFields.Add(new KeyValuePair<Int32, String>(allFields.GetArrayIndex("wb_tpaypd") + 1, "wb_tpaypd"));
                if (allFields.Contains("wb_lpaypd")) nonBlankFields.Add(new KeyValuePair<Int32, String>(allFields.GetArrayIndex("wb_lpaypd") + 1, "wb_lpaypd"));
                if (allFields.Contains("wb_tpaid")) nonBlankFields.Add(new KeyValuePair<Int32, String>(allFields.GetArrayIndex("wb_tpaid") + 1, "wb_tpaid"));
                if (allFields.Contains("wb_lpaid")) nonBlankFields.Add(new KeyValuePair<Int32, String>(allFields.GetArrayIndex("wb_lpaid") + 1, "wb_lpaid"));
                if (allFields.Contains("wb_tdays")) nonBlankFields.Add(new KeyValuePair<Int32, String>(allFields.GetArrayIndex("wb_tdays") + 1, "wb_tdays"));
                if (allFields.Contains("wb_ldays")) nonBlankFields.Add(new KeyValuePair<Int32, String>(allFields.GetArrayIndex("wb_ldays") + 1, "wb_ldays"));

                // nonBlankFields is filled without any rule test, so the table is read whenever it
                // has any of those columns, even when every per-row rule turns out to be disabled.
                if (numericFields.Count > 0 || dateFields.Count > 0 || nonBlankFields.Count > 0)
                {
                    // This progress message and the start time below are logged once per scan, not
                    // once per row.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // It is paired with the LogEndTime call that uses the same key after the scan.
                    // That end call runs even if the reader could not be opened.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wetxc,Summary,Invalid values");

                    // RecNo() adds each row's record number as the first column, and this shift is
                    // why every stored ordinal above is offset by one.
                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM wetxc", "wetxc", "");
                    // When the reader is null the scan is skipped, with no finding logged, and
                    // only the start and end times are recorded.
                    if (dr != null)
                    {
                        // Counts numeric field reads, whether or not they succeed, and drives the
                        // progress messages.
                        Int32 batchErrorCount = 0;
                        // Starts true and becomes false at the first finding that clears it. It is
                        // declared outside the row loop, so it stays false for every later row in
                        // the table.
                        Boolean keyErrorFree = true;
                        // Numbers the progress messages, so they read batch 1, batch 2 and so on.
                        Int32 batchFeedbackCount = 0;
                        // Holds the last numeric value read as text. It only serves to force the
                        // read that may throw.
                        String recordKeyValue = String.Empty;
                        // Cancellation is tested before each Read, so a cancel stops the scan
                        // after the current row. The reader is still closed and the end time still
                        // logged.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
                        {
                            // Holds the numeric fields whose read failed with
                            // InvalidOperationException in this row. The checks in the switch skip
                            // these fields, so the same failing read is not repeated.
                            List<String> outOfRangeFields = new List<String>();
                            foreach (String numericField in numericFields)
                            {
                                try
                                {
                                    // Reading through the indexer makes the provider convert the
                                    // stored value. A value too large for its column surfaces here
                                    // as an exception.
                                    recordKeyValue = dr[numericField].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The provider's decimal-conversion message is turned into a
                                    // hint about a value too large for the field. Any other
                                    // InvalidOperationException reports its own message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wetxc", dr, "Cannot read value from 'wetxc." + numericField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", keyErrorFree);
                                    else
                                        HealthCheckerFeedback.LogTableError("wetxc", dr, "Cannot read value from 'wetxc." + numericField + "'. Reason: " + ex.Message + ".", "id", "Unique ID", keyErrorFree);
                                    // Only this catch adds the field to outOfRangeFields. A field
                                    // that failed with another exception type still goes through
                                    // the checks below.
                                    outOfRangeFields.Add(numericField);
                                    keyErrorFree = false;
                                }
                                catch(Exception ex)
                                {
                                    // The message is logged and the loop moves on to the next
                                    // field of the same row.
                                    HealthCheckerFeedback.LogTableError("wetxc", dr, "Cannot read value from 'wetxc." + numericField + "'. Reason: " + ex.Message + ".", "id", "Unique ID", keyErrorFree);
                                    keyErrorFree = false;
                                }
                                // Every read counts. With all eleven numeric fields enabled, the
                                // 100000th read happens during row 9091 (9091 × 11 = 100001), so
                                // that is where the first batch message appears.
                                batchErrorCount++;
                                // When the count reaches 100000 it resets to zero, so the messages
                                // keep coming every 100000 reads for the rest of the scan.
                                if (batchErrorCount == 100000)
                                {
                                    batchFeedbackCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchFeedbackCount));
                                    batchErrorCount = 0;
                                }
                            }

                            // Null dates are skipped. A date before 1753 is an error, and a date
                            // from 1753 to 1898 is a warning. For example, 1750 gives an error,
                            // 1850 a warning, and 1899 or later nothing. These calls always pass
                            // true as the last argument, where the other findings pass
                            // keyErrorFree.
                            foreach (KeyValuePair<Int32, String> dateField in dateFields)
                            {
                                // The && stops GetDateTime from being called on a null value. A
                                // date that passes the year test is read a second time below.
                                if (!dr.IsDBNull(dateField.Key) && dr.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    DateTime minDate = dr.GetDateTime(dateField.Key);
                                    if (minDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("wetxc", dr, "Invalid date '" + minDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wetxc", dr, "Suspect date '" + minDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A row whose state reads as "2" is treated as void, and its
                            // missing-value findings are logged as warnings instead of errors.
                            // Range findings are not affected. When there is no state column, no
                            // row is void.
                            Boolean recordIsVoid = (allFields.Contains("state") && dr["state"].ToString() == "2");
                            // Each of the fifteen columns that can be added to nonBlankFields has
                            // its own case below.
                            foreach (KeyValuePair<Int32, String> nonBlankField in nonBlankFields)
                            {
                                // Skips a field whose numeric read already failed in this row.
                                if (!outOfRangeFields.Contains(nonBlankField.Value))
                                {
                                    // The first five cases test for an empty value and the other
                                    // ten test a numeric range. Rules are tested for each row, so
                                    // an enabled rule applies to every row.
                                    switch (nonBlankField.Value)
                                    {
										case "id":
										if (DoCheckRule(HealthCheckerRuleTypes.NonBlankFieldHasMissingValue))
										{
											// && binds tighter than ||, so a null id is always
											// reported, but a zero id is reported only when this
											// is not a pre-migration check.
											if (dr.IsDBNull(nonBlankField.Key) || dr.GetDecimalSafe(nonBlankField.Key) == 0M && !IsPreMigrationHealthCheck)
											{
												if (recordIsVoid)
													HealthCheckerFeedback.LogTableWarning("wetxc", dr, "Field 'wetxc.id' value is empty but should have a value", "id", "Unique ID", keyErrorFree);
												else
													HealthCheckerFeedback.LogTableError("wetxc", dr, "Field 'wetxc.id' value is empty but should have a value", "id", "Unique ID", keyErrorFree);
												// After this the flag stays false for the remaining
												// fields of this row and for every later row.
												keyErrorFree = false;
											}
										}
										break;
										case "datecreated":
										if (DoCheckRule(HealthCheckerRuleTypes.NonBlankFieldHasMissingValue))
										{
											// A null date, or one equal to VariantBlankDate,
											// counts as empty.
											if (dr.IsDBNull(nonBlankField.Key) || dr.GetDateTime(nonBlankField.Key) == VariantBlankDate)
											{
												if (recordIsVoid)
													HealthCheckerFeedback.LogTableWarning("wetxc", dr, "Field 'wetxc.datecreated' value is empty but should have a value", "id", "Unique ID", keyErrorFree);
												else
													HealthCheckerFeedback.LogTableError("wetxc", dr, "Field 'wetxc.datecreated' value is empty but should have a value", "id", "Unique ID", keyErrorFree);
												keyErrorFree = false;
											}
										}
										break;
										case "datemodified":
										if (DoCheckRule(HealthCheckerRuleTypes.NonBlankFieldHasMissingValue))
										{
											// Uses the same emptiness test as datecreated.
											if (dr.IsDBNull(nonBlankField.Key) || dr.GetDateTime(nonBlankField.Key) == VariantBlankDate)
											{
												if (recordIsVoid)
													HealthCheckerFeedback.LogTableWarning("wetxc", dr, "Field 'wetxc.datemodified' value is empty but should have a value", "id", "Unique ID", keyErrorFree);
												else
													HealthCheckerFeedback.LogTableError("wetxc", dr, "Field 'wetxc.datemodified' value is empty but should have a value", "id", "Unique ID", keyErrorFree);
												keyErrorFree = false;
											}
										}
										break;
										case "state":
										if (DoCheckRule(HealthCheckerRuleTypes.NonBlankFieldHasMissingValue))
										{
											// A null or zero state counts as empty.
											if (dr.IsDBNull(nonBlankField.Key) || dr.GetInt16Safe(nonBlankField.Key) == 0)
											{
												if (recordIsVoid)
													HealthCheckerFeedback.LogTableWarning("wetxc", dr, "Field 'wetxc.state' value is empty but should have a value", "id", "Unique ID", keyErrorFree);
												else
													HealthCheckerFeedback.LogTableError("wetxc", dr, "Field 'wetxc.state' value is empty but should have a value", "id", "Unique ID", keyErrorFree);
												keyErrorFree = false;
											}
										}
										break;
										case "wb_ref":
										if (DoCheckRule(HealthCheckerRuleTypes.NonBlankFieldHasMissingValue))
										{
											// A null value, or one that GetStringSafe returns as
											// "", counts as empty. Its parent link is tested
											// separately in the orphan pass.
											if (dr.IsDBNull(nonBlankField.Key) || dr.GetStringSafe(nonBlankField.Key) == "")
											{
												if (recordIsVoid)
													HealthCheckerFeedback.LogTableWarning("wetxc", dr, "Field 'wetxc.wb_ref' value is empty but should have a value", "id", "Unique ID", keyErrorFree);
												else
													HealthCheckerFeedback.LogTableError("wetxc", dr, "Field 'wetxc.wb_ref' value is empty but should have a value", "id", "Unique ID", keyErrorFree);
												keyErrorFree = false;
											}
										}
										break;
										case "wb_tcrate":
										// The range branches skip null and zero values. Zero lies
										// inside every range here, so skipping it only saves the
										// comparison. The bounds are tested with FieldValueIsLess
										// and FieldValueIsGreater, and the decimal that was read
										// appears in the message. For wb_tcrate, breaches are
										// warnings: 10000000000 gives one, while -5 passes.
										if (DoCheckRule(HealthCheckerRuleTypes.NumericalFieldValueIsLessThanMinimumValue))
										{
											if (!dr.IsDBNull(nonBlankField.Key))
											{
												Decimal value = dr.GetDecimalSafe(nonBlankField.Key);
												Decimal minimumPermitted = -999999999M;
												if (value != 0 && dr.FieldValueIsLess(nonBlankField.Key, minimumPermitted))
												{
													HealthCheckerFeedback.LogTableWarning("wetxc", dr, String.Format("Field 'wetxc.wb_tcrate' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", keyErrorFree);
													keyErrorFree = false;
												}
											}
										}
										// The maximum test repeats the null check and the read on
										// its own, so it runs even when the minimum rule is
										// disabled.
										if (DoCheckRule(HealthCheckerRuleTypes.NumericalFieldValueIsGreaterThanMaximumValue))
										{
											if (!dr.IsDBNull(nonBlankField.Key))
											{
												Decimal value = dr.GetDecimalSafe(nonBlankField.Key);
												Decimal maximumPermitted = 9999999999M;
												if (value != 0 && dr.FieldValueIsGreater(nonBlankField.Key, maximumPermitted))
												{
													HealthCheckerFeedback.LogTableWarning("wetxc", dr, String.Format("Field 'wetxc.wb_tcrate' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", keyErrorFree);
													keyErrorFree = false;
												}
											}
										}
										break;
										// Uses the same bounds and warning severity as wb_tcrate.
										case "wb_tctotam":
										if (DoCheckRule(HealthCheckerRuleTypes.NumericalFieldValueIsLessThanMinimumValue))
										{
											if (!dr.IsDBNull(nonBlankField.Key))
											{
												Decimal value = dr.GetDecimalSafe(nonBlankField.Key);
												Decimal minimumPermitted = -999999999M;
												if (value != 0 && dr.FieldValueIsLess(nonBlankField.Key, minimumPermitted))
												{
													HealthCheckerFeedback.LogTableWarning("wetxc", dr, String.Format("Field 'wetxc.wb_tctotam' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", keyErrorFree);
													keyErrorFree = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.NumericalFieldValueIsGreaterThanMaximumValue))
										{
											if (!dr.IsDBNull(nonBlankField.Key))
											{
												Decimal value = dr.GetDecimalSafe(nonBlankField.Key);
												Decimal maximumPermitted = 9999999999M;
												if (value != 0 && dr.FieldValueIsGreater(nonBlankField.Key, maximumPermitted))
												{
													HealthCheckerFeedback.LogTableWarning("wetxc", dr, String.Format("Field 'wetxc.wb_tctotam' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", keyErrorFree);
													keyErrorFree = false;
												}
											}
										}
										break;
									// Uses the same wide bounds and warning severity as wb_tcrate.
									case "wb_ttcrem":
										if (DoCheckRule(HealthCheckerRuleTypes.NumericalFieldValueIsLessThanMinimumValue))
										{
											if (!dr.IsDBNull(nonBlankField.Key))
											{
												Decimal value = dr.GetDecimalSafe(nonBlankField.Key);
												Decimal minimumPermitted = -999999999M;
												if (value != 0 && dr.FieldValueIsLess(nonBlankField.Key, minimumPermitted))
												{
													HealthCheckerFeedback.LogTableWarning("wetxc", dr, String.Format("Field 'wetxc.wb_ttcrem' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", keyErrorFree);
													keyErrorFree = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.NumericalFieldValueIsGreaterThanMaximumValue))
										{
											if (!dr.IsDBNull(nonBlankField.Key))
											{
												Decimal value = dr.GetDecimalSafe(nonBlankField.Key);
												Decimal maximumPermitted = 9999999999M;
												if (value != 0 && dr.FieldValueIsGreater(nonBlankField.Key, maximumPermitted))
												{
													HealthCheckerFeedback.LogTableWarning("wetxc", dr, String.Format("Field 'wetxc.wb_ttcrem' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", keyErrorFree);
													keyErrorFree = false;
												}
											}
										}
										break;
									// Uses the same wide bounds and warning severity as wb_tcrate.
									case "wb_ltcrem":
										if (DoCheckRule(HealthCheckerRuleTypes.NumericalFieldValueIsLessThanMinimumValue))
										{
											if (!dr.IsDBNull(nonBlankField.Key))
											{
												Decimal value = dr.GetDecimalSafe(nonBlankField.Key);
												Decimal minimumPermitted = -999999999M;
												if (value != 0 && dr.FieldValueIsLess(nonBlankField.Key, minimumPermitted))
												{
													HealthCheckerFeedback.LogTableWarning("wetxc", dr, String.Format("Field 'wetxc.wb_ltcrem' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", keyErrorFree);
													keyErrorFree = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.NumericalFieldValueIsGreaterThanMaximumValue))
										{
											if (!dr.IsDBNull(nonBlankField.Key))
											{
												Decimal value = dr.GetDecimalSafe(nonBlankField.Key);
												Decimal maximumPermitted = 9999999999M;
												if (value != 0 && dr.FieldValueIsGreater(nonBlankField.Key, maximumPermitted))
												{
													HealthCheckerFeedback.LogTableWarning("wetxc", dr, String.Format("Field 'wetxc.wb_ltcrem' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", keyErrorFree);
													keyErrorFree = false;
												}
											}
										}
										break;
									// The bounds are narrower, -9 to 99, and a breach is logged as
									// an error rather than a warning. For example, 100 gives an
									// error and -9 passes.
									case "wb_tpaypd":
										if (DoCheckRule(HealthCheckerRuleTypes.NumericalFieldValueIsLessThanMinimumValue))
										{
											if (!dr.IsDBNull(nonBlankField.Key))
											{
												Decimal value = dr.GetDecimalSafe(nonBlankField.Key);
												Decimal minimumPermitted = -9M;
												if (value != 0 && dr.FieldValueIsLess(nonBlankField.Key, minimumPermitted))
												{
													HealthCheckerFeedback.LogTableError("wetxc", dr, String.Format("Field 'wetxc.wb_tpaypd' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", value), "id", "Unique ID", keyErrorFree);
													keyErrorFree = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.NumericalFieldValueIsGreaterThanMaximumValue))
										{
											if (!dr.IsDBNull(nonBlankField.Key))
											{
												Decimal value = dr.GetDecimalSafe(nonBlankField.Key);
												Decimal maximumPermitted = 99M;
												if (value != 0 && dr.FieldValueIsGreater(nonBlankField.Key, maximumPermitted))
												{
													HealthCheckerFeedback.LogTableError("wetxc", dr, String.Format("Field 'wetxc.wb_tpaypd' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", value), "id", "Unique ID", keyErrorFree);
													keyErrorFree = false;
												}
											}
										}
										break;
									// Uses the same -9 to 99 bounds and error severity as
									// wb_tpaypd.
									case "wb_lpaypd":
										if (DoCheckRule(HealthCheckerRuleTypes.NumericalFieldValueIsLessThanMinimumValue))
										{
											if (!dr.IsDBNull(nonBlankField.Key))
											{
												Decimal value = dr.GetDecimalSafe(nonBlankField.Key);
												Decimal minimumPermitted = -9M;
												if (value != 0 && dr.FieldValueIsLess(nonBlankField.Key, minimumPermitted))
												{
													HealthCheckerFeedback.LogTableError("wetxc", dr, String.Format("Field 'wetxc.wb_lpaypd' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", value), "id", "Unique ID", keyErrorFree);
													keyErrorFree = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.NumericalFieldValueIsGreaterThanMaximumValue))
										{
											if (!dr.IsDBNull(nonBlankField.Key))
											{
												Decimal value = dr.GetDecimalSafe(nonBlankField.Key);
												Decimal maximumPermitted = 99M;
												if (value != 0 && dr.FieldValueIsGreater(nonBlankField.Key, maximumPermitted))
												{
													HealthCheckerFeedback.LogTableError("wetxc", dr, String.Format("Field 'wetxc.wb_lpaypd' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", value), "id", "Unique ID", keyErrorFree);
													keyErrorFree = false;
												}
											}
										}
										break;
									// Goes back to the wide bounds with warning severity.
									case "wb_tpaid":
										if (DoCheckRule(HealthCheckerRuleTypes.NumericalFieldValueIsLessThanMinimumValue))
										{
											if (!dr.IsDBNull(nonBlankField.Key))
											{
												Decimal value = dr.GetDecimalSafe(nonBlankField.Key);
												Decimal minimumPermitted = -999999999M;
												if (value != 0 && dr.FieldValueIsLess(nonBlankField.Key, minimumPermitted))
												{
													HealthCheckerFeedback.LogTableWarning("wetxc", dr, String.Format("Field 'wetxc.wb_tpaid' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", keyErrorFree);
													keyErrorFree = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.NumericalFieldValueIsGreaterThanMaximumValue))
										{
											if (!dr.IsDBNull(nonBlankField.Key))
											{
												Decimal value = dr.GetDecimalSafe(nonBlankField.Key);
												Decimal maximumPermitted = 9999999999M;
												if (value != 0 && dr.FieldValueIsGreater(nonBlankField.Key, maximumPermitted))
												{
													HealthCheckerFeedback.LogTableWarning("wetxc", dr, String.Format("Field 'wetxc.wb_tpaid' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", keyErrorFree);
													keyErrorFree = false;
												}
											}
										}
										break;
									// Uses the same wide bounds and warning severity as wb_tpaid.
									case "wb_lpaid":
										if (DoCheckRule(HealthCheckerRuleTypes.NumericalFieldValueIsLessThanMinimumValue))
										{
											if (!dr.IsDBNull(nonBlankField.Key))
											{
												Decimal value = dr.GetDecimalSafe(nonBlankField.Key);
												Decimal minimumPermitted = -999999999M;
												if (value != 0 && dr.FieldValueIsLess(nonBlankField.Key, minimumPermitted))
												{
													HealthCheckerFeedback.LogTableWarning("wetxc", dr, String.Format("Field 'wetxc.wb_lpaid' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", keyErrorFree);
													keyErrorFree = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.NumericalFieldValueIsGreaterThanMaximumValue))
										{
											if (!dr.IsDBNull(nonBlankField.Key))
											{
												Decimal value = dr.GetDecimalSafe(nonBlankField.Key);
												Decimal maximumPermitted = 9999999999M;
												if (value != 0 && dr.FieldValueIsGreater(nonBlankField.Key, maximumPermitted))
												{
													HealthCheckerFeedback.LogTableWarning("wetxc", dr, String.Format("Field 'wetxc.wb_lpaid' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", keyErrorFree);
													keyErrorFree = false;
												}
											}
										}
										break;
									// The bounds are -999 to 9999, and breaches are errors. For
									// example, 10000 and -1000 are each reported, while 365
									// passes.
									case "wb_tdays":
										if (DoCheckRule(HealthCheckerRuleTypes.NumericalFieldValueIsLessThanMinimumValue))
										{
											if (!dr.IsDBNull(nonBlankField.Key))
											{
												Decimal value = dr.GetDecimalSafe(nonBlankField.Key);
												Decimal minimumPermitted = -999M;
												if (value != 0 && dr.FieldValueIsLess(nonBlankField.Key, minimumPermitted))
												{
													HealthCheckerFeedback.LogTableError("wetxc", dr, String.Format("Field 'wetxc.wb_tdays' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", value), "id", "Unique ID", keyErrorFree);
													keyErrorFree = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.NumericalFieldValueIsGreaterThanMaximumValue))
										{
											if (!dr.IsDBNull(nonBlankField.Key))
											{
												Decimal value = dr.GetDecimalSafe(nonBlankField.Key);
												Decimal maximumPermitted = 9999M;
												if (value != 0 && dr.FieldValueIsGreater(nonBlankField.Key, maximumPermitted))
												{
													HealthCheckerFeedback.LogTableError("wetxc", dr, String.Format("Field 'wetxc.wb_tdays' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", value), "id", "Unique ID", keyErrorFree);
													keyErrorFree = false;
												}
											}
										}
										break;
									// Uses the same -999 to 9999 bounds and error severity as
									// wb_tdays.
									case "wb_ldays":
										if (DoCheckRule(HealthCheckerRuleTypes.NumericalFieldValueIsLessThanMinimumValue))
										{
											if (!dr.IsDBNull(nonBlankField.Key))
											{
												Decimal value = dr.GetDecimalSafe(nonBlankField.Key);
												Decimal minimumPermitted = -999M;
												if (value != 0 && dr.FieldValueIsLess(nonBlankField.Key, minimumPermitted))
												{
													HealthCheckerFeedback.LogTableError("wetxc", dr, String.Format("Field 'wetxc.wb_ldays' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", value), "id", "Unique ID", keyErrorFree);
													keyErrorFree = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.NumericalFieldValueIsGreaterThanMaximumValue))
										{
											if (!dr.IsDBNull(nonBlankField.Key))
											{
												Decimal value = dr.GetDecimalSafe(nonBlankField.Key);
												Decimal maximumPermitted = 9999M;
												if (value != 0 && dr.FieldValueIsGreater(nonBlankField.Key, maximumPermitted))
												{
													HealthCheckerFeedback.LogTableError("wetxc", dr, String.Format("Field 'wetxc.wb_ldays' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", value), "id", "Unique ID", keyErrorFree);
													keyErrorFree = false;
												}
											}
										}
										break;
									}
                                }
                            }
                        }
                        // The scan reader is closed before the duplicate and orphan passes open
                        // their own readers.
                        dr.Close();
                        dr = null;
                    }
                    
                    // Logged even when the reader was null or the scan was cancelled.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wetxc,Summary,Invalid values");
                }

                // Validate the Duplicate values
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValuesFoundInUniqueField))
                {
                    // The start time is logged before the cancellation test, so when the rule is
                    // on the Duplicates timing always gets both its start and its end.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wetxc,Summary,Duplicates");
					if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Skipped on a pre-migration check, and also when there is no id column to
                        // group by.
                        if (!IsPreMigrationHealthCheck && allFields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Returns one row for each id value that occurs more than once, not
                            // one per record. For example, id 5 stored three times gives a single
                            // finding.
                            OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM wetxc GROUP BY id HAVING count(*) > 1", "wetxc", "");
                            if (dr != null)
                            {
                                Int32 batchErrorCount = 0;
                                // There is no cancellation test inside this loop: once the query
                                // has started, every duplicate it returns is logged.
                                while (dr.Read())
                                {
                                    // The last argument is true for the first row and again after
                                    // every 100000 rows, for example rows 1, 100001 and 200001,
                                    // because the counter resets at 100000.
                                    HealthCheckerFeedback.LogTableError("wetxc", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", batchErrorCount == 0);
                                    batchErrorCount++;
                                    if (batchErrorCount == 100000)
                                        batchErrorCount = 0;
                                }
                                dr.Close();
                                dr = null;
                            }
                        }                        
                    }
					HealthCheckerFeedback.LogEndTime("DHC.Table.wetxc,Summary,Duplicates");
                }

                // Validate Referential integrity
                if (DoCheckRule(HealthCheckerRuleTypes.BrokenReferentialIntegrityInParentChildRelationship))
                {
                    // Runs only when nothing has been cancelled and wetxc has wb_ref. Otherwise no
                    // wname timing is logged.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("wb_ref")) 
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.wetxc,wname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The join needs wn_ref in wname. Without that column the query is
                        // skipped, but the wname timing is still ended.
                        String[] otherTableFields = Database.GetAllFieldNames("wname", "wetxc");
                        if (otherTableFields.Contains("wn_ref"))
                        {
                            // The left outer join keeps every wetxc row, and parent.wn_ref is null
                            // only where no wname row matched. Rows with an empty wb_ref are
                            // excluded, so a blank reference is never reported as an orphan. The
                            // == and != comparisons use FoxPro syntax.
                            OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM wetxc child LEFT OUTER JOIN wname parent on child.wb_ref == parent.wn_ref where IsNull(parent.wn_ref) and (child.wb_ref != \"\") ", "wetxc", "");
                            if (dr != null)
                            {
                                // Uses the same first-row and 100000-row flag pattern as the
                                // duplicate pass.
                                Int32 batchErrorCount = 0;
                                while (dr.Read())
                                {
                                    // ToKeyDisplayText formats the unmatched foreign key for the
                                    // message.
                                    HealthCheckerFeedback.LogTableError("wetxc", dr, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + dr["wb_ref"].ToKeyDisplayText() + "'", "id", "Unique ID", batchErrorCount == 0);
                                    batchErrorCount++;
                                    if (batchErrorCount == 100000)
                                        batchErrorCount = 0;
                                }
                                dr.Close();
                                dr = null;
                            }
                        } 
                        HealthCheckerFeedback.LogEndTime("DHC.Table.wetxc,wname,Orphans");
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wetxc,Orphans");
                }
            }

            // Closes the phase opened at the start of the method, whether or not the table
            // existed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
	}
}
