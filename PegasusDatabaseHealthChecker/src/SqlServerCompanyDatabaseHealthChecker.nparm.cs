/*
 * Scans every row of the nparm table for values the schema or the application cannot accept, then
 * looks for repeated id values, reporting each problem as an error or a warning through
 * HealthCheckerFeedback. The method first builds three lists of columns from the table's actual
 * field names, so a missing column is never read, and then streams the table once, running all
 * per-row checks on each record. In that per-row pass, a column that fails to read is recorded and
 * skipped by the later empty and range checks in that row. Rule switches from DoCheckRule and the
 * IsPreMigrationHealthCheck flag decide which checks run, and the Result.ProcessCancelled flag
 * stops the scan between rows.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region == nparm ==

        /// <summary>
        /// Runs all nparm checks in a fixed order: bracket the phase, confirm the table exists,
        /// build column lists, scan rows for invalid values, then query for duplicate ids. Every
        /// message is written through HealthCheckerFeedback; nothing is returned and no data is
        /// changed. Each scan is bracketed by LogStartTime and LogEndTime with matching keys, so a
        /// new check section should follow the same pairing for its timing entry to close.
        /// </summary>
        private void ValidateTable_nparm()
        {
            // Opens the feedback phase for this table; LogPhaseEnd at the bottom closes it on
            // every path, including when the table is absent.
            HealthCheckerFeedback.LogPhaseStart("Table nparm", "nparm", "Options");

            // When the table does not exist no lists are built, no reader is opened and no
            // messages are logged beyond the phase start and end.
            if (Database.DoesTableExist("nparm"))
            {
                #region Get field names and build lists

                // The returned names drive every later step: a column is only checked if it
                // appears here, and its position in this collection is used as the reader ordinal
                // for the date and empty-value checks.
                var fieldNames = Database.GetAllFieldNames("nparm");

                // Float and Real None Nullable
                var floatAndRealNonNullableFields = new List<string>();
                // A column joins this list only when the rule is switched on and the column
                // exists, so with the rule off the list stays empty and no reads by name happen in
                // the first per-row loop. The same pattern repeats for each numeric column below.
                if (DoCheckRule(HealthCheckerRuleTypes.FloatAndRealNonNullable) && fieldNames.Contains("id")) floatAndRealNonNullableFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.FloatAndRealNonNullable) && fieldNames.Contains("np_periods")) floatAndRealNonNullableFields.Add("np_periods");
                if (DoCheckRule(HealthCheckerRuleTypes.FloatAndRealNonNullable) && fieldNames.Contains("np_perno")) floatAndRealNonNullableFields.Add("np_perno");
                if (DoCheckRule(HealthCheckerRuleTypes.FloatAndRealNonNullable) && fieldNames.Contains("np_year")) floatAndRealNonNullableFields.Add("np_year");
                if (DoCheckRule(HealthCheckerRuleTypes.FloatAndRealNonNullable) && fieldNames.Contains("np_nexjrnl")) floatAndRealNonNullableFields.Add("np_nexjrnl");
                if (DoCheckRule(HealthCheckerRuleTypes.FloatAndRealNonNullable) && fieldNames.Contains("np_retain")) floatAndRealNonNullableFields.Add("np_retain");
                if (DoCheckRule(HealthCheckerRuleTypes.FloatAndRealNonNullable) && fieldNames.Contains("np_keepimg")) floatAndRealNonNullableFields.Add("np_keepimg");
                if (DoCheckRule(HealthCheckerRuleTypes.FloatAndRealNonNullable) && fieldNames.Contains("np_keepimp")) floatAndRealNonNullableFields.Add("np_keepimp");
                if (DoCheckRule(HealthCheckerRuleTypes.FloatAndRealNonNullable) && fieldNames.Contains("np_peid")) floatAndRealNonNullableFields.Add("np_peid");

                // Variant Empty as Blank Date
                var variantEmptyAsBlankDateFields = new List<KeyValuePair<int, string>>();
                // Each entry pairs the column's index in fieldNames with its name, so the row loop
                // can call IsDBNull and GetDateTime by ordinal. This assumes the reader from
                // SELECT * returns columns in the same order as GetAllFieldNames; if the orders
                // differed, the wrong column would be tested.
                if (DoCheckRule(HealthCheckerRuleTypes.VariantEmptyAsBlankDate) && fieldNames.Contains("datecreated")) variantEmptyAsBlankDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.VariantEmptyAsBlankDate) && fieldNames.Contains("datemodified")) variantEmptyAsBlankDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.VariantEmptyAsBlankDate) && fieldNames.Contains("np_per1")) variantEmptyAsBlankDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("np_per1"), "np_per1"));
                if (DoCheckRule(HealthCheckerRuleTypes.VariantEmptyAsBlankDate) && fieldNames.Contains("np_per2")) variantEmptyAsBlankDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("np_per2"), "np_per2"));
                if (DoCheckRule(HealthCheckerRuleTypes.VariantEmptyAsBlankDate) && fieldNames.Contains("np_per3")) variantEmptyAsBlankDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("np_per3"), "np_per3"));
                if (DoCheckRule(HealthCheckerRuleTypes.VariantEmptyAsBlankDate) && fieldNames.Contains("np_per4")) variantEmptyAsBlankDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("np_per4"), "np_per4"));
                if (DoCheckRule(HealthCheckerRuleTypes.VariantEmptyAsBlankDate) && fieldNames.Contains("np_per5")) variantEmptyAsBlankDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("np_per5"), "np_per5"));
                if (DoCheckRule(HealthCheckerRuleTypes.VariantEmptyAsBlankDate) && fieldNames.Contains("np_per6")) variantEmptyAsBlankDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("np_per6"), "np_per6"));
                if (DoCheckRule(HealthCheckerRuleTypes.VariantEmptyAsBlankDate) && fieldNames.Contains("np_per7")) variantEmptyAsBlankDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("np_per7"), "np_per7"));
                if (DoCheckRule(HealthCheckerRuleTypes.VariantEmptyAsBlankDate) && fieldNames.Contains("np_per8")) variantEmptyAsBlankDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("np_per8"), "np_per8"));
                if (DoCheckRule(HealthCheckerRuleTypes.VariantEmptyAsBlankDate) && fieldNames.Contains("np_per9")) variantEmptyAsBlankDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("np_per9"), "np_per9"));
                if (DoCheckRule(HealthCheckerRuleTypes.VariantEmptyAsBlankDate) && fieldNames.Contains("np_per10")) variantEmptyAsBlankDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("np_per10"), "np_per10"));
                if (DoCheckRule(HealthCheckerRuleTypes.VariantEmptyAsBlankDate) && fieldNames.Contains("np_per11")) variantEmptyAsBlankDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("np_per11"), "np_per11"));
                if (DoCheckRule(HealthCheckerRuleTypes.VariantEmptyAsBlankDate) && fieldNames.Contains("np_per12")) variantEmptyAsBlankDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("np_per12"), "np_per12"));
                if (DoCheckRule(HealthCheckerRuleTypes.VariantEmptyAsBlankDate) && fieldNames.Contains("np_per13")) variantEmptyAsBlankDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("np_per13"), "np_per13"));
                if (DoCheckRule(HealthCheckerRuleTypes.VariantEmptyAsBlankDate) && fieldNames.Contains("np_eoy")) variantEmptyAsBlankDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("np_eoy"), "np_eoy"));
                if (DoCheckRule(HealthCheckerRuleTypes.VariantEmptyAsBlankDate) && fieldNames.Contains("np_per14")) variantEmptyAsBlankDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("np_per14"), "np_per14"));
                if (DoCheckRule(HealthCheckerRuleTypes.VariantEmptyAsBlankDate) && fieldNames.Contains("np_per15")) variantEmptyAsBlankDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("np_per15"), "np_per15"));
                if (DoCheckRule(HealthCheckerRuleTypes.VariantEmptyAsBlankDate) && fieldNames.Contains("np_per16")) variantEmptyAsBlankDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("np_per16"), "np_per16"));
                if (DoCheckRule(HealthCheckerRuleTypes.VariantEmptyAsBlankDate) && fieldNames.Contains("np_per17")) variantEmptyAsBlankDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("np_per17"), "np_per17"));
                if (DoCheckRule(HealthCheckerRuleTypes.VariantEmptyAsBlankDate) && fieldNames.Contains("np_per18")) variantEmptyAsBlankDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("np_per18"), "np_per18"));
                if (DoCheckRule(HealthCheckerRuleTypes.VariantEmptyAsBlankDate) && fieldNames.Contains("np_per19")) variantEmptyAsBlankDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("np_per19"), "np_per19"));
                if (DoCheckRule(HealthCheckerRuleTypes.VariantEmptyAsBlankDate) && fieldNames.Contains("np_per20")) variantEmptyAsBlankDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("np_per20"), "np_per20"));
                if (DoCheckRule(HealthCheckerRuleTypes.VariantEmptyAsBlankDate) && fieldNames.Contains("np_per21")) variantEmptyAsBlankDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("np_per21"), "np_per21"));
                if (DoCheckRule(HealthCheckerRuleTypes.VariantEmptyAsBlankDate) && fieldNames.Contains("np_per22")) variantEmptyAsBlankDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("np_per22"), "np_per22"));
                if (DoCheckRule(HealthCheckerRuleTypes.VariantEmptyAsBlankDate) && fieldNames.Contains("np_per23")) variantEmptyAsBlankDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("np_per23"), "np_per23"));
                if (DoCheckRule(HealthCheckerRuleTypes.VariantEmptyAsBlankDate) && fieldNames.Contains("np_per24")) variantEmptyAsBlankDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("np_per24"), "np_per24"));

                // Empty String
                var emptyStringFields = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, this one is built without consulting any rule; each
                // switch case tests its own rule (EmptyString, MinValue or MaxValue) per row, so
                // the columns are always listed even when all those rules are off.
                if (fieldNames.Contains("id")) emptyStringFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) emptyStringFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) emptyStringFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state")) emptyStringFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("np_periods")) emptyStringFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("np_periods"), "np_periods"));
                if (fieldNames.Contains("np_perno")) emptyStringFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("np_perno"), "np_perno"));
                if (fieldNames.Contains("np_year")) emptyStringFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("np_year"), "np_year"));
                if (fieldNames.Contains("np_nexjrnl")) emptyStringFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("np_nexjrnl"), "np_nexjrnl"));
                if (fieldNames.Contains("np_retain")) emptyStringFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("np_retain"), "np_retain"));
                if (fieldNames.Contains("np_keepimg")) emptyStringFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("np_keepimg"), "np_keepimg"));
                if (fieldNames.Contains("np_keepimp")) emptyStringFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("np_keepimp"), "np_keepimp"));
                if (fieldNames.Contains("np_peid")) emptyStringFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("np_peid"), "np_peid"));

                #endregion

                // The full-table scan runs only if at least one list has a column. Because
                // emptyStringFields ignores rules, any nparm table with one of those columns will
                // be scanned even when every rule is switched off.
                if (floatAndRealNonNullableFields.Count > 0 ||
                    variantEmptyAsBlankDateFields.Count    > 0 
                    || emptyStringFields.Count             > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The key string here must match the one given to LogEndTime after the scan,
                    // which is logged even when the reader cannot be opened.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nparm,Summary,Invalid values");
                    // Reads every column of every row in one forward pass; all per-row checks
                    // below share this single reader.
                    var dr = Database.GetDataReader(@"SELECT * FROM [nparm]", "nparm");
                    // A null reader skips the row scan entirely but still reaches the LogEndTime
                    // call, so the timing entry is closed either way.
                    if (dr != null)
                    {
                        // Counts float and real column reads, successful or not, and is only used
                        // to pace progress messages; it is reset to zero each time it reaches
                        // 100000.
                        var errorCount = 0;
                        // True until the first entry of this scan is logged through a call that
                        // takes it, then false for the rest of the scan; passed to the feedback
                        // calls so only the first such entry is flagged. The date checks below
                        // pass true directly and leave it unchanged.
                        var logTitle   = true;
                        // Number of progress batches announced so far, used only in the batch
                        // message text.
                        var batchCount = 0;
                        // Holds the text of the last float or real value read; its purpose is to
                        // force each value through the provider's conversion so a bad stored value
                        // surfaces as an exception.
                        var valueRead  = string.Empty;

                        // Cancellation is tested before each row is read, so a cancel takes effect
                        // at the next row boundary; the reader is still closed and the end time
                        // still logged after the loop exits.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
                        {
                            // Created fresh per row so a read failure in one row does not suppress
                            // checks for the same column in later rows.
                            var floatAndRealNonNullableErrorFields = new List<string>();

                            #region Check Float And Real None Nullable

                            foreach (var field in floatAndRealNonNullableFields)
                            {
                                try
                                {
                                    // Reads by column name and converts to text; a stored value
                                    // the provider cannot convert throws here rather than later in
                                    // the range checks.
                                    valueRead = dr[field].ToString();
                                }
                                catch (System.InvalidOperationException ex)
                                {
                                    // The decimal conversion failure is recognised only by the
                                    // start of the exception message; any other
                                    // InvalidOperationException text falls to the branch that
                                    // echoes the provider's message.
                                    if (ex.Message.StartsWith(@"The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("nparm", dr, @"Cannot read value from 'nparm." + field + @"'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", logTitle);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("nparm", dr, @"Cannot read value from 'nparm." + field + @"'. Reason: " + ex.Message + @".", "id", "Id", logTitle);
                                    }
                                    // Recording the column makes the empty and range checks for
                                    // this row skip it, so the same unreadable value is not read a
                                    // second time through GetDecimalSafe or similar calls.
                                    floatAndRealNonNullableErrorFields.Add(field);
                                    logTitle = false;
                                }
                                catch (System.Exception ex)
                                {
                                    // Exceptions other than InvalidOperationException are logged
                                    // but the column is not added to the per-row error list, so
                                    // its empty and range checks still run for this row.
                                    HealthCheckerFeedback.LogTableError("nparm", dr, @"Cannot read value from 'nparm." + field + @"'. Reason: " + ex.Message + @".", "id", "Id", logTitle);
                                    logTitle = false;
                                }

                                // With all nine numeric columns listed and the rule on, each row
                                // adds 9, so after 11111 rows the count is 99999 and the first
                                // read of row 11112 reaches 100000, logging "batch 1" and
                                // resetting the count.
                                errorCount++;
                                if (errorCount == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage($@"Checking for invalid values batch {batchCount}");
                                    errorCount = 0;
                                }
                            }
                            #endregion

                            #region Check for Variant dates before minimum allowed by SQL Server

                            // Each listed column is tested by ordinal; null values are skipped,
                            // and only years before 1899 produce any message.
                            foreach (var kvp in variantEmptyAsBlankDateFields)
                            {
                                // The && short-circuit means GetDateTime is never called on a null
                                // value.
                                if (!dr.IsDBNull(kvp.Key) && dr.GetDateTime(kvp.Key).Year < 1899)
                                {
                                    // Report on the date read
                                    var dateRead = dr.GetDateTime(kvp.Key);
                                    // Years before 1753 are errors and years 1753 to 1898 are
                                    // warnings. For example 01/01/1700 logs an error, 15/06/1850
                                    // logs a warning, and any date in 1899 or later logs nothing.
                                    // The 1753 bound matches the earliest date the SQL Server
                                    // datetime type can store.
                                    if (dateRead.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("nparm", dr, "Invalid date '" + dateRead.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("nparm", dr, "Suspect date '" + dateRead.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            #endregion

                            #region Check for Empty Strings

                            // Evaluated once per row before the empty-value checks. When the state
                            // column exists and its text is exactly "2", the empty-value findings
                            // for id, datecreated, datemodified and state are downgraded from
                            // errors to warnings. The Contains test guards the name lookup so a
                            // table without state never reads it.
                            var _stateIsPosted = fieldNames.Contains("state") && dr["state"].ToString() == "2";

                            // Entries run in list order, so for one row the messages appear in the
                            // order the columns were added above.
                            foreach (var kvp in emptyStringFields)
                            {
                                // Skips any column whose earlier float or real read threw
                                // InvalidOperationException in this same row.
                                if (!floatAndRealNonNullableErrorFields.Contains(kvp.Value))
                                {
                                    // Each case applies its own rule checks; a column name with no
                                    // case here would be listed but silently produce no checks.
                                    switch (kvp.Value)
                                    {
                                        case "id":
                                            #region id
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyString))
                                            {
                                                // A null id always counts as empty; an id of 0
                                                // counts only outside a pre-migration check, so a
                                                // pre-migration run accepts zero ids.
                                                if (dr.IsDBNull(kvp.Key) || (dr.GetInt32Safe(kvp.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // Same message text in both branches; only the
                                                    // severity changes with _stateIsPosted.
                                                    if (_stateIsPosted)
                                                        HealthCheckerFeedback.LogTableWarning("nparm", dr, @"Field 'nparm.id' value is empty but should have a value", "id", "Id", logTitle);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nparm", dr, @"Field 'nparm.id' value is empty but should have a value", "id", "Id", logTitle);
                                                    logTitle = false;
                                                }
                                            }
                                            break;
                                        #endregion

                                        case "datecreated":
                                            #region datecreated
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyString))
                                            {
                                                // Empty means null or equal to VariantBlankDate; any
                                                // other date, however old, passes this check and is
                                                // left to the date check above.
                                                if (dr.IsDBNull(kvp.Key) || dr.GetDateTime(kvp.Key) == VariantBlankDate)
                                                {
                                                    if (_stateIsPosted)
                                                        HealthCheckerFeedback.LogTableWarning("nparm", dr, @"Field 'nparm.datecreated' value is empty but should have a value", "id", "Id", logTitle);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nparm", dr, @"Field 'nparm.datecreated' value is empty but should have a value", "id", "Id", logTitle);
                                                    logTitle = false;
                                                }
                                            }
                                            break;
                                        #endregion

                                        case "datemodified":
                                            #region datemodified
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyString))
                                            {
                                                if (dr.IsDBNull(kvp.Key) || dr.GetDateTime(kvp.Key) == VariantBlankDate)
                                                {
                                                    if (_stateIsPosted)
                                                        HealthCheckerFeedback.LogTableWarning("nparm", dr, @"Field 'nparm.datemodified' value is empty but should have a value", "id", "Id", logTitle);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nparm", dr, @"Field 'nparm.datemodified' value is empty but should have a value", "id", "Id", logTitle);
                                                    logTitle = false;
                                                }
                                            }
                                            break;
                                        #endregion

                                        case "state":
                                            #region state
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyString))
                                            {
                                                // Null or 0 counts as empty for state. A row with
                                                // state 0 is not treated as posted, so this finding
                                                // is always logged as an error rather than a
                                                // warning.
                                                if (dr.IsDBNull(kvp.Key) || dr.GetInt16Safe(kvp.Key) == 0)
                                                {
                                                    if (_stateIsPosted)
                                                        HealthCheckerFeedback.LogTableWarning("nparm", dr, @"Field 'nparm.state' value is empty but should have a value", "id", "Id", logTitle);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nparm", dr, @"Field 'nparm.state' value is empty but should have a value", "id", "Id", logTitle);
                                                    logTitle = false;
                                                }
                                            }
                                            break;
                                        #endregion

                                        case "np_periods":
                                            #region np_periods

                                            // np_periods has two tiers on each side: below 1 is a
                                            // warning and below -9 is an error, so a value under
                                            // -9 logs both. For example -5 gives one warning,
                                            // while -12 gives the warning and the error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!dr.IsDBNull(kvp.Key))
                                                {
                                                    var valueToCheck = dr.GetDecimalSafe(kvp.Key);
                                                    var minVal = 1.00M;
                                                    // Zero is exempt from every range check in this
                                                    // switch, so a value of 0 never triggers a minimum
                                                    // or maximum message even where the minimum is 1.
                                                    if (valueToCheck != 0M && dr.FieldValueIsLess(kvp.Key, minVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nparm", dr, $@"Field 'nparm.np_periods' value '{valueToCheck}' is less than the expected minimum value '1' for this field", "id", "Id", logTitle);
                                                        logTitle = false;
                                                    }
                                                }
                                            }

                                            // Re-reads the same value rather than reusing the one
                                            // above, because each rule block stands alone and may
                                            // run without the others.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!dr.IsDBNull(kvp.Key))
                                                {
                                                    var valueToCheck = dr.GetDecimalSafe(kvp.Key);
                                                    var minVal = -9.00M;
                                                    if (valueToCheck != 0M && dr.FieldValueIsLess(kvp.Key, minVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nparm", dr, $@"Field 'nparm.np_periods' value '{valueToCheck}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", logTitle);
                                                        logTitle = false;
                                                    }
                                                }
                                            }

                                            // Above 24 is a warning; together with the block
                                            // below, 30 gives only this warning, while 120 gives
                                            // this warning and the error for exceeding 99.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!dr.IsDBNull(kvp.Key))
                                                {
                                                    var valueToCheck = dr.GetDecimalSafe(kvp.Key);
                                                    var maxVal = 24.00M;
                                                    if (valueToCheck != 0M && dr.FieldValueIsGreater(kvp.Key, maxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nparm", dr, $@"Field 'nparm.np_periods' value '{valueToCheck}' is greater than the expected maximum value '24' for this field", "id", "Id", logTitle);
                                                        logTitle = false;
                                                    }
                                                }
                                            }

                                            // Hard limit for what the column should hold; values
                                            // over 99 always also exceeded 24 and so produce both
                                            // messages.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!dr.IsDBNull(kvp.Key))
                                                {
                                                    var valueToCheck = dr.GetDecimalSafe(kvp.Key);
                                                    var maxVal = 99.00M;
                                                    if (valueToCheck != 0M && dr.FieldValueIsGreater(kvp.Key, maxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nparm", dr, $@"Field 'nparm.np_periods' value '{valueToCheck}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", logTitle);
                                                        logTitle = false;
                                                    }
                                                }
                                            }

                                            break;

                                        #endregion

                                        case "np_perno":
                                            #region np_perno

                                            // np_perno has only the hard limits of -9 and 99, both
                                            // logged as errors; there is no softer warning tier as
                                            // for np_periods.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!dr.IsDBNull(kvp.Key))
                                                {
                                                    var valueToCheck = dr.GetDecimalSafe(kvp.Key);
                                                    var minVal = -9.00M;
                                                    if (valueToCheck != 0M && dr.FieldValueIsLess(kvp.Key, minVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nparm", dr, $@"Field 'nparm.np_perno' value '{valueToCheck}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", logTitle);
                                                        logTitle = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!dr.IsDBNull(kvp.Key))
                                                {
                                                    var valueToCheck = dr.GetDecimalSafe(kvp.Key);
                                                    var maxVal = 99.00M;
                                                    if (valueToCheck != 0M && dr.FieldValueIsGreater(kvp.Key, maxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nparm", dr, $@"Field 'nparm.np_perno' value '{valueToCheck}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", logTitle);
                                                        logTitle = false;
                                                    }
                                                }
                                            }

                                            break;

                                        #endregion

                                        case "np_year":
                                            #region np_year

                                            // Limits for np_year are -999 and 9999; a non-zero
                                            // value outside either bound is an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!dr.IsDBNull(kvp.Key))
                                                {
                                                    var valueToCheck = dr.GetDecimalSafe(kvp.Key);
                                                    var minVal = -999.00M;
                                                    if (valueToCheck != 0M && dr.FieldValueIsLess(kvp.Key, minVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nparm", dr, $@"Field 'nparm.np_year' value '{valueToCheck}' is less than the allowed minimum value '-999' that should be stored in the database field", "id", "Id", logTitle);
                                                        logTitle = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!dr.IsDBNull(kvp.Key))
                                                {
                                                    var valueToCheck = dr.GetDecimalSafe(kvp.Key);
                                                    var maxVal = 9999.00M;
                                                    if (valueToCheck != 0M && dr.FieldValueIsGreater(kvp.Key, maxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nparm", dr, $@"Field 'nparm.np_year' value '{valueToCheck}' is greater than the allowed maximum value '9999' that should be stored in the database field", "id", "Id", logTitle);
                                                        logTitle = false;
                                                    }
                                                }
                                            }

                                            break;

                                        #endregion

                                        case "np_nexjrnl":
                                            #region np_nexjrnl

                                            // The lower bound -9999999 has one fewer digit than
                                            // the upper bound 99999999, so the allowed negative
                                            // range is narrower than the positive one.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!dr.IsDBNull(kvp.Key))
                                                {
                                                    var valueToCheck = dr.GetDecimalSafe(kvp.Key);
                                                    var minVal = -9999999.00M;
                                                    if (valueToCheck != 0M && dr.FieldValueIsLess(kvp.Key, minVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nparm", dr, $@"Field 'nparm.np_nexjrnl' value '{valueToCheck}' is less than the allowed minimum value '-9999999' that should be stored in the database field", "id", "Id", logTitle);
                                                        logTitle = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!dr.IsDBNull(kvp.Key))
                                                {
                                                    var valueToCheck = dr.GetDecimalSafe(kvp.Key);
                                                    var maxVal = 99999999.00M;
                                                    if (valueToCheck != 0M && dr.FieldValueIsGreater(kvp.Key, maxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nparm", dr, $@"Field 'nparm.np_nexjrnl' value '{valueToCheck}' is greater than the allowed maximum value '99999999' that should be stored in the database field", "id", "Id", logTitle);
                                                        logTitle = false;
                                                    }
                                                }
                                            }

                                            break;

                                        #endregion

                                        case "np_retain":
                                            #region np_retain

                                            // With a minimum of 0 and zero itself exempt, this
                                            // check fires only for negative values; the maximum
                                            // below allows up to 9.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!dr.IsDBNull(kvp.Key))
                                                {
                                                    var valueToCheck = dr.GetDecimalSafe(kvp.Key);
                                                    var minVal = 0.00M;
                                                    if (valueToCheck != 0M && dr.FieldValueIsLess(kvp.Key, minVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nparm", dr, $@"Field 'nparm.np_retain' value '{valueToCheck}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Id", logTitle);
                                                        logTitle = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!dr.IsDBNull(kvp.Key))
                                                {
                                                    var valueToCheck = dr.GetDecimalSafe(kvp.Key);
                                                    var maxVal = 9.00M;
                                                    if (valueToCheck != 0M && dr.FieldValueIsGreater(kvp.Key, maxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nparm", dr, $@"Field 'nparm.np_retain' value '{valueToCheck}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Id", logTitle);
                                                        logTitle = false;
                                                    }
                                                }
                                            }

                                            break;

                                        #endregion

                                        case "np_keepimg":

                                            #region np_keepimg

                                            // Same 0 to 9 limits as np_retain, so only negative
                                            // values or values above 9 are reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!dr.IsDBNull(kvp.Key))
                                                {
                                                    var valueToCheck = dr.GetDecimalSafe(kvp.Key);
                                                    var minVal = 0.00M;
                                                    if (valueToCheck != 0M && dr.FieldValueIsLess(kvp.Key, minVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nparm", dr, $@"Field 'nparm.np_keepimg' value '{valueToCheck}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Id", logTitle);
                                                        logTitle = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!dr.IsDBNull(kvp.Key))
                                                {
                                                    var valueToCheck = dr.GetDecimalSafe(kvp.Key);
                                                    var maxVal = 9.00M;
                                                    if (valueToCheck != 0M && dr.FieldValueIsGreater(kvp.Key, maxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nparm", dr, $@"Field 'nparm.np_keepimg' value '{valueToCheck}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Id", logTitle);
                                                        logTitle = false;
                                                    }
                                                }
                                            }

                                            break;

                                        #endregion

                                        case "np_keepimp":

                                            #region np_keepimp

                                            // Limits -9 to 99, the same bounds used for np_perno.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!dr.IsDBNull(kvp.Key))
                                                {
                                                    var valueToCheck = dr.GetDecimalSafe(kvp.Key);
                                                    var minVal = -9.00M;
                                                    if (valueToCheck != 0M && dr.FieldValueIsLess(kvp.Key, minVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nparm", dr, $@"Field 'nparm.np_keepimp' value '{valueToCheck}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", logTitle);
                                                        logTitle = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!dr.IsDBNull(kvp.Key))
                                                {
                                                    var valueToCheck = dr.GetDecimalSafe(kvp.Key);
                                                    var maxVal = 99.00M;
                                                    if (valueToCheck != 0M && dr.FieldValueIsGreater(kvp.Key, maxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nparm", dr, $@"Field 'nparm.np_keepimp' value '{valueToCheck}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", logTitle);
                                                        logTitle = false;
                                                    }
                                                }
                                            }

                                            break;

                                        #endregion

                                        case "np_peid":
                                            #region np_peid

                                            // Limits -999999999 and 9999999999 are compared as
                                            // decimals, so the upper bound is not restricted by
                                            // the range of a 32-bit integer.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!dr.IsDBNull(kvp.Key))
                                                {
                                                    var valueToCheck = dr.GetDecimalSafe(kvp.Key);
                                                    var minVal = -999999999.00M;
                                                    if (valueToCheck != 0M && dr.FieldValueIsLess(kvp.Key, minVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nparm", dr, $@"Field 'nparm.np_peid' value '{valueToCheck}' is less than the allowed minimum value '-999999999' that should be stored in the database field", "id", "Id", logTitle);
                                                        logTitle = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!dr.IsDBNull(kvp.Key))
                                                {
                                                    var valueToCheck = dr.GetDecimalSafe(kvp.Key);
                                                    var maxVal = 9999999999.00M;
                                                    if (valueToCheck != 0M && dr.FieldValueIsGreater(kvp.Key, maxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nparm", dr, $@"Field 'nparm.np_peid' value '{valueToCheck}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", "id", "Id", logTitle);
                                                        logTitle = false;
                                                    }
                                                }
                                            }

                                            break;

                                            #endregion
                                    }
                                }
                            }

                            #endregion
                        }
                        // Closes the reader whether the loop ended on the last row or by
                        // cancellation, before the duplicate query opens a second reader.
                        dr.Close();
                        dr = null;
                    }

                    // Closes the timing entry opened before the scan; it is logged whether or not
                    // any rows were read.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.nparm,Summary,Invalid values");
                }

                #region Check for Duplicates

                // The start and end times are logged whenever the rule is on, even when the inner
                // conditions skip the query.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nparm,Summary,Duplicates");
                    // The query is skipped after a cancel, during a pre-migration check, or when
                    // the table has no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row per id value that occurs more than once, so each
                        // repeated id is reported once regardless of how many copies exist.
                        var dr = Database.GetDataReader("SELECT [id], count(*) FROM [nparm] GROUP BY [id] HAVING count(*) > 1", "nparm");
                        if (dr != null)
                        {
                            // A counter rather than a flag: the title is flagged for the first row
                            // and again each time the counter wraps.
                            var logTitle = 0;
                            while (dr.Read())
                            {
                                // The message names the repeated value read from the grouped row
                                // through GetExpression.
                                HealthCheckerFeedback.LogTableError("nparm", dr, @"Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", logTitle == 0);
                                logTitle++;
                                // After 100000 reported ids the counter returns to 0, so the next
                                // entry is flagged as a title again, splitting very long reports
                                // into batches.
                                if (logTitle == 100000) logTitle = 0;
                            }
                            // Closes the grouped reader before the phase ends.
                            dr.Close();
                            dr = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.nparm,Summary,Duplicates");
                }
                #endregion
            }
            // Reached on every path, including when the table is missing, so each LogPhaseStart
            // above has a matching end.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
