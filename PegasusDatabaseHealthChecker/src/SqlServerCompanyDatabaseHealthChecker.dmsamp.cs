/*
 * Scans the dmsamp table of a SQL Server company database for values that break the table's rules
 * and reports each problem through HealthCheckerFeedback. It first reads the table's column names
 * and builds three lists of checks, each holding only columns that actually exist. It then streams
 * every row once through a SqlDataReader, checking in turn that the listed numeric columns can be
 * read, that dates are not too old, and that required or numeric values are present and within
 * range. Afterwards it runs a separate grouped query to report repeated id values. Each check is
 * gated by DoCheckRule, and the whole run sits between LogPhaseStart and LogPhaseEnd.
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
        #region Table Dmamps
        /// <summary>
        /// Runs every dmsamp check in a fixed order: column discovery, then one full row scan, then
        /// the duplicate query. It takes no arguments and returns nothing, so all results go to
        /// HealthCheckerFeedback. It leans on the shared Database, DoCheckRule,
        /// IsPreMigrationHealthCheck and VariantBlankDate members of the partial class.
        /// </summary>
        void ValidateTable_dmsamp()
        {
            // Opens the feedback phase for this table. It is paired with LogPhaseEnd at the end of
            // the method, which runs even when the table is missing.
            HealthCheckerFeedback.LogPhaseStart("Table dmsamp", "dmsamp", "Samples");

            // When the table does not exist, every check is skipped and only the phase start and
            // end are logged.
            if (Database.DoesTableExist("dmsamp"))
            {
                // Column names are fetched once. Every list below is built only from names found
                // here, so a column missing from the table quietly drops its check instead of
                // failing.
                string[] fieldNames = Database.GetAllFieldNames("dmsamp");
                // Columns in this list are read only to prove that the data provider can convert
                // their stored values. The value itself is never tested.
                List<string> invalidNaNs = new List<string>();

                //=========================================================== 
                //  SORT OUT various fields which must never contain NaN
                //;-----------------------------------------------------------
                if (DoCheckRule(HealthCheckerRuleTypes.DefaultTableCheck) && fieldNames.Contains("id"))
                    invalidNaNs.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.DefaultTableCheck) && fieldNames.Contains("compid"))
                    invalidNaNs.Add("compid");
                if (DoCheckRule(HealthCheckerRuleTypes.DefaultTableCheck) && fieldNames.Contains("contid"))
                    invalidNaNs.Add("contid");
                if (DoCheckRule(HealthCheckerRuleTypes.DefaultTableCheck) && fieldNames.Contains("qty"))
                    invalidNaNs.Add("qty");
                if (DoCheckRule(HealthCheckerRuleTypes.DefaultTableCheck) && fieldNames.Contains("itemval"))
                    invalidNaNs.Add("itemval");
                if (DoCheckRule(HealthCheckerRuleTypes.DefaultTableCheck) && fieldNames.Contains("totval"))
                    invalidNaNs.Add("totval");

                //===========================================================
                //  SORT OUT various Dates which must not be before 01/01/1899
                //;-----------------------------------------------------------
                List<KeyValuePair<Int32, string>> veryOldDates = new List<KeyValuePair<Int32, string>>();

                // Each entry pairs the column's ordinal with its name. The ordinal is used for
                // IsDBNull and GetDateTime on the reader, and the name is used in messages.
                if (DoCheckRule(HealthCheckerRuleTypes.DatesLessThan01JanNinteenHundred) && fieldNames.Contains("datecreated"))
                    veryOldDates.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DatesLessThan01JanNinteenHundred) && fieldNames.Contains("datemodified"))
                    veryOldDates.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.DatesLessThan01JanNinteenHundred) && fieldNames.Contains("date"))
                    veryOldDates.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("date"), "date"));
                if (DoCheckRule(HealthCheckerRuleTypes.DatesLessThan01JanNinteenHundred) && fieldNames.Contains("calldate"))
                    veryOldDates.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("calldate"), "calldate"));

                //==========================================================
                //  SORT OUT various fields which cannot contain NULL, EMPTY
                //;----------------------------------------------------------
                List<KeyValuePair<Int32, string>> nullableFields = new List<KeyValuePair<Int32, string>>();

                // These entries are added whatever rules are enabled. The rule for each column is
                // checked later, per row, inside the switch, so a column can be listed here and
                // still never be checked.
                if (fieldNames.Contains("id"))
                    nullableFields.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated"))
                    nullableFields.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    nullableFields.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state"))
                    nullableFields.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("qty"))
                    nullableFields.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("qty"), "qty"));
                if (fieldNames.Contains("itemval"))
                    nullableFields.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("itemval"), "itemval"));
                if (fieldNames.Contains("totval"))
                    nullableFields.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("totval"), "totval"));

                // The full table scan happens only when at least one list has work. Otherwise only
                // the duplicate check can run.
                if (invalidNaNs.Count > 0 || veryOldDates.Count > 0 || nullableFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmsamp,Summary,Invalid values");

                    // Ordinals taken from fieldNames are used directly on this reader. The column
                    // order from GetAllFieldNames must therefore match the order SELECT * returns,
                    // or the date, null and range checks would read the wrong column.
                    SqlDataReader table = Database.GetDataReader("SELECT * FROM [dmsamp]", "dmsamp");

                    // If no reader is returned the scan is skipped, but the end time below is
                    // still logged so the timing entry stays paired.
                    if (table != null)
                    {
                        // Counts field reads, not rows, toward the next batch progress message.
                        int tableProgressCounter = 0;
                        // Passed to each log call and cleared after the first issue is logged, so
                        // the feedback layer can tell the first reported problem apart from later
                        // ones.
                        bool isStartOfValidationForRow = true;
                        // Running number of completed batches, shown in the progress message.
                        int batchCounter = 0;
                        // Holds the text of the last field read. It only exists so the read is
                        // actually performed.
                        string invalidValue = string.Empty;

                        // Cancellation is checked before each row is fetched, so a cancelled run
                        // stops partway through the table. The reader is still closed after the
                        // loop.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && table.Read())
                        {
                            // Names of columns whose value could not be read on this row. The
                            // required and range checks skip these names so the same failed read
                            // is not repeated.
                            List<string> errorFieldsForRow = new List<string>();

                            #region Validate NaN fields for the current row.
                            //
                            foreach (string invalidNanField in invalidNaNs)
                            {
                                try
                                {
                                    // Indexing by name and calling ToString makes the provider
                                    // convert the stored value. A value it cannot represent throws
                                    // here, and that is the only failure this loop looks for.
                                    invalidValue = table[invalidNanField].ToString();
                                }
                                catch (InvalidOperationException oe)
                                {
                                    // A failed decimal conversion is recognised by the start of
                                    // the exception message and reported with a plainer reason.
                                    // Any other InvalidOperationException is reported with its own
                                    // message.
                                    if (oe.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmsamp", table, $"Cannot read value from 'dmsamp.{invalidNanField}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isStartOfValidationForRow);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmsamp", table, $"Cannot read value from 'dmsamp.{invalidNanField}'. Reason: {oe.Message}.", "id", "Id", isStartOfValidationForRow);

                                    //Ensure this is not evaluated elsewhere as it will not work
                                    errorFieldsForRow.Add(invalidNanField);
                                    // Only this branch records the column in errorFieldsForRow.
                                    // Failures caught by the general handler below still let the
                                    // later checks try the column.
                                    isStartOfValidationForRow = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is logged with its message, and the scan
                                    // carries on with the next column.
                                    HealthCheckerFeedback.LogTableError("dmsamp", table, $"Cannot read value from 'dmsamp.{invalidNanField}'. Reason: {ex.Message}.", "id", "Id", isStartOfValidationForRow);
                                    isStartOfValidationForRow = false;
                                }
                                //
                                #endregion

                                tableProgressCounter++;

                                #region Batching
                                // The counter rises once per listed column per row. With three NaN
                                // columns, for example, the 100000th read falls on row 33334,
                                // which logs batch 1 and starts the count again at zero.
                                if (tableProgressCounter == 100000)
                                { //*** batching
                                    batchCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCounter));
                                    tableProgressCounter = 0;
                                }
                                #endregion
                            }
                            

                            #region Validate Very Old Dates.

                            foreach (KeyValuePair<Int32, string> veryOldDate in veryOldDates)
                            {
                                // Null dates are skipped. The year test reads the value, and a
                                // matching row reads it again below for the message.
                                if (!table.IsDBNull(veryOldDate.Key) && table.GetDateTime(veryOldDate.Key).Year < 1899)
                                {
                                    DateTime dt = table.GetDateTime(veryOldDate.Key);

                                    // Years before 1753 are logged as errors and years from 1753
                                    // to 1898 as warnings. For example, a year of 1700 gives an
                                    // error and 1850 gives a warning.
                                    if (dt.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmsamp", table, $"Invalid date '{dt.ToString("dd/MM/yyyy")}' in field '{veryOldDate.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmsamp", table, $"Suspect date '{dt.ToString("dd/MM/yyyy")}' in field '{veryOldDate.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            #endregion

                            // The state column is compared as text. When it reads "2", an empty
                            // id, date or state is logged as a warning instead of an error.
                            // Without a state column the flag stays false.
                            bool isOrderCancelled = fieldNames.Contains("state") ? (table["state"].ToString() == "2") : false;

                            foreach (KeyValuePair<Int32, string> nullableField in nullableFields)
                            {
                                // Skips columns whose read already failed in the NaN loop on this
                                // row.
                                if (!errorFieldsForRow.Contains(nullableField.Value))
                                {
                                    switch (nullableField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustHaveValue))
                                            {
                                                // A null id is always reported. A zero id is
                                                // reported only when this is not a pre-migration
                                                // check, so during pre-migration zero is accepted.
                                                if (table.IsDBNull(nullableField.Key) || (table.GetInt32Safe(nullableField.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (isOrderCancelled)
                                                        HealthCheckerFeedback.LogTableWarning("dmsamp", table, "Field 'dmsamp.id' value is empty but should have a value", "id", "Id", isStartOfValidationForRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmsamp", table, "Field 'dmsamp.id' value is empty but should have a value", "id", "Id", isStartOfValidationForRow);

                                                    isStartOfValidationForRow = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustHaveValue))
                                            {
                                                // A date counts as empty when it is null or equal to
                                                // the shared VariantBlankDate value.
                                                if (table.IsDBNull(nullableField.Key) || table.GetDateTime(nullableField.Key) == VariantBlankDate)
                                                {
                                                    if (isOrderCancelled)
                                                        HealthCheckerFeedback.LogTableWarning("dmsamp", table, "Field 'dmsamp.datecreated' value is empty but should have a value", "id", "Id", isStartOfValidationForRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmsamp", table, "Field 'dmsamp.datecreated' value is empty but should have a value", "id", "Id", isStartOfValidationForRow);

                                                    isStartOfValidationForRow = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustHaveValue))
                                            {
                                                if (table.IsDBNull(nullableField.Key) || table.GetDateTime(nullableField.Key) == VariantBlankDate)
                                                {
                                                    if (isOrderCancelled)
                                                        HealthCheckerFeedback.LogTableWarning("dmsamp", table, "Field 'dmsamp.datemodified' value is empty but should have a value", "id", "Id", isStartOfValidationForRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmsamp", table, "Field 'dmsamp.datemodified' value is empty but should have a value", "id", "Id", isStartOfValidationForRow);

                                                    isStartOfValidationForRow = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustHaveValue))
                                            {
                                                // A state counts as empty when it is null or zero.
                                                if (table.IsDBNull(nullableField.Key) || table.GetInt16Safe(nullableField.Key) == 0)
                                                {
                                                    if (isOrderCancelled)
                                                        HealthCheckerFeedback.LogTableWarning("dmsamp", table, "Field 'dmsamp.state' value is empty but should have a value", "id", "Id", isStartOfValidationForRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmsamp", table, "Field 'dmsamp.state' value is empty but should have a value", "id", "Id", isStartOfValidationForRow);

                                                    isStartOfValidationForRow = false;
                                                }
                                            }
                                            break;
                                        case "qty":
                                            // The allowed qty range is -99999 to 999999. For
                                            // example, a qty of -100000 is logged as below the
                                            // minimum and 1000000 as above the maximum. Null
                                            // values are not range-checked.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValuesLessThanMin))
                                            {
                                                if (!table.IsDBNull(nullableField.Key))
                                                {
                                                    decimal minValueAllowed = -99999.000M;

                                                    decimal value = table.GetDecimalSafe(nullableField.Key);
                                                    // A zero value is never range-checked. The
                                                    // comparison itself goes through FieldValueIsLess on
                                                    // the column ordinal, not through the decimal read
                                                    // here, which is used only in the message.
                                                    if (value != 0.00M && table.FieldValueIsLess(nullableField.Key, minValueAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmsamp", table, $"Field 'dmsamp.qty' value '{value}' is less than the allowed minimum value '-99999' that should be stored in the database field", "id", "Id", isStartOfValidationForRow);
                                                        isStartOfValidationForRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValuesGreaterThanMax))
                                            {
                                                if (!table.IsDBNull(nullableField.Key))
                                                {
                                                    decimal maxValueAllowed = 999999.000M;

                                                    decimal value = table.GetDecimalSafe(nullableField.Key);
                                                    // Like the minimum test, zero is skipped and
                                                    // FieldValueIsGreater decides the result.
                                                    if (value != 0.00M && table.FieldValueIsGreater(nullableField.Key, maxValueAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmsamp", table, $"Field 'dmsamp.qty' value '{value}' is greater than the allowed maximum value '999999' that should be stored in the database field", "id", "Id", isStartOfValidationForRow);
                                                        isStartOfValidationForRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "itemval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValuesLessThanMin))
                                            {
                                                if (!table.IsDBNull(nullableField.Key))
                                                {
                                                    // itemval is allowed from -99999999999 to
                                                    // 999999999999. The minimum has one digit fewer than
                                                    // the maximum, so -100000000000 is reported but
                                                    // 100000000000 is not.
                                                    decimal minValueAllowed = -99999999999.00M;

                                                    decimal value = table.GetDecimalSafe(nullableField.Key);
                                                    if (value !=0.00M && table.FieldValueIsLess(nullableField.Key, minValueAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmsamp", table, $"Field 'dmsamp.itemval' value '{value}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Id", isStartOfValidationForRow);
                                                        isStartOfValidationForRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValuesGreaterThanMax))
                                            {
                                                if (!table.IsDBNull(nullableField.Key))
                                                {
                                                    // The maximum for itemval is twelve nines. A value
                                                    // of 1000000000000 would be logged as too large.
                                                    decimal maxValueAllowed = 999999999999.00M;

                                                    decimal value = table.GetDecimalSafe(nullableField.Key);
                                                    if (value !=0.00M && table.FieldValueIsGreater(nullableField.Key, maxValueAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmsamp", table, $"Field 'dmsamp.itemval' value '{value}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Id", isStartOfValidationForRow);
                                                        isStartOfValidationForRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "totval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValuesLessThanMin))
                                            {
                                                if (!table.IsDBNull(nullableField.Key))
                                                {
                                                    // totval uses the same bounds as itemval,
                                                    // -99999999999 to 999999999999, with zero and null
                                                    // values skipped.
                                                    decimal minValueAllowed = -99999999999.00M;

                                                    decimal value = table.GetDecimalSafe(nullableField.Key);
                                                    if (value != 0.00M && table.FieldValueIsLess(nullableField.Key, minValueAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmsamp", table, $"Field 'dmsamp.totval' value '{value}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Id", isStartOfValidationForRow);
                                                        isStartOfValidationForRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValuesGreaterThanMax))
                                            {
                                                if (!table.IsDBNull(nullableField.Key))
                                                {
                                                    // The maximum for totval matches itemval at twelve
                                                    // nines.
                                                    decimal maxValueAllowed = 999999999999.00M;

                                                    decimal value = table.GetDecimalSafe(nullableField.Key);
                                                    if (value != 0.00M && table.FieldValueIsGreater(nullableField.Key, maxValueAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmsamp", table, $"Field 'dmsamp.totval' value '{value}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Id", isStartOfValidationForRow);
                                                        isStartOfValidationForRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed before the duplicate query, which opens a reader of
                        // its own.
                        table.Close();
                        table = null;
                    }

                    // Closes the timing entry opened before the scan, whether or not a reader was
                    // obtained.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmsamp,Summary,Invalid values");
                }

                // The duplicate check runs independently of the row scan and has its own timing
                // entry.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmsamp,Summary,Duplicates");

                    //*** Check for duplicates using id
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Returns one row for each id that appears more than once, with the count
                        // in the second column. The query does not run during pre-migration
                        // checks, after a cancellation, or without an id column.
                        SqlDataReader duplicates = Database.GetDataReader("SELECT [id], count(*) FROM [dmsamp] GROUP BY [id] HAVING count(*) > 1", "dmsamp");

                        if (duplicates != null)
                        {
                            int duplicateCounter = 0;

                            while (duplicates.Read())
                            {
                                // The last argument is true for the first duplicate reported and
                                // again each time the counter wraps.
                                HealthCheckerFeedback.LogTableError("dmsamp", duplicates, $"Duplicate values '{duplicates.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", duplicateCounter == 0);
                                
                                duplicateCounter++;

                                // Resets the counter every 100000 duplicates. No batch message is
                                // logged here, but the next duplicate is flagged as a first entry
                                // again.
                                if (duplicateCounter == 100000) //THIS IS 'BATCHING'
                                {
                                    duplicateCounter = 0;
                                }
                            }

                            // Closes the reader. Cancellation is not checked inside this loop, so
                            // the whole duplicate list is read once the query starts.
                            duplicates.Close();
                            duplicates = null;
                        }
                    }

                    // Ends the duplicate timing entry, which is logged even when the query was
                    // skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmsamp,Summary,Duplicates");
                }
            }

            // Closes the phase opened at the top of the method, on every path.
            HealthCheckerFeedback.LogPhaseEnd();

            // Returns with no result, since all findings have already been reported through
            // HealthCheckerFeedback.
            return;
        }

        #endregion Table dmsamp
    }
}
