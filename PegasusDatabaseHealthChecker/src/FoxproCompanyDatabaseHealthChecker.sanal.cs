/*
 * Runs the integrity checks for the sanal table of a FoxPro company database and reports each
 * problem through HealthCheckerFeedback, tagged with the row's id. Once the table is known to
 * exist, it builds column lists from the table's real field names, filtered by which rule types
 * are switched on. It then reads the rows in one pass to test decimal readability, very old dates,
 * blank required fields, fixed code lists and numeric ranges. Separate queries follow for
 * duplicate ids and for child rows whose foreign keys have no parent in sname, ssale, ztax, vcomm,
 * vcntry, zxchg or cname. Each pass is wrapped in start and end timing calls and checks the shared
 * cancellation flag before it begins.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Tables
        /// <summary>
        /// Checks the sanal table in three stages that share only fieldNames and the rule switches:
        /// per-row value checks, a duplicate-id query, then one orphan query per parent table.
        /// Every stage tests for a column before it uses it. A table that lacks some columns is
        /// therefore checked only on the columns it has and raises no errors about the missing
        /// ones. Results are not returned; they go only to HealthCheckerFeedback.
        /// </summary>
        private void ValidateTable_sanal()
        {
            // Opens the feedback phase for this table. It is paired with LogPhaseEnd at the bottom
            // of the method, which runs even when the table does not exist, so the phase is always
            // closed.
            HealthCheckerFeedback.LogPhaseStart("Table sanal", "sanal", "Analysis");
            // When the table is absent, every check is skipped and only the phase start and end
            // are logged. No error is reported for the missing table.
            if (Database.DoesTableExist("sanal"))
            {
                // The live column list of sanal. It gates every column-specific check below and
                // supplies the positions used to build reader ordinals. A column named in the code
                // but missing here is silently left out of all checks.
                var fieldNames = Database.GetAllFieldNames("sanal");

                #region Variable Declaration
                // Names of the numeric columns that are read once per row only to see whether the
                // provider can convert them. These are kept as names rather than ordinals because
                // the read below is done by name.
                List<string> decimalColumns = new List<string>();
                // The list stays empty when InvalidValueChecks is off, so no readability test
                // runs. The required-value switch further down still reads these same columns
                // through its own typed getters.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueChecks))
                {
                    // id is also a numeric column, so it is included here. If its value cannot be
                    // read, it is added to invalidValueColumns and its empty-id check is skipped
                    // for that row.
                    if (fieldNames.Contains("id"))
                        decimalColumns.Add("id");
                    if (fieldNames.Contains("sa_fcdec"))
                        decimalColumns.Add("sa_fcdec");
                    if (fieldNames.Contains("sa_setdisc"))
                        decimalColumns.Add("sa_setdisc");
                    if (fieldNames.Contains("sa_trvalue"))
                        decimalColumns.Add("sa_trvalue");
                    if (fieldNames.Contains("sa_fcval"))
                        decimalColumns.Add("sa_fcval");
                    if (fieldNames.Contains("sa_vatval"))
                        decimalColumns.Add("sa_vatval");
                    if (fieldNames.Contains("sa_cost"))
                        decimalColumns.Add("sa_cost");
                    if (fieldNames.Contains("sa_fccost"))
                        decimalColumns.Add("sa_fccost");
                    if (fieldNames.Contains("sa_vatrate"))
                        decimalColumns.Add("sa_vatrate");
                    if (fieldNames.Contains("sa_qty"))
                        decimalColumns.Add("sa_qty");
                    if (fieldNames.Contains("sa_netmass"))
                        decimalColumns.Add("sa_netmass");
                    if (fieldNames.Contains("sa_suppqty"))
                        decimalColumns.Add("sa_suppqty");
                    if (fieldNames.Contains("sa_ssdval"))
                        decimalColumns.Add("sa_ssdval");
                    if (fieldNames.Contains("sa_ssdfval"))
                        decimalColumns.Add("sa_ssdfval");
                    if (fieldNames.Contains("sa_discost"))
                        decimalColumns.Add("sa_discost");
                    if (fieldNames.Contains("sa_adjsv"))
                        decimalColumns.Add("sa_adjsv");
                    if (fieldNames.Contains("sa_fcvat"))
                        decimalColumns.Add("sa_fcvat");
                }

                // Date columns are stored as pairs of reader ordinal and column name. The ordinal
                // is used for IsDBNull and GetDateTime, and the name is used only in messages.
                List<KeyValuePair<int, string>> dateColumns = new List<KeyValuePair<int, string>>();
                // With InvalidDateValues off, this list stays empty and the date loop inside the
                // row loop does nothing.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateValues))
                {
                    // The +1 allows for the recno column that the row query puts ahead of *. For
                    // example, if datecreated is at position 0 in fieldNames, it is read at reader
                    // ordinal 1, because ordinal 0 holds recno.
                    if (fieldNames.Contains("datecreated"))
                        dateColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fieldNames.Contains("datemodified"))
                        dateColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fieldNames.Contains("sa_trdate"))
                        dateColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_trdate") + 1, "sa_trdate"));
                    if (fieldNames.Contains("sa_crdate"))
                        dateColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_crdate") + 1, "sa_crdate"));
                    if (fieldNames.Contains("sa_taxdate"))
                        dateColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_taxdate") + 1, "sa_taxdate"));
                }

                // Unlike the two lists above, this list is built whatever rules are enabled. Each
                // case in the switch below checks its own rule type before it logs anything. The
                // list includes value-coded and range-checked columns as well as columns that must
                // not be empty.
                List<KeyValuePair<int, string>> requiredValueColumns = new List<KeyValuePair<int, string>>();
                // Every entry uses the same position +1 mapping as the date columns, so it depends
                // on the row query keeping recno as its first selected column.
                if (fieldNames.Contains("id"))
                    requiredValueColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated"))
                    requiredValueColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    requiredValueColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state"))
                    requiredValueColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("sa_account"))
                    requiredValueColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_account") + 1, "sa_account"));
                if (fieldNames.Contains("sa_trdate"))
                    requiredValueColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_trdate") + 1, "sa_trdate"));
                if (fieldNames.Contains("sa_trref"))
                    requiredValueColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_trref") + 1, "sa_trref"));
                if (fieldNames.Contains("sa_trtype"))
                    requiredValueColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_trtype") + 1, "sa_trtype"));
                if (fieldNames.Contains("sa_advance"))
                    requiredValueColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_advance") + 1, "sa_advance"));
                if (fieldNames.Contains("sa_fcdec"))
                    requiredValueColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_fcdec") + 1, "sa_fcdec"));
                if (fieldNames.Contains("sa_setdisc"))
                    requiredValueColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_setdisc") + 1, "sa_setdisc"));
                if (fieldNames.Contains("sa_ancode"))
                    requiredValueColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_ancode") + 1, "sa_ancode"));
                if (fieldNames.Contains("sa_trvalue"))
                    requiredValueColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_trvalue") + 1, "sa_trvalue"));
                if (fieldNames.Contains("sa_fcval"))
                    requiredValueColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_fcval") + 1, "sa_fcval"));
                if (fieldNames.Contains("sa_vatval"))
                    requiredValueColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_vatval") + 1, "sa_vatval"));
                if (fieldNames.Contains("sa_cost"))
                    requiredValueColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_cost") + 1, "sa_cost"));
                if (fieldNames.Contains("sa_fccost"))
                    requiredValueColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_fccost") + 1, "sa_fccost"));
                if (fieldNames.Contains("sa_vatctry"))
                    requiredValueColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_vatctry") + 1, "sa_vatctry"));
                if (fieldNames.Contains("sa_vattype"))
                    requiredValueColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_vattype") + 1, "sa_vattype"));
                if (fieldNames.Contains("sa_anvat"))
                    requiredValueColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_anvat") + 1, "sa_anvat"));
                if (fieldNames.Contains("sa_vatrate"))
                    requiredValueColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_vatrate") + 1, "sa_vatrate"));
                if (fieldNames.Contains("sa_qty"))
                    requiredValueColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_qty") + 1, "sa_qty"));
                if (fieldNames.Contains("sa_netmass"))
                    requiredValueColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_netmass") + 1, "sa_netmass"));
                if (fieldNames.Contains("sa_suppqty"))
                    requiredValueColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_suppqty") + 1, "sa_suppqty"));
                if (fieldNames.Contains("sa_ssdval"))
                    requiredValueColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_ssdval") + 1, "sa_ssdval"));
                if (fieldNames.Contains("sa_ssdfval"))
                    requiredValueColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_ssdfval") + 1, "sa_ssdfval"));
                if (fieldNames.Contains("sa_discost"))
                    requiredValueColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_discost") + 1, "sa_discost"));
                if (fieldNames.Contains("sa_adjsv"))
                    requiredValueColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_adjsv") + 1, "sa_adjsv"));
                if (fieldNames.Contains("sa_fcvat"))
                    requiredValueColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sa_fcvat") + 1, "sa_fcvat"));
                #endregion

                // The full row scan is skipped only when none of the listed columns exists.
                // Because requiredValueColumns ignores the rule switches, the scan runs for any
                // normal sanal table even when all value rules are disabled.
                if (decimalColumns.Count > 0 || dateColumns.Count > 0 || requiredValueColumns.Count > 0)
                {
                    // Progress text for the row scan. Batch messages from the decimal loop below
                    // are appended to this phase as the scan goes on.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // Starts the timer for the row scan. The matching LogEndTime uses the same key
                    // and runs after the using block, even if the reader came back null.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.sanal,Summary,Invalid values");
                    // Selects every column with the FoxPro record number in front. That placement
                    // at ordinal 0 is why all stored ordinals are field position +1. The second
                    // argument names the table the reader belongs to.
                    using (OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM sanal", "sanal"))
                    {
                        // A null reader skips the whole scan without any message. The timing end
                        // call below still runs.
                        if (reader != null)
                        {
                            // Counts decimal-column reads for progress reporting. It is reset to
                            // zero at each 100,000 and is not used for anything else.
                            int rowCounter = 0;
                            // Shared by all row checks in this scan. It starts true and is cleared
                            // after the first logged issue, so only the first error or warning
                            // from these checks passes true to the feedback call. The date checks
                            // pass true on their own account.
                            var firstTable = true;
                            // Batch number shown in progress messages. It goes up by one each time
                            // rowCounter reaches 100,000.
                            var firstBatch = 0;
                            // Holds the last converted decimal value only so that the read is
                            // forced. Its content is never inspected.
                            var stringValue = string.Empty;

                            // Cancellation is checked before each Read, so a cancel stops the scan
                            // at a row boundary. Issues already logged for earlier rows are kept.
                            while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                            {
                                // Reset for each row. It records the decimal columns whose values
                                // the provider could not convert, so the switch below does not
                                // read them again for this row.
                                var invalidValueColumns = new List<string>();

                                #region Invalid Values

                                // Tries each numeric column by name. Only a failed conversion is
                                // reported here; range problems are handled later in the switch.
                                foreach (var columnName in decimalColumns)
                                {
                                    try
                                    {
                                        // Converting to a string forces the provider to decode the
                                        // stored number. A value the column cannot represent
                                        // throws here instead of inside the later typed getters.
                                        stringValue = reader[columnName].ToString();
                                    }
                                    catch (InvalidOperationException inOpEx)
                                    {
                                        // The provider's message is matched by its opening text so
                                        // that this case gets a plainer explanation. Any other
                                        // InvalidOperationException is logged with its own message
                                        // included.
                                        if (inOpEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                            HealthCheckerFeedback.LogTableError("sanal", reader, String.Format("Cannot read value from 'sanal.{0}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", columnName), "id", "Unique ID", firstTable);
                                        else
                                            HealthCheckerFeedback.LogTableError("sanal", reader, String.Format("Cannot read value from 'sanal.{0}'. Reason: {1}.", columnName, inOpEx.Message), "id", "Unique ID", firstTable);

                                        // Marking the column here keeps its entry in
                                        // requiredValueColumns from being read and reported a
                                        // second time for the same row.
                                        invalidValueColumns.Add(columnName);
                                        // From here on, checks in this scan pass false for the
                                        // first-issue flag, because an issue has now been logged.
                                        firstTable = false;
                                    }
                                    catch (Exception ex)
                                    {
                                        // Any other exception is logged with its message, but the
                                        // column is not added to invalidValueColumns. Its later
                                        // checks in the switch therefore still run for this row.
                                        HealthCheckerFeedback.LogTableError("sanal", reader, String.Format("Cannot read value from 'sanal.{0}'. Reason: {1}.", columnName, ex.Message), "id", "Unique ID", firstTable);
                                        firstTable = false;
                                    }

                                    // Incremented once per decimal column read, not once per row.
                                    // With 17 decimal columns present, the first batch message
                                    // appears after about 5,883 rows (17 × 5,883 ≈ 100,000).
                                    rowCounter++;
                                    // On reaching 100,000, a numbered progress message is logged
                                    // and the counter starts again from zero. Batch 1 is reported
                                    // at the first 100,000 increments, batch 2 at the next
                                    // 100,000, and so on.
                                    if (rowCounter == 100000)
                                    {
                                        firstBatch++;
                                        HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {firstBatch}");
                                        rowCounter = 0;
                                    }
                                }
                                #endregion

                                #region Invalid Date Values
                                // Runs only for the date columns selected when InvalidDateValues
                                // was on. A null date is skipped here; emptiness is judged in the
                                // switch below.
                                foreach (var columnKVP in dateColumns)
                                {
                                    // The null test comes first because GetDateTime cannot return
                                    // a value for a null field.
                                    if (reader.IsDBNull(columnKVP.Key) == false)
                                    {
                                        // Dates in 1899 or later pass without comment. Only
                                        // earlier years go on to the two-level test below.
                                        if (reader.GetDateTime(columnKVP.Key).Year < 1899)
                                        {
                                            // The value is read a second time to keep it for the
                                            // message and the year test.
                                            DateTime date = reader.GetDateTime(columnKVP.Key);
                                            // Years before 1753 are errors and years 1753 to 1898
                                            // are warnings. For example, 14/03/1700 gives the
                                            // error, and 14/03/1850 gives the "very old date"
                                            // warning. Both calls pass true for the first-issue
                                            // flag and do not clear firstTable.
                                            if (date.Year < 1753)
                                                HealthCheckerFeedback.LogTableError("sanal", reader, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + columnKVP.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                            else
                                                HealthCheckerFeedback.LogTableWarning("sanal", reader, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + columnKVP.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                        }
                                    }

                                }
                                #endregion

                                #region Empty Value
                                // A state value of "2" marks the row as parked. For parked rows,
                                // empty-value findings are logged as warnings instead of errors;
                                // code and range findings are not affected. The Contains test
                                // comes first so that reader["state"] is never called when sanal
                                // has no state column.
                                var isParked = fieldNames.Contains("state") && reader["state"].ToString() == "2"; // Parked Transactions - Do not flag as fatal errors
                                // Each entry pairs the reader ordinal with the column name. The
                                // switch selects its rules by name, and the typed getters use the
                                // ordinal.
                                foreach (var index in requiredValueColumns)
                                {
                                    // Columns whose decimal value could not be read in this row
                                    // are skipped entirely. Without this skip, the getters below
                                    // would read the same value that has just failed.
                                    if (!invalidValueColumns.Contains(index.Value))
                                    {
                                        // Each case checks its own rule type, so enabling or
                                        // disabling a rule affects only that kind of message.
                                        // Columns not named in any case would be ignored, but
                                        // every column added to requiredValueColumns has a case.
                                        switch (index.Value)
                                        {
                                            // id is judged empty when it is null or zero, subject
                                            // to the pre-migration condition below.
                                            case "id":
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyIdCheck))
                                                {
                                                    // && binds tighter than ||, so a null id is reported
                                                    // in every run, but a zero id is reported only when
                                                    // this is not a pre-migration check.
                                                    if (reader.IsDBNull(index.Key) == true || reader.GetDecimalSafe(index.Key) == 0 && IsPreMigrationHealthCheck == false)
                                                    {
                                                        // The parked flag only changes how serious the
                                                        // message is; the same text is logged either way.
                                                        if (isParked)
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, "Field 'sanal.id' value is empty but should have a value", "id", "Unique ID", firstTable);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("sanal", reader, "Field 'sanal.id' value is empty but should have a value", "id", "Unique ID", firstTable);

                                                        // Cleared after either message, so later issues in
                                                        // this scan pass false for the first-issue flag.
                                                        firstTable = false;
                                                    }
                                                }
                                                break;
                                            // datecreated is empty when it is null or equal to
                                            // VariantBlankDate. This check runs under the
                                            // EmptyIdCheck rule, not the date rule.
                                            case "datecreated":
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyIdCheck))
                                                {
                                                    // VariantBlankDate is the value this check treats as
                                                    // a blank date. A date that is present but old is
                                                    // left to the date loop above.
                                                    if (reader.IsDBNull(index.Key) == true || reader.GetDateTime(index.Key) == VariantBlankDate)
                                                    {
                                                        if (isParked)
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, "Field 'sanal.datecreated' value is empty but should have a value", "id", "Unique ID", firstTable);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("sanal", reader, "Field 'sanal.datecreated' value is empty but should have a value", "id", "Unique ID", firstTable);
                                                        firstTable = false;
                                                    }
                                                }
                                                break;
                                            // Same rule as datecreated. A row with both dates
                                            // blank produces two separate messages.
                                            case "datemodified":
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyIdCheck))
                                                {
                                                    if (reader.IsDBNull(index.Key) == true || reader.GetDateTime(index.Key) == VariantBlankDate)
                                                    {
                                                        if (isParked)
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, "Field 'sanal.datemodified' value is empty but should have a value", "id", "Unique ID", firstTable);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("sanal", reader, "Field 'sanal.datemodified' value is empty but should have a value", "id", "Unique ID", firstTable);
                                                        firstTable = false;
                                                    }
                                                }
                                                break;
                                            // state counts as empty when it is null or reads as 0
                                            // through GetInt16Safe. A parked row has state 2, so
                                            // it cannot hit this branch itself.
                                            case "state":
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyIdCheck))
                                                {
                                                    // Reads state as a 16-bit integer. The isParked test
                                                    // above compares the same column as a string, "2",
                                                    // so both readings apply to the same value.
                                                    if (reader.IsDBNull(index.Key) == true || reader.GetInt16Safe(index.Key) == 0)
                                                    {
                                                        if (isParked)
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, "Field 'sanal.state' value is empty but should have a value", "id", "Unique ID", firstTable);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("sanal", reader, "Field 'sanal.state' value is empty but should have a value", "id", "Unique ID", firstTable);
                                                        firstTable = false;
                                                    }
                                                }
                                                break;
                                            // The account code must not be null or an empty
                                            // string. The orphan check against sname further down
                                            // skips blank accounts, so blank accounts are reported
                                            // only here.
                                            case "sa_account":
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyIdCheck))
                                                {
                                                    // Only an exact empty string counts as empty here.
                                                    // Whether padded FoxPro character values reach this
                                                    // test as empty depends on what GetStringSafe
                                                    // returns.
                                                    if (reader.IsDBNull(index.Key) == true || reader.GetStringSafe(index.Key) == "")
                                                    {
                                                        if (isParked)
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, "Field 'sanal.sa_account' value is empty but should have a value", "id", "Unique ID", firstTable);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("sanal", reader, "Field 'sanal.sa_account' value is empty but should have a value", "id", "Unique ID", firstTable);
                                                        firstTable = false;
                                                    }
                                                }
                                                break;
                                            // The transaction date is checked for blankness here.
                                            // Its age has already been tested in the date loop
                                            // when the date rule is on.
                                            case "sa_trdate":
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyIdCheck))
                                                {
                                                    if (reader.IsDBNull(index.Key) == true || reader.GetDateTime(index.Key) == VariantBlankDate)
                                                    {
                                                        if (isParked)
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, "Field 'sanal.sa_trdate' value is empty but should have a value", "id", "Unique ID", firstTable);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("sanal", reader, "Field 'sanal.sa_trdate' value is empty but should have a value", "id", "Unique ID", firstTable);
                                                        firstTable = false;
                                                    }
                                                }
                                                break;
                                            // The transaction reference must not be null or empty.
                                            // Parked rows only get a warning.
                                            case "sa_trref":
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyIdCheck))
                                                {
                                                    if (reader.IsDBNull(index.Key) == true || reader.GetStringSafe(index.Key) == "")
                                                    {
                                                        if (isParked)
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, "Field 'sanal.sa_trref' value is empty but should have a value", "id", "Unique ID", firstTable);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("sanal", reader, "Field 'sanal.sa_trref' value is empty but should have a value", "id", "Unique ID", firstTable);
                                                        firstTable = false;
                                                    }
                                                }
                                                break;
                                            // sa_trtype has two independent checks: a code-list
                                            // test and an empty test. An empty value with both
                                            // rules on is logged twice, once as an unrecognized
                                            // code and once as empty.
                                            case "sa_trtype":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        string scValue = reader.GetStringSafe(index.Key);
                                                        // Only "I" and "C" are accepted. The comparison is
                                                        // ordinal and case-sensitive, so "i" is reported as
                                                        // unrecognized.
                                                        if (scValue != "I" && scValue != "C")
                                                        {
                                                            // ToKeyDisplayText formats the stored value for the
                                                            // message. This finding is always a warning, even
                                                            // for rows that are not parked.
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, "Unrecognized code '" + scValue.ToKeyDisplayText() + "' in field 'sanal." + index.Value + "'. Recognized codes are 'C, I'", "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                // Runs after the code-list check and independently
                                                // of it. A null sa_trtype is skipped above but
                                                // reported here.
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyIdCheck))
                                                {
                                                    if (reader.IsDBNull(index.Key) == true || reader.GetStringSafe(index.Key) == "")
                                                    {
                                                        if (isParked)
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, "Field 'sanal.sa_trtype' value is empty but should have a value", "id", "Unique ID", firstTable);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("sanal", reader, "Field 'sanal.sa_trtype' value is empty but should have a value", "id", "Unique ID", firstTable);
                                                        firstTable = false;
                                                    }
                                                }
                                                break;
                                            // sa_advance has only a code-list check and no empty
                                            // check, so null is never reported for it.
                                            case "sa_advance":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        string scValue = reader.GetStringSafe(index.Key);
                                                        // An empty string is an accepted value here, unlike
                                                        // sa_trtype. For example, "", "N" and "Y" pass,
                                                        // while "X" or "y" produce a warning.
                                                        if (scValue != "" && scValue != "N" && scValue != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, "Unrecognized code '" + scValue.ToKeyDisplayText() + "' in field 'sanal." + index.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // sa_fcdec must lie between 0 and 9. Out-of-range
                                            // values are logged as errors rather than warnings.
                                            case "sa_fcdec":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidLowValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        Decimal dValue = reader.GetDecimalSafe(index.Key);
                                                        Decimal dMinimum = 0;
                                                        // A zero value skips the bound test. The comparison
                                                        // itself is done by FieldValueIsLess on the reader
                                                        // column; dValue serves only for the zero guard and
                                                        // the message. With minimum 0, a stored -1 is
                                                        // reported and 0 is not.
                                                        if (dValue != 0 && reader.FieldValueIsLess(index.Key, dMinimum))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sanal", reader, String.Format("Field 'sanal.sa_fcdec' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", dValue, dMinimum), "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                // The upper bound is tested separately, so a value
                                                // can trigger at most one of the two range messages.
                                                // For example, 12 exceeds 9 and is reported here.
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidHighValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        Decimal dValue = reader.GetDecimalSafe(index.Key);
                                                        // The maximum is fixed at 9 in the code, matching
                                                        // the top of the allowed range named in the message.
                                                        Decimal dMaximum = 9;
                                                        if (dValue != 0 && reader.FieldValueIsGreater(index.Key, dMaximum))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sanal", reader, String.Format("Field 'sanal.sa_fcdec' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", dValue, dMaximum), "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // sa_setdisc bounds are -999,999,999 to 9,999,999,999,
                                            // logged as warnings. Zero is never tested.
                                            case "sa_setdisc":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidLowValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        Decimal dValue = reader.GetDecimalSafe(index.Key);
                                                        Decimal dMinimum = -999999999; ;
                                                        if (dValue != 0 && reader.FieldValueIsLess(index.Key, dMinimum))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, String.Format("Field 'sanal.sa_setdisc' value '{0}' is less than the expected minimum value '{1}' for this field", dValue, dMinimum), "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidHighValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        Decimal dValue = reader.GetDecimalSafe(index.Key);
                                                        // For example, 10,000,000,000 is greater than this
                                                        // maximum and gives a warning. A value of
                                                        // -1,000,000,000 gives the low-value warning
                                                        // instead.
                                                        Decimal dMaximum = 9999999999;
                                                        if (dValue != 0 && reader.FieldValueIsGreater(index.Key, dMaximum))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, String.Format("Field 'sanal.sa_setdisc' value '{0}' is greater than the expected maximum value '{1}' for this field", dValue, dMaximum), "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // The analysis code must not be empty. Its existence
                                            // in ssale is checked separately in the orphan
                                            // section, which skips blank codes.
                                            case "sa_ancode":
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyIdCheck))
                                                {
                                                    if (reader.IsDBNull(index.Key) == true || reader.GetStringSafe(index.Key) == "")
                                                    {
                                                        if (isParked)
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, "Field 'sanal.sa_ancode' value is empty but should have a value", "id", "Unique ID", firstTable);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("sanal", reader, "Field 'sanal.sa_ancode' value is empty but should have a value", "id", "Unique ID", firstTable);
                                                        firstTable = false;
                                                    }
                                                }
                                                break;
                                            // sa_trvalue bounds are -99,999,999,999 to
                                            // 999,999,999,999, logged as warnings. For example,
                                            // 1,000,000,000,000 is reported as greater than the
                                            // expected maximum.
                                            case "sa_trvalue":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidLowValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        Decimal dValue = reader.GetDecimalSafe(index.Key);
                                                        Decimal dMinimum = -99999999999;
                                                        if (dValue != 0 && reader.FieldValueIsLess(index.Key, dMinimum))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, String.Format("Field 'sanal.sa_trvalue' value '{0}' is less than the expected minimum value '{1}' for this field", dValue, dMinimum), "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidHighValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        Decimal dValue = reader.GetDecimalSafe(index.Key);
                                                        Decimal dMaximum = 999999999999;
                                                        if (dValue != 0 && reader.FieldValueIsGreater(index.Key, dMaximum))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, String.Format("Field 'sanal.sa_trvalue' value '{0}' is greater than the expected maximum value '{1}' for this field", dValue, dMaximum), "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // sa_fcval uses narrower bounds than sa_trvalue,
                                            // -9,999,999,999 to 99,999,999,999, and reports
                                            // breaches as errors. For example, 100,000,000,000 is
                                            // an error here, although the same value in sa_trvalue
                                            // passes.
                                            case "sa_fcval":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidLowValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        Decimal dValue = reader.GetDecimalSafe(index.Key);
                                                        Decimal dMinimum = -9999999999;
                                                        if (dValue != 0 && reader.FieldValueIsLess(index.Key, dMinimum))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sanal", reader, String.Format("Field 'sanal.sa_fcval' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", dValue, dMinimum), "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidHighValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        Decimal dValue = reader.GetDecimalSafe(index.Key);
                                                        Decimal dMaximum = 99999999999;
                                                        if (dValue != 0 && reader.FieldValueIsGreater(index.Key, dMaximum))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sanal", reader, String.Format("Field 'sanal.sa_fcval' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", dValue, dMaximum), "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // Same bounds and warning level as sa_trvalue:
                                            // -99,999,999,999 to 999,999,999,999. A zero value is
                                            // skipped.
                                            case "sa_vatval":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidLowValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        Decimal dValue = reader.GetDecimalSafe(index.Key);
                                                        Decimal dMinimum = -99999999999;
                                                        if (dValue != 0 && reader.FieldValueIsLess(index.Key, dMinimum))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, String.Format("Field 'sanal.sa_vatval' value '{0}' is less than the expected minimum value '{1}' for this field", dValue, dMinimum), "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidHighValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        Decimal dValue = reader.GetDecimalSafe(index.Key);
                                                        Decimal dMaximum = 999999999999;
                                                        if (dValue != 0 && reader.FieldValueIsGreater(index.Key, dMaximum))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, String.Format("Field 'sanal.sa_vatval' value '{0}' is greater than the expected maximum value '{1}' for this field", dValue, dMaximum), "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // sa_cost has the same warning-level bounds as
                                            // sa_trvalue. For example, -100,000,000,000 gives the
                                            // low-value warning.
                                            case "sa_cost":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidLowValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        Decimal dValue = reader.GetDecimalSafe(index.Key);
                                                        Decimal dMinimum = -99999999999;
                                                        if (dValue != 0 && reader.FieldValueIsLess(index.Key, dMinimum))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, String.Format("Field 'sanal.sa_cost' value '{0}' is less than the expected minimum value '{1}' for this field", dValue, dMinimum), "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidHighValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        Decimal dValue = reader.GetDecimalSafe(index.Key);
                                                        Decimal dMaximum = 999999999999;
                                                        if (dValue != 0 && reader.FieldValueIsGreater(index.Key, dMaximum))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, String.Format("Field 'sanal.sa_cost' value '{0}' is greater than the expected maximum value '{1}' for this field", dValue, dMaximum), "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // sa_fccost has the same error-level bounds as
                                            // sa_fcval: -9,999,999,999 to 99,999,999,999.
                                            case "sa_fccost":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidLowValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        Decimal dValue = reader.GetDecimalSafe(index.Key);
                                                        Decimal dMinimum = -9999999999;
                                                        if (dValue != 0 && reader.FieldValueIsLess(index.Key, dMinimum))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sanal", reader, String.Format("Field 'sanal.sa_fccost' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", dValue, dMinimum), "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidHighValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        Decimal dValue = reader.GetDecimalSafe(index.Key);
                                                        Decimal dMaximum = 99999999999;
                                                        if (dValue != 0 && reader.FieldValueIsGreater(index.Key, dMaximum))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sanal", reader, String.Format("Field 'sanal.sa_fccost' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", dValue, dMaximum), "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // sa_vatctry has a code-list check and an empty check,
                                            // like sa_trtype. It is also one part of the
                                            // three-part key checked against ztax in the orphan
                                            // section.
                                            case "sa_vatctry":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        string scValue = reader.GetStringSafe(index.Key);
                                                        // Accepted codes are H, R, U and N. The message
                                                        // lists them in alphabetical order, but the test
                                                        // accepts exactly these four, case-sensitive. An
                                                        // empty value fails this test and is then reported
                                                        // again as empty below.
                                                        if (scValue != "H" && scValue != "R" && scValue != "U" && scValue != "N")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, "Unrecognized code '" + scValue.ToKeyDisplayText() + "' in field 'sanal." + index.Value + "'. Recognized codes are 'H, N, R, U'", "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyIdCheck))
                                                {
                                                    if (reader.IsDBNull(index.Key) == true || reader.GetStringSafe(index.Key) == "")
                                                    {
                                                        if (isParked)
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, "Field 'sanal.sa_vatctry' value is empty but should have a value", "id", "Unique ID", firstTable);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("sanal", reader, "Field 'sanal.sa_vatctry' value is empty but should have a value", "id", "Unique ID", firstTable);
                                                        firstTable = false;
                                                    }
                                                }
                                                break;
                                            // sa_vattype is the third part of the ztax key. It has
                                            // its own code list and an empty check.
                                            case "sa_vattype":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        string scValue = reader.GetStringSafe(index.Key);
                                                        if (scValue != "S" && scValue != "N" && scValue != "U" && scValue != "V")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, "Unrecognized code '" + scValue.ToKeyDisplayText() + "' in field 'sanal." + index.Value + "'. Recognized codes are 'N, S, U, V'", "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyIdCheck))
                                                {
                                                    if (reader.IsDBNull(index.Key) == true || reader.GetStringSafe(index.Key) == "")
                                                    {
                                                        if (isParked)
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, "Field 'sanal.sa_vattype' value is empty but should have a value", "id", "Unique ID", firstTable);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("sanal", reader, "Field 'sanal.sa_vattype' value is empty but should have a value", "id", "Unique ID", firstTable);
                                                        firstTable = false;
                                                    }
                                                }
                                                break;
                                            // sa_anvat is checked only for emptiness. Whether the
                                            // code exists is left to the ztax orphan query,
                                            // together with sa_vatctry and sa_vattype.
                                            case "sa_anvat":
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyIdCheck))
                                                {
                                                    if (reader.IsDBNull(index.Key) == true || reader.GetStringSafe(index.Key) == "")
                                                    {
                                                        if (isParked)
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, "Field 'sanal.sa_anvat' value is empty but should have a value", "id", "Unique ID", firstTable);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("sanal", reader, "Field 'sanal.sa_anvat' value is empty but should have a value", "id", "Unique ID", firstTable);
                                                        firstTable = false;
                                                    }
                                                }
                                                break;
                                            // sa_vatrate bounds are -9,999 to 99,999, logged as
                                            // warnings. For example, 100,000 is reported and 17.5
                                            // is not.
                                            case "sa_vatrate":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidLowValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        Decimal dValue = reader.GetDecimalSafe(index.Key);
                                                        Decimal dMinimum = -9999;
                                                        if (dValue != 0 && reader.FieldValueIsLess(index.Key, dMinimum))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, String.Format("Field 'sanal.sa_vatrate' value '{0}' is less than the expected minimum value '{1}' for this field", dValue, dMinimum), "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidHighValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        Decimal dValue = reader.GetDecimalSafe(index.Key);
                                                        Decimal dMaximum = 99999;
                                                        if (dValue != 0 && reader.FieldValueIsGreater(index.Key, dMaximum))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, String.Format("Field 'sanal.sa_vatrate' value '{0}' is greater than the expected maximum value '{1}' for this field", dValue, dMaximum), "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // sa_qty bounds are -999,999,999 to 9,999,999,999, the
                                            // same as sa_setdisc and also warnings.
                                            case "sa_qty":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidLowValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        Decimal dValue = reader.GetDecimalSafe(index.Key);
                                                        Decimal dMinimum = -999999999;
                                                        if (dValue != 0 && reader.FieldValueIsLess(index.Key, dMinimum))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, String.Format("Field 'sanal.sa_qty' value '{0}' is less than the expected minimum value '{1}' for this field", dValue, dMinimum), "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidHighValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        Decimal dValue = reader.GetDecimalSafe(index.Key);
                                                        Decimal dMaximum = 9999999999;
                                                        if (dValue != 0 && reader.FieldValueIsGreater(index.Key, dMaximum))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, String.Format("Field 'sanal.sa_qty' value '{0}' is greater than the expected maximum value '{1}' for this field", dValue, dMaximum), "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // sa_netmass bounds are -99,999,999,999 to
                                            // 999,999,999,999, logged as warnings.
                                            case "sa_netmass":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidLowValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        Decimal dValue = reader.GetDecimalSafe(index.Key);
                                                        Decimal dMinimum = -99999999999;
                                                        if (dValue != 0 && reader.FieldValueIsLess(index.Key, dMinimum))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, String.Format("Field 'sanal.sa_netmass' value '{0}' is less than the expected minimum value '{1}' for this field", dValue, dMinimum), "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidHighValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        Decimal dValue = reader.GetDecimalSafe(index.Key);
                                                        Decimal dMaximum = 999999999999;
                                                        if (dValue != 0 && reader.FieldValueIsGreater(index.Key, dMaximum))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, String.Format("Field 'sanal.sa_netmass' value '{0}' is greater than the expected maximum value '{1}' for this field", dValue, dMaximum), "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // sa_suppqty has the same warning-level bounds as
                                            // sa_netmass.
                                            case "sa_suppqty":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidLowValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        Decimal dValue = reader.GetDecimalSafe(index.Key);
                                                        Decimal dMinimum = -99999999999;
                                                        if (dValue != 0 && reader.FieldValueIsLess(index.Key, dMinimum))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, String.Format("Field 'sanal.sa_suppqty' value '{0}' is less than the expected minimum value '{1}' for this field", dValue, dMinimum), "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidHighValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        Decimal dValue = reader.GetDecimalSafe(index.Key);
                                                        Decimal dMaximum = 999999999999;
                                                        if (dValue != 0 && reader.FieldValueIsGreater(index.Key, dMaximum))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, String.Format("Field 'sanal.sa_suppqty' value '{0}' is greater than the expected maximum value '{1}' for this field", dValue, dMaximum), "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // sa_ssdval has the same warning-level bounds as
                                            // sa_netmass and sa_cost.
                                            case "sa_ssdval":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidLowValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        Decimal dValue = reader.GetDecimalSafe(index.Key);
                                                        Decimal dMinimum = -99999999999;
                                                        if (dValue != 0 && reader.FieldValueIsLess(index.Key, dMinimum))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, String.Format("Field 'sanal.sa_ssdval' value '{0}' is less than the expected minimum value '{1}' for this field", dValue, dMinimum), "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidHighValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        Decimal dValue = reader.GetDecimalSafe(index.Key);
                                                        Decimal dMaximum = 999999999999;
                                                        if (dValue != 0 && reader.FieldValueIsGreater(index.Key, dMaximum))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, String.Format("Field 'sanal.sa_ssdval' value '{0}' is greater than the expected maximum value '{1}' for this field", dValue, dMaximum), "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // sa_ssdfval has the narrower error-level bounds,
                                            // -9,999,999,999 to 99,999,999,999, the same as
                                            // sa_fcval and sa_fccost.
                                            case "sa_ssdfval":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidLowValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        Decimal dValue = reader.GetDecimalSafe(index.Key);
                                                        Decimal dMinimum = -9999999999;
                                                        if (dValue != 0 && reader.FieldValueIsLess(index.Key, dMinimum))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sanal", reader, String.Format("Field 'sanal.sa_ssdfval' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", dValue, dMinimum), "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidHighValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        Decimal dValue = reader.GetDecimalSafe(index.Key);
                                                        Decimal dMaximum = 99999999999;
                                                        if (dValue != 0 && reader.FieldValueIsGreater(index.Key, dMaximum))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sanal", reader, String.Format("Field 'sanal.sa_ssdfval' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", dValue, dMaximum), "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // sa_discost has the same warning-level bounds as
                                            // sa_cost.
                                            case "sa_discost":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidLowValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        Decimal dValue = reader.GetDecimalSafe(index.Key);
                                                        Decimal dMinimum = -99999999999;
                                                        if (dValue != 0 && reader.FieldValueIsLess(index.Key, dMinimum))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, String.Format("Field 'sanal.sa_discost' value '{0}' is less than the expected minimum value '{1}' for this field", dValue, dMinimum), "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidHighValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        Decimal dValue = reader.GetDecimalSafe(index.Key);
                                                        Decimal dMaximum = 999999999999;
                                                        if (dValue != 0 && reader.FieldValueIsGreater(index.Key, dMaximum))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, String.Format("Field 'sanal.sa_discost' value '{0}' is greater than the expected maximum value '{1}' for this field", dValue, dMaximum), "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // sa_adjsv is checked three ways: a code list of 0, 1
                                            // and 2 (warning), then a range of 0 to 9 (error). For
                                            // example, 5 gives only the code warning, 12 gives the
                                            // warning and the over-maximum error, and -1 gives the
                                            // warning and the under-minimum error.
                                            case "sa_adjsv":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        Decimal dValue = reader.GetDecimalSafe(index.Key);
                                                        // Codes are compared as decimals, so a stored 1.0
                                                        // counts as 1 and is accepted.
                                                        if (dValue != 0 && dValue != 1 && dValue != 2)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("sanal", reader, "Unrecognized code '" + dValue.ToKeyDisplayText() + "' in field 'sanal." + index.Value + "'. Recognized codes are '0, 1, 2'", "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                // This range test runs even when the code test above
                                                // has already warned for the same value. Each
                                                // enabled rule adds its own message.
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidLowValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        Decimal dValue = reader.GetDecimalSafe(index.Key);
                                                        Decimal dMinimum = 0;
                                                        if (dValue != 0 && reader.FieldValueIsLess(index.Key, dMinimum))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sanal", reader, String.Format("Field 'sanal.sa_adjsv' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", dValue, dMinimum), "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidHighValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        Decimal dValue = reader.GetDecimalSafe(index.Key);
                                                        Decimal dMaximum = 9;
                                                        if (dValue != 0 && reader.FieldValueIsGreater(index.Key, dMaximum))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sanal", reader, String.Format("Field 'sanal.sa_adjsv' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", dValue, dMaximum), "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // sa_fcvat has the error-level bounds -9,999,999,999
                                            // to 99,999,999,999, the same as the other sa_fc
                                            // columns here.
                                            case "sa_fcvat":
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidLowValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        Decimal dValue = reader.GetDecimalSafe(index.Key);
                                                        Decimal dMinimum = -9999999999;
                                                        if (dValue != 0 && reader.FieldValueIsLess(index.Key, dMinimum))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sanal", reader, String.Format("Field 'sanal.sa_fcvat' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", dValue, dMinimum), "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValidHighValueChecks))
                                                {
                                                    if (!reader.IsDBNull(index.Key))
                                                    {
                                                        Decimal dValue = reader.GetDecimalSafe(index.Key);
                                                        Decimal dMaximum = 99999999999;
                                                        if (dValue != 0 && reader.FieldValueIsGreater(index.Key, dMaximum))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("sanal", reader, String.Format("Field 'sanal.sa_fcvat' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", dValue, dMaximum), "id", "Unique ID", firstTable);
                                                            firstTable = false;
                                                        }
                                                    }
                                                }
                                                break;
                                        }
                                    }
                                }
                                #endregion
                            }
                            // Closes the reader once the loop ends, whether it finished or was
                            // cancelled. The using block then disposes it.
                            reader.Close();
                        }
                    }
                    // Ends the timer started before the row scan, using the same key so that the
                    // two calls pair up.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.sanal,Summary,Invalid values");
                }

                #region Duplicates
                // The duplicate stage runs only under IndexDuplicateValueChecks. Its timing calls
                // run even when the inner test below skips the query.
                if (DoCheckRule(HealthCheckerRuleTypes.IndexDuplicateValueChecks))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.sanal,Summary,Duplicates");
                    // The duplicate query is skipped after a cancel, during a pre-migration check,
                    // or when sanal has no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && this.IsPreMigrationHealthCheck == false && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Groups all rows by id and returns only ids that occur more than once.
                        // Each returned row therefore stands for one repeated id, not for each
                        // copy of it.
                        using (OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM sanal GROUP BY id HAVING count(*) > 1", "sanal"))
                        {
                            if (reader != null)
                            {
                                // Counts reported duplicates in cycles of 100,000. Only the count,
                                // not any progress message, depends on it.
                                int firstBatch = 0;
                                while (reader.Read())
                                {
                                    // The first-issue flag is true for the 1st, 100,001st,
                                    // 200,001st and later such groups. Every other report passes
                                    // false.
                                    HealthCheckerFeedback.LogTableError("sanal", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (firstBatch == 0));

                                    firstBatch++;
                                    // Resetting to zero at 100,000 makes the next group pass true
                                    // again.
                                    if (firstBatch == 100000)
                                        firstBatch = 0;
                                }
                                reader.Close();
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.sanal,Summary,Duplicates");
                }
                #endregion

                #region Orphans
                // Orphan checks run only under ReferentialIntegrityChecks. Each parent table is
                // checked separately, and a cancel stops any check that has not yet started.
                if (DoCheckRule(HealthCheckerRuleTypes.ReferentialIntegrityChecks))
                {
                    // The sname check needs sa_account in sanal. The sname column is tested
                    // separately below, because the join cannot run without both columns.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("sa_account"))
                    {
                        #region Orphaned sname Records
                        // Each parent table has its own timing key of the form table, parent,
                        // Orphans.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.sanal,sname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // Looks up the parent table's columns. If sname lacks sn_account, the
                        // query is skipped, but the start and end times are still logged.
                        var lookupFields = Database.GetAllFieldNames("sname", "sanal");
                        // Confirms that the join key exists on the parent side before building the
                        // SQL that names it.
                        if (lookupFields.Contains("sn_account"))
                        {
                            // The left outer join keeps every sanal row. Rows whose parent column
                            // is null after the join have no matching sname record. The ==
                            // operator is FoxPro's exact string comparison, and blank account
                            // codes are excluded because the empty check above already covers
                            // them.
                            using (OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM sanal child LEFT OUTER JOIN sname parent on child.sa_account == parent.sn_account where IsNull(parent.sn_account) and (child.sa_account != \"\") ", "sanal"))
                            {
                                if (reader != null)
                                {
                                    int firstBatch = 0;
                                    while (reader.Read())
                                    {
                                        // The unmatched foreign key is shown in the message. recno
                                        // and the child columns come back from the query, so the
                                        // feedback call can identify the row by id.
                                        HealthCheckerFeedback.LogTableError("sanal", reader, "Referential integrity issue. No matching record can be found in 'sname' for foreign key '" + reader["sa_account"].ToKeyDisplayText() + "'", "id", "Unique ID", (firstBatch == 0));

                                        firstBatch++;
                                        // Uses the same cycle of 100,000 as the duplicate stage to
                                        // decide which reports pass true for the first-issue flag.
                                        if (firstBatch == 100000)
                                            firstBatch = 0;
                                    }
                                    reader.Close();
                                }
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.sanal,sname,Orphans");
                        #endregion
                    }
                    // ssale is matched on sa_ancode against ss_acode, with blank codes excluded.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("sa_ancode"))
                    {
                        #region Orphaned ssale Records
                        HealthCheckerFeedback.LogStartTime("DHC.Table.sanal,ssale,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        var lookupFields = Database.GetAllFieldNames("ssale", "sanal");
                        if (lookupFields.Contains("ss_acode"))
                        {
                            // Same join pattern as the sname check: left outer join, null parent
                            // key, non-blank child key.
                            using (OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM sanal child LEFT OUTER JOIN ssale parent on child.sa_ancode == parent.ss_acode where IsNull(parent.ss_acode) and (child.sa_ancode != \"\") ", "sanal"))
                            {
                                if (reader != null)
                                {
                                    int firstBatch = 0;
                                    while (reader.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("sanal", reader, "Referential integrity issue. No matching record can be found in 'ssale' for foreign key '" + reader["sa_ancode"].ToKeyDisplayText() + "'", "id", "Unique ID", (firstBatch == 0));

                                        firstBatch++;
                                        if (firstBatch == 100000)
                                            firstBatch = 0;
                                    }
                                    reader.Close();
                                }
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.sanal,ssale,Orphans");
                        #endregion
                    }
                    // The ztax check needs all three parts of the composite key in sanal. If any
                    // one of them is missing, the whole check is skipped.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("sa_anvat") && fieldNames.Contains("sa_vatctry") && fieldNames.Contains("sa_vattype"))
                    {
                        #region Orphaned ztax Records
                        HealthCheckerFeedback.LogStartTime("DHC.Table.sanal,ztax,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        var lookupFields = Database.GetAllFieldNames("ztax", "sanal");
                        // All three parent columns must exist, because the join compares the
                        // joined strings on both sides.
                        if (lookupFields.Contains("tx_code") && lookupFields.Contains("tx_ctrytyp") && lookupFields.Contains("tx_trantyp"))
                        {
                            // Joins on the combined string of the three columns. A row is tested
                            // when any part is non-blank, so a row with only sa_vattype filled is
                            // still checked. For example, codes "1", "H" and "S" are matched
                            // against tx_code, tx_ctrytyp and tx_trantyp joined the same way.
                            using (OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM sanal child LEFT OUTER JOIN ztax parent on child.sa_anvat+child.sa_vatctry+child.sa_vattype == parent.tx_code+parent.tx_ctrytyp+parent.tx_trantyp where IsNull(parent.tx_code) and (child.sa_anvat != \"\" or child.sa_vatctry != \"\" or child.sa_vattype != \"\") ", "sanal"))
                            {
                                if (reader != null)
                                {
                                    int firstBatch = 0;
                                    while (reader.Read())
                                    {
                                        // The three key parts are shown separated by "|". This
                                        // makes the message readable even though the join itself
                                        // compares them joined without a separator.
                                        HealthCheckerFeedback.LogTableError("sanal", reader, "Referential integrity issue. No matching record can be found in 'ztax' for foreign key '" + reader["sa_anvat"].ToKeyDisplayText() + "|" + reader["sa_vatctry"].ToKeyDisplayText() + "|" + reader["sa_vattype"].ToKeyDisplayText() + "'", "id", "Unique ID", (firstBatch == 0));

                                        firstBatch++;
                                        if (firstBatch == 100000)
                                            firstBatch = 0;
                                    }
                                    reader.Close();
                                }
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.sanal,ztax,Orphans");
                        #endregion
                    }
                    // sa_commod is not among the value-checked columns, so its existence in vcomm
                    // is its only check here.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("sa_commod"))
                    {
                        #region Orphaned vcomm Records
                        HealthCheckerFeedback.LogStartTime("DHC.Table.sanal,vcomm,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        var lookupFields = Database.GetAllFieldNames("vcomm", "sanal");
                        if (lookupFields.Contains("vc_commod"))
                        {
                            // Blank commodity codes are left out. Only non-blank codes with no
                            // vcomm row are reported.
                            using (OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM sanal child LEFT OUTER JOIN vcomm parent on child.sa_commod == parent.vc_commod where IsNull(parent.vc_commod) and (child.sa_commod != \"\") ", "sanal"))
                            {
                                if (reader != null)
                                {
                                    int firstBatch = 0;
                                    while (reader.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("sanal", reader, "Referential integrity issue. No matching record can be found in 'vcomm' for foreign key '" + reader["sa_commod"].ToKeyDisplayText() + "'", "id", "Unique ID", (firstBatch == 0));

                                        firstBatch++;
                                        if (firstBatch == 100000)
                                            firstBatch = 0;
                                    }
                                    reader.Close();
                                }
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.sanal,vcomm,Orphans");
                        #endregion
                    }
                    // sa_country is checked only against vcntry. Blank values are excluded by the
                    // query.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("sa_country"))
                    {
                        #region Orphaned vcntry Records
                        HealthCheckerFeedback.LogStartTime("DHC.Table.sanal,vcntry,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        var lookupFields = Database.GetAllFieldNames("vcntry", "sanal");
                        if (lookupFields.Contains("vt_country"))
                        {
                            using (OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM sanal child LEFT OUTER JOIN vcntry parent on child.sa_country == parent.vt_country where IsNull(parent.vt_country) and (child.sa_country != \"\") ", "sanal"))
                            {
                                if (reader != null)
                                {
                                    int firstBatch = 0;
                                    while (reader.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("sanal", reader, "Referential integrity issue. No matching record can be found in 'vcntry' for foreign key '" + reader["sa_country"].ToKeyDisplayText() + "'", "id", "Unique ID", (firstBatch == 0));

                                        firstBatch++;
                                        if (firstBatch == 100000)
                                            firstBatch = 0;
                                    }
                                    reader.Close();
                                }
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.sanal,vcntry,Orphans");
                        #endregion
                    }
                    // sa_fcurr is checked against zxchg.xc_curr. Blank values are excluded, so a
                    // row without a currency code is not reported here.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("sa_fcurr"))
                    {
                        #region Orphaned zxchg Records
                        HealthCheckerFeedback.LogStartTime("DHC.Table.sanal,zxchg,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        var lookupFields = Database.GetAllFieldNames("zxchg", "sanal");
                        if (lookupFields.Contains("xc_curr"))
                        {
                            using (OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM sanal child LEFT OUTER JOIN zxchg parent on child.sa_fcurr == parent.xc_curr where IsNull(parent.xc_curr) and (child.sa_fcurr != \"\") ", "sanal"))
                            {
                                if (reader != null)
                                {
                                    int firstBatch = 0;
                                    while (reader.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("sanal", reader, "Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '" + reader["sa_fcurr"].ToKeyDisplayText() + "'", "id", "Unique ID", (firstBatch == 0));

                                        firstBatch++;
                                        if (firstBatch == 100000)
                                            firstBatch = 0;
                                    }
                                    reader.Close();
                                }
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.sanal,zxchg,Orphans");
                        #endregion
                    }
                    // sa_product is checked against cname.cn_ref. As with the other orphan checks,
                    // blank values are excluded.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("sa_product"))
                    {
                        #region Orphaned cname Records
                        HealthCheckerFeedback.LogStartTime("DHC.Table.sanal,cname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        var lookupFields = Database.GetAllFieldNames("cname", "sanal");
                        if (lookupFields.Contains("cn_ref"))
                        {
                            using (OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM sanal child LEFT OUTER JOIN cname parent on child.sa_product == parent.cn_ref where IsNull(parent.cn_ref) and (child.sa_product != \"\") ", "sanal"))
                            {
                                if (reader != null)
                                {
                                    int firstBatch = 0;
                                    while (reader.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("sanal", reader, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + reader["sa_product"].ToKeyDisplayText() + "'", "id", "Unique ID", (firstBatch == 0));

                                        firstBatch++;
                                        if (firstBatch == 100000)
                                            firstBatch = 0;
                                    }
                                    reader.Close();
                                }
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.sanal,cname,Orphans");
                        #endregion
                    }
                    // Ends timing for the whole orphan stage after all parent-table checks, with
                    // their own start and end pairs, have run or been skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.sanal,Orphans");
                }
                #endregion
            }
            // Always closes the phase opened at the top, whether or not the table existed or the
            // run was cancelled.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
