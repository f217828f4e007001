/*
 * Checks the contents of the frwsspt table as one phase of the system database health check, and
 * logs every problem through HealthCheckerFeedback. It reads the table's column names first. From
 * these it builds lists of columns to read, date-check and validate, guarding every column by
 * whether it exists. It then scans every row once with a SqlDataReader, logging errors or
 * warnings. A second GROUP BY query reports id values that appear more than once. The flags passed
 * to DoCheckRule decide which checks run. IsPreMigrationHealthCheck relaxes the zero-id test and
 * skips the duplicate query entirely.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
    {
        #region Table frwsspt

        /// <summary>
        /// Runs the whole frwsspt phase in order: the row scan for invalid values, then the
        /// duplicate query. Each part is bracketed by LogStartTime and LogEndTime calls that use
        /// the same key string, so the timings pair up.
        /// </summary>
        private void ValidateTable_frwsspt()
        {
            // This is paired with LogPhaseEnd at the end of the method, which runs even when the
            // table is missing. A missing table therefore produces an empty phase rather than an
            // error.
            HealthCheckerFeedback.LogPhaseStart("Table frwsspt", "frwsspt", "SSP rates and bands");

            if (Database.DoesTableExist("frwsspt"))
            {
                // Every later check tests membership in this array first, so columns missing from
                // a given database are silently skipped. The array positions are later used as
                // reader ordinals. That relies on this array listing the columns in the same order
                // that SELECT * returns them.
                string[] fieldnames = Database.GetAllFieldNames("frwsspt", "");

                // Build list of text fields that should not contain NULL values
                List<string> nullCheckFields = new List<string>();
                // These fields are only read as strings, to find values the provider cannot
                // convert. The scan itself never compares them against NULL.
                if (DoCheckRule(HealthCheckerRuleTypes.NullChecks))
                {
                    if (fieldnames.Contains("id")) nullCheckFields.Add("id");
                    if (fieldnames.Contains("ws_number")) nullCheckFields.Add("ws_number");
                    if (fieldnames.Contains("ws_ssprt")) nullCheckFields.Add("ws_ssprt");
                    if (fieldnames.Contains("ws_ssprg")) nullCheckFields.Add("ws_ssprg");
                }

                // Build list of date fields that should not contain NULL values and minimum date values
                List<KeyValuePair<int, string>> dateCheckFields = new List<KeyValuePair<int, string>>();
                // Each entry pairs the column's ordinal with its name. The ordinal lets the scan
                // call IsDBNull and GetDateTime by position without a lookup on every row.
                if (DoCheckRule(HealthCheckerRuleTypes.DateChecks))
                {
                    if (fieldnames.Contains("datecreated")) dateCheckFields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("datecreated"), "datecreated"));
                    if (fieldnames.Contains("datemodified")) dateCheckFields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("datemodified"), "datemodified"));
                }

                // This list is built whatever rule types are enabled. Each case in the scan checks
                // its own rule flag instead. As a result, the row scan still runs whenever any of
                // these columns exists, even if every rule type is switched off.
                List<KeyValuePair<int, string>> validationFields = new List<KeyValuePair<int, string>>();
                if (fieldnames.Contains("id")) validationFields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("id"), "id"));
                if (fieldnames.Contains("datecreated")) validationFields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldnames.Contains("datemodified")) validationFields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldnames.Contains("state")) validationFields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("state"), "state"));
                if (fieldnames.Contains("ws_number")) validationFields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("ws_number"), "ws_number"));
                if (fieldnames.Contains("ws_ssprt")) validationFields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("ws_ssprt"), "ws_ssprt"));
                if (fieldnames.Contains("ws_ssprg")) validationFields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("ws_ssprg"), "ws_ssprg"));

                // The table is only read row by row when at least one list has an entry.
                if ((nullCheckFields.Count > 0) || (dateCheckFields.Count > 0) || (validationFields.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // LogEndTime below uses the same key and runs even when GetDataReader returns
                    // null. The timing section is therefore always closed.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwsspt,Summary,Invalid values");

                    // The null check that follows skips the whole scan when no reader is returned,
                    // and no error is logged at this point.
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [frwsspt]", "frwsspt", "");
                    if (reader != null)
                    {
                        // This counts field reads in the null-check loop, not rows. With all four
                        // null-check fields present, a batch message appears every 25,000 rows (4
                        // × 25,000 = 100,000). With the NullChecks rule off, no batch messages are
                        // produced at all.
                        int feedbackCount = 0;
                        // Starts true and is passed to the log calls until the first problem is
                        // logged, then stays false for the rest of the scan. The date checks pass
                        // a literal true and never clear it.
                        bool initialError = true;
                        int batchCount = 0;
                        string value = string.Empty;

                        // Cancellation is tested before each row is read. After a cancel the loop
                        // simply ends and the reader is closed below.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (reader.Read()))
                        {
                            // Recreated for every row. It holds fields whose read threw
                            // InvalidOperationException, so the validation switch skips those
                            // fields for this row instead of failing again on the same value.
                            List<string> badNumericFields = new List<string>();
                            foreach (string fieldName in nullCheckFields)
                            {
                                try
                                {
                                    value = reader[fieldName].ToString();
                                }
                                catch (System.InvalidOperationException ioex)
                                {
                                    // This message prefix is treated as a decimal overflow. It is
                                    // logged with a size explanation instead of the raw provider
                                    // text. Either way, the field is recorded as bad for this row.
                                    if (ioex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("frwsspt", reader, "Cannot read value from 'frwsspt." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", initialError);
                                    else
                                        HealthCheckerFeedback.LogTableError("frwsspt", reader, "Cannot read value from 'frwsspt." + fieldName + "'. Reason: " + ioex.Message + ".", "id", "Id", initialError);

                                    // Only this catch adds to badNumericFields.
                                    badNumericFields.Add(fieldName);
                                    initialError = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged, but the field is not added to
                                    // badNumericFields. The validation switch will still try to
                                    // read it for this row.
                                    HealthCheckerFeedback.LogTableError("frwsspt", reader, "Cannot read value from 'frwsspt." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", initialError);
                                    initialError = false;
                                }

                                // The counter wraps at 100,000 after emitting a numbered batch
                                // message. For example, the 300,000th read produces "batch 3".
                                feedbackCount++;
                                if (feedbackCount == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchCount));
                                    feedbackCount = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> fieldTuple in dateCheckFields)
                            {
                                // Dates before 1899 are reported, and NULLs are skipped here
                                // because mandatory-value checks handle them. A year of 1800 gives
                                // a warning. A year of 1700 gives an error, because 1753 is the
                                // earliest year SQL Server's datetime type can store.
                                if ((!reader.IsDBNull(fieldTuple.Key)) && (reader.GetDateTime(fieldTuple.Key).Year < 1899))
                                {
                                    DateTime dateValue = reader.GetDateTime(fieldTuple.Key);

                                    if (dateValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("frwsspt", reader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + fieldTuple.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("frwsspt", reader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + fieldTuple.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A state of "2" turns the empty-value errors below into warnings. A
                            // NULL state converts to an empty string, so it never allows nulls.
                            bool allowNulls = ((fieldnames.Contains("state")) && (reader["state"].ToString() == "2"));
                            foreach (KeyValuePair<int, string> fieldTuple in validationFields)
                            {
                                // Fields that already failed to read in the null-check loop are
                                // not read again for this row.
                                if (!badNumericFields.Contains(fieldTuple.Value))
                                {
                                    switch (fieldTuple.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValueChecks))
                                            {
                                                // A NULL id is always reported. A zero id is
                                                // reported only outside a pre-migration check, so
                                                // zero ids are tolerated before migration.
                                                if ((reader.IsDBNull(fieldTuple.Key)) || ((reader.GetInt32Safe(fieldTuple.Key) == 0) && (!IsPreMigrationHealthCheck)))
                                                {
                                                    if (allowNulls)
                                                        HealthCheckerFeedback.LogTableWarning("frwsspt", reader, "Field 'frwsspt.id' value is empty but should have a value", "id", "Id", initialError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwsspt", reader, "Field 'frwsspt.id' value is empty but should have a value", "id", "Id", initialError);
                                                    initialError = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValueChecks))
                                            {
                                                // A date counts as empty if it is NULL or equals
                                                // VariantBlankDate exactly. A date one tick away
                                                // from it passes.
                                                if ((reader.IsDBNull(fieldTuple.Key)) || (reader.GetDateTime(fieldTuple.Key) == VariantBlankDate))
                                                {
                                                    if (allowNulls)
                                                        HealthCheckerFeedback.LogTableWarning("frwsspt", reader, "Field 'frwsspt.datecreated' value is empty but should have a value", "id", "Id", initialError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwsspt", reader, "Field 'frwsspt.datecreated' value is empty but should have a value", "id", "Id", initialError);
                                                    initialError = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValueChecks))
                                            {
                                                if ((reader.IsDBNull(fieldTuple.Key)) || (reader.GetDateTime(fieldTuple.Key) == VariantBlankDate))
                                                {
                                                    if (allowNulls)
                                                        HealthCheckerFeedback.LogTableWarning("frwsspt", reader, "Field 'frwsspt.datemodified' value is empty but should have a value", "id", "Id", initialError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwsspt", reader, "Field 'frwsspt.datemodified' value is empty but should have a value", "id", "Id", initialError);
                                                    initialError = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValueChecks))
                                            {
                                                // A state of 0 counts as empty. Because allowNulls
                                                // needs a state of "2", an empty state is always
                                                // logged as an error, never as a warning.
                                                if ((reader.IsDBNull(fieldTuple.Key)) || (reader.GetInt16Safe(fieldTuple.Key) == 0))
                                                {
                                                    if (allowNulls)
                                                        HealthCheckerFeedback.LogTableWarning("frwsspt", reader, "Field 'frwsspt.state' value is empty but should have a value", "id", "Id", initialError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwsspt", reader, "Field 'frwsspt.state' value is empty but should have a value", "id", "Id", initialError);
                                                    initialError = false;
                                                }
                                            }
                                            break;

                                        case "ws_number":
                                            // ws_number must lie between -9 and 99 inclusive, and
                                            // breaches are logged as errors. Zero is exempt from
                                            // both tests. For example, 150 is reported as above
                                            // 99, -10 is reported as below -9, and 0 is never
                                            // reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueChecks))
                                            {
                                                if (!reader.IsDBNull(fieldTuple.Key))
                                                {
                                                    decimal value_001 = reader.GetDecimalSafe(fieldTuple.Key);
                                                    decimal comparisonValue_002 = -9;

                                                    // The bound itself is tested by FieldValueIsLess on
                                                    // the reader, not on value_001. value_001 is used
                                                    // only for the zero exemption and the message text.
                                                    if ((value_001 != 0) && (reader.FieldValueIsLess(fieldTuple.Key, comparisonValue_002)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwsspt", reader, "Field 'frwsspt.ws_number' value '" + value_001 + "' is less than the allowed minimum value '" + comparisonValue_002 + "' that should be stored in the database field", "id", "Id", initialError);
                                                        initialError = false;
                                                    }
                                                }
                                            }
                                            // The minimum and maximum rules are checked
                                            // independently, so either can run alone. Each one
                                            // reads the decimal again.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueChecks))
                                            {
                                                if (!reader.IsDBNull(fieldTuple.Key))
                                                {
                                                    decimal value_001 = reader.GetDecimalSafe(fieldTuple.Key);
                                                    decimal comparisonValue_002 = 99;

                                                    if ((value_001 != 0) && (reader.FieldValueIsGreater(fieldTuple.Key, comparisonValue_002)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwsspt", reader, "Field 'frwsspt.ws_number' value '" + value_001 + "' is greater than the allowed maximum value '" + comparisonValue_002 + "' that should be stored in the database field", "id", "Id", initialError);
                                                        initialError = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "ws_ssprt":
                                            // ws_ssprt breaches are logged as warnings, not
                                            // errors, with bounds of -999,999,999 and
                                            // 9,999,999,999. For example, 12,000,000,000 gives a
                                            // "greater than" warning, and zero is exempt.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueChecks))
                                            {
                                                if (!reader.IsDBNull(fieldTuple.Key))
                                                {
                                                    decimal value_001 = reader.GetDecimalSafe(fieldTuple.Key);
                                                    decimal comparisonValue_002 = -999999999;

                                                    if ((value_001 != 0) && (reader.FieldValueIsLess(fieldTuple.Key, comparisonValue_002)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwsspt", reader, "Field 'frwsspt.ws_ssprt' value '" + value_001 + "' is less than the expected minimum value '" + comparisonValue_002 + "' for this field", "id", "Id", initialError);
                                                        initialError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueChecks))
                                            {
                                                if (!reader.IsDBNull(fieldTuple.Key))
                                                {
                                                    decimal value_001 = reader.GetDecimalSafe(fieldTuple.Key);
                                                    // The maximum has one more digit than the minimum's
                                                    // magnitude, so the accepted range is not symmetric
                                                    // around zero.
                                                    decimal comparisonValue_002 = 9999999999;

                                                    if ((value_001 != 0) && (reader.FieldValueIsGreater(fieldTuple.Key, comparisonValue_002)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwsspt", reader, "Field 'frwsspt.ws_ssprt' value '" + value_001 + "' is greater than the expected maximum value '" + comparisonValue_002 + "' for this field", "id", "Id", initialError);
                                                        initialError = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "ws_ssprg":
                                            // ws_ssprg uses the same warning-level bounds and zero
                                            // exemption as ws_ssprt. The same range applies:
                                            // -999,999,999 to 9,999,999,999.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueChecks))
                                            {
                                                if (!reader.IsDBNull(fieldTuple.Key))
                                                {
                                                    decimal value_001 = reader.GetDecimalSafe(fieldTuple.Key);
                                                    decimal comparisonValue_002 = -999999999;

                                                    if ((value_001 != 0) && (reader.FieldValueIsLess(fieldTuple.Key, comparisonValue_002)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwsspt", reader, "Field 'frwsspt.ws_ssprg' value '" + value_001 + "' is less than the expected minimum value '" + comparisonValue_002 + "' for this field", "id", "Id", initialError);
                                                        initialError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueChecks))
                                            {
                                                if (!reader.IsDBNull(fieldTuple.Key))
                                                {
                                                    decimal value_001 = reader.GetDecimalSafe(fieldTuple.Key);
                                                    decimal comparisonValue_002 = 9999999999;

                                                    if ((value_001 != 0) && (reader.FieldValueIsGreater(fieldTuple.Key, comparisonValue_002)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwsspt", reader, "Field 'frwsspt.ws_ssprg' value '" + value_001 + "' is greater than the expected maximum value '" + comparisonValue_002 + "' for this field", "id", "Id", initialError);
                                                        initialError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The scan reader is closed here, before the duplicate query opens its own
                        // reader. If an exception escapes the loop, this line is not reached.
                        reader.Close();
                        reader = null;
                    }

                    // Closes the "Invalid values" timing section opened before the scan.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwsspt,Summary,Invalid values");

                }

                // Duplicate values check
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateChecks))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwsspt,Summary,Duplicates");
                    // The duplicate query is skipped after a cancel, during a pre-migration check,
                    // or when the table has no id column. The start and end timings are still
                    // logged around it.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck) && (fieldnames.Contains("id")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // The query returns one row per id value that occurs more than once. For
                        // example, an id of 7 stored three times gives one row and therefore one
                        // error, not three.
                        SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [frwsspt] GROUP BY [id] HAVING count(*) > 1", "frwsspt", "");
                        if (reader != null)
                        {
                            int feedbackCount = 0;
                            // Unlike the row scan, this loop does not check for cancellation
                            // between rows.
                            while (reader.Read())
                            {
                                // The last argument is true for the first duplicate and again for
                                // the first one after each 100,000, because the counter resets.
                                // For example, duplicates 1, 100,001 and 200,001 are logged with
                                // true.
                                HealthCheckerFeedback.LogTableError("frwsspt", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", feedbackCount == 0);
                                feedbackCount++;
                                if (feedbackCount == 100000) feedbackCount = 0;
                            }
                            // Releases the duplicate-query reader before the duplicates timing
                            // section is closed.
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwsspt,Summary,Duplicates");
                }
            }
            // Ends the phase started at the top of the method. This runs on every path, including
            // a missing table and a cancelled scan.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
