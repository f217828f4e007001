/*
 * Checks the dmrsset table of a SQL Server company database and reports bad data through
 * HealthCheckerFeedback. When the table exists, it reads the column names. It then builds lists of
 * the columns to test, depending on which rule types DoCheckRule enables. Next it reads every row
 * once through a data reader, looking for unreadable values, very old dates, empty mandatory
 * fields and an out-of-range rstimetype. Last, a grouped query reports id values that occur more
 * than once. A shared isFirstError flag is passed to each log call, and the phase start and end
 * are logged whether or not the table exists.
 */
#pragma warning disable S1135 // TODO comments

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;

using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

using Data = Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Depends on shared state: DoCheckRule decides which rule families run,
        /// IsPreMigrationHealthCheck relaxes the id-zero and duplicate checks, and VariantBlankDate
        /// is the value treated as an empty date.
        /// </summary>
        private void ValidateTable_dmrsset()
        {
            // Paired with LogPhaseEnd at the end of the method, which is reached even when the
            // table is missing.
            HealthCheckerFeedback.LogPhaseStart("Table dmrsset", "dmrsset", "Resource Scheduler S");
            // When the table is missing, nothing is checked and only the phase start and end are
            // logged.
            if (Database.DoesTableExist("dmrsset"))
            { 
                // Get all the existing field names of the table so that the queries can dynamically include fields that exist within the table.
                string[] allFieldNames = Database.GetAllFieldNames("dmrsset");


                #region Checks on possible NULL values

                // Holds the columns whose value is read as a test of whether it can be read at
                // all. They are added only when the NullOrEmptyValue rule is enabled and the
                // column exists.
                List<string> emptyValues = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.NullOrEmptyValue))
                {
                    if (allFieldNames.Contains("id")) 
                        emptyValues.Add("id");
                    if (allFieldNames.Contains("rstimetype")) 
                        emptyValues.Add("rstimetype");
                }
                #endregion

                #region Gather Field Names for Validation purposes

                // Each pair holds a column ordinal and its name. The ordinal is used directly
                // against the SELECT * reader, so this relies on the field-name list being in the
                // reader's column order.
                List<KeyValuePair<int, string>> invalidDateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateValue))
                {
                    if (allFieldNames.Contains("datecreated"))
                        invalidDateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                    if (allFieldNames.Contains("datemodified"))
                        invalidDateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                }

                // Filled whatever rules are enabled. The rule test for each column happens per row
                // inside the switch, so a column listed here may still do nothing if its rule is
                // off.
                List<KeyValuePair<int, string>> requiredFields = new List<KeyValuePair<int, string>>();
                if (allFieldNames.Contains("id")) 
                    requiredFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id"), "id"));
                if (allFieldNames.Contains("datecreated")) 
                    requiredFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (allFieldNames.Contains("datemodified")) 
                    requiredFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (allFieldNames.Contains("state")) 
                    requiredFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state"), "state"));
                if (allFieldNames.Contains("rstimetype")) 
                    requiredFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("rstimetype"), "rstimetype"));

                #endregion

                // Since requiredFields takes any of five columns that exist, the row scan is
                // skipped only when none of them exist and no other list was filled.
                if (emptyValues.Count > 0 || invalidDateFields.Count > 0 || requiredFields.Count > 0)
                {
                    #region Validate the fields

                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // Paired with LogEndTime after the scan, which still runs when the reader
                    // comes back null.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmrsset,Summary,Invalid values");
                    // A null reader skips the row scan entirely.
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [dmrsset]", "dmrsset");
                    if (reader != null)
                    {
                        #region Initialisation

                        // Starts true and is cleared after the first logged problem, so later log
                        // calls get false. The date checks below pass true directly instead of
                        // using this flag.
                        bool isFirstError = true;
                        // Counts value reads in the emptyValues loop rather than rows. For
                        // example, with two columns in emptyValues, it reaches 100000 after 50000
                        // rows and logs "batch 1".
                        int loopCount = 0;
                        int batchCount = 0;
                        string value = string.Empty;

                        #endregion

                        // Cancellation is checked before each Read, so a cancel stops the scan
                        // after the current row.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && reader.Read())
                        {
                            #region Check for values which cannot be included

                            // Rebuilt for each row, so an exclusion only applies to the row where
                            // the read failed.
                            List<string> excludeRequiredFieldChecks = new List<string>();
                            foreach (string fieldName in emptyValues)
                            {
                                try
                                {
                                    // The value is not used afterwards; the read itself is the
                                    // test.
                                    value = reader[fieldName].ToString();
                                }
                                catch (System.InvalidOperationException iex)
                                {
                                    // The message prefix selects a more specific explanation for a
                                    // decimal that does not fit the column.
                                    if (iex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmrsset", reader, $"Cannot read value from 'dmrsset.{fieldName}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmrsset", reader, $"Cannot read value from 'dmrsset.{fieldName}'. Reason: {iex.Message}.", "id", "Id", isFirstError);

                                    // Only InvalidOperationException excludes the column from the
                                    // required-field checks for this row. Other exceptions are
                                    // logged but leave the column in those checks.
                                    excludeRequiredFieldChecks.Add(fieldName);
                                    isFirstError = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("dmrsset", reader, $"Cannot read value from 'dmrsset.{fieldName}'. Reason: {ex.Message}.", "id", "Id", isFirstError);
                                    isFirstError = false;
                                }

                                // Progress counter for the batch messages; it is reset after each
                                // batch, so batchCount keeps the running total.
                                loopCount++;
                                if (loopCount == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchCount}");
                                    loopCount = 0;
                                }
                            }
                            #endregion

                            #region Verify the Date fields

                            // Dates before year 1753 are logged as errors, since that is SQL
                            // Server's datetime lower bound. Dates from 1753 to 1898 are logged as
                            // warnings. For example, 1700 gives an error, 1800 a warning, and 1950
                            // nothing.
                            foreach (KeyValuePair<int, string> field in invalidDateFields)
                            {
                                // Only test these values if they are not null, because if they are a null value they will get an invalid value
                                // meaning our error message will be incorrect.
                                if (!reader.IsDBNull(field.Key) && reader.GetDateTime(field.Key).Year < 1899)
                                {
                                    // The date is read again here so it can be formatted into the
                                    // message.
                                    DateTime invalidDate = reader.GetDateTime(field.Key);

                                    if (invalidDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmrsset", reader, $"Invalid date '{invalidDate.ToString("dd/MM/yyyy")}' in field '{field.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmrsset", reader, $"Suspect date '{invalidDate.ToString("dd/MM/yyyy")}' in field '{field.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            #endregion

                            #region Create special condition flags                            

                            // Computed per row and guarded by the column's existence. When state
                            // reads as "2", the empty-field failures below are logged as warnings
                            // instead of errors.
                            bool IsIssueAwaitingITeam = allFieldNames.Contains("state") && reader["state"].ToString() == "2";

                            #endregion

                            #region Validate the required fields

                            foreach (KeyValuePair<int, string> field in requiredFields)
                            {
                                // This field has already been picked up on as failing so don't bother checking it now.
                                if (excludeRequiredFieldChecks.Contains(field.Value)) continue;

                                // Dispatches on column name; a name with no case falls to default
                                // and is not checked.
                                switch (field.Value)
                                {
                                    case "id":
                                        {
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFieldContainsEmptyValue))
                                            {
                                                // A null id always fails. A zero id fails only
                                                // outside a pre-migration check, so a 0 passes when
                                                // IsPreMigrationHealthCheck is true.
                                                if (reader.IsDBNull(field.Key) || (reader.GetInt32Safe(field.Key) == 0 && IsPreMigrationHealthCheck == false))
                                                {
                                                    if (IsIssueAwaitingITeam)
                                                        HealthCheckerFeedback.LogTableWarning("dmrsset", reader, $"Field 'dmrsset.{field.Value}' value is empty but should have a value", "id", "Id", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmrsset", reader, $"Field 'dmrsset.{field.Value}' value is empty but should have a value", "id", "Id", isFirstError);

                                                    isFirstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "datecreated":
                                        {
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFieldContainsEmptyValue))
                                            {
                                                // A date counts as empty when it is null or equal to
                                                // the VariantBlankDate value.
                                                if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (IsIssueAwaitingITeam)
                                                        HealthCheckerFeedback.LogTableWarning("dmrsset", reader, $"Field 'dmrsset.{field.Value}' value is empty but should have a value", "id", "Id", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmrsset", reader, $"Field 'dmrsset.{field.Value}' value is empty but should have a value", "id", "Id", isFirstError);

                                                    isFirstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "datemodified":
                                        {
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFieldContainsEmptyValue))
                                            {
                                                // Same test as datecreated: null or VariantBlankDate
                                                // counts as empty.
                                                if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (IsIssueAwaitingITeam)
                                                        HealthCheckerFeedback.LogTableWarning("dmrsset", reader, $"Field 'dmrsset.{field.Value}' value is empty but should have a value", "id", "Id", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmrsset", reader, $"Field 'dmrsset.{field.Value}' value is empty but should have a value", "id", "Id", isFirstError);

                                                    isFirstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "state":
                                        {
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFieldContainsEmptyValue))
                                            {
                                                // A state of zero counts as empty, just like null.
                                                if (reader.IsDBNull(field.Key) || reader.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (IsIssueAwaitingITeam)
                                                        HealthCheckerFeedback.LogTableWarning("dmrsset", reader, $"Field 'dmrsset.{field.Value}' value is empty but should have a value", "id", "Id", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmrsset", reader, $"Field 'dmrsset.{field.Value}' value is empty but should have a value", "id", "Id", isFirstError);

                                                    isFirstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "rstimetype":
                                        {
                                            // The allowed range is 0 to 9, and null or zero values
                                            // skip both range tests. For example, -1 logs the
                                            // below-minimum error, 12 logs the above-maximum
                                            // error, and 0 logs nothing.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldBelowRange))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    // value_mini only supplies the value shown in the
                                                    // message and the zero test. The comparison itself
                                                    // is done by FieldValueIsLess on the column against
                                                    // value_max, which here holds the lower bound 0.
                                                    decimal value_mini = reader.GetDecimalSafe(field.Key);
                                                    decimal value_max = new decimal(0);
                                                    if (value_mini != 0 && reader.FieldValueIsLess(field.Key, value_max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmrsset", reader, $"Field 'dmrsset.{field.Value}' value '{value_mini}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldAboveRange))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    // The value is read again for the upper-bound test,
                                                    // which compares against 9 through
                                                    // FieldValueIsGreater.
                                                    decimal value_mini = reader.GetDecimalSafe(field.Key);
                                                    decimal value_max = new decimal(9);
                                                    if (value_mini != 0 && reader.FieldValueIsGreater(field.Key, value_max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmrsset", reader, $"Field 'dmrsset.{field.Value}' value '{value_mini}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                            #endregion
                        }
                        // The scan reader is closed before the duplicate query below opens its own
                        // reader.
                        reader.Close();
                        reader = null;
                    }
                    // Ends the timing started before the scan, whether or not the reader was
                    // obtained.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmrsset,Summary,Invalid values");
                    #endregion
                }

                // The start and end times are logged whenever this rule is enabled, even when the
                // conditions inside skip the query.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateDataCheck))
                    {
                    #region Check that No Duplicates Exist

                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmrsset,Summary,Duplicates");
                    // Skipped when the run was cancelled, during a pre-migration check, or when
                    // the table has no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && allFieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row per id value that occurs more than once. For example,
                        // three rows with id 5 produce a single report.
                        SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [dmrsset] GROUP BY [id] HAVING count(*) > 1", "dmrsset");
                        if (reader != null)
                        {
                            int loopCount = 0;
                            while (reader.Read())
                            {
                                // The first-error flag is true for the first duplicate. Because
                                // loopCount wraps at 100000, the flag is true again for the
                                // 100001st duplicate and every 100000 after it.
                                HealthCheckerFeedback.LogTableError("dmrsset", reader, $"Duplicate values '{reader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", (loopCount == 0 ? true : false));
                                loopCount++;
                                if (loopCount == 100000) loopCount = 0;
                            }
                            // Closes the duplicate reader once all grouped rows are reported.
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmrsset,Summary,Duplicates");
                    #endregion
                }
            }

            // Closes the phase opened at the start, whether or not the table existed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
