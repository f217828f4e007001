/*
 * Validates the wbank table of a SQL Server company database and reports findings through
 * HealthCheckerFeedback. It first reads the table's column names, then builds lists of checks from
 * the enabled rule types and the columns that exist. It streams every row once to find unreadable
 * values, out-of-range dates, empty required fields and malformed sort codes. It then runs grouped
 * queries to find duplicate wk_bksort and id values. Each row loop stops early when the process is
 * cancelled.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Methods

        /// <summary>
        /// Validates the 'wbank' table.
        /// </summary>
        private void ValidateTable_wbank()
        {
            // Opens the feedback phase that the LogPhaseEnd call at the end of the method closes;
            // that close runs even when the table is missing.
            HealthCheckerFeedback.LogPhaseStart("Table wbank", "wbank", "Bank Details");

            // Check that the table exists first.
            if (Database.DoesTableExist("wbank")) // TABLE EXISTS
            {
                // Check that the fields are all present in the table structure.
                // If not, the entry will likely break the function that checks for bad values, and so the function is no use.

                var allFields = Database.GetAllFieldNames("wbank");

                // Columns read by name only to see whether the provider can convert their stored
                // value; only "id" is ever added, and only under the DataType rule.
                List<string> checkFields = new List<string>();

                if (DoCheckRule(HealthCheckerRuleTypes.DataType) && allFields.Contains("id"))
                    checkFields.Add("id");

                // Pairs each date column's position in allFields with its name; the position is
                // later passed to reader.IsDBNull and reader.GetDateTime as an ordinal, so it
                // relies on allFields listing columns in the same order as SELECT * returns them.
                List<KeyValuePair<int, string>> checkFieldsTimePeriod = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.CheckTimePeriod) && allFields.Contains("datecreated"))
                    checkFieldsTimePeriod.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckTimePeriod) && allFields.Contains("datemodified"))
                    checkFieldsTimePeriod.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified"), "datemodified"));

                // Unlike the lists above, these entries are not gated by rule type here; the
                // switch in the row loop checks the relevant rule for each column before testing
                // it.
                List<KeyValuePair<int, string>> validationValues = new List<KeyValuePair<int, string>>();
                if (allFields.Contains("id"))
                    validationValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("id"), "id"));
                if (allFields.Contains("datecreated"))
                    validationValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated"), "datecreated"));
                if (allFields.Contains("datemodified"))
                    validationValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified"), "datemodified"));
                if (allFields.Contains("state"))
                    validationValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("state"), "state"));
                if (allFields.Contains("wk_bksort"))
                    validationValues.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wk_bksort"), "wk_bksort"));

                // The full-table scan is skipped only when none of the listed columns exist, since
                // validationValues fills from column presence alone.
                if (checkFields.Count > 0 || checkFieldsTimePeriod.Count > 0 || validationValues.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wbank,Summary,Invalid values");

                    // A null reader skips the scan, but the matching LogEndTime below still runs
                    // so the timing entry is closed.
                    var reader = Database.GetDataReader("SELECT * FROM [wbank]", "wbank");
                    if (reader != null)
                    {
                        // Incremented once per checkFields entry read, so with only "id" it counts
                        // rows; when checkFields is empty it never moves and no batch messages are
                        // logged.
                        int rowCount = 0;

                        // Starts true and becomes false after the first logged finding. It is
                        // shared across all rows and all checks except the date checks, which pass
                        // a literal true instead.
                        bool firstValidationError = true;
                        int batchCount = 0;

                        string sValue = String.Empty;
                        // Cancellation is tested before each row is read, so a cancel takes effect
                        // at the next row and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Columns whose read threw InvalidOperationException are collected
                            // here so the empty-value switch skips them for this row instead of
                            // reading them again.
                            List<string> mismatchedColumns = new List<string>();

                            foreach (var checkField in checkFields)
                            {
                                try
                                {
                                    // The value is not inspected; the read exists so a provider
                                    // conversion failure surfaces as an exception for this row.
                                    sValue = reader[checkField].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // This message prefix marks a decimal value the provider
                                    // cannot convert, which gets a clearer explanation; any other
                                    // InvalidOperationException reports the raw message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wbank", reader, "Cannot read value from 'wbank." + checkField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "wk_bksort", "Bank Sort Code", firstValidationError);
                                    else
                                        HealthCheckerFeedback.LogTableError("wbank", reader, "Cannot read value from 'wbank." + checkField + "'. Reason: " + ex.Message + ".", "wk_bksort", "Bank Sort Code", firstValidationError);
                                    // Only this branch marks the column as mismatched; a failure
                                    // caught by the general handler below still lets the switch
                                    // test the column.
                                    mismatchedColumns.Add(checkField);
                                    firstValidationError = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("wbank", reader, "Cannot read value from 'wbank." + checkField + "'. Reason: " + ex.Message + ".", "wk_bksort", "Bank Sort Code", firstValidationError);
                                    firstValidationError = false;
                                }

                                rowCount++;
                                // For example, after 100,000 reads batchCount becomes 1, "batch 1"
                                // is logged and the counter restarts, so a message appears every
                                // 100,000 reads.
                                if (rowCount == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    rowCount = 0;
                                }
                            }

                            // Check for invalid time period values
                            foreach (var checkTimeField in checkFieldsTimePeriod)
                            {
                                // Only non-null dates before 1899 are examined further. For
                                // example, a year of 1800 logs a suspect-date warning, while 1700
                                // logs an error because SQL Server's datetime type cannot hold
                                // dates before 1753.
                                if (!reader.IsDBNull(checkTimeField.Key) && reader.GetDateTime(checkTimeField.Key).Year < 1899)
                                {
                                    var value = reader.GetDateTime(checkTimeField.Key);

                                    if (value.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("wbank", reader, "Invalid date '" + value.ToString("dd/MM/yyyy") + "' in field '" + checkTimeField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wbank", reader, "Suspect date '" + value.ToString("dd/MM/yyyy") + "' in field '" + checkTimeField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Look for empty or missing values.
                            bool skipEmptyValueChecking = allFields.Contains("state") && reader["state"].ToString() == "2";

                            // When the row's state column reads "2", skipEmptyValueChecking does
                            // not skip these checks; it logs each empty value as a warning instead
                            // of an error.
                            foreach (var validationRule in validationValues)
                            {
                                // Skips columns that already failed to read for this row, avoiding
                                // a second exception from the typed getters below.
                                if (!mismatchedColumns.Contains(validationRule.Value))
                                {
                                    switch (validationRule.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotNull))
                                            {
                                                // A null or zero id counts as empty, except that
                                                // zero is accepted during a pre-migration check.
                                                if (reader.IsDBNull(validationRule.Key) || (reader.GetInt32Safe(validationRule.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (skipEmptyValueChecking)
                                                        HealthCheckerFeedback.LogTableWarning("wbank", reader, "Field 'wbank.id' value is empty but should have a value", "wk_bksort", "Bank Sort Code", firstValidationError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wbank", reader, "Field 'wbank.id' value is empty but should have a value", "wk_bksort", "Bank Sort Code", firstValidationError);
                                                    firstValidationError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotNull))
                                            {
                                                // A date counts as empty when it is null or equals
                                                // VariantBlankDate, which the class defines.
                                                if (reader.IsDBNull(validationRule.Key) || reader.GetDateTime(validationRule.Key) == VariantBlankDate)
                                                {
                                                    if (skipEmptyValueChecking)
                                                        HealthCheckerFeedback.LogTableWarning("wbank", reader, "Field 'wbank.datecreated' value is empty but should have a value", "wk_bksort", "Bank Sort Code", firstValidationError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wbank", reader, "Field 'wbank.datecreated' value is empty but should have a value", "wk_bksort", "Bank Sort Code", firstValidationError);
                                                    firstValidationError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotNull))
                                            {
                                                if (reader.IsDBNull(validationRule.Key) || reader.GetDateTime(validationRule.Key) == VariantBlankDate)
                                                {
                                                    if (skipEmptyValueChecking)
                                                        HealthCheckerFeedback.LogTableWarning("wbank", reader, "Field 'wbank.datemodified' value is empty but should have a value", "wk_bksort", "Bank Sort Code", firstValidationError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wbank", reader, "Field 'wbank.datemodified' value is empty but should have a value", "wk_bksort", "Bank Sort Code", firstValidationError);
                                                    firstValidationError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotNull))
                                            {
                                                // A null or zero state counts as empty, so the row
                                                // is reported whether or not its state is "2".
                                                if (reader.IsDBNull(validationRule.Key) || reader.GetInt16Safe(validationRule.Key) == 0)
                                                {
                                                    if (skipEmptyValueChecking)
                                                        HealthCheckerFeedback.LogTableWarning("wbank", reader, "Field 'wbank.state' value is empty but should have a value", "wk_bksort", "Bank Sort Code", firstValidationError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wbank", reader, "Field 'wbank.state' value is empty but should have a value", "wk_bksort", "Bank Sort Code", firstValidationError);
                                                    firstValidationError = false;
                                                }
                                            }
                                            break;
                                        case "wk_bksort":
                                            // Sort codes are tested only under the FieldValue
                                            // rule, and null values are skipped entirely.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValue) && !reader.IsDBNull(validationRule.Key))
                                            {
                                                sValue = reader.GetStringSafe(validationRule.Key);
                                                // An empty string is never flagged. The pattern is
                                                // not anchored, so any six consecutive digits pass.
                                                // For example, "123456" and "AB1234567" pass, while
                                                // "12-34-56" is flagged because no six digits are
                                                // adjacent.
                                                bool mismatched = string.IsNullOrEmpty(sValue) ? false : !Regex.IsMatch(sValue, @"[0-9]{6}");
                                                if (mismatched)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wbank", reader, "Field 'wbank.wk_bksort' value '" + sValue + "' does not match the expected pattern for this field", "wk_bksort", "Bank Sort Code", firstValidationError);
                                                    firstValidationError = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // Close the data reader
                        reader.Close();
                        // The row scan's reader variable is cleared after closing; the duplicate
                        // checks below each declare their own reader.
                        reader = null;
                    }

                    // Closes the "Invalid values" timing entry opened before the scan, even when
                    // the scan was skipped or cancelled.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wbank,Summary,Invalid values");
                }

                // Check for duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wbank,Summary,Duplicates");

                    // Cancellation is checked once before this query, not inside its read loop.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("wk_bksort"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Returns one row per sort code that appears more than once. SQL Server's
                        // GROUP BY also puts all NULL sort codes into a single group, so two or
                        // more NULL codes are reported as a duplicate.
                        var reader = Database.GetDataReader("SELECT [wk_bksort], count(*) FROM [wbank] GROUP BY [wk_bksort] HAVING count(*) > 1", "wbank");
                        if (reader != null)
                        {
                            int rowCount = 0;

                            while (reader.Read())
                            {
                                // rowCount == 0 marks the first duplicate as a first finding.
                                // Because the counter resets at 100,000, the flag is also true
                                // again for the 100,001st duplicate, the 200,001st and so on.
                                HealthCheckerFeedback.LogTableError("wbank", reader, "Duplicate values '" + reader.GetExpression("wk_bksort") + "' found in 'wk_bksort'. This should be unique.", "wk_bksort", "Bank Sort Code", rowCount == 0);
                                rowCount++;

                                if (rowCount == 100000)
                                    rowCount = 0;
                            }

                            // Close the data reader
                            reader.Close();
                            reader = null;
                        }
                    }

                    // Duplicate ids are not checked in a pre-migration check, in line with zero
                    // ids being accepted there.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && allFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        var reader = Database.GetDataReader("SELECT [id], count(*) FROM [wbank] GROUP BY [id] HAVING count(*) > 1", "wbank");
                        if (reader != null)
                        {
                            int rowCount = 0;

                            while (reader.Read())
                            {
                                // Duplicate ids are logged against the id column rather than
                                // against the sort code used by the row checks.
                                HealthCheckerFeedback.LogTableError("wbank", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowCount == 0);
                                rowCount++;

                                if (rowCount == 100000)
                                    rowCount = 0;
                            }

                            // Close the data reader
                            reader.Close();
                            reader = null;
                        }
                    }

                    // Closes the "Duplicates" timing entry whether or not either duplicate query
                    // ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wbank,Summary,Duplicates");
                }
            }

            // Runs whether or not wbank exists, so every LogPhaseStart for this table is closed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
