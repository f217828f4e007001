/*
 * Validates the seqerpt and seqerr tables record by record and reports problems through
 * HealthCheckerFeedback as table errors or warnings. Both methods follow the same path. They open
 * a phase, confirm the table exists and read its field names. They then build lists of columns to
 * test, filtered by the rule types DoCheckRule enables and by the columns the table actually has.
 * One OleDb reader pass then checks every record for unreadable, very old, empty or out-of-range
 * values, and a second GROUP BY query reports repeated id values; cancellation stops the first
 * pass and skips the second.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Class that specifically handles health checking of the foxpro system files used by Opera
    /// </summary>
    internal partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Validates the seqerpt table
        /// </summary>
        private void ValidateTable_seqerpt()
        {
            // Define this validation phase
            HealthCheckerFeedback.LogPhaseStart("Table seqerpt", "seqerpt", "Report email details");

            // Check the file exists
            if (Database.DoesTableExist("seqerpt"))
            {
                // Get the table definitions
                string[] fieldNames = Database.GetAllFieldNames("seqerpt", "");

                // Create a list of fields that should not have nulls in
                List<string> noNulls = new List<string>();
                // Fields named here are read by name for every record, and a read that throws
                // marks the field as unreadable. The list stays empty when the CheckForNulls rule
                // is off. The batch progress messages are counted inside that read loop, so they
                // stop appearing as well.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNulls) && fieldNames.Contains("id")) noNulls.Add("id");
                // Only seqerpt puts er_verdgts on this list; seqerr checks id alone.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNulls) && fieldNames.Contains("er_verdgts")) noNulls.Add("er_verdgts");

                // Create a list of date fields
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // Key is the reader ordinal, not the fieldNames position. The SELECT below puts
                // RecNo() as recno in front of the table's columns, so a field found at position p
                // in fieldNames is read at ordinal p + 1 by IsDBNull and GetDateTime.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDates) && fieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                // Date entries are added only when CheckForInvalidDates is on. A date is reported
                // only when its year is before 1899: years before 1753 give an error and 1753 to
                // 1898 a warning. So 1700-01-01 is an error, 1800-05-01 a warning, and 1899-12-30
                // is not reported. These date findings always pass true as the first-in-table flag
                // and never clear isFirstInTable.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDates) && fieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                // Create a list of fields that should not have blanks in
                List<KeyValuePair<int, string>> noBlanks = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, entries are added whenever the column exists,
                // whatever the rules say. Rule checks happen per case in the switch below, so each
                // column can answer to a different rule.
                if (fieldNames.Contains("id")) noBlanks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) noBlanks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) noBlanks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                // state is checked for emptiness here and is also read by name in every record to
                // decide whether the record counts as released.
                if (fieldNames.Contains("state")) noBlanks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                // er_verdgts is not tested for emptiness; its switch case applies the minimum and
                // maximum range checks instead.
                if (fieldNames.Contains("er_verdgts")) noBlanks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("er_verdgts") + 1, "er_verdgts"));

                // Check for invalid values
                if (noNulls.Count > 0 || dateFields.Count > 0 || noBlanks.Count > 0)
                {
                    // The reader pass runs only when at least one list has entries; with all three
                    // empty there is nothing to test per record.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This key must match the one passed to LogEndTime after the pass so the
                    // timing pairs up.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqerpt,Summary,Invalid values");

                    // Use OleDb to get the table, so that we have records to report from
                    OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM seqerpt", "seqerpt", "");
                    // When GetDataReader returns null, the record checks are skipped, but the end
                    // time for this pass is still logged.
                    if (dataReader != null)
                    {
                        // Create counters
                        int batchCounter = 0;
                        // Starts true and is cleared after the first finding that uses it, so only
                        // the first such error or warning in this pass is flagged as first in the
                        // table.
                        bool isFirstInTable = true;
                        // Counts how many 100000-read milestones have been reported, giving the
                        // number shown in the progress message.
                        int batch = 0;
                        // readValue keeps only the last text read; the read itself forces the
                        // provider to fetch the value, so a value it cannot decode throws inside
                        // the try.
                        string readValue = string.Empty;

                        // Read the table
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // Handle invalid database encodings
                            List<string> dataEncodingIssues = new List<string>();

                            // Cycle through the fields
                            foreach (string noNull in noNulls)
                            {
                                // Reading by name and converting to text is what exposes a value
                                // the provider cannot decode. Catching every exception here keeps
                                // one bad record from ending the pass.
                                try
                                {
                                    // try and all read the value. If it cannot then ran into invalid data encoding. We have to remember the field name to write out later
                                    readValue = dataReader[noNull].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The provider's message prefix is matched to give a plainer
                                    // explanation for a decimal too large for its field; any other
                                    // InvalidOperationException is reported with its own message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("seqerpt", dataReader, $"Cannot read value from 'seqerpt.{noNull}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", isFirstInTable);
                                    else
                                        HealthCheckerFeedback.LogTableError("seqerpt", dataReader, $"Cannot read value from 'seqerpt.{noNull}'. Reason: {ex.Message}.", "id", "Unique ID", isFirstInTable);
                                    // Only this branch adds the field to dataEncodingIssues. That
                                    // stops the blank checks below from reading the same bad value
                                    // again in this record. A field that fails with any other
                                    // exception type is not recorded and still goes through those
                                    // checks.
                                    dataEncodingIssues.Add(noNull);
                                    isFirstInTable = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is logged with its message, but the
                                    // field is not added to dataEncodingIssues.
                                    HealthCheckerFeedback.LogTableError("seqerpt", dataReader, $"Cannot read value from 'seqerpt.{noNull}'. Reason: {ex.Message}.", "id", "Unique ID", isFirstInTable);
                                    isFirstInTable = false;
                                }

                                // Update the batch counter
                                batchCounter++;
                                // batchCounter counts field reads, not records. With two fields in
                                // noNulls it reaches 100000 after 50000 records, and the first
                                // message then says batch 1.
                                if (batchCounter == 100000)
                                {
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batch}");
                                    // Reset so the next progress message appears after another
                                    // 100000 reads.
                                    batchCounter = 0;
                                }
                            }

                            // Cycle through the date fields
                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                // A VFP date can be set as blank "  /  /    " - which in .Net shows up as a date of 1899-12-30 - check for this
                                if (!dataReader.IsDBNull(dateField.Key) && dataReader.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    // Get the date
                                    DateTime readDate = dataReader.GetDateTime(dateField.Key);

                                    // A date <1753 is invalid. Anything greater is just funny!
                                    if (readDate.Year < 1753) HealthCheckerFeedback.LogTableError("seqerpt", dataReader, "Invalid date '" + readDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else HealthCheckerFeedback.LogTableWarning("seqerpt", dataReader, "Suspect date '" + readDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Check whether released
                            bool recordReleased = fieldNames.Contains("state") && dataReader["state"].ToString() == "2";

                            // Cycle through the fields
                            foreach (KeyValuePair<int, string> noBlank in noBlanks)
                            {
                                // Check field is empty
                                if (!dataEncodingIssues.Contains(noBlank.Value))
                                {
                                    // Process according to the field type
                                    switch (noBlank.Value)
                                    {
                                        // Each case checks its own rule. Turning off
                                        // CheckForEmptyValues silences the id, datecreated,
                                        // datemodified and state cases, while er_verdgts still
                                        // depends on its two range rules.
                                        case "id":

                                            // Check for empty values - not strictly needed as already handled
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValues))
                                            {
                                                // A null id is reported in every run, but a zero id
                                                // is reported only outside a pre-migration health
                                                // check. The short-circuit || means GetDecimalSafe
                                                // is reached only after IsDBNull has returned false.
                                                if (dataReader.IsDBNull(noBlank.Key) || ((dataReader.GetDecimalSafe(noBlank.Key) == 0) && !IsPreMigrationHealthCheck))
                                                {
                                                    // recordReleased is true only when the state column
                                                    // exists and its text is "2". For such records an
                                                    // empty value is logged as a warning, otherwise as
                                                    // an error.
                                                    if (recordReleased) HealthCheckerFeedback.LogTableWarning("seqerpt", dataReader, $"Field 'seqerpt.id' value is empty but should have a value", "id", "Unique ID", isFirstInTable);
                                                    else HealthCheckerFeedback.LogTableError("seqerpt", dataReader, $"Field 'seqerpt.id' value is empty but should have a value", "id", "Unique ID", isFirstInTable);
                                                    // Cleared after either outcome, so later findings in
                                                    // this pass are not flagged as first.
                                                    isFirstInTable = false;
                                                }
                                            }

                                            break;

                                        case "datecreated":

                                            // Check for empty values - not strictly needed as already handled
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValues))
                                            {
                                                // A date counts as empty when it is null or equals
                                                // VariantBlankDate. The short-circuit || keeps
                                                // GetDateTime from being called on a null value.
                                                if (dataReader.IsDBNull(noBlank.Key) || dataReader.GetDateTime(noBlank.Key) == VariantBlankDate)
                                                {
                                                    if (recordReleased) HealthCheckerFeedback.LogTableWarning("seqerpt", dataReader, $"Field 'seqerpt.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstInTable);
                                                    else HealthCheckerFeedback.LogTableError("seqerpt", dataReader, $"Field 'seqerpt.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstInTable);
                                                    isFirstInTable = false;
                                                }
                                            }

                                            break;

                                        case "datemodified":

                                            // Check for empty values - not strictly needed as already handled
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValues))
                                            {
                                                // Same empty-date test as datecreated, applied to
                                                // datemodified at its own shifted ordinal.
                                                if (dataReader.IsDBNull(noBlank.Key) || dataReader.GetDateTime(noBlank.Key) == VariantBlankDate)
                                                {
                                                    if (recordReleased) HealthCheckerFeedback.LogTableWarning("seqerpt", dataReader, $"Field 'seqerpt.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstInTable);
                                                    else HealthCheckerFeedback.LogTableError("seqerpt", dataReader, $"Field 'seqerpt.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstInTable);
                                                    isFirstInTable = false;
                                                }
                                            }

                                            break;

                                        case "state":

                                            // Check for empty values - not strictly needed as already handled
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValues))
                                            {
                                                // A state of 0, read as a 16-bit integer, counts as
                                                // empty just as null does.
                                                if (dataReader.IsDBNull(noBlank.Key) || dataReader.GetInt16Safe(noBlank.Key) == 0)
                                                {
                                                    // recordReleased needs the state text to be "2", so
                                                    // a null or zero state here always takes the error
                                                    // branch.
                                                    if (recordReleased) HealthCheckerFeedback.LogTableWarning("seqerpt", dataReader, $"Field 'seqerpt.state' value is empty but should have a value", "id", "Unique ID", isFirstInTable);
                                                    else HealthCheckerFeedback.LogTableError("seqerpt", dataReader, $"Field 'seqerpt.state' value is empty but should have a value", "id", "Unique ID", isFirstInTable);
                                                    isFirstInTable = false;
                                                }
                                            }

                                            break;

                                        // er_verdgts is range-checked against 0 to 9 under two
                                        // separate rules, and either can run without the other.
                                        case "er_verdgts":

                                            // Check for values below the minimum
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForValuesTooSmall))
                                            {
                                                // Null values skip the range check; a null here is
                                                // only seen through the read in the noNulls loop,
                                                // when that rule is on.
                                                if (!dataReader.IsDBNull(noBlank.Key))
                                                {
                                                    // Get the field value
                                                    decimal fieldValue = dataReader.GetDecimalSafe(noBlank.Key);

                                                    // Check min and max values
                                                    decimal minValue = 0;
                                                    // Zero is excluded before the comparison, and
                                                    // FieldValueIsLess compares the value at this
                                                    // ordinal with minValue. For example, -1 is reported
                                                    // as below 0, while 0 and 5 pass.
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(noBlank.Key, minValue))
                                                    {
                                                        // Range findings are logged as errors whether or not
                                                        // the record is released.
                                                        HealthCheckerFeedback.LogTableError("seqerpt", dataReader, $"Field 'seqerpt.er_verdgts' value '{fieldValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", isFirstInTable);
                                                        isFirstInTable = false;
                                                    }
                                                }
                                            }

                                            // The maximum check reads the value again under its
                                            // own rule, so it also runs when
                                            // CheckForValuesTooSmall is off.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForValuesTooLarge))
                                            {
                                                if (!dataReader.IsDBNull(noBlank.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(noBlank.Key);
                                                    decimal maxValue = 9;
                                                    // Zero again never reaches the comparison; 12 is
                                                    // reported as above 9, while 9 passes.
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(noBlank.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqerpt", dataReader, $"Field 'seqerpt.er_verdgts' value '{fieldValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", isFirstInTable);
                                                        isFirstInTable = false;
                                                    }
                                                }
                                            }

                                            break;


                                        // Every name added to noBlanks has its own case above, so
                                        // no listed entry reaches this branch.
                                        default:

                                            break;

                                    }
                                }
                            }
                        }

                        // Close the data reader
                        dataReader.Close();
                        // The reader is closed once the loop ends, after the last record or on
                        // cancellation, and before the duplicate check opens a reader of its own.
                        dataReader = null;
                    }

                    // Logged whenever the pass was started, even when no reader was returned.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqerpt,Summary,Invalid values");
                }

                // Check for duplicate primary keys
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicatePrimaryKeys))
                {
                    // The start and end times are logged whenever the rule is on. The query itself
                    // is skipped on cancellation, during a pre-migration health check, or when the
                    // table has no id column.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqerpt,Summary,Duplicates");

                    // Define the field entries that need to exist in order to run the remainder of the checks
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        // Health check feedback
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Use OleDb to get the table, so that we have records to report from
                        OleDbDataReader dataReader = Database.GetDataReader("SELECT id, count(*) FROM seqerpt GROUP BY id HAVING count(*) > 1", "seqerpt", "");
                        // Each row returned is one id value found more than once, with its count;
                        // HAVING count(*) > 1 leaves out ids that appear only once.
                        if (dataReader != null)
                        {
                            // Create counters
                            int counter = 0;

                            // Read the table
                            while (dataReader.Read())
                            {
                                // The first-in-table flag is true for row 1 and again every 100000
                                // rows: rows 1 and 100001 pass true, rows 2 to 100000 pass false.
                                // This loop does not check for cancellation, so it runs to the
                                // last duplicate row.
                                HealthCheckerFeedback.LogTableError("seqerpt", dataReader, $"Duplicate values '{dataReader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Unique ID", counter == 0);
                                counter++;
                                // Resetting to zero is what makes the next row be flagged as first
                                // again.
                                if (counter == 100000) counter = 0;
                            }

                            // Close the data reader
                            dataReader.Close();
                            // Closed before the end time is logged, so the Duplicates timing
                            // covers reading every duplicate row.
                            dataReader = null;
                        }
                    }

                    // Pairs with the Duplicates start time above; the phase is then closed whether
                    // or not the table existed.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqerpt,Summary,Duplicates");
                }
            }

            // Define this validation phase
            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validates the seqerr table
        /// </summary>
        private void ValidateTable_seqerr()
        {
            // Define this validation phase
            HealthCheckerFeedback.LogPhaseStart("Table seqerr", "seqerr", "seqerr");

            // Check the file exists
            if (Database.DoesTableExist("seqerr"))
            {
                // Get the table definitions
                string[] fieldNames = Database.GetAllFieldNames("seqerr", "");

                // Create a list of fields that should not have nulls in
                List<string> noNulls = new List<string>();
                // In seqerr, id is the only field read in the null loop, so batch messages here
                // come once per 100000 records when CheckForNulls is on.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNulls) && fieldNames.Contains("id")) noNulls.Add("id");

                // Create a list of date fields
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // The ordinal shift for the leading recno column works as in seqerpt: position p
                // in fieldNames is read at p + 1.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDates) && fieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDates) && fieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                // Create a list of fields that should not have blanks in
                List<KeyValuePair<int, string>> noBlanks = new List<KeyValuePair<int, string>>();
                // Entries are added whenever the column exists; each switch case below applies its
                // own rule. Unlike seqerpt, there is no er_verdgts range check here.
                if (fieldNames.Contains("id")) noBlanks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) noBlanks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) noBlanks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state")) noBlanks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));

                // Check for invalid values
                if (noNulls.Count > 0 || dateFields.Count > 0 || noBlanks.Count > 0)
                {
                    // Runs only when at least one of the three lists has entries.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // Matches the key given to LogEndTime after this pass.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqerr,Summary,Invalid values");

                    // Use OleDb to get the table, so that we have records to report from
                    OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM seqerr", "seqerr", "");
                    // A null reader skips the record checks but still lets the end time be logged.
                    if (dataReader != null)
                    {
                        // Create counters
                        int batchCounter = 0;
                        // True until the first error or warning that uses it, then false for the
                        // rest of the pass.
                        bool isFirstInTable = true;
                        int batch = 0;
                        // Holds only the last text read; the read exists to make an undecodable
                        // value throw inside the try.
                        string readValue = string.Empty;

                        // Read the table
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // Handle invalid database encodings
                            List<string> dataEncodingIssues = new List<string>();

                            // Cycle through the fields
                            foreach (string noNull in noNulls)
                            {
                                // Any exception reading id is caught and logged, so one bad record
                                // does not stop the pass.
                                try
                                {
                                    // try and all read the value. If it cannot then ran into invalid data encoding. We have to remember the field name to write out later
                                    readValue = dataReader[noNull].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // A decimal the provider cannot represent gets a plainer
                                    // message; other InvalidOperationException messages are
                                    // reported as given.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("seqerr", dataReader, $"Cannot read value from 'seqerr.{noNull}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFirstInTable);
                                    else
                                        HealthCheckerFeedback.LogTableError("seqerr", dataReader, $"Cannot read value from 'seqerr.{noNull}'. Reason: {ex.Message}.", "id", "Id", isFirstInTable);
                                    // Recording the field skips its blank check in this record, so
                                    // the same bad value is not read twice.
                                    dataEncodingIssues.Add(noNull);
                                    isFirstInTable = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged, but the field is not recorded
                                    // and is still checked for blanks.
                                    HealthCheckerFeedback.LogTableError("seqerr", dataReader, $"Cannot read value from 'seqerr.{noNull}'. Reason: {ex.Message}.", "id", "Id", isFirstInTable);
                                    isFirstInTable = false;
                                }

                                // Update the batch counter
                                batchCounter++;
                                // Every 100000 id reads the batch number is raised and shown, then
                                // the counter restarts from zero.
                                if (batchCounter == 100000)
                                {
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batch}");
                                    batchCounter = 0;
                                }
                            }

                            // Cycle through the date fields
                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                // A VFP date can be set as blank "  /  /    " - which in .Net shows up as a date of 1899-12-30 - check for this
                                if (!dataReader.IsDBNull(dateField.Key) && dataReader.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    // Get the date
                                    DateTime readDate = dataReader.GetDateTime(dateField.Key);

                                    // A date <1753 is invalid. Anything greater is just funny!
                                    if (readDate.Year < 1753) HealthCheckerFeedback.LogTableError("seqerr", dataReader, "Invalid date '" + readDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else HealthCheckerFeedback.LogTableWarning("seqerr", dataReader, "Suspect date '" + readDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Check whether released
                            bool recordReleased = fieldNames.Contains("state") && dataReader["state"].ToString() == "2";

                            // Cycle through the fields
                            foreach (KeyValuePair<int, string> noBlank in noBlanks)
                            {
                                // Check field is empty
                                if (!dataEncodingIssues.Contains(noBlank.Value))
                                {
                                    // Process according to the field type
                                    switch (noBlank.Value)
                                    {
                                        // Each case checks CheckForEmptyValues on its own, so with
                                        // that rule off no case in this switch reports anything.
                                        case "id":

                                            // Check for empty values - not strictly needed as already handled
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValues))
                                            {
                                                // A null id is always reported; a zero id only
                                                // outside a pre-migration health check.
                                                if (dataReader.IsDBNull(noBlank.Key) || ((dataReader.GetDecimalSafe(noBlank.Key) == 0) && !IsPreMigrationHealthCheck))
                                                {
                                                    // Released records, whose state text is "2", get a
                                                    // warning; all others get an error.
                                                    if (recordReleased) HealthCheckerFeedback.LogTableWarning("seqerr", dataReader, $"Field 'seqerr.id' value is empty but should have a value", "id", "Id", isFirstInTable);
                                                    else HealthCheckerFeedback.LogTableError("seqerr", dataReader, $"Field 'seqerr.id' value is empty but should have a value", "id", "Id", isFirstInTable);
                                                    isFirstInTable = false;
                                                }
                                            }

                                            break;

                                        case "datecreated":

                                            // Check for empty values - not strictly needed as already handled
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValues))
                                            {
                                                // A datecreated value is empty when null or equal to
                                                // VariantBlankDate; IsDBNull is tested first so
                                                // GetDateTime never reads a null.
                                                if (dataReader.IsDBNull(noBlank.Key) || dataReader.GetDateTime(noBlank.Key) == VariantBlankDate)
                                                {
                                                    if (recordReleased) HealthCheckerFeedback.LogTableWarning("seqerr", dataReader, $"Field 'seqerr.datecreated' value is empty but should have a value", "id", "Id", isFirstInTable);
                                                    else HealthCheckerFeedback.LogTableError("seqerr", dataReader, $"Field 'seqerr.datecreated' value is empty but should have a value", "id", "Id", isFirstInTable);
                                                    isFirstInTable = false;
                                                }
                                            }

                                            break;

                                        case "datemodified":

                                            // Check for empty values - not strictly needed as already handled
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValues))
                                            {
                                                // Same test for datemodified at its own shifted
                                                // ordinal.
                                                if (dataReader.IsDBNull(noBlank.Key) || dataReader.GetDateTime(noBlank.Key) == VariantBlankDate)
                                                {
                                                    if (recordReleased) HealthCheckerFeedback.LogTableWarning("seqerr", dataReader, $"Field 'seqerr.datemodified' value is empty but should have a value", "id", "Id", isFirstInTable);
                                                    else HealthCheckerFeedback.LogTableError("seqerr", dataReader, $"Field 'seqerr.datemodified' value is empty but should have a value", "id", "Id", isFirstInTable);
                                                    isFirstInTable = false;
                                                }
                                            }

                                            break;

                                        case "state":

                                            // Check for empty values - not strictly needed as already handled
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValues))
                                            {
                                                // A null state or a state of 0 counts as empty.
                                                if (dataReader.IsDBNull(noBlank.Key) || dataReader.GetInt16Safe(noBlank.Key) == 0)
                                                {
                                                    // A null or zero state can never read as "2", so
                                                    // this finding always takes the error branch.
                                                    if (recordReleased) HealthCheckerFeedback.LogTableWarning("seqerr", dataReader, $"Field 'seqerr.state' value is empty but should have a value", "id", "Id", isFirstInTable);
                                                    else HealthCheckerFeedback.LogTableError("seqerr", dataReader, $"Field 'seqerr.state' value is empty but should have a value", "id", "Id", isFirstInTable);
                                                    isFirstInTable = false;
                                                }
                                            }

                                            break;

                                        // All four names added to noBlanks have cases above, so no
                                        // listed entry reaches here.
                                        default:

                                            break;

                                    }
                                }
                            }
                        }

                        // Close the data reader
                        dataReader.Close();
                        // Closed after the loop ends, by reaching the last record or by
                        // cancellation, before the duplicate query runs.
                        dataReader = null;
                    }

                    // Logged even when no reader was returned, so the start and end times stay
                    // paired.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqerr,Summary,Invalid values");
                }

                // Check for duplicate primary keys
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicatePrimaryKeys))
                {
                    // Logged whenever the rule is on; the query is skipped on cancellation, during
                    // a pre-migration check, or when id is missing.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqerr,Summary,Duplicates");

                    // Define the field entries that need to exist in order to run the remainder of the checks
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        // Health check feedback
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Use OleDb to get the table, so that we have records to report from
                        OleDbDataReader dataReader = Database.GetDataReader("SELECT id, count(*) FROM seqerr GROUP BY id HAVING count(*) > 1", "seqerr", "");
                        // One row comes back for each id value that occurs more than once.
                        if (dataReader != null)
                        {
                            // Create counters
                            int counter = 0;

                            // Read the table
                            while (dataReader.Read())
                            {
                                // Rows 1 and 100001 pass true as the first-in-table flag, rows 2
                                // to 100000 pass false, because the counter resets at 100000.
                                HealthCheckerFeedback.LogTableError("seqerr", dataReader, $"Duplicate values '{dataReader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", counter == 0);
                                counter++;
                                if (counter == 100000) counter = 0;
                            }

                            // Close the data reader
                            dataReader.Close();
                            dataReader = null;
                        }
                    }

                    // Closes the Duplicates timing opened above; the phase end follows whether or
                    // not the table existed.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqerr,Summary,Duplicates");
                }
            }

            // Define this validation phase
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
