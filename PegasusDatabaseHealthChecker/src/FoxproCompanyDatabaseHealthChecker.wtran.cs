/*
 * Runs the health checks for the wtran table and reports each finding through
 * HealthCheckerFeedback as an error or a warning. It first reads the table's column names, then
 * builds three column lists that drive one pass over every row. That pass probes for values the
 * provider cannot read, tests date ranges and applies per-column rules for empty values, numeric
 * bounds and recognized codes. A grouped query then finds duplicate ids, and up to three left-join
 * queries find rows with no parent in wctrl, wname or wpayd. DoCheckRule turns each rule type on
 * or off, and a set cancel flag stops work between rows and stages.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region "Table wtran"

        /// <summary>
        /// When wtran is absent only the phase start and end are logged. Otherwise each stage
        /// decides for itself whether to run, so a table with none of the scanned columns still
        /// reaches the duplicate and orphan stages, which test again for the columns they need.
        /// </summary>
        private void ValidateTable_wtran()
        {
            // Opens the feedback phase that the LogPhaseEnd call at the end of the method closes.
            // That call sits outside the table-exists test, so the pair stays balanced even when
            // wtran is missing.
            HealthCheckerFeedback.LogPhaseStart("Table wtran", "wtran", "Transactions");

            // Every query and column lookup below depends on this test; a missing table produces
            // no findings at all.
            if (Database.DoesTableExist("wtran"))
            {
				// Column names in table order. Every membership test and reader ordinal below is
				// derived from this array, so a column that the table lacks is simply not checked.
				string[] allFields = Database.GetAllFieldNames("wtran");

                // Columns whose value is read once per row to see whether the read throws. A
                // failure is logged and also keeps that column out of the rule checks later in the
                // same row. The list is only filled when the EmptyValues rule is on, so with that
                // rule off no read probe runs.
                var timeStampBlankFields = new List<string>();
                // The rule test is repeated for each column, so a column is listed only when the
                // rule is enabled and the column exists in this table.
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues) && allFields.Contains("id"))
                    timeStampBlankFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues) && allFields.Contains("wr_permval"))
                    timeStampBlankFields.Add("wr_permval");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues) && allFields.Contains("wr_tempval"))
                    timeStampBlankFields.Add("wr_tempval");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues) && allFields.Contains("wr_units"))
                    timeStampBlankFields.Add("wr_units");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues) && allFields.Contains("wr_rate"))
                    timeStampBlankFields.Add("wr_rate");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues) && allFields.Contains("wr_payval"))
                    timeStampBlankFields.Add("wr_payval");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues) && allFields.Contains("wr_baltd"))
                    timeStampBlankFields.Add("wr_baltd");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues) && allFields.Contains("wr_baltdtp"))
                    timeStampBlankFields.Add("wr_baltdtp");

                // Pairs of reader ordinal and column name for the date checks. The ordinal is the
                // array position plus one because the scan query puts RecNo() as recno in front of
                // the table's columns. For example, if datecreated is at index 2 in allFields, it
                // is read from reader column 3.
                var timeStampOutOfRangeFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.DateOutOfRange) && allFields.Contains("datecreated"))
                    timeStampOutOfRangeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateOutOfRange) && allFields.Contains("datemodified"))
                    timeStampOutOfRangeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateOutOfRange) && allFields.Contains("wr_paydte"))
                    timeStampOutOfRangeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wr_paydte") + 1, "wr_paydte"));

                // Lists every column that has a per-row rule in the switch below, built without
                // any rule test; whether each rule runs is decided per row inside the switch. The
                // ordinal uses the same plus-one offset as the date list.
                var allFieldsCollectionEntries = new List<KeyValuePair<int, string>>();
                if (allFields.Contains("id"))
                    allFieldsCollectionEntries.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("id") + 1, "id"));
                if (allFields.Contains("datecreated"))
                    allFieldsCollectionEntries.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (allFields.Contains("datemodified"))
                    allFieldsCollectionEntries.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (allFields.Contains("state"))
                    allFieldsCollectionEntries.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("state") + 1, "state"));
                if (allFields.Contains("wr_ref"))
                    allFieldsCollectionEntries.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wr_ref") + 1, "wr_ref"));
                if (allFields.Contains("wr_trncde"))
                    allFieldsCollectionEntries.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wr_trncde") + 1, "wr_trncde"));
                if (allFields.Contains("wr_permval"))
                    allFieldsCollectionEntries.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wr_permval") + 1, "wr_permval"));
                if (allFields.Contains("wr_tempval"))
                    allFieldsCollectionEntries.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wr_tempval") + 1, "wr_tempval"));
                if (allFields.Contains("wr_units"))
                    allFieldsCollectionEntries.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wr_units") + 1, "wr_units"));
                if (allFields.Contains("wr_rate"))
                    allFieldsCollectionEntries.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wr_rate") + 1, "wr_rate"));
                if (allFields.Contains("wr_payval"))
                    allFieldsCollectionEntries.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wr_payval") + 1, "wr_payval"));
                if (allFields.Contains("wr_baltd"))
                    allFieldsCollectionEntries.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wr_baltd") + 1, "wr_baltd"));
                if (allFields.Contains("wr_baltdtp"))
                    allFieldsCollectionEntries.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wr_baltdtp") + 1, "wr_baltdtp"));
                if (allFields.Contains("wr_perprm"))
                    allFieldsCollectionEntries.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wr_perprm") + 1, "wr_perprm"));
                if (allFields.Contains("wr_pertmp"))
                    allFieldsCollectionEntries.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wr_pertmp") + 1, "wr_pertmp"));
                if (allFields.Contains("wr_payfrq"))
                    allFieldsCollectionEntries.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wr_payfrq") + 1, "wr_payfrq"));

                // The scan runs whenever any of the three lists has an entry. The last list
                // ignores rules, so the pass still reads the whole table if any listed column
                // exists, even when every rule it would apply is off.
                if ((timeStampBlankFields.Count > 0) || (timeStampOutOfRangeFields.Count > 0) || (allFieldsCollectionEntries.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This key must match the LogEndTime call after the scan, which runs even when
                    // no reader could be opened.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wtran,Summary,Invalid values");

                    // RecNo() is selected first so that it becomes column 0 and every table column
                    // shifts one place right; this is where the plus-one ordinals above come from.
                    // The reader's current row is also handed to each log call.
                    OleDbDataReader sourceWtranReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM wtran", "wtran");
                    // A null reader skips all row checks, but the timing for this stage is still
                    // closed below.
                    if (sourceWtranReader != null)
                    {
                        // Counts field reads in the probe loop, not rows; every 100000 reads it
                        // bumps batchNumber, logs a progress line and starts again from zero.
                        int batchCount = 0;
                        // True until the first issue of this scan is logged, then false for the
                        // rest of it. It is shared across all rows and checks and passed to most
                        // log calls below.
                        bool firstError = true;
                        int batchNumber = 0;
                        string currentFieldValue = string.Empty;
                        // The cancel flag is tested before each row is fetched, so a cancel stops
                        // the scan between rows and the reader is still closed after the loop.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && sourceWtranReader.Read())
                        {
                            // Created fresh for every row, so a column that fails to read in one
                            // row is still checked in the next.
                            var errorFields = new List<string>();
                            foreach (string field in timeStampBlankFields)
                            {
                                try
                                {
                                    // The read and its conversion to text are the step that may
                                    // throw. The handlers below turn a failure into a logged
                                    // finding for this row and column.
                                    currentFieldValue = sourceWtranReader[field].ToString();
                                }
                                catch (InvalidOperationException currentException)
                                {
                                    // Tests the start of the provider's message to single out a
                                    // decimal the provider cannot convert and give it a plainer
                                    // explanation. Any other wording takes the general message in
                                    // the else branch.
                                    if (currentException.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wtran", sourceWtranReader, "Cannot read value from 'wtran." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("wtran", sourceWtranReader, "Cannot read value from 'wtran." + field + "'. Reason: " + currentException.Message + ".", "id", "Id", firstError);
                                    // Recording the column keeps the switch below from checking it
                                    // again for this row.
                                    errorFields.Add(field);
                                    firstError = false;
                                }
                                catch (Exception currentException)
                                {
                                    // Any other exception is logged the same way but does not add
                                    // the column to errorFields, so the rule checks below still
                                    // run on it for this row.
                                    HealthCheckerFeedback.LogTableError("wtran", sourceWtranReader, "Cannot read value from 'wtran." + field + "'. Reason: " + currentException.Message + ".", "id", "Id", firstError);
                                    firstError = false;
                                }
                                // The counter advances once per probed column. With all eight
                                // probe columns present, the progress line appears every 12,500
                                // rows (8 × 12,500 = 100,000). With fewer columns each batch spans
                                // more rows, and with none no progress line is written.
                                ++batchCount;
                                if (batchCount == 100000)
                                {
                                    ++batchNumber;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchNumber));
                                    batchCount = 0;
                                }
                            }

                            // Runs for every row regardless of errorFields. Unlike the other
                            // checks, it passes true as the last argument of each log call instead
                            // of firstError and leaves firstError untouched.
                            foreach (KeyValuePair<int, string> fieldArrayEntry in timeStampOutOfRangeFields)
                            {
                                // IsDBNull is tested first so GetDateTime is only called on a
                                // present value; years from 1899 upward pass without a message.
                                if (!sourceWtranReader.IsDBNull(fieldArrayEntry.Key) && sourceWtranReader.GetDateTime(fieldArrayEntry.Key).Year < 1899)
                                {
                                    System.DateTime currentValue = sourceWtranReader.GetDateTime(fieldArrayEntry.Key);
                                    // Splits old dates into two severities. A year of 1800 gives a
                                    // suspect-date warning, while a year of 1700 is below 1753 and
                                    // gives an error; the date is shown as dd/MM/yyyy.
                                    if (currentValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("wtran", sourceWtranReader, "Invalid date '" + currentValue.ToString("dd/MM/yyyy") + "' in field '" + fieldArrayEntry.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wtran", sourceWtranReader, "Suspect date '" + currentValue.ToString("dd/MM/yyyy") + "' in field '" + fieldArrayEntry.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Compares the text form of state with "2"; when it matches, the
                            // empty-value checks below report warnings instead of errors for this
                            // row. The existence test comes first, so a table without state never
                            // reads that column.
                            bool isHistory = (allFields.Contains("state") && (sourceWtranReader["state"].ToString() == "2"));

                            // Entries keep the order they were added in, so the checks on each row
                            // always run in the same column order.
                            foreach (KeyValuePair<int, string> fieldArrayEntry in allFieldsCollectionEntries)
                            {
                                // Skips any column whose read failed in the probe loop for this
                                // row.
                                if (!errorFields.Contains(fieldArrayEntry.Value))
                                {
                                    switch (fieldArrayEntry.Value)
                                    {
                                        // Each case tests its own rule type on every row. A listed
                                        // column with no matching case is read from the list but
                                        // never checked, so a new entry above also needs a case
                                        // here.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.SpecifiedField))
                                            {
                                                // A null id is always empty. A zero id counts as
                                                // empty only outside the pre-migration check, so
                                                // zero ids pass in that mode.
                                                if (sourceWtranReader.IsDBNull(fieldArrayEntry.Key) || (sourceWtranReader.GetDecimalSafe(fieldArrayEntry.Key) == decimal.Zero && !IsPreMigrationHealthCheck))
                                                {
                                                    // Rows where isHistory is true get a warning and all
                                                    // others an error, with the same message text in
                                                    // both.
                                                    if (isHistory)
                                                        HealthCheckerFeedback.LogTableWarning("wtran", sourceWtranReader, "Field 'wtran.id' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wtran", sourceWtranReader, "Field 'wtran.id' value is empty but should have a value", "id", "Id", firstError);
                                                    // Cleared after either severity, so later log calls
                                                    // in this scan receive false.
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.SpecifiedField))
                                            {
                                                // Empty means null or a value equal to
                                                // VariantBlankDate. Any other date, however old,
                                                // passes here and is judged only by the date-range
                                                // loop above.
                                                if (sourceWtranReader.IsDBNull(fieldArrayEntry.Key) || (sourceWtranReader.GetDateTime(fieldArrayEntry.Key) == VariantBlankDate))
                                                {
                                                    if (isHistory)
                                                        HealthCheckerFeedback.LogTableWarning("wtran", sourceWtranReader, "Field 'wtran.datecreated' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wtran", sourceWtranReader, "Field 'wtran.datecreated' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.SpecifiedField))
                                            {
                                                // Same rule as datecreated, applied to datemodified,
                                                // with the same history-based choice of severity.
                                                if (sourceWtranReader.IsDBNull(fieldArrayEntry.Key) || (sourceWtranReader.GetDateTime(fieldArrayEntry.Key) == VariantBlankDate))
                                                {
                                                    if (isHistory)
                                                        HealthCheckerFeedback.LogTableWarning("wtran", sourceWtranReader, "Field 'wtran.datemodified' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wtran", sourceWtranReader, "Field 'wtran.datemodified' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.SpecifiedField))
                                            {
                                                // A state of 0 counts as empty. isHistory needs
                                                // state to read as "2", so a null or zero state is
                                                // never a history row, and this check on state
                                                // itself always takes the error branch.
                                                if (sourceWtranReader.IsDBNull(fieldArrayEntry.Key) || (sourceWtranReader.GetInt16Safe(fieldArrayEntry.Key) == 0))
                                                {
                                                    if (isHistory)
                                                        HealthCheckerFeedback.LogTableWarning("wtran", sourceWtranReader, "Field 'wtran.state' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wtran", sourceWtranReader, "Field 'wtran.state' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "wr_ref":
                                            if (DoCheckRule(HealthCheckerRuleTypes.SpecifiedField))
                                            {
                                                // Empty means null or an empty string as returned by
                                                // GetStringSafe. The wname orphan check below
                                                // excludes empty wr_ref values, so an empty
                                                // reference is reported only here.
                                                if (sourceWtranReader.IsDBNull(fieldArrayEntry.Key) || (sourceWtranReader.GetStringSafe(fieldArrayEntry.Key) == ""))
                                                {
                                                    if (isHistory)
                                                        HealthCheckerFeedback.LogTableWarning("wtran", sourceWtranReader, "Field 'wtran.wr_ref' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wtran", sourceWtranReader, "Field 'wtran.wr_ref' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "wr_trncde":
                                            if (DoCheckRule(HealthCheckerRuleTypes.SpecifiedField))
                                            {
                                                // wr_trncde follows the same empty rule; its
                                                // non-empty values are matched against wpayd in the
                                                // orphan stage.
                                                if (sourceWtranReader.IsDBNull(fieldArrayEntry.Key) || (sourceWtranReader.GetStringSafe(fieldArrayEntry.Key) == ""))
                                                {
                                                    if (isHistory)
                                                        HealthCheckerFeedback.LogTableWarning("wtran", sourceWtranReader, "Field 'wtran.wr_trncde' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wtran", sourceWtranReader, "Field 'wtran.wr_trncde' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "wr_permval":
                                            // Numeric columns get two independent tests, each
                                            // behind its own rule type. Values below -999999999 or
                                            // above 9999999999 give warnings, never errors, and
                                            // isHistory plays no part.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueTooSmall))
                                            {
                                                if (!sourceWtranReader.IsDBNull(fieldArrayEntry.Key))
                                                {
                                                    decimal fieldValue = sourceWtranReader.GetDecimalSafe(fieldArrayEntry.Key);
                                                    decimal expectedValue = -999999999;

                                                    // Zero is exempt before any comparison, and the
                                                    // comparison goes through FieldValueIsLess on the
                                                    // reader column rather than on fieldValue. For
                                                    // example, -1000000000 is below the bound and is
                                                    // reported.
                                                    if ((fieldValue != decimal.Zero) && sourceWtranReader.FieldValueIsLess(fieldArrayEntry.Key, expectedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wtran", sourceWtranReader, $"Field 'wtran.wr_permval' value '{fieldValue}' is less than the expected minimum value '{expectedValue}' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // The upper test reads the value again on its own, so
                                            // it runs even when the lower test is disabled.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLarge))
                                            {
                                                if (!sourceWtranReader.IsDBNull(fieldArrayEntry.Key))
                                                {
                                                    decimal fieldValue = sourceWtranReader.GetDecimalSafe(fieldArrayEntry.Key);
                                                    decimal expectedValue = 9999999999;

                                                    // A value of 10000000000 is above this bound and is
                                                    // reported; zero is exempt here too.
                                                    if ((fieldValue != decimal.Zero) && sourceWtranReader.FieldValueIsGreater(fieldArrayEntry.Key, expectedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wtran", sourceWtranReader, $"Field 'wtran.wr_permval' value '{fieldValue}' is greater than the expected maximum value '{expectedValue}' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wr_tempval uses the same bounds and zero exemption as
                                        // wr_permval.
                                        case "wr_tempval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueTooSmall))
                                            {
                                                if (!sourceWtranReader.IsDBNull(fieldArrayEntry.Key))
                                                {
                                                    decimal fieldValue = sourceWtranReader.GetDecimalSafe(fieldArrayEntry.Key);
                                                    decimal expectedValue = -999999999;

                                                    if ((fieldValue != decimal.Zero) && sourceWtranReader.FieldValueIsLess(fieldArrayEntry.Key, expectedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wtran", sourceWtranReader, $"Field 'wtran.wr_tempval' value '{fieldValue}' is less than the expected minimum value '{expectedValue}' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLarge))
                                            {
                                                if (!sourceWtranReader.IsDBNull(fieldArrayEntry.Key))
                                                {
                                                    decimal fieldValue = sourceWtranReader.GetDecimalSafe(fieldArrayEntry.Key);
                                                    decimal expectedValue = 9999999999;

                                                    if ((fieldValue != decimal.Zero) && sourceWtranReader.FieldValueIsGreater(fieldArrayEntry.Key, expectedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wtran", sourceWtranReader, $"Field 'wtran.wr_tempval' value '{fieldValue}' is greater than the expected maximum value '{expectedValue}' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wr_units uses the same pair of bounds; a null value
                                        // skips both tests.
                                        case "wr_units":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueTooSmall))
                                            {
                                                if (!sourceWtranReader.IsDBNull(fieldArrayEntry.Key))
                                                {
                                                    decimal fieldValue = sourceWtranReader.GetDecimalSafe(fieldArrayEntry.Key);
                                                    decimal expectedValue = -999999999;

                                                    if ((fieldValue != decimal.Zero) && sourceWtranReader.FieldValueIsLess(fieldArrayEntry.Key, expectedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wtran", sourceWtranReader, $"Field 'wtran.wr_units' value '{fieldValue}' is less than the expected minimum value '{expectedValue}' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLarge))
                                            {
                                                if (!sourceWtranReader.IsDBNull(fieldArrayEntry.Key))
                                                {
                                                    decimal fieldValue = sourceWtranReader.GetDecimalSafe(fieldArrayEntry.Key);
                                                    decimal expectedValue = 9999999999;

                                                    if ((fieldValue != decimal.Zero) && sourceWtranReader.FieldValueIsGreater(fieldArrayEntry.Key, expectedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wtran", sourceWtranReader, $"Field 'wtran.wr_units' value '{fieldValue}' is greater than the expected maximum value '{expectedValue}' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wr_rate uses the same checks; the value shown in each
                                        // message comes from GetDecimalSafe, read once per enabled
                                        // test.
                                        case "wr_rate":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueTooSmall))
                                            {
                                                if (!sourceWtranReader.IsDBNull(fieldArrayEntry.Key))
                                                {
                                                    decimal fieldValue = sourceWtranReader.GetDecimalSafe(fieldArrayEntry.Key);
                                                    decimal expectedValue = -999999999;

                                                    if ((fieldValue != decimal.Zero) && sourceWtranReader.FieldValueIsLess(fieldArrayEntry.Key, expectedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wtran", sourceWtranReader, $"Field 'wtran.wr_rate' value '{fieldValue}' is less than the expected minimum value '{expectedValue}' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLarge))
                                            {
                                                if (!sourceWtranReader.IsDBNull(fieldArrayEntry.Key))
                                                {
                                                    decimal fieldValue = sourceWtranReader.GetDecimalSafe(fieldArrayEntry.Key);
                                                    decimal expectedValue = 9999999999;

                                                    if ((fieldValue != decimal.Zero) && sourceWtranReader.FieldValueIsGreater(fieldArrayEntry.Key, expectedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wtran", sourceWtranReader, $"Field 'wtran.wr_rate' value '{fieldValue}' is greater than the expected maximum value '{expectedValue}' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wr_payval uses the same bounds, and each message names
                                        // the column and the bound that was crossed.
                                        case "wr_payval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueTooSmall))
                                            {
                                                if (!sourceWtranReader.IsDBNull(fieldArrayEntry.Key))
                                                {
                                                    decimal fieldValue = sourceWtranReader.GetDecimalSafe(fieldArrayEntry.Key);
                                                    decimal expectedValue = -999999999;

                                                    if ((fieldValue != decimal.Zero) && sourceWtranReader.FieldValueIsLess(fieldArrayEntry.Key, expectedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wtran", sourceWtranReader, $"Field 'wtran.wr_payval' value '{fieldValue}' is less than the expected minimum value '{expectedValue}' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLarge))
                                            {
                                                if (!sourceWtranReader.IsDBNull(fieldArrayEntry.Key))
                                                {
                                                    decimal fieldValue = sourceWtranReader.GetDecimalSafe(fieldArrayEntry.Key);
                                                    decimal expectedValue = 9999999999;

                                                    if ((fieldValue != decimal.Zero) && sourceWtranReader.FieldValueIsGreater(fieldArrayEntry.Key, expectedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wtran", sourceWtranReader, $"Field 'wtran.wr_payval' value '{fieldValue}' is greater than the expected maximum value '{expectedValue}' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wr_baltd uses the same bounds and also takes part in the
                                        // read probe when EmptyValues is on.
                                        case "wr_baltd":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueTooSmall))
                                            {
                                                if (!sourceWtranReader.IsDBNull(fieldArrayEntry.Key))
                                                {
                                                    decimal fieldValue = sourceWtranReader.GetDecimalSafe(fieldArrayEntry.Key);
                                                    decimal expectedValue = -999999999;

                                                    if ((fieldValue != decimal.Zero) && sourceWtranReader.FieldValueIsLess(fieldArrayEntry.Key, expectedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wtran", sourceWtranReader, $"Field 'wtran.wr_baltd' value '{fieldValue}' is less than the expected minimum value '{expectedValue}' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLarge))
                                            {
                                                if (!sourceWtranReader.IsDBNull(fieldArrayEntry.Key))
                                                {
                                                    decimal fieldValue = sourceWtranReader.GetDecimalSafe(fieldArrayEntry.Key);
                                                    decimal expectedValue = 9999999999;

                                                    if ((fieldValue != decimal.Zero) && sourceWtranReader.FieldValueIsGreater(fieldArrayEntry.Key, expectedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wtran", sourceWtranReader, $"Field 'wtran.wr_baltd' value '{fieldValue}' is greater than the expected maximum value '{expectedValue}' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Last of the bounded columns. Each of these six is also
                                        // in the probe list, so a probe failure of the
                                        // InvalidOperationException kind skips both bound tests
                                        // for that row.
                                        case "wr_baltdtp":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueTooSmall))
                                            {
                                                if (!sourceWtranReader.IsDBNull(fieldArrayEntry.Key))
                                                {
                                                    decimal fieldValue = sourceWtranReader.GetDecimalSafe(fieldArrayEntry.Key);
                                                    decimal expectedValue = -999999999;

                                                    if ((fieldValue != decimal.Zero) && sourceWtranReader.FieldValueIsLess(fieldArrayEntry.Key, expectedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wtran", sourceWtranReader, $"Field 'wtran.wr_baltdtp' value '{fieldValue}' is less than the expected minimum value '{expectedValue}' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLarge))
                                            {
                                                if (!sourceWtranReader.IsDBNull(fieldArrayEntry.Key))
                                                {
                                                    decimal fieldValue = sourceWtranReader.GetDecimalSafe(fieldArrayEntry.Key);
                                                    decimal expectedValue = 9999999999;

                                                    if ((fieldValue != decimal.Zero) && sourceWtranReader.FieldValueIsGreater(fieldArrayEntry.Key, expectedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wtran", sourceWtranReader, $"Field 'wtran.wr_baltdtp' value '{fieldValue}' is greater than the expected maximum value '{expectedValue}' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "wr_perprm":
                                            // Code columns are checked only under the
                                            // UnrecognizedValues rule and only when not null. A
                                            // mismatch is always a warning, whatever isHistory
                                            // says.
                                            if (DoCheckRule(HealthCheckerRuleTypes.UnrecognizedValues))
                                            {
                                                if (!sourceWtranReader.IsDBNull(fieldArrayEntry.Key))
                                                {
                                                    string fieldValue = sourceWtranReader.GetStringSafe(fieldArrayEntry.Key);

                                                    // The != comparison is exact and case-sensitive on
                                                    // whatever GetStringSafe returns. The value passes
                                                    // through ToKeyDisplayText for display, and the
                                                    // recognized list in the message is kept in step
                                                    // with this test by hand.
                                                    if (fieldValue != "" && fieldValue != "N" && fieldValue != "%")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wtran", sourceWtranReader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'wtran." + fieldArrayEntry.Value + "'. Recognized codes are '%, [Empty], N'", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "wr_pertmp":
                                            if (DoCheckRule(HealthCheckerRuleTypes.UnrecognizedValues))
                                            {
                                                if (!sourceWtranReader.IsDBNull(fieldArrayEntry.Key))
                                                {
                                                    string fieldValue = sourceWtranReader.GetStringSafe(fieldArrayEntry.Key);

                                                    // wr_pertmp accepts empty, N and Z, the same kind of
                                                    // list as wr_perprm but with Z in place of %.
                                                    if (fieldValue != "" && fieldValue != "N" && fieldValue != "Z")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wtran", sourceWtranReader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'wtran." + fieldArrayEntry.Value + "'. Recognized codes are '[Empty], N, Z'", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "wr_payfrq":
                                            if (DoCheckRule(HealthCheckerRuleTypes.UnrecognizedValues))
                                            {
                                                if (!sourceWtranReader.IsDBNull(fieldArrayEntry.Key))
                                                {
                                                    string fieldValue = sourceWtranReader.GetStringSafe(fieldArrayEntry.Key);

                                                    // wr_payfrq accepts empty, 2, 4, M and W; any other
                                                    // text is reported, including a lowercase m or w if
                                                    // GetStringSafe returns one.
                                                    if (fieldValue != "" && fieldValue != "2" && fieldValue != "4" && fieldValue != "M" && fieldValue != "W")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wtran", sourceWtranReader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'wtran." + fieldArrayEntry.Value + "'. Recognized codes are '[Empty], 2, 4, M, W'", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        
                                    }
                                }
                            }
                        }

                        // Closed after the loop, whether it ended at the last row or on cancel.
                        sourceWtranReader.Close();
                        sourceWtranReader = null;
                    }

                    // Logged even when the reader was null, so every started timing is ended.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wtran,Summary,Invalid values");
                }


                #region "Check for duplicates"

                // Duplicate ids are found by one grouped query instead of during the row scan, so
                // each duplicated id value is reported once, not once per row.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wtran,Summary,Duplicates");

                    // Skipped on cancel, during a pre-migration check and when wtran has no id
                    // column; the start and end timing are logged either way.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && allFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Returns only id values that occur more than once, together with their
                        // count.
                        OleDbDataReader duplicatedIdReader = Database.GetDataReader("SELECT id, count(*) FROM wtran GROUP BY id HAVING count(*) > 1", "wtran");

                        if (duplicatedIdReader != null)
                        {
                            int batchCount = 0;
                            while (duplicatedIdReader.Read())
                            {
                                // batchCount == 0 passes true for the first duplicate and again
                                // after every 100000, because the counter wraps to zero. Results
                                // 0, 100000, 200000 and so on get true.
                                HealthCheckerFeedback.LogTableError("wtran", duplicatedIdReader, "Duplicate values '" + duplicatedIdReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", batchCount == 0);
                                ++batchCount;
                                if (batchCount == 100000)
                                    batchCount = 0;
                            }
                            // Released once all duplicate groups have been reported; this loop
                            // does not test the cancel flag.
                            duplicatedIdReader.Close();
                            duplicatedIdReader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wtran,Summary,Duplicates");
                }

                #endregion


                #region "Check for Orphaned records"

                // Each of the three parent checks below tests cancellation before it starts. Each
                // needs its child column in wtran and its key column in the parent table, and has
                // its own timing key.
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecords))
                {
                    // Without wr_group in wtran this check is skipped, with no timing logged.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("wr_group"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.wtran,wctrl,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Field names of wctrl. If that table lacks wu_group no orphan query is
                        // run, though the timing pair still closes.
                        string[] foreignKeyFields = Database.GetAllFieldNames("wctrl", "wtran");
                        if (foreignKeyFields.Contains("wu_group"))
                        {
                            // The left outer join keeps every wtran row, and the IsNull test on
                            // the parent key keeps only rows with no match. Rows with an empty
                            // wr_group are left out, so an empty key is never reported as an
                            // orphan.
                            OleDbDataReader orphanedRecordsReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM wtran child LEFT OUTER JOIN wctrl parent on child.wr_group == parent.wu_group where IsNull(parent.wu_group) and (child.wr_group != \"\") ", "wtran");
                            if (orphanedRecordsReader != null)
                            {
                                int batchCount = 0;
                                while (orphanedRecordsReader.Read())
                                {
                                    // The foreign key value is shown through ToKeyDisplayText, and
                                    // the first-row flag wraps the same way as in the duplicate
                                    // stage.
                                    HealthCheckerFeedback.LogTableError("wtran", orphanedRecordsReader, "Referential integrity issue. No matching record can be found in 'wctrl' for foreign key '" + orphanedRecordsReader["wr_group"].ToKeyDisplayText() + "'", "id", "Id", batchCount == 0);
                                    ++batchCount;
                                    if (batchCount == 100000)
                                        batchCount = 0;
                                }
                                // Released before the next parent check opens its own reader.
                                orphanedRecordsReader.Close();
                                orphanedRecordsReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.wtran,wctrl,Orphans");
                    }
                    // Same pattern for wr_ref against wname.wn_ref, run even if the previous
                    // orphan check found nothing.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("wr_ref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.wtran,wname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] foreignKeyFields = Database.GetAllFieldNames("wname", "wtran");
                        if (foreignKeyFields.Contains("wn_ref"))
                        {
                            // Finds wtran rows whose non-empty wr_ref has no wname row with an
                            // equal wn_ref.
                            OleDbDataReader orphanedRecordsReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM wtran child LEFT OUTER JOIN wname parent on child.wr_ref == parent.wn_ref where IsNull(parent.wn_ref) and (child.wr_ref != \"\") ", "wtran");
                            if (orphanedRecordsReader != null)
                            {
                                int batchCount = 0;
                                while (orphanedRecordsReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("wtran", orphanedRecordsReader, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + orphanedRecordsReader["wr_ref"].ToKeyDisplayText() + "'", "id", "Id", batchCount == 0);
                                    ++batchCount;
                                    if (batchCount == 100000)
                                        batchCount = 0;
                                }
                                orphanedRecordsReader.Close();
                                orphanedRecordsReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.wtran,wname,Orphans");
                    }
                    // Same pattern for wr_trncde against wpayd.wy_cde.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("wr_trncde"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.wtran,wpayd,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] foreignKeyFields = Database.GetAllFieldNames("wpayd", "wtran");
                        if (foreignKeyFields.Contains("wy_cde"))
                        {
                            // Finds wtran rows whose non-empty wr_trncde has no wpayd row with an
                            // equal wy_cde; these are reported as errors, not warnings.
                            OleDbDataReader orphanedRecordsReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM wtran child LEFT OUTER JOIN wpayd parent on child.wr_trncde == parent.wy_cde where IsNull(parent.wy_cde) and (child.wr_trncde != \"\") ", "wtran");
                            if (orphanedRecordsReader != null)
                            {
                                int batchCount = 0;
                                while (orphanedRecordsReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("wtran", orphanedRecordsReader, "Referential integrity issue. No matching record can be found in 'wpayd' for foreign key '" + orphanedRecordsReader["wr_trncde"].ToKeyDisplayText() + "'", "id", "Id", batchCount == 0);
                                    ++batchCount;
                                    if (batchCount == 100000)
                                        batchCount = 0;
                                }
                                orphanedRecordsReader.Close();
                                orphanedRecordsReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.wtran,wpayd,Orphans");
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wtran,Orphans");
                }

                #endregion
            }

            // Closes the phase opened at the start and is reached whether or not wtran exists.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion

    }
}
