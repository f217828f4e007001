/*
 * Checks every row of the sparm table in one company database and reports what it finds as errors
 * or warnings through HealthCheckerFeedback. The method first reads the table's column names and
 * builds three lists from them: columns to read-test, date columns with their positions, and
 * columns that get per-field checks. One SELECT * pass then walks the rows, running the read test,
 * the date test and a switch of per-column checks on each row, with every check gated by
 * DoCheckRule. A separate GROUP BY query afterwards reports id values that occur more than once. A
 * cancel is noticed between rows and before the duplicate query, and the phase start and end
 * bracket all of this work.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Data.SqlClient;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker
    {
        #region TABLE - sparm

        /// <summary>
        /// Validates the sparm table when it exists: it flags unexpected columns, unreadable
        /// values, old or invalid dates, empty key values, unrecognised codes, out-of-range numbers
        /// and duplicate ids. Phase start and end are always logged, even when the table is
        /// missing.
        /// </summary>
        private void ValidateTable_sparm()
        {
            // The three arguments label this phase in the feedback log. The matching LogPhaseEnd
            // sits after the table-exists block rather than inside it, so a call that returns
            // normally opens and closes one phase whatever the table holds, including the case
            // where sparm is absent and nothing else is logged in between.
            HealthCheckerFeedback.LogPhaseStart("Table sparm", "sparm", "Options");

            // If table exists
            if (Database.DoesTableExist("sparm"))
            {
                // Every later step is built from this array. Contains decides which checks exist
                // at all, and GetArrayIndex turns a name into the position that is later passed
                // straight to the reader's typed getters and IsDBNull. If a column is absent from
                // the array, none of the lists below mention it and no check for it can run,
                // whatever rules are enabled.
                string[] fieldNames = Database.GetAllFieldNames("sparm");
                // List of fields that can be found in table but we don't expect
                List<string> unexpectedFieldNames = new List<string>();
                // List of Date fields (used to check versus minimum dates usually 01/01/1753)
                List<KeyValuePair<int, string>> dateFieldsInfo = new List<KeyValuePair<int, string>>();
                // List of the indexes to the table fields
                List<KeyValuePair<int, string>> fieldNamesInfo = null;

                // - Check for fields in the table we are not expecting to find
                if (DoCheckRule(HealthCheckerRuleTypes.MissingOrUnexpectedTableFields))
                {
                    // These columns are also added to fieldNamesInfo below. When present they get
                    // the read test and then the range checks in the switch.
                    if (fieldNames.Contains("id")) unexpectedFieldNames.Add("id");
                    // The columns read-tested here are id and the numeric settings columns. The
                    // single-character code columns (sp_advance, sp_zero, sp_cost, sp_statcr,
                    // sp_slcntr), state and the two date columns are not in this list. A value in
                    // one of those that cannot be converted is therefore first met inside the
                    // switch, not in the guarded read test.
                    if (fieldNames.Contains("sp_set1pct")) unexpectedFieldNames.Add("sp_set1pct");
                    if (fieldNames.Contains("sp_set1day")) unexpectedFieldNames.Add("sp_set1day");
                    if (fieldNames.Contains("sp_set2pct")) unexpectedFieldNames.Add("sp_set2pct");
                    if (fieldNames.Contains("sp_set2day")) unexpectedFieldNames.Add("sp_set2day");
                    if (fieldNames.Contains("sp_retain")) unexpectedFieldNames.Add("sp_retain");
                    if (fieldNames.Contains("sp_letter")) unexpectedFieldNames.Add("sp_letter");
                    if (fieldNames.Contains("sp_retzoom")) unexpectedFieldNames.Add("sp_retzoom");
                    // sp_dlmeth is listed here alongside the range columns. If its value fails
                    // here with an InvalidOperationException, the field name goes into
                    // fieldsAddedToErrors for that row, and the switch then skips its code check
                    // as well as both of its range checks.
                    if (fieldNames.Contains("sp_dlmeth")) unexpectedFieldNames.Add("sp_dlmeth");
                    if (fieldNames.Contains("sp_dldays1")) unexpectedFieldNames.Add("sp_dldays1");
                    if (fieldNames.Contains("sp_dldays2")) unexpectedFieldNames.Add("sp_dldays2");
                    if (fieldNames.Contains("sp_dldays3")) unexpectedFieldNames.Add("sp_dldays3");
                    // Each test is independent, so any subset of these columns may be present.
                    // Missing ones are simply not added, and the read-test loop in the scan only
                    // visits names that were added here.
                    if (fieldNames.Contains("sp_dhist")) unexpectedFieldNames.Add("sp_dhist");
                    if (fieldNames.Contains("sp_perdday")) unexpectedFieldNames.Add("sp_perdday");
                    if (fieldNames.Contains("sp_defcrlm")) unexpectedFieldNames.Add("sp_defcrlm");
                    if (fieldNames.Contains("sp_retcred")) unexpectedFieldNames.Add("sp_retcred");
                    // When the MissingOrUnexpectedTableFields rule is switched off, the list stays
                    // empty. The read test then does no work, and the progress counter, which is
                    // only advanced inside that loop, never moves, so no batch messages are logged
                    // during the scan.
                    if (fieldNames.Contains("sp_adjsvmt")) unexpectedFieldNames.Add("sp_adjsvmt");
                }

                // - Get the data types and fields of date field and save the field list array index
                if (DoCheckRule(HealthCheckerRuleTypes.ExpiredOrOldDates))
                {
                    // Date columns are listed only when the old-dates rule is on. With the rule
                    // off, the date loop in the scan does nothing.
                    if (fieldNames.Contains("datecreated")) dateFieldsInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                    // The key is the column's position in fieldNames, used later as the reader
                    // ordinal, and the value is the name shown in the message. A date column can
                    // therefore get both the old-date check from this list and the empty-value
                    // check from fieldNamesInfo on the same row, and each is logged separately.
                    if (fieldNames.Contains("datemodified")) dateFieldsInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                }

                // Save the field lists array index
                fieldNamesInfo = new List<KeyValuePair<int, string>>();
                // This list is built whatever rules are enabled. Each switch case checks its own
                // rule per record, so a column absent from the table is never read.
                if (fieldNames.Contains("id")) fieldNamesInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                // Entries are added in this fixed order, and the switch visits them in the same
                // order. For one row, findings are therefore logged id first, then the two dates,
                // state and the sp_ columns in the sequence written here, not in the order the
                // table stores its columns.
                if (fieldNames.Contains("datecreated")) fieldNamesInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) fieldNamesInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                // state is listed here for its own empty-value check. The isUserAdministering test
                // inside the scan does not use this entry; it reads state through the reader's
                // name indexer, guarded by its own Contains test, so that test works whether or
                // not the empty-value rule is enabled.
                if (fieldNames.Contains("state")) fieldNamesInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("sp_set1pct")) fieldNamesInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sp_set1pct"), "sp_set1pct"));
                if (fieldNames.Contains("sp_set1day")) fieldNamesInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sp_set1day"), "sp_set1day"));
                if (fieldNames.Contains("sp_set2pct")) fieldNamesInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sp_set2pct"), "sp_set2pct"));
                if (fieldNames.Contains("sp_set2day")) fieldNamesInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sp_set2day"), "sp_set2day"));
                // sp_advance and the other single-letter code columns are added only to this list.
                // They get no read test, so the switch is the first place their values are read,
                // using GetStringSafe at the stored ordinal.
                if (fieldNames.Contains("sp_advance")) fieldNamesInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sp_advance"), "sp_advance"));
                if (fieldNames.Contains("sp_zero")) fieldNamesInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sp_zero"), "sp_zero"));
                if (fieldNames.Contains("sp_retain")) fieldNamesInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sp_retain"), "sp_retain"));
                if (fieldNames.Contains("sp_letter")) fieldNamesInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sp_letter"), "sp_letter"));
                // sp_cost is another code-only column. Its only check is the empty/N/Y test in the
                // switch, run when the UnrecognizedCodes rule is enabled.
                if (fieldNames.Contains("sp_cost")) fieldNamesInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sp_cost"), "sp_cost"));
                if (fieldNames.Contains("sp_retzoom")) fieldNamesInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sp_retzoom"), "sp_retzoom"));
                if (fieldNames.Contains("sp_statcr")) fieldNamesInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sp_statcr"), "sp_statcr"));
                if (fieldNames.Contains("sp_slcntr")) fieldNamesInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sp_slcntr"), "sp_slcntr"));
                // sp_dlmeth gets three checks in the switch: a code check and the two range
                // checks. They run one after another on the same value without sharing results, so
                // a single stored value can produce more than one finding on a row.
                if (fieldNames.Contains("sp_dlmeth")) fieldNamesInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sp_dlmeth"), "sp_dlmeth"));
                if (fieldNames.Contains("sp_dldays1")) fieldNamesInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sp_dldays1"), "sp_dldays1"));
                if (fieldNames.Contains("sp_dldays2")) fieldNamesInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sp_dldays2"), "sp_dldays2"));
                if (fieldNames.Contains("sp_dldays3")) fieldNamesInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sp_dldays3"), "sp_dldays3"));
                // The sp_dldays columns, sp_dhist and sp_perdday all share the same bounds in the
                // switch, -99 to 999, reported as errors. Each keeps its own case, so changing one
                // column's bounds does not affect the others.
                if (fieldNames.Contains("sp_dhist")) fieldNamesInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sp_dhist"), "sp_dhist"));
                if (fieldNames.Contains("sp_perdday")) fieldNamesInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sp_perdday"), "sp_perdday"));
                if (fieldNames.Contains("sp_defcrlm")) fieldNamesInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sp_defcrlm"), "sp_defcrlm"));
                if (fieldNames.Contains("sp_retcred")) fieldNamesInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sp_retcred"), "sp_retcred"));
                // After this point the list is not null even when none of the named columns
                // exists; it is then empty, and the foreach over it in the scan does nothing for
                // any row.
                if (fieldNames.Contains("sp_adjsvmt")) fieldNamesInfo.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sp_adjsvmt"), "sp_adjsvmt"));

                // The full-table scan is skipped only when no column is listed for any check.
                // fieldNamesInfo is always created just above, so the null tests on it never fail.
                if (unexpectedFieldNames.Count > 0 || (dateFieldsInfo != null && dateFieldsInfo.Count > 0) || (fieldNamesInfo != null && fieldNamesInfo.Count > 0))
                {
                    // This message is logged once per table, before the reader is opened. Later
                    // progress messages repeat this text with a batch number appended, so a log
                    // reader can follow the scan's progress through a large table.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same key string is passed to LogEndTime after the scan. The two calls
                    // belong together, so a rename of one needs the same rename of the other.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.sparm,Summary,Invalid values");

                    // The ordinals in dateFieldsInfo and fieldNamesInfo come from
                    // GetAllFieldNames. They are used directly against this reader, so SELECT *
                    // must return the columns in that same order.
                    SqlDataReader dataReader = Database.GetDataReader("SELECT * FROM [sparm]", "sparm");
                    // GetDataReader can return null, and the code checks for that. In that case no
                    // row is examined and no finding is logged, but the end time below is still
                    // recorded because it sits outside this guard.
                    if (dataReader != null)
                    {
                        // recordReadCount and batchCount only drive progress messages. They play
                        // no part in deciding which findings are logged or at what severity.
                        int recordReadCount = 0;
                        // This flag is declared outside the row loop and starts true. Every
                        // finding sets it to false and nothing in this method sets it back to
                        // true, so after the first finding anywhere in the table, every later
                        // LogTableError and LogTableWarning call in the scan that takes this
                        // argument receives false.
                        bool continueCheckingRecord = true;
                        // batchCount only grows. It numbers the progress messages 1, 2, 3 and so
                        // on, across the whole scan.
                        int batchCount = 0;
                        // Each read test overwrites this string with the converted text. Nothing
                        // in the method logs or otherwise uses it; the assignment only gives the
                        // read something to land in.
                        string batchMsg = string.Empty;
                        // Cancellation is tested before each Read, so a cancel stops the scan
                        // between records. The reader is still closed below.
                        while ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (dataReader.Read() == true))
                        {
                            // This list is created fresh for every row. A field that failed to
                            // read on one row is therefore still checked by the switch on the next
                            // row, where its value may be fine.
                            List<string> fieldsAddedToErrors = new List<string>();
                            // - Check table fields we did not expect to find
                            foreach (string field in unexpectedFieldNames)
                            {
                                // The value is read only to prove it can be converted; the text
                                // itself is not used.
                                try { batchMsg = dataReader[field].ToString(); }
                                catch (InvalidOperationException ex)
                                    {
                                        // An overflowing decimal in SQL Server raises an
                                        // InvalidOperationException with this message. It gets a
                                        // friendlier explanation; any other
                                        // InvalidOperationException reports the raw message.
                                        if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                            HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Cannot read value from 'sparm.{field}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", continueCheckingRecord);
                                        else
                                            HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Cannot read value from 'sparm.{field}'. Reason: {ex.Message}.", "id", "Unique ID", continueCheckingRecord);
                                        // Fields recorded here are skipped by the switch below, so
                                        // a value that cannot be read is not read again there. The
                                        // general catch does not record the field, so such a field
                                        // is still visited by the switch.
                                        fieldsAddedToErrors.Add(field);
                                        continueCheckingRecord = false;
                                    }
                                catch (Exception ex)
                                    {
                                        // Any other exception type is logged with its raw message.
                                        // This handler must stay after the
                                        // InvalidOperationException handler, because
                                        // InvalidOperationException derives from Exception and C#
                                        // rejects a specific catch placed after a general one.
                                        HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Cannot read value from 'sparm.{field}'. Reason: {ex.Message}.", "id", "Unique ID", continueCheckingRecord);
                                        // The flag is cleared here as in the branch above, so
                                        // later findings in the scan carry false whichever catch
                                        // ran first.
                                        continueCheckingRecord = false;
                                    }

                                // This increment sits inside the foreach over
                                // unexpectedFieldNames, so it counts field reads, not rows. For
                                // example, with 4 unexpected fields present, 25000 rows bring it
                                // to 100000 and trigger batch 1; with 1 such field, it takes
                                // 100000 rows; with none, the counter never moves.
                                recordReadCount++;
                                // A progress message is logged after every 100000 increments, and
                                // then the counter restarts.
                                if (recordReadCount == 100000)
                                {
                                    // batchCount is increased before the message is built, so the
                                    // first message reads batch 1, not batch 0.
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchCount}");
                                    // Resetting to zero, rather than taking a remainder, keeps the
                                    // test above an exact comparison with 100000. The next message
                                    // appears after another 100000 increments.
                                    recordReadCount = 0;
                                }
                            }

                            // - Check for invalid date values (SQL uses 01/01/1753 as the minimum date for MS-SQL)
                            foreach (KeyValuePair<int, string> info in dateFieldsInfo)
                            {
                                // Only dates before 1899 are examined, and the value is read
                                // twice. For example, a year of 1700 is logged as an error because
                                // it is before 1753, while a year of 1800 is only a warning. A
                                // null date is never reported here; the empty-value checks below
                                // handle nulls.
                                if (!dataReader.IsDBNull(info.Key) && dataReader.GetDateTime(info.Key).Year < 1899)
                                {
                                    // The value is read again instead of being kept from the
                                    // condition above. Both reads use the same ordinal on the same
                                    // row. The dd/MM/yyyy format puts the day first, so 5 March
                                    // 1700 is shown as 05/03/1700 in the message.
                                    DateTime date = dataReader.GetDateTime(info.Key);
                                    // The boundary years are exact: 1752 is an error, 1753 to 1898
                                    // are warnings, and 1899 or later gives nothing. Each date
                                    // column is checked on its own, so a row with both dates old
                                    // gets two findings. These calls pass true rather than
                                    // continueCheckingRecord and leave that flag unchanged.
                                    if (date.Year < 1753) HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Invalid date '{date.ToString("dd/MM/yyyy")}' in field '{info.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else HealthCheckerFeedback.LogTableWarning("sparm", dataReader, $"Suspect date '{date.ToString("dd/MM/yyyy")}' in field '{info.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // - If the state field exists and is set to 2 ('state' field denotes user is in the user directory admin screen) then just issue some warnings (in the following lines)
                            bool isUserAdministering = (fieldNames.Contains("state") && dataReader["state"].ToString() == "2" ? true : false);
                            // - Check all expected key fields for empty values
                            foreach (var fieldInfo in fieldNamesInfo)
                            {
                                // If the field is in the fields we couldn't read as a valid value then skip checking it for valid values
                                if (!fieldsAddedToErrors.Contains(fieldInfo.Value))
                                {
                                    // Each case reads the column by ordinal using the reader type
                                    // its check expects. Adding a column means adding it to the
                                    // list above as well as adding a case here.
                                    switch (fieldInfo.Value)
                                    {
                                        // id is read with GetInt32Safe at its ordinal from
                                        // fieldNamesInfo. Only the empty-value rule applies to it
                                        // in this scan; uniqueness is checked separately by the
                                        // GROUP BY query after the reader is closed.
                                        case "id":
                                            {
                                                // In the condition below, && binds tighter than ||.
                                                // A null id is therefore reported in every mode,
                                                // while an id of 0 is reported only when
                                                // IsPreMigrationHealthCheck is false. For example,
                                                // id 0 in a pre-migration check passes; id 0 in any
                                                // other check gives an error, or a warning when the
                                                // row's state is 2.
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_EmptyValues))
                                                {
                                                    // - Check for empty value
                                                    if (dataReader.IsDBNull(fieldInfo.Key) || dataReader.GetInt32Safe(fieldInfo.Key) == 0 && !IsPreMigrationHealthCheck)
                                                    {
                                                        // When state is 2, empty-value findings for this
                                                        // record are logged as warnings instead of errors.
                                                        if (isUserAdministering) HealthCheckerFeedback.LogTableWarning("sparm", dataReader, $"Field 'sparm.id' value is empty but should have a value", "id", "Unique ID", continueCheckingRecord);
                                                        else HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Field 'sparm.id' value is empty but should have a value", "id", "Unique ID", continueCheckingRecord);
                                                        // The flag is cleared after a warning as well as
                                                        // after an error, so it does not record which
                                                        // severity was logged.
                                                        continueCheckingRecord = false;
                                                    }
                                                }
                                            }
                                            // Each case ends with break after its braced block.
                                            // The braces give each case its own scope for the
                                            // locals value, lowestAllowedValue and
                                            // highestAllowedValue, which many cases declare under
                                            // the same names.
                                            break;
                                        // datecreated is checked here for emptiness and, when the
                                        // old-dates rule is on, for age in the date loop above. A
                                        // null date reaches only this check, because the date loop
                                        // tests IsDBNull before reading.
                                        case "datecreated":
                                            {
                                                // The test compares the DateTime for exact equality
                                                // with VariantBlankDate, so only that exact value,
                                                // or a null, counts as empty; any other date,
                                                // however old, is left to the date loop.
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_EmptyValues))
                                                {
                                                    // - Check for empty value
                                                    if (dataReader.IsDBNull(fieldInfo.Key) || dataReader.GetDateTime(fieldInfo.Key) == VariantBlankDate)
                                                    {
                                                        // A warning and an error here use the same table,
                                                        // row, key column and message; only the severity
                                                        // depends on isUserAdministering.
                                                        if (isUserAdministering) HealthCheckerFeedback.LogTableWarning("sparm", dataReader, $"Field 'sparm.datecreated' value is empty but should have a value", "id", "Unique ID", continueCheckingRecord);
                                                        else HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Field 'sparm.datecreated' value is empty but should have a value", "id", "Unique ID", continueCheckingRecord);
                                                        continueCheckingRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // datemodified gets the same empty-value rule as
                                        // datecreated, applied at its own ordinal, and the same
                                        // state-2 downgrade to a warning.
                                        case "datemodified":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_EmptyValues))
                                                {
                                                    // - Check for empty value
                                                    if (dataReader.IsDBNull(fieldInfo.Key) || dataReader.GetDateTime(fieldInfo.Key) == VariantBlankDate)
                                                    {
                                                        // As with datecreated, this finding and any old-date
                                                        // finding for the same column are logged
                                                        // independently for the same row.
                                                        if (isUserAdministering) HealthCheckerFeedback.LogTableWarning("sparm", dataReader, $"Field 'sparm.datemodified' value is empty but should have a value", "id", "Unique ID", continueCheckingRecord);
                                                        else HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Field 'sparm.datemodified' value is empty but should have a value", "id", "Unique ID", continueCheckingRecord);
                                                        continueCheckingRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // state is read with GetInt16Safe, and a null or a 0
                                        // counts as empty. A state of 2 is non-zero, so a row
                                        // marked as being administered is not reported here for
                                        // its own state.
                                        case "state":
                                            {
                                                // Only the empty-value rule applies to state; no
                                                // code or range check is made on it in this switch.
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_EmptyValues))
                                                {
                                                    // - Check for empty value
                                                    if (dataReader.IsDBNull(fieldInfo.Key) || dataReader.GetInt16Safe(fieldInfo.Key) == 0)
                                                    {
                                                        if (isUserAdministering) HealthCheckerFeedback.LogTableWarning("sparm", dataReader, $"Field 'sparm.state' value is empty but should have a value", "id", "Unique ID", continueCheckingRecord);
                                                        else HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Field 'sparm.state' value is empty but should have a value", "id", "Unique ID", continueCheckingRecord);
                                                        continueCheckingRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // sp_set1pct gets warnings only, with the widest bounds
                                        // among the warning checks, -9999 to 99999. The minimum
                                        // and maximum tests sit behind separate rule gates, so
                                        // either can run without the other.
                                        case "sp_set1pct":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_MinimumValues))
                                                {
                                                    // - Check against minimum value
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        // This decimal is used for the zero test and for the
                                                        // text of the message.
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        decimal lowestAllowedValue = new decimal(-9999);
                                                        // A zero value is never reported, whatever the
                                                        // range. The comparison uses the raw field through
                                                        // FieldValueIsLess, not the decimal read above. For
                                                        // example, -9999 passes and -10000 gives a warning.
                                                        // This field's range findings are warnings, not
                                                        // errors.
                                                        if (value != 0 && dataReader.FieldValueIsLess(fieldInfo.Key, lowestAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("sparm", dataReader, $"Field 'sparm.sp_set1pct' value '{value}' is less than the expected minimum value '{lowestAllowedValue}' for this field", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                                // The value is read a second time for the maximum
                                                // test. The two blocks share no state, so removing
                                                // or reordering one leaves the other's behaviour
                                                // unchanged.
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_MaximumValues))
                                                {
                                                    // - Check against maximum value
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        // For example, 99999 passes and 100000 gives a
                                                        // warning; 0 is never reported because of the value
                                                        // != 0 test.
                                                        decimal highestAllowedValue = new decimal(99999);
                                                        if (value != 0 && dataReader.FieldValueIsGreater(fieldInfo.Key, highestAllowedValue))
                                                        {
                                                            // One value cannot be both below -9999 and above
                                                            // 99999, so a single sp_set1pct value yields at most
                                                            // one range warning per row.
                                                            HealthCheckerFeedback.LogTableWarning("sparm", dataReader, $"Field 'sparm.sp_set1pct' value '{value}' is greater than the expected maximum value '{highestAllowedValue}' for this field", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        // sp_set1day reports errors rather than warnings, with
                                        // bounds -9 to 99.
                                        case "sp_set1day":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_MinimumValues))
                                                {
                                                    // - Check against minimum value
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        // Zero is exempt. For example, -9 passes and -10 is
                                                        // an error.
                                                        decimal lowestAllowedValue = new decimal(-9);
                                                        if (value != 0 && dataReader.FieldValueIsLess(fieldInfo.Key, lowestAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Field 'sparm.sp_set1day' value '{value}' is less than the allowed minimum value '{lowestAllowedValue}' that should be stored in the database field", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_MaximumValues))
                                                {
                                                    // - Check against maximum value
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        // For example, 99 passes and 100 is an error; 0 is
                                                        // skipped by the value != 0 test even though it lies
                                                        // inside the range anyway.
                                                        decimal highestAllowedValue = new decimal(99);
                                                        if (value != 0 && dataReader.FieldValueIsGreater(fieldInfo.Key, highestAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Field 'sparm.sp_set1day' value '{value}' is greater than the allowed maximum value '{highestAllowedValue}' that should be stored in the database field", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        // sp_set2pct repeats the sp_set1pct checks on its own
                                        // column: warnings, bounds -9999 to 99999, zero exempt.
                                        case "sp_set2pct":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_MinimumValues))
                                                {
                                                    // - Check against minimum value
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        decimal lowestAllowedValue = new decimal(-9999);
                                                        if (value != 0 && dataReader.FieldValueIsLess(fieldInfo.Key, lowestAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("sparm", dataReader, $"Field 'sparm.sp_set2pct' value '{value}' is less than the expected minimum value '{lowestAllowedValue}' for this field", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_MaximumValues))
                                                {
                                                    // - Check against maximum value
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        // For example, 100000 gives a warning and 99999
                                                        // passes.
                                                        decimal highestAllowedValue = new decimal(99999);
                                                        if (value != 0 && dataReader.FieldValueIsGreater(fieldInfo.Key, highestAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("sparm", dataReader, $"Field 'sparm.sp_set2pct' value '{value}' is greater than the expected maximum value '{highestAllowedValue}' for this field", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        // sp_set2day repeats the sp_set1day checks on its own
                                        // column: errors, bounds -9 to 99, zero exempt.
                                        case "sp_set2day":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_MinimumValues))
                                                {
                                                    // - Check against minimum value
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        decimal lowestAllowedValue = new decimal(-9);
                                                        if (value != 0 && dataReader.FieldValueIsLess(fieldInfo.Key, lowestAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Field 'sparm.sp_set2day' value '{value}' is less than the allowed minimum value '{lowestAllowedValue}' that should be stored in the database field", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_MaximumValues))
                                                {
                                                    // - Check against maximum value
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        // For example, 100 is an error and 99 passes.
                                                        decimal highestAllowedValue = new decimal(99);
                                                        if (value != 0 && dataReader.FieldValueIsGreater(fieldInfo.Key, highestAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Field 'sparm.sp_set2day' value '{value}' is greater than the allowed maximum value '{highestAllowedValue}' that should be stored in the database field", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        // For sp_advance the code check is the only check; no
                                        // minimum or maximum rule is applied to the string columns
                                        // in this switch.
                                        case "sp_advance":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_UnrecognizedCodes))
                                                {
                                                    // - Check against known codes
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        string value = dataReader.GetStringSafe(fieldInfo.Key);
                                                        // The comparison is exact and case-sensitive, so "y"
                                                        // or " Y" is reported. An empty string is accepted
                                                        // and a null is not checked.
                                                        if (value != "" && value != "N" && value != "Y")
                                                        {
                                                            // The list of recognised codes in the message text
                                                            // is written by hand; a change to the accepted
                                                            // values in the comparison above needs the same
                                                            // change in this text.
                                                            HealthCheckerFeedback.LogTableWarning("sparm", dataReader, $"Unrecognized code '{value.ToKeyDisplayText()}' in field 'sparm.{fieldInfo.Value}'. Recognized codes are '[Empty], N, Y'", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        // sp_zero uses the same empty/N/Y set as sp_advance. A
                                        // null is skipped by the IsDBNull test and an empty string
                                        // is accepted, so in effect both null and empty pass.
                                        case "sp_zero":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_UnrecognizedCodes))
                                                {
                                                    // - Check against known codes
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        string value = dataReader.GetStringSafe(fieldInfo.Key);
                                                        if (value != "" && value != "N" && value != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("sparm", dataReader, $"Unrecognized code '{value.ToKeyDisplayText()}' in field 'sparm.{fieldInfo.Value}'. Recognized codes are '[Empty], N, Y'", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        // sp_retain: errors, bounds -9 to 99, zero exempt. For
                                        // example, -10 and 100 are reported; -9 and 99 pass.
                                        case "sp_retain":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_MinimumValues))
                                                {
                                                    // - Check against minimum value
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        decimal lowestAllowedValue = new decimal(-9);
                                                        if (value != 0 && dataReader.FieldValueIsLess(fieldInfo.Key, lowestAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Field 'sparm.sp_retain' value '{value}' is less than the allowed minimum value '{lowestAllowedValue}' that should be stored in the database field", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_MaximumValues))
                                                {
                                                    // - Check against maximum value
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        decimal highestAllowedValue = new decimal(99);
                                                        if (value != 0 && dataReader.FieldValueIsGreater(fieldInfo.Key, highestAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Field 'sparm.sp_retain' value '{value}' is greater than the allowed maximum value '{highestAllowedValue}' that should be stored in the database field", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        // sp_letter has wider bounds than the other small
                                        // settings, -99 to 999, reported as errors.
                                        case "sp_letter":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_MinimumValues))
                                                {
                                                    // - Check against minimum value
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        // Zero is exempt. The allowed range is -99 to 999
                                                        // inclusive.
                                                        decimal lowestAllowedValue = new decimal(-99);
                                                        if (value != 0 && dataReader.FieldValueIsLess(fieldInfo.Key, lowestAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Field 'sparm.sp_letter' value '{value}' is less than the allowed minimum value '{lowestAllowedValue}' that should be stored in the database field", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_MaximumValues))
                                                {
                                                    // - Check against maximum value
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        // For example, 999 passes and 1000 is an error; -99
                                                        // passes and -100 is an error.
                                                        decimal highestAllowedValue = new decimal(999);
                                                        if (value != 0 && dataReader.FieldValueIsGreater(fieldInfo.Key, highestAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Field 'sparm.sp_letter' value '{value}' is greater than the allowed maximum value '{highestAllowedValue}' that should be stored in the database field", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        // sp_cost has the empty/N/Y code check only, reported as a
                                        // warning.
                                        case "sp_cost":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_UnrecognizedCodes))
                                                {
                                                    // - Check against known codes
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        string value = dataReader.GetStringSafe(fieldInfo.Key);
                                                        if (value != "" && value != "N" && value != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("sparm", dataReader, $"Unrecognized code '{value.ToKeyDisplayText()}' in field 'sparm.{fieldInfo.Value}'. Recognized codes are '[Empty], N, Y'", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        // sp_retzoom: errors, bounds -9 to 99, zero exempt.
                                        case "sp_retzoom":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_MinimumValues))
                                                {
                                                    // - Check against minimum value
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        decimal lowestAllowedValue = new decimal(-9);
                                                        if (value != 0 && dataReader.FieldValueIsLess(fieldInfo.Key, lowestAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Field 'sparm.sp_retzoom' value '{value}' is less than the allowed minimum value '{lowestAllowedValue}' that should be stored in the database field", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_MaximumValues))
                                                {
                                                    // - Check against maximum value
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        decimal highestAllowedValue = new decimal(99);
                                                        if (value != 0 && dataReader.FieldValueIsGreater(fieldInfo.Key, highestAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Field 'sparm.sp_retzoom' value '{value}' is greater than the allowed maximum value '{highestAllowedValue}' that should be stored in the database field", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        // sp_statcr has the empty/N/Y code check only, reported as
                                        // a warning; a lower-case y is reported.
                                        case "sp_statcr":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_UnrecognizedCodes))
                                                {
                                                    // - Check against known codes
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        string value = dataReader.GetStringSafe(fieldInfo.Key);
                                                        if (value != "" && value != "N" && value != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("sparm", dataReader, $"Unrecognized code '{value.ToKeyDisplayText()}' in field 'sparm.{fieldInfo.Value}'. Recognized codes are '[Empty], N, Y'", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        // sp_slcntr has the empty/N/Y code check only, reported as
                                        // a warning.
                                        case "sp_slcntr":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_UnrecognizedCodes))
                                                {
                                                    // - Check against known codes
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        string value = dataReader.GetStringSafe(fieldInfo.Key);
                                                        if (value != "" && value != "N" && value != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("sparm", dataReader, $"Unrecognized code '{value.ToKeyDisplayText()}' in field 'sparm.{fieldInfo.Value}'. Recognized codes are '[Empty], N, Y'", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        // Traced values for sp_dlmeth: 1 and 2 give nothing; 0
                                        // gives a code warning only; 5 gives a code warning only,
                                        // since 5 is inside 0 to 9; 10 gives a code warning and a
                                        // maximum error; -1 gives a code warning and a minimum
                                        // error.
                                        case "sp_dlmeth":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_UnrecognizedCodes))
                                                {
                                                    // - Check against known codes
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        // Only 1 and 2 are accepted here. A zero is reported
                                                        // as an unrecognised code even though the min/max
                                                        // checks below skip zero. A null is not checked.
                                                        if (value != 1 && value != 2)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("sparm", dataReader, $"Unrecognized code '{value.ToKeyDisplayText()}' in field 'sparm.{fieldInfo.Value}'. Recognized codes are '1, 2'", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_MinimumValues))
                                                {
                                                    // - Check against minimum value
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        // With a minimum of 0 and zero itself exempt, only
                                                        // negative values are reported here.
                                                        decimal lowestAllowedValue = new decimal(0);
                                                        if (value != 0 && dataReader.FieldValueIsLess(fieldInfo.Key, lowestAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Field 'sparm.sp_dlmeth' value '{value}' is less than the allowed minimum value '{lowestAllowedValue}' that should be stored in the database field", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_MaximumValues))
                                                {
                                                    // - Check against maximum value
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        // With a bound of 9, every value from 1 to 9 passes
                                                        // this test, so the stricter 1-or-2 limit comes only
                                                        // from the code check above.
                                                        decimal highestAllowedValue = new decimal(9);
                                                        if (value != 0 && dataReader.FieldValueIsGreater(fieldInfo.Key, highestAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Field 'sparm.sp_dlmeth' value '{value}' is greater than the allowed maximum value '{highestAllowedValue}' that should be stored in the database field", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        // sp_dldays1: errors, bounds -99 to 999, zero exempt.
                                        case "sp_dldays1":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_MinimumValues))
                                                {
                                                    // - Check against minimum value
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        decimal lowestAllowedValue = new decimal(-99);
                                                        if (value != 0 && dataReader.FieldValueIsLess(fieldInfo.Key, lowestAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Field 'sparm.sp_dldays1' value '{value}' is less than the allowed minimum value '{lowestAllowedValue}' that should be stored in the database field", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_MaximumValues))
                                                {
                                                    // - Check against maximum value
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        decimal highestAllowedValue = new decimal(999);
                                                        if (value != 0 && dataReader.FieldValueIsGreater(fieldInfo.Key, highestAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Field 'sparm.sp_dldays1' value '{value}' is greater than the allowed maximum value '{highestAllowedValue}' that should be stored in the database field", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        // sp_dldays2 uses the same bounds and severity as
                                        // sp_dldays1, on its own column.
                                        case "sp_dldays2":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_MinimumValues))
                                                {
                                                    // - Check against minimum value
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        decimal lowestAllowedValue = new decimal(-99);
                                                        if (value != 0 && dataReader.FieldValueIsLess(fieldInfo.Key, lowestAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Field 'sparm.sp_dldays2' value '{value}' is less than the allowed minimum value '{lowestAllowedValue}' that should be stored in the database field", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_MaximumValues))
                                                {
                                                    // - Check against maximum value
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        decimal highestAllowedValue = new decimal(999);
                                                        if (value != 0 && dataReader.FieldValueIsGreater(fieldInfo.Key, highestAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Field 'sparm.sp_dldays2' value '{value}' is greater than the allowed maximum value '{highestAllowedValue}' that should be stored in the database field", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        // sp_dldays3 uses the same bounds and severity as
                                        // sp_dldays1, on its own column.
                                        case "sp_dldays3":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_MinimumValues))
                                                {
                                                    // - Check against minimum value
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        decimal lowestAllowedValue = new decimal(-99);
                                                        if (value != 0 && dataReader.FieldValueIsLess(fieldInfo.Key, lowestAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Field 'sparm.sp_dldays3' value '{value}' is less than the allowed minimum value '{lowestAllowedValue}' that should be stored in the database field", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_MaximumValues))
                                                {
                                                    // - Check against maximum value
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        decimal highestAllowedValue = new decimal(999);
                                                        if (value != 0 && dataReader.FieldValueIsGreater(fieldInfo.Key, highestAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Field 'sparm.sp_dldays3' value '{value}' is greater than the allowed maximum value '{highestAllowedValue}' that should be stored in the database field", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        // sp_dhist: errors, bounds -99 to 999, zero exempt.
                                        case "sp_dhist":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_MinimumValues))
                                                {
                                                    // - Check against minimum value
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        decimal lowestAllowedValue = new decimal(-99);
                                                        if (value != 0 && dataReader.FieldValueIsLess(fieldInfo.Key, lowestAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Field 'sparm.sp_dhist' value '{value}' is less than the allowed minimum value '{lowestAllowedValue}' that should be stored in the database field", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_MaximumValues))
                                                {
                                                    // - Check against maximum value
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        decimal highestAllowedValue = new decimal(999);
                                                        if (value != 0 && dataReader.FieldValueIsGreater(fieldInfo.Key, highestAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Field 'sparm.sp_dhist' value '{value}' is greater than the allowed maximum value '{highestAllowedValue}' that should be stored in the database field", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        // sp_perdday: errors, bounds -99 to 999, zero exempt.
                                        case "sp_perdday":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_MinimumValues))
                                                {
                                                    // - Check against minimum value
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        decimal lowestAllowedValue = new decimal(-99);
                                                        if (value != 0 && dataReader.FieldValueIsLess(fieldInfo.Key, lowestAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Field 'sparm.sp_perdday' value '{value}' is less than the allowed minimum value '{lowestAllowedValue}' that should be stored in the database field", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_MaximumValues))
                                                {
                                                    // - Check against maximum value
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        decimal highestAllowedValue = new decimal(999);
                                                        if (value != 0 && dataReader.FieldValueIsGreater(fieldInfo.Key, highestAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Field 'sparm.sp_perdday' value '{value}' is greater than the allowed maximum value '{highestAllowedValue}' that should be stored in the database field", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        // sp_defcrlm has the widest bounds among the error checks.
                                        // Both bounds fit in an int, so new decimal(int)
                                        // represents them exactly.
                                        case "sp_defcrlm":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_MinimumValues))
                                                {
                                                    // - Check against minimum value
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        // Zero is exempt. The allowed range is -9999999 to
                                                        // 99999999 inclusive.
                                                        decimal lowestAllowedValue = new decimal(-9999999);
                                                        if (value != 0 && dataReader.FieldValueIsLess(fieldInfo.Key, lowestAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Field 'sparm.sp_defcrlm' value '{value}' is less than the allowed minimum value '{lowestAllowedValue}' that should be stored in the database field", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_MaximumValues))
                                                {
                                                    // - Check against maximum value
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        // For example, 99999999 passes and 100000000 is an
                                                        // error.
                                                        decimal highestAllowedValue = new decimal(99999999);
                                                        if (value != 0 && dataReader.FieldValueIsGreater(fieldInfo.Key, highestAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Field 'sparm.sp_defcrlm' value '{value}' is greater than the allowed maximum value '{highestAllowedValue}' that should be stored in the database field", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        // sp_retcred: errors, bounds -9 to 99, zero exempt.
                                        case "sp_retcred":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_MinimumValues))
                                                {
                                                    // - Check against minimum value
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        decimal lowestAllowedValue = new decimal(-9);
                                                        if (value != 0 && dataReader.FieldValueIsLess(fieldInfo.Key, lowestAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Field 'sparm.sp_retcred' value '{value}' is less than the allowed minimum value '{lowestAllowedValue}' that should be stored in the database field", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_MaximumValues))
                                                {
                                                    // - Check against maximum value
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        decimal highestAllowedValue = new decimal(99);
                                                        if (value != 0 && dataReader.FieldValueIsGreater(fieldInfo.Key, highestAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Field 'sparm.sp_retcred' value '{value}' is greater than the allowed maximum value '{highestAllowedValue}' that should be stored in the database field", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        // As a further trace for sp_adjsvmt, -1 gives a code
                                        // warning and a minimum error, because the minimum bound
                                        // is 0.
                                        case "sp_adjsvmt":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_UnrecognizedCodes))
                                                {
                                                    // - Check against known codes
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        // Only 0 and 1 are accepted as codes. The range
                                                        // checks below still run, so a value such as 5
                                                        // produces a code warning only, while 10 produces
                                                        // both a code warning and a maximum error.
                                                        if (value != 0 && value != 1)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("sparm", dataReader, $"Unrecognized code '{value.ToKeyDisplayText()}' in field 'sparm.{fieldInfo.Value}'. Recognized codes are '0, 1'", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_MinimumValues))
                                                {
                                                    // - Check against minimum value
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        // With a bound of 0 and zero exempt, any negative
                                                        // value is reported, for example -1.
                                                        decimal lowestAllowedValue = new decimal(0);
                                                        if (value != 0 && dataReader.FieldValueIsLess(fieldInfo.Key, lowestAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Field 'sparm.sp_adjsvmt' value '{value}' is less than the allowed minimum value '{lowestAllowedValue}' that should be stored in the database field", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_MaximumValues))
                                                {
                                                    // - Check against maximum value
                                                    if (!dataReader.IsDBNull(fieldInfo.Key))
                                                    {
                                                        decimal value = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                        decimal highestAllowedValue = new decimal(9);
                                                        if (value != 0 && dataReader.FieldValueIsGreater(fieldInfo.Key, highestAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Field 'sparm.sp_adjsvmt' value '{value}' is greater than the allowed maximum value '{highestAllowedValue}' that should be stored in the database field", "id", "Unique ID", continueCheckingRecord);
                                                            continueCheckingRecord = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed before the duplicate query opens another reader.
                        dataReader.Close();
                        // Clearing the local after Close leaves no usable reference to the closed
                        // reader in the rest of this block.
                        dataReader = null;
                    }

                    // This is paired with the start time above. It is logged even when the reader
                    // could not be opened.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.sparm,Summary,Invalid values");
                }

                // - Check for table duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    // The start and end times for this section are logged whenever the Duplicates
                    // rule is on, even when the condition below skips the query.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.sparm,Summary,Duplicates");
                    // The duplicate check is skipped after a cancel, during a pre-migration health
                    // check, or when there is no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        // The query returns no rows when all ids are distinct, so only repeated
                        // values reach the loop below.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each row returned is one id value that appears more than once, together
                        // with its count.
                        SqlDataReader dataReader = Database.GetDataReader("SELECT [id], count(*) FROM [sparm] GROUP BY [id] HAVING count(*) > 1", "sparm");
                        // As in the scan, a null reader skips the duplicate report without logging
                        // anything beyond the timing.
                        if (dataReader != null)
                        {
                            int recordReadCount = 0;
                            // This loop has no cancellation test, so once the query runs every
                            // duplicate group is read. Under SQL GROUP BY all NULL ids fall into
                            // one group, so several rows with a null id appear as a single
                            // duplicate entry.
                            while (dataReader.Read())
                            {
                                // The final flag is true only for the first row in each run of
                                // 100000, because of the reset below.
                                HealthCheckerFeedback.LogTableError("sparm", dataReader, $"Duplicate values '{dataReader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Unique ID", (recordReadCount == 0) ? true : false);
                                // For example, with 250000 duplicate groups the final argument is
                                // true for rows 1, 100001 and 200001 and false for all others.
                                recordReadCount++;
                                if (recordReadCount == 100000) recordReadCount = 0;
                            }
                            // The reader is closed inside the null guard, mirroring the scan
                            // above.
                            dataReader.Close();
                            dataReader = null;
                        }
                    }
                    // This call is paired with the LogStartTime above and sits inside the
                    // Duplicates gate, so neither is logged when that rule is off.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.sparm,Summary,Duplicates");
                }
            }
            // This is paired with the phase start and runs whether or not the table exists.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
