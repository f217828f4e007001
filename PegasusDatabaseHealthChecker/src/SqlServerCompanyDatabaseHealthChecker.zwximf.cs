/*
 * Health-checks the zwximf table and reports through HealthCheckerFeedback: a phase start, per-row
 * errors and warnings, timing markers and a phase end. When the table exists, it builds three
 * column lists from the table's actual field names and the enabled rule types. It then streams
 * every row once through a data reader to check numeric reads, date ranges and required values. A
 * second, grouped query reports id values that occur more than once. The row scan tests the shared
 * cancellation flag before each row, while the duplicate pass tests it once before its query.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.Constants;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        //------------------------------------------------------------------------------

        private void ValidateTable_zwximf() // PWX Changed Fields
        {
            // Report start of table health check phase
            HealthCheckerFeedback.LogPhaseStart("Table zwximf", "zwximf", "PWX Changed Fields");

            // Check zwximf exists before checking contents
            if (Database.DoesTableExist("zwximf"))
            {
                // The field names read here decide which checks are set up: a check is only added
                // for a column present in this list, so a missing column drops its checks rather
                // than failing a query.
                string[] arr_strFieldNames = Database.GetAllFieldNames("zwximf");

                //------------------------------------------------------------------------------
                //Validate numeric fields
                //------------------------------------------------------------------------------

                #region create array of field names that are numeric (and category for use with "GetValueWithNullCheck" method)
                List<string> arrNumericFields = new List<string>();
                // Only id is treated as numeric, and only when the FIELD_NULL rule is enabled; its
                // read below is guarded because a stored value that cannot be converted makes the
                // read throw.
                if (DoCheckRule(HealthCheckerRuleTypes.FIELD_NULL)) if (arr_strFieldNames.Contains("id")) arrNumericFields.Add("id");
                #endregion

                #region create array of field names that are dates (need to have both 'sql field index' & 'field name' for error display purposes, and also for use with "GetValueWithNullCheck" method
                // Each entry pairs the column's position in arr_strFieldNames with its name, and
                // that position is later used as the reader's ordinal, so this relies on the field
                // name list being in the same order as the columns returned by SELECT *.
                List<KeyValuePair<int, string>> arrDateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.FIELD_RANGE)) if (arr_strFieldNames.Contains("datecreated")) arrDateFields.Add(new KeyValuePair<int, string>(arr_strFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.FIELD_RANGE)) if (arr_strFieldNames.Contains("datemodified")) arrDateFields.Add(new KeyValuePair<int, string>(arr_strFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.FIELD_RANGE)) if (arr_strFieldNames.Contains("sq_crdate")) arrDateFields.Add(new KeyValuePair<int, string>(arr_strFieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));
                #endregion

                #region create array of field names that are required (need to have both 'sql field index' & 'field name' for error display purposes, and also for use with "GetValueWithNullCheck" method
                // Unlike the other two lists, required fields are added without a rule check; each
                // switch case below tests FIELD_ZERO itself, so with that rule off the rows are
                // still scanned but nothing is logged for these columns.
                List<KeyValuePair<int, string>> arrRequiredFields = new List<KeyValuePair<int, string>>();
                if (arr_strFieldNames.Contains("id")) arrRequiredFields.Add(new KeyValuePair<int, string>(arr_strFieldNames.GetArrayIndex("id"), "id"));
                if (arr_strFieldNames.Contains("datecreated")) arrRequiredFields.Add(new KeyValuePair<int, string>(arr_strFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (arr_strFieldNames.Contains("datemodified")) arrRequiredFields.Add(new KeyValuePair<int, string>(arr_strFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (arr_strFieldNames.Contains("state")) arrRequiredFields.Add(new KeyValuePair<int, string>(arr_strFieldNames.GetArrayIndex("state"), "state"));
                #endregion

                //------------------------------------------------------------------------------
                //Validate numeric, date and required fields for invalid values.
                //------------------------------------------------------------------------------

                if ((arrNumericFields.Count > 0) || (arrDateFields.Count > 0) || (arrRequiredFields.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The start and end timings use the same key string, so the LogEndTime after
                    // this block pairs with this call even when no reader is returned.
                    HealthCheckerFeedback.LogStartTime(HealthCheckerTimings.Table + "zwximf,Summary,Invalid values");

                    // This table can be large so avoid try doing with query all in memory, use reader instead
                    SqlDataReader cursor = Database.GetDataReader("SELECT * FROM [zwximf]", "zwximf");

                    // A null reader skips the row scan entirely, while the end time below is still
                    // logged.
                    if (cursor != null)
                    {
                        // progressBarIndex counts numeric field reads, not rows, and wraps every
                        // 100,000 to emit a batch message; with id as the only numeric field it
                        // counts rows, so 250,000 rows produce messages for batch 1 and batch 2.
                        int progressBarIndex = 0;
                        // isFirst is set false after the first entry logged with it and is never
                        // reset, so only the first such entry for this table passes true; the date
                        // checks below always pass true instead.
                        bool isFirst = true; // ensure page is only found first time, else don't waste time looking for it for other fields
                        int batchNo = 0;
                        string strValue = string.Empty;

                        // Cancellation is tested before each row is read, so a cancelled run stops
                        // between rows and falls through to closing the reader.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && cursor.Read())
                        {
                            // Columns whose value could not be read are collected per row so the
                            // required-field checks below skip them instead of reading them again.
                            List<string> arrInvalidFields = new List<string>();

                            // Check numeric fields
                            foreach (string columnName in arrNumericFields) // format: string fieldName
                            {
                                try
                                {
                                    // Reading the value by name inside the try means a value the
                                    // provider cannot convert, such as a decimal too large for its
                                    // type, is caught and logged for this column instead of ending
                                    // the scan.
                                    strValue = cursor[columnName].ToString(); // if value is too large then the next line will fail, so try to catch it first
                                }
                                catch (System.InvalidOperationException e)
                                {
                                    // The message prefix picks a plainer explanation for the
                                    // overflow case; any other InvalidOperationException has its
                                    // own message included.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("zwximf", cursor, "Cannot read value from 'zwximf." + columnName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", isFirst);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("zwximf", cursor, "Cannot read value from 'zwximf." + columnName + "'. Reason: " + e.Message + ".", "id", "Unique ID", isFirst);
                                    }
                                    // Only InvalidOperationException failures mark the column
                                    // invalid; the general catch below logs the error but does not
                                    // add the column, so its required-field check still runs.
                                    arrInvalidFields.Add(columnName);
                                    isFirst = false;
                                }
                                catch (Exception e)
                                {
                                    HealthCheckerFeedback.LogTableError("zwximf", cursor, "Cannot read value from 'zwximf." + columnName + "'. Reason: " + e.Message + ".", "id", "Unique ID", isFirst);
                                    isFirst = false;
                                }

                                // The counter advances once per numeric field read whether the
                                // read succeeded or failed.
                                progressBarIndex++;
                                if (progressBarIndex == 100000)
                                {
                                    batchNo++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNo));
                                    progressBarIndex = 0;
                                }
                            }

                            // Check date fields
                            foreach (KeyValuePair<int, string> fieldInfo in arrDateFields) // format: int sqlFieldIndex, string fieldName
                            {
                                // check that value is not null, and check that year is less than 1899 (errors below 1753, the min sql date value)
                                if (!cursor.IsDBNull(fieldInfo.Key) && (cursor.GetDateTime(fieldInfo.Key).Year < 1899))
                                {
                                    // Years below 1753 are errors because SQL Server datetime
                                    // cannot hold them, years 1753 to 1898 are warnings, and 1899
                                    // onwards passes: for example 1752 gives an error, 1850 a
                                    // warning and 1900 nothing.
                                    DateTime invalidDateVal = cursor.GetDateTime(fieldInfo.Key);

                                    if (invalidDateVal.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("zwximf", cursor, "Invalid date '" + invalidDateVal.ToString("dd/MM/yyyy") + "' in field '" + fieldInfo.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("zwximf", cursor, "Suspect date '" + invalidDateVal.ToString("dd/MM/yyyy") + "' in field '" + fieldInfo.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Check required fields are non-zero/non-empty
                            bool isQuotationOrder = arr_strFieldNames.Contains("state") && cursor["state"].ToString() == "2";                            
                            // A state value of 2 turns every required-field error below for this
                            // row into a warning; the Contains test short-circuits so a table
                            // without a state column never reads it.
                            foreach (KeyValuePair<int, string> fieldInfo in arrRequiredFields) // format: int sqlFieldIndex, string fieldName
                            {
                                // Skips columns whose read already failed for this row; since only
                                // id is ever numeric, id is the only name that can appear in that
                                // list.
                                if (!arrInvalidFields.Contains(fieldInfo.Value))
                                {
                                    switch (fieldInfo.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FIELD_ZERO))
                                            {
                                                // A null id is always reported, but a zero id is
                                                // reported only outside a pre-migration check.
                                                if ((cursor.IsDBNull(fieldInfo.Key)) || ((cursor.GetInt32Safe(fieldInfo.Key) == 0) && (!IsPreMigrationHealthCheck)))
                                                {
                                                    if (isQuotationOrder)
                                                        HealthCheckerFeedback.LogTableWarning("zwximf", cursor, "Field 'zwximf.id' value is empty but should have a value", "id", "Unique ID", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("zwximf", cursor, "Field 'zwximf.id' value is empty but should have a value", "id", "Unique ID", isFirst);
                                                    // isFirst is cleared whether a warning or an error
                                                    // was logged.
                                                    isFirst = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FIELD_ZERO))
                                            {
                                                // A date counts as empty when it is null or equals
                                                // VariantBlankDate; any other date, however old, was
                                                // already handled by the range check above.
                                                if ((cursor.IsDBNull(fieldInfo.Key)) || (cursor.GetDateTime(fieldInfo.Key) == VariantBlankDate))
                                                {
                                                    if (isQuotationOrder)
                                                        HealthCheckerFeedback.LogTableWarning("zwximf", cursor, "Field 'zwximf.datecreated' value is empty but should have a value", "id", "Unique ID", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("zwximf", cursor, "Field 'zwximf.datecreated' value is empty but should have a value", "id", "Unique ID", isFirst);
                                                    isFirst = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FIELD_ZERO))
                                            {
                                                if ((cursor.IsDBNull(fieldInfo.Key)) || (cursor.GetDateTime(fieldInfo.Key) == VariantBlankDate))
                                                {
                                                    if (isQuotationOrder)
                                                        HealthCheckerFeedback.LogTableWarning("zwximf", cursor, "Field 'zwximf.datemodified' value is empty but should have a value", "id", "Unique ID", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("zwximf", cursor, "Field 'zwximf.datemodified' value is empty but should have a value", "id", "Unique ID", isFirst);
                                                    isFirst = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FIELD_ZERO))
                                            {
                                                // state is read as a 16-bit value, and a state of 0
                                                // can never be a quotation order, so it is always
                                                // logged as an error rather than a warning.
                                                if ((cursor.IsDBNull(fieldInfo.Key)) || (cursor.GetInt16Safe(fieldInfo.Key) == 0))
                                                {
                                                    if (isQuotationOrder)
                                                        HealthCheckerFeedback.LogTableWarning("zwximf", cursor, "Field 'zwximf.state' value is empty but should have a value", "id", "Unique ID", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("zwximf", cursor, "Field 'zwximf.state' value is empty but should have a value", "id", "Unique ID", isFirst);
                                                    isFirst = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed only after the loop, which covers both reaching the
                        // last row and stopping early on cancellation.
                        cursor.Close();
                        cursor = null;
                    }
                    HealthCheckerFeedback.LogEndTime(HealthCheckerTimings.Table + "zwximf,Summary,Invalid values");
                }

                //------------------------------------------------------------------------------
                //Check for duplicate values when there shouldn't be any
                //------------------------------------------------------------------------------

                if (DoCheckRule(HealthCheckerRuleTypes.FIELD_UNIQUE))
                {
                    HealthCheckerFeedback.LogStartTime(HealthCheckerTimings.Table + "zwximf,Summary,Duplicates");

                    // Duplicates are not checked on a pre-migration run or after cancellation, but
                    // the start and end timings around this block are still logged.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && (!IsPreMigrationHealthCheck))
                    {
                        //Check id field is unique and not duplicated                                                
                        if (arr_strFieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // Grouping by id with HAVING count(*) > 1 returns one row per
                            // duplicated id value rather than every duplicate row, so three rows
                            // sharing an id produce a single error.
                            SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [zwximf] GROUP BY [id] HAVING count(*) > 1", "zwximf");
                            if (reader != null)
                            {
                                int progressBarIndex = 0;
                                while (reader.Read())
                                {
                                    // The last argument is true for the first row and again each
                                    // time the counter wraps, for example rows 1 and 100,001; this
                                    // loop does not check cancellation, so it runs to the end of
                                    // the result set.
                                    HealthCheckerFeedback.LogTableError("zwximf", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (progressBarIndex == 0));
                                    progressBarIndex++;
                                    if (progressBarIndex == 100000) progressBarIndex = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                    }

                    HealthCheckerFeedback.LogEndTime(HealthCheckerTimings.Table + "zwximf,Summary,Duplicates");
                }
            }

            // Report end of table health check phase

            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
