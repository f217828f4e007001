/*
 * Validates every row of the panal table in a SQL Server company database and reports problems
 * through HealthCheckerFeedback, which also records progress messages and timings. It first reads
 * the table's column names and uses them to build three work lists: columns to test for unreadable
 * values, date columns to test for very old dates, and columns with per-field rules. One forward
 * pass over SELECT * then applies these rules row by row: missing values, known code lists and
 * numeric ranges. Two grouped queries follow, one for duplicate id values and one for panal rows
 * whose foreign keys have no parent in pname or zxchg. A single passedVersionCheck flag is shared
 * by every report in the row pass, and each stage checks for cancellation before it starts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Health checker component for a Sql Server Opera 3 Company database
    /// </summary>
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region ValidateTable

        /// <summary>
        /// Runs every panal check in a fixed order: column discovery, the row-by-row value pass,
        /// duplicates, then orphans. Each stage is gated by DoCheckRule for its rule type, so
        /// turning a rule off skips that stage's work entirely. The method returns nothing; all
        /// results go to HealthCheckerFeedback. The phase opened at the start is closed at the end
        /// whether or not the table exists, so start and end always pair up.
        /// </summary>
        private void ValidateTable_panal()
        {
            // Opens the feedback phase before the existence test, so a missing table still
            // produces an empty phase that LogPhaseEnd closes below.
            HealthCheckerFeedback.LogPhaseStart("Table panal", "panal", "Analysis");

            // When panal is absent, every check is skipped and only the phase start and end are
            // logged.
            if (Database.DoesTableExist("panal"))
            {
                // Each later check looks up names in this array, so a column that is absent from
                // the live table is simply never tested and never read.
                string[] tableFields = Database.GetAllFieldNames("panal", string.Empty);
                // Columns listed here are read once per row inside a try block. A value the
                // provider cannot convert shows up here as an exception instead of breaking a
                // later typed read.
                List<string> invalidChars = new List<string>();

                // Every entry repeats the rule test, so with the invalidChars rule off the list
                // stays empty and no readability test runs. The entries cover id and the numeric
                // money, quantity, rate and code columns.
                if (DoCheckRule(HealthCheckerRuleTypes.invalidChars) && tableFields.Contains("id")) invalidChars.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.invalidChars) && tableFields.Contains("pa_fcdec")) invalidChars.Add("pa_fcdec");
                if (DoCheckRule(HealthCheckerRuleTypes.invalidChars) && tableFields.Contains("pa_setdisc")) invalidChars.Add("pa_setdisc");
                if (DoCheckRule(HealthCheckerRuleTypes.invalidChars) && tableFields.Contains("pa_trvalue")) invalidChars.Add("pa_trvalue");
                if (DoCheckRule(HealthCheckerRuleTypes.invalidChars) && tableFields.Contains("pa_fcval")) invalidChars.Add("pa_fcval");
                if (DoCheckRule(HealthCheckerRuleTypes.invalidChars) && tableFields.Contains("pa_vatval")) invalidChars.Add("pa_vatval");
                if (DoCheckRule(HealthCheckerRuleTypes.invalidChars) && tableFields.Contains("pa_cost")) invalidChars.Add("pa_cost");
                if (DoCheckRule(HealthCheckerRuleTypes.invalidChars) && tableFields.Contains("pa_fccost")) invalidChars.Add("pa_fccost");
                if (DoCheckRule(HealthCheckerRuleTypes.invalidChars) && tableFields.Contains("pa_vatrate")) invalidChars.Add("pa_vatrate");
                if (DoCheckRule(HealthCheckerRuleTypes.invalidChars) && tableFields.Contains("pa_netmass")) invalidChars.Add("pa_netmass");
                if (DoCheckRule(HealthCheckerRuleTypes.invalidChars) && tableFields.Contains("pa_suppqty")) invalidChars.Add("pa_suppqty");
                if (DoCheckRule(HealthCheckerRuleTypes.invalidChars) && tableFields.Contains("pa_ssdval")) invalidChars.Add("pa_ssdval");
                if (DoCheckRule(HealthCheckerRuleTypes.invalidChars) && tableFields.Contains("pa_ssdfval")) invalidChars.Add("pa_ssdfval");
                if (DoCheckRule(HealthCheckerRuleTypes.invalidChars) && tableFields.Contains("pa_qty")) invalidChars.Add("pa_qty");
                if (DoCheckRule(HealthCheckerRuleTypes.invalidChars) && tableFields.Contains("pa_adjsv")) invalidChars.Add("pa_adjsv");
                if (DoCheckRule(HealthCheckerRuleTypes.invalidChars) && tableFields.Contains("pa_vatset1")) invalidChars.Add("pa_vatset1");
                if (DoCheckRule(HealthCheckerRuleTypes.invalidChars) && tableFields.Contains("pa_vatset2")) invalidChars.Add("pa_vatset2");
                if (DoCheckRule(HealthCheckerRuleTypes.invalidChars) && tableFields.Contains("pa_fcvat")) invalidChars.Add("pa_fcvat");
                // Each pair holds a column position and its name. The position is used directly as
                // a reader ordinal in the row pass, so the order GetAllFieldNames returns must
                // match the column order produced by SELECT * on panal.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // The same five date columns are tested only when the invalidDates rule is on. A
                // column missing from the table is left out, so GetArrayIndex is never asked for a
                // name it cannot find.
                if (DoCheckRule(HealthCheckerRuleTypes.invalidDates) && tableFields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.invalidDates) && tableFields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.invalidDates) && tableFields.Contains("pa_trdate")) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pa_trdate"), "pa_trdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.invalidDates) && tableFields.Contains("pa_crdate")) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pa_crdate"), "pa_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.invalidDates) && tableFields.Contains("pa_taxdate")) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pa_taxdate"), "pa_taxdate"));
                // Holds every column that has a per-field rule in the switch below. Unlike the two
                // lists above, it is built without any rule test; each switch case checks its own
                // rule, so a column can be listed here and still produce no report.
                List<KeyValuePair<int, string>> tableColumns = new List<KeyValuePair<int, string>>();
                // The position comes from the same field-name array, so the same ordinal rule
                // applies here as for the date list.
                if (tableFields.Contains("id")) tableColumns.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id"), "id"));
                if (tableFields.Contains("datecreated")) tableColumns.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
                if (tableFields.Contains("datemodified")) tableColumns.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
                // State is listed here for its missing-value check. It is also read by name,
                // separately, to decide whether a row counts as posted.
                if (tableFields.Contains("state")) tableColumns.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state"), "state"));
                if (tableFields.Contains("pa_account")) tableColumns.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pa_account"), "pa_account"));
                if (tableFields.Contains("pa_trdate")) tableColumns.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pa_trdate"), "pa_trdate"));
                if (tableFields.Contains("pa_trref")) tableColumns.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pa_trref"), "pa_trref"));
                if (tableFields.Contains("pa_trtype")) tableColumns.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pa_trtype"), "pa_trtype"));
                // pa_advance has only a code-list check below and no missing-value check.
                if (tableFields.Contains("pa_advance")) tableColumns.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pa_advance"), "pa_advance"));
                if (tableFields.Contains("pa_fcdec")) tableColumns.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pa_fcdec"), "pa_fcdec"));
                if (tableFields.Contains("pa_setdisc")) tableColumns.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pa_setdisc"), "pa_setdisc"));
                if (tableFields.Contains("pa_ancode")) tableColumns.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pa_ancode"), "pa_ancode"));
                if (tableFields.Contains("pa_trvalue")) tableColumns.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pa_trvalue"), "pa_trvalue"));
                if (tableFields.Contains("pa_fcval")) tableColumns.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pa_fcval"), "pa_fcval"));
                if (tableFields.Contains("pa_vatval")) tableColumns.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pa_vatval"), "pa_vatval"));
                if (tableFields.Contains("pa_cost")) tableColumns.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pa_cost"), "pa_cost"));
                if (tableFields.Contains("pa_fccost")) tableColumns.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pa_fccost"), "pa_fccost"));
                if (tableFields.Contains("pa_vatctry")) tableColumns.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pa_vatctry"), "pa_vatctry"));
                if (tableFields.Contains("pa_vattype")) tableColumns.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pa_vattype"), "pa_vattype"));
                if (tableFields.Contains("pa_anvat")) tableColumns.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pa_anvat"), "pa_anvat"));
                if (tableFields.Contains("pa_vatrate")) tableColumns.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pa_vatrate"), "pa_vatrate"));
                if (tableFields.Contains("pa_netmass")) tableColumns.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pa_netmass"), "pa_netmass"));
                if (tableFields.Contains("pa_suppqty")) tableColumns.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pa_suppqty"), "pa_suppqty"));
                if (tableFields.Contains("pa_ssdval")) tableColumns.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pa_ssdval"), "pa_ssdval"));
                if (tableFields.Contains("pa_ssdfval")) tableColumns.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pa_ssdfval"), "pa_ssdfval"));
                if (tableFields.Contains("pa_qty")) tableColumns.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pa_qty"), "pa_qty"));
                if (tableFields.Contains("pa_adjsv")) tableColumns.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pa_adjsv"), "pa_adjsv"));
                if (tableFields.Contains("pa_vatset1")) tableColumns.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pa_vatset1"), "pa_vatset1"));
                if (tableFields.Contains("pa_vatset2")) tableColumns.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pa_vatset2"), "pa_vatset2"));
                if (tableFields.Contains("pa_fcvat")) tableColumns.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("pa_fcvat"), "pa_fcvat"));

                // The row pass runs when any of the three lists has entries. In practice
                // tableColumns is filled whenever any listed column exists, so the scan normally
                // runs even if every value rule is turned off.
                if (invalidChars.Count > 0 || dateFields.Count > 0 || tableColumns.Count > 0)
                {
                    // The start and end times are logged under the same key, so the "Invalid
                    // values" timing covers the whole row pass, including a pass cut short by
                    // cancellation.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.panal,Summary,Invalid values");

                    // One unfiltered query returns every row and every column. The ordinal-based
                    // reads below depend on the column order of this result.
                    SqlDataReader reader = Database.GetDataReader(@"SELECT * FROM [panal]", "panal", "");
                    // A null reader skips the row pass, but the end time below is still logged, so
                    // the timing section stays closed.
                    if (reader != null)
                    {
                        // Counts individual field reads in the readability loop, not rows. With
                        // ten tested columns the first batch message appears after 10,000 rows.
                        int batchCounter = 0;
                        // Starts true and is cleared by the first problem reported in this pass.
                        // It is never reset between rows, so every later report in the pass
                        // receives false as the last argument of its logging call.
                        bool passedVersionCheck = true;
                        // Numbers the progress batches. It increases by one each time the read
                        // counter reaches 100,000.
                        int versionRetryCount = 0;
                        // Declared outside the loop and overwritten by every read. Only the
                        // success or failure of the read matters to the checks that follow.
                        string fieldValue = string.Empty;

                        // Cancellation is tested before each row is fetched, so a cancel stops the
                        // pass at the next row boundary. The reader is then closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Collects the columns of this row that raised
                            // InvalidOperationException. The switch below skips them, so a bad
                            // value is not read again through a typed accessor.
                            List<string> problemFields = new List<string>();
                            // Runs before the date and rule checks, so any unreadable column is
                            // known before the typed reads in the switch.
                            foreach (string field in invalidChars)
                            {
                                try
                                {
                                    // The indexer and ToString make the provider convert the
                                    // stored value. A value that cannot be converted, such as a
                                    // decimal too large for its type, throws here.
                                    fieldValue = reader[field].ToString();
                                }
                                catch (InvalidOperationException ioOperationException)
                                {
                                    // Matching on the start of the provider's message chooses
                                    // between a size-specific explanation and a generic one that
                                    // quotes the exception text.
                                    if (ioOperationException.Message.StartsWith("The provider could not determine the Decimal value"))
                                        // Typically get this problem when assigning a decimal field from a string value and the value assigned is too big for the field
                                        HealthCheckerFeedback.LogTableError("panal", reader, $"Cannot read value from 'panal.{field}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", passedVersionCheck);
                                    else
                                        HealthCheckerFeedback.LogTableError("panal", reader, $"Cannot read value from 'panal.{field}'. Reason: {ioOperationException.Message}.", "id", "Unique ID", passedVersionCheck);

                                    // Only this exception type marks the column as a problem.
                                    // Errors caught by the general handler below still leave the
                                    // column in the later rule checks.
                                    problemFields.Add(field);
                                    // From here on, every report in the pass receives false.
                                    passedVersionCheck = false;
                                }
                                catch (Exception exception)
                                {
                                    // Logs the failure with the exception message but leaves
                                    // problemFields unchanged, so the switch below still reads
                                    // this column for the current row.
                                    HealthCheckerFeedback.LogTableError("panal", reader, $"Cannot read value from 'panal.{field}'. Reason: {exception.Message}.", "id", "Unique ID", passedVersionCheck);
                                    passedVersionCheck = false;
                                }

                                // Counts every attempted read, whether it succeeded or failed.
                                batchCounter++;
                                // At 100,000 reads the counter goes back to zero and a numbered
                                // batch message is logged. For example, 250,000 reads give batch
                                // messages 1 and 2, and the counter ends at 50,000.
                                if (batchCounter == 100000)
                                {
                                    versionRetryCount++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {versionRetryCount}");
                                    batchCounter = 0;
                                }
                            }
                            // Date checks pass a literal true to the logger, not the shared flag,
                            // and they do not clear that flag.
                            foreach (KeyValuePair<int, string> field in dateFields)
                            {
                                // Null dates are skipped. Only years before 1899 go any further,
                                // so a date in 1899 or later is never reported here.
                                if (!reader.IsDBNull(field.Key) && reader.GetDateTime(field.Key).Year < 1899)
                                {
                                    // The value is read again so it can be compared and formatted
                                    // in the message.
                                    DateTime testValue = reader.GetDateTime(field.Key);
                                    // Years before 1753 are errors, which matches the lower bound
                                    // of SQL Server's datetime type. Years 1753 through 1898 are
                                    // only warnings. For example, 1700-05-01 is an error,
                                    // 1850-05-01 is a warning and 1899-01-01 passes.
                                    if (testValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("panal", reader, $"Invalid date '{testValue.ToString("dd/MM/yyyy")}' in field '{field.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("panal", reader, $"Suspect date '{testValue.ToString("dd/MM/yyyy")}' in field '{field.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            // A row counts as posted only when the table has a state column and
                            // its text is exactly "2". A null state converts to empty text, so the
                            // row counts as unposted. For posted rows, missing values are reported
                            // as warnings instead of errors.
                            bool isPostedRecord = tableFields.Contains("state") && reader["state"].ToString() == "2";
                            // Columns are checked in the order they were added to tableColumns, so
                            // the reports for one row always appear in that order.
                            foreach (KeyValuePair<int, string> column in tableColumns)
                            {
                                // Skips columns whose read threw InvalidOperationException earlier
                                // in this row. They are already reported, and a typed read would
                                // fail again.
                                if (!problemFields.Contains(column.Value))
                                {
                                    // Each case applies its own rule tests. A column whose rules
                                    // are all off produces no report even though it is in the
                                    // list.
                                    switch (column.Value)
                                    {
                                        // Because && binds tighter than ||, a null id is always
                                        // reported, but an id of 0 is reported only outside a
                                        // pre-migration check. For example, during pre-migration
                                        // an id of 0 passes and a null id is still reported.
                                        case "id":
                                            // GetInt32Safe is used only when the value is not
                                            // null, because || stops after the IsDBNull test.
                                            if (DoCheckRule(HealthCheckerRuleTypes.missingValues) && (reader.IsDBNull(column.Key) || reader.GetInt32Safe(column.Key) == 0 && !IsPreMigrationHealthCheck))
                                            {
                                                // The same message goes out either way; posting
                                                // status decides only whether it is a warning or an
                                                // error.
                                                if (isPostedRecord)
                                                    HealthCheckerFeedback.LogTableWarning("panal", reader, "Field 'panal.id' value is empty but should have a value", "id", "Unique ID", passedVersionCheck);
                                                else
                                                    HealthCheckerFeedback.LogTableError("panal", reader, "Field 'panal.id' value is empty but should have a value", "id", "Unique ID", passedVersionCheck);
                                                // Any report clears the shared flag for the rest of
                                                // the pass.
                                                passedVersionCheck = false;
                                            }
                                            break;
                                        // A null date, or a date equal to VariantBlankDate, counts
                                        // as missing.
                                        case "datecreated":
                                            // GetDateTime is called only when the value is not
                                            // null, because || stops after the IsDBNull test.
                                            if (DoCheckRule(HealthCheckerRuleTypes.missingValues) && (reader.IsDBNull(column.Key) || reader.GetDateTime(column.Key) == VariantBlankDate))
                                            {
                                                if (isPostedRecord)
                                                    HealthCheckerFeedback.LogTableWarning("panal", reader, "Field 'panal.datecreated' value is empty but should have a value", "id", "Unique ID", passedVersionCheck);
                                                else
                                                    HealthCheckerFeedback.LogTableError("panal", reader, "Field 'panal.datecreated' value is empty but should have a value", "id", "Unique ID", passedVersionCheck);
                                                passedVersionCheck = false;
                                            }
                                            break;
                                        // Same rule as datecreated: a null date or
                                        // VariantBlankDate counts as missing.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.missingValues) && (reader.IsDBNull(column.Key) || reader.GetDateTime(column.Key) == VariantBlankDate))
                                            {
                                                if (isPostedRecord)
                                                    HealthCheckerFeedback.LogTableWarning("panal", reader, "Field 'panal.datemodified' value is empty but should have a value", "id", "Unique ID", passedVersionCheck);
                                                else
                                                    HealthCheckerFeedback.LogTableError("panal", reader, "Field 'panal.datemodified' value is empty but should have a value", "id", "Unique ID", passedVersionCheck);
                                                passedVersionCheck = false;
                                            }
                                            break;
                                        // A state of 0 counts as missing. Such a row cannot be
                                        // posted, because posted means state "2", so this report
                                        // is always an error for it.
                                        case "state":
                                            // The state is read as a 16-bit value here, while the
                                            // posted test above compares its text form.
                                            if (DoCheckRule(HealthCheckerRuleTypes.missingValues) && (reader.IsDBNull(column.Key) || reader.GetInt16Safe(column.Key) == 0))
                                            {
                                                if (isPostedRecord)
                                                    HealthCheckerFeedback.LogTableWarning("panal", reader, "Field 'panal.state' value is empty but should have a value", "id", "Unique ID", passedVersionCheck);
                                                else
                                                    HealthCheckerFeedback.LogTableError("panal", reader, "Field 'panal.state' value is empty but should have a value", "id", "Unique ID", passedVersionCheck);
                                                passedVersionCheck = false;
                                            }
                                            break;
                                        // A null account code or an empty string counts as
                                        // missing. The orphan check further down skips empty
                                        // account codes, so a blank account is reported only here.
                                        case "pa_account":
                                            if (DoCheckRule(HealthCheckerRuleTypes.missingValues) && (reader.IsDBNull(column.Key) || reader.GetStringSafe(column.Key) == String.Empty))
                                            {
                                                if (isPostedRecord)
                                                    HealthCheckerFeedback.LogTableWarning("panal", reader, "Field 'panal.pa_account' value is empty but should have a value", "id", "Unique ID", passedVersionCheck);
                                                else
                                                    HealthCheckerFeedback.LogTableError("panal", reader, "Field 'panal.pa_account' value is empty but should have a value", "id", "Unique ID", passedVersionCheck);
                                                passedVersionCheck = false;
                                            }
                                            break;
                                        // Transaction date: a null value or VariantBlankDate
                                        // counts as missing.
                                        case "pa_trdate":
                                            if (DoCheckRule(HealthCheckerRuleTypes.missingValues) && (reader.IsDBNull(column.Key) || reader.GetDateTime(column.Key) == VariantBlankDate))
                                            {
                                                if (isPostedRecord)
                                                    HealthCheckerFeedback.LogTableWarning("panal", reader, "Field 'panal.pa_trdate' value is empty but should have a value", "id", "Unique ID", passedVersionCheck);
                                                else
                                                    HealthCheckerFeedback.LogTableError("panal", reader, "Field 'panal.pa_trdate' value is empty but should have a value", "id", "Unique ID", passedVersionCheck);
                                                passedVersionCheck = false;
                                            }
                                            break;
                                        // Transaction reference: a null value or an empty string
                                        // counts as missing.
                                        case "pa_trref":
                                            if (DoCheckRule(HealthCheckerRuleTypes.missingValues) && (reader.IsDBNull(column.Key) || reader.GetStringSafe(column.Key) == String.Empty))
                                            {
                                                if (isPostedRecord)
                                                    HealthCheckerFeedback.LogTableWarning("panal", reader, "Field 'panal.pa_trref' value is empty but should have a value", "id", "Unique ID", passedVersionCheck);
                                                else
                                                    HealthCheckerFeedback.LogTableError("panal", reader, "Field 'panal.pa_trref' value is empty but should have a value", "id", "Unique ID", passedVersionCheck);
                                                passedVersionCheck = false;
                                            }
                                            break;
                                        // Runs a code-list test and then a missing-value test. An
                                        // empty string fails both, so it produces an
                                        // unrecognized-code warning and also a missing-value
                                        // report.
                                        case "pa_trtype":
                                            // A null value skips the code test and is left to the
                                            // missing-value test below.
                                            if (DoCheckRule(HealthCheckerRuleTypes.knownCodes) && !reader.IsDBNull(column.Key))
                                            {
                                                string fieldValueText = reader.GetStringSafe(column.Key);
                                                // Only the exact strings "I" and "C" are accepted.
                                                // The comparison is case-sensitive, so "i" or "I "
                                                // is reported.
                                                if (fieldValueText != "I" && fieldValueText != "C")
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("panal", reader, $"Unrecognized code '{fieldValueText.ToKeyDisplayText()}' in field 'panal.{column.Value}'. Recognized codes are 'C, I'", "id", "Unique ID", passedVersionCheck);
                                                    passedVersionCheck = false;
                                                }
                                            }
                                            // Runs even after the code test has reported, so one
                                            // value can produce two reports in the same row.
                                            if (DoCheckRule(HealthCheckerRuleTypes.missingValues) && (reader.IsDBNull(column.Key) || reader.GetStringSafe(column.Key) == String.Empty))
                                            {
                                                if (isPostedRecord)
                                                    HealthCheckerFeedback.LogTableWarning("panal", reader, "Field 'panal.pa_trtype' value is empty but should have a value", "id", "Unique ID", passedVersionCheck);
                                                else
                                                    HealthCheckerFeedback.LogTableError("panal", reader, "Field 'panal.pa_trtype' value is empty but should have a value", "id", "Unique ID", passedVersionCheck);
                                                passedVersionCheck = false;
                                            }
                                            break;
                                        // pa_advance has only a code-list test. Null and empty
                                        // values are both accepted without any report.
                                        case "pa_advance":
                                            if (DoCheckRule(HealthCheckerRuleTypes.knownCodes) && !reader.IsDBNull(column.Key))
                                            {
                                                string fieldValueText = reader.GetStringSafe(column.Key);
                                                // An empty string, "N" and "Y" are accepted. For
                                                // example, "y" is reported because the comparison is
                                                // case-sensitive.
                                                if (fieldValueText != String.Empty && fieldValueText != "N" && fieldValueText != "Y")
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("panal", reader, $"Unrecognized code '{fieldValueText.ToKeyDisplayText()}' in field 'panal.{column.Value}'. Recognized codes are '[Empty], N, Y'", "id", "Unique ID", passedVersionCheck);
                                                    passedVersionCheck = false;
                                                }
                                            }
                                            break;
                                        // Lower limit 0 and upper limit 9, both reported as
                                        // errors. For example, -1 gives the lower-range error, 10
                                        // gives the upper-range error and 0 is never tested.
                                        case "pa_fcdec":
                                            // The lower and upper tests are gated separately, so
                                            // either can be turned off without affecting the
                                            // other.
                                            if (DoCheckRule(HealthCheckerRuleTypes.lowerRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    // The value read here is used for the zero test and
                                                    // for the message. The comparison itself goes
                                                    // through FieldValueIsLess on the same ordinal.
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    // default(decimal) is 0, so every negative value
                                                    // falls below this limit.
                                                    decimal lowerLimit = default(decimal);
                                                    // A value of exactly zero skips the range test, so
                                                    // zero never fails a limit in any of these range
                                                    // checks.
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsLess<decimal>(column.Key, lowerLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is less than the allowed minimum value '{lowerLimit}' that should be stored in the database field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            // The upper test reads the value again, independently
                                            // of the lower test.
                                            if (DoCheckRule(HealthCheckerRuleTypes.upperRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    // The upper limit is 9, so 9 passes and 9.5 is
                                                    // reported.
                                                    decimal upperLimit = new decimal(9);
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsGreater<decimal>(column.Key, upperLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is greater than the allowed maximum value '{upperLimit}' that should be stored in the database field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Settlement-discount field: range -999,999,999 to
                                        // 9,999,999,999, reported as warnings. The limits are not
                                        // symmetric; for example, -1,000,000,000 is flagged while
                                        // +1,000,000,000 is not.
                                        case "pa_setdisc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.lowerRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    // Nine digits below zero, against ten digits for the
                                                    // upper limit further down.
                                                    decimal lowerLimit = new decimal(-999999999);
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsLess<decimal>(column.Key, lowerLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is less than the expected minimum value '{lowerLimit}' for this field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.upperRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    // Values above ten nines are reported. This is a
                                                    // warning and does not block anything.
                                                    decimal upperLimit = new decimal(9999999999);
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsGreater<decimal>(column.Key, upperLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is greater than the expected maximum value '{upperLimit}' for this field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // A null analysis code or an empty string counts as
                                        // missing.
                                        case "pa_ancode":
                                            if (DoCheckRule(HealthCheckerRuleTypes.missingValues) && (reader.IsDBNull(column.Key) || reader.GetStringSafe(column.Key) == String.Empty))
                                            {
                                                if (isPostedRecord)
                                                    HealthCheckerFeedback.LogTableWarning("panal", reader, "Field 'panal.pa_ancode' value is empty but should have a value", "id", "Unique ID", passedVersionCheck);
                                                else
                                                    HealthCheckerFeedback.LogTableError("panal", reader, "Field 'panal.pa_ancode' value is empty but should have a value", "id", "Unique ID", passedVersionCheck);
                                                passedVersionCheck = false;
                                            }
                                            break;
                                        // Range -99,999,999,999 to 999,999,999,999, reported as
                                        // warnings. The upper limit has one more digit than the
                                        // lower.
                                        case "pa_trvalue":
                                            if (DoCheckRule(HealthCheckerRuleTypes.lowerRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    // For example, -100,000,000,000 is below this limit
                                                    // and gives a warning.
                                                    decimal lowerLimit = new decimal(-99999999999);
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsLess<decimal>(column.Key, lowerLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is less than the expected minimum value '{lowerLimit}' for this field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.upperRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    decimal upperLimit = new decimal(999999999999);
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsGreater<decimal>(column.Key, upperLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is greater than the expected maximum value '{upperLimit}' for this field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Range -9,999,999,999 to 99,999,999,999. This column is
                                        // one of those reported as errors, using the "allowed"
                                        // wording, not the "expected" warning wording.
                                        case "pa_fcval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.lowerRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    decimal lowerLimit = new decimal(-9999999999);
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsLess<decimal>(column.Key, lowerLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is less than the allowed minimum value '{lowerLimit}' that should be stored in the database field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.upperRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    decimal upperLimit = new decimal(99999999999);
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsGreater<decimal>(column.Key, upperLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is greater than the allowed maximum value '{upperLimit}' that should be stored in the database field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same limits and warning level as pa_trvalue:
                                        // -99,999,999,999 to 999,999,999,999.
                                        case "pa_vatval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.lowerRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    decimal lowerLimit = new decimal(-99999999999);
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsLess<decimal>(column.Key, lowerLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is less than the expected minimum value '{lowerLimit}' for this field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.upperRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    decimal upperLimit = new decimal(999999999999);
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsGreater<decimal>(column.Key, upperLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is greater than the expected maximum value '{upperLimit}' for this field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same limits and warning level as pa_trvalue and
                                        // pa_vatval.
                                        case "pa_cost":
                                            if (DoCheckRule(HealthCheckerRuleTypes.lowerRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    decimal lowerLimit = new decimal(-99999999999);
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsLess<decimal>(column.Key, lowerLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is less than the expected minimum value '{lowerLimit}' for this field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.upperRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    decimal upperLimit = new decimal(999999999999);
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsGreater<decimal>(column.Key, upperLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is greater than the expected maximum value '{upperLimit}' for this field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same limits and error level as pa_fcval: -9,999,999,999
                                        // to 99,999,999,999.
                                        case "pa_fccost":
                                            if (DoCheckRule(HealthCheckerRuleTypes.lowerRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    decimal lowerLimit = new decimal(-9999999999);
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsLess<decimal>(column.Key, lowerLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is less than the allowed minimum value '{lowerLimit}' that should be stored in the database field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.upperRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    decimal upperLimit = new decimal(99999999999);
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsGreater<decimal>(column.Key, upperLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is greater than the allowed maximum value '{upperLimit}' that should be stored in the database field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Runs a code-list test and then a missing-value test. An
                                        // empty string fails both tests.
                                        case "pa_vatctry":
                                            if (DoCheckRule(HealthCheckerRuleTypes.knownCodes) && !reader.IsDBNull(column.Key))
                                            {
                                                string fieldValueText = reader.GetStringSafe(column.Key);
                                                // Accepts exactly "H", "N", "R" or "U". Any other
                                                // value, including lower case, gives a warning.
                                                if (fieldValueText != "H" && fieldValueText != "N" && fieldValueText != "R" && fieldValueText != "U")
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("panal", reader, $"Unrecognized code '{fieldValueText.ToKeyDisplayText()}' in field 'panal.{column.Value}'. Recognized codes are 'H, N, R, U'", "id", "Unique ID", passedVersionCheck);
                                                    passedVersionCheck = false;
                                                }
                                            }
                                            // A null value, which the code test skipped, is
                                            // reported here as missing.
                                            if (DoCheckRule(HealthCheckerRuleTypes.missingValues) && (reader.IsDBNull(column.Key) || reader.GetStringSafe(column.Key) == String.Empty))
                                            {
                                                if (isPostedRecord)
                                                    HealthCheckerFeedback.LogTableWarning("panal", reader, "Field 'panal.pa_vatctry' value is empty but should have a value", "id", "Unique ID", passedVersionCheck);
                                                else
                                                    HealthCheckerFeedback.LogTableError("panal", reader, "Field 'panal.pa_vatctry' value is empty but should have a value", "id", "Unique ID", passedVersionCheck);
                                                passedVersionCheck = false;
                                            }
                                            break;
                                        // Runs a code-list test and then a missing-value test,
                                        // like pa_vatctry.
                                        case "pa_vattype":
                                            if (DoCheckRule(HealthCheckerRuleTypes.knownCodes) && !reader.IsDBNull(column.Key))
                                            {
                                                string fieldValueText = reader.GetStringSafe(column.Key);
                                                // Accepts "P", "N", "F", "R" or "C". The message
                                                // lists the same five codes in alphabetical order.
                                                if (fieldValueText != "P" && fieldValueText != "N" && fieldValueText != "F" && fieldValueText != "R" && fieldValueText != "C")
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("panal", reader, $"Unrecognized code '{fieldValueText.ToKeyDisplayText()}' in field 'panal.{column.Value}'. Recognized codes are 'C, F, N, P, R'", "id", "Unique ID", passedVersionCheck);
                                                    passedVersionCheck = false;
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.missingValues) && (reader.IsDBNull(column.Key) || reader.GetStringSafe(column.Key) == String.Empty))
                                            {
                                                if (isPostedRecord)
                                                    HealthCheckerFeedback.LogTableWarning("panal", reader, "Field 'panal.pa_vattype' value is empty but should have a value", "id", "Unique ID", passedVersionCheck);
                                                else
                                                    HealthCheckerFeedback.LogTableError("panal", reader, "Field 'panal.pa_vattype' value is empty but should have a value", "id", "Unique ID", passedVersionCheck);
                                                passedVersionCheck = false;
                                            }
                                            break;
                                        // A null analysis VAT code or an empty string counts as
                                        // missing. There is no code-list test for this column.
                                        case "pa_anvat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.missingValues) && (reader.IsDBNull(column.Key) || reader.GetStringSafe(column.Key) == String.Empty))
                                            {
                                                if (isPostedRecord)
                                                    HealthCheckerFeedback.LogTableWarning("panal", reader, "Field 'panal.pa_anvat' value is empty but should have a value", "id", "Unique ID", passedVersionCheck);
                                                else
                                                    HealthCheckerFeedback.LogTableError("panal", reader, "Field 'panal.pa_anvat' value is empty but should have a value", "id", "Unique ID", passedVersionCheck);
                                                passedVersionCheck = false;
                                            }
                                            break;
                                        // Range -9,999 to 99,999, reported as warnings. For
                                        // example, 150000 gives the upper-range warning.
                                        case "pa_vatrate":
                                            if (DoCheckRule(HealthCheckerRuleTypes.lowerRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    decimal lowerLimit = new decimal(-9999);
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsLess<decimal>(column.Key, lowerLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is less than the expected minimum value '{lowerLimit}' for this field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.upperRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    decimal upperLimit = new decimal(99999);
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsGreater<decimal>(column.Key, upperLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is greater than the expected maximum value '{upperLimit}' for this field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Range -99,999,999,999 to 999,999,999,999, reported as
                                        // warnings.
                                        case "pa_netmass":
                                            if (DoCheckRule(HealthCheckerRuleTypes.lowerRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    decimal lowerLimit = new decimal(-99999999999);
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsLess<decimal>(column.Key, lowerLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is less than the expected minimum value '{lowerLimit}' for this field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.upperRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    decimal upperLimit = new decimal(999999999999);
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsGreater<decimal>(column.Key, upperLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is greater than the expected maximum value '{upperLimit}' for this field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same limits and warning level as pa_netmass.
                                        case "pa_suppqty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.lowerRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    decimal lowerLimit = new decimal(-99999999999);
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsLess<decimal>(column.Key, lowerLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is less than the expected minimum value '{lowerLimit}' for this field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.upperRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    decimal upperLimit = new decimal(999999999999);
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsGreater<decimal>(column.Key, upperLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is greater than the expected maximum value '{upperLimit}' for this field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same limits and warning level as pa_netmass and
                                        // pa_suppqty.
                                        case "pa_ssdval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.lowerRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    decimal lowerLimit = new decimal(-99999999999);
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsLess<decimal>(column.Key, lowerLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is less than the expected minimum value '{lowerLimit}' for this field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.upperRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    decimal upperLimit = new decimal(999999999999);
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsGreater<decimal>(column.Key, upperLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is greater than the expected maximum value '{upperLimit}' for this field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Range -9,999,999,999 to 99,999,999,999, reported as
                                        // errors, like the other columns with the same limits.
                                        case "pa_ssdfval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.lowerRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    decimal lowerLimit = new decimal(-9999999999);
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsLess<decimal>(column.Key, lowerLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is less than the allowed minimum value '{lowerLimit}' that should be stored in the database field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.upperRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    decimal upperLimit = new decimal(99999999999);
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsGreater<decimal>(column.Key, upperLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is greater than the allowed maximum value '{upperLimit}' that should be stored in the database field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Range -99,999,999 to 999,999,999, reported as warnings.
                                        // For example, -100,000,000 gives the lower-range warning.
                                        case "pa_qty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.lowerRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    decimal lowerLimit = new decimal(-99999999);
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsLess<decimal>(column.Key, lowerLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is less than the expected minimum value '{lowerLimit}' for this field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.upperRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    decimal upperLimit = new decimal(999999999);
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsGreater<decimal>(column.Key, upperLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is greater than the expected maximum value '{upperLimit}' for this field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Runs three separate tests: a code list (0, 1, 2)
                                        // reported as a warning, then a range of 0 to 9 reported
                                        // as errors. For example, 3 gives only the code warning,
                                        // 10 gives the code warning and an upper error, and -1
                                        // gives the code warning and a lower error.
                                        case "pa_adjsv":
                                            if (DoCheckRule(HealthCheckerRuleTypes.knownCodes) && !reader.IsDBNull(column.Key))
                                            {
                                                decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                // Zero passes this test explicitly, which matches
                                                // the range tests skipping zero.
                                                if (fieldValue2 != decimal.Zero && fieldValue2 != new decimal(1) && fieldValue2 != new decimal(2))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("panal", reader, $"Unrecognized code '{fieldValue2.ToKeyDisplayText()}' in field 'panal.{column.Value}'. Recognized codes are '0, 1, 2'", "id", "Unique ID", passedVersionCheck);
                                                    passedVersionCheck = false;
                                                }
                                            }
                                            // A lower limit of 0 means any negative value is an
                                            // error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.lowerRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    decimal lowerLimit = default(decimal);
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsLess<decimal>(column.Key, lowerLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is less than the allowed minimum value '{lowerLimit}' that should be stored in the database field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            // Values above 9 are errors; the values 3 through 9
                                            // reach only the code warning above.
                                            if (DoCheckRule(HealthCheckerRuleTypes.upperRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    decimal upperLimit = new decimal(9);
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsGreater<decimal>(column.Key, upperLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is greater than the allowed maximum value '{upperLimit}' that should be stored in the database field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Range -999,999,999,999 to 9,999,999,999,999, reported as
                                        // warnings. These are the widest limits in the table.
                                        case "pa_vatset1":
                                            if (DoCheckRule(HealthCheckerRuleTypes.lowerRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    decimal lowerLimit = new decimal(-999999999999);
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsLess<decimal>(column.Key, lowerLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is less than the expected minimum value '{lowerLimit}' for this field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.upperRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    decimal upperLimit = new decimal(9999999999999);
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsGreater<decimal>(column.Key, upperLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is greater than the expected maximum value '{upperLimit}' for this field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same limits and warning level as pa_vatset1.
                                        case "pa_vatset2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.lowerRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    decimal lowerLimit = new decimal(-999999999999);
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsLess<decimal>(column.Key, lowerLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is less than the expected minimum value '{lowerLimit}' for this field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.upperRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    decimal upperLimit = new decimal(9999999999999);
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsGreater<decimal>(column.Key, upperLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is greater than the expected maximum value '{upperLimit}' for this field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Range -9,999,999,999 to 99,999,999,999, reported as
                                        // errors, the same as pa_fcval, pa_fccost and pa_ssdfval.
                                        case "pa_fcvat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.lowerRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    decimal lowerLimit = new decimal(-9999999999);
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsLess<decimal>(column.Key, lowerLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is less than the allowed minimum value '{lowerLimit}' that should be stored in the database field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.upperRange))
                                            {
                                                if (!reader.IsDBNull(column.Key))
                                                {
                                                    decimal fieldValue2 = reader.GetDecimalSafe(column.Key);
                                                    decimal upperLimit = new decimal(99999999999);
                                                    if (fieldValue2 != decimal.Zero && reader.FieldValueIsGreater<decimal>(column.Key, upperLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("panal", reader, $"Field 'panal.{column.Value}' value '{fieldValue2}' is greater than the allowed maximum value '{upperLimit}' that should be stored in the database field", "id", "Unique ID", passedVersionCheck);
                                                        passedVersionCheck = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Closing the reader releases the connection's result set before the
                        // duplicate and orphan queries open their own readers.
                        reader.Close(); reader = null;
                    }

                    // Logged even when GetDataReader returned null, so the timing section opened
                    // above is always closed.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.panal,Summary,Invalid values");
                }

                // The duplicates timing is logged whenever the rule is on, even when the query
                // itself is skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.panal,Summary,Duplicates");

                    // The duplicate query is skipped after cancellation, during a pre-migration
                    // check, or when the table has no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !this.IsPreMigrationHealthCheck && tableFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each returned row is one id value that occurs more than once, so a value
                        // found three times is still reported only once.
                        SqlDataReader dataReader = Database.GetDataReader(@"SELECT [id], count(*) FROM [panal] GROUP BY [id] HAVING count(*) > 1", "panal", "");
                        if (dataReader != null)
                        {
                            int batchCounter = 0;
                            while (dataReader.Read())
                            {
                                // The last argument is true for the first duplicate and then for
                                // every 100,000th one after it. For example, duplicates 1, 100,001
                                // and 200,001 pass true.
                                HealthCheckerFeedback.LogTableError("panal", dataReader, $"Duplicate values '{dataReader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Unique ID", batchCounter == 0);
                                batchCounter++;
                                // Resetting at 100,000 is what makes the true value above come
                                // round again.
                                if (batchCounter == 100000)
                                    batchCounter = 0;
                            }
                            // This reader is closed before the orphan queries open theirs.
                            dataReader.Close(); dataReader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.panal,Summary,Duplicates");
                }

                // Each relation has its own timing key and is checked only if the child column
                // exists and no cancel has been requested.
                if (DoCheckRule(HealthCheckerRuleTypes.orphans))
                {
                    // Tests whether the table has an account column before it looks at the parent
                    // table.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFields.Contains("pa_account"))
                    {
                        // The timing for this relation is logged even if the parent column turns
                        // out to be missing and no query runs.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.panal,pname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] parentTableFields;
                        // The parent table's column names are read separately, because the join
                        // below needs pn_account to exist.
                        parentTableFields = Database.GetAllFieldNames("pname", "panal");
                        // If pname has no pn_account column, the join is skipped and nothing is
                        // reported for this relation.
                        if (parentTableFields.Contains("pn_account"))
                        {
                            // The LEFT JOIN keeps child rows that have no matching parent. Blank
                            // child keys are excluded, and so are null keys, because NULL <> '' is
                            // not true in SQL. Selecting child.* gives the logger the whole row,
                            // including the id column named in the call.
                            SqlDataReader dataReader = Database.GetDataReader(@"SELECT child.* FROM [panal] child LEFT OUTER JOIN [pname] parent on child.[pa_account] = parent.[pn_account] where parent.[pn_account] is null and (child.[pa_account] <> '') ", "panal", "");
                            if (dataReader != null)
                            {
                                int batchCounter = 0;
                                while (dataReader.Read())
                                {
                                    // Reports each orphan row once and quotes its account key in
                                    // the message.
                                    HealthCheckerFeedback.LogTableError("panal", dataReader, $"Referential integrity issue. No matching record can be found in 'pname' for foreign key '{dataReader["pa_account"].ToKeyDisplayText()}'", "id", "Unique ID", batchCounter == 0);
                                    batchCounter++;
                                    // The same counter-reset pattern as in the duplicate check
                                    // sets the last argument to true for rows 1, 100,001 and so
                                    // on.
                                    if (batchCounter == 100000)
                                        batchCounter = 0;
                                }
                                dataReader.Close(); dataReader = null;
                            }
                        }
                        // Closes the pname timing whether or not the query ran.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.panal,pname,Orphans");
                    }
                    // The currency-code relation is checked the same way as the account relation,
                    // against zxchg.xc_curr.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFields.Contains("pa_fcurr"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.panal,zxchg,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] parentTableFields;
                        // If zxchg has no xc_curr column, this relation is skipped.
                        parentTableFields = Database.GetAllFieldNames("zxchg", "panal");
                        if (parentTableFields.Contains("xc_curr"))
                        {
                            // Excludes rows with a blank or null currency code, so only non-empty
                            // codes without a zxchg match are reported.
                            SqlDataReader dataReader = Database.GetDataReader(@"SELECT child.* FROM [panal] child LEFT OUTER JOIN [zxchg] parent on child.[pa_fcurr] = parent.[xc_curr] where parent.[xc_curr] is null and (child.[pa_fcurr] <> '') ", "panal", "");
                            if (dataReader != null)
                            {
                                int batchCounter = 0;
                                while (dataReader.Read())
                                {
                                    // Quotes the unmatched currency code; each orphan row is
                                    // reported once.
                                    HealthCheckerFeedback.LogTableError("panal", dataReader, $"Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '{dataReader["pa_fcurr"].ToKeyDisplayText()}'", "id", "Unique ID", batchCounter == 0);
                                    batchCounter++;
                                    if (batchCounter == 100000)
                                        batchCounter = 0;
                                }
                                dataReader.Close(); dataReader = null;
                            }
                        }
                        // Closes the zxchg timing whether or not the query ran.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.panal,zxchg,Orphans");
                    }
                    // Logged whenever the orphans rule is on, even if both relation checks were
                    // skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.panal,Orphans");
                }
            }

            // Closes the phase opened at the top, including when the table does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion ValidateTable
    }
}
