/*
 * Checks every row of the dmphasedet table in a SQL Server company database and reports empty,
 * out-of-range, suspect-date and duplicate values to HealthCheckerFeedback. The method first reads
 * the table's column names, then builds three lists of columns to test, keeping only columns that
 * exist and, for some lists, only when the matching rule is switched on. One forward pass over a
 * SELECT * reader applies all three lists to each row, and a separate grouped query then finds
 * repeated id values. The IsFirstError flag is shared across the whole row pass and is passed into
 * every log call. Cancellation is checked before each row but not during the duplicate pass.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Table validation functions

        /// <summary>
        /// Runs the whole dmphasedet check as one feedback phase; the phase end is logged even when
        /// the table does not exist, so start and end calls stay paired.
        /// </summary>
        private void ValidateTable_dmphasedet()
        {
            // Opens the phase that LogPhaseEnd at the bottom of the method closes; every message
            // logged in between belongs to this table.
            HealthCheckerFeedback.LogPhaseStart("Table dmphasedet", "dmphasedet", "Project Phase Templa");

            // When the table is missing, no column lists are built, no query is run and only the
            // empty phase is logged.
            if (Database.DoesTableExist("dmphasedet") == true)
            {
                // Get the field details from the database 
                string[] returnData = Database.GetAllFieldNames("dmphasedet", "");

                // Get all fields that cannot be empty

                List<string> ListOfFieldsThatShouldHaveDataButHaveValue = new List<string>();

                // Each field is added only if the empty-values rule is on and the column is
                // present, so a column the table lacks is never read by name later.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValues) == true && returnData.Contains("id")) ListOfFieldsThatShouldHaveDataButHaveValue.Add("id");
                // Same test as for id; the list order here sets the order in which columns are
                // read for each row.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValues) == true && returnData.Contains("phasedetid")) ListOfFieldsThatShouldHaveDataButHaveValue.Add("phasedetid");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValues) == true && returnData.Contains("order")) ListOfFieldsThatShouldHaveDataButHaveValue.Add("order");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValues) == true && returnData.Contains("days")) ListOfFieldsThatShouldHaveDataButHaveValue.Add("days");
                // phasetplid is only read for readability here; it has no range or null case in
                // the switch below.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValues) == true && returnData.Contains("phasetplid")) ListOfFieldsThatShouldHaveDataButHaveValue.Add("phasetplid");

                // Get all datetime fields that need to be checked

                List<KeyValuePair<int, string>> ListOfDateTimeFields = new List<KeyValuePair<int, string>>();

                // The key is the column's position in the name list and is later used as an
                // ordinal into the SELECT * reader rows.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForSuspectValues) == true && returnData.Contains("datecreated")) ListOfDateTimeFields.Add(new KeyValuePair<int, string>(returnData.GetArrayIndex("datecreated"), "datecreated"));
                // With both date columns present and the suspect-values rule on, this list holds
                // two entries and every row has both dates tested.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForSuspectValues) == true && returnData.Contains("datemodified")) ListOfDateTimeFields.Add(new KeyValuePair<int, string>(returnData.GetArrayIndex("datemodified"), "datemodified"));

                // Get all fields that require a standard variant handling check on them

                List<KeyValuePair<int, string>> ListOfFieldsForStandardVariantHandling = new List<KeyValuePair<int, string>>();

                // These entries are not gated by a rule here; each case in the switch below checks
                // its own rule per row instead.
                if (returnData.Contains("id")) ListOfFieldsForStandardVariantHandling.Add(new KeyValuePair<int, string>(returnData.GetArrayIndex("id"), "id"));
                if (returnData.Contains("datecreated")) ListOfFieldsForStandardVariantHandling.Add(new KeyValuePair<int, string>(returnData.GetArrayIndex("datecreated"), "datecreated"));
                if (returnData.Contains("datemodified")) ListOfFieldsForStandardVariantHandling.Add(new KeyValuePair<int, string>(returnData.GetArrayIndex("datemodified"), "datemodified"));
                // state is checked like the other fields but is also read by name for every row to
                // choose between warning and error.
                if (returnData.Contains("state")) ListOfFieldsForStandardVariantHandling.Add(new KeyValuePair<int, string>(returnData.GetArrayIndex("state"), "state"));
                if (returnData.Contains("order")) ListOfFieldsForStandardVariantHandling.Add(new KeyValuePair<int, string>(returnData.GetArrayIndex("order"), "order"));
                // order and days are the only columns with range checks; their limits are set
                // inside the switch.
                if (returnData.Contains("days")) ListOfFieldsForStandardVariantHandling.Add(new KeyValuePair<int, string>(returnData.GetArrayIndex("days"), "days"));

                // Perform additional checks?

                if (ListOfFieldsThatShouldHaveDataButHaveValue.Count > 0 || ListOfDateTimeFields.Count > 0 || ListOfFieldsForStandardVariantHandling.Count > 0)
                {
                    // Check for invalid values

                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The timing key pairs with the LogEndTime call after the reader is closed,
                    // bracketing the whole row pass.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmphasedet,Summary,Invalid values");

                    // One query returns every column of every row; all per-row checks run on this
                    // single forward-only reader.
                    SqlDataReader DataReader = Database.GetDataReader("SELECT * FROM [dmphasedet]", "dmphasedet", "");

                    // A null reader skips the row checks, but the end time is still logged.
                    if (DataReader != null)
                    {
                        // Counts column reads, not rows: it increases once per column in the
                        // empty-values list for each row.
                        int RecordsBeforeUpdate = 0;

                        // Starts true so the first problem logged is flagged as first; every error
                        // or warning that uses this flag then sets it to false for the rest of the
                        // pass.
                        bool IsFirstError = true;
                        // Numbers the progress messages shown each time the read counter reaches
                        // 100,000.
                        int BatchCheckCount = 0;
                        // Holds the last value read in the empty-values loop; reading it is what
                        // surfaces conversion exceptions.
                        string LocalValue = string.Empty;

                        // Cancellation is tested before each row is read, so a cancel stops the
                        // pass between rows and the reader is still closed below.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && DataReader.Read())
                        {
                            // Collects columns whose read threw InvalidOperationException so the
                            // switch below skips them for this row only.
                            List<string> FieldsWithExceptionErrors = new List<string>();

                            // Check fields that should not be left blank 

                            foreach (string Column in ListOfFieldsThatShouldHaveDataButHaveValue)
                            {
                                // The read is wrapped because a stored value the provider cannot
                                // convert throws here instead of returning.
                                try
                                {
                                    // Converting through ToString forces the provider to decode
                                    // the value, which is where a too-large decimal fails.
                                    LocalValue = DataReader[Column].ToString();
                                }
                                catch (InvalidOperationException ExceptionError)
                                {
                                    // Invalid value from fox pro / cast from float / ArgumentOutOfRangeException 

                                    if (ExceptionError.Message.StartsWith("The provider could not determine the Decimal value") == true)
                                        HealthCheckerFeedback.LogTableError("dmphasedet", DataReader, "Cannot read value from 'dmphasedet." + Column + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", IsFirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmphasedet", DataReader, "Cannot read value from 'dmphasedet." + Column + "'. Reason: " + ExceptionError.Message + ".", "id", "Id", IsFirstError);

                                    // Only this catch records the column; a column that fails with
                                    // any other exception type still goes through its switch case.
                                    FieldsWithExceptionErrors.Add(Column);

                                    // Later problems in the same pass are logged with the
                                    // first-error flag cleared.
                                    IsFirstError = false;
                                }
                                catch (Exception ExceptionError)
                                {
                                    // Invalid value from fox pro / cast from float / ArgumentOutOfRangeException 
                                    HealthCheckerFeedback.LogTableError("dmphasedet", DataReader, "Cannot read value from 'dmphasedet." + Column + "'. Reason: " + ExceptionError.Message + ".", "id", "Id", IsFirstError);
                                    // Unlike the branch above, the column is not added to the skip
                                    // list.
                                    IsFirstError = false;
                                }

                                // Example: with all five empty-value columns present, 100,000
                                // reads occur every 20,000 rows, so a batch message appears that
                                // often.
                                RecordsBeforeUpdate++;

                                // Show we are batching?
                                if (RecordsBeforeUpdate == 100000)
                                {
                                    // Batch numbers start at 1 and keep rising for the whole pass.
                                    BatchCheckCount++;
                                    // Gives the user progress feedback during long scans of large
                                    // tables.
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", BatchCheckCount));
                                    // Resetting makes the next message appear after another
                                    // 100,000 reads.
                                    RecordsBeforeUpdate = 0;
                                }
                            }

                            // Check all datetime fields to see if they are suspect (e.g. less than 01/01/1899)

                            foreach (KeyValuePair<int, string> Column in ListOfDateTimeFields)
                            {
                                // Null dates are skipped; only non-null dates with a year before
                                // 1899 go on to the checks below.
                                if (DataReader.IsDBNull(Column.Key) == false && DataReader.GetDateTime(Column.Key).Year < 1899)
                                {
                                    // Read again so the message can show the full date.
                                    DateTime LocalDate = DataReader.GetDateTime(Column.Key);

                                    // Example: a year of 1750 is logged as an error because SQL
                                    // Server datetime cannot hold dates before 1753, while 1850
                                    // gets only a warning; these always pass true as the
                                    // first-error flag.
                                    if (LocalDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmphasedet", DataReader, "Invalid date '" + LocalDate.ToString("dd/MM/yyyy") + "' in field '" + Column.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmphasedet", DataReader, "Suspect date '" + LocalDate.ToString("dd/MM/yyyy") + "' in field '" + Column.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Get state

                            bool FieldIsNotDeletedRecord = returnData.Contains("state") && DataReader["state"].ToString() == "2";

                            // Check all fields that could have a NULL value in them, but are used as unprotected keys

                            foreach (KeyValuePair<int, string> Column in ListOfFieldsForStandardVariantHandling)
                            {
                                // Columns that failed to read earlier in this row are not read
                                // again, which avoids a second exception from the same value.
                                if (FieldsWithExceptionErrors.Contains(Column.Value) == false)
                                {
                                    // Each case applies its own rule check, so turning off a rule
                                    // disables that test without removing the column from the
                                    // list.
                                    switch (Column.Value)
                                    {
                                        // id counts as empty when it is null, or when it is zero
                                        // outside a pre-migration check.
                                        case "id":
                                            // The null-values rule is tested for every row rather
                                            // than once before the loop.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNullValues) == true)
                                            {
                                                // Check for NULL values in the id field

                                                if (DataReader.IsDBNull(Column.Key) == true || (DataReader.GetInt32Safe(Column.Key) == 0 && IsPreMigrationHealthCheck == false))
                                                {
                                                    // FieldIsNotDeletedRecord is true only when the
                                                    // row's state column reads "2"; such rows get a
                                                    // warning and all other rows get an error for the
                                                    // same empty value.
                                                    if (FieldIsNotDeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("dmphasedet", DataReader, "Field 'dmphasedet.id' value is empty but should have a value", "id", "Id", IsFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmphasedet", DataReader, "Field 'dmphasedet.id' value is empty but should have a value", "id", "Id", IsFirstError);

                                                    // Clearing the flag here means the id problem counts
                                                    // as the first error if nothing was logged before
                                                    // it.
                                                    IsFirstError = false;
                                                }
                                            }
                                            // Each case ends with break; C# does not allow falling
                                            // through into the next case.
                                            break;
                                        // A date counts as empty when it is null or equals
                                        // VariantBlankDate.
                                        case "datecreated":
                                            // Uses the same null-values rule as id and state.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNullValues) == true)
                                            {
                                                // Check for NULL values in the datecreated field

                                                if (DataReader.IsDBNull(Column.Key) == true || DataReader.GetDateTime(Column.Key) == VariantBlankDate)
                                                {
                                                    // As with id, the state value of the row picks
                                                    // warning or error.
                                                    if (FieldIsNotDeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("dmphasedet", DataReader, "Field 'dmphasedet.datecreated' value is empty but should have a value", "id", "Id", IsFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmphasedet", DataReader, "Field 'dmphasedet.datecreated' value is empty but should have a value", "id", "Id", IsFirstError);

                                                    // Updates the shared first-error flag for all later
                                                    // messages.
                                                    IsFirstError = false;
                                                }
                                            }
                                            // Ends the datecreated case.
                                            break;
                                        // Same test as datecreated, applied to the modification
                                        // date.
                                        case "datemodified":
                                            // The rule is tested for each row before the value is
                                            // read.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNullValues) == true)
                                            {
                                                // Check for NULL values in the datemodified field

                                                if (DataReader.IsDBNull(Column.Key) == true || DataReader.GetDateTime(Column.Key) == VariantBlankDate)
                                                {
                                                    // Rows whose state reads "2" are reported as
                                                    // warnings.
                                                    if (FieldIsNotDeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("dmphasedet", DataReader, "Field 'dmphasedet.datemodified' value is empty but should have a value", "id", "Id", IsFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmphasedet", DataReader, "Field 'dmphasedet.datemodified' value is empty but should have a value", "id", "Id", IsFirstError);

                                                    // Updates the shared first-error flag.
                                                    IsFirstError = false;
                                                }
                                            }
                                            // Ends the datemodified case.
                                            break;
                                        // state counts as empty when it is null or reads as zero
                                        // through GetInt16Safe.
                                        case "state":
                                            // Uses the same null-values rule as the id and date
                                            // checks.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNullValues) == true)
                                            {
                                                // Check for NULL values in the state field

                                                if (DataReader.IsDBNull(Column.Key) == true || DataReader.GetInt16Safe(Column.Key) == 0)
                                                {
                                                    // The state that decides warning or error is the
                                                    // same value being tested here, so a null or zero
                                                    // state always leads to an error.
                                                    if (FieldIsNotDeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("dmphasedet", DataReader, "Field 'dmphasedet.state' value is empty but should have a value", "id", "Id", IsFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmphasedet", DataReader, "Field 'dmphasedet.state' value is empty but should have a value", "id", "Id", IsFirstError);

                                                    // Updates the shared first-error flag.
                                                    IsFirstError = false;
                                                }
                                            }
                                            // Ends the state case.
                                            break;
                                        // order is tested against a range of -9 to 99, with the
                                        // minimum and maximum rules switched on separately.
                                        case "order":
                                            // Null values are not tested for range; the
                                            // null-values rule does not cover order.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForLessThanMinimumValues) == true)
                                            {
                                                // Check for values that are less than the expected minimum values in the order field

                                                if (DataReader.IsDBNull(Column.Key) == false)
                                                {
                                                    // The value is read once as a decimal for the zero
                                                    // test and for the message text.
                                                    decimal MinimumRangeValue = DataReader.GetDecimalSafe(Column.Key);
                                                    // Lower limit for order.
                                                    decimal MinimumAllowedValue = new decimal(-9);

                                                    // Zero never triggers the range test; example: -12
                                                    // is logged as below the minimum, while -9 and 0
                                                    // pass.
                                                    if (MinimumRangeValue != 0 && DataReader.FieldValueIsLess(Column.Key, MinimumAllowedValue) == true)
                                                    {
                                                        // The message shows the value as read, so the user
                                                        // sees the out-of-range number.
                                                        HealthCheckerFeedback.LogTableError("dmphasedet", DataReader, string.Format("Field 'dmphasedet.order' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", MinimumRangeValue), "id", "Id", IsFirstError);
                                                        // Updates the shared first-error flag.
                                                        IsFirstError = false;
                                                    }
                                                }
                                            }

                                            // The maximum test runs independently, so one row can
                                            // log both range messages only if both helpers report
                                            // true.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForGreaterThanMaximumValues) == true)
                                            {
                                                // Check for values that are greater than the expected maximum values in the order field

                                                if (DataReader.IsDBNull(Column.Key) == false)
                                                {
                                                    // Read again as a decimal for the message.
                                                    decimal MaximumRangeValue = DataReader.GetDecimalSafe(Column.Key);
                                                    // Upper limit for order.
                                                    decimal MaximumAllowedValue = new decimal(99);

                                                    // Example: 150 is reported as greater than 99, while
                                                    // 99 passes.
                                                    if (MaximumRangeValue != 0 && DataReader.FieldValueIsGreater(Column.Key, MaximumAllowedValue) == true)
                                                    {
                                                        // The limit text in the message must match the value
                                                        // used in the comparison above.
                                                        HealthCheckerFeedback.LogTableError("dmphasedet", DataReader, string.Format("Field 'dmphasedet.order' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", MaximumRangeValue), "id", "Id", IsFirstError);
                                                        // Updates the shared first-error flag.
                                                        IsFirstError = false;
                                                    }
                                                }
                                            }
                                            // Ends the order case.
                                            break;
                                        // days is tested against a wider range of -99 to 999.
                                        case "days":
                                            // Null days values are skipped by both range checks.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForLessThanMinimumValues) == true)
                                            {
                                                // Check for values that are less than the expected minimum values in the days field

                                                if (DataReader.IsDBNull(Column.Key) == false)
                                                {
                                                    // Read once as a decimal for the zero test and the
                                                    // message.
                                                    decimal MinimumRangeValue = DataReader.GetDecimalSafe(Column.Key);
                                                    // Lower limit for days.
                                                    decimal MinimumAllowedValue = new decimal(-99);

                                                    // Example: -100 is below the minimum; zero is never
                                                    // tested.
                                                    if (MinimumRangeValue != 0 && DataReader.FieldValueIsLess(Column.Key, MinimumAllowedValue) == true)
                                                    {
                                                        // Reports the value as read along with the -99
                                                        // limit.
                                                        HealthCheckerFeedback.LogTableError("dmphasedet", DataReader, string.Format("Field 'dmphasedet.days' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", MinimumRangeValue), "id", "Id", IsFirstError);
                                                        // Updates the shared first-error flag.
                                                        IsFirstError = false;
                                                    }
                                                }
                                            }

                                            // Maximum check for days, controlled by its own rule.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForGreaterThanMaximumValues) == true)
                                            {
                                                // Check for values that are greater than the expected maximum values in the days field

                                                if (DataReader.IsDBNull(Column.Key) == false)
                                                {
                                                    // Read again as a decimal for the message.
                                                    decimal MaximumRangeValue = DataReader.GetDecimalSafe(Column.Key);
                                                    // Upper limit for days.
                                                    decimal MaximumAllowedValue = new decimal(999);

                                                    // Example: 1000 is reported, while 999 passes.
                                                    if (MaximumRangeValue != 0 && DataReader.FieldValueIsGreater(Column.Key, MaximumAllowedValue) == true)
                                                    {
                                                        // Reports the value with the 999 limit.
                                                        HealthCheckerFeedback.LogTableError("dmphasedet", DataReader, string.Format("Field 'dmphasedet.days' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", MaximumRangeValue), "id", "Id", IsFirstError);
                                                        // Updates the shared first-error flag.
                                                        IsFirstError = false;
                                                    }
                                                }
                                            }
                                            // Ends the days case; column names without a case here
                                            // do nothing.
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed after the loop ends, whether it ran to the last row
                        // or stopped on cancellation.
                        DataReader.Close();
                        // Clears the local reference once the reader is closed.
                        DataReader = null;
                    }

                    // Closes the timing bracket opened before the row pass.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmphasedet,Summary,Invalid values");
                }

                // perform duplicate checks

                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicateValues) == true)
                {
                    // Timing for the duplicate check, separate from the invalid-values timing.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmphasedet,Summary,Duplicates");

                    // Check for duplicates in the "id" field

                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false && returnData.Contains("id") == true)
                    {
                        // The duplicate check is skipped when the process is cancelled, during a
                        // pre-migration check, or when the table has no id column.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Grouping by id with count above one returns one row for each repeated
                        // id, not one row per duplicate record.
                        SqlDataReader DataReader = Database.GetDataReader("SELECT [id], count(*) FROM [dmphasedet] GROUP BY [id] HAVING count(*) > 1", "dmphasedet", "");

                        // A null reader skips the reporting loop, but the end time is still
                        // logged.
                        if (DataReader != null)
                        {
                            // Drives the first-error flag for duplicate messages, not any progress
                            // message.
                            int BatchUpdateCheck = 0;

                            // Cancellation is not checked in this loop, so every duplicate group
                            // is reported.
                            while (DataReader.Read())
                            {
                                // The flag is true for the first group and again each time the
                                // counter wraps, for example on the 1st and 100,001st groups.
                                HealthCheckerFeedback.LogTableError("dmphasedet", DataReader, "Duplicate values '" + DataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (BatchUpdateCheck == 0));

                                // Counts reported duplicate groups.
                                BatchUpdateCheck++;
                                // Wrapping to zero makes the next message pass true as its
                                // first-error flag.
                                if (BatchUpdateCheck == 100000) BatchUpdateCheck = 0;
                            }

                            // Closes the grouped reader before the timing bracket ends.
                            DataReader.Close();
                            // Clears the local reference once the reader is closed.
                            DataReader = null;
                        }
                    }

                    // Logged whenever the duplicate rule is on, even if the query was skipped or
                    // returned nothing.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmphasedet,Summary,Duplicates");
                }
            }

            // Always reached, including when the table is missing, so each phase start has a
            // matching end.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
