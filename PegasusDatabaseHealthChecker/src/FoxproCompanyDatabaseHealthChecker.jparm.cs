/*
 * Validates the jparm table row by row and reports bad values through HealthCheckerFeedback.
 * ValidateTable_jparm first reads the table's field names and builds lists that pair each existing
 * column with the checks that apply to it. It then streams every row through one OleDb reader,
 * running read checks, old-date checks, empty-value checks, numeric range checks and a code-list
 * check, and finally runs a grouped query to find repeated id values. Which checks run depends on
 * DoCheckRule for each rule type, on IsPreMigrationHealthCheck and on the column actually
 * existing. The cancellation flag on HealthCheckerFeedback.Result stops both the row scan and the
 * duplicate query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {


        /// <summary>
        /// Logs the phase start, and then only checks columns that exist in the table, so a table
        /// with fewer columns is checked without failing. LogPhaseEnd runs at the end even when the
        /// table is missing, so start and end always pair up.
        /// </summary>
        private void ValidateTable_jparm()
        {
            // Opens the feedback phase that the LogPhaseEnd call at the bottom of the method
            // closes.
            HealthCheckerFeedback.LogPhaseStart("Table jparm", "jparm", "Parameters");
            if (Database.DoesTableExist("jparm"))
            {
                // The field-name array serves two purposes: Contains decides which checks apply,
                // and GetArrayIndex gives each column's position for the ordinal-based reads
                // further down.
                string[] allFields = Database.GetAllFieldNames("jparm", "");
                // Holds columns whose raw value is read once per row to see whether the provider
                // can convert it at all. A column is added only when the Mandatory rule is enabled
                // and the column exists, so with that rule off this list stays empty.
                List<string> mandatoryIntegerFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory) && allFields.Contains("id")) mandatoryIntegerFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory) && allFields.Contains("jp_tperiod")) mandatoryIntegerFields.Add("jp_tperiod");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory) && allFields.Contains("jp_periods")) mandatoryIntegerFields.Add("jp_periods");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory) && allFields.Contains("jp_year")) mandatoryIntegerFields.Add("jp_year");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory) && allFields.Contains("jp_maxhrs")) mandatoryIntegerFields.Add("jp_maxhrs");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory) && allFields.Contains("jp_invmeth")) mandatoryIntegerFields.Add("jp_invmeth");

                // Pairs each audit date column with its reader ordinal. The ordinal is the array
                // index plus one because the scan query puts a recno column before the table's own
                // columns. For example, if datecreated is at index 3 in allFields, the reader
                // reads it at ordinal 4. These entries are added only when the Sanity rule is
                // enabled.
                List<KeyValuePair<int, string>> integerFieldsWithDates = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.Sanity) && allFields.Contains("datecreated")) integerFieldsWithDates.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.Sanity) && allFields.Contains("datemodified")) integerFieldsWithDates.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.Sanity) && allFields.Contains("sq_crdate")) integerFieldsWithDates.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.Sanity) && allFields.Contains("sq_amdate")) integerFieldsWithDates.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));

                // Unlike the two lists above, this list is filled without checking any rule. Each
                // case in the switch below checks its own rule before doing anything, so a column
                // can be listed here and still go unchecked.
                List<KeyValuePair<int, string>> uniqueIntegerFields = new List<KeyValuePair<int, string>>();
                if (allFields.Contains("id")) uniqueIntegerFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("id") + 1, "id"));
                if (allFields.Contains("datecreated")) uniqueIntegerFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (allFields.Contains("datemodified")) uniqueIntegerFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (allFields.Contains("state")) uniqueIntegerFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("state") + 1, "state"));
                if (allFields.Contains("jp_tperiod")) uniqueIntegerFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("jp_tperiod") + 1, "jp_tperiod"));
                if (allFields.Contains("jp_periods")) uniqueIntegerFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("jp_periods") + 1, "jp_periods"));
                if (allFields.Contains("jp_year")) uniqueIntegerFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("jp_year") + 1, "jp_year"));
                if (allFields.Contains("jp_maxhrs")) uniqueIntegerFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("jp_maxhrs") + 1, "jp_maxhrs"));
                if (allFields.Contains("jp_invmeth")) uniqueIntegerFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("jp_invmeth") + 1, "jp_invmeth"));

                // The scan runs only if at least one list has work to do. The third list is filled
                // whenever any of its columns exist, so in practice the scan is skipped only when
                // none of those columns are present.
                if (mandatoryIntegerFields.Count > 0 ||
                    integerFieldsWithDates.Count > 0 ||
                    uniqueIntegerFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // Starts a timer under the same key that LogEndTime uses after the scan. Both
                    // calls run whether or not a reader was obtained.
                    HealthCheckerFeedback.LogStartTime(string.Format("DHC.Table.{0},Summary,Invalid values", "jparm"));

                    // RecNo() adds the physical record number as the first column, which is why
                    // every stored ordinal is shifted by one. Named lookups such as
                    // reader["state"] are not affected by the shift.
                    System.Data.OleDb.OleDbDataReader invalidValuesDataReader = Database.GetDataReader(string.Format("SELECT RecNo() as recno, * FROM {0}", "jparm"), "jparm", "");
                    // A null reader skips the scan entirely, but the end time below is still
                    // logged.
                    if (invalidValuesDataReader != null)
                    {
                        // These counters only drive the progress messages. They do not limit how
                        // many rows are read.
                        int batchRecordCount = 0;
                        // Passed as the last argument of most LogTable calls. It is true until the
                        // first issue of the scan is logged and false after that, and the variable
                        // is shared by the read, empty-value and range checks.
                        bool tableHeaderLogged = true;
                        int overMillionResultCount = 0;
                        // Receives the raw value only so that the provider is made to convert it.
                        // Conversion failures surface as exceptions in the catch blocks below.
                        string errorValue = string.Empty;
                        // Cancellation is checked before each Read, so a cancel request takes
                        // effect at the next row boundary and never in the middle of a row.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled && invalidValuesDataReader.Read()))
                        {
                            // Collects, for the current row only, the columns whose value could
                            // not be read. The unique-field loop later skips them.
                            List<string> processedFields = new List<string>();
                            bool warnOnly;

                            foreach (string fieldName in mandatoryIntegerFields)
                            {
                                try
                                {
                                    errorValue = invalidValuesDataReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The provider's message prefix is used to single out decimal
                                    // overflow, which gets a clearer explanation. Any other
                                    // InvalidOperationException is reported with its own message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("jparm", invalidValuesDataReader, "Cannot read value from 'jparm." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", tableHeaderLogged);
                                    else
                                        HealthCheckerFeedback.LogTableError("jparm", invalidValuesDataReader, "Cannot read value from 'jparm." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", tableHeaderLogged);
                                    // Marking the column stops the later range and empty checks
                                    // from reading the same bad value again for this row. Other
                                    // columns in the row are still checked.
                                    processedFields.Add(fieldName);
                                    tableHeaderLogged = false;
                                }
                                catch (Exception ex)
                                {
                                    // General exceptions are logged too, but the column is not
                                    // added to processedFields, so the later checks will still try
                                    // to read it.
                                    HealthCheckerFeedback.LogTableError("jparm", invalidValuesDataReader, "Cannot read value from 'jparm." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", tableHeaderLogged);
                                    tableHeaderLogged = false;
                                }

                                // This counter goes up once per mandatory field read, not once per
                                // row. With all six mandatory columns present it reaches 100000
                                // partway through row 16667, at which point a batch message is
                                // logged and the count restarts.
                                batchRecordCount++;
                                if (batchRecordCount == 100000)
                                {
                                    overMillionResultCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", overMillionResultCount));
                                    batchRecordCount = 0;
                                }
                            }

                            // Runs only for date columns that were added under the Sanity rule.
                            foreach (KeyValuePair<int, string> dateField in integerFieldsWithDates)
                            {
                                // A null date is skipped. Any year before 1899 triggers one of two
                                // reports: a year of 1700 gives an error, and a year of 1850 gives
                                // a "suspect date" warning.
                                if (!invalidValuesDataReader.IsDBNull(dateField.Key) && invalidValuesDataReader.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    DateTime dateValue = invalidValuesDataReader.GetDateTime(dateField.Key);
                                    // These messages always pass true as the last argument, and
                                    // they do not change tableHeaderLogged.
                                    if (dateValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("jparm", invalidValuesDataReader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("jparm", invalidValuesDataReader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // When the state column exists and holds 2, the empty-value findings
                            // for this row are logged as warnings instead of errors. The range and
                            // code checks are not affected by this setting.
                            warnOnly = allFields.Contains("state") && invalidValuesDataReader["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> field in uniqueIntegerFields)
                            {
                                // Skips a column whose value already failed to read in the
                                // mandatory loop for this row.
                                if (processedFields.Contains(field.Value)) continue;

                                switch (field.Value)
                                {
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
                                        {
                                            // Because && binds tighter than ||, a null id is
                                            // always flagged. An id of zero is flagged only
                                            // outside a pre-migration health check.
                                            if (invalidValuesDataReader.IsDBNull(field.Key) || invalidValuesDataReader.GetDecimalSafe(field.Key) == 0m && !IsPreMigrationHealthCheck)
                                            {
                                                if (warnOnly) HealthCheckerFeedback.LogTableWarning("jparm", invalidValuesDataReader, "Field 'jparm.id' value is empty but should have a value", "id", "Id", tableHeaderLogged);
                                                else HealthCheckerFeedback.LogTableError("jparm", invalidValuesDataReader, "Field 'jparm.id' value is empty but should have a value", "id", "Id", tableHeaderLogged);
                                                tableHeaderLogged = false;
                                            }
                                        }
                                        break;
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
                                        {
                                            // A date counts as empty when it is null or equal to
                                            // VariantBlankDate.
                                            if (invalidValuesDataReader.IsDBNull(field.Key) || invalidValuesDataReader.GetDateTime(field.Key) == VariantBlankDate)
                                            {
                                                if (warnOnly) HealthCheckerFeedback.LogTableWarning("jparm", invalidValuesDataReader, "Field 'jparm.datecreated' value is empty but should have a value", "id", "Id", tableHeaderLogged);
                                                else HealthCheckerFeedback.LogTableError("jparm", invalidValuesDataReader, "Field 'jparm.datecreated' value is empty but should have a value", "id", "Id", tableHeaderLogged);
                                                tableHeaderLogged = false;
                                            }
                                        }
                                        break;
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
                                        {
                                            if (invalidValuesDataReader.IsDBNull(field.Key) || invalidValuesDataReader.GetDateTime(field.Key) == VariantBlankDate)
                                            {
                                                if (warnOnly) HealthCheckerFeedback.LogTableWarning("jparm", invalidValuesDataReader, "Field 'jparm.datemodified' value is empty but should have a value", "id", "Id", tableHeaderLogged);
                                                else HealthCheckerFeedback.LogTableError("jparm", invalidValuesDataReader, "Field 'jparm.datemodified' value is empty but should have a value", "id", "Id", tableHeaderLogged);
                                                tableHeaderLogged = false;
                                            }
                                        }
                                        break;
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
                                        {
                                            // A state of null or zero counts as empty. Because the
                                            // value is read with GetInt16Safe, this check does not
                                            // go through decimal conversion.
                                            if (invalidValuesDataReader.IsDBNull(field.Key) || invalidValuesDataReader.GetInt16Safe(field.Key) == 0)
                                            {
                                                if (warnOnly) HealthCheckerFeedback.LogTableWarning("jparm", invalidValuesDataReader, "Field 'jparm.state' value is empty but should have a value", "id", "Id", tableHeaderLogged);
                                                else HealthCheckerFeedback.LogTableError("jparm", invalidValuesDataReader, "Field 'jparm.state' value is empty but should have a value", "id", "Id", tableHeaderLogged);
                                                tableHeaderLogged = false;
                                            }
                                        }
                                        break;
                                    case "jp_tperiod":
                                        // Each range check follows the same pattern. Null values
                                        // are skipped, a stored value of exactly zero is exempt,
                                        // and the comparison itself is made by FieldValueIsLess or
                                        // FieldValueIsGreater on the column's ordinal. The decimal
                                        // value is used only for the zero test and for the message
                                        // text.
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue) && !invalidValuesDataReader.IsDBNull(field.Key))
                                        {
                                            decimal value = invalidValuesDataReader.GetDecimalSafe(field.Key);
                                            // For example, a jp_tperiod of -12 is below -9 and is
                                            // logged as an error, while 0 is never reported even
                                            // though the allowed range is -9 to 99.
                                            if (value != 0m && invalidValuesDataReader.FieldValueIsLess<decimal>(field.Key, -9m))
                                            {
                                                HealthCheckerFeedback.LogTableError("jparm", invalidValuesDataReader, string.Format("Field 'jparm.jp_tperiod' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", value), "id", "Id", tableHeaderLogged);
                                                tableHeaderLogged = false;
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue) && !invalidValuesDataReader.IsDBNull(field.Key))
                                        {
                                            decimal value = invalidValuesDataReader.GetDecimalSafe(field.Key);
                                            // A jp_tperiod of 120 is above 99 and is logged as an
                                            // error. The minimum and maximum checks are
                                            // independent, so each one depends on its own rule
                                            // type being enabled.
                                            if (value != 0m && invalidValuesDataReader.FieldValueIsGreater<decimal>(field.Key, 99m))
                                            {
                                                HealthCheckerFeedback.LogTableError("jparm", invalidValuesDataReader, string.Format("Field 'jparm.jp_tperiod' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", value), "id", "Id", tableHeaderLogged);
                                                tableHeaderLogged = false;
                                            }
                                        }
                                        break;
                                    case "jp_periods":
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue) && !invalidValuesDataReader.IsDBNull(field.Key))
                                        {
                                            decimal value = invalidValuesDataReader.GetDecimalSafe(field.Key);
                                            // jp_periods uses the same -9 to 99 range as
                                            // jp_tperiod.
                                            if (value != 0m && invalidValuesDataReader.FieldValueIsLess<decimal>(field.Key, -9m))
                                            {
                                                HealthCheckerFeedback.LogTableError("jparm", invalidValuesDataReader, string.Format("Field 'jparm.jp_periods' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", value), "id", "Id", tableHeaderLogged);
                                                tableHeaderLogged = false;
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue) && !invalidValuesDataReader.IsDBNull(field.Key))
                                        {
                                            decimal value = invalidValuesDataReader.GetDecimalSafe(field.Key);
                                            if (value != 0m && invalidValuesDataReader.FieldValueIsGreater<decimal>(field.Key, 99m))
                                            {
                                                HealthCheckerFeedback.LogTableError("jparm", invalidValuesDataReader, string.Format("Field 'jparm.jp_periods' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", value), "id", "Id", tableHeaderLogged);
                                                tableHeaderLogged = false;
                                            }
                                        }
                                        break;
                                    case "jp_year":
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue) && !invalidValuesDataReader.IsDBNull(field.Key))
                                        {
                                            decimal value = invalidValuesDataReader.GetDecimalSafe(field.Key);
                                            // jp_year accepts -999 to 9999. A value of 10000 fails
                                            // only the maximum check, and -1000 fails only the
                                            // minimum check.
                                            if (value != 0m && invalidValuesDataReader.FieldValueIsLess<decimal>(field.Key, -999m))
                                            {
                                                HealthCheckerFeedback.LogTableError("jparm", invalidValuesDataReader, string.Format("Field 'jparm.jp_year' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", value), "id", "Id", tableHeaderLogged);
                                                tableHeaderLogged = false;
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue) && !invalidValuesDataReader.IsDBNull(field.Key))
                                        {
                                            decimal value = invalidValuesDataReader.GetDecimalSafe(field.Key);
                                            if (value != 0m && invalidValuesDataReader.FieldValueIsGreater<decimal>(field.Key, 9999m))
                                            {
                                                HealthCheckerFeedback.LogTableError("jparm", invalidValuesDataReader, string.Format("Field 'jparm.jp_year' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", value), "id", "Id", tableHeaderLogged);
                                                tableHeaderLogged = false;
                                            }
                                        }
                                        break;
                                    case "jp_maxhrs":
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue) && !invalidValuesDataReader.IsDBNull(field.Key))
                                        {
                                            decimal value = invalidValuesDataReader.GetDecimalSafe(field.Key);
                                            // jp_maxhrs accepts -99 to 999. A value of 1200 is
                                            // reported by the maximum check.
                                            if (value != 0m && invalidValuesDataReader.FieldValueIsLess<decimal>(field.Key, -99m))
                                            {
                                                HealthCheckerFeedback.LogTableError("jparm", invalidValuesDataReader, string.Format("Field 'jparm.jp_maxhrs' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value), "id", "Id", tableHeaderLogged);
                                                tableHeaderLogged = false;
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue) && !invalidValuesDataReader.IsDBNull(field.Key))
                                        {
                                            decimal value = invalidValuesDataReader.GetDecimalSafe(field.Key);
                                            if (value != 0m && invalidValuesDataReader.FieldValueIsGreater<decimal>(field.Key, 999m))
                                            {
                                                HealthCheckerFeedback.LogTableError("jparm", invalidValuesDataReader, string.Format("Field 'jparm.jp_maxhrs' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value), "id", "Id", tableHeaderLogged);
                                                tableHeaderLogged = false;
                                            }
                                        }
                                        break;
                                    case "jp_invmeth":
                                        // The code-list check treats only 1 through 6 as
                                        // recognized, and it reports anything else as a warning
                                        // rather than an error. Zero is not exempt here, so a
                                        // stored 0 raises this warning even though the range
                                        // checks below skip it.
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValidCodes) && !invalidValuesDataReader.IsDBNull(field.Key))
                                        {
                                            decimal value = invalidValuesDataReader.GetDecimalSafe(field.Key);
                                            // A value of 7 or 8 gets only this warning, because it
                                            // still falls inside the 0 to 9 range enforced below.
                                            // A value of 12 gets both this warning and a
                                            // maximum-value error.
                                            if (value != 1m && value != 2m && value != 3m && value != 4m && value != 5m && value != 6m)
                                            {
                                                HealthCheckerFeedback.LogTableWarning("jparm", invalidValuesDataReader, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'jparm." + field.Value + "'. Recognized codes are '1, 2, 3, 4, 5, 6'", "id", "Id", tableHeaderLogged);
                                                tableHeaderLogged = false;
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue) && !invalidValuesDataReader.IsDBNull(field.Key))
                                        {
                                            decimal value = invalidValuesDataReader.GetDecimalSafe(field.Key);
                                            // Since zero is exempt, the minimum check can only
                                            // ever report negative values.
                                            if (value != 0m && invalidValuesDataReader.FieldValueIsLess<decimal>(field.Key, 0m))
                                            {
                                                HealthCheckerFeedback.LogTableError("jparm", invalidValuesDataReader, string.Format("Field 'jparm.jp_invmeth' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "id", "Id", tableHeaderLogged);
                                                tableHeaderLogged = false;
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue) && !invalidValuesDataReader.IsDBNull(field.Key))
                                        {
                                            decimal value = invalidValuesDataReader.GetDecimalSafe(field.Key);
                                            if (value != 0m && invalidValuesDataReader.FieldValueIsGreater<decimal>(field.Key, 9m))
                                            {
                                                HealthCheckerFeedback.LogTableError("jparm", invalidValuesDataReader, string.Format("Field 'jparm.jp_invmeth' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "id", "Id", tableHeaderLogged);
                                                tableHeaderLogged = false;
                                            }
                                        }
                                        break;
                                }
                            }
                        }

                        // The reader is closed only after the loop ends, whether it ended on the
                        // last row or on cancellation.
                        invalidValuesDataReader.Close();
                        invalidValuesDataReader = null;
                    }
                    // Closes the timer started before the scan. The key must match the
                    // LogStartTime call exactly.
                    HealthCheckerFeedback.LogEndTime(string.Format("DHC.Table.{0},Summary,Invalid values", "jparm"));
                }

                // The duplicate search needs its own rule flag and is independent of whether the
                // row scan above ran.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateCheck))
                {
                    HealthCheckerFeedback.LogStartTime(string.Format("DHC.Table.{0},Summary,Duplicates", "jparm"));
                    // The timer is started and stopped even when the search itself is skipped
                    // because of cancellation or a pre-migration health check.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        if (allFields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // The grouped query returns one row per id value that occurs more than
                            // once. The reader therefore has only the id and count columns, and
                            // not the table's other columns.
                            System.Data.OleDb.OleDbDataReader duplicateRecordsDataReader = Database.GetDataReader(string.Format("SELECT id, count(*) FROM {0} GROUP BY id HAVING count(*) > 1", "jparm"), "jparm", "");
                            if (duplicateRecordsDataReader != null)
                            {
                                int batchRecordCount = 0;
                                while (duplicateRecordsDataReader.Read())
                                {
                                    // batchRecordCount == 0 is true for the first duplicate and
                                    // again after every 100000 duplicates, because the counter is
                                    // reset to zero at that point.
                                    HealthCheckerFeedback.LogTableError("jparm", duplicateRecordsDataReader, "Duplicate values '" + duplicateRecordsDataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", batchRecordCount == 0);
                                    batchRecordCount++;
                                    if (batchRecordCount == 100000) batchRecordCount = 0;
                                }
                                duplicateRecordsDataReader.Close();
                                duplicateRecordsDataReader = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime(string.Format("DHC.Table.{0},Summary,Duplicates", "jparm"));
                }
            }
            // Closes the phase opened at the start of the method. It runs whether or not the jparm
            // table exists.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
