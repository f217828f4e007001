/*
 * Validates the wggact table as one logged phase of the company database health check, reporting
 * problems through HealthCheckerFeedback. When the table exists, it first builds three lists of
 * columns from the table's actual field names and the enabled rule types: fields to read safely,
 * date fields to range-check and fields to test for empty or out-of-range values. It then makes
 * one forward pass over every row with an OleDb reader, running those checks per row. Finally, it
 * runs a separate grouped query to report duplicate id values. Cancellation is polled between rows
 * and before the duplicate query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Each list is built only from columns that really exist, so a table missing a field just
        /// skips that check. The phase start and the final LogPhaseEnd are paired whether or not
        /// the table exists.
        /// </summary>
        private void ValidateTable_wggact()
        {
            HealthCheckerFeedback.LogPhaseStart("Table wggact", "wggact", "EE DPS Actions");

            if (Database.DoesTableExist("wggact"))
            {
                // The field-name array decides which checks run and is also the source of each
                // column's position for ordinal reads later on.
                string[] fieldNames = Database.GetAllFieldNames("wggact");
                // Despite its name, this list holds the fields whose raw value is read inside a
                // try block, so unreadable values are caught. It is gated by the Type1 rule, not
                // by a numeric check.
                List<string> numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.Type1_Unique_Values))
                {
                    if (fieldNames.Contains("id")) numericFields.Add("id");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.Type1_Unique_Values))
                {
                    if (fieldNames.Contains("wgc_state")) numericFields.Add("wgc_state");
                }

                // Each pair holds a reader ordinal and a field name. The ordinal is the field's
                // index plus one because the row query puts the recno column before all table
                // columns.
                List<KeyValuePair<int, string>> fieldsToCheckForRange = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.Type5_Date_Range_Check))
                {
                    if (fieldNames.Contains("datecreated")) fieldsToCheckForRange.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.Type5_Date_Range_Check))
                {
                    if (fieldNames.Contains("datemodified")) fieldsToCheckForRange.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.Type5_Date_Range_Check))
                {
                    if (fieldNames.Contains("wgc_effdt")) fieldsToCheckForRange.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wgc_effdt") + 1, "wgc_effdt"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.Type5_Date_Range_Check))
                {
                    if (fieldNames.Contains("sq_crdate")) fieldsToCheckForRange.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                }

                // Unlike the other two lists, this one is filled regardless of rules. The rule for
                // each field is checked per row inside the switch below, and wgc_state uses the
                // Type3 and Type4 rules rather than Type6.
                List<KeyValuePair<int, string>> fieldsToCheckForEmptyValues = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id")) fieldsToCheckForEmptyValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) fieldsToCheckForEmptyValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) fieldsToCheckForEmptyValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state")) fieldsToCheckForEmptyValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("wgc_state")) fieldsToCheckForEmptyValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wgc_state") + 1, "wgc_state"));

                // The scan runs only if at least one list is non-empty. Since the empty-value list
                // ignores rules, any table with one of those five columns is always scanned.
                if (numericFields.Count > 0 || fieldsToCheckForRange.Count > 0 || fieldsToCheckForEmptyValues.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    /* Check for invalid values i.e. incorrect decimals, bad dates, etc. */
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wggact,Summary,Invalid values");
                    // RecNo() is requested as the first column, which is why every ordinal below
                    // is offset by one. If the reader cannot be obtained, the whole scan is
                    // skipped, but the end time is still logged.
                    System.Data.OleDb.OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM wggact", "wggact", "");
                    if (reader != null)
                    {
                        // reportFirstLine starts true and is cleared after the first error logged
                        // by the read and empty-value checks, so only the first such report
                        // carries the true flag. The date-range checks always pass true.
                        int itemsProcessed = 0;
                        bool reportFirstLine = true;
                        int pass = 0;
                        string cellValue = String.Empty;
                        // Cancellation is tested before each Read, so a cancelled run stops at the
                        // next row boundary and still closes the reader.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Fields that could not be read in this row are collected here so the
                            // empty-value checks skip them instead of reading the same bad value
                            // again.
                            List<string> failedFieldNames = new List<string>();
                            /* Check numeric fields first. */
                            foreach (string fieldName in numericFields)
                            {
                                try
                                {
                                    cellValue = reader[fieldName].ToString();
                                }
                                catch (System.InvalidOperationException ioex)
                                {
                                    // An InvalidOperationException with this message is reported
                                    // as an oversize value; any other InvalidOperationException is
                                    // reported with its own message.
                                    if (ioex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wggact", reader, "Cannot read value from 'wggact." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", reportFirstLine);
                                    else
                                        HealthCheckerFeedback.LogTableError("wggact", reader, "Cannot read value from 'wggact." + fieldName + "'. Reason: " + ioex.Message + ".", "id", "Unique ID", reportFirstLine);
                                    // Only the InvalidOperationException path records the field as
                                    // failed. The general catch below logs the error without
                                    // adding it, so that field's empty-value check still runs for
                                    // the row.
                                    failedFieldNames.Add(fieldName);
                                    reportFirstLine = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("wggact", reader, "Cannot read value from 'wggact." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", reportFirstLine);
                                    reportFirstLine = false;
                                }

                                // The counter advances once per field read, not once per row. With
                                // both id and wgc_state listed, the batch message appears every
                                // 50,000 rows.
                                itemsProcessed++;
                                if (itemsProcessed == 100000)
                                {
                                    pass++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {pass}");
                                    itemsProcessed = 0;
                                }
                            }

                            /* Now check date fields for range. */
                            foreach (KeyValuePair<int, string> fieldToCheck in fieldsToCheckForRange)
                            {
                                // Null dates are skipped here; whether a null counts as empty is
                                // left to the empty-value checks.
                                if (!reader.IsDBNull(fieldToCheck.Key))
                                {
                                    // Only years before 1899 are examined. A year below 1753, the
                                    // lower limit of SQL Server's datetime type, is an error; for
                                    // example, 1700 is reported as invalid. Years from 1753
                                    // through 1898, such as 1800, get a warning.
                                    if (reader.GetDateTime(fieldToCheck.Key).Year < 1899)
                                    {
                                        DateTime dateFieldValue = reader.GetDateTime(fieldToCheck.Key);
                                        if (dateFieldValue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("wggact", reader, "Invalid date '" + dateFieldValue.ToString("dd/MM/yyyy") + "' in field '" + fieldToCheck.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("wggact", reader, "Suspect date '" + dateFieldValue.ToString("dd/MM/yyyy") + "' in field '" + fieldToCheck.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // A row whose state reads as "2" downgrades every empty-value finding
                            // below from an error to a warning. The state column is only touched
                            // when it exists, so tables without it never do this.
                            bool readingForCashbook = fieldNames.Contains("state") && reader["state"].ToString() == "2";
                            /* Finally, check fields for empty values. */
                            foreach (KeyValuePair<int, string> fieldToCheck in fieldsToCheckForEmptyValues)
                            {
                                // This skips a field whose value already failed to read in this
                                // row, so one bad cell is not reported twice.
                                if (failedFieldNames.Contains(fieldToCheck.Value))
                                    continue;
                                switch (fieldToCheck.Value)
                                {
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Type6_Empty_Values_Check))
                                        {
                                            // Because && binds tighter than ||, a null id is
                                            // always flagged, but a zero id is flagged only when
                                            // this is not a pre-migration check.
                                            if (reader.IsDBNull(fieldToCheck.Key) || reader.GetDecimalSafe(fieldToCheck.Key) == 0.00M && !this.IsPreMigrationHealthCheck)
                                            {
                                                if (readingForCashbook)
                                                    HealthCheckerFeedback.LogTableWarning("wggact", reader, "Field 'wggact.id' value is empty but should have a value", "id", "Unique ID", reportFirstLine);
                                                else
                                                    HealthCheckerFeedback.LogTableError("wggact", reader, "Field 'wggact.id' value is empty but should have a value", "id", "Unique ID", reportFirstLine);
                                                reportFirstLine = false;
                                            }
                                        }
                                        break;
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Type6_Empty_Values_Check))
                                        {
                                            // A date counts as empty if it is null or equals
                                            // VariantBlankDate, the value the checker treats as a
                                            // blank date.
                                            if (reader.IsDBNull(fieldToCheck.Key) || reader.GetDateTime(fieldToCheck.Key) == this.VariantBlankDate)
                                            {
                                                if (readingForCashbook)
                                                    HealthCheckerFeedback.LogTableWarning("wggact", reader, "Field 'wggact.datecreated' value is empty but should have a value", "id", "Unique ID", reportFirstLine);
                                                else
                                                    HealthCheckerFeedback.LogTableError("wggact", reader, "Field 'wggact.datecreated' value is empty but should have a value", "id", "Unique ID", reportFirstLine);
                                                reportFirstLine = false;
                                            }
                                        }
                                        break;
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Type6_Empty_Values_Check))
                                        {
                                            if (reader.IsDBNull(fieldToCheck.Key) || reader.GetDateTime(fieldToCheck.Key) == this.VariantBlankDate)
                                            {
                                                if (readingForCashbook)
                                                    HealthCheckerFeedback.LogTableWarning("wggact", reader, "Field 'wggact.datemodified' value is empty but should have a value", "id", "Unique ID", reportFirstLine);
                                                else
                                                    HealthCheckerFeedback.LogTableError("wggact", reader, "Field 'wggact.datemodified' value is empty but should have a value", "id", "Unique ID", reportFirstLine);
                                                reportFirstLine = false;
                                            }
                                        }
                                        break;
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Type6_Empty_Values_Check))
                                        {
                                            // Here state is read as a 16-bit integer, and both
                                            // null and 0 count as empty. The readingForCashbook
                                            // test above compares its text form with "2".
                                            if (reader.IsDBNull(fieldToCheck.Key) || reader.GetInt16Safe(fieldToCheck.Key) == 0)
                                            {
                                                if (readingForCashbook)
                                                    HealthCheckerFeedback.LogTableWarning("wggact", reader, "Field 'wggact.state' value is empty but should have a value", "id", "Unique ID", reportFirstLine);
                                                else
                                                    HealthCheckerFeedback.LogTableError("wggact", reader, "Field 'wggact.state' value is empty but should have a value", "id", "Unique ID", reportFirstLine);
                                                reportFirstLine = false;
                                            }
                                        }
                                        break;
                                    case "wgc_state":
                                        // The Type3 rule enforces the lower bound of 0 on
                                        // wgc_state. A stored -1 is reported as below the minimum,
                                        // while 0 and null pass.
                                        if (DoCheckRule(HealthCheckerRuleTypes.Type3_State_Check))
                                        {
                                            if (!reader.IsDBNull(fieldToCheck.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(fieldToCheck.Key);
                                                decimal minValue = 0.00M;
                                                // Zero is excluded before the comparison, so only
                                                // non-zero values are compared with the minimum.
                                                if (fieldValue != 0.00M && reader.FieldValueIsLess(fieldToCheck.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wggact", reader, $"Field 'wggact.wgc_state' value '{fieldValue}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Unique ID", reportFirstLine);
                                                    reportFirstLine = false;
                                                }
                                            }
                                        }
                                        // The Type4 rule enforces the upper bound of 9. For
                                        // example, a stored 12 is reported as above the maximum,
                                        // and any value from 1 to 9 passes. Zero is again
                                        // excluded, so a row is never checked against either bound
                                        // when its value is zero.
                                        if (DoCheckRule(HealthCheckerRuleTypes.Type4_Value_Range_Check))
                                        {
                                            if (!reader.IsDBNull(fieldToCheck.Key))
                                            {
                                                decimal fieldValue = reader.GetDecimalSafe(fieldToCheck.Key);
                                                decimal maxValue = 9.00M;
                                                if (fieldValue != 0.00M && reader.FieldValueIsGreater(fieldToCheck.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wggact", reader, $"Field 'wggact.wgc_state' value '{fieldValue}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Unique ID", reportFirstLine);
                                                    reportFirstLine = false;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        // Closing the reader here ends the single pass before the duplicate query
                        // opens a second reader on the same table.
                        reader.Close();
                        reader = null;
                    }
                    // The end time is logged even when the reader was null or the scan was
                    // cancelled, so the start and end timing entries always pair up.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wggact,Summary,Invalid values");
                }

                /* Check for duplicate ids */
                if (DoCheckRule(HealthCheckerRuleTypes.Type7_Duplicate_Values_Check))
                {
                    // The timing entries bracket the duplicate step whenever its rule is enabled,
                    // even if the conditions below skip the query.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wggact,Summary,Duplicates");
                    // Duplicate ids are not checked in a pre-migration run, and this matches the
                    // zero-id leniency above. The check also stops when the run is cancelled or
                    // the table has no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !this.IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each row returned is one id value that occurs more than once, so a value
                        // present three times is reported once, not three times.
                        System.Data.OleDb.OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM wggact GROUP BY id HAVING count(*) > 1", "wggact", "");
                        if (reader != null)
                        {
                            int itemsProcessed = 0;

                            // This loop does not poll cancellation; it reads every duplicate group
                            // the query returns.
                            while (reader.Read())
                            {
                                // The first-line flag is true for the first reported duplicate.
                                // Because the counter wraps to zero after 100,000 groups, the flag
                                // is also true again at the start of each later block of 100,000.
                                HealthCheckerFeedback.LogTableError("wggact", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", itemsProcessed == 0);
                                itemsProcessed++;
                                if (itemsProcessed == 100000) itemsProcessed = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wggact,Summary,Duplicates");
                }
            }
            // The phase ends on every path, including when the table is absent and only the start
            // was logged.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
