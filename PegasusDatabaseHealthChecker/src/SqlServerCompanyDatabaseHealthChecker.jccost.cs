/*
 * Validates the jccost table of a SQL Server company database and reports findings through
 * HealthCheckerFeedback. The method first reads the table's column names, then builds three lists
 * of columns to check, based on which rule types DoCheckRule enables and which columns exist. One
 * forward pass over SELECT * tries to read the guarded columns, checks for very old dates, and
 * applies empty, list-of-values and range rules to each row. Grouped queries then report duplicate
 * keys, and an outer join against jccode reports cost rows whose code has no parent row. Each
 * stage is bracketed by start and end timing calls, and the whole run sits between LogPhaseStart
 * and LogPhaseEnd.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Validate the table jccost
        /// </summary>
        void ValidateTable_jccost()
        {
            // Opens the feedback phase for this table; it is closed by LogPhaseEnd at the very
            // end, which runs even when the table does not exist, so every start is matched by an
            // end.
            HealthCheckerFeedback.LogPhaseStart("Table jccost", "jccost", "Cost Code Rates");

            // When the table is absent, every check is skipped and control falls straight through
            // to LogPhaseEnd, so a missing optional table produces no findings.
            if (Database.DoesTableExist("jccost"))
            {
                // These names drive every later decision: a rule is applied to a column only when
                // that column appears here, so a schema that lacks a column simply skips its
                // checks rather than failing.
                string[] fieldNames = Database.GetAllFieldNames("jccost");

                List<string> nonAllowNullsFields = new List<string>();

                // Columns in this list are read as text once per row inside a try block, so that
                // values the provider cannot convert are reported as read failures instead of
                // stopping the whole scan. The list is only filled when the invalid-values rule is
                // enabled.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesCheck) && fieldNames.Contains("id")) nonAllowNullsFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesCheck) && fieldNames.Contains("jo_rate")) nonAllowNullsFields.Add("jo_rate");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesCheck) && fieldNames.Contains("jo_extcost")) nonAllowNullsFields.Add("jo_extcost");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesCheck) && fieldNames.Contains("jo_cstunit")) nonAllowNullsFields.Add("jo_cstunit");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesCheck) && fieldNames.Contains("jo_ohval")) nonAllowNullsFields.Add("jo_ohval");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesCheck) && fieldNames.Contains("jo_ohperc")) nonAllowNullsFields.Add("jo_ohperc");

                // Each entry pairs a column ordinal, taken from the position of the name in
                // fieldNames, with the column name. The ordinal is later used directly on the
                // SELECT * reader, so it must match the column's position in that result set.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();

                // A date column is added only when the dates rule is enabled and the column
                // exists; with the rule off, the list stays empty and the date loop below does
                // nothing.
                if (DoCheckRule(HealthCheckerRuleTypes.DatesCheck) && fieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DatesCheck) && fieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.DatesCheck) && fieldNames.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DatesCheck) && fieldNames.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate"), "sq_amdate"));

                // Validation specific to the current field
                List<KeyValuePair<int, string>> numericFields = new List<KeyValuePair<int, string>>();

                // Unlike the two lists above, this list is not gated by a rule type; each case in
                // the switch below checks its own rule with DoCheckRule, so one column can be
                // subject to several rules, such as list, minimum and maximum.
                if (fieldNames.Contains("id")) numericFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) numericFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) numericFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state")) numericFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("jo_rate")) numericFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("jo_rate"), "jo_rate"));
                if (fieldNames.Contains("jo_extcost")) numericFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("jo_extcost"), "jo_extcost"));
                if (fieldNames.Contains("jo_cstunit")) numericFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("jo_cstunit"), "jo_cstunit"));
                if (fieldNames.Contains("jo_ohval")) numericFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("jo_ohval"), "jo_ohval"));
                if (fieldNames.Contains("jo_ohperc")) numericFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("jo_ohperc"), "jo_ohperc"));

                // The row scan runs whenever any list has entries. Because the numeric list is
                // filled from column presence alone, the scan normally runs even when every rule
                // is off, although each individual check is still skipped.
                if (nonAllowNullsFields.Count > 0 || dateFields.Count > 0 || numericFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jccost,Summary,Invalid values");

                    // The reader may come back null, in which case the scan is skipped, but the
                    // end time paired with the start time just above is still logged.
                    SqlDataReader data = Database.GetDataReader("SELECT * FROM [jccost]", "jccost");

                    if (data != null)
                    {
                        // isFirstError is passed to each logging call and cleared after the first
                        // finding, so only the first finding of this scan is logged with true. The
                        // date checks below pass true on every call instead.
                        int rowCounter = 0;
                        bool isFirstError = true;
                        int batchProcessCounter = 0;
                        string dataValue = string.Empty;
                        

                        // Cancellation is tested before Read, so once the process is cancelled no
                        // further row is fetched and the reader is closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && data.Read())
                        {
                            //////////////////////////////////////////////////////////////////////////////////////
                            // Check for invalid data types
                            // i.e. 'Unary operator Minus cannot be applied to operand of type 'string'
                            //////////////////////////////////////////////////////////////////////////////////////
                            List<string> errorFields = new List<string>();

                            // Reading the value as text forces the provider to convert it, so an
                            // out-of-range value surfaces here as an exception rather than later
                            // in the range checks.
                            foreach (string errorField in nonAllowNullsFields)
                            {
                                try
                                {
                                    dataValue = data[errorField].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // A decimal that the provider cannot represent produces an
                                    // InvalidOperationException with this message; it gets a
                                    // clearer overflow explanation, and any other
                                    // InvalidOperationException is logged with its own message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("jccost", data, "Cannot read value from 'jccost." + errorField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "jo_ccode|jo_rate", "Cost Code|Cost Rate", isFirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("jccost", data, "Cannot read value from 'jccost." + errorField + "'. Reason: " + ex.Message + ".", "jo_ccode|jo_rate", "Cost Code|Cost Rate", isFirstError);
                                    // Recording the column here makes the numeric switch below
                                    // skip it for this row, so a value that could not be read is
                                    // not read again through the typed accessors. The list is
                                    // rebuilt for each row.
                                    errorFields.Add(errorField);
                                    isFirstError = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged with their message; only the
                                    // InvalidOperationException path above records the column in
                                    // errorFields.
                                    HealthCheckerFeedback.LogTableError("jccost", data, "Cannot read value from 'jccost." + errorField + "'. Reason: " + ex.Message + ".", "jo_ccode|jo_rate", "Cost Code|Cost Rate", isFirstError);
                                    isFirstError = false;
                                }

                                // The counter advances once for each column read in this loop, and
                                // each time it reaches 100000 a numbered batch progress message is
                                // logged and the counter restarts at zero.
                                rowCounter++;
                                if (rowCounter == 100000)
                                {
                                    batchProcessCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchProcessCounter));
                                    rowCounter = 0;
                                }

                            }

                            //////////////////////////////////////////////////////////////////////////////////////
                            // Check dates for correctness
                            //////////////////////////////////////////////////////////////////////////////////////
                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                // Only non-null dates before 1899 are examined. For example, a
                                // year of 1700 is below 1753 and logged as an error, 1850 is
                                // logged as a suspect-date warning, and 1899 or later produces
                                // nothing.
                                if (!data.IsDBNull(dateField.Key) && data.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    DateTime d = data.GetDateTime(dateField.Key);
                                    if (d.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("jccost", data, "Invalid date '" + d.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("jccost", data, "Suspect date '" + d.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }

                            }

                            //////////////////////////////////////////////////////////////////////////////////////
                            // Check values of fields for correctness and obvious gaps
                            //////////////////////////////////////////////////////////////////////////////////////
                            bool processingDeletedRecord = fieldNames.Contains("state") && data["state"].ToString() == "2";

                            // The deleted-record flag is computed per row from the state column's
                            // text; when it reads "2", each empty-field finding below is
                            // downgraded from an error to a warning. If the table has no state
                            // column, the flag is always false.
                            foreach (KeyValuePair<int, string> numericField in numericFields)
                            {
                                // Columns whose read failed in the first loop are skipped for this
                                // row only; the same column is checked again on later rows.
                                if (!errorFields.Contains(numericField.Value))
                                {
                                    switch (numericField.Value)
                                    {
                                        case "id":
                                            // Because && binds tighter than ||, a null id is
                                            // always reported, while an id of zero is reported
                                            // only outside a pre-migration check. For example, id
                                            // 0 during a pre-migration run passes, but a null id
                                            // still fails.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotEmptyCheck) && (data.IsDBNull(numericField.Key) || data.GetInt32Safe(numericField.Key) == 0 && !IsPreMigrationHealthCheck))
                                            {
                                                if (processingDeletedRecord) HealthCheckerFeedback.LogTableWarning("jccost", data, "Field 'jccost.id' value is empty but should have a value", "jo_ccode|jo_rate", "Cost Code|Cost Rate", isFirstError);
                                                else HealthCheckerFeedback.LogTableError("jccost", data, "Field 'jccost.id' value is empty but should have a value", "jo_ccode|jo_rate", "Cost Code|Cost Rate", isFirstError);
                                                isFirstError = false;
                                            }
                                            break;

                                        case "datecreated":
                                            // A date counts as empty when it is null or equals
                                            // VariantBlankDate. Any other value, including an old
                                            // date already reported by the date loop, passes this
                                            // check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotEmptyCheck) && (data.IsDBNull(numericField.Key) || data.GetDateTime(numericField.Key) == VariantBlankDate))
                                            {
                                                if (processingDeletedRecord) HealthCheckerFeedback.LogTableWarning("jccost", data, "Field 'jccost.datecreated' value is empty but should have a value", "jo_ccode|jo_rate", "Cost Code|Cost Rate", isFirstError);
                                                else HealthCheckerFeedback.LogTableError("jccost", data, "Field 'jccost.datecreated' value is empty but should have a value", "jo_ccode|jo_rate", "Cost Code|Cost Rate", isFirstError);
                                                isFirstError = false;
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotEmptyCheck) && (data.IsDBNull(numericField.Key) || data.GetDateTime(numericField.Key) == VariantBlankDate))
                                            {
                                                if (processingDeletedRecord) HealthCheckerFeedback.LogTableWarning("jccost", data, "Field 'jccost.datemodified' value is empty but should have a value", "jo_ccode|jo_rate", "Cost Code|Cost Rate", isFirstError);
                                                else HealthCheckerFeedback.LogTableError("jccost", data, "Field 'jccost.datemodified' value is empty but should have a value", "jo_ccode|jo_rate", "Cost Code|Cost Rate", isFirstError);
                                                isFirstError = false;
                                            }
                                            break;

                                        case "state":
                                            // A null state or a state of zero is reported as
                                            // empty. A row whose state is "2" is still checked
                                            // here, but any finding is logged as a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotEmptyCheck) && (data.IsDBNull(numericField.Key) || data.GetInt16Safe(numericField.Key) == 0))
                                            {
                                                if (processingDeletedRecord) HealthCheckerFeedback.LogTableWarning("jccost", data, "Field 'jccost.state' value is empty but should have a value", "jo_ccode|jo_rate", "Cost Code|Cost Rate", isFirstError);
                                                else HealthCheckerFeedback.LogTableError("jccost", data, "Field 'jccost.state' value is empty but should have a value", "jo_ccode|jo_rate", "Cost Code|Cost Rate", isFirstError);
                                                isFirstError = false;
                                            }
                                            break;

                                        case "jo_rate":
                                            // For every range check, zero is exempt through the
                                            // val != 0 test, so a zero value never fails a bound.
                                            // The comparison itself is made by FieldValueIsLess or
                                            // FieldValueIsGreater on the column, while val is used
                                            // only in the message.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumCheck))
                                            {
                                                if (!data.IsDBNull(numericField.Key))
                                                {
                                                    decimal val = data.GetDecimalSafe(numericField.Key);
                                                    decimal minval = -99m;
                                                    // For jo_rate, the bounds are -99 and 999, and
                                                    // breaches are errors; for example, -150 fails the
                                                    // minimum and 1200 fails the maximum, while -99 and
                                                    // 999 themselves are not reported by the less-than
                                                    // and greater-than tests.
                                                    if (val != 0 && data.FieldValueIsLess(numericField.Key, minval))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jccost", data, string.Format("Field 'jccost.jo_rate' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", val), "jo_ccode|jo_rate", "Cost Code|Cost Rate", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            // The maximum check reads the value again
                                            // independently of the minimum check, so either rule
                                            // can be enabled on its own.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumCheck))
                                            {
                                                if (!data.IsDBNull(numericField.Key))
                                                {
                                                    decimal val = data.GetDecimalSafe(numericField.Key);
                                                    decimal maxval = 999m;
                                                    if (val != 0 && data.FieldValueIsGreater(numericField.Key, maxval))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jccost", data, string.Format("Field 'jccost.jo_rate' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", val), "jo_ccode|jo_rate", "Cost Code|Cost Rate", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "jo_extcost":
                                            // Values of jo_extcost outside 0 to 3 get a
                                            // list-of-values warning, separate from the range
                                            // errors below. For example, 5 gives only the warning,
                                            // 12 gives the warning plus a maximum error, and -1
                                            // gives the warning plus a minimum error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ListOfValuesCheck))
                                            {
                                                if (!data.IsDBNull(numericField.Key))
                                                {
                                                    decimal val = data.GetDecimalSafe(numericField.Key);
                                                    if (val != 0 && val != 1 && val != 2 && val != 3)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jccost", data, "Unrecognized code '" + val.ToKeyDisplayText() + "' in field 'jccost." + numericField.Value + "'. Recognized codes are '0, 1, 2, 3'", "jo_ccode|jo_rate", "Cost Code|Cost Rate", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumCheck))
                                            {
                                                if (!data.IsDBNull(numericField.Key))
                                                {
                                                    decimal val = data.GetDecimalSafe(numericField.Key);
                                                    decimal minval = 0m;
                                                    // With a minimum of zero and zero exempt, only
                                                    // negative values can reach this error.
                                                    if (val != 0 && data.FieldValueIsLess(numericField.Key, minval))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jccost", data, string.Format("Field 'jccost.jo_extcost' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", val), "jo_ccode|jo_rate", "Cost Code|Cost Rate", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumCheck))
                                            {
                                                if (!data.IsDBNull(numericField.Key))
                                                {
                                                    decimal val = data.GetDecimalSafe(numericField.Key);
                                                    decimal maxval = 9m;
                                                    if (val != 0 && data.FieldValueIsGreater(numericField.Key, maxval))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jccost", data, string.Format("Field 'jccost.jo_extcost' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", val), "jo_ccode|jo_rate", "Cost Code|Cost Rate", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "jo_cstunit":
                                            // From jo_cstunit onward, range breaches are logged as
                                            // warnings with an expected-value message, rather than
                                            // as errors as for jo_rate and jo_extcost.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumCheck))
                                            {
                                                if (!data.IsDBNull(numericField.Key))
                                                {
                                                    decimal val = data.GetDecimalSafe(numericField.Key);
                                                    // The jo_cstunit bounds are asymmetric: the minimum
                                                    // is -9999999999999 and the maximum is
                                                    // 99999999999999, one more digit on the positive
                                                    // side.
                                                    decimal minval = -9999999999999m;
                                                    if (val != 0 && data.FieldValueIsLess(numericField.Key, minval))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jccost", data, string.Format("Field 'jccost.jo_cstunit' value '{0}' is less than the expected minimum value '-9999999999999' for this field", val), "jo_ccode|jo_rate", "Cost Code|Cost Rate", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumCheck))
                                            {
                                                if (!data.IsDBNull(numericField.Key))
                                                {
                                                    decimal val = data.GetDecimalSafe(numericField.Key);
                                                    decimal maxval = 99999999999999m;
                                                    if (val != 0 && data.FieldValueIsGreater(numericField.Key, maxval))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jccost", data, string.Format("Field 'jccost.jo_cstunit' value '{0}' is greater than the expected maximum value '99999999999999' for this field", val), "jo_ccode|jo_rate", "Cost Code|Cost Rate", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "jo_ohval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumCheck))
                                            {
                                                if (!data.IsDBNull(numericField.Key))
                                                {
                                                    decimal val = data.GetDecimalSafe(numericField.Key);
                                                    // The jo_ohval bounds follow the same shape:
                                                    // -99999999999 at the minimum and 999999999999 at
                                                    // the maximum.
                                                    decimal minval = -99999999999m;
                                                    if (val != 0 && data.FieldValueIsLess(numericField.Key, minval))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jccost", data, string.Format("Field 'jccost.jo_ohval' value '{0}' is less than the expected minimum value '-99999999999' for this field", val), "jo_ccode|jo_rate", "Cost Code|Cost Rate", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumCheck))
                                            {
                                                if (!data.IsDBNull(numericField.Key))
                                                {
                                                    decimal val = data.GetDecimalSafe(numericField.Key);
                                                    decimal maxval = 999999999999m;
                                                    if (val != 0 && data.FieldValueIsGreater(numericField.Key, maxval))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jccost", data, string.Format("Field 'jccost.jo_ohval' value '{0}' is greater than the expected maximum value '999999999999' for this field", val), "jo_ccode|jo_rate", "Cost Code|Cost Rate", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "jo_ohperc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumCheck))
                                            {
                                                if (!data.IsDBNull(numericField.Key))
                                                {
                                                    decimal val = data.GetDecimalSafe(numericField.Key);
                                                    // The jo_ohperc bounds are -99999 and 999999; for
                                                    // example, 1000000 produces a maximum warning and
                                                    // -100000 a minimum warning.
                                                    decimal minval = -99999m;
                                                    if (val != 0 && data.FieldValueIsLess(numericField.Key, minval))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jccost", data, string.Format("Field 'jccost.jo_ohperc' value '{0}' is less than the expected minimum value '-99999' for this field", val), "jo_ccode|jo_rate", "Cost Code|Cost Rate", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumCheck))
                                            {
                                                if (!data.IsDBNull(numericField.Key))
                                                {
                                                    decimal val = data.GetDecimalSafe(numericField.Key);
                                                    decimal maxval = 999999m;
                                                    if (val != 0 && data.FieldValueIsGreater(numericField.Key, maxval))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jccost", data, string.Format("Field 'jccost.jo_ohperc' value '{0}' is greater than the expected maximum value '999999' for this field", val), "jo_ccode|jo_rate", "Cost Code|Cost Rate", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }

                            }
                        }

                        //////////////////////////////////////////////////////////////////////////////////////
                        // Close the reader and close the connection when we are done or cancelled
                        //////////////////////////////////////////////////////////////////////////////////////
                        data.Close();
                        // The reader is closed both after the last row and after a cancellation,
                        // because the loop exits in both cases before reaching this point.
                        data = null;
                    }

                    // This closes the timing entry opened before the scan, and it also runs when
                    // no reader was returned.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jccost,Summary,Invalid values");
                }
                //////////////////////////////////////////////////////////////////////////////////////
                // Check for duplicates in unique fields
                //////////////////////////////////////////////////////////////////////////////////////
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicatesCheck))
                {
                    // The duplicate stage is timed as one entry covering both grouped queries
                    // below; each query checks for cancellation only before it starts, not while
                    // its rows are read.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jccost,Summary,Duplicates");

                    //record1 IN [jo_ccode, jo_rate]
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("jo_ccode") && fieldNames.Contains("jo_rate"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Check for duplicate records found in [jo_ccode,jo_rate]
                        SqlDataReader data = Database.GetDataReader("SELECT [jo_ccode],[jo_rate], count(*) FROM [jccost] GROUP BY [jo_ccode],[jo_rate] HAVING count(*) > 1", "jccost");

                        if (data != null)
                        {
                            int rowCounter = 0;
                            while (data.Read())
                            {
                                // The flag is true for the first finding and again each time the
                                // counter wraps, so with 250000 groups the rows at positions 0,
                                // 100000 and 200000 are logged with true.
                                HealthCheckerFeedback.LogTableError("jccost", data, "Duplicate values '" + data.GetExpression("jo_ccode|jo_rate") + "' found in 'jo_ccode|jo_rate'. This should be unique.", "jo_ccode|jo_rate", "Cost Code|Cost Rate", rowCounter == 0);
                                rowCounter++;
                                if (rowCounter == 100000) rowCounter = 0;
                            }
                            data.Close();
                            data = null;
                        }
                    }

                    //record1 IN [id]
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Check for duplicate records found in [id]
                        SqlDataReader data = Database.GetDataReader("SELECT [id], count(*) FROM [jccost] GROUP BY [id] HAVING count(*) > 1", "jccost");

                        if (data != null)
                        {
                            int rowCounter = 0;
                            while (data.Read())
                            {
                                HealthCheckerFeedback.LogTableError("jccost", data, "Duplicate values '" + data.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowCounter == 0);
                                rowCounter++;
                                if (rowCounter == 100000) rowCounter = 0;
                            }
                            data.Close();
                            data = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jccost,Summary,Duplicates");
                }


                //////////////////////////////////////////////////////////////////////////////////////
                // Check referential integrity for fields that point to other tables
                //////////////////////////////////////////////////////////////////////////////////////
                if (DoCheckRule(HealthCheckerRuleTypes.OrphansCheck))
                {
                    // The orphan check needs jo_ccode in this table and ja_ccode in jccode. If
                    // either is missing, no query runs, although the jccode timing pair still
                    // brackets the attempt when jo_ccode exists.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("jo_ccode"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jccost,jccode,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The parent table's column list is fetched separately, so that the join
                        // below names only columns that exist.
                        string[] fieldNames2 = Database.GetAllFieldNames("jccode", "jccost");

                        if (fieldNames2.Contains("ja_ccode"))
                        {
                            // The left join keeps cost rows with no matching code, and the filter
                            // drops empty codes. A NULL jo_ccode also drops out, because comparing
                            // NULL with '' is not true in SQL. For example, a row with code 'X1'
                            // and no jccode row for 'X1' is reported.
                            SqlDataReader data = Database.GetDataReader("SELECT child.* FROM [jccost] child LEFT OUTER JOIN [jccode] parent on child.[jo_ccode] = parent.[ja_ccode] where parent.[ja_ccode] is null and (child.[jo_ccode] <> '') ", "jccost");
                            if (data != null)
                            {
                                int rowCounter = 0;

                                while (data.Read())
                                {
                                    // Each orphaned row is reported as an error naming the missing
                                    // foreign key value; the first-error flag follows the same
                                    // wrap-every-100000 pattern as the duplicate checks.
                                    HealthCheckerFeedback.LogTableError("jccost", data, "Referential integrity issue. No matching record can be found in 'jccode' for foreign key '" + data["jo_ccode"].ToKeyDisplayText() + "'", "jo_ccode|jo_rate", "Cost Code|Cost Rate", rowCounter == 0);
                                    rowCounter++;
                                    if (rowCounter == 100000) rowCounter = 0;
                                }

                                data.Close();
                                data = null;
                            }
                        }

                        // This ends the timing entry started for the jccode comparison, and it is
                        // logged whether or not the parent table had the key column.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.jccost,jccode,Orphans");

                    }


                    // This end-time call runs whenever the orphans rule is enabled, even when
                    // jo_ccode is absent and no orphan query ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jccost,Orphans");
                }
            }

            // END OF VALIDATION
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
