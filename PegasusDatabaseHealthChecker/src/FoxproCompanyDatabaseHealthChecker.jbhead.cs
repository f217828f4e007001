/*
 * Checks the jbhead table of a company database row by row and reports each problem found as an
 * error or warning through HealthCheckerFeedback. The method reads the table's field names and
 * builds three field lists from them, keeping only fields that really exist; two of the lists also
 * depend on DoCheckRule. One reader then passes over every row. For each row it tries to read the
 * listed fields, checks minimum dates, and runs the per-field mandatory, code and range checks.
 * Grouping queries then report duplicate jg_batch and id values. Cancellation is checked between
 * rows and before the duplicate queries, and a phase start and phase end log bracket all of the
 * work.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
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
        /// All results go to feedback log entries, and nothing is returned. A missing jbhead table
        /// is not reported as a problem here: only the phase start and phase end are logged for it.
        /// </summary>
        private void ValidateTable_jbhead()
        {
            // Opens the feedback phase for this table. LogPhaseEnd at the bottom closes it on
            // every path, including when the table is absent.
            HealthCheckerFeedback.LogPhaseStart("Table jbhead", "jbhead", "Batch Headers");

            // All later work needs the table. The field lists are built from the table's real
            // schema, so a column the table lacks is never looked up on the reader.
            if (Database.DoesTableExist("jbhead"))
            {
                // Load fields into array
                var tableFields = Database.GetAllFieldNames("jbhead");

                // Check which fields are used in the table being checked
                // For table checks 
                //      The fields should be listed starting with the unique fields, followed by any other fields of 
                //          significance such as the date field.
                //      If a table has no unique fields then just jump into fields of significance such as date field.
                //      Always start off a check list with comment "// Check for NULL or BLANK".
                //      The list has to exactly match the number of checks to be done.
                // Comment "// Check for MANDATORY" should come before working on the Relationship fields when checking table fields.

                // db: jbhead, table: jbhead, key: id, description: Unique ID
                var fieldsRequiringNotEmptyChecks = new List<string>();
                // Fields collected here are only read as text in the row loop. If a read throws
                // InvalidOperationException, the field is marked, and the mandatory and range
                // checks skip it for that row.
                if (DoCheckRule(HealthCheckerRuleTypes.NullOrEmpty))
                {
                    if (tableFields.Contains("id"))
                        fieldsRequiringNotEmptyChecks.Add("id");

                    if (tableFields.Contains("jg_status"))
                        fieldsRequiringNotEmptyChecks.Add("jg_status");

                    if (tableFields.Contains("jg_btype"))
                        fieldsRequiringNotEmptyChecks.Add("jg_btype");

                    if (tableFields.Contains("jg_hrsmin"))
                        fieldsRequiringNotEmptyChecks.Add("jg_hrsmin");

                    if (tableFields.Contains("jg_total"))
                        fieldsRequiringNotEmptyChecks.Add("jg_total");
                }

                // db: jbhead, table: jbhead, key: , description: Batch
                var fieldsRequiringMinimumStandardDateChecks = new List<KeyValuePair<int, string>>();
                // Each entry pairs a reader ordinal with a field name. The ordinal is the schema
                // index plus one because the row query puts RecNo() in column 0, ahead of the
                // table's own columns. For example, if datecreated is at index 2 in tableFields,
                // it is read at ordinal 3.
                if (DoCheckRule(HealthCheckerRuleTypes.MinimumStandardDate))
                {
                    if (tableFields.Contains("datecreated"))
                        fieldsRequiringMinimumStandardDateChecks.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));

                    if (tableFields.Contains("datemodified"))
                        fieldsRequiringMinimumStandardDateChecks.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));

                    if (tableFields.Contains("sq_crdate"))
                        fieldsRequiringMinimumStandardDateChecks.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));

                    if (tableFields.Contains("sq_amdate"))
                        fieldsRequiringMinimumStandardDateChecks.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
                }

                // db: jbhead, table: jbhead
                var displayTableData = new List<KeyValuePair<int, string>>();
                // This list does not depend on a rule, unlike the two above. It drives the per-row
                // switch, and each case checks its own rule types. The order of the list sets the
                // order in which one row's problems are logged.
                if (tableFields.Contains("id"))
                    displayTableData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id") + 1, "id"));

                if (tableFields.Contains("datecreated"))
                    displayTableData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));

                if (tableFields.Contains("datemodified"))
                    displayTableData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));

                if (tableFields.Contains("state"))
                    displayTableData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state") + 1, "state"));

                if (tableFields.Contains("jg_status"))
                    displayTableData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("jg_status") + 1, "jg_status"));

                if (tableFields.Contains("jg_btype"))
                    displayTableData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("jg_btype") + 1, "jg_btype"));

                if (tableFields.Contains("jg_hrsmin"))
                    displayTableData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("jg_hrsmin") + 1, "jg_hrsmin"));

                if (tableFields.Contains("jg_total"))
                    displayTableData.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("jg_total") + 1, "jg_total"));

                //---------------------------------------
                // Summary: Must echo changes in PreMigrationHealthChecker
                //---------------------------------------
                if ((fieldsRequiringNotEmptyChecks.Count > 0) || (fieldsRequiringMinimumStandardDateChecks.Count > 0) || (displayTableData.Count > 0))
                {
                    // Announces the scan. The timer key on the next line must match the one passed
                    // to LogEndTime after the scan, or the timing is not paired.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jbhead,Summary,Invalid values");

                    // RecNo() as recno is the first column and every table column follows through
                    // *. This is why every stored ordinal is shifted by one.
                    var tableReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM jbhead", "jbhead");
                    // If no reader is returned, the whole row scan is skipped without a message,
                    // but the end time is still logged below.
                    if (tableReader != null)
                    {
                        // Initialize progress counter
                        int indicator = 0;

                        // Starts true and turns false after the first problem found anywhere in
                        // the scan. It is declared outside the row loop, so it is never reset per
                        // row, and every later log call that passes it receives false.
                        bool checkHasValidRows = true;

                        // Counts how many times the progress counter has wrapped. It numbers the
                        // batch progress messages 1, 2, 3 and so on.
                        int batchCounter = 0;

                        string value = string.Empty;

                        // Cancellation is checked before each row is fetched, so a cancel stops
                        // the scan between rows and never partway through a row's checks.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && tableReader.Read())
                        {
                            // Built fresh for each row. Only fields whose read threw
                            // InvalidOperationException are added, and the switch below skips
                            // those fields for this row only.
                            var fieldsWithProblems = new List<string>();
                            //------------------
                            // Check for NULL or BLANK
                            //------------------
                            foreach (var field in fieldsRequiringNotEmptyChecks)
                            {
                                // This check consists of reading the field as text. Only a read
                                // that throws is reported, and the text itself is not inspected.
                                try
                                {
                                    value = tableReader[field].ToString();
                                }
                                catch (System.InvalidOperationException ex)
                                {
                                    //Workaround for conversion problem in OLEDB provider - missing fractional part is ignored!!!!
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("jbhead", tableReader, "Cannot read value from 'jbhead." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "jg_batch", "Batch", checkHasValidRows);
                                    else
                                        HealthCheckerFeedback.LogTableError("jbhead", tableReader, "Cannot read value from 'jbhead." + field + "'. Reason: " + ex.Message + ".", "jg_batch", "Batch", checkHasValidRows);

                                    // Recording the field keeps the switch below from running its
                                    // checks on a value the reader could not produce for this row.
                                    fieldsWithProblems.Add(field);
                                    checkHasValidRows = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged the same way, but the field is
                                    // not added to fieldsWithProblems. The switch below therefore
                                    // still runs its checks for that field.
                                    HealthCheckerFeedback.LogTableError("jbhead", tableReader, "Cannot read value from 'jbhead." + field + "'. Reason: " + ex.Message + ".", "jg_batch", "Batch", checkHasValidRows);
                                    checkHasValidRows = false;
                                }

                                // The counter advances once per field read, not once per row. With
                                // all five not-empty fields present, a batch message appears every
                                // 20,000 rows (100,000 reads divided by 5). With one field
                                // present, it appears every 100,000 rows.
                                indicator++;
                                if (indicator == 100000)
                                {
                                    batchCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCounter));
                                    indicator = 0;
                                }
                            }

                            //------------------
                            // Check for MINIMUM DATES
                            //------------------
                            foreach (var field in fieldsRequiringMinimumStandardDateChecks)
                            {
                                // Null dates are skipped, and dates in 1899 or later pass. An
                                // earlier date is read again below so it can be classified and
                                // shown in the message.
                                if (!tableReader.IsDBNull(field.Key) && (tableReader.GetDateTime(field.Key).Year < 1899))
                                {
                                    DateTime fieldDate = tableReader.GetDateTime(field.Key);
                                    // A date before 1753 is an error, and a date from 1753 to 1898
                                    // is a warning. For example, 05/03/1700 logs an error,
                                    // 12/11/1850 logs a warning, and 01/01/1899 logs nothing.
                                    // These calls pass true instead of checkHasValidRows and leave
                                    // that flag unchanged.
                                    if (fieldDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("jbhead", tableReader, "Invalid date '" + fieldDate.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("jbhead", tableReader, "Suspect date '" + fieldDate.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Computed once per row, before the switch. When the state column
                            // exists and its value reads as the text "2", failed mandatory checks
                            // below are logged as warnings instead of errors. A table without a
                            // state column always takes the error path.
                            bool hasUnpostedStatus = tableFields.Contains("state") && tableReader["state"].ToString() == "2";

                            //------------------
                            // Check for MANDATORY
                            //------------------
                            foreach (var field in displayTableData)
                            {
                                // A field whose read failed in the first loop is skipped. Fields
                                // that were never in the not-empty list, such as datecreated,
                                // datemodified and state, are always checked here.
                                if (!fieldsWithProblems.Contains(field.Value))
                                {
                                    switch (field.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryField))
                                            {
                                                // A null id always fails. A zero id fails only
                                                // outside a pre-migration check, so in pre-migration
                                                // mode an id of 0 passes and only null is reported.
                                                if (tableReader.IsDBNull(field.Key) || ((tableReader.GetDecimalSafe(field.Key) == 0) && !IsPreMigrationHealthCheck))
                                                {
                                                    if (hasUnpostedStatus)
                                                        HealthCheckerFeedback.LogTableWarning("jbhead", tableReader, "Field 'jbhead.id' value is empty but should have a value", "jg_batch", "Batch", checkHasValidRows);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jbhead", tableReader, "Field 'jbhead.id' value is empty but should have a value", "jg_batch", "Batch", checkHasValidRows);
                                                    checkHasValidRows = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryField))
                                            {
                                                // The date is compared with VariantBlankDate for
                                                // exact equality. Any other date, however old,
                                                // passes here and is left to the minimum date check,
                                                // which is controlled by its own rule.
                                                if (tableReader.IsDBNull(field.Key) || (tableReader.GetDateTime(field.Key) == VariantBlankDate))
                                                {
                                                    if (hasUnpostedStatus)
                                                        HealthCheckerFeedback.LogTableWarning("jbhead", tableReader, "Field 'jbhead.datecreated' value is empty but should have a value", "jg_batch", "Batch", checkHasValidRows);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jbhead", tableReader, "Field 'jbhead.datecreated' value is empty but should have a value", "jg_batch", "Batch", checkHasValidRows);
                                                    checkHasValidRows = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryField))
                                            {
                                                if (tableReader.IsDBNull(field.Key) || (tableReader.GetDateTime(field.Key) == VariantBlankDate))
                                                {
                                                    if (hasUnpostedStatus)
                                                        HealthCheckerFeedback.LogTableWarning("jbhead", tableReader, "Field 'jbhead.datemodified' value is empty but should have a value", "jg_batch", "Batch", checkHasValidRows);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jbhead", tableReader, "Field 'jbhead.datemodified' value is empty but should have a value", "jg_batch", "Batch", checkHasValidRows);
                                                    checkHasValidRows = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryField))
                                            {
                                                // Zero counts as empty here, as it does for id, but
                                                // state has no pre-migration exception. A zero state
                                                // is reported in either mode.
                                                if (tableReader.IsDBNull(field.Key) || (tableReader.GetInt16Safe(field.Key) == 0))
                                                {
                                                    if (hasUnpostedStatus)
                                                        HealthCheckerFeedback.LogTableWarning("jbhead", tableReader, "Field 'jbhead.state' value is empty but should have a value", "jg_batch", "Batch", checkHasValidRows);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jbhead", tableReader, "Field 'jbhead.state' value is empty but should have a value", "jg_batch", "Batch", checkHasValidRows);
                                                    checkHasValidRows = false;
                                                }
                                            }
                                            break;
                                        case "jg_status":
                                            // For jg_status the code check, the minimum check and
                                            // the maximum check run independently, so one value
                                            // can be logged more than once. A value of 12 logs an
                                            // unrecognized-code warning and a greater-than-9
                                            // error. A value of 5 logs only the warning, and 0
                                            // logs only the warning because both range checks skip
                                            // zero.
                                            if (DoCheckRule(HealthCheckerRuleTypes.IncorrectCode))
                                            {
                                                if (!tableReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = tableReader.GetDecimalSafe(field.Key);
                                                    // Codes are compared as decimals, so a stored 2.0 is
                                                    // accepted as 2 while 2.5 is reported as
                                                    // unrecognized.
                                                    if (((currentValue != 1) && (currentValue != 2) && (currentValue != 3) && (currentValue != 4)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jbhead", tableReader, "Unrecognized code " + "'" + currentValue.ToKeyDisplayText() + "' in field 'jbhead." + field.Value + "'. Recognized codes are '1, 2, 3, 4'", "jg_batch", "Batch", checkHasValidRows);
                                                        checkHasValidRows = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanExpected))
                                            {
                                                if (!tableReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = tableReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = (Decimal)(0);

                                                    // Zero is exempt from both range checks. With a
                                                    // minimum of 0, only nonzero values that
                                                    // FieldValueIsLess finds below 0, such as -1, are
                                                    // reported.
                                                    if (currentValue != 0 && tableReader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jbhead", tableReader, $"Field 'jbhead.jg_status' value '{currentValue}' is less than the allowed minimum value '0' that should be stored in the database field", "jg_batch", "Batch", checkHasValidRows);
                                                        checkHasValidRows = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanExpected))
                                            {
                                                if (!tableReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = tableReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 9;

                                                    // The upper bound has the same zero exemption. The
                                                    // recognized codes 1 to 4 lie inside the range 0 to
                                                    // 9, so values 5 to 9 produce only the code warning
                                                    // and no range error.
                                                    if ((currentValue != 0) && tableReader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jbhead", tableReader, $"Field 'jbhead.jg_status' value '{currentValue}' is greater than the allowed maximum value '9' that should be stored in the database field", "jg_batch", "Batch", checkHasValidRows);
                                                        checkHasValidRows = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "jg_btype":
                                            // jg_btype follows the same pattern as jg_status, with
                                            // recognized codes 1 and 2 and the same range of 0 to
                                            // 9. A value of 3 therefore logs only a code warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.IncorrectCode))
                                            {
                                                if (!tableReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = tableReader.GetDecimalSafe(field.Key);
                                                    if (((currentValue != 1) && (currentValue != 2)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jbhead", tableReader, "Unrecognized code " + "'" + currentValue.ToKeyDisplayText() + "' in field 'jbhead." + field.Value + "'. Recognized codes are '1, 2'", "jg_batch", "Batch", checkHasValidRows);
                                                        checkHasValidRows = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanExpected))
                                            {
                                                if (!tableReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = tableReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = (Decimal)(0);

                                                    if (currentValue != 0 && tableReader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jbhead", tableReader, $"Field 'jbhead.jg_btype' value '{currentValue}' is less than the allowed minimum value '0' that should be stored in the database field", "jg_batch", "Batch", checkHasValidRows);
                                                        checkHasValidRows = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanExpected))
                                            {
                                                if (!tableReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = tableReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 9;

                                                    if ((currentValue != 0) && tableReader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jbhead", tableReader, $"Field 'jbhead.jg_btype' value '{currentValue}' is greater than the allowed maximum value '9' that should be stored in the database field", "jg_batch", "Batch", checkHasValidRows);
                                                        checkHasValidRows = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "jg_hrsmin":
                                            // jg_hrsmin uses the same codes and range as jg_btype.
                                            // In each case the recognized codes appear both in the
                                            // test and in the message text, so a change to the
                                            // codes must update both.
                                            if (DoCheckRule(HealthCheckerRuleTypes.IncorrectCode))
                                            {
                                                if (!tableReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = tableReader.GetDecimalSafe(field.Key);
                                                    if (((currentValue != 1) && (currentValue != 2)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jbhead", tableReader, "Unrecognized code " + "'" + currentValue.ToKeyDisplayText() + "' in field 'jbhead." + field.Value + "'. Recognized codes are '1, 2'", "jg_batch", "Batch", checkHasValidRows);
                                                        checkHasValidRows = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanExpected))
                                            {
                                                if (!tableReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = tableReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = (Decimal)(0);

                                                    if (currentValue != 0 && tableReader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jbhead", tableReader, $"Field 'jbhead.jg_hrsmin' value '{currentValue}' is less than the allowed minimum value '0' that should be stored in the database field", "jg_batch", "Batch", checkHasValidRows);
                                                        checkHasValidRows = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanExpected))
                                            {
                                                if (!tableReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = tableReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 9;

                                                    if ((currentValue != 0) && tableReader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jbhead", tableReader, $"Field 'jbhead.jg_hrsmin' value '{currentValue}' is greater than the allowed maximum value '9' that should be stored in the database field", "jg_batch", "Batch", checkHasValidRows);
                                                        checkHasValidRows = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "jg_total":
                                            // jg_total has no code check. Its out-of-range results
                                            // are warnings rather than errors, but they still set
                                            // checkHasValidRows to false.
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanExpected))
                                            {
                                                if (!tableReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = tableReader.GetDecimalSafe(field.Key);
                                                    // The bounds are not symmetric: the minimum has
                                                    // eleven nines and the maximum has twelve. So
                                                    // -99999999999 and 999999999999 both pass, while
                                                    // -100000000000 or 1000000000000 is reported.
                                                    decimal minValue = (Decimal)(-99999999999);

                                                    if (currentValue != 0 && tableReader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jbhead", tableReader, $"Field 'jbhead.jg_total' value '{currentValue}' is less than the expected minimum value '-99999999999' for this field", "jg_batch", "Batch", checkHasValidRows);
                                                        checkHasValidRows = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanExpected))
                                            {
                                                if (!tableReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = tableReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = (Decimal)(999999999999);

                                                    if ((currentValue != 0) && tableReader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jbhead", tableReader, $"Field 'jbhead.jg_total' value '{currentValue}' is greater than the expected maximum value '999999999999' for this field", "jg_batch", "Batch", checkHasValidRows);
                                                        checkHasValidRows = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }// switch
                                }// if (!fieldsWithProblems.Contains(field.Value))
                            }// foreach
                        }//while
                        // The reader is closed before the duplicate checks open their own readers.
                        // Each of those blocks declares its own variable named tableReader.
                        tableReader.Close(); tableReader = null;
                    }//if (tableReader != null)
                    // Logged whether or not a reader was returned or the scan was cancelled, so
                    // every start time has a matching end.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jbhead,Summary,Invalid values");
                }// if ((fieldsRequiringNotEmptyChecks.Count > 0) || (fieldsRequiringMinimumStandardDateChecks.Count > 0) || (displayTableData.Count > 0)) - Summary

                //---------------------------------------
                // Summary: Must echo changes in PreMigrationHealthChecker
                //---------------------------------------

                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    // The duplicate checks are timed separately from the row scan and run only
                    // when the Duplicates rule is on, whatever the other rules are set to.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jbhead,Summary,Duplicates");
                    // Cancellation is checked here and again before the id query, but not inside
                    // the result loops. Once a duplicate listing starts, it runs to the end.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        //------------------
                        // Check for duplicates, table keys
                        //------------------
                        if (tableFields.Contains("jg_batch"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Only groups with more than one row are returned: one result row per
                            // repeated jg_batch value, holding that value and its count.
                            var tableReader = Database.GetDataReader("SELECT jg_batch, count(*) FROM jbhead GROUP BY jg_batch HAVING count(*) > 1", "jbhead");
                            if (tableReader != null)
                            {
                                int indicator = 0;
                                while (tableReader.Read())
                                {
                                    // The last argument is true only for the first result and
                                    // again after each wrap of the counter, that is, for results
                                    // 1, 100001, 200001 and so on.
                                    HealthCheckerFeedback.LogTableError("jbhead", tableReader, "Duplicate values '" + tableReader.GetExpression("jg_batch") + "' found in 'jg_batch'. This should be unique.", "jg_batch", "Batch", (indicator == 0));
                                    indicator++;
                                    if (indicator == 100000)
                                        indicator = 0;
                                }
                                tableReader.Close(); tableReader = null;
                            }// if (tableReader != null)
                        }// if (tableFields.Contains("jg_batch"))
                        // Duplicate id values are not checked in a pre-migration health check. The
                        // id mandatory rule above also accepts zero in that mode.
                        if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                        {
                            if (tableFields.Contains("id"))
                            {
                                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                                // The same grouping query as for jg_batch, keyed on id. Each
                                // repeated value is reported against the Unique ID key instead of
                                // Batch.
                                var tableReader = Database.GetDataReader("SELECT id, count(*) FROM jbhead GROUP BY id HAVING count(*) > 1", "jbhead");
                                if (tableReader != null)
                                {
                                    int indicator = 0;
                                    while (tableReader.Read())
                                    {
                                        // The counter works as in the jg_batch loop, so true is
                                        // passed for results 1, 100001 and so on.
                                        HealthCheckerFeedback.LogTableError("jbhead", tableReader, "Duplicate values '" + tableReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (indicator == 0));
                                        indicator++;
                                        if (indicator == 100000)
                                            indicator = 0;
                                    }
                                    tableReader.Close(); tableReader = null;
                                }// if (tableReader != null)
                            }// if (tableFields.Contains("id"))
                        }// if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    }// if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    // Pairs with the start time above. It is logged even when cancellation or
                    // missing columns skipped both queries.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jbhead,Summary,Duplicates");
                }// if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
            }// if (Database.DoesTableExist("jbhead"))
            // Closes the phase opened at the top. It runs whether or not the table exists and
            // whether or not the scan was cancelled.
            HealthCheckerFeedback.LogPhaseEnd();
        }//ValidateTable_jbhead()
    }// FoxproCompanyDatabaseHealthChecker
}// Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
