/*
 * Checks the zwxtskmp table of a SQL Server company database for bad data and reports each finding
 * through HealthCheckerFeedback as a table error or warning. ValidateTable_zwxtskmp reads the
 * table's column names and builds three lists of columns to test, depending on which rule types
 * DoCheckRule enables. It then streams the rows through one data reader and applies the
 * mandatory-read, early-date and empty or out-of-range checks to each row in that order. A second
 * reader then groups rows by id to find duplicates. The whole method sits between LogPhaseStart
 * and LogPhaseEnd, and each stage is bracketed by LogStartTime and LogEndTime with matching keys.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Validate Table Functions

        /// <summary>
        /// Validates the staff_task_mapping Table
        /// </summary>
        private void ValidateTable_zwxtskmp()
        {
            // The phase is opened before the existence test, so the LogPhaseEnd at the end of the
            // method has a matching start even when the table is absent.
            HealthCheckerFeedback.LogPhaseStart("Table zwxtskmp", "zwxtskmp", "Task Mapping");

            // When the table is missing, no check runs and only the phase start and end are
            // logged.
            if (Database.DoesTableExist("zwxtskmp"))
            {
                // Column names are fetched once and reused to decide which checks apply. A column
                // that this database lacks drops out of every list instead of causing a read
                // failure.
                var tableFields = Database.GetAllFieldNames("zwxtskmp");

                // Mandatory fields are held by name and read by name below. The read itself is the
                // test: a value that cannot be converted raises an exception, which is logged.
                var fieldsToCheckForEmpty = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.HealthCheckerRuleTypeMandatory) && tableFields.Contains("id")) fieldsToCheckForEmpty.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.HealthCheckerRuleTypeMandatory) && tableFields.Contains("ztm_taskid")) fieldsToCheckForEmpty.Add("ztm_taskid");
                if (DoCheckRule(HealthCheckerRuleTypes.HealthCheckerRuleTypeMandatory) && tableFields.Contains("ztm_shiftid")) fieldsToCheckForEmpty.Add("ztm_shiftid");

                // Keys are column ordinals from GetArrayIndex and are later passed to IsDBNull and
                // GetDateTime on the SELECT * reader. They are correct only while GetAllFieldNames
                // returns columns in the same order as that reader.
                var fieldsToCheckForEarlyPreDates = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.HealthCheckerRuleTypeEarlyDate) && tableFields.Contains("datecreated")) fieldsToCheckForEarlyPreDates.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.HealthCheckerRuleTypeEarlyDate) && tableFields.Contains("datemodified")) fieldsToCheckForEarlyPreDates.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.HealthCheckerRuleTypeEarlyDate) && tableFields.Contains("sq_crdate")) fieldsToCheckForEarlyPreDates.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "sq_crdate"), "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.HealthCheckerRuleTypeEarlyDate) && tableFields.Contains("sq_amdate")) fieldsToCheckForEarlyPreDates.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "sq_amdate"), "sq_amdate"));

                // Unlike the two lists above, membership here does not depend on DoCheckRule. The
                // rule for each kind of check is tested inside the switch, once per row.
                var fieldsToCheckForInvalidData = new List<KeyValuePair<int, string>>();
                if (tableFields.Contains("id")) fieldsToCheckForInvalidData.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "id"), "id"));
                if (tableFields.Contains("datecreated")) fieldsToCheckForInvalidData.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "datecreated"), "datecreated"));
                if (tableFields.Contains("datemodified")) fieldsToCheckForInvalidData.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "datemodified"), "datemodified"));
                if (tableFields.Contains("state")) fieldsToCheckForInvalidData.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "state"), "state"));
                if (tableFields.Contains("ztm_taskid")) fieldsToCheckForInvalidData.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "ztm_taskid"), "ztm_taskid"));
                if (tableFields.Contains("ztm_shiftid")) fieldsToCheckForInvalidData.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "ztm_shiftid"), "ztm_shiftid"));


                // The row scan is skipped entirely when all three lists are empty, for example
                // when the table has none of the listed columns.
                if (fieldsToCheckForEmpty.Count > 0 || fieldsToCheckForEarlyPreDates.Count > 0 || fieldsToCheckForInvalidData.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // LogEndTime below is called with the same key, both after a completed scan
                    // and when the reader came back null.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zwxtskmp,Summary,Invalid values");

                    // SELECT * is used so that the ordinals gathered above line up with the
                    // reader's columns. A null reader skips the scan, but the end time is still
                    // logged.
                    var command = Database.GetDataReader("SELECT * FROM [zwxtskmp]", "zwxtskmp");
                    if (command != null)
                    {
                        // batch and tableBatchCount drive the progress messages. firstRow stays
                        // true until the first read, empty or range finding of this scan is
                        // logged, and each of those log calls receives it.
                        var batch = 0;
                        var firstRow = true;
                        var tableBatchCount = 0;
                        var fieldValue = string.Empty;
                        // Cancellation is tested before each Read, so a cancel takes effect
                        // between rows, and the reader is still closed afterwards.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && command.Read())
                        {
                            // Collects, for this row only, the fields whose read failed with an
                            // InvalidOperationException, so that the switch below skips them.
                            var invalidFields = new List<string>();
                            foreach (var field in fieldsToCheckForEmpty)
                            {
                                try
                                {
                                    // Converting through the name indexer makes the provider
                                    // materialise the value, which is where a decimal it cannot
                                    // represent fails.
                                    fieldValue = command[field].ToString();
                                }
                                catch (InvalidOperationException ioex)
                                {
                                    // A decimal the provider cannot read gets a plain explanation
                                    // about the value being too large. Any other
                                    // InvalidOperationException is reported with its own message.
                                    // In both cases the field is recorded in invalidFields.
                                    if (ioex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("zwxtskmp", command, "Cannot read value from 'zwxtskmp." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstRow);
                                    else
                                        HealthCheckerFeedback.LogTableError("zwxtskmp", command, "Cannot read value from 'zwxtskmp." + field + "'. Reason: " + ioex.Message + ".", "id", "Id", firstRow);
                                    invalidFields.Add(field);
                                    firstRow = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged as well, but the field is not
                                    // added to invalidFields, so its checks in the switch still
                                    // run for this row.
                                    HealthCheckerFeedback.LogTableError("zwxtskmp", command, "Cannot read value from 'zwxtskmp." + field + "'. Reason: " + ex.Message + ".", "id", "Id", firstRow);
                                    firstRow = false;
                                }

                                // The counter advances once per mandatory field read, not once per
                                // row. With three mandatory fields it first reaches 100000 on the
                                // first field of row 33,334, which produces the message for batch
                                // 1.
                                tableBatchCount++;
                                if (tableBatchCount == 100000)
                                {
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batch}");
                                    tableBatchCount = 0;
                                }
                            }

                            // Each early-date finding passes true as the first-row flag instead of
                            // firstRow, and it leaves firstRow unchanged.
                            foreach (var field in fieldsToCheckForEarlyPreDates)
                            {
                                // Value should be a valid date - less than 01/01/1899 is considered to be an empty date in accounting systems
                                if (!command.IsDBNull(field.Key) && (command.GetDateTime(field.Key).Year < 1899))
                                {
                                    // Non-null dates before 1899 are split in two. Years before
                                    // 1753, the lower limit of SQL Server's datetime type, are
                                    // errors, while years 1753 to 1898 are warnings. For example,
                                    // 1850 gives a warning, 1700 gives an error, and 1899 or later
                                    // passes.
                                    var dateValue = command.GetDateTime(field.Key);
                                    if (dateValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("zwxtskmp", command, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("zwxtskmp", command, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Check for deleted records
                            var isDeletedBooking = tableFields.Contains("state") && command["state"].ToString() == "2";

                            // isDeletedBooking is true when state reads as the text 2. It only
                            // turns the empty-value findings for id, datecreated, datemodified and
                            // state from errors into warnings; the numeric range findings stay
                            // errors.
                            foreach (var field in fieldsToCheckForInvalidData)
                            {
                                // Skips fields whose mandatory read failed with an
                                // InvalidOperationException, so they are not read again in this
                                // row.
                                if (invalidFields.Contains(field.Value)) continue;
                                switch (field.Value)
                                {
                                    case "id":
                                        // Each empty-value case re-checks its rule per row, so
                                        // turning the rule off removes the finding but the field
                                        // stays in the list.
                                        if (DoCheckRule(HealthCheckerRuleTypes.HealthCheckerRuleTypeEmptyValues))
                                        {
                                            // An id counts as empty when it is null, or when it is
                                            // zero outside a pre-migration check. During a
                                            // pre-migration check a zero id is accepted and only
                                            // null is reported.
                                            if (command.IsDBNull(field.Key) || (command.GetInt32Safe(field.Key) == 0 && !IsPreMigrationHealthCheck))
                                            {
                                                if (isDeletedBooking)
                                                    HealthCheckerFeedback.LogTableWarning("zwxtskmp", command, "Field 'zwxtskmp.id' value is empty but should have a value", "id", "Id", firstRow);
                                                else
                                                    HealthCheckerFeedback.LogTableError("zwxtskmp", command, "Field 'zwxtskmp.id' value is empty but should have a value", "id", "Id", firstRow);
                                                firstRow = false;
                                            }
                                        }
                                        break;
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.HealthCheckerRuleTypeEmptyValues))
                                        {
                                            // A date counts as empty when it is null or equals
                                            // VariantBlankDate. The same test is used for
                                            // datemodified below.
                                            if (command.IsDBNull(field.Key) || command.GetDateTime(field.Key) == VariantBlankDate)
                                            {
                                                if (isDeletedBooking)
                                                    HealthCheckerFeedback.LogTableWarning("zwxtskmp", command, "Field 'zwxtskmp.datecreated' value is empty but should have a value", "id", "Id", firstRow);
                                                else
                                                    HealthCheckerFeedback.LogTableError("zwxtskmp", command, "Field 'zwxtskmp.datecreated' value is empty but should have a value", "id", "Id", firstRow);
                                                firstRow = false;
                                            }
                                        }
                                        break;
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.HealthCheckerRuleTypeEmptyValues))
                                        {
                                            if (command.IsDBNull(field.Key) || command.GetDateTime(field.Key) == VariantBlankDate)
                                            {
                                                if (isDeletedBooking)
                                                    HealthCheckerFeedback.LogTableWarning("zwxtskmp", command, "Field 'zwxtskmp.datemodified' value is empty but should have a value", "id", "Id", firstRow);
                                                else
                                                    HealthCheckerFeedback.LogTableError("zwxtskmp", command, "Field 'zwxtskmp.datemodified' value is empty but should have a value", "id", "Id", firstRow);
                                                firstRow = false;
                                            }
                                        }
                                        break;
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.HealthCheckerRuleTypeEmptyValues))
                                        {
                                            // A state of null or zero counts as empty. A state of
                                            // 2 therefore passes here and is also the marker that
                                            // turns these findings into warnings.
                                            if (command.IsDBNull(field.Key) || command.GetInt16Safe(field.Key) == 0)
                                            {
                                                if (isDeletedBooking)
                                                    HealthCheckerFeedback.LogTableWarning("zwxtskmp", command, "Field 'zwxtskmp.state' value is empty but should have a value", "id", "Id", firstRow);
                                                else
                                                    HealthCheckerFeedback.LogTableError("zwxtskmp", command, "Field 'zwxtskmp.state' value is empty but should have a value", "id", "Id", firstRow);
                                                firstRow = false;
                                            }
                                        }
                                        break;
                                    case "ztm_taskid": // DECIMAL(10, 0)
                                        // Range checks run only for non-null values, so this
                                        // method never reports a null ztm_taskid: the mandatory
                                        // read of a null converts to an empty string without an
                                        // exception.
                                        if (DoCheckRule(HealthCheckerRuleTypes.HealthCheckerRuleTypeNumericMinValues))
                                        {
                                            if (!command.IsDBNull(field.Key))
                                            {
                                                // A zero value skips the comparison. Otherwise
                                                // FieldValueIsLess compares the column at this
                                                // ordinal with the bound, so for example -1000000000
                                                // is logged as below -999999999.
                                                var doubleValue = command.GetDecimalSafe(field.Key);
                                                var minValue = new decimal(-999999999);
                                                if (doubleValue != 0 && command.FieldValueIsLess(field.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zwxtskmp", command, $"Field 'zwxtskmp.ztm_taskid' value '{doubleValue}' is less than the allowed minimum value '-999999999' that should be stored in the database field", "id", "Id", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.HealthCheckerRuleTypeNumericMaxValues))
                                        {
                                            if (!command.IsDBNull(field.Key))
                                            {
                                                var doubleValue = command.GetDecimalSafe(field.Key);
                                                // The maximum follows the same pattern with
                                                // FieldValueIsGreater, so for example 10000000000 is
                                                // logged as above 9999999999, and zero is again
                                                // exempt.
                                                var maxValue = new decimal(9999999999);
                                                if (doubleValue != 0 && command.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zwxtskmp", command, $"Field 'zwxtskmp.ztm_taskid' value '{doubleValue}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", "id", "Id", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                        }
                                        break;
                                    // Uses the same bounds, zero exemption and null handling as
                                    // ztm_taskid, applied to ztm_shiftid.
                                    case "ztm_shiftid": // DECIMAL(10, 0)
                                        if (DoCheckRule(HealthCheckerRuleTypes.HealthCheckerRuleTypeNumericMinValues))
                                        {
                                            if (!command.IsDBNull(field.Key))
                                            {
                                                var doubleValue = command.GetDecimalSafe(field.Key);
                                                var minValue = new decimal(-999999999);
                                                if (doubleValue != 0 && command.FieldValueIsLess(field.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zwxtskmp", command, $"Field 'zwxtskmp.ztm_shiftid' value '{doubleValue}' is less than the allowed minimum value '-999999999' that should be stored in the database field", "id", "Id", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.HealthCheckerRuleTypeNumericMaxValues))
                                        {
                                            if (!command.IsDBNull(field.Key))
                                            {
                                                var doubleValue = command.GetDecimalSafe(field.Key);
                                                var maxValue = new decimal(9999999999);
                                                if (doubleValue != 0 && command.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zwxtskmp", command, $"Field 'zwxtskmp.ztm_shiftid' value '{doubleValue}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", "id", "Id", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        // The row reader is closed before the duplicate stage opens another reader
                        // on the same table.
                        command.Close();
                        command = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwxtskmp,Summary,Invalid values");
                }

                // Duplicates are looked for only when this rule is enabled. The query is skipped
                // during a pre-migration check, after a cancel, or when the table has no id
                // column, but the start and end times are logged in each of these cases.
                if (DoCheckRule(HealthCheckerRuleTypes.HealthCheckerRuleTypeDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zwxtskmp,Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && tableFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The database does the grouping, so each row returned is one id value
                        // that occurs more than once, not each duplicated record.
                        var command = Database.GetDataReader("SELECT [id], count(*) FROM [zwxtskmp] GROUP BY [id] HAVING count(*) > 1", "zwxtskmp");
                        if (command != null)
                        {
                            int batch = 0;
                            while (command.Read())
                            {
                                // batch == 0 passes true for the first duplicate and again after
                                // every 100000. The counter runs 0 to 99999 and resets when it
                                // reaches 100000, so the 100001st group is flagged true again.
                                HealthCheckerFeedback.LogTableError("zwxtskmp", command, "Duplicate values '" + command.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", batch ==0 );
                                batch ++;
                                if (batch == 100000)
                                    batch = 0;
                           }
                        command.Close();
                        command = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwxtskmp,Summary,Duplicates");
                }
            }
            
            // Ends the phase opened at the top, whether or not the table existed.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
