/*
 * Validates the bacsbank table as one phase of the SQL Server system database health check, as
 * part of the SqlServerSystemDatabaseHealthChecker class. ValidateTable_bacsbank checks that the
 * table exists and reads its column names. It then builds three column lists, limited to columns
 * actually present and, for two of them, to rules DoCheckRule enables. One forward-only pass over
 * SELECT * checks every row against those lists and reports through HealthCheckerFeedback: errors,
 * or warnings for some findings on rows whose state is 2. A separate grouped query then reports
 * repeated id values, with timing markers around each pass.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlTypes;
using System.Linq;
using System.Linq.Expressions;

using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
#endregion
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Reads shared state from the base class (Database, HealthCheckerFeedback,
        /// IsPreMigrationHealthCheck, VariantBlankDate), returns nothing, and reports every finding
        /// through HealthCheckerFeedback.
        /// </summary>
        private void ValidateTable_bacsbank()
        {
            // This call and LogPhaseEnd at the bottom run whether or not the table exists, so a
            // missing table still produces an empty phase.
            HealthCheckerFeedback.LogPhaseStart("Table bacsbank", "bacsbank", "BACS Banks");
            // Does the table exist in the database
            if (Database.DoesTableExist("bacsbank"))
            {
                // Get the field names
                String[] fieldNames = Database.GetAllFieldNames("bacsbank", "");

                // Setup the field groups
                List<string> requiredFieldNotBlank = new List<string>();
                // Each column in this list is read by name in the row loop, so that values the
                // provider cannot convert are reported.
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull))
                {
                    // Contains guards each Add, so a column absent from the table is skipped
                    // rather than read by a name the reader does not have.
                    if (fieldNames.Contains("id")) requiredFieldNotBlank.Add("id");
                    if (fieldNames.Contains("styleid")) requiredFieldNotBlank.Add("styleid");
                }

                // Checking for default values
                List<KeyValuePair<int, string>> requiredFieldDefaultDate = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.DefaultDate))
                {
                    // The key is the column's position in fieldNames and is later used as the
                    // reader ordinal. This holds only while GetAllFieldNames returns columns in
                    // the same order as SELECT *.
                    if (fieldNames.Contains("datecreated")) requiredFieldDefaultDate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                    if (fieldNames.Contains("datemodified")) requiredFieldDefaultDate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                }

                // Add fields that should have default values
                List<KeyValuePair<int, string>> requiredFieldDefaultValue = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, this one is filled without a rule check. Each case
                // in the row loop tests its own rule, so rows are still scanned when any of these
                // columns exists, even if those rules are off.
                if (fieldNames.Contains("id")) requiredFieldDefaultValue.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) requiredFieldDefaultValue.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) requiredFieldDefaultValue.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state")) requiredFieldDefaultValue.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("styleid")) requiredFieldDefaultValue.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("styleid"), "styleid"));


                // Get the table data
                if ((requiredFieldNotBlank.Count > 0) || (requiredFieldDefaultDate.Count > 0) || (requiredFieldDefaultValue.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.bacsbank,Summary,Invalid values");
                    // A null reader skips the scan, but LogEndTime below still runs, keeping the
                    // timing markers paired.
                    System.Data.SqlClient.SqlDataReader readerData = Database.GetDataReader("SELECT * FROM [bacsbank]", "bacsbank", "");
                    if (readerData != null)
                    {
                        // batchRecordCount and intBatch drive the progress messages. bFirstError
                        // is passed to row-loop reports and turns false after the first one, so
                        // only the first such report in this scan gets true.
                        int batchRecordCount = 0;
                        bool bFirstError = true;
                        int intBatch = 0;
                        string fieldValue = string.Empty;

                        // Cancellation is checked before each row, so a cancelled run stops
                        // between rows and still reaches the Close below.
                        while ((!(HealthCheckerFeedback.Result.ProcessCancelled)) && (readerData.Read()))
                        {
                            // Holds columns whose read failed with InvalidOperationException in
                            // this row, so the default-value checks below skip them instead of
                            // reading the same value again.
                            List<String> processedFieldValue = new List<string>();
                            // Check for blank required fields
                            foreach (string thisField in requiredFieldNotBlank)
                            {
                                try
                                {
                                    // Reading by name makes the provider convert the stored value;
                                    // a decimal it cannot represent throws
                                    // InvalidOperationException, handled below.
                                    fieldValue = readerData[thisField].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The message prefix selects the overflow explanation; any
                                    // other InvalidOperationException reports its own text.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("bacsbank", readerData, "Cannot read value from 'bacsbank." + thisField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", bFirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("bacsbank", readerData, "Cannot read value from 'bacsbank." + thisField + "'. Reason: " + ex.Message + ".", "id", "Unique ID", bFirstError);
                                    processedFieldValue.Add(thisField);
                                    bFirstError = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other failures are logged, but the column is not added to
                                    // processedFieldValue, so the later checks still read it for
                                    // this row.
                                    HealthCheckerFeedback.LogTableError("bacsbank", readerData, "Cannot read value from 'bacsbank." + thisField + "'. Reason: " + ex.Message + ".", "id", "Unique ID", bFirstError);
                                    bFirstError = false;
                                }
                                // The counter rises once per column read, not once per row. With
                                // both id and styleid listed, 100,000 increments equal 50,000
                                // rows; with the NotNull rule off, no batch message appears.
                                batchRecordCount++;
                                if (batchRecordCount == 100000)
                                {
                                    intBatch++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", intBatch));
                                    batchRecordCount = 0;
                                }
                            }

                            // Check for invalid dates
                            foreach (KeyValuePair<int, string> thisField in requiredFieldDefaultDate)
                            {
                                // Null dates are skipped here; reporting a null is left to the
                                // datecreated and datemodified cases below.
                                if (!readerData.IsDBNull(thisField.Key))
                                {
                                    // https://msdn.microsoft.com/en-us/library/system.datetime.minvalue(v=vs.110).aspx
                                    // Date before 1900, but the Opera DateTime minimum is 1899-12-30 (the minimum date is the same as VBs 'day zero' when
                                    // Dates were stored as numbers.

                                    if (readerData.GetDateTime(thisField.Key).Year < 1899)
                                    {
                                        // Years 1753 to 1898 give a warning and earlier years an
                                        // error. For example, 1800-06-01 is a warning, 1700-01-01
                                        // is an error, and any date in 1899 passes.
                                        DateTime value = readerData.GetDateTime(thisField.Key);
                                        // 1753-01-01 is the lowest value SQL Server's datetime
                                        // type accepts, which is why earlier years count as errors
                                        // rather than suspect values.
                                        if (value.Year < 1753)
                                        {
                                            // Date reports always pass true rather than
                                            // bFirstError and leave that flag unchanged.
                                            HealthCheckerFeedback.LogTableError("bacsbank", readerData, "Invalid date '" + value.ToString("dd/MM/yyyy") + "' in field '" + thisField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        }
                                        else
                                        {
                                            HealthCheckerFeedback.LogTableWarning("bacsbank", readerData, "Suspect date '" + value.ToString("dd/MM/yyyy") + "' in field '" + thisField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                        }
                                    }
                                }
                            }

                            // Computed once per row. When true, empty-value findings below are
                            // logged as warnings instead of errors. The state column is read here
                            // without the processedFieldValue guard used later.
                            bool IsNormalState = fieldNames.Contains("state") && readerData["state"].ToString() == "2";

                            // Check for invalid values
                            foreach (KeyValuePair<int, string> thisField in requiredFieldDefaultValue)
                            {
                                // Check for default value
                                if (!(processedFieldValue.Contains(thisField.Value)))
                                {
                                    // Each case tests for null first, so the typed getter never
                                    // runs on a DBNull value.
                                    switch (thisField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ReportDefaultValues))
                                            {
                                                // A null id is always reported; a zero id is
                                                // reported only outside a pre-migration check.
                                                if ((readerData.IsDBNull(thisField.Key)) || ((readerData.GetInt32Safe(thisField.Key) == 0) && (!IsPreMigrationHealthCheck)))
                                                {
                                                    if (IsNormalState)
                                                        HealthCheckerFeedback.LogTableWarning("bacsbank", readerData, "Field 'bacsbank.id' value is empty but should have a value", "id", "Unique ID", bFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("bacsbank", readerData, "Field 'bacsbank.id' value is empty but should have a value", "id", "Unique ID", bFirstError);
                                                    bFirstError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ReportDefaultValues))
                                            {

                                                // VariantBlankDate comes from the base class; a
                                                // value equal to it counts as empty, just like null.
                                                if ((readerData.IsDBNull(thisField.Key)) || (readerData.GetDateTime(thisField.Key) == VariantBlankDate))
                                                {
                                                    if (IsNormalState)
                                                        HealthCheckerFeedback.LogTableWarning("bacsbank", readerData, "Field 'bacsbank.datecreated' value is empty but should have a value", "id", "Unique ID", bFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("bacsbank", readerData, "Field 'bacsbank.datecreated' value is empty but should have a value", "id", "Unique ID", bFirstError);
                                                    bFirstError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ReportDefaultValues))
                                            {
                                                // Same rule as datecreated: null or VariantBlankDate
                                                // counts as empty.
                                                if ((readerData.IsDBNull(thisField.Key)) || (readerData.GetDateTime(thisField.Key) == VariantBlankDate))
                                                {
                                                    if (IsNormalState)
                                                        HealthCheckerFeedback.LogTableWarning("bacsbank", readerData, "Field 'bacsbank.datemodified' value is empty but should have a value", "id", "Unique ID", bFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("bacsbank", readerData, "Field 'bacsbank.datemodified' value is empty but should have a value", "id", "Unique ID", bFirstError);
                                                    bFirstError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ReportDefaultValues))
                                            {
                                                // A null or zero state is reported. Such a row
                                                // cannot have state 2, so IsNormalState is false
                                                // here and the report is an error.
                                                if ((readerData.IsDBNull(thisField.Key)) || (readerData.GetInt16Safe(thisField.Key) == 0))
                                                {
                                                    if (IsNormalState)
                                                        HealthCheckerFeedback.LogTableWarning("bacsbank", readerData, "Field 'bacsbank.state' value is empty but should have a value", "id", "Unique ID", bFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("bacsbank", readerData, "Field 'bacsbank.state' value is empty but should have a value", "id", "Unique ID", bFirstError);
                                                    bFirstError = false;
                                                }
                                            }
                                            break;
                                        case "styleid":
                                            // styleid has no empty-value check. It is
                                            // range-checked against -99 to 999 under two separate
                                            // rules, and neither rule ever reports zero.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!(readerData.IsDBNull(thisField.Key)))
                                                {
                                                    decimal value = readerData.GetDecimalSafe(thisField.Key);
                                                    decimal minValue = -99;

                                                    // FieldValueIsLess compares the column by ordinal
                                                    // against minValue. For example, -150 is reported,
                                                    // while -99 and 0 are not.
                                                    if ((value != 0) && (readerData.FieldValueIsLess(thisField.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("bacsbank", readerData, String.Format("Field 'bacsbank.styleid' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value), "id", "Unique ID", bFirstError);
                                                        bFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!(readerData.IsDBNull(thisField.Key)))
                                                {
                                                    decimal value = readerData.GetDecimalSafe(thisField.Key);
                                                    decimal maxValue = 999;

                                                    // For example, 1000 is reported, while 999 is not;
                                                    // the message shows the decimal returned by
                                                    // GetDecimalSafe.
                                                    if ((value != 0) && (readerData.FieldValueIsGreater(thisField.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("bacsbank", readerData, String.Format("Field 'bacsbank.styleid' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value), "id", "Unique ID", bFirstError);
                                                        bFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Closing here, before the duplicate query below, ends this reader whether
                        // the loop finished or was cancelled.
                        readerData.Close();
                        readerData = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.bacsbank,Summary,Invalid values");
                }

                // Check for Duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.bacsbank,Summary,Duplicates");
                    // Duplicates are not checked in a pre-migration check, after cancellation, or
                    // when the table has no id column.
                    if ((!(HealthCheckerFeedback.Result.ProcessCancelled)) && (!(IsPreMigrationHealthCheck)) && (fieldNames.Contains("id")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The database does the grouping and returns one row per id value that
                        // occurs more than once; SQL grouping places all null ids in a single
                        // group.
                        System.Data.SqlClient.SqlDataReader readerDuplicateCheck = Database.GetDataReader("SELECT [id], count(*) FROM [bacsbank] GROUP BY [id] HAVING count(*) > 1", "bacsbank", "");
                        if (readerDuplicateCheck != null)
                        {
                            long row = 0;
                            while (readerDuplicateCheck.Read())
                            {
                                // The last argument is true for the first duplicate and for every
                                // 100,000th after it, because row resets at 100,000. For example,
                                // rows 0 and 100,000 pass true.
                                HealthCheckerFeedback.LogTableError("bacsbank", readerDuplicateCheck, "Duplicate values '" + readerDuplicateCheck.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", row == 0);
                                row++;
                                if (row == 100000) row = 0;
                            }

                            readerDuplicateCheck.Close();
                            readerDuplicateCheck = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.bacsbank,Summary,Duplicates");
                }
            }
            // Always reached, pairing with LogPhaseStart even when the table does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }

    }
}
