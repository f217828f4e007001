/*
 * Checks the zpubhist table of a company database on SQL Server and reports problems as table
 * errors or warnings through HealthCheckerFeedback. It first reads the table's column names and
 * builds lists of columns to test, keeping only columns that exist and rule types that DoCheckRule
 * allows. One forward pass over every row then tries reading the non-nullable columns, checks date
 * ranges and applies per-column code and range rules. Separate queries then look for repeated id
 * values and for rows whose zh_keyfield has no match in sname or wname. The cancellation flag is
 * checked between phases and before each row of the main scan.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Data;
    using System.Data.SqlClient;

    using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
    using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
    using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Table.zpubhist

        /// <summary>
        /// Runs every zpubhist check in a fixed order: it builds the column lists, scans for
        /// invalid values, finds duplicates and then finds orphans. The column lists are built once
        /// from allFieldNames and reused for every row. All output goes to HealthCheckerFeedback,
        /// and nothing is returned. A check whose column is missing is skipped quietly instead of
        /// being reported.
        /// </summary>
        private void ValidateTable_zpubhist()
        {
            // Opens the logging phase for this table. The matching LogPhaseEnd at the bottom runs
            // whether or not the table exists, so the two calls always pair up.
            HealthCheckerFeedback.LogPhaseStart("Table zpubhist", "zpubhist", "Corresp. History");


            // If the table is missing, every check is skipped and only the phase start and end are
            // logged.
            if (Database.DoesTableExist("zpubhist"))
            {
                //
                // Table Rule - Determine non-nullable fields
                //
                string[] allFieldNames = Database.GetAllFieldNames("zpubhist", "");

                // Holds the columns whose values are read on each row just to see whether the read
                // throws. A column is added only when the FieldNotNullableTest rule is enabled and
                // the column is in allFieldNames.
                List<string> nonNullableFieldNames = new List<string>();

                // DoCheckRule is called again for each candidate column. Turning off
                // FieldNotNullableTest therefore empties the list completely, whatever columns
                // exist.
                if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullableTest))
                {
                    if (allFieldNames.Contains("id")) nonNullableFieldNames.Add("id");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullableTest))
                {
                    if (allFieldNames.Contains("zh_function")) nonNullableFieldNames.Add("zh_function");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullableTest))
                {
                    if (allFieldNames.Contains("zh_pubdest")) nonNullableFieldNames.Add("zh_pubdest");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullableTest))
                {
                    if (allFieldNames.Contains("zh_level")) nonNullableFieldNames.Add("zh_level");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullableTest))
                {
                    if (allFieldNames.Contains("zh_balance")) nonNullableFieldNames.Add("zh_balance");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullableTest))
                {
                    if (allFieldNames.Contains("zh_schid")) nonNullableFieldNames.Add("zh_schid");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullableTest))
                {
                    if (allFieldNames.Contains("zh_value1")) nonNullableFieldNames.Add("zh_value1");
                }

                // Each entry pairs a column's position in allFieldNames with its name. Later code
                // uses that position as an ordinal into the SELECT * reader. The position is only
                // right while GetAllFieldNames returns columns in the same order as SELECT * does.
                List<KeyValuePair<int, string>> dateTimeFieldNames = new List<KeyValuePair<int, string>>();

                if (DoCheckRule(HealthCheckerRuleTypes.DateTest))
                {
                    // GetArrayIndex runs only after Contains has confirmed the name is present, so
                    // the stored position always refers to an existing column.
                    if (allFieldNames.Contains("datecreated")) dateTimeFieldNames.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DateTest))
                {
                    if (allFieldNames.Contains("datemodified")) dateTimeFieldNames.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DateTest))
                {
                    if (allFieldNames.Contains("zh_date")) dateTimeFieldNames.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("zh_date"), "zh_date"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DateTest))
                {
                    if (allFieldNames.Contains("zh_actdate")) dateTimeFieldNames.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("zh_actdate"), "zh_actdate"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DateTest))
                {
                    if (allFieldNames.Contains("sq_crdate")) dateTimeFieldNames.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));
                }

                //
                // Table Rule - Determine fields to check for field value validity
                //
                List<KeyValuePair<int, string>> validateFieldValues = new List<KeyValuePair<int, string>>();

                // These entries are not gated by any rule here. Each case of the row switch checks
                // its own rule type instead, so a column is listed whenever it exists even if none
                // of its rules are enabled.
                if (allFieldNames.Contains("id")) validateFieldValues.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id"), "id"));
                if (allFieldNames.Contains("datecreated")) validateFieldValues.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (allFieldNames.Contains("datemodified")) validateFieldValues.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (allFieldNames.Contains("state")) validateFieldValues.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state"), "state"));
                if (allFieldNames.Contains("zh_appcode")) validateFieldValues.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("zh_appcode"), "zh_appcode"));
                if (allFieldNames.Contains("zh_function")) validateFieldValues.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("zh_function"), "zh_function"));
                if (allFieldNames.Contains("zh_pubdest")) validateFieldValues.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("zh_pubdest"), "zh_pubdest"));
                if (allFieldNames.Contains("zh_level")) validateFieldValues.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("zh_level"), "zh_level"));
                if (allFieldNames.Contains("zh_balance")) validateFieldValues.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("zh_balance"), "zh_balance"));
                if (allFieldNames.Contains("zh_schid")) validateFieldValues.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("zh_schid"), "zh_schid"));
                if (allFieldNames.Contains("zh_status")) validateFieldValues.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("zh_status"), "zh_status"));
                if (allFieldNames.Contains("zh_value1")) validateFieldValues.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("zh_value1"), "zh_value1"));

                // The full-table scan runs only if at least one list has entries. Because
                // validateFieldValues fills whenever any of its columns exist, the scan nearly
                // always runs when the table has an id column.
                if (nonNullableFieldNames.Count > 0 || dateTimeFieldNames.Count > 0 || validateFieldValues.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This start-time key must match the LogEndTime call after the scan. That end
                    // call runs even when the reader comes back null.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zpubhist,Summary,Invalid values");

                    // Reads the whole table in one forward-only pass. If GetDataReader returns
                    // null, the row loop and the Close call are skipped, but the end time is still
                    // logged.
                    SqlDataReader dataReader = Database.GetDataReader("SELECT * FROM [zpubhist]", "zpubhist", "");
                    if (dataReader != null)
                    {
                        // invalidCount drives the batch progress messages, batchCount numbers
                        // those messages, and showColumnHeader stays true only until the first
                        // issue in the scan is logged.
                        int invalidCount = 0;
                        bool showColumnHeader = true;
                        int batchCount = 0;
                        string currentValue = string.Empty;

                        // Cancellation is checked before each row is read. A cancelled run leaves
                        // the loop early and still reaches Close on the reader.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && dataReader.Read())
                        {
                            //
                            // Check for Non-Nullable Fields
                            // Read the values of all non-nullable fields to detect values that cannot be read.
                            List<string> failedValueFields = new List<string>();
                            // Reading each non-nullable column through the indexer and ToString
                            // makes the provider convert the stored value. A value that cannot be
                            // converted throws here, which is how a bad value is detected.
                            foreach (string fieldName in nonNullableFieldNames)
                            {
                                try
                                {
                                    // The string itself is never inspected; the only purpose of
                                    // this line is whether the read succeeds.
                                    currentValue = dataReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException invEx)
                                {
                                    // The provider reports a decimal that will not fit in a .NET
                                    // decimal with a message starting with this text. That case
                                    // gets a plainer explanation about the value being too large,
                                    // and every other InvalidOperationException is reported with
                                    // its own message.
                                    if (invEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("zpubhist", dataReader, "Cannot read value from '" + "zpubhist" + "." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", showColumnHeader);
                                    else
                                        HealthCheckerFeedback.LogTableError("zpubhist", dataReader, "Cannot read value from '" + "zpubhist" + "." + fieldName + "'. Reason: " + invEx.Message + ".", "id", "Unique ID", showColumnHeader);

                                    // Only this branch records the field name. So only
                                    // InvalidOperationException failures cause the value checks
                                    // later in the same row to skip that field.
                                    failedValueFields.Add(fieldName);
                                    showColumnHeader = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other read failure is logged with its message. It is not
                                    // added to failedValueFields, so that field's value checks
                                    // still run for this row.
                                    HealthCheckerFeedback.LogTableError("zpubhist", dataReader, "Cannot read value from '" + "zpubhist" + "." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", showColumnHeader);
                                    showColumnHeader = false;
                                }

                                // The counter goes up once per non-nullable field read, not once
                                // per row or per failure. Every 100000 reads it logs a numbered
                                // batch message and resets. For example, with all 7 columns
                                // present, batch 1 is logged part way through row 14286.
                                if (++invalidCount == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    invalidCount = 0;
                                }
                            }

                            //
                            // Check for DateTime Value validity
                            //
                            foreach (var fieldName in dateTimeFieldNames)
                            {
                                // SQL Server DateTime cannot have a date prior to 01/01/1753
                                if (!dataReader.IsDBNull(fieldName.Key) && dataReader.GetDateTime(fieldName.Key).Year < 1899)
                                {
                                    // Rows reach this line only when the date is not null and its
                                    // year is before 1899, so dates from 1899 on are never
                                    // reported. The value is read again here to build the message.
                                    DateTime val = dataReader.GetDateTime(fieldName.Key);
                                    // A year before 1753 is logged as an error and 1753 to 1898 as
                                    // a warning. For example, 15/03/1700 is an error and
                                    // 02/06/1850 only a warning.
                                    if (val.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("zpubhist", dataReader, "Invalid date '" + val.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("zpubhist", dataReader, "Suspect date '" + val.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // If there is a state column and it is set to deleted then make validity warnings and not errors
                            //
                            bool deletedRecord = allFieldNames.Contains("state") ? (dataReader["state"].ToString() == "2") : false;

                            //
                            // Check for Value Validity
                            //
                            foreach (var fieldName in validateFieldValues)
                            {
                                // Skips any field whose read already threw in this row, so one bad
                                // value produces one message instead of a second failure on the
                                // typed Get call.
                                if (failedValueFields.Contains(fieldName.Value))
                                    continue;

                                // The rule checks inside each case are evaluated again for every
                                // row. A rule's outcome is read when the row is processed, not
                                // once when the lists are built.
                                switch (fieldName.Value)
                                {
                                    // The id column must be non-null and non-zero.
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue))
                                        {
                                            // A null value is caught first, so GetInt32Safe is
                                            // only called on a non-null value. A 0 is treated the
                                            // same as empty.
                                            if (dataReader.IsDBNull(fieldName.Key) || dataReader.GetInt32Safe(fieldName.Key) == 0)
                                            {
                                                // deletedRecord is true only when the table has a
                                                // state column and that column's text is exactly
                                                // "2". For such rows, an empty required value is
                                                // reported as a warning instead of an error.
                                                if (deletedRecord)
                                                    HealthCheckerFeedback.LogTableWarning("zpubhist", dataReader, "Field '" + "zpubhist" + "." + fieldName.Value + "' value is empty but should have a value", "id", "Unique ID", showColumnHeader);
                                                else
                                                    HealthCheckerFeedback.LogTableError("zpubhist", dataReader, "Field '" + "zpubhist" + "." + fieldName.Value + "' value is empty but should have a value", "id", "Unique ID", showColumnHeader);

                                                // After the first message, later messages in this
                                                // scan are logged without a column header.
                                                showColumnHeader = false;
                                            }
                                        }

                                        break;

                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue))
                                        {
                                            // A null date or one equal to VariantBlankDate is
                                            // treated as empty. Any other date passes this check,
                                            // even one already flagged by the date range loop.
                                            if (dataReader.IsDBNull(fieldName.Key) || dataReader.GetDateTime(fieldName.Key) == VariantBlankDate)
                                            {
                                                if (deletedRecord)
                                                    HealthCheckerFeedback.LogTableWarning("zpubhist", dataReader, "Field '" + "zpubhist" + "." + fieldName.Value + "' value is empty but should have a value", "id", "Unique ID", showColumnHeader);
                                                else
                                                    HealthCheckerFeedback.LogTableError("zpubhist", dataReader, "Field '" + "zpubhist" + "." + fieldName.Value + "' value is empty but should have a value", "id", "Unique ID", showColumnHeader);

                                                showColumnHeader = false;
                                            }
                                        }

                                        break;

                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue))
                                        {
                                            // This uses the same empty-date rule as datecreated,
                                            // applied to datemodified.
                                            if (dataReader.IsDBNull(fieldName.Key) || dataReader.GetDateTime(fieldName.Key) == VariantBlankDate)
                                            {
                                                if (deletedRecord)
                                                    HealthCheckerFeedback.LogTableWarning("zpubhist", dataReader, "Field '" + "zpubhist" + "." + fieldName.Value + "' value is empty but should have a value", "id", "Unique ID", showColumnHeader);
                                                else
                                                    HealthCheckerFeedback.LogTableError("zpubhist", dataReader, "Field '" + "zpubhist" + "." + fieldName.Value + "' value is empty but should have a value", "id", "Unique ID", showColumnHeader);

                                                showColumnHeader = false;
                                            }
                                        }

                                        break;

                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue))
                                        {
                                            // A null or zero state counts as empty. Because
                                            // deletedRecord needs the state text to be "2", a row
                                            // caught here never has deletedRecord set, so this
                                            // check always logs an error.
                                            if (dataReader.IsDBNull(fieldName.Key) || dataReader.GetInt16Safe(fieldName.Key) == 0)
                                            {
                                                if (deletedRecord)
                                                    HealthCheckerFeedback.LogTableWarning("zpubhist", dataReader, "Field '" + "zpubhist" + "." + fieldName.Value + "' value is empty but should have a value", "id", "Unique ID", showColumnHeader);
                                                else
                                                    HealthCheckerFeedback.LogTableError("zpubhist", dataReader, "Field '" + "zpubhist" + "." + fieldName.Value + "' value is empty but should have a value", "id", "Unique ID", showColumnHeader);

                                                showColumnHeader = false;
                                            }
                                        }

                                        break;

                                    // zh_appcode is a text code checked against a fixed set. A
                                    // null value is not reported.
                                    case "zh_appcode":
                                        if (DoCheckRule(HealthCheckerRuleTypes.UnrecognizedCodeKey))
                                        {
                                            if (!dataReader.IsDBNull(fieldName.Key))
                                            {
                                                string code = dataReader.GetStringSafe(fieldName.Key);
                                                // The comparison is plain string equality on
                                                // whatever GetStringSafe returns, so case and any
                                                // extra characters matter. For example, "p" or "PS"
                                                // is reported and "P" is not.
                                                if (code != "P" && code != "S" && code != "W")
                                                {
                                                    // An unrecognized code is only a warning.
                                                    // ToKeyDisplayText formats the stored code for the
                                                    // message.
                                                    HealthCheckerFeedback.LogTableWarning("zpubhist", dataReader, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field '" + "zpubhist" + "." + fieldName.Value + "'. Recognized codes are 'P, S, W'", "id", "Unique ID", showColumnHeader);
                                                    showColumnHeader = false;
                                                }
                                            }
                                        }

                                        break;

                                    // zh_function has both a code-set check and a range check. A
                                    // single value can trigger one, both or neither.
                                    case "zh_function":
                                        if (DoCheckRule(HealthCheckerRuleTypes.UnrecognizedCodeKey))
                                        {
                                            if (!dataReader.IsDBNull(fieldName.Key))
                                            {
                                                decimal code = dataReader.GetDecimalSafe(fieldName.Key);
                                                // Only 1, 2, 3 and 4 are recognized. For example, 5
                                                // gives this warning but passes both range checks,
                                                // because it lies between -9 and 99.
                                                if (code != 1 && code != 2 && code != 3 && code != 4)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zpubhist", dataReader, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field '" + "zpubhist" + "." + fieldName.Value + "'. Recognized codes are '1, 2, 3, 4'", "id", "Unique ID", showColumnHeader);
                                                    showColumnHeader = false;
                                                }
                                            }
                                        }

                                        // In the range checks, a zero value is skipped before
                                        // FieldValueIsLess or FieldValueIsGreater is called, so
                                        // zero is never reported here whatever the bounds.
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMin))
                                        {
                                            if (!dataReader.IsDBNull(fieldName.Key))
                                            {
                                                decimal val = dataReader.GetDecimalSafe(fieldName.Key);
                                                decimal min = -9;

                                                // The column ordinal and min are passed to
                                                // FieldValueIsLess, and val is used only for the
                                                // zero test and the message. For example, -12 is
                                                // reported as below -9.
                                                if (val != 0 && dataReader.FieldValueIsLess(fieldName.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zpubhist", dataReader, string.Format("Field {0} value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", "'" + "zpubhist" + "." + fieldName.Value + "'", val, min), "id", "Unique ID", showColumnHeader);
                                                    showColumnHeader = false;
                                                }

                                            }
                                        }

                                        // The upper bound here is 99. For example, 150 gives an
                                        // error here as well as the unrecognized-code warning
                                        // above.
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMax))
                                        {
                                            if (!dataReader.IsDBNull(fieldName.Key))
                                            {
                                                decimal val = dataReader.GetDecimalSafe(fieldName.Key);
                                                decimal max = 99;

                                                if (val != 0 && dataReader.FieldValueIsGreater(fieldName.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zpubhist", dataReader, string.Format("Field {0} value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", "'" + "zpubhist" + "." + fieldName.Value + "'", val, max), "id", "Unique ID", showColumnHeader);
                                                    showColumnHeader = false;
                                                }

                                            }
                                        }

                                        break;

                                    // zh_pubdest accepts the codes 1, 2 and 3, and the range
                                    // checks allow 0 to 9.
                                    case "zh_pubdest":
                                        if (DoCheckRule(HealthCheckerRuleTypes.UnrecognizedCodeKey))
                                        {
                                            if (!dataReader.IsDBNull(fieldName.Key))
                                            {
                                                decimal code = dataReader.GetDecimalSafe(fieldName.Key);
                                                // For example, 7 gives only the unrecognized-code
                                                // warning. 12 gives that warning and a
                                                // greater-than-maximum error, and -1 gives the
                                                // warning and a less-than-minimum error.
                                                if (code != 1 && code != 2 && code != 3)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zpubhist", dataReader, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field '" + "zpubhist" + "." + fieldName.Value + "'. Recognized codes are '1, 2, 3'", "id", "Unique ID", showColumnHeader);
                                                    showColumnHeader = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMin))
                                        {
                                            if (!dataReader.IsDBNull(fieldName.Key))
                                            {
                                                decimal val = dataReader.GetDecimalSafe(fieldName.Key);
                                                // Because zero is skipped by the val != 0 test, a
                                                // minimum of 0 only catches negative values.
                                                decimal min = 0;

                                                if (val != 0 && dataReader.FieldValueIsLess(fieldName.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zpubhist", dataReader, string.Format("Field {0} value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", "'" + "zpubhist" + "." + fieldName.Value + "'", val, min), "id", "Unique ID", showColumnHeader);
                                                    showColumnHeader = false;
                                                }

                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMax))
                                        {
                                            if (!dataReader.IsDBNull(fieldName.Key))
                                            {
                                                decimal val = dataReader.GetDecimalSafe(fieldName.Key);
                                                decimal max = 9;

                                                if (val != 0 && dataReader.FieldValueIsGreater(fieldName.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zpubhist", dataReader, string.Format("Field {0} value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", "'" + "zpubhist" + "." + fieldName.Value + "'", val, max), "id", "Unique ID", showColumnHeader);
                                                    showColumnHeader = false;
                                                }

                                            }
                                        }

                                        break;

                                    // zh_level has range checks only, allowing 0 to 9, and it has
                                    // no code-set check.
                                    case "zh_level":
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMin))
                                        {
                                            if (!dataReader.IsDBNull(fieldName.Key))
                                            {
                                                decimal val = dataReader.GetDecimalSafe(fieldName.Key);
                                                decimal min = 0;

                                                // For example, -3 is reported as below 0 and 10 as
                                                // above 9, while 0 to 9 pass.
                                                if (val != 0 && dataReader.FieldValueIsLess(fieldName.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zpubhist", dataReader, string.Format("Field {0} value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", "'" + "zpubhist" + "." + fieldName.Value + "'", val, min), "id", "Unique ID", showColumnHeader);
                                                    showColumnHeader = false;
                                                }

                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMax))
                                        {
                                            if (!dataReader.IsDBNull(fieldName.Key))
                                            {
                                                decimal val = dataReader.GetDecimalSafe(fieldName.Key);
                                                decimal max = 9;

                                                if (val != 0 && dataReader.FieldValueIsGreater(fieldName.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zpubhist", dataReader, string.Format("Field {0} value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", "'" + "zpubhist" + "." + fieldName.Value + "'", val, max), "id", "Unique ID", showColumnHeader);
                                                    showColumnHeader = false;
                                                }

                                            }
                                        }

                                        break;

                                    // zh_balance uses bounds that are not symmetric: twelve nines
                                    // below zero and thirteen nines above. Values outside them are
                                    // logged as warnings about the expected range, not as errors.
                                    case "zh_balance":
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMin))
                                        {
                                            if (!dataReader.IsDBNull(fieldName.Key))
                                            {
                                                decimal val = dataReader.GetDecimalSafe(fieldName.Key);
                                                decimal min = -999999999999;

                                                // For example, -1000000000000 is one below the
                                                // minimum and gives a warning. 0 is never checked.
                                                if (val != 0 && dataReader.FieldValueIsLess(fieldName.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zpubhist", dataReader, string.Format("Field {0} value '{1}' is less than the expected minimum value '{2}' for this field", "'" + "zpubhist" + "." + fieldName.Value + "'", val, min), "id", "Unique ID", showColumnHeader);
                                                    showColumnHeader = false;
                                                }

                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMax))
                                        {
                                            if (!dataReader.IsDBNull(fieldName.Key))
                                            {
                                                decimal val = dataReader.GetDecimalSafe(fieldName.Key);
                                                decimal max = 9999999999999;

                                                if (val != 0 && dataReader.FieldValueIsGreater(fieldName.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zpubhist", dataReader, string.Format("Field {0} value '{1}' is greater than the expected maximum value '{2}' for this field", "'" + "zpubhist" + "." + fieldName.Value + "'", val, max), "id", "Unique ID", showColumnHeader);
                                                    showColumnHeader = false;
                                                }

                                            }
                                        }

                                        break;

                                    // zh_schid out-of-range values are errors. The minimum is
                                    // -999999999 and the maximum is 9999999999.
                                    case "zh_schid":
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMin))
                                        {
                                            if (!dataReader.IsDBNull(fieldName.Key))
                                            {
                                                decimal val = dataReader.GetDecimalSafe(fieldName.Key);
                                                decimal min = -999999999;

                                                // For example, -1000000000 is logged as below the
                                                // minimum, while -999999999 itself passes.
                                                if (val != 0 && dataReader.FieldValueIsLess(fieldName.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zpubhist", dataReader, string.Format("Field {0} value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", "'" + "zpubhist" + "." + fieldName.Value + "'", val, min), "id", "Unique ID", showColumnHeader);
                                                    showColumnHeader = false;
                                                }

                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMax))
                                        {
                                            if (!dataReader.IsDBNull(fieldName.Key))
                                            {
                                                decimal val = dataReader.GetDecimalSafe(fieldName.Key);
                                                decimal max = 9999999999;

                                                if (val != 0 && dataReader.FieldValueIsGreater(fieldName.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zpubhist", dataReader, string.Format("Field {0} value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", "'" + "zpubhist" + "." + fieldName.Value + "'", val, max), "id", "Unique ID", showColumnHeader);
                                                    showColumnHeader = false;
                                                }

                                            }
                                        }

                                        break;

                                    // zh_status is a single text code that must be one of F, L, P,
                                    // R, S or T, compared as exact strings. A null value is not
                                    // reported.
                                    case "zh_status":
                                        if (DoCheckRule(HealthCheckerRuleTypes.UnrecognizedCodeKey))
                                        {
                                            if (!dataReader.IsDBNull(fieldName.Key))
                                            {
                                                string code = dataReader.GetStringSafe(fieldName.Key);
                                                if (code != "F" && code != "L" && code != "P" && code != "R" && code != "S" && code != "T")
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zpubhist", dataReader, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field '" + "zpubhist" + "." + fieldName.Value + "'. Recognized codes are 'F, L, P, R, S, T'", "id", "Unique ID", showColumnHeader);
                                                    showColumnHeader = false;
                                                }
                                            }
                                        }

                                        break;

                                    // zh_value1 uses the same bounds and warning severity as
                                    // zh_balance.
                                    case "zh_value1":
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMin))
                                        {
                                            if (!dataReader.IsDBNull(fieldName.Key))
                                            {
                                                decimal val = dataReader.GetDecimalSafe(fieldName.Key);
                                                decimal min = -999999999999;

                                                // Like the other range checks, zero skips the
                                                // comparison entirely, and only a non-null non-zero
                                                // value is passed to FieldValueIsLess.
                                                if (val != 0 && dataReader.FieldValueIsLess(fieldName.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zpubhist", dataReader, string.Format("Field {0} value '{1}' is less than the expected minimum value '{2}' for this field", "'" + "zpubhist" + "." + fieldName.Value + "'", val, min), "id", "Unique ID", showColumnHeader);
                                                    showColumnHeader = false;
                                                }

                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMax))
                                        {
                                            if (!dataReader.IsDBNull(fieldName.Key))
                                            {
                                                decimal val = dataReader.GetDecimalSafe(fieldName.Key);
                                                decimal max = 9999999999999;

                                                if (val != 0 && dataReader.FieldValueIsGreater(fieldName.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zpubhist", dataReader, string.Format("Field {0} value '{1}' is greater than the expected maximum value '{2}' for this field", "'" + "zpubhist" + "." + fieldName.Value + "'", val, max), "id", "Unique ID", showColumnHeader);
                                                    showColumnHeader = false;
                                                }

                                            }
                                        }

                                        break;


                                    default:
                                        break;
                                }
                            }
                        }

                        // Closing the reader here ends the full-table read before the duplicate
                        // and orphan phases each open their own reader.
                        dataReader.Close();
                        dataReader = null;
                    }
                
                    // Closes the invalid-values timing. It runs even if the reader was null or the
                    // loop stopped on cancellation.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zpubhist,Summary,Invalid values");
                }

                // 
                // Check Duplicates
                //
                if (DoCheckRule(HealthCheckerRuleTypes.FindDuplicatedRows))
                {
                    // The start time is logged before the cancellation and column checks, so the
                    // duplicate phase is timed even when it does no work.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zpubhist,Summary,Duplicates");
                    // Without an id column there is nothing to group on, so the duplicate query is
                    // not run.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && allFieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Returns one row per id value that occurs more than once, not one row per
                        // duplicated record. For example, id 42 on three rows gives a single
                        // message.
                        SqlDataReader dupReader = Database.GetDataReader("SELECT [id], count(*) FROM [zpubhist] GROUP BY [id] HAVING count(*) > 1", "zpubhist", "");

                        if (dupReader != null)
                        {
                            int dupCount = 0;

                            // This loop does not check for cancellation; once started, it reads
                            // every duplicate group.
                            while (dupReader.Read())
                            {
                                // The header flag is true for the first message and again each
                                // time dupCount wraps back to 0.
                                HealthCheckerFeedback.LogTableError("zpubhist", dupReader, "Duplicate values '" + dupReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", dupCount == 0);

                                // dupCount goes back to 0 after 100000 messages, so the 100001st
                                // message gets a fresh header. The same rule applies every 100000
                                // messages after that.
                                if (++dupCount == 100000) dupCount = 0;
                            }

                            dupReader.Close();
                            dupReader = null;
                        }
                    }

                    // This end time pairs with the start logged at the top of the duplicate phase,
                    // whatever path the phase took.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zpubhist,Summary,Duplicates");
                }

                // 
                // Check Required Relationships
                //
                if (DoCheckRule(HealthCheckerRuleTypes.FindOrphanRows))
                {
                    //Child Table:  zpubhist
                    //Parent Table: sname
                    //Join Clause:  child.[zh_appcode] = 'S' AND child.[zh_function] = (1) AND SUBSTRING(child.[zh_keyfield], 1, 8) = parent.[sn_account]
                    //Where Clause: child.[zh_appcode] = 'S' AND child.[zh_function] = (1)
                    //
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && allFieldNames.Contains("zh_appcode") && allFieldNames.Contains("zh_function") && allFieldNames.Contains("zh_keyfield"))
                    {
                        // This start time pairs with the end logged at the close of the block.
                        // That end is logged even when sname has no sn_account column.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.zpubhist,sname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The parent table's columns are looked up fresh. The join below runs only
                        // if the key column it needs exists.
                        string[] parentTableFieldNames = Database.GetAllFieldNames("sname", "zpubhist");

                        if (parentTableFieldNames.Contains("sn_account"))
                        {
                            // The LEFT OUTER JOIN with parent.[sn_account] null keeps only child
                            // rows that have no match. Only the first 8 characters of zh_keyfield
                            // are compared, so "CUST0001XYZ" is matched against "CUST0001". The
                            // final WHERE limits the check to rows where zh_appcode is 'S' and
                            // zh_function is 1.
                            SqlDataReader orphanReader = Database.GetDataReader("SELECT child.* FROM [zpubhist] child LEFT OUTER JOIN [sname] parent on child.[zh_appcode] = 'S' and child.[zh_function] = (1) and SUBSTRING(child.[zh_keyfield], 1, 8) = parent.[sn_account] where parent.[sn_account] is null and (child.[zh_appcode] <> '' or child.[zh_function] <> (0) or SUBSTRING(child.[zh_keyfield], 1, 8) <> '') and (child.[zh_appcode] = 'S' and child.[zh_function] = (1))", "zpubhist", "");

                            if (orphanReader != null)
                            {
                                int orphanCount = 0;

                                while (orphanReader.Read())
                                {
                                    // The foreign key is shown as its three join parts joined by
                                    // "|". PadRight(255) makes sure Substring(0, 8) always has
                                    // eight characters: a NULL key gives an empty string that pads
                                    // to spaces, and "AB12" becomes "AB12" followed by four
                                    // spaces.
                                    HealthCheckerFeedback.LogTableError("zpubhist", orphanReader, "Referential integrity issue. No matching record can be found in 'sname' for foreign key '" + orphanReader["zh_appcode"].ToKeyDisplayText() + "|" + orphanReader["zh_function"].ToKeyDisplayText() + "|" + orphanReader["zh_keyfield"].ToString().PadRight(255).Substring(0, 8).ToKeyDisplayText() + "'", "id", "Unique ID", orphanCount == 0);

                                    // As in the duplicate phase, the column header is repeated
                                    // after every 100000 orphan messages.
                                    if (++orphanCount == 100000) orphanCount = 0;
                                }

                                // The reader is closed before the wname check opens its own
                                // reader.
                                orphanReader.Close();
                                orphanReader = null;
                            }
                        }

                        // This end time is logged only inside the column-existence guard, so it
                        // pairs with the start time of the same block.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.zpubhist,sname,Orphans");
                    }

                    //Child Table:  zpubhist
                    //Parent Table: wname
                    //Join Clause:  SUBSTRING(child.[zh_keyfield], 1, 8) = parent.[wn_ref] AND child.[zh_appcode] = 'W' AND child.[zh_function] = (3)
                    //Where Clause: child.[zh_appcode] = 'W' AND child.[zh_function] = (3)
                    //
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && allFieldNames.Contains("zh_keyfield") && allFieldNames.Contains("zh_appcode") && allFieldNames.Contains("zh_function"))
                    {
                        // Same pattern as the sname check, but this one covers rows with
                        // zh_appcode 'W' and zh_function 3, matched against wname.wn_ref.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.zpubhist,wname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // If wname has no wn_ref column, the orphan query is skipped. The start
                        // and end times are still logged.
                        string[] parentTableFieldNames = Database.GetAllFieldNames("wname", "zpubhist");

                        if (parentTableFieldNames.Contains("wn_ref"))
                        {
                            // Only rows with zh_appcode 'W' and zh_function 3 are tested. The
                            // first 8 characters of zh_keyfield must equal wn_ref for a row to
                            // count as matched.
                            SqlDataReader orphanReader = Database.GetDataReader("SELECT child.* FROM [zpubhist] child LEFT OUTER JOIN [wname] parent on SUBSTRING(child.[zh_keyfield], 1, 8) = parent.[wn_ref] and child.[zh_appcode] = 'W' and child.[zh_function] = (3) where parent.[wn_ref] is null and (SUBSTRING(child.[zh_keyfield], 1, 8) <> '' or child.[zh_appcode] <> '' or child.[zh_function] <> (0)) and (child.[zh_appcode] = 'W' and child.[zh_function] = (3))", "zpubhist", "");

                            if (orphanReader != null)
                            {
                                int orphanCount = 0;

                                while (orphanReader.Read())
                                {
                                    // The key parts appear in join-clause order, with the
                                    // truncated zh_keyfield first. The sname message puts it last.
                                    HealthCheckerFeedback.LogTableError("zpubhist", orphanReader, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + orphanReader["zh_keyfield"].ToString().PadRight(255).Substring(0, 8).ToKeyDisplayText() + "|" + orphanReader["zh_appcode"].ToKeyDisplayText() + "|" + orphanReader["zh_function"].ToKeyDisplayText() + "'", "id", "Unique ID", orphanCount == 0);

                                    // The header flag repeats after every 100000 messages, the
                                    // same as in the other loops.
                                    if (++orphanCount == 100000) orphanCount = 0;
                                }

                                orphanReader.Close();
                                orphanReader = null;
                            }
                        }
                        // Pairs with the wname start time above, whether or not the query ran.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.zpubhist,wname,Orphans");
                    }

                    

                    // Logs an overall orphan end time after both parent-table checks, whether
                    // either check ran or was skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zpubhist,Orphans");
                }
            }

            // Closes the phase opened at the start of the method. It runs on every path, including
            // when the table does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
