/*
 * Checks every row of the frwpayes table in a SQL Server system database and reports bad values
 * through HealthCheckerFeedback. The method first looks up which known columns exist. From these
 * it builds three lists: columns to read as text, dates to range-check, and columns with their own
 * rules. It then streams the whole table once through a SELECT * reader, and finally runs a GROUP
 * BY query to find repeated id values. Which checks run is decided per rule type by DoCheckRule
 * and by IsPreMigrationHealthCheck, both inherited from the base class, and every phase and timing
 * marker opened here is closed before the method returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using System.Data.SqlClient;

#pragma warning disable CS0168      // Always ignore warnings about unused variables as that is what the HelathChecker are all about.
#pragma warning disable IDE0059     // Always ignore warnings about unused variables as that is what the HelathChecker are all about.

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
    {
        #region ValidateTable_frwpayes
        /// <summary>
        /// Runs all frwpayes checks inside one feedback phase; when the table does not exist, only
        /// LogPhaseStart and LogPhaseEnd are called, with nothing logged between them.
        /// </summary>
        private void ValidateTable_frwpayes()
        {
            // Add a feedback phase
            HealthCheckerFeedback.LogPhaseStart("Table frwpayes", "frwpayes", "Scottish PAYE Rates");

            // Check that the table exists
            if (Database.DoesTableExist("frwpayes"))
            {
                // Get all fields in the table
                var allFieldNames = Database.GetAllFieldNames("frwpayes", "");
                // A column goes into stringFields only when the StringFieldBadValue rule is on and
                // the column exists. These columns are later read through the reader's indexer and
                // ToString, so this pass catches values the provider cannot convert at all, not
                // values outside a range.
                List<string> stringFields = new List<string>();
                // The rule is checked again for each column, so switching StringFieldBadValue off
                // leaves the list empty and skips the whole read-as-text pass.
                if (DoCheckRule(HealthCheckerRuleTypes.StringFieldBadValue) && allFieldNames.Contains("id"))
                    stringFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.StringFieldBadValue) && allFieldNames.Contains("we_number"))
                    stringFields.Add("we_number");
                if (DoCheckRule(HealthCheckerRuleTypes.StringFieldBadValue) && allFieldNames.Contains("we_intx"))
                    stringFields.Add("we_intx");
                if (DoCheckRule(HealthCheckerRuleTypes.StringFieldBadValue) && allFieldNames.Contains("we_cmbw"))
                    stringFields.Add("we_cmbw");

                // Each entry pairs a reader ordinal, taken from the column's position in
                // allFieldNames, with the column name used in messages.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // Dates are only range-checked when the DateFieldBadValue rule is on; the
                // blank-date checks further down use a different rule.
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldBadValue) && allFieldNames.Contains("datecreated"))
                    dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldBadValue) && allFieldNames.Contains("datemodified"))
                    dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));

                // Specify the index of the fields we want to validate.
                List<KeyValuePair<int, string>> otherFields = new List<KeyValuePair<int, string>>();
                // otherFields depends only on which columns exist, not on any rule; each case in
                // the switch below checks its own rule. The ordinals are used directly with
                // IsDBNull and the typed getters, so they point at the right column only while
                // allFieldNames lists columns in the same order as SELECT * returns them.
                if (allFieldNames.Contains("id"))
                    otherFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id"), "id"));
                if (allFieldNames.Contains("datecreated"))
                    otherFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (allFieldNames.Contains("datemodified"))
                    otherFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (allFieldNames.Contains("state"))
                    otherFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state"), "state"));
                if (allFieldNames.Contains("we_number"))
                    otherFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("we_number"), "we_number"));
                if (allFieldNames.Contains("we_intx"))
                    otherFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("we_intx"), "we_intx"));
                if (allFieldNames.Contains("we_cmbw"))
                    otherFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("we_cmbw"), "we_cmbw"));

                // Start checking data
                if ((stringFields.Count > 0) || (dateFields.Count > 0) || (otherFields.Count > 0))
                {
                    // The row scan runs whenever at least one list is non-empty; because
                    // otherFields fills whenever any known column exists, it normally runs even
                    // when every rule is off.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This start time is matched by the LogEndTime call after the reader block,
                    // which is reached even when no reader is returned.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwpayes,Summary,Invalid values");
                    // GetDataReader can return null, in which case no row is checked but the end
                    // time is still logged.
                    var record = Database.GetDataReader("SELECT * FROM [frwpayes]", "frwpayes", "");
                    if (record != null)
                    {
                        // Counter used to monitor the number of records
                        int recordCount = 0;
                        // isHeader stays true until the first entry from the string or per-column
                        // checks is logged, and is then passed as false to every later call for
                        // this table.
                        bool isHeader = true;
                        // batch counts completed blocks of 100000 counted reads and only feeds the
                        // progress message.
                        int batch = 0;
                        string cellValue = string.Empty;

                        // Go through each table row.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (record.Read()))
                        {
                            // The loop stops before the next Read as soon as the process is
                            // cancelled, leaving the rest of the table unchecked but still closing
                            // the reader. This list is rebuilt for every row, so a read failure in
                            // one row does not hide the checks for the same column in later rows.
                            List<string> stringFieldsAlreadyReported = new List<string>();

                            foreach (string fieldName in stringFields)
                            {
                                try
                                {
                                    // Only the conversion matters here; the text kept in cellValue
                                    // is not inspected afterwards.
                                    cellValue = record[fieldName].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    // The provider's decimal overflow message is replaced with a
                                    // plainer explanation, and any other InvalidOperationException
                                    // message is passed on as it stands.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("frwpayes", record, "Cannot read value from 'frwpayes." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isHeader);
                                    else
                                        HealthCheckerFeedback.LogTableError("frwpayes", record, "Cannot read value from 'frwpayes." + fieldName + "'. Reason: " + e.Message + ".", "id", "Id", isHeader);
                                    // Recording the column makes the per-column switch below skip
                                    // it for this row, so one unreadable value produces one entry
                                    // instead of a second failure from GetDecimalSafe or
                                    // GetInt32Safe.
                                    stringFieldsAlreadyReported.Add(fieldName);
                                    isHeader = false;
                                }
                                catch (Exception e)
                                {
                                    // Other exceptions are logged but the column is not recorded,
                                    // so the per-column checks below still run for it in this row.
                                    HealthCheckerFeedback.LogTableError("frwpayes", record, "Cannot read value from 'frwpayes." + fieldName + "'. Reason: " + e.Message + ".", "id", "Id", isHeader);
                                    isHeader = false;
                                }
                                // The counter goes up once per string column read, not once per
                                // row. With all four string columns present, a batch message
                                // appears every 25000 rows, and when stringFields is empty no
                                // batch message is ever shown.
                                recordCount += 1;
                                if (recordCount == 100000)
                                {
                                    batch += 1;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batch));
                                    recordCount = 0;
                                }
                            }

                            // Go through all date fields check validity.
                            foreach (var field in dateFields)
                            {
                                // Null dates are left to the blank-value checks in the switch and
                                // are never range-checked here.
                                if (!record.IsDBNull(field.Key))
                                {
                                    // Dates from 1899 onwards pass. Earlier dates split at 1753: a
                                    // year of 1700 is logged as an error, and a year of 1850 is
                                    // logged as a warning.
                                    if (record.GetDateTime(field.Key).Year < 1899)
                                    {
                                        DateTime dateValue = record.GetDateTime(field.Key);
                                        if (dateValue.Year < 1753)  // Invalid date with SqlServer
                                        {
                                            // Both date messages pass true as the header flag and
                                            // leave isHeader unchanged, unlike the other checks in
                                            // this loop.
                                            HealthCheckerFeedback.LogTableError("frwpayes", record, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        }
                                        else
                                        {
                                            HealthCheckerFeedback.LogTableWarning("frwpayes", record, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                        }
                                    }
                                }
                            }

                            // treatAsWarning is worked out once per row before the switch. It is
                            // false when the table has no state column or the value is anything
                            // other than "2", and it only downgrades the blank-value messages; the
                            // range messages keep their fixed level.
                            bool treatAsWarning = (allFieldNames.Contains("state") && (record["state"].ToString() == "2"));    // statePosted means all numbers/dates required

                            // Go through other fields
                            foreach (var field in otherFields)
                            {
                                // Fields whose text read failed with an InvalidOperationException
                                // in this row are skipped, so that no typed getter is called on
                                // them.
                                if (!stringFieldsAlreadyReported.Contains(field.Value))
                                {
                                    switch (field.Value)
                                    {
                                        case "id":
                                            // The blank checks for id, the two date columns and
                                            // state all depend on the NumericFieldBlankValue rule,
                                            // even for the date columns.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldBlankValue))
                                            {
                                                // A null id always counts as blank. A zero id counts
                                                // as blank only outside a pre-migration check, so
                                                // pre-migration runs accept zero ids.
                                                if ((record.IsDBNull(field.Key)) || ((record.GetInt32Safe(field.Key) == 0) && (!IsPreMigrationHealthCheck)))
                                                {
                                                    if (treatAsWarning)
                                                        HealthCheckerFeedback.LogTableWarning("frwpayes", record, "Field 'frwpayes.id' value is empty but should have a value", "id", "Id", isHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwpayes", record, "Field 'frwpayes.id' value is empty but should have a value", "id", "Id", isHeader);
                                                    isHeader = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldBlankValue))
                                            {
                                                // A date counts as blank when it is null or equals
                                                // VariantBlankDate, which comes from the base class.
                                                if ((record.IsDBNull(field.Key)) || (record.GetDateTime(field.Key) == VariantBlankDate))
                                                {
                                                    if (treatAsWarning)
                                                        HealthCheckerFeedback.LogTableWarning("frwpayes", record, "Field 'frwpayes.datecreated' value is empty but should have a value", "id", "Id", isHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwpayes", record, "Field 'frwpayes.datecreated' value is empty but should have a value", "id", "Id", isHeader);
                                                    isHeader = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldBlankValue))
                                            {
                                                if ((record.IsDBNull(field.Key)) || (record.GetDateTime(field.Key) == VariantBlankDate))
                                                {
                                                    if (treatAsWarning)
                                                        HealthCheckerFeedback.LogTableWarning("frwpayes", record, "Field 'frwpayes.datemodified' value is empty but should have a value", "id", "Id", isHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwpayes", record, "Field 'frwpayes.datemodified' value is empty but should have a value", "id", "Id", isHeader);
                                                    isHeader = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldBlankValue))
                                            {
                                                // A state of null or zero counts as blank; the value
                                                // "2" used for treatAsWarning is a non-zero,
                                                // populated state.
                                                if ((record.IsDBNull(field.Key)) || (record.GetInt16Safe(field.Key) == 0))
                                                {
                                                    if (treatAsWarning)
                                                        HealthCheckerFeedback.LogTableWarning("frwpayes", record, "Field 'frwpayes.state' value is empty but should have a value", "id", "Id", isHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwpayes", record, "Field 'frwpayes.state' value is empty but should have a value", "id", "Id", isHeader);
                                                    isHeader = false;
                                                }
                                            }
                                            break;
                                        case "we_number":
                                            // we_number must lie between -9 and 99, and values
                                            // outside that range are errors. A value of 150, for
                                            // example, fails the maximum check and is logged once
                                            // with the text 150.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldValueLessThanMinimum))
                                            {
                                                if (!record.IsDBNull(field.Key))
                                                {
                                                    decimal cellValueDecimal = record.GetDecimalSafe(field.Key);
                                                    decimal minValue = Convert.ToDecimal(-9);
                                                    // Zero is never reported as out of range, even when
                                                    // it would fall outside the bounds. The comparison
                                                    // itself is made by FieldValueIsLess on the column
                                                    // ordinal; cellValueDecimal is only used for the
                                                    // zero test and the message text.
                                                    if ((cellValueDecimal != 0) && (record.FieldValueIsLess(field.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwpayes", record, String.Format("Field 'frwpayes.we_number' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", cellValueDecimal), "id", "Id", isHeader);
                                                        isHeader = false;
                                                    }
                                                }
                                            }
                                            // The minimum and maximum checks are separate rules,
                                            // and each reads the value again through
                                            // GetDecimalSafe, so either one can be switched off on
                                            // its own.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldValueGreaterThanMaximum))
                                            {
                                                if (!record.IsDBNull(field.Key))
                                                {
                                                    decimal cellValueDecimal = record.GetDecimalSafe(field.Key);
                                                    decimal maxValue = Convert.ToDecimal(99);
                                                    if ((cellValueDecimal != 0) && (record.FieldValueIsGreater(field.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwpayes", record, String.Format("Field 'frwpayes.we_number' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", cellValueDecimal), "id", "Id", isHeader);
                                                        isHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "we_intx":
                                            // we_intx is expected to lie between -9999 and 99999.
                                            // Values outside that range are logged as warnings,
                                            // not errors, and zero and null are exempt as above.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldValueLessThanMinimum))
                                            {
                                                if (!record.IsDBNull(field.Key))
                                                {
                                                    decimal cellValueDecimal = record.GetDecimalSafe(field.Key);
                                                    decimal minValue = Convert.ToDecimal(-9999);
                                                    if ((cellValueDecimal != 0) && (record.FieldValueIsLess(field.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwpayes", record, String.Format("Field 'frwpayes.we_intx' value '{0}' is less than the expected minimum value '-9999' for this field", cellValueDecimal), "id", "Id", isHeader);
                                                        isHeader = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldValueGreaterThanMaximum))
                                            {
                                                if (!record.IsDBNull(field.Key))
                                                {
                                                    decimal cellValueDecimal = record.GetDecimalSafe(field.Key);
                                                    decimal maxValue = Convert.ToDecimal(99999);
                                                    if ((cellValueDecimal != 0) && (record.FieldValueIsGreater(field.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwpayes", record, String.Format("Field 'frwpayes.we_intx' value '{0}' is greater than the expected maximum value '99999' for this field", cellValueDecimal), "id", "Id", isHeader);
                                                        isHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "we_cmbw":
                                            // we_cmbw is expected to lie between -999999999 and
                                            // 9999999999, with out-of-range values logged as
                                            // warnings. The upper bound does not fit in an int, so
                                            // it is converted from a long literal.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldValueLessThanMinimum))
                                            {
                                                if (!record.IsDBNull(field.Key))
                                                {
                                                    decimal cellValueDecimal = record.GetDecimalSafe(field.Key);
                                                    decimal minValue = Convert.ToDecimal(-999999999);
                                                    if ((cellValueDecimal != 0) && (record.FieldValueIsLess(field.Key, minValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwpayes", record, String.Format("Field 'frwpayes.we_cmbw' value '{0}' is less than the expected minimum value '-999999999' for this field", cellValueDecimal), "id", "Id", isHeader);
                                                        isHeader = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldValueGreaterThanMaximum))
                                            {
                                                if (!record.IsDBNull(field.Key))
                                                {
                                                    decimal cellValueDecimal = record.GetDecimalSafe(field.Key);
                                                    decimal maxValue = Convert.ToDecimal(9999999999);
                                                    if ((cellValueDecimal != 0) && (record.FieldValueIsGreater(field.Key, maxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwpayes", record, String.Format("Field 'frwpayes.we_cmbw' value '{0}' is greater than the expected maximum value '9999999999' for this field", cellValueDecimal), "id", "Id", isHeader);
                                                        isHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed after the loop ends, whether all rows were read or
                        // the process was cancelled, before the duplicate query opens its own
                        // reader.
                        record.Close();
                        record = null;
                    }
                    // Ends the timing for the invalid-values pass that was started before the
                    // reader was opened.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwpayes,Summary,Invalid values");
                }

                // Check for duplicate values
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateRowValues))
                {
                    // The duplicates timing brackets the check even when cancellation or a
                    // pre-migration run skips the query, so the start and end entries are always
                    // logged together.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwpayes,Summary,Duplicates");
                    // Duplicate ids are not checked in a pre-migration run, which fits with zero
                    // ids also being accepted in that mode.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        // Without an id column there is nothing to group by, so the query is not
                        // run.
                        if (allFieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Each row returned is one id value that appears more than once, with
                            // its count in the second column; an id present three times yields one
                            // row and one error, not two.
                            var recordId = Database.GetDataReader("SELECT [id], count(*) FROM [frwpayes] GROUP BY [id] HAVING count(*) > 1", "frwpayes", "");
                            if (recordId != null)
                            {
                                int recordCount = 0;
                                while (recordId.Read())
                                {
                                    // The header flag is true only when recordCount is zero, which
                                    // is the first duplicate logged and again after each reset
                                    // below.
                                    HealthCheckerFeedback.LogTableError("frwpayes", recordId, "Duplicate values '" + recordId.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", recordCount == 0);
                                    recordCount += 1;
                                    // After 100000 duplicates the counter wraps to zero, so the
                                    // next error is logged with the header flag set again.
                                    if (recordCount == 100000)
                                        recordCount = 0;
                                }
                                // The duplicate reader is closed once all groups have been read;
                                // this loop does not check for cancellation, so it always runs to
                                // the end.
                                recordId.Close();
                                recordId = null;
                            }
                        }
                    }
                    // Timing ends here whether or not the duplicate query ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwpayes,Summary,Duplicates");
                }
            }
            // Signal the end of a feedback phase.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
