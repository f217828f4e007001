/*
 * Checks the finsr table of a SQL Server company database for unreadable values, very old dates,
 * empty key fields and duplicate ids, reporting each finding through HealthCheckerFeedback. The
 * single method first builds per-column check lists from the table's actual column names and the
 * enabled rule types. It then streams the rows once through a data reader to apply those lists,
 * and runs a separate grouped query for duplicate ids. Progress is bracketed by
 * LogPhaseStart/LogPhaseEnd and by paired LogStartTime/LogEndTime keys, and the row loop stops
 * early once the shared Result.ProcessCancelled flag is set. Pre-migration runs relax the zero-id
 * test and skip the duplicate query.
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
        /// LogPhaseEnd at the bottom sits outside the table-exists test, so on a normal return the
        /// phase opened here is closed even when finsr is missing.
        /// </summary>
        private void ValidateTable_finsr()
        {
            // Verify tables
            HealthCheckerFeedback.LogPhaseStart("Table finsr", "finsr", "Insurance Companies");
    
            // A missing table is not itself reported; only the phase start and end are logged.
            if (Database.DoesTableExist("finsr"))
            {
                // Every check below is keyed on these names, matched exactly and case-sensitively
                // by Enumerable.Contains, so a column absent from this database drops out of the
                // lists instead of causing a read failure.
                string[] tableFieldNames = Database.GetAllFieldNames("finsr");

                // Create some lists to hold test types we want to run on the fields
                List<string> fieldShouldBeValid = new List<string>();

                // Only id goes through the guarded string read; a field that fails there with
                // InvalidOperationException is then skipped by the empty-value checks for that
                // row.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues))
                    if (tableFieldNames.Contains("id")) fieldShouldBeValid.Add("id");

                // Each entry pairs a column ordinal with its name; the ordinal is the column's
                // position in the GetAllFieldNames array and is used for typed reads, which relies
                // on SELECT * returning the columns in that same order.
                List<KeyValuePair<int, string>> dateFieldIndexes = new List<KeyValuePair<int, string>>();

                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateValues))
                    if (tableFieldNames.Contains("datecreated"))
                        dateFieldIndexes.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateValues))
                    if (tableFieldNames.Contains("datemodified"))
                        dateFieldIndexes.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                // fi_start and fi_renewal get only the old-date test; unlike datecreated and
                // datemodified they have no empty-value check in the switch below.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateValues))
                    if (tableFieldNames.Contains("fi_start"))
                        dateFieldIndexes.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fi_start"), "fi_start"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateValues))
                    if (tableFieldNames.Contains("fi_renewal"))
                        dateFieldIndexes.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("fi_renewal"), "fi_renewal"));

                // Create the lists to hold the fields we want to compare 
                List<KeyValuePair<int, string>> variantFieldIndexes = new List<KeyValuePair<int, string>>();
                // These four columns are listed whenever present, whatever rules are set;
                // CheckEmptyVariants is tested per row inside the switch, so with that rule off
                // the rows are still read but nothing is reported from this list.
                if (tableFieldNames.Contains("id")) variantFieldIndexes.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("id"), "id"));
                if (tableFieldNames.Contains("datecreated")) variantFieldIndexes.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (tableFieldNames.Contains("datemodified")) variantFieldIndexes.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (tableFieldNames.Contains("state")) variantFieldIndexes.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("state"), "state"));

                // Because variantFieldIndexes ignores the rule settings, the full-table scan runs
                // whenever finsr has any of id, datecreated, datemodified or state.
                if (fieldShouldBeValid.Count > 0 || dateFieldIndexes.Count > 0 || variantFieldIndexes.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // Log the start time for the finsr tests
                    HealthCheckerFeedback.LogStartTime("DHC.Table.finsr,Summary,Invalid values");

                    // Now get all fields in the table
                    SqlDataReader nextRecord = Database.GetDataReader("SELECT * FROM [finsr]", "finsr", "");
                    // A null reader skips the scan but still reaches LogEndTime, so the Invalid
                    // values start/end pair stays balanced.
                    if (nextRecord != null)
                    {
                        // Now we loop through the fields and their content. 
                        // This only gets run if a table has records
                        int loopCount = 0;
                        // Starts true and is passed with each error or warning from the field and
                        // empty-value checks, then cleared after the first such finding; the date
                        // checks pass true instead and leave it unchanged.
                        bool FirstRecordForTable = true;
                        int batchCounter = 0;
                        String testfieldContent = String.Empty;

                        // Cancellation is tested before each Read, so it takes effect at the next
                        // row boundary and the reader is still closed afterwards.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && nextRecord.Read())
                        {
                            // Rebuilt for each row, so a field that failed to read in one row is
                            // still checked in the next.
                            List<string> invalidFields = new List<string>();

                            foreach (string fieldName in fieldShouldBeValid)
                            {
                                // Converting the value to a string makes the provider materialise
                                // it, so a stored value it cannot represent throws here rather
                                // than later in the typed checks.
                                try
                                {
                                    testfieldContent = (nextRecord[fieldName]).ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The provider's decimal-conversion failure is recognised by
                                    // its message prefix and reported in plainer words; any other
                                    // InvalidOperationException is reported with its own message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("finsr", nextRecord, "Cannot read value from 'finsr." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", FirstRecordForTable);
                                    else
                                        HealthCheckerFeedback.LogTableError("finsr", nextRecord, "Cannot read value from 'finsr." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", FirstRecordForTable);
                                    // Adding the name here makes the empty-value switch skip this
                                    // field for the rest of this row.
                                    invalidFields.Add(fieldName);
                                    FirstRecordForTable = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged but do not add the field to
                                    // invalidFields, so its empty-value check still runs for this
                                    // row.
                                    HealthCheckerFeedback.LogTableError("finsr", nextRecord, "Cannot read value from 'finsr." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", FirstRecordForTable);
                                    FirstRecordForTable = false;
                                }

                                // Counts field reads in this loop, not rows; with only id listed
                                // that is one per row, so rows 100,000 and 200,000 log batches 1
                                // and 2. With InvalidValues off the list is empty and no batch
                                // messages appear.
                                loopCount = loopCount + 1;
                                if (loopCount == 100000)
                                {
                                    batchCounter = batchCounter + 1;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchCounter}");
                                    loopCount = 0;
                                }
                            }

                            // Null dates are skipped. Years 1753 to 1898 give a warning and
                            // earlier years an error, 1753 being the lowest year of the SQL Server
                            // datetime type; e.g. 01/06/1850 warns and 31/12/1752 errors.
                            foreach ( KeyValuePair<int, string> fieldIndex in dateFieldIndexes)
                                if (!nextRecord.IsDBNull(fieldIndex.Key))
                                    if (nextRecord.GetDateTime(fieldIndex.Key).Year < 1899) // < 1899 (NB Opera 3 migrates as 'blank' dates 30/12/1800)
                                    {
                                        DateTime dtVar = nextRecord.GetDateTime(fieldIndex.Key);
                                        if (dtVar.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("finsr", nextRecord, "Invalid date '" + dtVar.ToString("dd/MM/yyyy") + "' in field '" + fieldIndex.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("finsr", nextRecord, "Suspect date '" + dtVar.ToString("dd/MM/yyyy") + "' in field '" + fieldIndex.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }

                            // Log if any free space is found
                            bool thisRecordIsFreeSpace = (tableFieldNames.Contains("state") && nextRecord["state"].ToString() == "2");

                            // thisRecordIsFreeSpace, set just above when state reads as "2", turns
                            // every empty-value finding in this row from an error into a warning.
                            foreach (KeyValuePair<int, string> fieldIndex in variantFieldIndexes)
                            {
                                // Don't bother checking fields that are known to be invalid
                                if (invalidFields.Contains(fieldIndex.Value) == false)
                                {
                                    switch (fieldIndex.Value)
                                    {
                                        case "id":
                                            // With CheckEmptyVariants on, a null id is reported in
                                            // every run mode, while a zero id counts as empty only
                                            // when IsPreMigrationHealthCheck is false.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyVariants))
                                                if ((nextRecord.IsDBNull(fieldIndex.Key)) || (nextRecord.GetInt32Safe(fieldIndex.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (thisRecordIsFreeSpace)
                                                        HealthCheckerFeedback.LogTableWarning("finsr", nextRecord, "Field 'finsr.id' value is empty but should have a value", "id", "Id", FirstRecordForTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("finsr", nextRecord, "Field 'finsr.id' value is empty but should have a value", "id", "Id", FirstRecordForTable);
                                                    FirstRecordForTable = false;
                                                }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyVariants))
                                                if (nextRecord.IsDBNull(fieldIndex.Key)  || nextRecord.GetDateTime(fieldIndex.Key) == VariantBlankDate)
                                                {
                                                    if (thisRecordIsFreeSpace)
                                                        HealthCheckerFeedback.LogTableWarning("finsr", nextRecord, "Field 'finsr.datecreated' value is empty but should have a value", "id", "Id", FirstRecordForTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("finsr", nextRecord, "Field 'finsr.datecreated' value is empty but should have a value", "id", "Id", FirstRecordForTable);
                                                    FirstRecordForTable = false;
                                                }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyVariants))
                                                if (nextRecord.IsDBNull(fieldIndex.Key) || nextRecord.GetDateTime(fieldIndex.Key) == VariantBlankDate)
                                                {
                                                    if (thisRecordIsFreeSpace)
                                                        HealthCheckerFeedback.LogTableWarning("finsr", nextRecord, "Field 'finsr.datemodified' value is empty but should have a value", "id", "Id", FirstRecordForTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("finsr", nextRecord, "Field 'finsr.datemodified' value is empty but should have a value", "id", "Id", FirstRecordForTable);
                                                    FirstRecordForTable = false;
                                                }
                                            break;
                                        case "state":
                                            // A state is empty when it is null or 0, read through
                                            // GetInt16Safe.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyVariants))
                                                if (nextRecord.IsDBNull(fieldIndex.Key) || nextRecord.GetInt16Safe(fieldIndex.Key) == 0)
                                                {
                                                    if (thisRecordIsFreeSpace)
                                                        HealthCheckerFeedback.LogTableWarning("finsr", nextRecord, "Field 'finsr.state' value is empty but should have a value", "id", "Id", FirstRecordForTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("finsr", nextRecord, "Field 'finsr.state' value is empty but should have a value", "id", "Id", FirstRecordForTable);
                                                    FirstRecordForTable = false;
                                                }
                                            break;
                                     }
                                }
                            }

                        }
                        // The reader is closed whether the loop ended at the last row or on
                        // cancellation.
                        nextRecord.Close();
                        nextRecord = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.finsr,Summary,Invalid values");
                }

                // See if the user asked to check for duplicate records
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateRecords))
                {
                    // Log the start time for the finsr tests
                    HealthCheckerFeedback.LogStartTime("DHC.Table.finsr,Summary,Duplicates");

                    // Cancellation and pre-migration mode skip only the query; LogEndTime below
                    // still runs, closing the Duplicates timing pair.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck) // Pre-migration DB isn't always clean - some fields are wrongly indexed
                        if (tableFieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // The server returns one row per id value that occurs more than once,
                            // e.g. ids 5, 5, 5, 7 give a single row for 5 with a count of 3.
                            SqlDataReader dataReader = Database.GetDataReader("SELECT [id], count(*) FROM [finsr] GROUP BY [id] HAVING count(*) > 1", "finsr", "");
                            if (dataReader != null)
                            {
                                int countDuplicates = 0;

                                while (dataReader.Read())
                                {
                                    // countDuplicates == 0 is true for the first duplicate and
                                    // again after each 100,000: the 100,000th row resets the
                                    // counter, so row 100,001 passes true.
                                    HealthCheckerFeedback.LogTableError("finsr", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", countDuplicates == 0);
                                    countDuplicates++;
                                    if (countDuplicates == 100000)
                                        countDuplicates = 0;
                                }
                                dataReader.Close();
                                dataReader = null;
                            }
                        }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.finsr,Summary,Duplicates");
                }
            } // Table Exists
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
