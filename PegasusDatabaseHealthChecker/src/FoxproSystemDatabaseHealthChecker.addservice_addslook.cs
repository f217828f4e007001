/*
 * Checks the addservice and addslook tables for bad data and reports each problem through
 * HealthCheckerFeedback. Each method follows the same path. It confirms the table exists and reads
 * its field names. It builds lists of the columns each enabled rule applies to. It streams every
 * record once to check for unreadable ids, very old dates and empty required values. It then runs
 * a grouped query to find repeated ids. Each run is wrapped in LogPhaseStart and LogPhaseEnd, and
 * each pass in LogStartTime and LogEndTime, so the timing entries are written even when the reader
 * is null or the work is skipped.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
    {

        /// <summary>
        /// Validates addservice in up to two timed passes: an invalid-values scan over every
        /// record, then a duplicate-id query. Only columns that exist in the table are checked. A
        /// missing table produces just the phase start and end entries.
        /// </summary>
        private void ValidateTable_addservice()
        {
            // Opens the feedback phase that every message below belongs to. The matching
            // LogPhaseEnd runs at the end whether or not the table exists.
            HealthCheckerFeedback.LogPhaseStart("Table addservice", "addservice", "PWX Service updates");

            // When the table is absent, both passes are skipped and only the phase is closed.
            if (Database.DoesTableExist("addservice"))
            {
                // The field names fixed here drive every later choice of which columns to check.
                // They also give the column ordinals used with the reader.
                string[] fields = Database.GetAllFieldNames("addservice", "");

                // Columns whose raw value is read inside a try block, so that an unreadable id is
                // reported instead of stopping the scan.
                List<string> fieldsWithUniqueIDCheck = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.UniqueIDCheck))
                {
                    // A table without an id column leaves this list empty, and the read test is
                    // not run.
                    if (fields.Contains("id"))
                        fieldsWithUniqueIDCheck.Add("id");
                }

                // Each entry pairs a reader ordinal with a column name. The ordinal is the field's
                // position in the name list plus one, because the query puts recno in front of the
                // table's own columns. For example, if datecreated is second in the list (index
                // 1), it is read at ordinal 2. This assumes the name list follows the table's
                // column order.
                List<KeyValuePair<int, string>> fieldsWithDateCheck = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck))
                {
                    if (fields.Contains("datecreated"))
                        fieldsWithDateCheck.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                }
                // The rule is tested again for datemodified, so both date columns join the list
                // whenever DateCheck is enabled.
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck))
                {
                    if (fields.Contains("datemodified"))
                        fieldsWithDateCheck.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                // Required-value candidates are collected whatever the rule settings. Inside the
                // scan, each case tests RequiredValuesCheck on its own, so this list can make the
                // scan run even when that rule is off.
                List<KeyValuePair<int, string>> fieldsWithRequiredValuesCheck = new List<KeyValuePair<int, string>>();
                if (fields.Contains("id"))
                    fieldsWithRequiredValuesCheck.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id") + 1, "id"));
                if (fields.Contains("datecreated"))
                    fieldsWithRequiredValuesCheck.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fields.Contains("datemodified"))
                    fieldsWithRequiredValuesCheck.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fields.Contains("state"))
                    fieldsWithRequiredValuesCheck.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state") + 1, "state"));

                // The scan runs only if at least one column was picked for a check. Otherwise the
                // whole invalid-values pass, including its timing entries, is left out.
                if (fieldsWithUniqueIDCheck.Count > 0 || fieldsWithDateCheck.Count > 0 || fieldsWithRequiredValuesCheck.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.addservice,Summary,Invalid values");

                    // RecNo() is selected first, aliased as recno, ahead of all table columns.
                    // This shifts each table column one ordinal to the right, which is why the
                    // lists above add one.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM addservice", "addservice", "");

                    // If no reader comes back, no records are checked, but the end time is still
                    // logged below.
                    if (reader != null)
                    {
                        int recordCounter = 0;
                        // Stays true until the first error or warning is logged with it. It is
                        // passed to LogTableError and LogTableWarning so that only the first such
                        // entry in the scan gets the flag.
                        bool isFirstError = true;
                        int batchcounter = 0;
                        string value = string.Empty;
                        // Cancellation is checked before each Read, so a cancelled run stops
                        // between records and never partway through one.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && reader.Read())
                        {
                            // Reset for each record. Any column that failed to read with an
                            // InvalidOperationException is skipped by the required-value checks
                            // for that record, so a value that could not be read is not also
                            // reported as empty.
                            List<string> fieldsWithReadErrors = new List<string>();

                            foreach (string field in fieldsWithUniqueIDCheck)
                            {
                                try
                                {
                                    // The value is read only to find out whether it can be read.
                                    // The string itself is not used.
                                    value = reader[field].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // An InvalidOperationException whose message starts with this
                                    // provider text gets a plain-language message saying the
                                    // stored number is too large for the field. Any other message
                                    // is passed on word for word.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("addservice", reader, "Cannot read value from 'addservice." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("addservice", reader, "Cannot read value from 'addservice." + field + "'. Reason: " + ex.Message + ".", "id", "Id", isFirstError);

                                    // Only this branch records the column as unreadable. A failure
                                    // caught by the general handler below is logged, but the
                                    // column still goes through the required-value checks.
                                    fieldsWithReadErrors.Add(field);
                                    isFirstError = false;
                                }
                                catch (Exception ex)
                                {
                                    // Reports any other failure with its exception message. The
                                    // scan then moves on to the next field instead of stopping.
                                    HealthCheckerFeedback.LogTableError("addservice", reader, "Cannot read value from 'addservice." + field + "'. Reason: " + ex.Message + ".", "id", "Id", isFirstError);
                                    isFirstError = false;
                                }
                                // Counts unique-id reads, one per column per record, so with only
                                // the id column it counts records. Every 100,000 reads it logs a
                                // numbered batch message and starts again from zero. For example,
                                // at read 200,000 it logs batch 2.
                                recordCounter++;
                                if (recordCounter == 100_000)
                                {
                                    batchcounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchcounter));
                                    recordCounter = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> datecheck in fieldsWithDateCheck)
                            {
                                // Null dates are skipped here. Empty or missing dates are left to
                                // the required-value checks.
                                if (!reader.IsDBNull(datecheck.Key))
                                {
                                    // Dates from 1899 onward pass. A year below 1753 is logged as
                                    // an error, and a year from 1753 to 1898 as a warning. For
                                    // example, 1600 is an error, 1800 is a warning and 1899 is
                                    // accepted. These entries use immediate feedback and leave
                                    // isFirstError unchanged.
                                    if (reader.GetDateTime(datecheck.Key).Year < 1899)
                                    {
                                        DateTime dt = reader.GetDateTime(datecheck.Key);
                                        if (dt.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("addservice", reader, "Invalid date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + datecheck.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", doGiveImmediateFeedback: true);
                                        else HealthCheckerFeedback.LogTableWarning("addservice", reader, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + datecheck.Value + "'. Very old date encountered.", "id", "Unique ID", doGiveImmediateFeedback: true);
                                    }
                                }
                            }
                            // A record whose state reads as "2" gets warnings instead of errors
                            // for empty required values. Tables without a state column never take
                            // this path.
                            bool isDeletedRecord = (fields.Contains("state") && reader["state"].ToString() == "2");
                            foreach (KeyValuePair<int, string> field in fieldsWithRequiredValuesCheck)
                            {
                                // Skips columns that failed to read with an
                                // InvalidOperationException in this record.
                                if (!fieldsWithReadErrors.Contains(field.Value))
                                {
                                    switch (field.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValuesCheck))
                                            {
                                                // An id is empty if it is null. It is also empty if
                                                // it reads as zero, except during a pre-migration
                                                // health check, where zero is accepted and only null
                                                // is reported.
                                                if (reader.IsDBNull(field.Key) || (reader.GetDecimalSafe(field.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (isDeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("addservice", reader, "Field 'addservice.id' value is empty but should have a value", "id", "Id", isFirstError);
                                                    else HealthCheckerFeedback.LogTableError("addservice", reader, "Field 'addservice.id' value is empty but should have a value", "id", "Id", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValuesCheck))
                                            {
                                                // A date counts as empty when it is null or equal to
                                                // the class's VariantBlankDate value.
                                                if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isDeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("addservice", reader, "Field 'addservice.datecreated' value is empty but should have a value", "id", "Id", isFirstError);
                                                    else HealthCheckerFeedback.LogTableError("addservice", reader, "Field 'addservice.datecreated' value is empty but should have a value", "id", "Id", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValuesCheck))
                                            {
                                                if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isDeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("addservice", reader, "Field 'addservice.datemodified' value is empty but should have a value", "id", "Id", isFirstError);
                                                    else HealthCheckerFeedback.LogTableError("addservice", reader, "Field 'addservice.datemodified' value is empty but should have a value", "id", "Id", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            // Inside the foreach, continue moves on to the next
                                            // column. Here this has the same effect as the break
                                            // used in the other cases.
                                            if (!DoCheckRule(HealthCheckerRuleTypes.RequiredValuesCheck))
                                                continue;
                                            if (reader.IsDBNull(field.Key) || reader.GetInt16Safe(field.Key) == 0)
                                            {
                                                if (isDeletedRecord)
                                                    HealthCheckerFeedback.LogTableWarning("addservice", reader, "Field 'addservice.state' value is empty but should have a value", "id", "Id", isFirstError);
                                                else HealthCheckerFeedback.LogTableError("addservice", reader, "Field 'addservice.state' value is empty but should have a value", "id", "Id", isFirstError);
                                                isFirstError = false;
                                            }
                                            break;
                                        // Names not handled above are skipped. The list is built
                                        // from just these four, so this branch is not reached.
                                        default: continue;
                                    }
                                }
                            }
                        }
                        // The reader is closed after the loop ends, whether the loop finished or
                        // was cancelled.
                        reader.Close();
                        reader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.addservice,Summary,Invalid values");
                }

                // The duplicates pass has its own timing entries. These are written even when the
                // check inside is skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicatesCheck))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.addservice,Summary,Duplicates");
                    // Skipped when the run has been cancelled, and during a pre-migration health
                    // check.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        if (fields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // The query returns one row per id value that appears more than once,
                            // so each repeated id is reported once however many times it occurs.
                            OleDbDataReader reader2 = Database.GetDataReader("SELECT id, count(*) FROM addservice GROUP BY id HAVING count(*) > 1", "addservice", "");
                            if (reader2 != null)
                            {
                                int recordCounter = 0;
                                while (reader2.Read())
                                {
                                    // The flag is true only for the first repeated id and after
                                    // every 100,000 rows. For example, rows 1 and 100,001 get true
                                    // and all others get false.
                                    HealthCheckerFeedback.LogTableError("addservice", reader2, "Duplicate values '" + reader2.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (recordCounter == 0));
                                    recordCounter++;
                                    // Resets the counter so the flag above comes round again every
                                    // 100,000 rows. The counter is not used for anything else.
                                    if (recordCounter == 100_000)
                                        recordCounter = 0;
                                }
                                reader2.Close();
                                reader2 = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.addservice,Summary,Duplicates");
                }
            }
            // Closes the phase opened at the start, for both the table-present and table-absent
            // paths.
            HealthCheckerFeedback.LogPhaseEnd();

        }
        /// <summary>
        /// Validates addslook with the same passes and rules as addservice, against its own table
        /// name and timing keys. Any change to how records are checked needs to be made in both
        /// methods to keep the two tables handled alike.
        /// </summary>
        private void ValidateTable_addslook()
        {
            // The phase name and both descriptive labels are all addslook.
            HealthCheckerFeedback.LogPhaseStart("Table addslook", "addslook", "addslook");

            if (Database.DoesTableExist("addslook"))
            {
                // The names fixed here choose which columns are checked and, with one added, their
                // reader ordinals.
                string[] fields = Database.GetAllFieldNames("addslook", "");

                List<string> fieldsWithUniqueIDCheck = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.UniqueIDCheck))
                {
                    if (fields.Contains("id"))
                        fieldsWithUniqueIDCheck.Add("id");
                }

                List<KeyValuePair<int, string>> fieldsWithDateCheck = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck))
                {
                    if (fields.Contains("datecreated"))
                        fieldsWithDateCheck.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck))
                {
                    if (fields.Contains("datemodified"))
                        fieldsWithDateCheck.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                List<KeyValuePair<int, string>> fieldsWithRequiredValuesCheck = new List<KeyValuePair<int, string>>();
                if (fields.Contains("id"))
                    fieldsWithRequiredValuesCheck.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id") + 1, "id"));
                if (fields.Contains("datecreated"))
                    fieldsWithRequiredValuesCheck.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fields.Contains("datemodified"))
                    fieldsWithRequiredValuesCheck.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fields.Contains("state"))
                    fieldsWithRequiredValuesCheck.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state") + 1, "state"));

                if (fieldsWithUniqueIDCheck.Count > 0 || fieldsWithDateCheck.Count > 0 || fieldsWithRequiredValuesCheck.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.addslook,Summary,Invalid values");

                    // recno takes ordinal 0, so a column at index n in the name list is read at
                    // ordinal n + 1.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM addslook", "addslook", "");

                    if (reader != null)
                    {
                        int recordCounter = 0;
                        bool isFirstError = true;
                        int batchcounter = 0;
                        string value = string.Empty;
                        // Cancellation stops the scan before the next record is read. Records
                        // already read keep their logged messages.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && reader.Read())
                        {
                            List<string> fieldsWithReadErrors = new List<string>();

                            foreach (string field in fieldsWithUniqueIDCheck)
                            {
                                try
                                {
                                    // The read only tests whether the id can be read. The value is
                                    // discarded.
                                    value = reader[field].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("addslook", reader, "Cannot read value from 'addslook." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("addslook", reader, "Cannot read value from 'addslook." + field + "'. Reason: " + ex.Message + ".", "id", "Id", isFirstError);

                                    // Marks the column as unreadable so the required-value checks
                                    // below skip it for this record.
                                    fieldsWithReadErrors.Add(field);
                                    isFirstError = false;
                                }
                                catch (Exception ex)
                                {
                                    // Failures other than InvalidOperationException are logged,
                                    // but the column is still checked for empty values afterwards.
                                    HealthCheckerFeedback.LogTableError("addslook", reader, "Cannot read value from 'addslook." + field + "'. Reason: " + ex.Message + ".", "id", "Id", isFirstError);
                                    isFirstError = false;
                                }
                                recordCounter++;
                                // A batch message goes out every 100,000 unique-id reads, numbered
                                // from 1, and the counter then restarts at zero.
                                if (recordCounter == 100_000)
                                {
                                    batchcounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchcounter));
                                    recordCounter = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> datecheck in fieldsWithDateCheck)
                            {
                                if (!reader.IsDBNull(datecheck.Key))
                                {
                                    // A year below 1753 is an error, 1753 to 1898 is a warning,
                                    // and 1899 or later is accepted. Null values are never checked
                                    // here.
                                    if (reader.GetDateTime(datecheck.Key).Year < 1899)
                                    {
                                        DateTime dt = reader.GetDateTime(datecheck.Key);
                                        if (dt.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("addslook", reader, "Invalid date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + datecheck.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", doGiveImmediateFeedback: true);
                                        else HealthCheckerFeedback.LogTableWarning("addslook", reader, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + datecheck.Value + "'. Very old date encountered.", "id", "Unique ID", doGiveImmediateFeedback: true);
                                    }
                                }
                            }
                            // Empty required values in records whose state is "2" are downgraded
                            // to warnings.
                            bool isDeletedRecord = (fields.Contains("state") && reader["state"].ToString() == "2");
                            foreach (KeyValuePair<int, string> field in fieldsWithRequiredValuesCheck)
                            {
                                if (!fieldsWithReadErrors.Contains(field.Value))
                                {
                                    switch (field.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValuesCheck))
                                            {
                                                // Null always counts as empty. Zero counts as empty
                                                // only outside a pre-migration health check.
                                                if (reader.IsDBNull(field.Key) || (reader.GetDecimalSafe(field.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (isDeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("addslook", reader, "Field 'addslook.id' value is empty but should have a value", "id", "Id", isFirstError);
                                                    else HealthCheckerFeedback.LogTableError("addslook", reader, "Field 'addslook.id' value is empty but should have a value", "id", "Id", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValuesCheck))
                                            {
                                                // A null date or one equal to VariantBlankDate
                                                // counts as empty.
                                                if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isDeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("addslook", reader, "Field 'addslook.datecreated' value is empty but should have a value", "id", "Id", isFirstError);
                                                    else HealthCheckerFeedback.LogTableError("addslook", reader, "Field 'addslook.datecreated' value is empty but should have a value", "id", "Id", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValuesCheck))
                                            {
                                                if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isDeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("addslook", reader, "Field 'addslook.datemodified' value is empty but should have a value", "id", "Id", isFirstError);
                                                    else HealthCheckerFeedback.LogTableError("addslook", reader, "Field 'addslook.datemodified' value is empty but should have a value", "id", "Id", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            // When RequiredValuesCheck is off, the state column is
                                            // passed over and the next column is checked.
                                            if (!DoCheckRule(HealthCheckerRuleTypes.RequiredValuesCheck))
                                                continue;
                                            // Null, or zero read through GetInt16Safe, counts as
                                            // an empty state.
                                            if (reader.IsDBNull(field.Key) || reader.GetInt16Safe(field.Key) == 0)
                                            {
                                                if (isDeletedRecord)
                                                    HealthCheckerFeedback.LogTableWarning("addslook", reader, "Field 'addslook.state' value is empty but should have a value", "id", "Id", isFirstError);
                                                else HealthCheckerFeedback.LogTableError("addslook", reader, "Field 'addslook.state' value is empty but should have a value", "id", "Id", isFirstError);
                                                isFirstError = false;
                                            }
                                            break;
                                        default: continue;
                                    }
                                }
                            }
                        }
                        reader.Close();
                        reader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.addslook,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DuplicatesCheck))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.addslook,Summary,Duplicates");
                    // No duplicate query runs after cancellation or during a pre-migration health
                    // check. The start and end times around this block are still logged.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        if (fields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // Groups by id and keeps only ids with more than one row, one result
                            // row per repeated value.
                            OleDbDataReader reader2 = Database.GetDataReader("SELECT id, count(*) FROM addslook GROUP BY id HAVING count(*) > 1", "addslook", "");
                            if (reader2 != null)
                            {
                                int recordCounter = 0;
                                while (reader2.Read())
                                {
                                    // Logs one error per repeated id. The flag passed is true for
                                    // the first row and after each 100,000 rows.
                                    HealthCheckerFeedback.LogTableError("addslook", reader2, "Duplicate values '" + reader2.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (recordCounter == 0));
                                    recordCounter++;
                                    if (recordCounter == 100_000)
                                        recordCounter = 0;
                                }
                                reader2.Close();
                                reader2 = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.addslook,Summary,Duplicates");
                }
            }
            // Ends the addslook phase on every path through the method.
            HealthCheckerFeedback.LogPhaseEnd();

        }
    }
}
