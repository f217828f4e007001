/*
 * Validates the SQL Server table wpngp, which the phase log labels Pension Groups, and reports
 * each problem row through HealthCheckerFeedback as an error or a warning. When the table exists,
 * its column names decide which checks apply. Those checks are gathered into three lists before
 * one full pass of SELECT * reads every row. That pass tries reading mandatory columns, flags very
 * old dates, then runs blank, code-list and numeric range checks per column, turning blank-check
 * errors into warnings for rows whose state reads "2". Separate GROUP BY queries then report
 * duplicate wpg_code and id values, and cancellation stops the row scan between rows.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// SQL server table corrections and validations for 'wpngp'
    /// </summary>
    partial class SqlServerCompanyDatabaseHealthChecker
    {
        /// <summary>
        /// Runs inside a phase opened by LogPhaseStart and closed by LogPhaseEnd at the end, so
        /// every path, including a missing table, logs both. The column lists are built only from
        /// columns that exist, so a table lacking some columns is still checked on the rest.
        /// </summary>
        void ValidateTable_wpngp()
        {
            HealthCheckerFeedback.LogPhaseStart("Table wpngp", "wpngp", "Pension Groups");
            if (Database.DoesTableExist("wpngp"))
            {
                // Positions taken from this array with GetArrayIndex are later used as ordinals on
                // the SELECT * reader, and every Contains test below uses it too.
                String[] fieldNames = Database.GetAllFieldNames("wpngp");

                // Columns in this list are only read once per row to show the value can be
                // fetched; a read failure is reported, and nothing else about the value is checked
                // in that loop.
                List<String> mandatoryFieldsToCheck = new List<String>();
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory) && fieldNames.Contains("id")) mandatoryFieldsToCheck.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory) && fieldNames.Contains("wpg_prvdr")) mandatoryFieldsToCheck.Add("wpg_prvdr");

                // Each entry pairs a column's position with its name: the position feeds ordinal
                // reads such as IsDBNull and GetDateTime, and the name is used in messages.
                List<KeyValuePair<Int32, String>> dateFieldsToCheck = new List<KeyValuePair<Int32, String>>();
                if (DoCheckRule(HealthCheckerRuleTypes.Dates) && fieldNames.Contains("datecreated")) dateFieldsToCheck.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.Dates) && fieldNames.Contains("datemodified")) dateFieldsToCheck.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));

                // This list is filled without any DoCheckRule test, unlike the two above, so a
                // table having any of these columns triggers the row scan; the rule tests for
                // these columns happen per case in the switch below.
                List<KeyValuePair<Int32, String>> mandatoryEmptyFieldsToCheck = new List<KeyValuePair<Int32, String>>();
                if (fieldNames.Contains("id")) mandatoryEmptyFieldsToCheck.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) mandatoryEmptyFieldsToCheck.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) mandatoryEmptyFieldsToCheck.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state")) mandatoryEmptyFieldsToCheck.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("wpg_code")) mandatoryEmptyFieldsToCheck.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("wpg_code"), "wpg_code"));
                if (fieldNames.Contains("wpg_desc")) mandatoryEmptyFieldsToCheck.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("wpg_desc"), "wpg_desc"));
                if (fieldNames.Contains("wpg_freq")) mandatoryEmptyFieldsToCheck.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("wpg_freq"), "wpg_freq"));
                if (fieldNames.Contains("wpg_prvdr")) mandatoryEmptyFieldsToCheck.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("wpg_prvdr"), "wpg_prvdr"));

                // The full-table read is skipped only when all three lists are empty.
                if ((mandatoryFieldsToCheck.Count > 0) || (dateFieldsToCheck.Count > 0) || (mandatoryEmptyFieldsToCheck.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same key string is passed to LogEndTime after the scan, so the two must
                    // be changed together.
                    HealthCheckerFeedback.LogStartTime($"DHC.Table.wpngp,Summary,Invalid values");

                    // Read table records and perform validation checks
                    System.Data.SqlClient.SqlDataReader reader = Database.GetDataReader("SELECT * FROM [wpngp]", "wpngp");
                    // A null reader skips the row scan, but LogEndTime below still runs.
                    if (reader != null)
                    {
                        Int32 recordCounter = 0;
                        // isFirstError starts true and is set false after the first error or
                        // warning logged with it, so only that first call passes true; the date
                        // checks pass true themselves and leave it unchanged.
                        Boolean isFirstError = true;
                        // countForBatch numbers the progress messages, while recordCounter counts
                        // reads toward the next one.
                        Int32 countForBatch = 0;

                        // Defaults for missing fields
                        String fieldValueString = String.Empty;

                        // Cancellation is tested before Read, so a cancel stops the scan without
                        // fetching another row, and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Holds the columns whose read failed in this row, so the 'Empty'
                            // checks skip them instead of reading the same bad value again.
                            List<String> errorFields = new List<String>();

                            foreach (String fieldToCheck in mandatoryFieldsToCheck)
                            {
                                try
                                {
                                    // The value itself is not used afterwards; the read is the
                                    // test, since a stored value the provider cannot convert
                                    // throws here.
                                    fieldValueString = reader[fieldToCheck].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // This provider message marks a decimal that does not fit
                                    // System.Decimal, which the message reports as a value too
                                    // large for the field.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("wpngp", reader, $"Cannot read value from 'wpngp.{fieldToCheck}'. The most likely reason for this is that " +
                                            $"the value assigned to the field is too large for the field to hold.", "wpg_code", "Pen. Group Code", isFirstError);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("wpngp", reader, $"Cannot read value from 'wpngp.{fieldToCheck}'. Reason: {ex.Message}.", "wpg_code", "Pen. Group Code", isFirstError);
                                    }
                                    // Recording the column here makes the 'Empty' checks for this
                                    // row skip it.
                                    errorFields.Add(fieldToCheck);
                                    isFirstError = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("wpngp", reader, $"Cannot read value from 'wpngp.{fieldToCheck}'. Reason: {ex.Message}.", "wpg_code", "Pen. Group Code", isFirstError);
                                    isFirstError = false;
                                }

                                // Keep QA tester informed we that we are not frozen on large files
                                if (++recordCounter == 100000)
                                {
                                    // The counter advances once per mandatory column read, not
                                    // once per row: with both id and wpg_prvdr present a batch
                                    // message appears every 50,000 rows, and with neither present
                                    // none appears.
                                    countForBatch++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {countForBatch}");
                                    recordCounter = 0;   // Reset counter
                                }
                            }

                            // 'Dates' checks
                            foreach (KeyValuePair<Int32, String> fieldIndex in dateFieldsToCheck)
                            {
                                // IsDBNull is tested first because GetDateTime throws on a
                                // database null. Only years before 1899 go further: for example
                                // 1899 and 1900 pass silently, 1800 gives a warning and 1700 an
                                // error.
                                if (!reader.IsDBNull(fieldIndex.Key) && reader.GetDateTime(fieldIndex.Key).Year < 1899)
                                {
                                    DateTime dateTest = reader.GetDateTime(fieldIndex.Key);
                                    // 1753 is the earliest year SQL Server's datetime type
                                    // accepts, so earlier dates are errors, while years 1753 to
                                    // 1898 are only logged as suspect.
                                    if (dateTest.Year < 1753)
                                    {
                                        // Date messages identify the row by id and Unique ID,
                                        // where the other row checks use wpg_code and Pen. Group
                                        // Code, and they always pass true instead of isFirstError.
                                        HealthCheckerFeedback.LogTableError("wpngp", reader, $"Invalid date '{dateTest.ToString("dd/MM/yyyy")}' in field '{fieldIndex.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableWarning("wpngp", reader, $"Suspect date '{dateTest.ToString("dd/MM/yyyy")}' in field '{fieldIndex.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // 'Empty' checks
                            bool changeErrorToWarningForDeletedRecords = fieldNames.Contains("state") && (reader["state"].ToString() == "2");
                            // For a row whose state reads "2", the blank checks below log warnings
                            // instead of errors; the && keeps reader["state"] from being read when
                            // that column is absent. The code-list and range checks are not
                            // affected by this flag.
                            foreach (KeyValuePair<Int32, String> fieldIndexPair in mandatoryEmptyFieldsToCheck)
                            {
                                // A column whose read already failed for this row gets none of its
                                // checks.
                                if (!errorFields.Contains(fieldIndexPair.Value))
                                {
                                    // Each case runs its own DoCheckRule test, so turning off one
                                    // rule type silences only the cases that use it; wpg_prvdr
                                    // runs three separate checks and can log up to three messages
                                    // for one value.
                                    switch (fieldIndexPair.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankDefault))
                                            {
                                                // Outside a pre-migration check, both null and 0
                                                // count as empty; during a pre-migration check only
                                                // null is flagged, so a 0 id is accepted.
                                                if (reader.IsDBNull(fieldIndexPair.Key) || (reader.GetInt32Safe(fieldIndexPair.Key) == 0 && !IsPreMigrationHealthCheck))    // Defaults '0'
                                                {
                                                    if (changeErrorToWarningForDeletedRecords)
                                                        HealthCheckerFeedback.LogTableWarning("wpngp", reader, $"Field 'wpngp.id' value is empty but should have a value", "wpg_code", "Pen. Group Code", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpngp", reader, $"Field 'wpngp.id' value is empty but should have a value", "wpg_code", "Pen. Group Code", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankDefault))
                                            {
                                                // A date equal to VariantBlankDate is treated the
                                                // same as a null date.
                                                if (reader.IsDBNull(fieldIndexPair.Key) || reader.GetDateTime(fieldIndexPair.Key) == VariantBlankDate)
                                                {
                                                    if (changeErrorToWarningForDeletedRecords)
                                                        HealthCheckerFeedback.LogTableWarning("wpngp", reader, $"Field 'wpngp.datecreated' value is empty but should have a value", "wpg_code", "Pen. Group Code", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpngp", reader, $"Field 'wpngp.datecreated' value is empty but should have a value", "wpg_code", "Pen. Group Code", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankDefault))
                                            {
                                                if (reader.IsDBNull(fieldIndexPair.Key) || reader.GetDateTime(fieldIndexPair.Key) == VariantBlankDate)
                                                {
                                                    if (changeErrorToWarningForDeletedRecords)
                                                        HealthCheckerFeedback.LogTableWarning("wpngp", reader, $"Field 'wpngp.datemodified' value is empty but should have a value", "wpg_code", "Pen. Group Code", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpngp", reader, $"Field 'wpngp.datemodified' value is empty but should have a value", "wpg_code", "Pen. Group Code", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankDefault))
                                            {
                                                // A state of 0 counts as empty just like a null
                                                // state.
                                                if (reader.IsDBNull(fieldIndexPair.Key) || reader.GetInt16Safe(fieldIndexPair.Key) == 0)         // Defaults '0'
                                                {
                                                    if (changeErrorToWarningForDeletedRecords)
                                                        HealthCheckerFeedback.LogTableWarning("wpngp", reader, $"Field 'wpngp.state' value is empty but should have a value", "wpg_code", "Pen. Group Code", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpngp", reader, $"Field 'wpngp.state' value is empty but should have a value", "wpg_code", "Pen. Group Code", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "wpg_code":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankDefault))
                                            {
                                                // Both a null and an empty string are reported as
                                                // empty.
                                                if (reader.IsDBNull(fieldIndexPair.Key) || reader.GetStringSafe(fieldIndexPair.Key) == "")       // Defaults ''
                                                {
                                                    if (changeErrorToWarningForDeletedRecords)
                                                        HealthCheckerFeedback.LogTableWarning("wpngp", reader, $"Field 'wpngp.wpg_code' value is empty but should have a value", "wpg_code", "Pen. Group Code", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpngp", reader, $"Field 'wpngp.wpg_code' value is empty but should have a value", "wpg_code", "Pen. Group Code", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "wpg_desc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankDefault))
                                            {
                                                if (reader.IsDBNull(fieldIndexPair.Key) || reader.GetStringSafe(fieldIndexPair.Key) == "")       // Defaults ''
                                                {
                                                    if (changeErrorToWarningForDeletedRecords)
                                                        HealthCheckerFeedback.LogTableWarning("wpngp", reader, $"Field 'wpngp.wpg_desc' value is empty but should have a value", "wpg_code", "Pen. Group Code", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpngp", reader, $"Field 'wpngp.wpg_desc' value is empty but should have a value", "wpg_code", "Pen. Group Code", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "wpg_freq":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CodeValues))
                                            {
                                                // Null frequencies are skipped here, and wpg_freq
                                                // has no other check in this method, so a null value
                                                // is never reported.
                                                if (!reader.IsDBNull(fieldIndexPair.Key))
                                                {
                                                    // Get the field value
                                                    String valueText = reader.GetStringSafe(fieldIndexPair.Key);    // Will return blank string if nulls
                                                    // The comparison is exact and case-sensitive against
                                                    // 2, 4, M and W, so "m" or an empty string is
                                                    // reported as unrecognized, and only as a warning.
                                                    if (valueText != "2" && valueText != "4" && valueText != "M" && valueText != "W")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpngp", reader, $"Unrecognized code '{valueText.ToKeyDisplayText()}' in field 'wpngp.{fieldIndexPair.Value}'. Recognized codes are '2, 4, M, W'", "wpg_code", "Pen. Group Code", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "wpg_prvdr":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CodeValues))
                                            {
                                                if (!reader.IsDBNull(fieldIndexPair.Key))
                                                {
                                                    // Get the field value
                                                    Decimal valueText = reader.GetDecimalSafe(fieldIndexPair.Key);
                                                    // Any value outside 1, 2 and 3 gives a warning, 0
                                                    // included. For example 150 gives this warning and
                                                    // then the maximum error below, while 0 gives only
                                                    // this warning because the range checks exempt it.
                                                    if (valueText != 1 && valueText != 2 && valueText != 3)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpngp", reader, $"Unrecognized code '{valueText.ToKeyDisplayText()}' in field 'wpngp.{fieldIndexPair.Value}'. Recognized codes are '1, 2, 3'", "wpg_code", "Pen. Group Code", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinNumericSize))
                                            {
                                                if (!reader.IsDBNull(fieldIndexPair.Key))
                                                {
                                                    // Get the field value
                                                    Decimal valueText = reader.GetDecimalSafe(fieldIndexPair.Key);
                                                    Decimal minimumValue = -9;
                                                    // Zero is exempt here; FieldValueIsLess reads the
                                                    // column by its position, while the decimal above is
                                                    // used for the zero test and the message. For
                                                    // example -10 is logged and -9 is not.
                                                    if ((valueText != 0) && reader.FieldValueIsLess(fieldIndexPair.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wpngp", reader, $"Field 'wpngp.wpg_prvdr' value '{valueText}' is less than the allowed minimum value '-9' that should be stored in the database field", "wpg_code", "Pen. Group Code", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxNumericSize))
                                            {
                                                if (!reader.IsDBNull(fieldIndexPair.Key))
                                                {
                                                    // Get the field value
                                                    Decimal valueText = reader.GetDecimalSafe(fieldIndexPair.Key);
                                                    Decimal maximumValue = 99;
                                                    // Likewise 99 passes and 100 is logged; range
                                                    // messages are errors, whereas code-list messages
                                                    // are warnings.
                                                    if ((valueText != 0) && reader.FieldValueIsGreater(fieldIndexPair.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wpngp", reader, $"Field 'wpngp.wpg_prvdr' value '{valueText}' is greater than the allowed maximum value '99' that should be stored in the database field", "wpg_code", "Pen. Group Code", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // Ensure we close and let go of the file
                        reader.Close();
                        // Closing here ends this result set before the duplicate queries below
                        // open their own readers.
                        reader = null;
                    }
                    // Runs even when the reader was null, pairing with the LogStartTime above.
                    HealthCheckerFeedback.LogEndTime($"DHC.Table.wpngp,Summary,Invalid values");
                }

                // Database corruption - Duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.NoDuplicates))
                {
                    // Both duplicate queries run between this LogStartTime and the matching
                    // LogEndTime, so their time is reported together.
                    HealthCheckerFeedback.LogStartTime($"DHC.Table.wpngp,Summary,Duplicates");

                    // WPG_CODE
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("wpg_code"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The query returns one row per wpg_code value that occurs more than once,
                        // with its count, so each message names one duplicated value rather than
                        // each duplicate row.
                        System.Data.SqlClient.SqlDataReader reader = Database.GetDataReader("SELECT [wpg_code], count(*) FROM [wpngp] GROUP BY [wpg_code] HAVING count(*) > 1", "wpngp");
                        if (reader != null)
                        {
                            Int32 recordCounter = 0;
                            // This loop does not test ProcessCancelled; cancellation is only
                            // checked before the query runs.
                            while (reader.Read())
                            {
                                // The last argument is true for the first duplicate and again
                                // every 100,000 rows, since recordCounter goes back to 0 on
                                // reaching 100,000; rows 1 and 100,001 both pass true.
                                HealthCheckerFeedback.LogTableError("wpngp", reader, $"Duplicate values '{reader.GetExpression("wpg_code")}' found in 'wpg_code'. This should be unique.", "wpg_code", "Pen. Group Code", (recordCounter == 0));

                                if (++recordCounter == 100000) recordCounter = 0;
                            }

                            // Ensure we close and let go of the file
                            reader.Close();
                            reader = null;
                        }
                    }

                    // ID
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        // The id check is skipped during a pre-migration check, in line with the
                        // id blank check above, which accepts 0 then.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Same grouped form as the wpg_code query: one row per repeated id value.
                        System.Data.SqlClient.SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [wpngp] GROUP BY [id] HAVING count(*) > 1", "wpngp");
                        if (reader != null)
                        {
                            Int32 recordCounter = 0;
                            while (reader.Read())
                            {
                                // Here the message identifies rows by id and Unique ID rather than
                                // by wpg_code.
                                HealthCheckerFeedback.LogTableError("wpngp", reader, $"Duplicate values '{reader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Unique ID", (recordCounter == 0));

                                if (++recordCounter == 100000) recordCounter = 0;
                            }

                            // Ensure we close and let go of the file
                            reader.Close();
                            reader = null;
                        }
                    }
                    // Logged only when the NoDuplicates rule is on, as is the matching start time.
                    HealthCheckerFeedback.LogEndTime($"DHC.Table.wpngp,Summary,Duplicates");
                }
            }
            // Closes the phase opened at the top, whether or not the table exists.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
