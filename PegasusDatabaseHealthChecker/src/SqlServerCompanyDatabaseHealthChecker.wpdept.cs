/*
 * Scans the wpdept table for unreadable values, implausibly old dates, blank key fields and
 * duplicate keys, and reports each problem through HealthCheckerFeedback as a table error or
 * warning. It reads the field names once, then builds lists of fields to check, with each list
 * gated by the enabled rule types and by which fields actually exist. A single pass over every row
 * applies all three lists, and separate grouped queries then look for repeated id and wpss_dept
 * values. The whole run sits between LogPhaseStart and LogPhaseEnd, and each sub-phase between a
 * matching LogStartTime and LogEndTime. Every loop stops early once the result is marked
 * cancelled.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;

using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Validation Methods - Tables

        /// <summary>
        /// Validate dates and decimals and duplicates on wpdept
        /// </summary>
        private void ValidateTable_wpdept()
        {
            // Opens the reporting phase for this table; it is closed by the LogPhaseEnd call at
            // the end of the method, which runs whether or not the table exists.
            HealthCheckerFeedback.LogPhaseStart("Table " + "wpdept", "wpdept", "PWX Departments");
            #region Validation

            // Lists for checks which need to do more than one thing and hence the check method less easy to work out without looking at the code too
            List<string> nullValueChecks = new List<string>();
            // Each entry pairs a column index in tableFields (Key) with the field name (Value);
            // the index is later used as the column ordinal on the row reader.
            List<KeyValuePair<int, string>> dateValueChecks = new List<KeyValuePair<int, string>>();
            // Unlike the other two lists, this one is filled without checking a rule;
            // ResetCharacterFieldsWithIllegalValues is tested later, for each row.
            List<KeyValuePair<int, string>> blankValueChecks = new List<KeyValuePair<int, string>>();

            // Check the sql table exists
            if (Database.DoesTableExist("wpdept"))
            {
                // Get an array of all field names in the sql table
                string[] tableFields = Database.GetAllFieldNames("wpdept");

                // Check for null values
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueReset))
                    if (tableFields.Contains("id"))
                        nullValueChecks.Add("id");

                // Check for invalid date values
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForRubbishDates))
                    if (tableFields.Contains("datecreated"))
                        dateValueChecks.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
                // The rule is tested again for each date field, so any number of date fields can
                // be added independently.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForRubbishDates))
                    if (tableFields.Contains("datemodified"))
                        dateValueChecks.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));

                // Check for rubbish/missing values
                if (tableFields.Contains("id"))
                    blankValueChecks.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id"), "id"));
                // A field missing from the table is simply left out, so the row loop never touches
                // a column that does not exist.
                if (tableFields.Contains("datecreated"))
                    blankValueChecks.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
                if (tableFields.Contains("datemodified"))
                    blankValueChecks.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
                // Adding state here also makes a zero or null state a blank-value problem,
                // separate from its use in deciding whether a row is reported as a warning.
                if (tableFields.Contains("state"))
                    blankValueChecks.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state"), "state"));

                // SQL statements
                if ((nullValueChecks.Count > 0) || (dateValueChecks.Count > 0) || (blankValueChecks.Count > 0))
                {
                    // The full row scan happens only when at least one of the lists is non-empty.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // Paired with the LogEndTime call after the scan, which still runs if the
                    // reader could not be obtained.
                    HealthCheckerFeedback.LogStartTime("DHC.Table." + "wpdept" + ",Summary,Invalid values");
                    // The ordinals stored in the lists are used on this reader, so they rely on
                    // SELECT * returning columns in the same order as the array from
                    // GetAllFieldNames.
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [wpdept]", "wpdept");
                    if (reader != null)
                    {
                        // counter and batchCounter produce a progress message after every 100000
                        // increments; for example, the 200000th increment logs batch 2.
                        int counter = 0;
                        // newLine starts true and is set to false after the first message these
                        // checks log, so only that first message is passed true.
                        bool newLine = true;
                        int batchCounter = 0;
                        // Holds the value read only to test whether it can be read; the text
                        // itself is never used.
                        string workingFieldName = string.Empty;

                        // Cancellation is tested before each row, so a cancelled run stops between
                        // rows and leaves the rest unchecked.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (reader.Read()))
                        {
                            // Fields that failed to read in this row are collected here so the
                            // blank checks below skip them instead of reading them again.
                            List<string> ignoreTheseFields = new List<string>();

                            // NULL VALUE CHECKS
                            foreach (string fieldName in nullValueChecks)
                            {
                                try
                                {
                                    // Reading the value through the indexer is enough to find
                                    // values the provider cannot convert, such as decimals too
                                    // large for the field.
                                    workingFieldName = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    // This provider message for an oversized decimal is replaced
                                    // with a plainer explanation; any other
                                    // InvalidOperationException keeps its own message.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wpdept", reader, "Cannot read value from 'wpdept." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", newLine);
                                    else
                                        HealthCheckerFeedback.LogTableError("wpdept", reader, "Cannot read value from 'wpdept." + fieldName + "'. Reason: " + e.Message + ".", "id", "Unique ID", newLine);
                                    // Only InvalidOperationException adds the field to the skip
                                    // list; other exceptions are logged while the field stays in
                                    // the blank checks.
                                    ignoreTheseFields.Add(fieldName);
                                    newLine = false;
                                }
                                catch (Exception e)
                                {
                                    HealthCheckerFeedback.LogTableError("wpdept", reader, "Cannot read value from 'wpdept." + fieldName + "'. Reason: " + e.Message + ".", "id", "Unique ID", newLine);
                                    newLine = false;
                                }
                                // The counter advances once for each field checked in the
                                // null-value list.
                                counter++;
                                if (counter == 100000)
                                {
                                    batchCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCounter));
                                    counter = 0;
                                }
                            }

                            // DATE VALUE CHECKS
                            foreach (KeyValuePair<int, string> dateValueCheck in dateValueChecks)
                            {
                                // Null dates are skipped. A date is examined only if its year is
                                // before 1899, so 1899 and later pass silently.
                                if ((!reader.IsDBNull(dateValueCheck.Key)) && reader.GetDateTime(dateValueCheck.Key).Year < 1899)
                                {
                                    DateTime fieldValue = reader.GetDateTime(dateValueCheck.Key);
                                    // Years before the SqlDateTime minimum (1753) are errors and
                                    // 1753 to 1898 are warnings; for example, 1600 is an error,
                                    // 1850 a warning and 1900 is not reported.
                                    if (fieldValue.Year < SqlDateTime.MinValue.Value.Year)
                                        HealthCheckerFeedback.LogTableError("wpdept", reader, "Invalid date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + dateValueCheck.Value + "'. Cannot have a date prior to " + SqlDateTime.MinValue.Value.ToString("dd/MM/yyyy") + ".", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wpdept", reader, "Suspect date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + dateValueCheck.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // BLANK VALUE CHECKS
                            bool isDeletedRecord = (tableFields.Contains("state")) && (reader["state"].ToString() == "2");
                            // A blank problem on a row whose state reads as "2" is logged as a
                            // warning; on any other row it is logged as an error.
                            foreach (KeyValuePair<int, string> blankValueCheck in blankValueChecks)
                                if (!ignoreTheseFields.Contains(blankValueCheck.Value))
                                {
                                    // The rule is tested inside the loop, so turning it off
                                    // disables all four blank checks while the loops still run.
                                    if (DoCheckRule(HealthCheckerRuleTypes.ResetCharacterFieldsWithIllegalValues))
                                    {
                                        // A null id is always reported, but a zero id only outside
                                        // a pre-migration check.
                                        if ((blankValueCheck.Value == "id") && (reader.IsDBNull(blankValueCheck.Key) || (reader.GetInt32Safe(blankValueCheck.Key) == 0 && !IsPreMigrationHealthCheck)))
                                        {
                                            if (isDeletedRecord)
                                                HealthCheckerFeedback.LogTableWarning("wpdept", reader, "Field 'wpdept.id' value is empty but should have a value", "id", "Unique ID", newLine);
                                            else
                                                HealthCheckerFeedback.LogTableError("wpdept", reader, "Field 'wpdept.id' value is empty but should have a value", "id", "Unique ID", newLine);
                                            // Each branch clears newLine so later messages for the
                                            // same run are not passed true.
                                            newLine = false;
                                        }
                                        // A date equal to VariantBlankDate counts as blank in the
                                        // same way as a null.
                                        if ((blankValueCheck.Value == "datecreated") && (reader.IsDBNull(blankValueCheck.Key) || reader.GetDateTime(blankValueCheck.Key) == VariantBlankDate))
                                        {
                                            if (isDeletedRecord)
                                                HealthCheckerFeedback.LogTableWarning("wpdept", reader, "Field 'wpdept.datecreated' value is empty but should have a value", "id", "Unique ID", newLine);
                                            else
                                                HealthCheckerFeedback.LogTableError("wpdept", reader, "Field 'wpdept.datecreated' value is empty but should have a value", "id", "Unique ID", newLine);
                                            newLine = false;
                                        }
                                        // Same test as datecreated, applied to datemodified.
                                        if ((blankValueCheck.Value == "datemodified") && (reader.IsDBNull(blankValueCheck.Key) || reader.GetDateTime(blankValueCheck.Key) == VariantBlankDate))
                                        {
                                            if (isDeletedRecord)
                                                HealthCheckerFeedback.LogTableWarning("wpdept", reader, "Field 'wpdept.datemodified' value is empty but should have a value", "id", "Unique ID", newLine);
                                            else
                                                HealthCheckerFeedback.LogTableError("wpdept", reader, "Field 'wpdept.datemodified' value is empty but should have a value", "id", "Unique ID", newLine);
                                            newLine = false;
                                        }
                                        // A zero state is treated as blank; the value is read as a
                                        // 16-bit integer here, whereas isDeletedRecord compares
                                        // its text form.
                                        if ((blankValueCheck.Value == "state") && (reader.IsDBNull(blankValueCheck.Key) || reader.GetInt16Safe(blankValueCheck.Key) == 0))
                                        {
                                            if (isDeletedRecord)
                                                HealthCheckerFeedback.LogTableWarning("wpdept", reader, "Field 'wpdept.state' value is empty but should have a value", "id", "Unique ID", newLine);
                                            else
                                                HealthCheckerFeedback.LogTableError("wpdept", reader, "Field 'wpdept.state' value is empty but should have a value", "id", "Unique ID", newLine);
                                            newLine = false;
                                        }
                                    }
                                }
                        }
                        // The reader is closed before the duplicate queries open their own
                        // readers.
                        reader.Close();
                        reader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table." + "wpdept" + ",Summary,Invalid values");
                }

                // DUPLICATE VALUES
                if (DoCheckRule(HealthCheckerRuleTypes.TableDuplicateChecks))
                {
                    // Timing for the duplicate checks is logged whenever the rule is enabled, even
                    // if the run was already cancelled and no query is issued.
                    HealthCheckerFeedback.LogStartTime("DHC.Table." + "wpdept" + ",Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // The id duplicate query is skipped in a pre-migration check, which
                        // matches the id blank check allowing zero ids in that mode.
                        if ((!IsPreMigrationHealthCheck) && (tableFields.Contains("id")))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Only values that occur more than once are returned, one row per
                            // value with its count.
                            SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [wpdept] GROUP BY [id] HAVING count(*) > 1", "wpdept");
                            if (reader != null)
                            {
                                int counter = 0;
                                while (reader.Read())
                                {
                                    // counter == 0 is true for the first duplicate and again after
                                    // each reset at 100000, for example the 1st and the 100001st
                                    // rows.
                                    HealthCheckerFeedback.LogTableError("wpdept", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", counter == 0);
                                    counter++;
                                    if (counter == 100000)
                                        counter = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                        // Cancellation is checked again, since the id query above can take time;
                        // this check runs in pre-migration mode as well.
                        if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (tableFields.Contains("wpss_dept")))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            SqlDataReader reader = Database.GetDataReader("SELECT [wpss_dept], count(*) FROM [wpdept] GROUP BY [wpss_dept] HAVING count(*) > 1", "wpdept");
                            if (reader != null)
                            {
                                int counter = 0;
                                while (reader.Read())
                                {
                                    // Reported against the wpss_dept field and its label instead
                                    // of id.
                                    HealthCheckerFeedback.LogTableError("wpdept", reader, "Duplicate values '" + reader.GetExpression("wpss_dept") + "' found in 'wpss_dept'. This should be unique.", "wpss_dept", "PSS Department Code", counter == 0);
                                    counter++;
                                    if (counter == 100000)
                                        counter = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                    }
                    // Closes the duplicate timing opened before the cancellation check.
                    HealthCheckerFeedback.LogEndTime("DHC.Table." + "wpdept" + ",Summary,Duplicates");
                }
            }

            #endregion

            // Ends the phase opened at the start of the method, including when the table is
            // missing and no checks ran.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
