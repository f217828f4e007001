/*
 * Checks the rows of the dmstrn table for unreadable numbers, very old dates, empty required
 * values, out-of-range amounts and repeated id values, and reports each problem through
 * HealthCheckerFeedback. ValidateTable_dmstrn reads the table's column names first and builds
 * three lists of columns to test, one per kind of check, so a column missing from the table simply
 * drops its tests. A single forward pass over SELECT * applies all per-row checks to each record,
 * and a second GROUP BY query finds duplicate ids. DoCheckRule decides which checks run, and the
 * row pass stops early once the feedback result is marked cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;

using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs as one feedback phase: LogPhaseStart at the top is always paired with LogPhaseEnd
        /// at the bottom, even when the table does not exist and nothing else happens.
        /// </summary>
        private void ValidateTable_dmstrn()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmstrn", "dmstrn", "Contract Transaction");

            // Without the table there is nothing to read, so every check is skipped and only the
            // phase start and end are logged.
            if (Database.DoesTableExist("dmstrn"))
            {
                // The column names returned here drive every later decision; each check is added
                // only for a column present in this array, so schema differences between databases
                // never cause a missing-column read.
                string[] fieldList = Database.GetAllFieldNames("dmstrn", "");

                // Columns whose raw value is read as text in the row loop, just to see whether the
                // provider can convert it; a failed read is reported and marks that column as
                // unusable for the later range checks in the same row.
                List<string> numericFieldsToCheck = new List<string>();
                // The list stays empty when the ValidDataType rule is off, which disables the
                // readability test entirely without touching the row loop.
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDataType))
                {
                    if (fieldList.Contains("id")) numericFieldsToCheck.Add("id");
                    if (fieldList.Contains("strnid")) numericFieldsToCheck.Add("strnid");
                    if (fieldList.Contains("charge")) numericFieldsToCheck.Add("charge");
                    if (fieldList.Contains("hours")) numericFieldsToCheck.Add("hours");
                    if (fieldList.Contains("minutes")) numericFieldsToCheck.Add("minutes");
                    if (fieldList.Contains("contid")) numericFieldsToCheck.Add("contid");
                    if (fieldList.Contains("addcost")) numericFieldsToCheck.Add("addcost");
                }

                // Each entry pairs a column's position in fieldList with its name. The position is
                // later passed straight to IsDBNull and GetDateTime, so it must match the reader's
                // column ordinal for SELECT *.
                List<KeyValuePair<int, string>> dateFieldsToCheck = new List<KeyValuePair<int, string>>();
                // Only the LogicalDates rule fills this list; with the rule off no row is tested
                // for old dates.
                if (DoCheckRule(HealthCheckerRuleTypes.LogicalDates))
                {
                    if (fieldList.Contains("datecreated")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datecreated"), "datecreated"));
                    if (fieldList.Contains("datemodified")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datemodified"), "datemodified"));
                    if (fieldList.Contains("date")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("date"), "date"));
                }

                // Unlike the two lists above, this one is filled whenever the columns exist,
                // regardless of rules; each case in the switch below tests its own rule per row,
                // so a disabled rule costs a rule check per field per row but no data read.
                List<KeyValuePair<int, string>> fieldsToCheck = new List<KeyValuePair<int, string>>();
                if (fieldList.Contains("id")) fieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("id"), "id"));
                if (fieldList.Contains("datecreated")) fieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldList.Contains("datemodified")) fieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldList.Contains("state")) fieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("state"), "state"));
                if (fieldList.Contains("charge")) fieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("charge"), "charge"));
                if (fieldList.Contains("hours")) fieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("hours"), "hours"));
                if (fieldList.Contains("minutes")) fieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("minutes"), "minutes"));
                if (fieldList.Contains("addcost")) fieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("addcost"), "addcost"));

                // The row pass is run only if at least one list has an entry. Since fieldsToCheck
                // is filled without any rule test, this is true whenever any of its columns
                // exists, even with every rule off.
                if (numericFieldsToCheck.Count > 0 || dateFieldsToCheck.Count > 0 || fieldsToCheck.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");                    
                    // The string passed here must equal the one given to LogEndTime below so that
                    // the two calls bracket the same timing entry.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmstrn,Summary,Invalid values");

                    // Reads every column of every row in one forward-only pass; all the per-row
                    // checks below share this single reader.
                    SqlDataReader tableData = Database.GetDataReader("SELECT * FROM [dmstrn]", "dmstrn", "");
                    // When no reader is returned the row checks are skipped, but LogEndTime still
                    // runs so the timing entry is closed.
                    if (tableData != null)
                    {
                        // Counter for progress messages; it resets to zero at 100000 so it never
                        // grows without bound, while uiBatchNumber keeps the running total of
                        // batches.
                        int uiRecordsProcessed = 0;
                        // True until the first problem found in this table is logged, then false
                        // for the rest of the pass; it is passed to the logging calls so they know
                        // whether this is the first report.
                        bool fFirstErrorDisplay = true;
                        int uiBatchNumber = 0;
                        // Holds the text of the last value read; the read itself is what matters,
                        // since it forces the provider to convert the stored value.
                        string invalidValue = string.Empty;

                        // Cancellation is tested before each Read, so a cancel request stops the
                        // pass after the current row and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && (tableData.Read()))
                        {
                            // Names of columns in this row whose value could not be read; it is
                            // rebuilt for every row, so a failure on one row does not suppress
                            // checks on the next.
                            List<string> errorFields = new List<string>();

                            foreach (string dataFieldArrayKey in numericFieldsToCheck)
                            {
                                try
                                {
                                    // Looking the value up by name and converting it to text makes
                                    // the provider decode it; a stored number too large for the
                                    // column's .NET type throws here instead of later in the range
                                    // checks.
                                    invalidValue = tableData[dataFieldArrayKey].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The provider's overflow message is matched by its opening
                                    // words and replaced with a plainer explanation; any other
                                    // InvalidOperationException keeps its own message in the
                                    // report.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value")) HealthCheckerFeedback.LogTableError("dmstrn", tableData, "Cannot read value from 'dmstrn." + dataFieldArrayKey + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", fFirstErrorDisplay);
                                    else HealthCheckerFeedback.LogTableError("dmstrn", tableData, "Cannot read value from 'dmstrn." + dataFieldArrayKey + "'. Reason: " + ex.Message + ".", "id", "Id", fFirstErrorDisplay);

                                    // Recording the column here makes the switch below skip its
                                    // empty and range checks for this row, so the same bad value
                                    // is not read again.
                                    errorFields.Add(dataFieldArrayKey);
                                    fFirstErrorDisplay = false;
                                }
                                catch (System.Exception ex)
                                {
                                    // Any other exception is reported, but the column is not added
                                    // to errorFields, so the later checks for it still run on this
                                    // row.
                                    HealthCheckerFeedback.LogTableError("dmstrn", tableData, "Cannot read value from 'dmstrn." + dataFieldArrayKey + "'. Reason: " + ex.Message + ".", "id", "Id", fFirstErrorDisplay);                                    
                                    fFirstErrorDisplay = false;
                                }

                                // Update the feedback
                                uiRecordsProcessed++;
                                // The counter advances inside the per-column loop, so a batch
                                // message is logged after every 100000 numeric-column reads rather
                                // than after a fixed number of rows; for example, with all seven
                                // numeric columns present, that is roughly every 14286 rows.
                                if (uiRecordsProcessed == 100000)
                                {
                                    uiBatchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", uiBatchNumber));
                                    uiRecordsProcessed = 0;
                                }
                            }

                            // A date is examined only when it is not null; values from 1899 onward
                            // pass without comment.
                            foreach (KeyValuePair<int, string> keyValuePair in dateFieldsToCheck)
                            {
                                 // GetDateTime is called here and again on the next line because
                                 // the year test and the logged value both need it; a null value
                                 // short-circuits before either call.
                                 if (!tableData.IsDBNull(keyValuePair.Key) && tableData.GetDateTime(keyValuePair.Key).Year < 1899)
                                 {
                                     DateTime dt = tableData.GetDateTime(keyValuePair.Key);
                                     // 1753 is the earliest year a SQL Server datetime can hold,
                                     // so a year 1700 date is logged as an error while a year 1800
                                     // date, valid but before 1899, is only a warning. These calls
                                     // always pass true as the first-report flag and do not clear
                                     // fFirstErrorDisplay.
                                     if (dt.Year < 1753) HealthCheckerFeedback.LogTableError("dmstrn", tableData, "Invalid date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + keyValuePair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                     else HealthCheckerFeedback.LogTableWarning("dmstrn", tableData, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + keyValuePair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                 }
                            }
                        
                            // Computed once per row, before the switch; when the row's state
                            // column reads "2" the empty-value checks below log warnings instead
                            // of errors. Without a state column the flag is false and every empty
                            // value is an error.
                            bool isAutoPosted = fieldList.Contains("state") && tableData["state"].ToString() == "2";

                            // Fields are tested in the order they were added to fieldsToCheck, so
                            // for one row the id report, if any, always comes before the date,
                            // state and amount reports.
                            foreach (KeyValuePair<int, string> keyValuePair in fieldsToCheck)
                            {
                                // Skipping columns that failed to read keeps GetInt32Safe,
                                // GetDateTime and GetDecimalSafe away from values already known to
                                // be unreadable.
                                if (!errorFields.Contains(keyValuePair.Value))
                                {                                    
                                    switch (keyValuePair.Value)
                                    {
                                        // Each case re-tests its rule so rules can be switched
                                        // independently; the case labels must match the names
                                        // added to fieldsToCheck exactly or the field is silently
                                        // ignored.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                            {
                                                // A null id is always reported; a zero id is
                                                // reported only outside a pre-migration check, so
                                                // pre-migration data may hold 0 in id without a
                                                // report.
                                                if (tableData.IsDBNull(keyValuePair.Key) || (tableData.GetInt32Safe(keyValuePair.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (isAutoPosted) HealthCheckerFeedback.LogTableWarning("dmstrn", tableData, "Field 'dmstrn.id' value is empty but should have a value", "id", "Id", fFirstErrorDisplay);
                                                    else HealthCheckerFeedback.LogTableError("dmstrn", tableData, "Field 'dmstrn.id' value is empty but should have a value", "id", "Id", fFirstErrorDisplay);
                                                    fFirstErrorDisplay = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                            {
                                                // A date is treated as empty when it is null or
                                                // equals VariantBlankDate, the same comparison used
                                                // for datemodified below.
                                                if (tableData.IsDBNull(keyValuePair.Key) || tableData.GetDateTime(keyValuePair.Key) == VariantBlankDate)
                                                {
                                                    if (isAutoPosted) HealthCheckerFeedback.LogTableWarning("dmstrn", tableData, "Field 'dmstrn.datecreated' value is empty but should have a value", "id", "Id", fFirstErrorDisplay);
                                                    else HealthCheckerFeedback.LogTableError("dmstrn", tableData, "Field 'dmstrn.datecreated' value is empty but should have a value", "id", "Id", fFirstErrorDisplay);
                                                    fFirstErrorDisplay = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                            {
                                                if (tableData.IsDBNull(keyValuePair.Key) || tableData.GetDateTime(keyValuePair.Key) == VariantBlankDate)
                                                {
                                                    if (isAutoPosted) HealthCheckerFeedback.LogTableWarning("dmstrn", tableData, "Field 'dmstrn.datemodified' value is empty but should have a value", "id", "Id", fFirstErrorDisplay);
                                                    else HealthCheckerFeedback.LogTableError("dmstrn", tableData, "Field 'dmstrn.datemodified' value is empty but should have a value", "id", "Id", fFirstErrorDisplay);
                                                    fFirstErrorDisplay = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                            {
                                                // For state both null and 0 count as empty; a row
                                                // with state 0 also has isAutoPosted false, so this
                                                // is logged as an error, not a warning.
                                                if (tableData.IsDBNull(keyValuePair.Key) || tableData.GetInt16Safe(keyValuePair.Key) == 0)
                                                {
                                                    if (isAutoPosted) HealthCheckerFeedback.LogTableWarning("dmstrn", tableData, "Field 'dmstrn.state' value is empty but should have a value", "id", "Id", fFirstErrorDisplay);
                                                    else HealthCheckerFeedback.LogTableError("dmstrn", tableData, "Field 'dmstrn.state' value is empty but should have a value", "id", "Id", fFirstErrorDisplay);
                                                    fFirstErrorDisplay = false;
                                                }
                                            }
                                            break;
                                        // charge uses warnings for both bounds, since values
                                        // outside the expected range are suspicious but not
                                        // reported as invalid.
                                        case "charge":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValues))
                                            {
                                                if (!tableData.IsDBNull(keyValuePair.Key))
                                                {
                                                    decimal fieldValue = tableData.GetDecimalSafe(keyValuePair.Key);
                                                    // The lower bound is -99999, so -100000 gives a
                                                    // warning and -99999 does not.
                                                    decimal minValue = new decimal(-99999);

                                                    // The zero test comes first, so a zero value never
                                                    // reaches the comparison; FieldValueIsLess reads the
                                                    // column again by ordinal rather than using
                                                    // fieldValue.
                                                    if (fieldValue != 0 && tableData.FieldValueIsLess<decimal>(keyValuePair.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmstrn", tableData, "Field 'dmstrn.charge' value '" + fieldValue + "' is less than the expected minimum value '" + minValue + "' for this field", "id", "Id", fFirstErrorDisplay);
                                                        fFirstErrorDisplay = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValues))
                                            {
                                                if (!tableData.IsDBNull(keyValuePair.Key))
                                                {
                                                    decimal fieldValue = tableData.GetDecimalSafe(keyValuePair.Key);
                                                    // The upper bound is 999999, so a charge of 1500000
                                                    // gives a warning and 999999 does not.
                                                    decimal maxValue = new decimal(999999);

                                                    if (fieldValue != 0 && tableData.FieldValueIsGreater<decimal>(keyValuePair.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmstrn", tableData, "Field 'dmstrn.charge' value '" + fieldValue + "' is greater than the expected maximum value '" + maxValue + "' for this field", "id", "Id", fFirstErrorDisplay);
                                                        fFirstErrorDisplay = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // hours, unlike charge, logs errors for both bounds
                                        // because out-of-range values are described as beyond what
                                        // the database field should store.
                                        case "hours":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValues))
                                            {
                                                if (!tableData.IsDBNull(keyValuePair.Key))
                                                {
                                                    decimal fieldValue = tableData.GetDecimalSafe(keyValuePair.Key);
                                                    // With a minimum of -99, a value of -100 is an error
                                                    // and -99 passes.
                                                    decimal minValue = new decimal(-99);

                                                    if (fieldValue != 0 && tableData.FieldValueIsLess<decimal>(keyValuePair.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmstrn", tableData, "Field 'dmstrn.hours' value '" + fieldValue + "' is less than the allowed minimum value '" + minValue + "' that should be stored in the database field", "id", "Id", fFirstErrorDisplay);
                                                        fFirstErrorDisplay = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValues))
                                            {
                                                if (!tableData.IsDBNull(keyValuePair.Key))
                                                {
                                                    decimal fieldValue = tableData.GetDecimalSafe(keyValuePair.Key);
                                                    // With a maximum of 999, a value of 1200 is an error
                                                    // and 999 passes.
                                                    decimal maxValue = new decimal(999);

                                                    if (fieldValue != 0 && tableData.FieldValueIsGreater<decimal>(keyValuePair.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmstrn", tableData, "Field 'dmstrn.hours' value '" + fieldValue + "' is greater than the allowed maximum value '" + maxValue + "' that should be stored in the database field", "id", "Id", fFirstErrorDisplay);
                                                        fFirstErrorDisplay = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // minutes follows the same pattern as hours with narrower
                                        // limits, and also logs errors rather than warnings.
                                        case "minutes":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValues))
                                            {
                                                if (!tableData.IsDBNull(keyValuePair.Key))
                                                {
                                                    decimal fieldValue = tableData.GetDecimalSafe(keyValuePair.Key);
                                                    // With a minimum of -9, a value of -10 is an error
                                                    // and -9 passes.
                                                    decimal minValue = new decimal(-9);

                                                    if (fieldValue != 0 && tableData.FieldValueIsLess<decimal>(keyValuePair.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmstrn", tableData, "Field 'dmstrn.minutes' value '" + fieldValue + "' is less than the allowed minimum value '" + minValue + "' that should be stored in the database field", "id", "Id", fFirstErrorDisplay);
                                                        fFirstErrorDisplay = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValues))
                                            {
                                                if (!tableData.IsDBNull(keyValuePair.Key))
                                                {
                                                    decimal fieldValue = tableData.GetDecimalSafe(keyValuePair.Key);
                                                    // With a maximum of 99, a value of 100 is an error
                                                    // and 99 passes.
                                                    decimal maxValue = new decimal(99);

                                                    if (fieldValue != 0 && tableData.FieldValueIsGreater<decimal>(keyValuePair.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmstrn", tableData, "Field 'dmstrn.minutes' value '" + fieldValue + "' is greater than the allowed maximum value '" + maxValue + "' that should be stored in the database field", "id", "Id", fFirstErrorDisplay);
                                                        fFirstErrorDisplay = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // addcost uses the same -99999 to 999999 limits as charge
                                        // and, like charge, logs only warnings.
                                        case "addcost":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValues))
                                            {
                                                if (!tableData.IsDBNull(keyValuePair.Key))
                                                {
                                                    decimal fieldValue = tableData.GetDecimalSafe(keyValuePair.Key);
                                                    decimal minValue = new decimal(-99999);

                                                    if (fieldValue != 0 && tableData.FieldValueIsLess<decimal>(keyValuePair.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmstrn", tableData, "Field 'dmstrn.addcost' value '" + fieldValue + "' is less than the expected minimum value '" + minValue + "' for this field", "id", "Id", fFirstErrorDisplay);
                                                        fFirstErrorDisplay = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValues))
                                            {
                                                if (!tableData.IsDBNull(keyValuePair.Key))
                                                {
                                                    decimal fieldValue = tableData.GetDecimalSafe(keyValuePair.Key);
                                                    decimal maxValue = new decimal(999999);

                                                    // As in the other range checks, zero is excluded
                                                    // first; only a non-zero value above 999999, such as
                                                    // 1000000, is reported.
                                                    if (fieldValue != 0 && tableData.FieldValueIsGreater<decimal>(keyValuePair.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmstrn", tableData, "Field 'dmstrn.addcost' value '" + fieldValue + "' is greater than the expected maximum value '" + maxValue + "' for this field", "id", "Id", fFirstErrorDisplay);
                                                        fFirstErrorDisplay = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed whether the loop ended normally or through
                        // cancellation, freeing the connection before the duplicate query opens a
                        // new reader.
                        tableData.Close();
                        tableData = null;
                    }
                    // Closes the timing entry opened by the matching LogStartTime, including when
                    // no reader was returned.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmstrn,Summary,Invalid values");
                }

                // The timing entry is logged whenever this rule is on, even if the query below is
                // skipped because of cancellation, a pre-migration check or a missing id column.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValues))
                {                    
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmstrn,Summary,Duplicates");

                    // Duplicate ids are not checked during a pre-migration check, which matches
                    // the id case above, where zero ids are also allowed in that mode.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldList.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // The grouping happens in the database, so each repeated id value comes
                        // back as a single row however many times it occurs; three rows sharing id
                        // 42 produce one report.
                        SqlDataReader sharedValues = Database.GetDataReader("SELECT [id], count(*) FROM [dmstrn] GROUP BY [id] HAVING count(*) > 1", "dmstrn", "");
                        if (sharedValues != null)
                        {
                            int count = 0;
                            while (sharedValues.Read())
                            {
                                // The first-report flag is true for the first duplicate and then
                                // again each time the counter wraps back to zero.
                                HealthCheckerFeedback.LogTableError("dmstrn", sharedValues, "Duplicate values '" + sharedValues.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", count == 0);

                                count++;
                                // Resetting at 100000 makes every 100000th duplicate be logged as
                                // a first report again, and keeps the counter from growing without
                                // bound.
                                if (count == 100000) count = 0;
                            }
                            // Closed only after every grouped row has been read; this loop does
                            // not test for cancellation.
                            sharedValues.Close();
                            sharedValues = null;
                        }
                    }
                    // Closes the duplicates timing entry with the same key string used to open it.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmstrn,Summary,Duplicates");
                }
            }

            // Ends the phase begun at the top; it runs on every path, including when the table
            // does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }    
        
    }
}
