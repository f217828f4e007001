/*
 * Checks the wdept table of a FoxPro company database and reports problems through
 * HealthCheckerFeedback, with each check gated by DoCheckRule and by whether the column it needs
 * exists. When the table is present, its field names decide which checks run. One pass over every
 * record then looks for unreadable id values, dates before 1899, and empty id, date or state
 * fields. Two grouping queries follow, looking for repeated wa_dept and id values. The record pass
 * stops, and the duplicate queries are not started, once the feedback result is marked cancelled;
 * the class's IsPreMigrationHealthCheck flag relaxes the zero-id rule and skips the id duplicate
 * query.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Properties  



        #endregion

        /// <summary>
        /// Logs a phase for the table, runs the checks and then ends the phase; when the table does
        /// not exist, only the phase start and end are logged.
        /// </summary>
        private void ValidateTable_wdept()
        {
            try
            {
                HealthCheckerFeedback.LogPhaseStart("Table wdept", "wdept", "Departments");
                if (Database.DoesTableExist("wdept"))
                {
                    // Every later Contains call tests these names, so a column missing from the
                    // table drops its checks instead of failing a read.
                    string[] columns = Database.GetAllFieldNames("wdept", "");

                    // Columns that cannot be empty / null
                    List<string> nonNullStringColumns = new List<string>();
                    // Only id is read in the unreadable-value check; with the rule off, this list
                    // stays empty, and that check loop and its batch counter do nothing.
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullStringValues) && columns.Contains("id")) nonNullStringColumns.Add("id");

                    // Date columns that should not have a date prior to 01/01/1753
                    List<KeyValuePair<int, string>> minAllowedDates = new List<KeyValuePair<int, string>>();
                    // Ordinals are the field's position plus one because the record query puts
                    // RecNo() as recno ahead of the table's own fields, making reader ordinal 0
                    // the recno; e.g. if datecreated is the third field (index 2), it is read at
                    // ordinal 3.
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumDates) && columns.Contains("datecreated")) minAllowedDates.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumDates) && columns.Contains("datemodified")) minAllowedDates.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("datemodified") + 1, "datemodified"));

                    // Columns to locate in error list when appropriate
                    List<KeyValuePair<int, string>> keyColumns = new List<KeyValuePair<int, string>>();
                    // Key columns are added regardless of rule settings; each case below tests
                    // CheckEmptyOrNullKeyValues itself, so with that rule off the switch still
                    // runs but logs nothing.
                    if (columns.Contains("id")) keyColumns.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("id") + 1, "id"));
                    if (columns.Contains("datecreated")) keyColumns.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (columns.Contains("datemodified")) keyColumns.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (columns.Contains("state")) keyColumns.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("state") + 1, "state"));

                    // Because keyColumns ignores rule settings, this pass runs whenever the table
                    // has any of id, datecreated, datemodified or state, even if every value rule
                    // is off.
                    if (nonNullStringColumns.Count > 0 || minAllowedDates.Count > 0 || keyColumns.Count > 0)
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                        // The same key string is passed to LogEndTime after the pass, so the two
                        // calls bracket the timing of this phase.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.wdept,Summary,Invalid values");

                        // Get the records
                        OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM wdept", "wdept", "");
                        // A null reader skips the record pass, but the end time below is still
                        // logged.
                        if (reader != null)
                        {
                            int recordCount = 0;
                            // firstRec stays true only until the first logged entry that uses it;
                            // every later call that passes firstRec gets false.
                            bool firstRec = true;
                            int batch = 0;
                            // dummy only receives the id text; the value is read so that an
                            // unreadable value throws here and can be reported.
                            string dummy = string.Empty;

                            // Cancellation is tested before each record, so a cancelled run leaves
                            // the loop with the reader still open until the Close below.
                            while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                            {
                                // Columns whose read failed are collected for each record, so the
                                // key checks below skip them instead of reading the same bad value
                                // again.
                                List<string> readFailed = new List<string>();

                                // Check non NULL string values
                                foreach (string column in nonNullStringColumns)
                                {
                                    try
                                    {
                                        dummy = reader[column].ToString();
                                    }
                                    catch (InvalidOperationException opErr)
                                    {
                                        // The provider's message text is matched to tell an
                                        // oversized numeric value apart from other read failures
                                        // and to report it in plainer words.
                                        if (opErr.Message.StartsWith("The provider could not determine the Decimal value"))
                                        {
                                            HealthCheckerFeedback.LogTableError("wdept", reader, $"Cannot read value from 'wdept.{column}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "wa_dept", "Dept Code", firstRec);
                                        }
                                        else
                                        {
                                            HealthCheckerFeedback.LogTableError("wdept", reader, $"Cannot read value from 'wdept.{column}'. Reason: {opErr.Message}.", "wa_dept", "Dept Code", firstRec);
                                        }
                                        // Only this InvalidOperationException path marks the
                                        // column as failed; after a failure caught by the general
                                        // handler below, the key checks still read the column.
                                        readFailed.Add(column);
                                        firstRec = false;
                                    }
                                    catch (Exception err)
                                    {
                                        HealthCheckerFeedback.LogTableError("wdept", reader, $"Cannot read value from 'wdept.{column}'. Reason: {err.Message}.", "wa_dept", "Dept Code", firstRec);
                                        firstRec = false;
                                    }

                                    // For huge databases: Move to next batch
                                    recordCount++;
                                    // The counter advances once per column read, and with id as
                                    // the only possible column that is once per record; every
                                    // 100000 it logs a batch message and restarts, e.g. after
                                    // 250000 records only batches 1 and 2 have been announced.
                                    if (recordCount == 100000)
                                    {
                                        batch++;
                                        HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batch}");
                                        recordCount = 0;
                                    }
                                }

                                // Check minimum values
                                foreach (KeyValuePair<int, string> column in minAllowedDates)
                                {
                                    // Null dates are skipped and years from 1899 on pass; years
                                    // 1753 to 1898 give a warning and earlier years an error, e.g.
                                    // 1850 warns and 1700 errors. These calls always pass true as
                                    // their first-entry flag and name id as the locating field.
                                    if (!reader.IsDBNull(column.Key) && reader.GetDateTime(column.Key).Year < 1899)
                                    {
                                        DateTime value = reader.GetDateTime(column.Key);
                                        if (value.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("wdept", reader, $"Invalid date '{value.ToString("dd/MM/yyyy")}' in field '{column.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("wdept", reader, $"Suspect date '{value.ToString("dd/MM/yyyy")}' in field '{column.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }

                                // Check empty string and NULL columns
                                bool IsInactive = columns.Contains("state") && reader["state"].ToString() == "2";
                                // A record is inactive when the table has a state column whose
                                // text is "2", and its empty key values are logged as warnings
                                // instead of errors; a null or 0 state is not "2", so an empty
                                // state is always logged as an error.
                                foreach (KeyValuePair<int, string> col in keyColumns)
                                {
                                    if (!readFailed.Contains(col.Value))
                                    {
                                        switch (col.Value)
                                        {
                                            case "id":
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyOrNullKeyValues))
                                                {
                                                    // A null id is empty in every run, but an id of
                                                    // zero, read as a decimal through GetDecimalSafe,
                                                    // counts as empty only outside a pre-migration
                                                    // check.
                                                    if (reader.IsDBNull(col.Key) || (reader.GetDecimalSafe(col.Key) == 0 && !IsPreMigrationHealthCheck))
                                                    {
                                                        if (IsInactive)
                                                            HealthCheckerFeedback.LogTableWarning("wdept", reader, $"Field 'wdept.id' value is empty but should have a value", "wa_dept", "Dept Code", firstRec);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("wdept", reader, $"Field 'wdept.id' value is empty but should have a value", "wa_dept", "Dept Code", firstRec);
                                                        firstRec = false;
                                                    }
                                                }
                                                break;
                                            case "datecreated":
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyOrNullKeyValues))
                                                {
                                                    // A date equal to VariantBlankDate is treated like
                                                    // null, so a blank date stored as a value is still
                                                    // reported.
                                                    if (reader.IsDBNull(col.Key) || reader.GetDateTime(col.Key) == VariantBlankDate)
                                                    {
                                                        if (IsInactive)
                                                            HealthCheckerFeedback.LogTableWarning("wdept", reader, $"Field 'wdept.datecreated' value is empty but should have a value", "wa_dept", "Dept Code", firstRec);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("wdept", reader, $"Field 'wdept.datecreated' value is empty but should have a value", "wa_dept", "Dept Code", firstRec);
                                                        firstRec = false;
                                                    }
                                                }
                                                break;
                                            case "datemodified":
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyOrNullKeyValues))
                                                {
                                                    if (reader.IsDBNull(col.Key) || reader.GetDateTime(col.Key) == VariantBlankDate)
                                                    {
                                                        if (IsInactive)
                                                            HealthCheckerFeedback.LogTableWarning("wdept", reader, $"Field 'wdept.datemodified' value is empty but should have a value", "wa_dept", "Dept Code", firstRec);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("wdept", reader, $"Field 'wdept.datemodified' value is empty but should have a value", "wa_dept", "Dept Code", firstRec);
                                                        firstRec = false;
                                                    }
                                                }
                                                break;
                                            case "state":
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyOrNullKeyValues))
                                                {
                                                    // State is read as a 16-bit integer, and 0 counts as
                                                    // empty.
                                                    if (reader.IsDBNull(col.Key) || reader.GetInt16Safe(col.Key) == 0)
                                                    {
                                                        if (IsInactive)
                                                            HealthCheckerFeedback.LogTableWarning("wdept", reader, $"Field 'wdept.state' value is empty but should have a value", "wa_dept", "Dept Code", firstRec);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("wdept", reader, $"Field 'wdept.state' value is empty but should have a value", "wa_dept", "Dept Code", firstRec);
                                                        firstRec = false;
                                                    }
                                                }
                                                break;
                                        }
                                    }
                                }
                            }
                            // Closing here releases the reader whether the loop ended at the last
                            // record or through cancellation; an exception thrown inside the loop
                            // leaves this line unreached.
                            reader.Close();
                            reader = null;
                        }
                        // Logged even when the reader could not be opened, so the start time above
                        // always has a matching end.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.wdept,Summary,Invalid values");
                    }

                    // Duplicates
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.wdept,Summary,Duplicates");
                        // wa_dept duplicates are checked in both pre-migration and normal runs; if
                        // cancellation comes first, the query is skipped but the start and end
                        // times are still logged.
                        if (!HealthCheckerFeedback.Result.ProcessCancelled && columns.Contains("wa_dept"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Each returned row is one wa_dept value held by more than one record,
                            // so a value shared by three records is reported once.
                            OleDbDataReader duplicates = Database.GetDataReader("SELECT wa_dept, count(*) FROM wdept GROUP BY wa_dept HAVING count(*) > 1", "wdept", "");
                            if (duplicates != null)
                            {
                                int duplicatesCount = 0;
                                while (duplicates.Read())
                                {
                                    // The first-entry flag is true for the first group and again
                                    // after each reset at 100000, e.g. for groups 1 and 100001.
                                    HealthCheckerFeedback.LogTableError("wdept", duplicates, $"Duplicate values '{duplicates.GetExpression("wa_dept")}' found in 'wa_dept'. This should be unique.", "wa_dept", "Dept Code", (duplicatesCount == 0));
                                    duplicatesCount++;
                                    if (duplicatesCount == 100000)
                                        duplicatesCount = 0;
                                }
                                duplicates.Close();
                                duplicates = null;
                            }
                        }
                        // The id duplicate query is skipped in a pre-migration check, the same
                        // condition under which zero ids are accepted in the record pass.
                        if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && columns.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            OleDbDataReader duplicates = Database.GetDataReader("SELECT id, count(*) FROM wdept GROUP BY id HAVING count(*) > 1", "wdept", "");
                            if (duplicates != null)
                            {
                                int duplicatesCount = 0;
                                while (duplicates.Read())
                                {
                                    // Unlike the wa_dept query, these entries name id as the
                                    // locating field, labelled Id.
                                    HealthCheckerFeedback.LogTableError("wdept", duplicates, $"Duplicate values '{duplicates.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", (duplicatesCount == 0));
                                    duplicatesCount++;
                                    if (duplicatesCount == 100000)
                                        duplicatesCount = 0;
                                }
                                duplicates.Close();
                                duplicates = null;
                            }
                        }
                        // Closes the duplicate timing whether or not either query ran.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.wdept,Summary,Duplicates");
                    }
                }
                // Reached for both an existing and a missing table, closing the phase opened at
                // the start.
                HealthCheckerFeedback.LogPhaseEnd();
            }
            catch
            {
                // The exception is rethrown unchanged, so it reaches the caller and LogPhaseEnd is
                // not called for this table.
                throw;
            }
        }

    }
}
