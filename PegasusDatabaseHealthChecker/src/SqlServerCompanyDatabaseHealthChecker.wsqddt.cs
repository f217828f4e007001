/*
 * Validates the SQL Server table wsqddt and reports problems through HealthCheckerFeedback.
 * ValidateTable_wsqddt reads the table's column names and builds lists of columns to test, based
 * on DoCheckRule and on which columns exist. It then scans the rows once with a SELECT * reader to
 * flag unreadable, very old, blank or out-of-range values. Two further queries follow: one finds
 * id values that occur more than once, and one finds rows whose wo_code has no matching wj_code in
 * wsqdhr. Each stage stops on the shared ProcessCancelled flag, is timed with
 * LogStartTime/LogEndTime keys, and the run sits between LogPhaseStart and LogPhaseEnd.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// SQL Server Company Database Health Checker
    /// </summary>
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Table Validation
        /// <summary>
        /// Runs every enabled check for wsqddt in a fixed order: row values, then duplicates, then
        /// orphans. Each stage reads the fieldNames array fetched at the start, so a column missing
        /// from that array silently removes every test on it.
        /// </summary>
        private void ValidateTable_wsqddt()
        {
            // Start checking the table
            HealthCheckerFeedback.LogPhaseStart("Table wsqddt", "wsqddt", "SSP QDs Prof Details");
            // When the table is absent, all checks are skipped, but LogPhaseEnd at the bottom
            // still runs to close the phase opened above.
            if (Database.DoesTableExist("wsqddt"))
            {
                // Get the column information
                String[] fieldNames = Database.GetAllFieldNames("wsqddt");

                // Define the field names that should NOT be null (need to test for datatype, and whether or not it has a value in code)
                List<string> nullFieldNames = new List<string>();
                // Only columns present in the table are added, so reading a listed name through
                // the reader by name below cannot fail for a missing column.
                if (DoCheckRule(HealthCheckerRuleTypes.NullValue) && fieldNames.Contains("id")) nullFieldNames.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValue) && fieldNames.Contains("wo_qdays")) nullFieldNames.Add("wo_qdays");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValue) && fieldNames.Contains("wo_weekno")) nullFieldNames.Add("wo_weekno");

                // Define the ranged date field names that need to checked
                List<KeyValuePair<int, string>> rangedDateFieldNames = new List<KeyValuePair<int, string>>();
                // Each entry pairs the column's position in fieldNames with its name. The position
                // is later used as the reader ordinal, so fieldNames must list columns in the same
                // order as SELECT * returns them.
                if (DoCheckRule(HealthCheckerRuleTypes.DateValue) && fieldNames.Contains("datecreated")) rangedDateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateValue) && fieldNames.Contains("datemodified")) rangedDateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateValue) && fieldNames.Contains("sq_crdate")) rangedDateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateValue) && fieldNames.Contains("sq_amdate")) rangedDateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate"), "sq_amdate"));

                // Define the field names that we want to check when they are empty (but shouldn't be)
                List<KeyValuePair<int, string>> blankValueFieldNames = new List<KeyValuePair<int, string>>();

                // Unlike the two lists above, these entries are not gated by DoCheckRule. The
                // per-field switch below checks the rule for each case instead, so this list alone
                // is enough to trigger the row scan.
                if (fieldNames.Contains("id")) blankValueFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) blankValueFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) blankValueFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state")) blankValueFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("wo_qdays")) blankValueFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wo_qdays"), "wo_qdays"));
                if (fieldNames.Contains("wo_weekno")) blankValueFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wo_weekno"), "wo_weekno"));

                // The full-table scan runs only if at least one list has entries. For a table with
                // none of these columns, the costly SELECT * is avoided.
                if ((nullFieldNames.Count > 0) || (rangedDateFieldNames.Count > 0) || (blankValueFieldNames.Count > 0))
                {
                    // Start checking for invalid values
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same key string is passed to LogEndTime below, so the two calls must
                    // stay identical to pair up.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wsqddt,Summary,Invalid values");
                    // All columns are read because the ordinals in the lists index into this
                    // reader. A null reader skips the scan, but the end time is still logged.
                    SqlDataReader readerInvalid = Database.GetDataReader("SELECT * FROM [wsqddt]", "wsqddt");
                    // Guarding against null lets a failed query fall through to the duplicate and
                    // orphan stages rather than stopping the whole table.
                    if (readerInvalid != null)
                    {
                        // batchCounter counts field reads in the null-value loop, not rows. With
                        // three null-checked columns, the first batch message appears after about
                        // 33,334 rows (100,000 reads).
                        int batchCounter = 0;
                        // Starts true and is set false after the first reported problem. It is
                        // passed to each log call for this table's scan and is never reset within
                        // the scan.
                        bool firstFieldInError = true;
                        int genericBatchCounter = 0;
                        string fieldInvalidValue = String.Empty;
                        // Cancellation is checked before each row, so a cancel stops the scan
                        // mid-table and the reader is then closed normally.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && readerInvalid.Read())
                        {
                            // Generic Invalid value check
                            List<string> badTableFields = new List<string>();

                            // Reading each field as text forces the provider to convert the stored
                            // value, so a value it cannot represent throws here rather than in a
                            // later check.
                            foreach (string field in nullFieldNames)
                            {
                                try
                                {
                                    // The read itself is the test; its result is overwritten on
                                    // the next field.
                                    fieldInvalidValue = readerInvalid[field].ToString();
                                }
                                catch (InvalidOperationException opEx)
                                {
                                    // This message prefix comes from a decimal value too large for
                                    // .NET to hold, so it gets a clearer explanation than the raw
                                    // exception text.
                                    if (opEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wsqddt", readerInvalid, $"Cannot read value from 'wsqddt.{field}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstFieldInError);
                                    else HealthCheckerFeedback.LogTableError("wsqddt", readerInvalid, $"Cannot read value from 'wsqddt.{field}'. Reason: {opEx.Message}.", "id", "Unique ID", firstFieldInError);
                                    // Only this exception type records the field as bad, which
                                    // makes the blank and range checks below skip it for this row.
                                    // Errors caught by the general handler do not add the field.
                                    badTableFields.Add(field);
                                    firstFieldInError = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("wsqddt", readerInvalid, $"Cannot read value from 'wsqddt.{field}'. Reason: {ex.Message}.", "id", "Unique ID", firstFieldInError);
                                    firstFieldInError = false;
                                }

                                // Housekeeping
                                batchCounter++;
                                // Every 100,000 field reads the counter resets and a numbered
                                // progress message is logged. For example, after 200,000 reads the
                                // message says batch 2.
                                if (batchCounter == 100000)
                                {
                                    genericBatchCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {genericBatchCounter}");
                                    batchCounter = 0;
                                }
                            }

                            // Ranged date value check
                            foreach (KeyValuePair<int, string> dField in rangedDateFieldNames)
                            {
                                // Null dates are skipped here; blank dates are reported separately
                                // by the blank-value check.
                                if (!readerInvalid.IsDBNull(dField.Key))
                                {
                                    // Dates in years 1899 and later pass silently. Earlier dates
                                    // are read again and split into an error or a warning.
                                    if (readerInvalid.GetDateTime(dField.Key).Year < 1899)
                                    {
                                        DateTime dateValue = readerInvalid.GetDateTime(dField.Key);
                                        // For example, year 1600 is below 1753 and logs an error,
                                        // matching the message's own 01/01/1753 limit. Year 1850
                                        // is below 1899 but not below 1753, so it logs a warning.
                                        // Both are sent with immediate feedback.
                                        if (dateValue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("wsqddt", readerInvalid, $"Invalid date '{dateValue.ToString("dd/MM/yyyy")}' in field '{dField.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", doGiveImmediateFeedback: true);
                                        else HealthCheckerFeedback.LogTableWarning("wsqddt", readerInvalid, $"Suspect date '{dateValue.ToString("dd/MM/yyyy")}' in field '{dField.Value}'. Very old date encountered.", "id", "Unique ID", doGiveImmediateFeedback: true);
                                    }
                                }
                            }

                            // Blank values on a record with a closed state are reported as warnings rather than errors
                            bool recordStateClosed = (fieldNames.Contains("state") && (readerInvalid["state"].ToString() == "2"));

                            // Blank value check
                            foreach (KeyValuePair<int, string> field in blankValueFieldNames)
                            {
                                // A field that already failed to read in this row is skipped, so
                                // one bad value is not reported twice.
                                if (!badTableFields.Contains(field.Value))
                                {
                                    // The first switch handles blank checks and storage minimums.
                                    // The second switch handles storage maximums, so a field can
                                    // pass through both in one iteration.
                                    switch (field.Value)
                                    {
                                        // For each blank check, a record whose state is 2 logs a
                                        // warning and any other record logs an error, using the
                                        // recordStateClosed flag computed above.
                                        case "id":
                                            // Each case checks its own rule, so turning off
                                            // BlankValue skips these cases even though the fields
                                            // are in the list.
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValue))
                                            {
                                                // A zero value is not reported for pre-migration health checks
                                                if (readerInvalid.IsDBNull(field.Key) || ((readerInvalid.GetInt32Safe(field.Key) == 0) && !IsPreMigrationHealthCheck))
                                                {
                                                    if (recordStateClosed) HealthCheckerFeedback.LogTableWarning("wsqddt", readerInvalid, $"Field 'wsqddt.id' value is empty but should have a value", "id", "Unique ID", firstFieldInError);
                                                    else HealthCheckerFeedback.LogTableError("wsqddt", readerInvalid, $"Field 'wsqddt.id' value is empty but should have a value", "id", "Unique ID", firstFieldInError);
                                                    firstFieldInError = false;
                                                }
                                            }
                                            break;
                                        // A date equal to VariantBlankDate counts as empty in the
                                        // same way as a null.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValue))
                                            {
                                                // GetDateTime here assumes the column holds a date
                                                // type, as in the ranged date check.
                                                if (readerInvalid.IsDBNull(field.Key) || (readerInvalid.GetDateTime(field.Key) == VariantBlankDate))
                                                {
                                                    if (recordStateClosed) HealthCheckerFeedback.LogTableWarning("wsqddt", readerInvalid, $"Field 'wsqddt.datecreated' value is empty but should have a value", "id", "Unique ID", firstFieldInError);
                                                    else HealthCheckerFeedback.LogTableError("wsqddt", readerInvalid, $"Field 'wsqddt.datecreated' value is empty but should have a value", "id", "Unique ID", firstFieldInError);
                                                    firstFieldInError = false;
                                                }
                                            }
                                            break;
                                        // Same test as datecreated, applied to the modification
                                        // date.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValue))
                                            {
                                                if (readerInvalid.IsDBNull(field.Key) || (readerInvalid.GetDateTime(field.Key) == VariantBlankDate))
                                                {
                                                    if (recordStateClosed) HealthCheckerFeedback.LogTableWarning("wsqddt", readerInvalid, $"Field 'wsqddt.datemodified' value is empty but should have a value", "id", "Unique ID", firstFieldInError);
                                                    else HealthCheckerFeedback.LogTableError("wsqddt", readerInvalid, $"Field 'wsqddt.datemodified' value is empty but should have a value", "id", "Unique ID", firstFieldInError);
                                                    firstFieldInError = false;
                                                }
                                            }
                                            break;
                                        // A null or zero state is reported. Because
                                        // recordStateClosed needs the value 2, an empty state is
                                        // never treated as closed and always logs an error.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValue))
                                            {
                                                // GetInt16Safe reads state as a 16-bit integer.
                                                if (readerInvalid.IsDBNull(field.Key) || (readerInvalid.GetInt16Safe(field.Key) == 0))
                                                {
                                                    if (recordStateClosed) HealthCheckerFeedback.LogTableWarning("wsqddt", readerInvalid, $"Field 'wsqddt.state' value is empty but should have a value", "id", "Unique ID", firstFieldInError);
                                                    else HealthCheckerFeedback.LogTableError("wsqddt", readerInvalid, $"Field 'wsqddt.state' value is empty but should have a value", "id", "Unique ID", firstFieldInError);
                                                    firstFieldInError = false;
                                                }
                                            }
                                            break;
                                        // Storage minimum checks
                                        case "wo_qdays":
                                            // The storage minimum for wo_qdays is 0. For example,
                                            // -3 is reported, while 0 is exempt through the
                                            // fieldValue != 0 guard and null is exempt through the
                                            // IsDBNull test.
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanStoreMin))
                                            {
                                                if (!readerInvalid.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValue = readerInvalid.GetDecimalSafe(field.Key);
                                                    decimal storageMinimum = new decimal(0);
                                                    // FieldValueIsLess compares the column at this
                                                    // ordinal with the minimum. The zero guard means
                                                    // zero never fails even when it lies outside a
                                                    // range.
                                                    if ((fieldValue != 0) && readerInvalid.FieldValueIsLess<decimal>(field.Key, storageMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wsqddt", readerInvalid, $"Field 'wsqddt.wo_qdays' value '{fieldValue}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Unique ID", firstFieldInError);
                                                        firstFieldInError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "wo_weekno":
                                            // The storage minimum for wo_weekno is -99, so -100 is
                                            // reported and -99 passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanStoreMin))
                                            {
                                                if (!readerInvalid.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValue = readerInvalid.GetDecimalSafe(field.Key);
                                                    decimal storageMinimum = new decimal(-99);
                                                    if ((fieldValue != 0) && readerInvalid.FieldValueIsLess<decimal>(field.Key, storageMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wsqddt", readerInvalid, $"Field 'wsqddt.wo_weekno' value '{fieldValue}' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Unique ID", firstFieldInError);
                                                        firstFieldInError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }

                                    // Kept separate from the first switch so both bounds are
                                    // checked when both rules are enabled. Each bound is checked
                                    // only if its own rule is on.
                                    switch (field.Value)
                                    {
                                        case "wo_qdays":
                                            // The storage maximum for wo_qdays is 9. For example,
                                            // 12 is reported and 9 passes; together with the
                                            // minimum, stored values must lie in 0..9.
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanStoreMax))
                                            {
                                                if (!readerInvalid.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValue = readerInvalid.GetDecimalSafe(field.Key);
                                                    decimal storageMaximum = new decimal(9);
                                                    if (fieldValue != 0 && readerInvalid.FieldValueIsGreater(field.Key, storageMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wsqddt", readerInvalid, $"Field 'wsqddt.wo_qdays' value '{fieldValue}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Unique ID", firstFieldInError);
                                                        firstFieldInError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "wo_weekno":
                                            // The storage maximum for wo_weekno is 999. For
                                            // example, 1000 is reported; together with the
                                            // minimum, the allowed range is -99..999.
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanStoreMax))
                                            {
                                                if (!readerInvalid.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValue = readerInvalid.GetDecimalSafe(field.Key);
                                                    decimal storageMaximum = new decimal(999);
                                                    if (fieldValue != 0 && readerInvalid.FieldValueIsGreater(field.Key, storageMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wsqddt", readerInvalid, $"Field 'wsqddt.wo_weekno' value '{fieldValue}' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Unique ID", firstFieldInError);
                                                        firstFieldInError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The scan reader is closed before the duplicate and orphan queries open
                        // readers of their own.
                        readerInvalid.Close();
                        readerInvalid = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wsqddt,Summary,Invalid values");
                }

                // The timing key is logged whenever the rule is enabled, even if the inner check
                // is skipped by cancellation, a pre-migration run or a missing id column.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicate))
                {
                    // Pre-Migration Health Checks do not care about duplicates
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wsqddt,Summary,Duplicates");
                    // A cancellation during the row scan is honoured here, so no duplicate query
                    // runs after a cancel.
                    if (!(HealthCheckerFeedback.Result.ProcessCancelled || IsPreMigrationHealthCheck) && fieldNames.Contains("id"))
                    {
                        // Start checking for duplicates (wsqddt)
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row per id value that appears more than once. For example,
                        // three rows sharing id 7 produce a single error.
                        SqlDataReader readerDuplicates = Database.GetDataReader("SELECT [id], count(*) FROM [wsqddt] GROUP BY [id] HAVING count(*) > 1", "wsqddt");
                        if (readerDuplicates != null)
                        {
                            int localBatchCounter = 0;
                            while (readerDuplicates.Read())
                            {
                                // The last argument is true for the first row and then again after
                                // every 100,000 rows, when the counter resets.
                                HealthCheckerFeedback.LogTableError("wsqddt", readerDuplicates, $"Duplicate values '{readerDuplicates.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Unique ID", (localBatchCounter == 0));
                                localBatchCounter++;
                                if (localBatchCounter == 100000) localBatchCounter = 0;
                            }
                            readerDuplicates.Close();
                            readerDuplicates = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wsqddt,Summary,Duplicates");
                }

                // The orphan timing keys are logged only when this rule is enabled. The inner
                // block also needs no cancellation and a wo_code column.
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecord))
                {
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("wo_code"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.wsqddt,wsqdhr,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // Look for orphaned data (wsqddt)
                        String[] linkedFieldNames = Database.GetAllFieldNames("wsqdhr", "wsqddt");
                        if (linkedFieldNames.Contains("wj_code"))
                        {
                            // The left join keeps child rows with no parent match. The condition
                            // wo_code <> '' excludes empty codes, and under SQL comparison rules
                            // it also excludes null wo_code, since a null comparison is not true.
                            SqlDataReader readerOrphans = Database.GetDataReader("SELECT child.* FROM [wsqddt] child LEFT OUTER JOIN [wsqdhr] parent on child.[wo_code] = parent.[wj_code] where parent.[wj_code] is null and (child.[wo_code] <> '') ", "wsqddt");
                            if (readerOrphans != null)
                            {
                                int localBatchCounter = 0;
                                while (readerOrphans.Read())
                                {
                                    // Report the error
                                    HealthCheckerFeedback.LogTableError("wsqddt", readerOrphans, $"Referential integrity issue. No matching record can be found in 'wsqdhr' for foreign key '{readerOrphans["wo_code"].ToKeyDisplayText()}'", "id", "Unique ID", (localBatchCounter == 0));
                                    localBatchCounter++;
                                    if (localBatchCounter == 100000) localBatchCounter = 0;
                                }
                                readerOrphans.Close();
                                readerOrphans = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.wsqddt,wsqdhr,Orphans");
                    }

                    // Runs whenever the orphan rule is enabled, whether or not the inner check was
                    // skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wsqddt,Orphans");
                }
            }
            // Runs whether or not the table exists, pairing with the LogPhaseStart call at the top
            // of the method.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
