/*
 * Checks the wpaye table of a SQL Server company database and reports problems through
 * HealthCheckerFeedback, as one part of a partial health-checker class. If the table exists, its
 * column names decide which columns go into three lists: decimal columns to test-read, date
 * columns to age-check and key columns for empty-value and range checks. Each enabled list drives
 * one forward pass over the rows through a data reader, logging errors or warnings per row. A
 * grouped query then reports id values that occur more than once. Timing logs bracket each summary
 * step, and cancellation is checked before each row is read.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs every wpaye check in a fixed order: the row scan first, then the duplicate query.
        /// It returns nothing, since every finding goes to HealthCheckerFeedback, and it reaches
        /// LogPhaseEnd whether or not the table exists.
        /// </summary>
        private void ValidateTable_wpaye()
        {
            // Opens the feedback phase for this table. The LogPhaseEnd call at the bottom is
            // outside the table-exists branch, so every start is matched by an end.
            HealthCheckerFeedback.LogPhaseStart("Table wpaye", "wpaye", "Tax Tables");

            // When the table is absent nothing is queried, and only the phase start and end are
            // logged.
            if (Database.DoesTableExist("wpaye"))
            {
                // Column names are fetched once and every list below is filtered by them, so a
                // column that this database lacks is never read by name.
                string[] fieldNames = Database.GetAllFieldNames("wpaye");
                // Decimal columns are test-read in each row to catch values the provider cannot
                // convert. A column is listed only when the NumericPrecisionScale rule is enabled
                // and the column exists.
                List<string> decimalFieldNames = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.NumericPrecisionScale) && fieldNames.Contains("id")) decimalFieldNames.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericPrecisionScale) && fieldNames.Contains("we_number")) decimalFieldNames.Add("we_number");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericPrecisionScale) && fieldNames.Contains("we_intx")) decimalFieldNames.Add("we_intx");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericPrecisionScale) && fieldNames.Contains("we_cmbw")) decimalFieldNames.Add("we_cmbw");

                // Each pair holds the column's position from GetArrayIndex together with its name.
                // The position is later used as the reader ordinal for a SELECT * query, so the
                // order of GetAllFieldNames must match the query's column order.
                List<KeyValuePair<int, string>> dateFieldNames = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectDateFields) && fieldNames.Contains("datecreated")) dateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectDateFields) && fieldNames.Contains("datemodified")) dateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));

                // Key columns are listed whatever the rule settings are, because each case in the
                // switch below checks its own rule. This list is why the row scan runs whenever
                // any of these columns exists.
                List<KeyValuePair<int, string>> importantFieldNames = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id")) importantFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) importantFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) importantFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state")) importantFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("we_number")) importantFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("we_number"), "we_number"));
                if (fieldNames.Contains("we_intx")) importantFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("we_intx"), "we_intx"));
                if (fieldNames.Contains("we_cmbw")) importantFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("we_cmbw"), "we_cmbw"));

                // The scan is skipped only when all three lists are empty. In that case no
                // invalid-values timing entries are written.
                if ((decimalFieldNames.Count > 0) || (dateFieldNames.Count > 0) || (importantFieldNames.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    HealthCheckerFeedback.LogStartTime($"DHC.Table.wpaye,Summary,Invalid values");

                    // Every column is selected so that both the name-based reads and the
                    // ordinal-based reads below find their columns.
                    string sql = $"SELECT * FROM [wpaye]";
                    // GetDataReader may return null. The scan is then skipped, but LogEndTime
                    // below still runs, so the timing pair stays matched.
                    SqlDataReader reader = Database.GetDataReader(sql, "wpaye");
                    if (reader != null)
                    {
                        int rowCount = 0;
                        int batchNumber = 0;
                        // firstError is passed to most logging calls. It is true until the scan
                        // logs its first finding and false after that. The date checks pass true
                        // on their own and do not change it.
                        bool firstError = true;
                        string value = string.Empty;
                        // Cancellation is tested before each Read, so a cancelled run finishes the
                        // current row, leaves the loop and still reaches reader.Close.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // This list is rebuilt for each row. It holds the decimal columns that
                            // failed to convert in this row, so the key checks below do not read
                            // them again.
                            List<string> numericFieldsToSkip = new List<string>();
                            foreach (string currDecimalField in decimalFieldNames)
                            {
                                try
                                {
                                    // The read is the test: taking the value through the indexer
                                    // makes the provider convert it, and a failure lands in one of
                                    // the catch blocks.
                                    value = reader[currDecimalField].ToString();
                                }
                                catch (InvalidOperationException ex)       // Thrown when field value is too big for the storage method used by SQL Server.
                                {
                                    // The message prefix separates a value too large for the
                                    // decimal type from other invalid operations. Either way the
                                    // column is added to numericFieldsToSkip for this row.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wpaye", reader, $"Cannot read value from 'wpaye.{currDecimalField}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("wpaye", reader, $"Cannot read value from 'wpaye.{currDecimalField}'. Reason: {ex.Message}.", "id", "Id", firstError);
                                    numericFieldsToSkip.Add(currDecimalField);
                                    firstError = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other failure is logged, but the column is not added to
                                    // numericFieldsToSkip, so the key checks still try to read it
                                    // in this row.
                                    HealthCheckerFeedback.LogTableError("wpaye", reader, $"Cannot read value from 'wpaye.{currDecimalField}'. Reason: {ex.Message}.", "id", "Id", firstError);
                                    firstError = false;
                                }
                                // rowCount grows inside the loop over decimal columns, so it
                                // counts column reads, not rows. With all four decimal columns
                                // listed, 4 × 25,000 rows = 100,000 reads, so a batch message
                                // appears every 25,000 rows. With no decimal columns listed, no
                                // batch message appears at all.
                                rowCount++;
                                if (rowCount == 100000)
                                {
                                    batchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                                    rowCount = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> currDateField in dateFieldNames)
                            {
                                // NULL dates are passed over here. Whether a date is empty is
                                // decided later in the datecreated and datemodified cases.
                                if (!reader.IsDBNull(currDateField.Key))
                                {
                                    // Only dates before 1899 are examined further. Below 1753, the
                                    // lower limit of SQL Server's datetime type, the date is an
                                    // error; from 1753 to 1898 it is a warning. For example,
                                    // 31/12/1752 gives an error, 01/06/1800 gives a warning and
                                    // 01/01/1899 gives nothing.
                                    if (reader.GetDateTime(currDateField.Key).Year < 1899)
                                    {
                                        DateTime dt = reader.GetDateTime(currDateField.Key);
                                        if (dt.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("wpaye", reader, $"Invalid date '{dt.ToString("dd/MM/yyyy")}' in field '{currDateField.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("wpaye", reader, $"Suspect date '{dt.ToString("dd/MM/yyyy")}' in field '{currDateField.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // isDraft requires the state column to exist and its text to equal
                            // "2". A NULL state gives an empty string and so is not draft. For
                            // rows where isDraft holds, empty-value findings are logged as
                            // warnings instead of errors.
                            bool isDraft = fieldNames.Contains("state") && reader["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> currImportantField in importantFieldNames)
                            {
                                // A column whose decimal read failed earlier in this same row is
                                // not read again here.
                                if (!numericFieldsToSkip.Contains(currImportantField.Value))
                                {
                                    switch (currImportantField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueShouldNotBeEmpty))
                                            {
                                                // An id is empty when it is NULL or zero. Zero
                                                // counts only outside a pre-migration check, so
                                                // during pre-migration a zero id passes and only
                                                // NULL is reported.
                                                if (reader.IsDBNull(currImportantField.Key) || (reader.GetInt32Safe(currImportantField.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (isDraft)
                                                        HealthCheckerFeedback.LogTableWarning("wpaye", reader, $"Field 'wpaye.{currImportantField.Value}' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpaye", reader, $"Field 'wpaye.{currImportantField.Value}' value is empty but should have a value", "id", "Id", firstError);
                                                    // firstError is cleared after the first finding,
                                                    // whether it was logged as a warning or an error.
                                                    firstError = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueShouldNotBeEmpty))
                                            {
                                                // A created date is empty when it is NULL or equals
                                                // VariantBlankDate, a value held by the class and
                                                // compared exactly.
                                                if (reader.IsDBNull(currImportantField.Key) || (reader.GetDateTime(currImportantField.Key) == VariantBlankDate))
                                                {
                                                    if (isDraft)
                                                        HealthCheckerFeedback.LogTableWarning("wpaye", reader, $"Field 'wpaye.{currImportantField.Value}' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpaye", reader, $"Field 'wpaye.{currImportantField.Value}' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueShouldNotBeEmpty))
                                            {
                                                // Uses the same emptiness test as datecreated,
                                                // applied to the modified date.
                                                if (reader.IsDBNull(currImportantField.Key) || (reader.GetDateTime(currImportantField.Key) == VariantBlankDate))
                                                {
                                                    if (isDraft)
                                                        HealthCheckerFeedback.LogTableWarning("wpaye", reader, $"Field 'wpaye.{currImportantField.Value}' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpaye", reader, $"Field 'wpaye.{currImportantField.Value}' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueShouldNotBeEmpty))
                                            {
                                                // A NULL state or a state of zero counts as empty.
                                                // Because a NULL state makes isDraft false, that row
                                                // is always logged as an error.
                                                if (reader.IsDBNull(currImportantField.Key) || reader.GetInt16Safe(currImportantField.Key) == 0)
                                                {
                                                    if (isDraft)
                                                        HealthCheckerFeedback.LogTableWarning("wpaye", reader, $"Field 'wpaye.{currImportantField.Value}' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpaye", reader, $"Field 'wpaye.{currImportantField.Value}' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;

                                        case "we_number":
                                            // The minimum and maximum checks each depend on their
                                            // own rule, so either one can run without the other.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueConstraints))
                                            {
                                                if (!reader.IsDBNull(currImportantField.Key))
                                                {
                                                    // Zero is exempt from both range checks, so a zero
                                                    // we_number never produces a finding, even if the
                                                    // range did not include it.
                                                    decimal we_number = reader.GetDecimalSafe(currImportantField.Key);
                                                    decimal we_number_min = -9;
                                                    // The comparison is done by FieldValueIsLess on the
                                                    // reader column itself, with the decimal only used
                                                    // in the message. For example, -10 is below -9 and
                                                    // is logged as an error, while -9 passes.
                                                    if ((we_number != 0) && (reader.FieldValueIsLess<decimal>(currImportantField.Key, we_number_min) == true))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wpaye", reader, $"Field 'wpaye.{currImportantField.Value}' value '{we_number}' is less than the allowed minimum value '{we_number_min}' that should be stored in the database field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueConstraints))
                                            {
                                                if (!reader.IsDBNull(currImportantField.Key))
                                                {
                                                    decimal we_number = reader.GetDecimalSafe(currImportantField.Key);
                                                    decimal we_number_max = 99;
                                                    // Values above 99 are errors for we_number. For
                                                    // example, 100 is reported and 99 passes.
                                                    if ((we_number != 0) && (reader.FieldValueIsGreater<decimal>(currImportantField.Key, we_number_max) == true))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wpaye", reader, $"Field 'wpaye.{currImportantField.Value}' value '{we_number}' is greater than the allowed maximum value '{we_number_max}' that should be stored in the database field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "we_intx":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueConstraints))
                                            {
                                                if (!reader.IsDBNull(currImportantField.Key))
                                                {
                                                    // we_intx uses the same pattern, but findings are
                                                    // logged as warnings, not errors, with a range of
                                                    // -9999 to 99999.
                                                    decimal we_intx = reader.GetDecimalSafe(currImportantField.Key);
                                                    decimal we_intx_min = -9999;
                                                    if ((we_intx != 0) && (reader.FieldValueIsLess<decimal>(currImportantField.Key, we_intx_min) == true))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpaye", reader, $"Field 'wpaye.{currImportantField.Value}' value '{we_intx}' is less than the expected minimum value '{we_intx_min}' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueConstraints))
                                            {
                                                if (!reader.IsDBNull(currImportantField.Key))
                                                {
                                                    decimal we_intx = reader.GetDecimalSafe(currImportantField.Key);
                                                    decimal we_intx_max = 99999;
                                                    // For example, 100000 is reported as a warning,
                                                    // 99999 passes and a zero value is never compared.
                                                    if ((we_intx != 0) && (reader.FieldValueIsGreater<decimal>(currImportantField.Key, we_intx_max) == true))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpaye", reader, $"Field 'wpaye.{currImportantField.Value}' value '{we_intx}' is greater than the expected maximum value '{we_intx_max}' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "we_cmbw":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueConstraints))
                                            {
                                                if (!reader.IsDBNull(currImportantField.Key))
                                                {
                                                    // we_cmbw also logs warnings, with a minimum of
                                                    // -999999999.
                                                    decimal we_cmbw = reader.GetDecimalSafe(currImportantField.Key);
                                                    decimal we_cmbw_min = -999999999;
                                                    if ((we_cmbw != 0) && (reader.FieldValueIsLess<decimal>(currImportantField.Key, we_cmbw_min) == true))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpaye", reader, $"Field 'wpaye.{currImportantField.Value}' value '{we_cmbw}' is less than the expected minimum value '{we_cmbw_min}' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueConstraints))
                                            {
                                                if (!reader.IsDBNull(currImportantField.Key))
                                                {
                                                    decimal we_cmbw = reader.GetDecimalSafe(currImportantField.Key);
                                                    // This limit does not fit in an int, so the literal
                                                    // is a long that is converted implicitly to decimal.
                                                    // For example, 10000000000 is reported and
                                                    // 9999999999 passes.
                                                    decimal we_cmbw_max = 9999999999;
                                                    if ((we_cmbw != 0) && (reader.FieldValueIsGreater<decimal>(currImportantField.Key, we_cmbw_max) == true))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpaye", reader, $"Field 'wpaye.{currImportantField.Value}' value '{we_cmbw}' is greater than the expected maximum value '{we_cmbw_max}' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed after the loop, whether it ended because the rows
                        // ran out or because the run was cancelled.
                        reader.Close();
                        reader = null;
                    }

                    // Ends the timing entry started before the scan. It also runs when the reader
                    // was null.
                    HealthCheckerFeedback.LogEndTime($"DHC.Table.wpaye,Summary,Invalid values");
                }

                // The duplicate step is governed by its own rule and runs even when the row scan
                // was skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime($"DHC.Table.wpaye,Summary,Duplicates");
                    // The query is skipped when the run is cancelled, during a pre-migration
                    // check, or when there is no id column. The timing start and end are still
                    // written in each of those cases.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck) && (fieldNames.Contains("id")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each row returned is one id value that appears more than once, together
                        // with its count. Rows with a NULL id are grouped together too.
                        string sql = $"SELECT [id], count(*) FROM [wpaye] GROUP BY [id] HAVING count(*) > 1";
                        SqlDataReader reader = Database.GetDataReader(sql, "wpaye");
                        if (reader != null)
                        {
                            int rowCount = 0;
                            while (reader.Read())
                            {
                                // Only the first duplicate passes true as the first-error flag.
                                // rowCount wraps to zero at 100000, so the 100,001st duplicate is
                                // flagged as first as well.
                                HealthCheckerFeedback.LogTableError("wpaye", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowCount == 0);
                                rowCount++;
                                if (rowCount == 100000) rowCount = 0;
                            }

                            // Closes the duplicate reader. This loop does not check for
                            // cancellation and reads to the end.
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime($"DHC.Table.wpaye,Summary,Duplicates");
                }
            }

            // Closes the phase opened at the top of the method. It runs on every path, including
            // when the table is missing.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
