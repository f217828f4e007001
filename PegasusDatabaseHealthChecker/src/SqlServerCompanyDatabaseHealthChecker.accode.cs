/*
 * Validates the rows of the accode table and reports bad values through HealthCheckerFeedback. It
 * first builds lists of columns to check from the table's actual field names, and each rule group
 * is gated by DoCheckRule. One forward pass over every row then checks readability, old dates,
 * empty values and numeric ranges. A second query lists id values that occur more than once. A
 * shared isFirst flag is passed to the per-row logging calls, and cancellation through
 * HealthCheckerFeedback.Result.ProcessCancelled stops the row pass.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker: CoreHealthChecker
    {


        /// <summary>
        /// Runs the full set of accode checks in one phase. Its findings are logged and nothing is
        /// returned.
        /// </summary>
        private void ValidateTable_accode()
        {
            // Opens the phase that LogPhaseEnd closes at the end of the method. The phase is
            // opened and closed even when the table does not exist.
            HealthCheckerFeedback.LogPhaseStart("Table accode", "accode", "ECB Code Conversions");

            // A missing table skips every check but still closes the phase.
            if (Database.DoesTableExist("accode"))
            {
                // Get table structure
                var tableFields = Database.GetAllFieldNames("accode", "");

                // These columns are read with ToString only to see whether the value can be read
                // at all. A column whose read fails with InvalidOperationException is recorded in
                // hasError, so the later value checks skip it for that row.
                var requiredFieldsWithLimits = new List<string>();

                // Does not allow empty field for the following field:
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredField) && tableFields.Contains("id")) requiredFieldsWithLimits.Add("id");
                // Each rule-and-column test is made independently, so a column absent from this
                // table is simply left out of the list.
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredField) && tableFields.Contains("av_parm")) requiredFieldsWithLimits.Add("av_parm");
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredField) && tableFields.Contains("av_part")) requiredFieldsWithLimits.Add("av_part");

                //Prepare date checks
                var dateFieldsToBeChecked = new List<KeyValuePair<int, string>>();
                // The key holds the column's position in the field list. The reader later uses
                // that position as its ordinal, so this relies on GetAllFieldNames returning
                // columns in the same order as SELECT *.
                if (DoCheckRule(HealthCheckerRuleTypes.OlderThan1899) && tableFields.Contains("datecreated")) dateFieldsToBeChecked.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.OlderThan1899) && tableFields.Contains("datemodified")) dateFieldsToBeChecked.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));

                //Add field types for reporting
                var reportFields = new List<KeyValuePair<int, string>>();
                // Every required or date column also appears in this list, so reportFields alone
                // decides which of the six known columns the row checks can touch.
                if (tableFields.Contains("id")) reportFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id"), "id"));
                if (tableFields.Contains("datecreated")) reportFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
                if (tableFields.Contains("datemodified")) reportFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
                if (tableFields.Contains("state")) reportFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state"), "state"));
                if (tableFields.Contains("av_parm")) reportFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("av_parm"), "av_parm"));
                if (tableFields.Contains("av_part")) reportFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("av_part"), "av_part"));

                // Since the other two lists are subsets of reportFields, the row scan is skipped
                // only when the table has none of the six listed columns.
                if (requiredFieldsWithLimits.Count > 0 || dateFieldsToBeChecked.Count > 0 || reportFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This key matches the LogEndTime call after the scan. Timing is logged even
                    // when the reader comes back null.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.accode,Summary,Invalid values");

                    // A null reader means the scan is skipped without logging a finding, and only
                    // the timing entries are written.
                    var empty_Con_accodeReader = Database.GetDataReader("SELECT * FROM [accode]", "accode", "");
                    if (empty_Con_accodeReader != null)
                    {
                        // Counts field reads, not rows. With three required fields, a batch
                        // message appears about every 33,334 rows, because 3 × 33,334 ≥ 100,000.
                        // With no required fields the counter never moves and no batch messages
                        // appear.
                        int counter = 0;
                        // Passed to the per-row logging calls. It becomes false after the first
                        // logged finding of most kinds, so later calls in this scan pass false.
                        bool isFirst = true;
                        int batchToCheck = 0;
                        var transferFieldValue = string.Empty;

                        // Cancellation is checked before each row is read. A cancelled scan still
                        // reaches the Close call below.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && empty_Con_accodeReader.Read() == true)
                        {
                            // Holds the columns whose read failed on this row, so the value checks
                            // below do not read them again.
                            var hasError = new List<string>();
                            //Required field checks
                            foreach (var field in requiredFieldsWithLimits)
                            {
                                try
                                {
                                    // Reading through the indexer and ToString is enough to raise
                                    // the provider exception when a stored value cannot be
                                    // converted.
                                    transferFieldValue = empty_Con_accodeReader[field].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // This provider message is turned into a plainer explanation.
                                    // Any other InvalidOperationException message is reported as
                                    // it stands.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("accode", empty_Con_accodeReader, "Cannot read value from 'accode." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFirst);
                                    else
                                        HealthCheckerFeedback.LogTableError("accode", empty_Con_accodeReader, "Cannot read value from 'accode." + field + "'. Reason: " + ex.Message + ".", "id", "Id", isFirst);
                                    // Marking the field here makes the switch below skip it for
                                    // this row.
                                    hasError.Add(field);
                                    isFirst = false;
                                }
                                catch (Exception ex)
                                {
                                    // Exceptions of other types are logged, but the field is not
                                    // added to hasError.
                                    HealthCheckerFeedback.LogTableError("accode", empty_Con_accodeReader, "Cannot read value from 'accode." + field + "'. Reason: " + ex.Message + ".", "id", "Id", isFirst);
                                    isFirst = false;
                                }

                                //Batch Check
                                counter++;
                                // After 100,000 field reads, a progress message with a running
                                // batch number is logged and the counter starts again.
                                if (counter == 100000)
                                {
                                    batchToCheck++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchToCheck}");
                                    counter = 0;
                                }
                            }

                            //Date checks
                            foreach (var dateField in dateFieldsToBeChecked)
                            {
                                // Dates from 1899 onward pass. Older dates fall into the branch
                                // below.
                                if (!empty_Con_accodeReader.IsDBNull(dateField.Key) && empty_Con_accodeReader.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    var oldestDate = empty_Con_accodeReader.GetDateTime(dateField.Key);
                                    // 1753 is the earliest year the SQL Server datetime type
                                    // accepts. A date in 1700 is therefore an error, while one in
                                    // 1800 is only a suspect-date warning. Both of these date logs
                                    // pass true instead of isFirst and do not change it.
                                    if (oldestDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("accode", empty_Con_accodeReader, "Invalid date '" + oldestDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("accode", empty_Con_accodeReader, "Suspect date '" + oldestDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            //Check state = 2 (deleted record), which reports empty values as warnings
                            var isEcbDeleted = tableFields.Contains("state") ? empty_Con_accodeReader["state"].ToString() == "2" : false;

                            //Certain field checks
                            foreach (var field in reportFields)
                            {
                                // On a row whose state column reads "2", the empty-value findings
                                // below are logged as warnings instead of errors. When the table
                                // has no state column, that flag is false.
                                if (!hasError.Contains(field.Value))
                                {
                                    switch (field.Value)
                                    {
                                        case "id":
                                            // A null id always counts as empty. A zero id counts
                                            // as empty only outside a pre-migration check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldHaveValue) && (empty_Con_accodeReader.IsDBNull(field.Key) || (empty_Con_accodeReader.GetInt32Safe(field.Key) == 0 && !IsPreMigrationHealthCheck)))
                                            {
                                                if (isEcbDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("accode", empty_Con_accodeReader, "Field 'accode.id' value is empty but should have a value", "id", "Id", isFirst);
                                                else
                                                    HealthCheckerFeedback.LogTableError("accode", empty_Con_accodeReader, "Field 'accode.id' value is empty but should have a value", "id", "Id", isFirst);
                                                isFirst = false;
                                            }
                                            break;
                                        case "datecreated":
                                            // A date counts as empty when it is null or equals
                                            // VariantBlankDate. The same test is used for
                                            // datemodified.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldHaveValue) && (empty_Con_accodeReader.IsDBNull(field.Key) || empty_Con_accodeReader.GetDateTime(field.Key) == VariantBlankDate))
                                            {
                                                if (isEcbDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("accode", empty_Con_accodeReader, "Field 'accode.datecreated' value is empty but should have a value", "id", "Id", isFirst);
                                                else
                                                    HealthCheckerFeedback.LogTableError("accode", empty_Con_accodeReader, "Field 'accode.datecreated' value is empty but should have a value", "id", "Id", isFirst);
                                                isFirst = false;
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldHaveValue) && (empty_Con_accodeReader.IsDBNull(field.Key) || empty_Con_accodeReader.GetDateTime(field.Key) == VariantBlankDate))
                                            {
                                                if (isEcbDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("accode", empty_Con_accodeReader, "Field 'accode.datemodified' value is empty but should have a value", "id", "Id", isFirst);
                                                else
                                                    HealthCheckerFeedback.LogTableError("accode", empty_Con_accodeReader, "Field 'accode.datemodified' value is empty but should have a value", "id", "Id", isFirst);
                                                isFirst = false;
                                            }
                                            break;
                                        case "state":
                                            // A null or zero state counts as empty.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldHaveValue) && (empty_Con_accodeReader.IsDBNull(field.Key) || empty_Con_accodeReader.GetInt16Safe(field.Key) == 0))
                                            {
                                                if (isEcbDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("accode", empty_Con_accodeReader, "Field 'accode.state' value is empty but should have a value", "id", "Id", isFirst);
                                                else
                                                    HealthCheckerFeedback.LogTableError("accode", empty_Con_accodeReader, "Field 'accode.state' value is empty but should have a value", "id", "Id", isFirst);
                                                isFirst = false;
                                            }
                                            break;
                                        case "av_parm":
                                            // The minimum test and the maximum test below are
                                            // gated by separate rule types, so either one can run
                                            // alone.
                                            if (DoCheckRule(HealthCheckerRuleTypes.OutOfRangeValue) && !empty_Con_accodeReader.IsDBNull(field.Key))
                                            {
                                                var theField_Decimal = empty_Con_accodeReader.GetDecimalSafe(field.Key);
                                                decimal minimumFieldValue = -99;
                                                // Zero is never reported. Otherwise the value is
                                                // compared with -99 through FieldValueIsLess, so
                                                // −150 is logged as an error and −99 is not.
                                                if (theField_Decimal != 0 && empty_Con_accodeReader.FieldValueIsLess(field.Key, minimumFieldValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("accode", empty_Con_accodeReader, $"Field 'accode.av_parm' value '{theField_Decimal}' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Id", isFirst);
                                                    isFirst = false;
                                                }
                                            }
                                            // This uses the same zero exemption as the minimum
                                            // test. A value of 1000 is reported as greater than
                                            // 999, and 999 itself passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue) && !empty_Con_accodeReader.IsDBNull(field.Key))
                                            {
                                                var theField_Decimal = empty_Con_accodeReader.GetDecimalSafe(field.Key);
                                                decimal maximumFieldValue = 999;
                                                // theField_Decimal is used in the zero test and in
                                                // the message text. The comparison itself goes
                                                // through FieldValueIsGreater on the raw column.
                                                if (theField_Decimal != 0 && empty_Con_accodeReader.FieldValueIsGreater(field.Key, maximumFieldValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("accode", empty_Con_accodeReader, $"Field 'accode.av_parm' value '{theField_Decimal}' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Id", isFirst);
                                                    isFirst = false;
                                                }
                                            }
                                            break;
                                        case "av_part":
                                            // The av_part range rules match av_parm: values from
                                            // -99 to 999 are allowed, and zero is never reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.OutOfRangeValue) && !empty_Con_accodeReader.IsDBNull(field.Key))
                                            {
                                                var theField_Decimal = empty_Con_accodeReader.GetDecimalSafe(field.Key);
                                                decimal minimumFieldValue = -99;
                                                if (theField_Decimal != 0 && empty_Con_accodeReader.FieldValueIsLess(field.Key, minimumFieldValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("accode", empty_Con_accodeReader, $"Field 'accode.av_part' value '{theField_Decimal}' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Id", isFirst);
                                                    isFirst = false;
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue) && !empty_Con_accodeReader.IsDBNull(field.Key))
                                            {
                                                var theField_Decimal = empty_Con_accodeReader.GetDecimalSafe(field.Key);
                                                decimal maximumFieldValue = 999;
                                                if (theField_Decimal != 0 && empty_Con_accodeReader.FieldValueIsGreater(field.Key, maximumFieldValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("accode", empty_Con_accodeReader, $"Field 'accode.av_part' value '{theField_Decimal}' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Id", isFirst);
                                                    isFirst = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed after the loop ends, whether it ran out of rows or
                        // was cancelled.
                        empty_Con_accodeReader.Close();
                        empty_Con_accodeReader = null;
                    }
                    // Closes the timing opened before the scan. It runs even when no reader was
                    // obtained.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.accode,Summary,Invalid values");
                }

                //Duplicate IDs exist
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValue))
                {
                    // The duplicates timing brackets the inner block, so it is logged even when
                    // cancellation, a pre-migration check or a missing id column skips the query.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.accode,Summary,Duplicates");

                    // Duplicate checking needs the id column and is skipped during a pre-migration
                    // check, as well as after cancellation.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && tableFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each row that comes back is one id value that appears in more than one
                        // record. Null ids form their own group under GROUP BY, so several nulls
                        // are reported as one row.
                        var duplicatesReader = Database.GetDataReader("SELECT [id], count(*) FROM [accode] GROUP BY [id] HAVING count(*) > 1", "accode", "");
                        if (duplicatesReader != null)
                        {
                            //Batch Check
                            var counter = 0;
                            while (duplicatesReader.Read())
                            {
                                // The first-entry flag is true for the 1st row and again after
                                // each reset. With 250,000 duplicate ids it is true for rows 1,
                                // 100,001 and 200,001.
                                HealthCheckerFeedback.LogTableError("accode", duplicatesReader, "Duplicate values '" + duplicatesReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", counter == 0);
                                counter++;
                                // Resetting at 100,000 makes the next logged row pass true again.
                                if (counter == 100000) counter = 0;
                            }
                            duplicatesReader.Close();
                            duplicatesReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.accode,Summary,Duplicates");
                }
            }
            // Closes the phase opened at the start, whatever checks ran or were skipped.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
