/*
 * Checks the wprof table of a SQL Server company database for bad data and reports each problem
 * through HealthCheckerFeedback as an error or a warning. ValidateTable_wprof first reads the
 * table's column names and builds three lists: text columns to test for read failures, date
 * columns to test for very old dates, and columns that get per-column value checks. It then
 * streams every row through one SqlDataReader and applies those checks, followed by two GROUP BY
 * queries that look for repeated wf_number and id values. The phase and timer log calls are made
 * in matching start/end pairs, and the process-cancelled flag stops the row scan and the duplicate
 * queries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;


namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Table validation methods
        /// <summary>
        /// Runs every enabled rule against wprof. Which checks run depends on DoCheckRule for each
        /// rule type, on which columns actually exist, and on IsPreMigrationHealthCheck. A missing
        /// table produces only the phase start and end messages.
        /// </summary>
        private void ValidateTable_wprof()
        {
            // Opens the phase for this table. The LogPhaseEnd call at the bottom of the method
            // closes it on every path, including when the table is absent.
            HealthCheckerFeedback.LogPhaseStart("Table wprof", "wprof", "Profiles");

            // Each check below depends on the table existing, so a missing table is skipped
            // silently rather than reported.
            if (Database.DoesTableExist("wprof"))
            {
                // The positions in this array are later used as reader ordinals through
                // GetArrayIndex. That only works if this order matches the column order returned
                // by SELECT * on the same table.
                string[] allFieldNames = Database.GetAllFieldNames("wprof", "");
                // Holds the columns that are read once per row only to find out whether the
                // provider can convert their stored values. A column whose read throws is recorded
                // in failedFields so that it gets no further checks.
                List<string> textFields = new List<string>();

                // Each column is added only when the empty-string rule is on and the column
                // exists. With the rule off, this list stays empty and the read-failure loop does
                // nothing.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyString) && allFieldNames.Contains("id")) textFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyString) && allFieldNames.Contains("wf_number")) textFields.Add("wf_number");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyString) && allFieldNames.Contains("wf_sspdays")) textFields.Add("wf_sspdays");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyString) && allFieldNames.Contains("wf_holent")) textFields.Add("wf_holent");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyString) && allFieldNames.Contains("wf_holpayd")) textFields.Add("wf_holpayd");

                // Each pair stores the column's ordinal and its name. The ordinal is used for the
                // typed IsDBNull and GetDateTime calls, and the name is used in messages.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();

                // These date columns are added only when the suspect-date rule is on. An absent
                // column is skipped, so GetArrayIndex is never asked for a missing name.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForSuspectDate) && allFieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForSuspectDate) && allFieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForSuspectDate) && allFieldNames.Contains("wf_moddate")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("wf_moddate"), "wf_moddate"));

                // This list is built without looking at any rule, so the per-column switch below
                // always sees every listed column that exists. The rule tests happen inside each
                // case instead.
                List<KeyValuePair<int, string>> allFields = new List<KeyValuePair<int, string>>();

                // The order of these entries is the order in which checks, and therefore messages,
                // are produced for a row.
                if (allFieldNames.Contains("id")) allFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id"), "id"));
                if (allFieldNames.Contains("datecreated")) allFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (allFieldNames.Contains("datemodified")) allFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (allFieldNames.Contains("state")) allFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state"), "state"));
                if (allFieldNames.Contains("wf_number")) allFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("wf_number"), "wf_number"));
                if (allFieldNames.Contains("wf_sspdays")) allFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("wf_sspdays"), "wf_sspdays"));
                if (allFieldNames.Contains("wf_holent")) allFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("wf_holent"), "wf_holent"));
                if (allFieldNames.Contains("wf_descrip")) allFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("wf_descrip"), "wf_descrip"));
                if (allFieldNames.Contains("wf_paymth")) allFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("wf_paymth"), "wf_paymth"));
                if (allFieldNames.Contains("wf_holpayd")) allFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("wf_holpayd"), "wf_holpayd"));
                

                // Because allFields ignores the rules, the row scan runs whenever any listed
                // column exists, even if every value rule is switched off.
                if (textFields.Count > 0 || dateFields.Count > 0 || allFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The timer key here must match the one passed to LogEndTime after the scan,
                    // or the start and end will not pair up.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wprof,Summary,Invalid values");

                    SqlDataReader dataReader = Database.GetDataReader("SELECT * FROM [wprof]", "wprof", "");
                    // A null reader skips the whole scan. The timer is still closed after this
                    // block.
                    if (dataReader != null)
                    {
                        // Counts single read attempts on text columns, not rows. It wraps back to
                        // zero at 100000 and drives the batch progress message.
                        int recordsReadCount = 0;
                        // This flag is shared by the row scan and most value checks. It is true
                        // only until the first report that uses it, so only that first report
                        // receives true as its first-error argument.
                        bool isFirstErrorFlag = true;
                        // Counts completed batches of 100000 text-column reads, and the number
                        // appears in the progress message.
                        int numberOfRecordsRead = 0;
                        string checkedValue = string.Empty;

                        // Cancellation is tested before each row is fetched, so a cancel request
                        // lets the current row finish and then stops the scan.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // Reset for every row, so a read failure only suppresses checks on
                            // that same row.
                            List<string> failedFields = new List<string>();

                            foreach (string textField in textFields)
                            {
                                try
                                {
                                    // The value is read through the column-name indexer and turned
                                    // into a string. A stored value the provider cannot convert
                                    // therefore throws here, where it can be caught and reported
                                    // for this one column.
                                    checkedValue = dataReader[textField].ToString();
                                }
                                catch (System.InvalidOperationException e)
                                {
                                    // A decimal that the provider cannot represent is recognised
                                    // by the start of the exception message and is reported with a
                                    // clearer explanation. Any other InvalidOperationException is
                                    // reported with its own message.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wprof", dataReader, "Cannot read value from 'wprof." + textField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "wf_number", "Profile Number", isFirstErrorFlag);
                                    else
                                        HealthCheckerFeedback.LogTableError("wprof", dataReader, "Cannot read value from 'wprof." + textField + "'. Reason: " + e.Message + ".", "wf_number", "Profile Number", isFirstErrorFlag);
                                    // Recording the column here makes the switch below skip it for
                                    // this row, so the same failing read is not attempted again
                                    // through GetDecimalSafe or similar calls.
                                    failedFields.Add(textField);
                                    // After the first reported problem, every later report in this
                                    // scan passes false.
                                    isFirstErrorFlag = false;
                                }
                                catch (Exception e)
                                {
                                    // Any other exception type is treated the same way as the
                                    // InvalidOperationException case: it is reported, the column
                                    // is excluded for this row, and the first-error flag is
                                    // cleared.
                                    HealthCheckerFeedback.LogTableError("wprof", dataReader, "Cannot read value from 'wprof." + textField + "'. Reason: " + e.Message + ".", "wf_number", "Profile Number", isFirstErrorFlag);
                                    failedFields.Add(textField);
                                    isFirstErrorFlag = false;
                                }
                                // This runs once per text column per row. With all five text
                                // columns present, 100000 is reached after 20000 rows, which gives
                                // "batch 1".
                                recordsReadCount++;

                                // Update the feedback popup with the number of records processed
                                if (recordsReadCount == 100000)
                                {
                                    // This counter is not reset, so batch numbers keep rising for
                                    // the whole scan.
                                    numberOfRecordsRead++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", numberOfRecordsRead));
                                    recordsReadCount = 0;
                                }
                            }

                            // Check that no fields for this table have a date value earlier than the minimum date
                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                // Only non-null dates before 1899 are examined. For example, 1898
                                // and earlier go on to the inner test, while 1899 and later
                                // produce nothing.
                                if (!dataReader.IsDBNull(dateField.Key) && dataReader.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    // Reads the value again to use in the range test and in the
                                    // message, which formats it as dd/MM/yyyy.
                                    DateTime dateValue = dataReader.GetDateTime(dateField.Key);
                                    // 01/01/1753 is the earliest date that SQL Server's datetime
                                    // type holds. A year of 1650 is logged as an error, and a year
                                    // of 1800 is logged as a warning. Both calls pass true as the
                                    // first-error argument and leave isFirstErrorFlag unchanged.
                                    if (dateValue.Year < 1753) HealthCheckerFeedback.LogTableError("wprof", dataReader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else HealthCheckerFeedback.LogTableWarning("wprof", dataReader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Check for empty fields, reporting warnings only for records with a state of 2
                            bool isInUse = allFieldNames.Contains("state") && dataReader["state"].ToString() == "2";

                            // Checks every existing column in allFields for the current row. Each
                            // case applies its own combination of the empty, range and code rules.
                            foreach (KeyValuePair<int, string> field in allFields)
                            {
                                // Skips any column whose read in the text loop threw for this row.
                                if (!failedFields.Contains(field.Value))
                                {
                                    switch (field.Value)
                                    {
                                        // Because && binds tighter than ||, a null id is always
                                        // reported, but an id of 0 is reported only when this is
                                        // not a pre-migration check.
                                        case "id":
                                            // Check if this field is empty
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValue) && (dataReader.IsDBNull(field.Key) == true || dataReader.GetInt32Safe(field.Key) == 0 && !IsPreMigrationHealthCheck))
                                            {
                                                if (isInUse) HealthCheckerFeedback.LogTableWarning("wprof", dataReader, "Field 'wprof.id' value is empty but should have a value", "wf_number", "Profile Number", isFirstErrorFlag);
                                                else HealthCheckerFeedback.LogTableError("wprof", dataReader, "Field 'wprof.id' value is empty but should have a value", "wf_number", "Profile Number", isFirstErrorFlag);
                                                isFirstErrorFlag = false;
                                            }
                                            break;
                                        // A datecreated value is treated as empty if it is null or
                                        // equal to VariantBlankDate. Rows whose state is not 2, or
                                        // tables without a state column, get an error instead of a
                                        // warning.
                                        case "datecreated":
                                            // Check if this field is empty
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValue) && (dataReader.IsDBNull(field.Key) == true || dataReader.GetDateTime(field.Key) == VariantBlankDate))
                                            {
                                                if (isInUse) HealthCheckerFeedback.LogTableWarning("wprof", dataReader, "Field 'wprof.datecreated' value is empty but should have a value", "wf_number", "Profile Number", isFirstErrorFlag);
                                                else HealthCheckerFeedback.LogTableError("wprof", dataReader, "Field 'wprof.datecreated' value is empty but should have a value", "wf_number", "Profile Number", isFirstErrorFlag);
                                                isFirstErrorFlag = false;
                                            }
                                            break;
                                        // Uses the same emptiness test as datecreated: null, or
                                        // equal to VariantBlankDate.
                                        case "datemodified":
                                            // Check if this field is empty
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValue) && (dataReader.IsDBNull(field.Key) == true || dataReader.GetDateTime(field.Key) == VariantBlankDate))
                                            {
                                                if (isInUse) HealthCheckerFeedback.LogTableWarning("wprof", dataReader, "Field 'wprof.datemodified' value is empty but should have a value", "wf_number", "Profile Number", isFirstErrorFlag);
                                                else HealthCheckerFeedback.LogTableError("wprof", dataReader, "Field 'wprof.datemodified' value is empty but should have a value", "wf_number", "Profile Number", isFirstErrorFlag);
                                                isFirstErrorFlag = false;
                                            }
                                            break;
                                        // The state column is read as a 16-bit value. Null or 0
                                        // counts as empty, so a missing state on any row is
                                        // reported.
                                        case "state":
                                            // Check if this field is empty
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValue) && (dataReader.IsDBNull(field.Key) == true || dataReader.GetInt16Safe(field.Key) == 0))
                                            {
                                                if (isInUse) HealthCheckerFeedback.LogTableWarning("wprof", dataReader, "Field 'wprof.state' value is empty but should have a value", "wf_number", "Profile Number", isFirstErrorFlag);
                                                else HealthCheckerFeedback.LogTableError("wprof", dataReader, "Field 'wprof.state' value is empty but should have a value", "wf_number", "Profile Number", isFirstErrorFlag);
                                                isFirstErrorFlag = false;
                                            }
                                            break;
                                        // The allowed range for wf_number is -99 to 999, and a
                                        // value of 0 is excluded from both range tests. For
                                        // example, 1500 is reported as above the maximum. A value
                                        // of 0 passes the range tests but is caught by the empty
                                        // check at the end of this case.
                                        case "wf_number":
                                            // Check if this field's value is less than the allowed minimum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinimumPermittedValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    // The decimal read here is used for the zero guard
                                                    // and for the message. The actual comparison against
                                                    // the limit is done by FieldValueIsLess.
                                                    decimal checkValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -99;
                                                    if (checkValue != 0 && dataReader.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wprof", dataReader, string.Format("Field 'wprof.wf_number' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", checkValue, minimumValue), "wf_number", "Profile Number", isFirstErrorFlag);
                                                        isFirstErrorFlag = false;
                                                    }
                                                }
                                            }
                                            // Check if this field's value is greater than the allowed maximum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMaximumPermittedValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal checkValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 999;
                                                    // For example, 1000 is reported because it is
                                                    // greater than 999, while 999 itself passes.
                                                    if (checkValue != 0 && dataReader.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wprof", dataReader, string.Format("Field 'wprof.wf_number' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", checkValue, maximumValue), "wf_number", "Profile Number", isFirstErrorFlag);
                                                        isFirstErrorFlag = false;
                                                    }
                                                }
                                            }
                                            // Check if this field is empty
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValue) && (dataReader.IsDBNull(field.Key) == true || dataReader.GetDecimalSafe(field.Key) == 0))
                                            {
                                                // Null or 0 counts as empty. Rows with state 2 get a
                                                // warning, and all other rows get an error.
                                                if (isInUse) HealthCheckerFeedback.LogTableWarning("wprof", dataReader, "Field 'wprof.wf_number' value is empty but should have a value", "wf_number", "Profile Number", isFirstErrorFlag);
                                                else HealthCheckerFeedback.LogTableError("wprof", dataReader, "Field 'wprof.wf_number' value is empty but should have a value", "wf_number", "Profile Number", isFirstErrorFlag);
                                                isFirstErrorFlag = false;
                                            }
                                            break;
                                        // The allowed range for wf_sspdays is 0 to 9, and this
                                        // column has no empty check. For example, -1 is reported
                                        // as below the minimum and 12 as above the maximum. A
                                        // value of 0 is never reported.
                                        case "wf_sspdays":
                                            // Check if this field's value is less than the allowed minimum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinimumPermittedValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal checkValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = 0;
                                                    if (checkValue != 0 && dataReader.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wprof", dataReader, string.Format("Field 'wprof.wf_sspdays' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", checkValue, minimumValue), "wf_number", "Profile Number", isFirstErrorFlag);
                                                        isFirstErrorFlag = false;
                                                    }
                                                }
                                            }
                                            // Check if this field's value is greater than the allowed maximum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMaximumPermittedValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal checkValue = dataReader.GetDecimalSafe(field.Key);
                                                    // Any non-zero value above 9 is reported as an
                                                    // error.
                                                    decimal maximumValue = 9;
                                                    if (checkValue != 0 && dataReader.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wprof", dataReader, string.Format("Field 'wprof.wf_sspdays' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", checkValue, maximumValue), "wf_number", "Profile Number", isFirstErrorFlag);
                                                        isFirstErrorFlag = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wf_holent is checked against a wider expected range of
                                        // -9999 to 99999. Values outside it are logged as
                                        // warnings, not errors, and 0 is never checked.
                                        case "wf_holent":
                                            // Check if this field's value is less than the expected minimum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinimumPermittedValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal checkValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999;
                                                    if (checkValue != 0 && dataReader.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wprof", dataReader, string.Format("Field 'wprof.wf_holent' value '{0}' is less than the expected minimum value '{1}' for this field", checkValue, minimumValue), "wf_number", "Profile Number", isFirstErrorFlag);
                                                        isFirstErrorFlag = false;
                                                    }
                                                }
                                            }
                                            // Check if this field's value is greater than the expected maximum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMaximumPermittedValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal checkValue = dataReader.GetDecimalSafe(field.Key);
                                                    // For example, 100000 gets a warning and 99999
                                                    // passes.
                                                    decimal maximumValue = 99999;
                                                    if (checkValue != 0 && dataReader.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wprof", dataReader, string.Format("Field 'wprof.wf_holent' value '{0}' is greater than the expected maximum value '{1}' for this field", checkValue, maximumValue), "wf_number", "Profile Number", isFirstErrorFlag);
                                                        isFirstErrorFlag = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wf_descrip is treated as empty if it is null or an empty
                                        // string. A string holding only spaces is not treated as
                                        // empty by this comparison.
                                        case "wf_descrip":
                                            // Check if this field's value is empty
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValue) && (dataReader.IsDBNull(field.Key) == true || dataReader.GetStringSafe(field.Key) == ""))
                                            {
                                                if (isInUse) HealthCheckerFeedback.LogTableWarning("wprof", dataReader, "Field 'wprof.wf_descrip' value is empty but should have a value", "wf_number", "Profile Number", isFirstErrorFlag);
                                                else HealthCheckerFeedback.LogTableError("wprof", dataReader, "Field 'wprof.wf_descrip' value is empty but should have a value", "wf_number", "Profile Number", isFirstErrorFlag);
                                                isFirstErrorFlag = false;
                                            }
                                            break;
                                        // wf_paymth gets a code test and an empty test. The two
                                        // are independent, so one value can produce both reports.
                                        case "wf_paymth":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckRecognizedCodes))
                                            {
                                                // Check if the code in this field is recognized
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    // The code test only looks at non-null values. A
                                                    // null value is left to the empty check below.
                                                    string checkValue = dataReader.GetStringSafe(field.Key);

                                                    // The comparison is exact and case-sensitive, so "a"
                                                    // or "A " is reported as unrecognised. An empty
                                                    // string is also unrecognised, so with both rules on
                                                    // it is reported twice: once here and once by the
                                                    // empty check.
                                                    if (checkValue != "A" && checkValue != "B" && checkValue != "C" && checkValue != "G" && checkValue != "O" && checkValue != "Q" && checkValue != "E")
                                                    {
                                                        // The offending value is passed through
                                                        // ToKeyDisplayText before it goes into the message.
                                                        HealthCheckerFeedback.LogTableWarning("wprof", dataReader, "Unrecognized code '" + checkValue.ToKeyDisplayText() + "' in field 'wprof." + field.Value + "'. Recognized codes are 'A, B, C, E, G, O, Q'", "wf_number", "Profile Number", isFirstErrorFlag);
                                                        isFirstErrorFlag = false;
                                                    }
                                                }
                                            }
                                            // Check if this field is empty
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValue) && (dataReader.IsDBNull(field.Key) == true || dataReader.GetStringSafe(field.Key) == ""))
                                            {
                                                if (isInUse) HealthCheckerFeedback.LogTableWarning("wprof", dataReader, "Field 'wprof.wf_paymth' value is empty but should have a value", "wf_number", "Profile Number", isFirstErrorFlag);
                                                else HealthCheckerFeedback.LogTableError("wprof", dataReader, "Field 'wprof.wf_paymth' value is empty but should have a value", "wf_number", "Profile Number", isFirstErrorFlag);
                                                isFirstErrorFlag = false;
                                            }
                                            break;
                                        // The allowed range for wf_holpayd is 0 to 9, using the
                                        // same pattern as wf_sspdays: non-zero values outside the
                                        // range are errors, and there is no empty check.
                                        case "wf_holpayd":
                                            // Check if this field's value is less than the allowed minimum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinimumPermittedValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal checkValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = 0;
                                                    if (checkValue != 0 && dataReader.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wprof", dataReader, string.Format("Field 'wprof.wf_holpayd' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", checkValue, minimumValue), "wf_number", "Profile Number", isFirstErrorFlag);
                                                        isFirstErrorFlag = false;
                                                    }
                                                }
                                            }
                                            // Check if this field's value is greater than the allowed maximum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMaximumPermittedValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal checkValue = dataReader.GetDecimalSafe(field.Key);
                                                    // For example, 10 is reported and 9 passes.
                                                    decimal maximumValue = 9;
                                                    if (checkValue != 0 && dataReader.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wprof", dataReader, string.Format("Field 'wprof.wf_holpayd' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", checkValue, maximumValue), "wf_number", "Profile Number", isFirstErrorFlag);
                                                        isFirstErrorFlag = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // Clean up the objects we created
                        dataReader.Close();
                        // The reader is closed whether the loop ended at the last row or because
                        // of cancellation, which frees the connection's reader before the
                        // duplicate queries run.
                        dataReader = null;
                    }
                    // Closes the timer started before the scan, using the same key, whether or not
                    // a reader was obtained.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wprof,Summary,Invalid values");
                }
                
                // Check for duplicate records
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
                {
                    // This timer covers both duplicate queries and is closed after them, even if
                    // cancellation skips both queries.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wprof,Summary,Duplicates");

                    // Runs only if the scan was not cancelled and the table has a wf_number
                    // column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("wf_number"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The query returns one row for each wf_number value that appears more
                        // than once. For example, values 5, 5 and 7 give a single row, for 5.
                        SqlDataReader dataReader1 = Database.GetDataReader("SELECT [wf_number], count(*) FROM [wprof] GROUP BY [wf_number] HAVING count(*) > 1", "wprof", "");
                        // A null reader skips reporting of wf_number duplicates.
                        if (dataReader1 != null)
                        {
                            int recordsReadCount = 0;

                            while (dataReader1.Read())
                            {
                                // Passes true as the first-error argument only for the first
                                // duplicate row. This flag is separate from the row-scan flag.
                                HealthCheckerFeedback.LogTableError("wprof", dataReader1, "Duplicate values '" + dataReader1.GetExpression("wf_number") + "' found in 'wf_number'. This should be unique.", "wf_number", "Profile Number", recordsReadCount == 0);
                                recordsReadCount++;

                                // Update the feedback popup with the number of records processed
                                if (recordsReadCount == 100000)
                                {
                                    // The counter wraps to 0 with no progress message. As a
                                    // result, the row after the 100000th again passes true as the
                                    // first-error argument.
                                    recordsReadCount = 0;
                                }
                            }
                            dataReader1.Close();
                            dataReader1 = null;
                        }
                    }

                    // Duplicate ids are skipped during a pre-migration check, which matches the id
                    // case above that ignores zero ids then.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && allFieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The query returns one row for each id value that appears more than once,
                        // and each row is reported as an error.
                        SqlDataReader dataReader1 = Database.GetDataReader("SELECT [id], count(*) FROM [wprof] GROUP BY [id] HAVING count(*) > 1", "wprof", "");
                        if (dataReader1 != null)
                        {
                            int recordsReadCount = 0;

                            while (dataReader1.Read())
                            {
                                // Unlike the wf_number report, this one names the id column as the
                                // key. The first-error argument is true only for the first
                                // returned row.
                                HealthCheckerFeedback.LogTableError("wprof", dataReader1, "Duplicate values '" + dataReader1.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", recordsReadCount == 0);
                                recordsReadCount++;

                                // Update the feedback popup with the number of records processed
                                if (recordsReadCount == 100000)
                                {
                                    recordsReadCount = 0;
                                }
                            }
                            dataReader1.Close();
                            dataReader1 = null;
                        }
                    }
                    // Closes the duplicates timer that was started above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wprof,Summary,Duplicates");
                }
            }

            // Runs on every path out of the method, pairing with LogPhaseStart, whether the table
            // existed and whether the process was cancelled.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
