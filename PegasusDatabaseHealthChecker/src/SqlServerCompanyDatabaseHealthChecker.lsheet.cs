/*
 * Validates the rows of the SQL Server table lsheet as one phase of the company database health
 * check, reporting each problem through HealthCheckerFeedback as a table error or warning keyed by
 * the row's id. It first works out which checks each column needs, from the columns that actually
 * exist and the rules enabled through DoCheckRule. It then streams every row once through a single
 * data reader and applies those checks. A second query then looks for repeated id values.
 * Cancellation is checked before each row and before the duplicate query, and each start call to
 * the feedback log is matched by an end call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Data.SqlClient;
using System.Security;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Returns nothing and sends every finding to HealthCheckerFeedback; when lsheet does not
        /// exist, only the phase start and end are logged and no query is run.
        /// </summary>
        private void ValidateTable_lsheet()
        {
            // Opens the feedback phase for this table; LogPhaseEnd at the end of the method closes
            // it on every path.
            HealthCheckerFeedback.LogPhaseStart("Table lsheet", "lsheet", "EDI P.Sheet Defaults");

            if (Database.DoesTableExist("lsheet"))
            {                    
                // Column names are read once and reused for every existence test below. Their
                // positions are later used as ordinals into a SELECT * reader, so the checks rely
                // on this array listing columns in the same order the query returns them.
                string[] lsheetFieldNames = Database.GetAllFieldNames("lsheet");

                //Checking for invalid blank fields 
                List<string> lsheetBlankFieldNamesToCheck = new List<string>();
                // Columns in this list are only probed for readability in the row loop; the
                // empty-value test for id happens in the switch further down. Each column is added
                // only if it exists and the BlankField rule is enabled, so the list can be empty.
                if (DoCheckRule(HealthCheckerRuleTypes.BlankField) && (from fields in lsheetFieldNames where fields == "id" select fields).Contains("id"))
                {
                    lsheetBlankFieldNamesToCheck.Add("id");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.BlankField) && (from fields in lsheetFieldNames where fields == "lp_from" select fields).Contains("lp_from"))
                {
                    lsheetBlankFieldNamesToCheck.Add("lp_from");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.BlankField) && (from fields in lsheetFieldNames where fields == "lp_to" select fields).Contains("lp_to"))
                {
                    lsheetBlankFieldNamesToCheck.Add("lp_to");
                }

                //Checking for old dates 
                List<KeyValuePair<int, string>> lsheetDateFieldNamesToCheckForOldDate = new List<KeyValuePair<int, string>>();
                // Each date column's ordinal is paired with its name, so the row loop can call
                // IsDBNull and GetDateTime by position and still name the column in messages. A
                // column is added only if it exists and the OldDate rule is on.
                if (DoCheckRule(HealthCheckerRuleTypes.OldDate) && (from fields in lsheetFieldNames where fields == "datecreated" select fields).Contains("datecreated"))
                {
                    lsheetDateFieldNamesToCheckForOldDate.Add(new KeyValuePair<int, string>(lsheetFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.OldDate) && (from fields in lsheetFieldNames where fields == "datemodified" select fields).Contains("datemodified"))
                {
                    lsheetDateFieldNamesToCheckForOldDate.Add(new KeyValuePair<int, string>(lsheetFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.OldDate) && (from fields in lsheetFieldNames where fields == "lp_rdate" select fields).Contains("lp_rdate"))
                {
                    lsheetDateFieldNamesToCheckForOldDate.Add(new KeyValuePair<int, string>(lsheetFieldNames.GetArrayIndex("lp_rdate"), "lp_rdate"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.OldDate) && (from fields in lsheetFieldNames where fields == "sq_crdate" select fields).Contains("sq_crdate"))
                {
                    lsheetDateFieldNamesToCheckForOldDate.Add(new KeyValuePair<int, string>(lsheetFieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.OldDate) && (from fields in lsheetFieldNames where fields == "sq_amdate" select fields).Contains("sq_amdate"))
                {
                    lsheetDateFieldNamesToCheckForOldDate.Add(new KeyValuePair<int, string>(lsheetFieldNames.GetArrayIndex("sq_amdate"), "sq_amdate"));
                }

                //Checking for invalid values 
                List<KeyValuePair<int, string>> lsheetInvalidFieldNamesToCheck = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, this one is filled without a rule check. The switch
                // in the row loop asks DoCheckRule per column, so a column can be listed and still
                // produce no message when its rules are off.
                if ((from fields in lsheetFieldNames where fields == "id" select fields).Contains("id"))
                {
                    lsheetInvalidFieldNamesToCheck.Add(new KeyValuePair<int, string>(lsheetFieldNames.GetArrayIndex("id"), "id"));
                }
                if ((from fields in lsheetFieldNames where fields == "datecreated" select fields).Contains("datecreated"))
                {
                    lsheetInvalidFieldNamesToCheck.Add(new KeyValuePair<int, string>(lsheetFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                }
                if ((from fields in lsheetFieldNames where fields == "datemodified" select fields).Contains("datemodified"))
                {
                    lsheetInvalidFieldNamesToCheck.Add(new KeyValuePair<int, string>(lsheetFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                }
                if ((from fields in lsheetFieldNames where fields == "state" select fields).Contains("state"))
                {
                    lsheetInvalidFieldNamesToCheck.Add(new KeyValuePair<int, string>(lsheetFieldNames.GetArrayIndex("state"), "state"));
                }
                if ((from fields in lsheetFieldNames where fields == "lp_from" select fields).Contains("lp_from"))
                {
                    lsheetInvalidFieldNamesToCheck.Add(new KeyValuePair<int, string>(lsheetFieldNames.GetArrayIndex("lp_from"), "lp_from"));
                }
                if ((from fields in lsheetFieldNames where fields == "lp_to" select fields).Contains("lp_to"))
                {
                    lsheetInvalidFieldNamesToCheck.Add(new KeyValuePair<int, string>(lsheetFieldNames.GetArrayIndex("lp_to"), "lp_to"));
                }

                // The table is only scanned when at least one list has work. With all three lists
                // empty, no reader is opened and no invalid-values timing is logged.
                if (lsheetBlankFieldNamesToCheck.Count > 0 || lsheetDateFieldNamesToCheckForOldDate.Count > 0 || lsheetInvalidFieldNamesToCheck.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.lsheet,Summary,Invalid values");

                    // Every row and column is fetched in one pass. A null reader skips the scan,
                    // but LogEndTime below still runs.
                    SqlDataReader lsheetReader = Database.GetDataReader("SELECT * FROM [lsheet]", "lsheet");
                    if (lsheetReader != null)
                    {
                        // currentRecord and currentBatch only drive progress messages.
                        // firstErrorForThisRecord is passed to the table errors and warnings in
                        // the probe and value checks, and is set to false after any of them is
                        // logged.
                        int currentRecord = 0;
                        bool firstErrorForThisRecord = true;
                        int currentBatch = 0;
                        string fieldValue = string.Empty;

                        // Cancellation is checked before each row is read, so a cancelled run
                        // stops at a row boundary and still reaches Close.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && lsheetReader.Read())
                        {
                            //Keep track of fields with invalid values. These will then not be validated further down (duplicate error messages).
                            List<string> invalidBlankValues = new List<string>();

                            // invalidBlankValues is rebuilt for each row, so a column that fails
                            // to read in one row is still checked in the next.
                            foreach (string invalidFieldNames in lsheetBlankFieldNamesToCheck)
                            {
                                try
                                {
                                    // The value is read only to see whether the provider can
                                    // convert it; fieldValue is not used afterwards.
                                    fieldValue = lsheetReader[invalidFieldNames].ToString();
                                }
                                catch (System.InvalidOperationException ioex)
                                {
                                    // This provider message is reported as a value too large for
                                    // the field to hold. Any other InvalidOperationException is
                                    // reported with its own message, and in both cases the column
                                    // is excluded from this row's switch below.
                                    if (ioex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("lsheet", lsheetReader, "Cannot read value from 'lsheet." + invalidFieldNames + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstErrorForThisRecord);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("lsheet", lsheetReader, "Cannot read value from 'lsheet." + invalidFieldNames + "'. Reason: " + ioex.Message + ".", "id", "Id", firstErrorForThisRecord);
                                    }

                                    //do not process this field any further
                                    invalidBlankValues.Add(invalidFieldNames);

                                    firstErrorForThisRecord = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged, but the column is not added to
                                    // invalidBlankValues, so the switch below still checks it for
                                    // this row and may report it again.
                                    HealthCheckerFeedback.LogTableError("lsheet", lsheetReader, "Cannot read value from 'lsheet." + invalidFieldNames + "'. Reason: " + ex.Message + ".", "id", "Id", firstErrorForThisRecord);

                                    firstErrorForThisRecord = false;
                                }
                                currentRecord++;

                                // A progress message is logged each time currentRecord reaches
                                // 100000. The counter then restarts at zero while currentBatch
                                // keeps counting, giving batch 1, batch 2 and so on.
                                if (currentRecord == 100000)
                                {
                                    currentBatch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", currentBatch));
                                    currentRecord = 0;
                                }
                            }

                            // Old-date checks run on every listed date column regardless of read
                            // failures above, because they read by ordinal on their own.
                            foreach (KeyValuePair<int, string> invalidOldDates in lsheetDateFieldNamesToCheckForOldDate)
                            {
                                if (lsheetReader.IsDBNull(invalidOldDates.Key) == false)
                                {
                                    // Dates from 1899 onward pass silently. Earlier non-null dates
                                    // are reported below; for example 1750 gives an error and 1850
                                    // a warning.
                                    if (lsheetReader.GetDateTime(invalidOldDates.Key).Year < 1899)
                                    {
                                        DateTime dateValue = lsheetReader.GetDateTime(invalidOldDates.Key);
                                        // 1753 is the earliest year the SQL Server datetime type
                                        // accepts, so earlier dates are errors while 1753 to 1898
                                        // are only suspicious. These messages always pass true as
                                        // the flag and leave firstErrorForThisRecord unchanged.
                                        if (dateValue.Year < 1753)
                                        {
                                            HealthCheckerFeedback.LogTableError("lsheet", lsheetReader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + invalidOldDates.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        }
                                        else
                                        {
                                            HealthCheckerFeedback.LogTableWarning("lsheet", lsheetReader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + invalidOldDates.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                        }
                                    }
                                }
                            }

                            // True only when a state column exists and this row's state reads as
                            // the string "2"; for such rows the empty-value findings below become
                            // warnings instead of errors. The column test runs first, so the
                            // indexer is never asked for a missing state column.
                            bool isFpProgress = (from fields in lsheetFieldNames where fields == "state" select fields).Contains("state") && lsheetReader["state"].ToString() == "2";

                            // Each listed column goes through the switch at most once per row, and
                            // is skipped if its readability probe above threw
                            // InvalidOperationException.
                            foreach (KeyValuePair<int, string> invalidBlanks in lsheetInvalidFieldNamesToCheck)
                            {
                                //make sure we didn't process an invalid value in this field to prevent duplicate error messages.
                                if (invalidBlankValues.Contains(invalidBlanks.Value) == false)
                                {
                                    switch (invalidBlanks.Value)
                                    {
                                        case "id":
                                            // The same combined flag value is passed for id,
                                            // datecreated, datemodified and state, so one
                                            // DoCheckRule answer governs all four.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue | HealthCheckerRuleTypes.BlankField))
                                            {
                                                // A null id is always reported, but an id of 0 is
                                                // reported only outside a pre-migration check. For
                                                // example, with IsPreMigrationHealthCheck true, id 0
                                                // passes and null fails.
                                                if (lsheetReader.IsDBNull(invalidBlanks.Key) || (lsheetReader.GetInt32Safe(invalidBlanks.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (isFpProgress)
                                                        HealthCheckerFeedback.LogTableWarning("lsheet", lsheetReader, "Field 'lsheet.id' value is empty but should have a value", "id", "Id", firstErrorForThisRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("lsheet", lsheetReader, "Field 'lsheet.id' value is empty but should have a value", "id", "Id", firstErrorForThisRecord);

                                                    firstErrorForThisRecord = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue | HealthCheckerRuleTypes.BlankField))
                                            {
                                                // A date counts as empty when it is null or equals
                                                // VariantBlankDate. Any other date, however old,
                                                // passes here and is left to the old-date check.
                                                if (lsheetReader.IsDBNull(invalidBlanks.Key) || lsheetReader.GetDateTime(invalidBlanks.Key) == VariantBlankDate)
                                                {
                                                    if (isFpProgress)
                                                        HealthCheckerFeedback.LogTableWarning("lsheet", lsheetReader, "Field 'lsheet.datecreated' value is empty but should have a value", "id", "Id", firstErrorForThisRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("lsheet", lsheetReader, "Field 'lsheet.datecreated' value is empty but should have a value", "id", "Id", firstErrorForThisRecord);

                                                    firstErrorForThisRecord = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue | HealthCheckerRuleTypes.BlankField))
                                            {
                                                if (lsheetReader.IsDBNull(invalidBlanks.Key) || lsheetReader.GetDateTime(invalidBlanks.Key) == VariantBlankDate)
                                                {
                                                    if (isFpProgress)
                                                        HealthCheckerFeedback.LogTableWarning("lsheet", lsheetReader, "Field 'lsheet.datemodified' value is empty but should have a value", "id", "Id", firstErrorForThisRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("lsheet", lsheetReader, "Field 'lsheet.datemodified' value is empty but should have a value", "id", "Id", firstErrorForThisRecord);

                                                    firstErrorForThisRecord = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue | HealthCheckerRuleTypes.BlankField))
                                            {
                                                // state is read as a 16-bit value, and either null
                                                // or 0 counts as empty; any nonzero state passes.
                                                if (lsheetReader.IsDBNull(invalidBlanks.Key) || lsheetReader.GetInt16Safe(invalidBlanks.Key) == (Int16)0)
                                                {
                                                    if (isFpProgress)
                                                        HealthCheckerFeedback.LogTableWarning("lsheet", lsheetReader, "Field 'lsheet.state' value is empty but should have a value", "id", "Id", firstErrorForThisRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("lsheet", lsheetReader, "Field 'lsheet.state' value is empty but should have a value", "id", "Id", firstErrorForThisRecord);

                                                    firstErrorForThisRecord = false;
                                                }
                                            }
                                            break;

                                        case "lp_from":
                                            // lp_from has separate minimum and maximum checks,
                                            // each enabled by its own rule, so a value can fail at
                                            // most one of them. Null values skip both.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!lsheetReader.IsDBNull(invalidBlanks.Key))
                                                {
                                                    decimal c = lsheetReader.GetDecimalSafe(invalidBlanks.Key);
                                                    decimal minVal = -99;
                                                    // Values below -99 are errors and -99 itself is
                                                    // allowed, so -100 is reported and -99 is not. A
                                                    // zero is never reported.
                                                    if (c != 0 && lsheetReader.FieldValueIsLess<decimal>(invalidBlanks.Key, minVal)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lsheet", lsheetReader, String.Format("Field 'lsheet.lp_from' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", c), "id", "Id", firstErrorForThisRecord);

                                                        firstErrorForThisRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!lsheetReader.IsDBNull(invalidBlanks.Key))
                                                {
                                                    decimal c = lsheetReader.GetDecimalSafe(invalidBlanks.Key);
                                                    decimal maxVal = 999;
                                                    // Values above 999 are errors and 999 is allowed, so
                                                    // 1000 is reported. The message shows c, the decimal
                                                    // read from the same column.
                                                    if (c != 0 && lsheetReader.FieldValueIsGreater<decimal>(invalidBlanks.Key, maxVal)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lsheet", lsheetReader, String.Format("Field 'lsheet.lp_from' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", c), "id", "Id", firstErrorForThisRecord);

                                                        firstErrorForThisRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "lp_to":
                                            // lp_to uses the same range as lp_from: -99 to 999
                                            // inclusive, with null or zero never reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!lsheetReader.IsDBNull(invalidBlanks.Key))
                                                {
                                                    decimal c = lsheetReader.GetDecimalSafe(invalidBlanks.Key);
                                                                                                
                                                    decimal minVal = -99;
                                                    if (c != 0 && lsheetReader.FieldValueIsLess<decimal>(invalidBlanks.Key, minVal)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lsheet", lsheetReader, String.Format("Field 'lsheet.lp_to' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", c), "id", "Id", firstErrorForThisRecord);

                                                        firstErrorForThisRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!lsheetReader.IsDBNull(invalidBlanks.Key))
                                                {
                                                    decimal c = lsheetReader.GetDecimalSafe(invalidBlanks.Key);
                                                                                                
                                                    decimal maxVal = 999;
                                                    // Example: an lp_to of 1500 logs one error naming
                                                    // 1500 and the maximum 999.
                                                    if (c != 0 && lsheetReader.FieldValueIsGreater<decimal>(invalidBlanks.Key, maxVal)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lsheet", lsheetReader, String.Format("Field 'lsheet.lp_to' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", c), "id", "Id", firstErrorForThisRecord);

                                                        firstErrorForThisRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed after the loop ends, whether all rows were read or
                        // the run was cancelled.
                        lsheetReader.Close();
                        lsheetReader = null;
                    }
                    // Closes the invalid-values timing, even when GetDataReader returned null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.lsheet,Summary,Invalid values");
                }

                //Checking for duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.lsheet,Summary,Duplicates");

                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // The duplicate search needs the id column and is skipped in a
                        // pre-migration check, in line with the relaxed id handling in the row
                        // loop.
                        if (!(IsPreMigrationHealthCheck) && (from fields in lsheetFieldNames where fields == "id" select fields).Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // The database groups rows by id and returns only ids that occur more
                            // than once. Each result row is one repeated value, not one row per
                            // copy, so three rows with id 5 give one message.
                            SqlDataReader lsheetDuplicateReader = Database.GetDataReader(@"SELECT [id], count(*) FROM [lsheet] GROUP BY [id] HAVING count(*) > 1", "lsheet");
                            if (lsheetDuplicateReader != null)
                            {
                                int currentRecord = 0;
                                while (lsheetDuplicateReader.Read())
                                {
                                    // The flag passed is true for the first duplicate and again
                                    // each time the counter wraps to zero after 100000 messages,
                                    // as for results 1 and 100001.
                                    HealthCheckerFeedback.LogTableError("lsheet", lsheetDuplicateReader, "Duplicate values '" + lsheetDuplicateReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (currentRecord == 0));
                                    currentRecord++;

                                    if (currentRecord == 100000)
                                    {
                                        currentRecord = 0;
                                    }
                                }

                                // This query is read to the end without a cancellation check, and
                                // its reader is closed once all groups are reported.
                                lsheetDuplicateReader.Close();
                                lsheetDuplicateReader = null;
                            }
                        }
                    }
                    // LogEndTime runs even when cancellation, a pre-migration check or a missing
                    // id column skipped the query.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.lsheet,Summary,Duplicates");
                }
            }
            // Matches LogPhaseStart on every path, including when lsheet does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
