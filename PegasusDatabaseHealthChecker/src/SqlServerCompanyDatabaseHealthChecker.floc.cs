/*
 * Checks the floc table of a SQL Server company database the same way ValidateTable_finsr checks
 * finsr: a guarded read of id, an old-date test on datecreated and datemodified, empty-value tests
 * on id, datecreated, datemodified and state, and a grouped query for duplicate ids. Which checks
 * run depends on the columns floc actually has and on the enabled rule types. The rows are
 * streamed once through a data reader that stops when Result.ProcessCancelled is set, and each
 * phase and timing key is paired with its end call. Pre-migration runs accept a zero id and skip
 * the duplicate query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;


namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {

        /// <summary>
        /// LogPhaseEnd at the bottom is outside the table-exists test, so on a normal return this
        /// phase is closed even when floc is absent.
        /// </summary>
        private void ValidateTable_floc()
        {
            // Verify tables
            HealthCheckerFeedback.LogPhaseStart("Table floc", "floc", "Locations");
    
            // When floc is missing nothing is reported beyond the phase start and end.
            if (Database.DoesTableExist("floc"))
            {
                // Column names from this call decide which checks apply; names are matched exactly
                // and case-sensitively, so an absent column is left out rather than read.
                string[] tableFieldNames = Database.GetAllFieldNames("floc");

                // Create some lists to hold test types we want to run on the fields
                List<string> fieldShouldBeValid = new List<string>();

                // id is the only column given the guarded read; an InvalidOperationException there
                // excludes it from the empty-value checks for that row.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues))
                    if (tableFieldNames.Contains("id")) fieldShouldBeValid.Add("id");

                // Pairs of column ordinal and name; the ordinal is the position in the
                // GetAllFieldNames array and is used with the typed reader calls, which relies on
                // SELECT * returning the columns in that order.
                List<KeyValuePair<int, string>> dateFieldIndexes = new List<KeyValuePair<int, string>>();

                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateValues))
                    if (tableFieldNames.Contains("datecreated"))
                        dateFieldIndexes.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateValues))
                    if (tableFieldNames.Contains("datemodified"))
                        dateFieldIndexes.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified"), "datemodified"));

                // Create the lists to hold the fields we want to compare 
                List<KeyValuePair<int, string>> variantFieldIndexes = new List<KeyValuePair<int, string>>();
                // Added whenever the column exists, regardless of rules; the CheckEmptyVariants
                // rule is applied per row inside the switch.
                if (tableFieldNames.Contains("id")) variantFieldIndexes.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("id"), "id"));
                if (tableFieldNames.Contains("datecreated")) variantFieldIndexes.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (tableFieldNames.Contains("datemodified")) variantFieldIndexes.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (tableFieldNames.Contains("state")) variantFieldIndexes.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("state"), "state"));

                // Since the empty-value list is filled without regard to rules, the scan runs
                // whenever floc has any of id, datecreated, datemodified or state.
                if (fieldShouldBeValid.Count > 0 || dateFieldIndexes.Count > 0 || variantFieldIndexes.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // Log the start time for the floc tests
                    HealthCheckerFeedback.LogStartTime("DHC.Table.floc,Summary,Invalid values");

                    // Now get all fields in the table
                    SqlDataReader nextRecord = Database.GetDataReader("SELECT * FROM [floc]", "floc", "");
                    // If no reader is returned the scan is skipped, but LogEndTime below still
                    // closes the Invalid values timing.
                    if (nextRecord != null)
                    {
                        // Now we loop through the fields and their content. 
                        // This only gets run if a table has records
                        int loopCount = 0;
                        // Passed with every error or warning from the field and empty-value checks
                        // and cleared after the first; the date checks always pass true and do not
                        // touch it.
                        bool FirstRecordForTable = true;
                        int batchCounter = 0;
                        String testfieldContent = String.Empty;

                        // The cancel flag is read before each row, so a cancel stops the scan at
                        // the next row and the reader is then closed.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && nextRecord.Read())
                        {
                            // Fresh for each row: it names only the fields that threw
                            // InvalidOperationException when read in this row.
                            List<string> invalidFields = new List<string>();

                            foreach (string fieldName in fieldShouldBeValid)
                            {
                                // The string conversion makes the provider materialise the stored
                                // value, so a value it cannot represent throws here instead of in
                                // the typed checks.
                                try
                                {
                                    testfieldContent = (nextRecord[fieldName]).ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The decimal-conversion message from the provider is matched
                                    // by prefix and replaced by a plainer explanation; other
                                    // messages are passed through.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("floc", nextRecord, "Cannot read value from 'floc." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", FirstRecordForTable);
                                    else
                                        HealthCheckerFeedback.LogTableError("floc", nextRecord, "Cannot read value from 'floc." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", FirstRecordForTable);
                                    // Recording the name makes the empty-value switch skip this
                                    // field for this row.
                                    invalidFields.Add(fieldName);
                                    FirstRecordForTable = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is reported, but the field stays
                                    // eligible for the empty-value checks in this row.
                                    HealthCheckerFeedback.LogTableError("floc", nextRecord, "Cannot read value from 'floc." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", FirstRecordForTable);
                                    FirstRecordForTable = false;
                                }

                                // Incremented per field read, which with only id listed is once
                                // per row, so the 100,000th and 200,000th rows log batches 1 and
                                // 2; with InvalidValues off no batch message is logged.
                                loopCount = loopCount + 1;
                                if (loopCount == 100000)
                                {
                                    batchCounter = batchCounter + 1;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchCounter}");
                                    loopCount = 0;
                                }
                            }

                            // Non-null dates before 1899 are reported: years before 1753, the
                            // start of the SQL Server datetime range, as errors, and 1753 to 1898
                            // as warnings; e.g. 15/03/1820 warns and 01/01/1700 errors.
                            foreach ( KeyValuePair<int, string> fieldIndex in dateFieldIndexes)
                                if (!nextRecord.IsDBNull(fieldIndex.Key))
                                    if (nextRecord.GetDateTime(fieldIndex.Key).Year < 1899) // < 1899 (NB Opera 3 migrates as 'blank' dates 30/12/1800)
                                    {
                                        DateTime dtVar = nextRecord.GetDateTime(fieldIndex.Key);
                                        if (dtVar.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("floc", nextRecord, "Invalid date '" + dtVar.ToString("dd/MM/yyyy") + "' in field '" + fieldIndex.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("floc", nextRecord, "Suspect date '" + dtVar.ToString("dd/MM/yyyy") + "' in field '" + fieldIndex.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }

                            // Log if any free space is found
                            bool thisRecordIsFreeSpace = (tableFieldNames.Contains("state") && nextRecord["state"].ToString() == "2");

                            // For rows whose state reads as "2", each empty-value finding below is
                            // logged as a warning instead of an error.
                            foreach (KeyValuePair<int, string> fieldIndex in variantFieldIndexes)
                            {
                                // Don't bother checking fields that are known to be invalid
                                if (invalidFields.Contains(fieldIndex.Value) == false)
                                {
                                    switch (fieldIndex.Value)
                                    {
                                        case "id":
                                            // A null id is reported in any mode, but a zero id
                                            // only when this is not a pre-migration check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyVariants))
                                                if ((nextRecord.IsDBNull(fieldIndex.Key)) || (nextRecord.GetInt32Safe(fieldIndex.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (thisRecordIsFreeSpace)
                                                        HealthCheckerFeedback.LogTableWarning("floc", nextRecord, "Field 'floc.id' value is empty but should have a value", "id", "Id", FirstRecordForTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("floc", nextRecord, "Field 'floc.id' value is empty but should have a value", "id", "Id", FirstRecordForTable);
                                                    FirstRecordForTable = false;
                                                }
                                            break;
                                        case "datecreated":
                                            // Null or exactly VariantBlankDate counts as an empty
                                            // date.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyVariants))
                                                if (nextRecord.IsDBNull(fieldIndex.Key)  || nextRecord.GetDateTime(fieldIndex.Key) == VariantBlankDate)
                                                {
                                                    if (thisRecordIsFreeSpace)
                                                        HealthCheckerFeedback.LogTableWarning("floc", nextRecord, "Field 'floc.datecreated' value is empty but should have a value", "id", "Id", FirstRecordForTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("floc", nextRecord, "Field 'floc.datecreated' value is empty but should have a value", "id", "Id", FirstRecordForTable);
                                                    FirstRecordForTable = false;
                                                }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyVariants))
                                                if (nextRecord.IsDBNull(fieldIndex.Key) || nextRecord.GetDateTime(fieldIndex.Key) == VariantBlankDate)
                                                {
                                                    if (thisRecordIsFreeSpace)
                                                        HealthCheckerFeedback.LogTableWarning("floc", nextRecord, "Field 'floc.datemodified' value is empty but should have a value", "id", "Id", FirstRecordForTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("floc", nextRecord, "Field 'floc.datemodified' value is empty but should have a value", "id", "Id", FirstRecordForTable);
                                                    FirstRecordForTable = false;
                                                }
                                            break;
                                        case "state":
                                            // A null state or a GetInt16Safe value of 0 counts as
                                            // empty.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyVariants))
                                                if (nextRecord.IsDBNull(fieldIndex.Key) || nextRecord.GetInt16Safe(fieldIndex.Key) == 0)
                                                {
                                                    if (thisRecordIsFreeSpace)
                                                        HealthCheckerFeedback.LogTableWarning("floc", nextRecord, "Field 'floc.state' value is empty but should have a value", "id", "Id", FirstRecordForTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("floc", nextRecord, "Field 'floc.state' value is empty but should have a value", "id", "Id", FirstRecordForTable);
                                                    FirstRecordForTable = false;
                                                }
                                            break;
                                     }
                                }
                            }

                        }
                        // Reached after the last row or after a cancel, so the reader is closed in
                        // both cases.
                        nextRecord.Close();
                        nextRecord = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.floc,Summary,Invalid values");
                }

                // See if the user asked to check for duplicate records
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateRecords))
                {
                    // Log the start time for the floc tests
                    HealthCheckerFeedback.LogStartTime("DHC.Table.floc,Summary,Duplicates");

                    // A cancel or pre-migration mode skips the query, but LogEndTime below still
                    // runs.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck) // Pre-migration DB isn't always clean - some fields are wrongly indexed
                        if (tableFieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Returns one row per repeated id value, e.g. ids 3, 3 and 9 give one
                            // row for 3 with count 2.
                            SqlDataReader dataReader = Database.GetDataReader("SELECT [id], count(*) FROM [floc] GROUP BY [id] HAVING count(*) > 1", "floc", "");
                            if (dataReader != null)
                            {
                                int countDuplicates = 0;

                                while (dataReader.Read())
                                {
                                    // The last argument is true for the first duplicate and then
                                    // once per 100,000 rows, since the counter resets to 0 after
                                    // the 100,000th, making row 100,001 true again.
                                    HealthCheckerFeedback.LogTableError("floc", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", countDuplicates == 0);
                                    countDuplicates++;
                                    if (countDuplicates == 100000)
                                        countDuplicates = 0;
                                }
                                dataReader.Close();
                                dataReader = null;
                            }
                        }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.floc,Summary,Duplicates");
                }
            } // Table Exists
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
